/*
 * Keeps a fixed-size list of text labels anchored to 3D points, decides each frame whether a
 * label's anchor can be seen from the main camera, places the label on screen, draws a leader line
 * or a convex outline with IMGUI, and writes the list out as XML. ATLAS_LabelList owns the label
 * array, and most of its loops treat the first null or empty-ID slot as the end of the used
 * entries, so entries are expected to stay packed from index 0. Each ATLAS_Labels carries point
 * clouds; Comprobar_Visibilidad raycasts toward the anchor, tests the hit with
 * CheckIfHitIs_Aceptable_SUBFUNCTION, and otherwise searches the cloud, using
 * Find_Bolzano_Point_SUBFUNCTION on backface clouds to find where a segment crosses the active
 * plane or sphere. Refresh_Label_Position and the acceptance test both write
 * Screen_Searched_Position, which FindNearestHull_To_ScreenPosition then reads, so call order
 * changes the result. The static helpers share static scratch fields that every call overwrites.
 */
using UnityEngine;
using System;
using System.Xml;


namespace ALL
{
	/// <summary>
	/// Holds the label list, per-label state, cloud point and style types, plus static helpers that
	/// work on them; the static fields further down act as scratch storage shared by all calls.
	/// </summary>
	public class LABELS_lib 
	{

//*******************************************************************************************************************
//										ATLAS_LabelList
//*******************************************************************************************************************
		public class ATLAS_LabelList  : ATLAS_OBJECT
		{
			/// <summary>
			/// Capacity is 200 until destroy_labels swaps in a new array of the caller's size;
			/// Simetrize, hide_labels, destroy_labels and CheckDuplicateLabel stop at the first
			/// gap, so labels after a null slot are skipped by them.
			/// </summary>
			public ATLAS_Labels[]			Labels = new ATLAS_Labels[200];

			/// <summary>
			/// Stores the label in the first slot that is null or holds a label with an empty ID,
			/// reusing cleared slots; when every slot holds a label with an ID, the call does
			/// nothing.
			/// </summary>
			public void Anadir_Label(ATLAS_Labels new_AL)
			{
			    for (int i = 0; i < Labels.Length; i++)
			    {
			        if (Labels[i] == null || Labels[i].LabelID == "")
			        {
			            Labels[i] = new_AL;
			            break;
			        }
				}
			}


			/// <summary>
			/// Unlike the other loops this one scans the whole array without stopping at a gap, so
			/// [A, null, B] with both IDs set counts 2.
			/// </summary>
			public int Count()
			{
				  //cuenta solo las que tengan ID no nula

				int count = 0;
				foreach(ATLAS_Labels nextAL in Labels)
				{
					if( (nextAL != null)  &&  (nextAL.LabelID != "") )
					{
						count ++ ;
					}
				}
				return count;
			}

            /// <summary>
            /// Mirrors every label in the packed prefix through its own Simetrize; the first null
            /// slot ends the walk.
            /// </summary>
            public void Simetrize()
            {
                ATLAS_Labels AL;
                for (int i = 0; i < Labels.Length; i++)
                {
                    AL = Labels[i];
                    if (AL != null)
                    {
                        AL.Simetrize();
                    }
                    else
                    {
                        break;
                    }
                }
            }

			/// <summary>
			/// Destroys the GUIText GameObject of each label up to the first null or empty-ID slot,
			/// then drops every label reference by allocating a fresh empty array.
			/// </summary>
			public void destroy_labels(int Max_LabelsCOUNT)
			{
				//destruyo antes de rehacer las LABELS
				foreach(ATLAS_Labels nextAL in Labels)
				{
					if(nextAL != null)
					{
						if(nextAL.LabelID != "")
						{
							nextAL.destroy_GUITextLabel();
						}
						else
						{
							break;
						}
					}
					else
					{
						break;
					}
				}
				// The new length comes from the caller, so from here on Anadir_Label can fill
				// Max_LabelsCOUNT slots rather than 200.
				Labels = new ATLAS_Labels[Max_LabelsCOUNT];
			}


			/// <summary>
			/// Hides labels without destroying them; clearing Su_PuntoDeAnclaje_esta_visible also
			/// makes FindNearestLabel and DrawShapes_Conditioned skip the label until a visibility
			/// check sets it again.
			/// </summary>
			public void hide_labels()
			{
				foreach(ATLAS_Labels nextAL in Labels)
				{
					if(nextAL != null)
					{
						if(nextAL.LabelID != "")
						{
							if(nextAL.GUITextLabel_Script != null)
							{
								nextAL.GUITextLabel_Script.enabled = false;
							}
							nextAL.Su_PuntoDeAnclaje_esta_visible = false;
						}
						else
						{
							break;
						}
					}
					else
					{
						break;
					}
				}
			}


			/// <summary>
			/// Destroys the label's GUIText object, then shifts later entries down one slot until a
			/// null has been moved in, and lowers the caller's counter through ref. Example: [A, B,
			/// C, null] with index 1 becomes [A, C, null, null]; the moved label leaves a null
			/// behind it, which ends the loop on the next step.
			/// </summary>
			public void Delete_Label_From_List(int index, ref int LabelsCOUNT)
			{
				//bajamos el nivel de todas las Labels de la lista
				Labels[index].destroy_GUITextLabel ();
				for (int i = index; i < Labels.Length - 1; i++) {
					Labels [i] = Labels [i + 1];
					Labels [i + 1] = null;
					if (Labels [i] == null) {
						break;
					}
				}
				//quito el GUITextLabel
				if (Labels [Labels.Length - 1] != null) {
					if (Labels [Labels.Length - 1].GUITextLabel != null) {
						Labels [Labels.Length - 1].destroy_GUITextLabel ();
						Labels [Labels.Length - 1] = new ATLAS_Labels ();
					}
				}
				LabelsCOUNT--;
			}


			/// <summary>
			/// Matches by comparing the float hashes as strings, so two values match when they
			/// print the same text; returns the first match or null.
			/// </summary>
			public ATLAS_Labels GetLabel_By_Hash(float LabelHash)
			{
				ATLAS_Labels l = null;
				for(int i = 0; i < Labels.Length - 1; i++)
				{
					if(Labels[i] != null)
					{
						if(Labels[i].LabelHash.ToString() == LabelHash.ToString())
						{
							l = Labels[i];
							break;
						}
					}
				}
				return l;
			}
				

			/// <summary>
			/// Rebuilds the doc field from scratch on every call: a root label element holding a
			/// header (type text "labels" and the ID() value) and a labels element with one labelT
			/// child per label. Each AppendChild makes the new node the LastChild, so every
			/// following line writes into the element created just before it and the statement
			/// order defines the nesting.
			/// </summary>
			public void RefreshXmlDocument()
			{
				ATLAS_Labels l;
				doc = new XmlDocument();
				doc.LoadXml("<label>\n</label>");

				doc.DocumentElement.AppendChild(doc.CreateElement("header"));
				doc.DocumentElement.LastChild.AppendChild(doc.CreateElement("type"));
				doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateTextNode("labels"));
				doc.DocumentElement.LastChild.AppendChild(doc.CreateElement("ID"));
				doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateTextNode(ID()));

				doc.DocumentElement.AppendChild(doc.CreateElement("labels"));

				foreach(ATLAS_Labels nextL in Labels)
				{
					l = nextL;
					if(l != null)
					{
                        // Labels whose full text is empty are left out of the XML even when they
                        // have an ID.
                        if (l.texto.FullMsg != "")
						{
							doc.DocumentElement.LastChild.AppendChild(doc.CreateElement("labelT"));

							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("LabelID"));
							doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.LabelID));

							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("fromAutoLabeling"));
                            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.FromAutoLabeling));

							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("texto"));
							doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.texto.FullMsg));

							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("subtexto"));
							doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.subtexto));

							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("linkWithFather"));
                            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.associated_ATLAS_Estructure_ID));

							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("WorldPosition"));
							// Coordinates are joined with " , " using default float-to-string
							// conversion, so a reader has to split on that separator.
							doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.WorldPosition.x + " , " + l.WorldPosition.y + " , " + l.WorldPosition.z));

							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("active"));
							doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.active.ToString()));

							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("changingType"));
							// Concatenating the enum with an empty string writes its member name,
							// such as multiple_surface.
							doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.LabelType + ""));

							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("minOpacidad"));
							doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.minOpacidad.ToString()));

							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("maxOpacidad"));
							doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.maxOpacidad.ToString()));

							// The element is named Max_distance but carries the dist field, the
							// screen offset factor used by Refresh_Label_Position.
							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("Max_distance"));
							doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.dist.ToString()));

							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("HullZoom"));
							doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.HullZoom.ToString()));

							doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("FontSize"));
							doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.FontSize.ToString()));

							// Writes one V element per surface point, ending at the first null,
							// zero V or missing Transform; the loop bound leaves the final array
							// slot unwritten. The five fields (x, y, z, Transform name, triangle)
							// are joined with the literal separators shown, not with the commas
							// used elsewhere.
							if(l.multiple_surface_POINTARRAY != null )
							{
								doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("multiple_surface_POINTARRAY"));
								for(int z = 0; z < l.multiple_surface_POINTARRAY.Length - 1; z++)
								{
									if(l.multiple_surface_POINTARRAY[z] == null)
										break;
									if(l.multiple_surface_POINTARRAY[z].V == Vector3.zero)
										break;
									if(l.multiple_surface_POINTARRAY[z].Transform == null)
										break;

									doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateElement("V"));
									doc.DocumentElement.LastChild.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.multiple_surface_POINTARRAY[z].V.x + " 2 " + l.multiple_surface_POINTARRAY[z].V.y + " 3 " + l.multiple_surface_POINTARRAY[z].V.z +" 4 "+ l.multiple_surface_POINTARRAY[z].Transform.name +" 2 "+ l.multiple_surface_POINTARRAY[z].TriangleHitted));
								}
							}

							// The stop test reads V while the written coordinates come from V3,
							// the midpoint of the two hits; fields here are separated by " , ".
							if(l.multiple_backface_POINTARRAY != null)
							{
								doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateElement("multiple_backface_POINTARRAY"));
								for(int z = 0; z < l.multiple_backface_POINTARRAY.Length - 1; z++)
								{
									if(l.multiple_backface_POINTARRAY[z] == null)
										break;
									if(l.multiple_backface_POINTARRAY[z].V == Vector3.zero)
										break;
									if(l.multiple_backface_POINTARRAY[z].Transform == null)
										break;

									doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(doc.CreateElement("V3"));
									doc.DocumentElement.LastChild.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(l.multiple_backface_POINTARRAY[z].V3.x + " , " + l.multiple_backface_POINTARRAY[z].V3.y + " , " + l.multiple_backface_POINTARRAY[z].V3.z+ " , " + l.multiple_backface_POINTARRAY[z].Transform.name + " , " + l.multiple_backface_POINTARRAY[z].TriangleHitted));
								}
							}
						}
					}
				}
			}

	
			/// <summary>
			/// Walks the packed prefix (ending at a null label or a LabelHash of 0) and compares
			/// the first cloud point of each existing label with secondAL's first point: V for
			/// multiple_surface labels, V3 for simple_backface ones. A match counts only when the
			/// position is non-zero and the hashes differ, so the label compared with itself is not
			/// reported. Example: existing hash 1.5 at (1,2,3) and secondAL hash 2 at (1,2,3)
			/// returns true; the same hash 1.5 keeps scanning.
			/// </summary>
			public bool CheckDuplicateLabel( ATLAS_Labels secondAL )
			{
				foreach(ATLAS_Labels al in Labels)
				{
					if(al != null)
					{
						if(al.LabelHash != 0)
						{
							if(al.LabelType == ATLAS_Labels_Type.multiple_surface)
							{
								if(al.multiple_surface_POINTARRAY != null && secondAL.multiple_surface_POINTARRAY != null)
								{
									if(al.multiple_surface_POINTARRAY.Length > 0 )
									{
										if(secondAL.multiple_surface_POINTARRAY.Length > 0 )
										{
											if(al.multiple_surface_POINTARRAY[0] != null)
											{
												if(secondAL.multiple_surface_POINTARRAY[0] != null)
												{
													if(al.multiple_surface_POINTARRAY[0].V == secondAL.multiple_surface_POINTARRAY[0].V)
													{
														if(al.multiple_surface_POINTARRAY[0].V != Vector3.zero)
														{
															if(al.LabelHash != secondAL.LabelHash)
															{
																Debug.Log ("\n ***********************************Label Duplication Positive :\n"
																	+ "tieneTexto:" + secondAL.texto.FullMsg
																	+"\n al.multiple_surface_POINTARRAY[0].V : "+al.multiple_surface_POINTARRAY[0].V
																);

																return true;
															}
														}
													}
												}
											}
										}
									}
								}
							}
							else if(al.LabelType == ATLAS_Labels_Type.simple_backface)
							{
								if(al.multiple_backface_POINTARRAY != null && secondAL.multiple_backface_POINTARRAY != null)
								{
									if(al.multiple_backface_POINTARRAY.Length > 0 )
									{
										if(secondAL.multiple_backface_POINTARRAY.Length > 0 )
										{
											if(al.multiple_backface_POINTARRAY[0] != null)
											{
												if(secondAL.multiple_backface_POINTARRAY[0] != null)
												{
													if(al.multiple_backface_POINTARRAY[0].V3 == secondAL.multiple_backface_POINTARRAY[0].V3)
													{
														if(al.multiple_backface_POINTARRAY[0].V3 != Vector3.zero)
														{
															if(al.LabelHash != secondAL.LabelHash)
															{
																Debug.Log (
																	"\n ***********************************Label Duplication Positive :\n"
																	+ "tieneTexto:" + secondAL.texto.FullMsg
																	+"\n al.multiple_backface_POINTARRAY[0].V3 : "+al.multiple_backface_POINTARRAY[0].V3
																);

																return true;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
						else
						{
							break;
						}
					}
					else
					{
						break;
					}
				}

				return false;				
			}
		}




//*******************************************************************************************************************
//						ATLAS_Labels
//*******************************************************************************************************************
		[System.Serializable]
		public class ATLAS_Labels : ATLAS_OBJECT
		{
            //string
            public string LabelID = "";
			/// <summary>
			/// rendered is the current state; LAST_rendered is the previous one, and
			/// FindNearestLabel ignores labels whose LAST_rendered is false.
			/// </summary>
			public bool rendered = false;
            public bool LAST_rendered = false;
            public string FromAutoLabeling = "";
			/// <summary>
			/// FullMsg is the text saved to XML and printed in logs; TransMsg is the text shown on
			/// screen and wrapped by WrapText.
			/// </summary>
			public TRANS_lib.TransHelper  texto         = new TRANS_lib.TransHelper("");
            /// <summary>
            /// Filled by WrapText with escaped newlines turned into real ones and the paragraph
            /// formatted to a width.
            /// </summary>
            public string textoTRANSLATED_WRAPPED = "";
			public string subtexto = "";
			public bool expanded = false;//esto indica que la etiqueta fue asociada a una estructura que estaba expandida

			/// <summary>
			/// Simetrize resets this to NOT_SET; Comprobar_Visibilidad treats any non-empty value
			/// as a link that should have a Transform.
			/// </summary>
			public string associated_ATLAS_Estructure_ID = "NOT_SET";
			public Transform associated_ATLAS_Estructure_Transform = null;
			/// <summary>
			/// Anchor point in world space; Comprobar_Visibilidad may replace it with a visible
			/// cloud point, and zero afterwards means no visible anchor was found.
			/// </summary>
			public Vector3 WorldPosition = Vector3.zero;
			public int TriangleHitted = 0;

			public bool 		        active 			= true;
			public bool                 LAST_anclaje_visible = true;
			/// <summary>
			/// Only multiple_surface and simple_backface have branches in the visibility, cloud and
			/// drawing code here; other values leave Comprobar_Visibilidad doing only its first
			/// raycast.
			/// </summary>
			public ATLAS_Labels_Type    LabelType       = ATLAS_Labels_Type.undefined;


			//CLOUDS
			public CloudPoint[] multiple_surface_POINTARRAY 	= new CloudPoint[0];
			/// <summary>
			/// Both clouds are packed: the first null slot, or a slot whose V (or V3 for backface)
			/// is zero, ends the data. Surface clouds use V as the point; backface clouds use V3,
			/// the midpoint between the front hit V and the second hit V2.
			/// </summary>
			public CloudPoint[] multiple_backface_POINTARRAY 	= new CloudPoint[0];
			/// <summary>
			/// Index of the segment where the last plane or sphere crossing was found;
			/// buscar_punto_visible_en_la_nube tries that slot first and spreads its search outward
			/// from it.
			/// </summary>
			public int Last_BOLZANO = 0;


			//LAZO
			public float 		vision_angle 			= 180f;			
            public float        PuntoDeAnclaje_atenuation = 1.0f;
            /// <summary>
            /// DrawShapes_Conditioned returns without drawing while either of these two flags is
            /// false.
            /// </summary>
            public bool         Su_Estructure_esta_visible = true;
            public bool         Su_PuntoDeAnclaje_esta_visible = true;



            //SCREEN 2D
            public Vector2 ScreenPoint_Origin =new Vector2(0.5f,0.5f);
			/// <summary>
			/// Screen_Searched_Position is the target spot for the label; Screen_Actual_Position
			/// eases toward it, so labels glide rather than jump.
			/// </summary>
			public Vector2 	Screen_Searched_Position = new Vector2(0f,0f);
			public Vector2 	Screen_Actual_Position = new Vector2 (0f, 0f);
			/// <summary>
			/// Eased toward 0 when the anchor is on the right half of the screen and toward 15 on
			/// the left half, by Refresh_Label_Position.
			/// </summary>
			public float	Screen_Actual_Center = 0f;
			/// <summary>
			/// Scales how far the label sits from its anchor; values under 0.1 make
			/// Refresh_Label_Position snap instead of easing.
			/// </summary>
			public float 	dist = 0.75f;
			public bool 	InteractiveMode 		= false;
			public bool 	EditableMode 			= false;


			//PLANO
			public Component 	asociate_AsignadorDeInformacion_Script 	= null;
			/// <summary>
			/// Source of the plane and sphere state for backface clouds; Comprobar_Visibilidad and
			/// Find_Bolzano_Point dereference it on simple_backface labels, so it has to be
			/// assigned before they run.
			/// </summary>
			public ATLAS_ObjDataKeeper 	asociate_ObjDataKeeper 	= null;
			public Component 	asociate_AsignadorDePlano_Script 		= null;
			public Vector4		Self_FORMULADEPLANO_SIN_OFFSET 			= new Vector4(0,0,0,0) ;
			/// <summary>
			/// Compared with the keeper's current FormulaDelPlano to tell whether the plane changed
			/// for a single-point backface cloud.
			/// </summary>
			public Vector4		Self_PLANO_OFFSET 						= new Vector4(0,0,0,0) ;

			//ESFERAzas
			public Component 	asociate_AsignadorDeBisturi_Script 		= null;
			public Vector3		Self_E1 						= new Vector3 (0, 0, 0);
			public float		Self_Er 						= 0f;
			/// <summary>
			/// Compared with the keeper's current E_Compuesto to tell whether the sphere changed
			/// for a single-point backface cloud.
			/// </summary>
			public Vector4		Self_ESFERICO_OFFSET 			= new Vector4 (0, 0, 0, 0);


			//GUITEXT
			public GameObject 	GUITextLabel 					= null;
			/// <summary>
			/// Component on GUITextLabel; hide_labels disables it and WrapText writes the wrapped
			/// text into it when present.
			/// </summary>
			public GUIText 		GUITextLabel_Script 			= null;
			public Color 		GUITextLabel_Color 				= Color.clear;

			public Color 		GUITextLabel_Ancho 				= Color.clear;

            /// <summary>
            /// Lower and upper bounds of the alpha used for the leader line and hull; the lower
            /// bound is raised to at least 0.1 when drawing.
            /// </summary>
            public float        minOpacidad                     = 0.0f;
            public float        maxOpacidad                     = 1.0f;
			public float 		InverseLumColor 				= 0f;

			public int 			FontSize = 0;



			//GUIkit
			public Color enfatizarWronganswer 			= new Color(1,1,1);          


			//VARIOS
			public float LabelHash 						= 0;
            public bool answered = false;
            public bool answer_correct = false;
			public bool erroneus_for_test = false;
			public bool atenuar_por_angulo_de_vision = true;
			/// <summary>
			/// Set_LabelRectangles lowers this by 0.02 per call and clamps it to 0..1, so a value
			/// of 1 fades to 0 after 50 calls.
			/// </summary>
			public float flashing 						= 0f;


			/// <summary>
			/// The InverseY copies measure Y from the bottom of the screen; the maxi copies are
			/// grown by LABELs.Maxi on every side.
			/// </summary>
			public Rect LabelRectangle = new Rect(), LabelRectangle_InverseY = new Rect(), LabelRectanglemaxi = new Rect(), LabelRectanglemaxi_InverseY = new Rect();

			public bool 		show_hull 					= true;
            /// <summary>
            /// 0 selects the straight leader line; any other value selects the convex outline and
            /// also sets its radius in Refresh_ConvexHull.
            /// </summary>
            public float        HullZoom                 	= 0f;
            public SHAPES_lib.Point[] ConvexHull = null;
            /// <summary>
            /// Hull vertex closest to Screen_Searched_Position, or ScreenPoint_Origin when no hull
            /// applies; used as the line start and as the pick point in FindNearestLabel.
            /// </summary>
            public Vector2 NearestHullPoint = Vector2.zero;
            public Vector2[] HullBezierPoints = null;

			/// <summary>
			/// Scratch fields reused across calls; their values are only meaningful inside the
			/// method that last wrote them.
			/// </summary>
			private CloudPoint CP;
			private CloudPoint point;
			private CloudPoint BolzanoPoint;
			private HITTING_lib.ATLAS_HitPoint punto_de_impacto;
			private SHAPES_lib.Point[] HullPoints;


			//eventos que pertenecen a una Label
			public event FxHandler OnClickHandlerS;
			public event FxHandler OnHoverHandlerS;
			public event FxHandler OnLargeClickHandlerS;
			public event FxHandler OnMegaClickHandlerS;
			public event FxHandler OnPressingHandlerS;

			public void OnClick(EventArgs e) 
			{
				OnClickHandlerS(e);
			}

			public void OnHover(EventArgs e) 
			{
				OnHoverHandlerS(e);
			}

			public void OnLargeClick(EventArgs e) 
			{
				OnLargeClickHandlerS(e);
			}

			public void OnMegaClick(EventArgs e) 
			{
				OnMegaClickHandlerS(e);
			}

			public void OnPressing(EventArgs e) 
			{
				OnPressingHandlerS(e);
			}
//EVENTS END*******************************************************************************************************************



			public UnityEngine.Rect Set_LabelRectangles(Rect rect)
			{
				// Unpacks the Rect and defers to the float overload, so both entry points share
				// the inverse-Y, enlarged-rectangle and flashing logic.
				return Set_LabelRectangles(rect.x,rect.y,rect.width,rect.height);
			}



			/// <summary>
			/// Stores the rectangle, mirrors it vertically, builds the enlarged copy and fades
			/// flashing. Example with Screen.height 1080 and Maxi 5: y 100, h 40 gives an inverse Y
			/// of 940, and the enlarged rectangle starts 5 px up and left and is 10 px wider and
			/// taller.
			/// </summary>
			public UnityEngine.Rect Set_LabelRectangles(float x, float y, float w, float h)
			{
				LabelRectangle.x = x;
				LabelRectangle.y = y;
				LabelRectangle.width = w;
				LabelRectangle.height = h;
				LabelRectangle_InverseY = LabelRectangle;
				// Flips to a bottom-left origin: the top edge at distance y from the top sits at
				// Screen.height - y - height from the bottom.
				LabelRectangle_InverseY.y = Screen.height - LabelRectangle.y - LabelRectangle.height;


				LabelRectanglemaxi = LabelRectangle;
                LabelRectanglemaxi.x = LabelRectangle.x - GV.STAGEs.main.LABELs.Maxi;
                LabelRectanglemaxi.y = LabelRectangle.y - GV.STAGEs.main.LABELs.Maxi;
                LabelRectanglemaxi.width = LabelRectangle.width + GV.STAGEs.main.LABELs.Maxi * 2;
                LabelRectanglemaxi.height = LabelRectangle.height + GV.STAGEs.main.LABELs.Maxi * 2;
				LabelRectanglemaxi_InverseY = LabelRectanglemaxi;
				LabelRectanglemaxi_InverseY.y = Screen.height - LabelRectanglemaxi.y - LabelRectanglemaxi.height;


				// Each call fades flashing a little, so the rate of fading follows how often
				// rectangles are refreshed.
				flashing = Mathf.Clamp01(flashing - 0.02f);
					return LabelRectangle;
			}




			/// <summary>
			/// The int parameter dist hides the float field of the same name; it is the wrap width
			/// passed to FormatParagrah.
			/// </summary>
			public void WrapText(int dist)
			{
                // Turns the two-character sequence backslash plus n stored in the text into a real
                // line break before wrapping.
                textoTRANSLATED_WRAPPED = texto.TransMsg.Replace("\\n", "\n");
                textoTRANSLATED_WRAPPED = GUI_lib.FormatParagrah(textoTRANSLATED_WRAPPED, dist);
                if (GUITextLabel_Script != null)
				{
					GUITextLabel_Script.text = textoTRANSLATED_WRAPPED;
				}
			}




			/// <summary>
			/// Mirrors the label through the plane x = 0 by negating x in V, V2 and V3 of every
			/// non-null point in both clouds; (2,1,0) becomes (-2,1,0), and a second call restores
			/// it. WorldPosition is cleared so Comprobar_Visibilidad takes the anchor from the
			/// mirrored cloud again.
			/// </summary>
			public void Simetrize()
			{
				WorldPosition = Vector3.zero;
                //clouds
                if (multiple_surface_POINTARRAY != null)
                {
                    for (int i = 0; i < multiple_surface_POINTARRAY.Length; i++)
                    {
                        // Sits inside the surface loop, so the structure link is reset only when
                        // the surface array has at least one slot.
                        associated_ATLAS_Estructure_ID = "NOT_SET";
                        if (multiple_surface_POINTARRAY[i] != null)
                        {
                            multiple_surface_POINTARRAY[i].V.x *= -1;
                            multiple_surface_POINTARRAY[i].V2.x *= -1;
                            multiple_surface_POINTARRAY[i].V3.x *= -1;
                        }
                    }
                }

                if (multiple_backface_POINTARRAY != null)
                {
                    for (int i = 0; i < multiple_backface_POINTARRAY.Length; i++)
                    {
                        if (multiple_backface_POINTARRAY[i] != null)
                        {
                            multiple_backface_POINTARRAY[i].V.x *= -1;
                            multiple_backface_POINTARRAY[i].V2.x *= -1;
                            multiple_backface_POINTARRAY[i].V3.x *= -1;
                        }
                    }
                }
            }




            //*************************************************************************************
            //multiple surface cloud                                			POINT CLOUD
            public void Refresh_ConvexHull()
			{
                // Without a surface cloud or with HullZoom 0 the previous ConvexHull is kept and
                // only the nearest hull point is recomputed.
                if (multiple_surface_POINTARRAY != null && HullZoom != 0)
                {
                    // Counts non-zero points up to the first null slot; each one gets 16 outline
                    // points, so 3 points give 48 slots.
                    int puntos_validos = 0;
                    for (int i = 0; i < multiple_surface_POINTARRAY.Length; i++)
                    {
                        if (multiple_surface_POINTARRAY[i] == null)
                            break;
                        if (multiple_surface_POINTARRAY[i].V != Vector3.zero)
                            puntos_validos++;
                    }

                    HullPoints = new SHAPES_lib.Point[puntos_validos * 16];

                    int d = 0;
                    // b advances 16 slots per cloud point while d walks the cloud; a null or zero
                    // point ends the loop.
                    for (int b = 0; b < HullPoints.Length; b += 16)
                    {
                        if (multiple_surface_POINTARRAY[d] == null)
                            break;
                        if (multiple_surface_POINTARRAY[d].V == Vector3.zero)
                            break;

                        // Projects the point to screen pixels, then flips Y so the origin is at
                        // the top-left like GUI coordinates.
                        Vector3 c = Camera.main.WorldToScreenPoint(multiple_surface_POINTARRAY[d].V);
                        c = new Vector3(c.x, Screen.height - c.y);

                        // Outline radius in pixels is 20 * zoom / ortho, so it shrinks as the
                        // orthographic size grows; HullZoom 1 with ortho 2 gives 20 * 1.01 / 2 =
                        // 10.1 px. The 0.01 added keeps the radius above zero when HullZoom is 0.
                        float zoom = HullZoom + 0.01f;
                        float ortho = GV.STAGEs.main.CAMARA.CurrentOrthoSize;

                        // The 16 offsets are directions about 22.5 degrees apart (axes, diagonals,
                        // and the 0.37/0.92 pairs in between), giving a rough disk around each
                        // projected point.
                        HullPoints[b] = new SHAPES_lib.Point(new Vector3(0.7f, 0.7f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 1] = new SHAPES_lib.Point(new Vector3(0.7f, -0.7f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 2] = new SHAPES_lib.Point(new Vector3(-0.7f, 0.7f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 3] = new SHAPES_lib.Point(new Vector3(-0.7f, -0.7f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 4] = new SHAPES_lib.Point(new Vector3(0f, 1f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 5] = new SHAPES_lib.Point(new Vector3(1f, 0f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 6] = new SHAPES_lib.Point(new Vector3(0f, -1f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 7] = new SHAPES_lib.Point(new Vector3(-1f, -0f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 8] = new SHAPES_lib.Point(new Vector3(0.37f, 0.92f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 9] = new SHAPES_lib.Point(new Vector3(0.37f, -0.92f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 10] = new SHAPES_lib.Point(new Vector3(-0.37f, 0.92f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 11] = new SHAPES_lib.Point(new Vector3(-0.37f, -0.92f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 12] = new SHAPES_lib.Point(new Vector3(0.92f, 0.37f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 13] = new SHAPES_lib.Point(new Vector3(0.92f, -0.37f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 14] = new SHAPES_lib.Point(new Vector3(-0.92f, 0.37f, 0f) * 20f * zoom / ortho + c);
                        HullPoints[b + 15] = new SHAPES_lib.Point(new Vector3(-0.92f, -0.37f, 0f) * 20f * zoom / ortho + c);

                        d++;
                    }

                    // The hull of all disks forms one outline around the whole projected cloud.
                    ConvexHull = SHAPES_lib.Convexhull.convexhull(HullPoints);
                }

                // Runs even when the hull was not rebuilt, so NearestHullPoint follows the latest
                // Screen_Searched_Position.
                FindNearestHull_To_ScreenPosition();
            }




            public void Comprobar_Visibilidad()//se llama al CREAR la estructura para estructuras estaticas, o en TIC
			{

				// Casts a ray from the camera through the anchor's screen projection; the first
				// surface hit along that line decides whether the anchor itself is visible.
				HITTING_lib.ATLAS_HitPoint rs = get_HitPoint(this.WorldPosition);//inicializacion de variables

				// In the COLORTAC and TAC view modes a hit with the direccion flag set is
				// discarded and replaced by a new empty ATLAS_HitPoint.
				if (rs.direccion)
				{
					if (GV.STAGEs.main.VIEW.VIEWMODE == ViewMODE.COLORTAC || GV.STAGEs.main.VIEW.VIEWMODE == ViewMODE.TAC)
					{
						rs = new HITTING_lib.ATLAS_HitPoint();
					}
				}


                if( LabelType == ATLAS_Labels_Type.multiple_surface)
				{
                    #region CASO 0 inicializando arrays con valores nulos si son nulos

                    // A cloud of a different length is replaced by an empty one, which discards
                    // all its points.
                    if (multiple_surface_POINTARRAY == null)
                        Initilize_surface_cloud(GV.STAGEs.main.LABELs.multiple_POINTARRAY_Length);
					if (multiple_surface_POINTARRAY.Length != GV.STAGEs.main.LABELs.multiple_POINTARRAY_Length)
						Initilize_surface_cloud(GV.STAGEs.main.LABELs.multiple_POINTARRAY_Length);


					// A label that only has a WorldPosition becomes a one-point cloud here: slot 0
					// takes the anchor and the structure Transform.
					if (multiple_surface_POINTARRAY [0] == null) {
						multiple_surface_POINTARRAY [0] = new CloudPoint ();
					}
					if (multiple_surface_POINTARRAY [0].V == Vector3.zero) {
						multiple_surface_POINTARRAY [0].V = WorldPosition;
						multiple_surface_POINTARRAY [0].Transform = this.associated_ATLAS_Estructure_Transform;
					}
					// For surface labels the anchor is always restarted from slot 0 before
					// testing, so a fallback point found earlier does not persist across calls.
					WorldPosition = multiple_surface_POINTARRAY[0].V;
					TriangleHitted = multiple_surface_POINTARRAY[0].TriangleHitted;

                    // If slot 0 is seen directly the anchor stays there; otherwise the cloud is
                    // searched and a zero result marks the anchor hidden.
                    if (CheckIfHitIs_Aceptable(multiple_surface_POINTARRAY[0], rs, GV.STAGEs.main.LABELs.maxAngleFresnel))
					{
						Su_PuntoDeAnclaje_esta_visible = true;
					} else  {

						CP = buscar_punto_visible_en_la_nube ();
						WorldPosition = CP.V;
						TriangleHitted = CP.TriangleHitted;
						associated_ATLAS_Estructure_Transform = CP.Transform;

						Su_PuntoDeAnclaje_esta_visible = true;
						if (WorldPosition == Vector3.zero)
							Su_PuntoDeAnclaje_esta_visible = false;
					}
					#endregion
                }

                // Same set-up as the surface branch, but the test uses a fixed 90 degree limit and
                // the fallback anchor is the midpoint V3.
                if (LabelType == ATLAS_Labels_Type.simple_backface)
				{
					#region CASO 0 inicializando arrays con valores nulos si son nulos

					if(multiple_backface_POINTARRAY == null)
                        Initilize_backface_cloud(GV.STAGEs.main.LABELs.multiple_POINTARRAY_Length);
					if (multiple_backface_POINTARRAY.Length != GV.STAGEs.main.LABELs.multiple_POINTARRAY_Length)
						Initilize_backface_cloud(GV.STAGEs.main.LABELs.multiple_POINTARRAY_Length);


					if (multiple_backface_POINTARRAY [0] == null) {
						multiple_backface_POINTARRAY [0] = new CloudPoint ();
					}
					if (multiple_backface_POINTARRAY [0].V == Vector3.zero) {
						multiple_backface_POINTARRAY [0].V = WorldPosition;
						multiple_backface_POINTARRAY [0].Transform = this.associated_ATLAS_Estructure_Transform;
					}

                    if (CheckIfHitIs_Aceptable(multiple_backface_POINTARRAY[0], rs, 90f))
					{
						Su_PuntoDeAnclaje_esta_visible = true;
					} else  {

						CP = buscar_punto_visible_en_la_nube ();
						WorldPosition = CP.V3;
						TriangleHitted = CP.TriangleHitted;
						associated_ATLAS_Estructure_Transform = CP.Transform;

						Su_PuntoDeAnclaje_esta_visible = true;
						if (WorldPosition == Vector3.zero)
							Su_PuntoDeAnclaje_esta_visible = false;
					}
					#endregion

					#region CASO 1 un solo punto en la nube
					// Applies only to a one-point backface cloud (slot 1 present but empty):
					// compares the stored plane and sphere with the current ones, and when neither
					// tool is active both count as changed; the flags only decide whether to log.
					bool PlanoCambiado = false;
					bool BisturiCambiado = false;
					if (multiple_backface_POINTARRAY[1] != null)
					{
						if (multiple_backface_POINTARRAY[1].V == Vector3.zero)
						{
							ASIGNADORES_lib.AdP AdP = asociate_ObjDataKeeper.ObjDat.AdP;
							ASIGNADORES_lib.AdE AdEPHERE = asociate_ObjDataKeeper.ObjDat.AdE;

							if (AdP.Get_PlanoActivo())
							{
								if (Self_PLANO_OFFSET != AdP.FormulaDelPlano)
									PlanoCambiado = true;
							}

							if (AdEPHERE.Get_BisturiActivo())
							{
								if (Self_ESFERICO_OFFSET != AdEPHERE.E_Compuesto)
									BisturiCambiado = true;
							}

							if (!AdP.Get_PlanoActivo() && !AdEPHERE.Get_BisturiActivo())
							{
								PlanoCambiado = true;
								BisturiCambiado = true;
							}

							if (PlanoCambiado || BisturiCambiado)
								Debug.Log("LABELS_lib.Comprobar_Visibilidad: backface cloud state");
						}
					}
					#endregion

					#region estructura sin transform
					// When a structure ID is set but no Transform is linked, checks whether any
					// point in the packed prefix carries a Transform and logs if none does.
					if (associated_ATLAS_Estructure_ID != "" && associated_ATLAS_Estructure_Transform == null)
					{
						bool SinTransform = true;
						foreach (CloudPoint POINT in multiple_backface_POINTARRAY)
						{
							if (POINT == null)
								break;
							if (POINT.Transform != null)
								SinTransform = false;
						}
						if (SinTransform)
							Debug.Log("LABELS_lib.Comprobar_Visibilidad: cloud without transform");
					}
					#endregion
                }
            }




            private CloudPoint buscar_punto_visible_en_la_nube()
			{
				point = new CloudPoint();//nada mas entrar en la funcion reseteamos, nunca devolvemos este, porque es esto , un relleno
#region multiple_surface_POINTARRAY SIMPLE_LABELS
                // Takes the first point in array order whose own raycast passes; the limit is 40
                // degrees lower than in the direct check, and since surface acceptance needs the
                // angle above the limit, more points pass here.
                if (LabelType == ATLAS_Labels_Type.multiple_surface)
				{
					for (int i = 0; i < multiple_surface_POINTARRAY.Length; i++)
					{
						CloudPoint CP = multiple_surface_POINTARRAY[i];                    
                        if (CP == null)
							break;
						if (CP.V == Vector3.zero)
							break;

						punto_de_impacto = get_HitPoint(CP.V);
						if (CheckIfHitIs_Aceptable(CP, punto_de_impacto, GV.STAGEs.main.LABELs.maxAngleFresnel-40f)){
							point = CP;
							break;
						}
					}
				}
#endregion

#region multiple_backface_POINTARRAY


				if (LabelType == ATLAS_Labels_Type.simple_backface)
				{
					// Tries the segment start remembered in Last_BOLZANO first; that index must be
					// in range and its slot non-null.
					point = multiple_backface_POINTARRAY [Last_BOLZANO];
					punto_de_impacto = get_HitPoint (point.V3);
					if (CheckIfHitIs_Aceptable (point, punto_de_impacto, 90f) == false) {
						point = new CloudPoint ();
					}

					if (point.V3 == Vector3.zero) {
						// Zigzags outward from Last_BOLZANO: indices visited are L, L+1, L-1, L+2,
						// L-2 and so on, for at most twice the array length; out-of-range indices
						// and segments with a missing or zero end are skipped.
						int j = -1;
						int c = 0;
						int i = Last_BOLZANO;
						while (c < multiple_backface_POINTARRAY.Length*2) {

							if (i >= 0
								&& i < multiple_backface_POINTARRAY.Length-1
								&& multiple_backface_POINTARRAY [i] != null
								&& multiple_backface_POINTARRAY [i + 1] != null
								&& multiple_backface_POINTARRAY [i].V3 != Vector3.zero
								&& multiple_backface_POINTARRAY [i + 1].V3 != Vector3.zero) {

								//********** BOLZANO
							    BolzanoPoint = Find_Bolzano_Point(i);
                                // A non-zero V3 means the segment from i to i+1 crosses the plane
                                // or sphere at a visible, accepted point; the index is kept to
                                // start the next search there.
                                if (BolzanoPoint.V3 != Vector3.zero)
								{
                                    point = BolzanoPoint;
                                    Last_BOLZANO = i;
                                    break;
                                }
							}

							j = j * (-1);
							c++;
							i = i + (c * j);
						}
					}
                }

				// Nothing found leaves the empty CloudPoint with a zero V3, and the anchor is
				// marked hidden.
				if (point.V3 == Vector3.zero)
				{
					Su_PuntoDeAnclaje_esta_visible = false;
				}

#endregion
                return point;
			}

            /// <summary>
            /// Gathers the plane and sphere state from the label's own keeper plus the camera's
            /// orthographic size and hands them to the static crossing search.
            /// </summary>
            LABELS_lib.CloudPoint Find_Bolzano_Point(int i)
            {
                return LABELS_lib.Find_Bolzano_Point_SUBFUNCTION(this, i, 
					asociate_ObjDataKeeper.ObjDat.AdP.Get_PlanoActivo(), 
					asociate_ObjDataKeeper.ObjDat.AdP.FormulaDelPlano, 
					asociate_ObjDataKeeper.ObjDat.AdP.Vperpendicular, 
					(Vector3)asociate_ObjDataKeeper.ObjDat.AdP.puntoguia, 
					asociate_ObjDataKeeper.ObjDat.AdE.Get_BisturiActivo(), 
					asociate_ObjDataKeeper.ObjDat.AdE.E_Compuesto, 
					GV.STAGEs.main.CAMARA.CurrentOrthoSize);
            }




			/// <summary>
			/// While LAST.parado and LAST.carroussell are both false, drawing happens only with a
			/// labeling mouse tool; after that the structure and the anchor must be visible, and
			/// HullZoom selects line or outline.
			/// </summary>
			public void DrawShapes_Conditioned(float LineWidth, Texture2D LineTXT)
			{
				if (GV.STAGEs.main.ACT.LAST.parado == false && GV.STAGEs.main.ACT.LAST.carroussell == false)
				{
					if (GV.STAGEs.main.ACT.AA.MouseTool != AA_lib.mouseTool.etiquetando
						&& GV.STAGEs.main.ACT.AA.MouseTool != AA_lib.mouseTool.etiquetando_cloud)
					{
						return;
					}
				}

		        if (Su_Estructure_esta_visible == false)
                    return;

				if (Su_PuntoDeAnclaje_esta_visible == false)
					return;

				if (HullZoom == 0)
				{
				    DrawLine(LineWidth, LineTXT);
				}
				else
				{
					DrawHull(LineWidth, LineTXT);
                }
            }

            public void DrawHull(float HULL_lineWidth, Texture2D HULL_LineTXT)
            {
                // show_hull mirrors HullZoom every call, so setting show_hull from outside has no
                // lasting effect here.
                show_hull = (HullZoom != 0);

                if (show_hull == false)
                    return;

                if (multiple_surface_POINTARRAY == null) return;
                if (ConvexHull == null) return;

                bool etiquetando = GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.etiquetando
                    || GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.etiquetando_cloud;
                bool moviendo_camara = GV.STAGEs.main.ACT.AA.orbitando
                    || GV.STAGEs.main.ACT.AA.moviendo_CameraTarget
                    || GV.STAGEs.main.ACT.AA.zooming;

                // While labeling and moving the camera, the hull is rebuilt on about one call in
                // five, spreading the cost of the projection and hull over frames.
                if (etiquetando && moviendo_camara)
                {
                    if (UnityEngine.Random.value < 0.2f)
                    {
                        Refresh_ConvexHull();
                    }
                }

                // Needs more than four hull vertices to draw.
                if (ConvexHull.Length > 4)
                {
                    // Draws when LAST.parado is set, or, with the camera still, when the tool is
                    // etiquetando, or when it is etiquetando_cloud and this object is the selected
                    // label.
                    bool dibujar = GV.STAGEs.main.ACT.LAST.parado;
                    if (dibujar == false && moviendo_camara == false)
                    {
                        if (GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.etiquetando)
                            dibujar = true;
                        else if (GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.etiquetando_cloud && this == GV.STAGEs.main.LABELs.selectedLabel)
                            dibujar = true;
                    }

                    if (dibujar)
                    {
                        // Alpha is vision_angle / 90 - 1 clamped to [max(minOpacidad, 0.1),
                        // maxOpacidad]: 180 degrees gives 1, 135 gives 0.5, and 90 or less gives
                        // the floor of 0.1 with default bounds.
                        SHAPES_lib.DrawHULL_SUBFUNCTION(ConvexHull, HULL_lineWidth, HULL_LineTXT,
                        Mathf.Clamp((vision_angle / 90) - 1, Mathf.Max(minOpacidad, 0.1f), maxOpacidad)
                        );
                    }
                }
            }

            public void DrawLine(float LineWidth, Texture2D LineTXT)
            {
                bool moviendo_camara = GV.STAGEs.main.ACT.AA.orbitando
                    || GV.STAGEs.main.ACT.AA.moviendo_CameraTarget
                    || GV.STAGEs.main.ACT.AA.zooming;

                // Same rule as DrawHull, except that carroussell and creando_ScreenShot also allow
                // drawing.
                bool dibujar = GV.STAGEs.main.ACT.LAST.parado
                    || GV.STAGEs.main.ACT.AA.carroussell
                    || GV.STAGEs.main.ACT.AA.creando_ScreenShot;

                if (dibujar == false && moviendo_camara == false)
                {
                    if (GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.etiquetando)
                        dibujar = true;
                    else if (GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.etiquetando_cloud && this == GV.STAGEs.main.LABELs.selectedLabel)
                        dibujar = true;
                }

                if (dibujar == false)
                    return;


                #region SYMBOL_RECTANGLE
                Vector2 pointA;
                // With an outline the line starts at the hull vertex nearest the label; with
                // HullZoom 0 or below it starts at the anchor's screen point.
                if (HullZoom > 0)
                {
                    pointA = NearestHullPoint;
                }
                else
                {
                    pointA = ScreenPoint_Origin;
                }
                #endregion

                LABELS_lib.DrawLine(pointA, Screen_Actual_Position, Color.black, LineWidth,
                Mathf.Clamp((vision_angle / 90) - 1, Mathf.Max(minOpacidad, 0.1f), maxOpacidad),
                LineTXT);
            }



			/// <summary>
			/// Replaces both clouds with new arrays of empty slots, dropping any points they held.
			/// </summary>
			public void Initilize_clouds(int length)
			{

				Initilize_surface_cloud (length);
				Initilize_backface_cloud (length);
				
			}

			public void Initilize_surface_cloud(int length)
			{
                this.multiple_surface_POINTARRAY = new CloudPoint[length];
			}

			public void Initilize_backface_cloud(int length)
			{
                this.multiple_backface_POINTARRAY = new CloudPoint[length];
			}




            /// <summary>
            /// Writes the hit into the first slot that is null or has a zero V; when every slot is
            /// filled nothing is added. A cloud of the wrong length is recreated empty first.
            /// </summary>
            public void Anadir_Punto_al_multiple_surfaceBackface_POINTARRAY(HITTING_lib.ATLAS_HitPoint punto_mas_cercano2, int multiple_POINTARRAY_Length)
            {

                if (LabelType == ATLAS_Labels_Type.multiple_surface)
                {
                    if (multiple_surface_POINTARRAY == null)
                    {
                        Initilize_surface_cloud(multiple_POINTARRAY_Length);
                    }
                    if (multiple_surface_POINTARRAY.Length != multiple_POINTARRAY_Length)
                    {
                        Initilize_surface_cloud(multiple_POINTARRAY_Length);
                    }
                    for (int i = 0; i < multiple_surface_POINTARRAY.Length; i++)
                    {
                        if (multiple_surface_POINTARRAY[i] != null && multiple_surface_POINTARRAY[i].V != Vector3.zero)
                        {
                            continue;
                        }

                        multiple_surface_POINTARRAY[i] = new CloudPoint();
                        multiple_surface_POINTARRAY[i].V = punto_mas_cercano2.RaycastHit.point;


                        // Coordinates are rounded to 0.01, so x 1.234 becomes Round(123.4) / 100 =
                        // 1.23; the same rounding is applied to backface points.
                        multiple_surface_POINTARRAY[i].V.x = Mathf.Round(100 * multiple_surface_POINTARRAY[i].V.x) / 100;
                        multiple_surface_POINTARRAY[i].V.y = Mathf.Round(100 * multiple_surface_POINTARRAY[i].V.y) / 100;
                        multiple_surface_POINTARRAY[i].V.z = Mathf.Round(100 * multiple_surface_POINTARRAY[i].V.z) / 100;

                        multiple_surface_POINTARRAY[i].TriangleHitted = punto_mas_cercano2.RaycastHit.triangleIndex;
                        multiple_surface_POINTARRAY[i].Transform = punto_mas_cercano2.RaycastHit.transform;
                        break;
                    }
                    // Rebuilding the hull right away lets the outline include the new point.
                    this.Refresh_ConvexHull();
                }


                ////**************************************************************
                if (this.LabelType == ATLAS_Labels_Type.simple_backface)
                {

                    if (multiple_backface_POINTARRAY == null)
                    {
                        Initilize_backface_cloud(multiple_POINTARRAY_Length);
                    }
                    if (multiple_backface_POINTARRAY.Length != multiple_POINTARRAY_Length)
                    {
                        Initilize_backface_cloud(multiple_POINTARRAY_Length);
                    }


                    for (int i = 0; i < multiple_backface_POINTARRAY.Length; i++)
                    {
                        if (multiple_backface_POINTARRAY[i] != null && multiple_backface_POINTARRAY[i].V != Vector3.zero)
                        {
                            continue;
                        }

                        multiple_backface_POINTARRAY[i] = new CloudPoint();
                        // V is the first hit; V2 is the second hit when the ray had one, otherwise
                        // V again, so the midpoint collapses onto V.
                        multiple_backface_POINTARRAY[i].V = punto_mas_cercano2.RaycastHit.point;
                        if (punto_mas_cercano2.Second_HIT != null)
                            multiple_backface_POINTARRAY[i].V2 = punto_mas_cercano2.Second_HIT.RaycastHit.point;
                        else
                            multiple_backface_POINTARRAY[i].V2 = multiple_backface_POINTARRAY[i].V;

                        // Midpoint taken before rounding: V (1,0,0) and V2 (3,0,0) give V3
                        // (2,0,0).
                        multiple_backface_POINTARRAY[i].V3 = (multiple_backface_POINTARRAY[i].V + multiple_backface_POINTARRAY[i].V2) / 2;

                        multiple_backface_POINTARRAY[i].TriangleHitted = punto_mas_cercano2.RaycastHit.triangleIndex;
                        multiple_backface_POINTARRAY[i].Transform = punto_mas_cercano2.RaycastHit.transform;



                        multiple_backface_POINTARRAY[i].V.x = Mathf.Round(100 * multiple_backface_POINTARRAY[i].V.x) / 100;
                        multiple_backface_POINTARRAY[i].V.y = Mathf.Round(100 * multiple_backface_POINTARRAY[i].V.y) / 100;
                        multiple_backface_POINTARRAY[i].V.z = Mathf.Round(100 * multiple_backface_POINTARRAY[i].V.z) / 100;

                        multiple_backface_POINTARRAY[i].V2.x = Mathf.Round(100 * multiple_backface_POINTARRAY[i].V2.x) / 100;
                        multiple_backface_POINTARRAY[i].V2.y = Mathf.Round(100 * multiple_backface_POINTARRAY[i].V2.y) / 100;
                        multiple_backface_POINTARRAY[i].V2.z = Mathf.Round(100 * multiple_backface_POINTARRAY[i].V2.z) / 100;

                        multiple_backface_POINTARRAY[i].V3.x = Mathf.Round(100 * multiple_backface_POINTARRAY[i].V3.x) / 100;
                        multiple_backface_POINTARRAY[i].V3.y = Mathf.Round(100 * multiple_backface_POINTARRAY[i].V3.y) / 100;
                        multiple_backface_POINTARRAY[i].V3.z = Mathf.Round(100 * multiple_backface_POINTARRAY[i].V3.z) / 100;

						Debug.Log(
							"[ " + multiple_backface_POINTARRAY[i].V
							+ " , " + multiple_backface_POINTARRAY[i].V2
                        );

                        break;
                    }
                }
            }

            /// <summary>
            /// Removes the point at index by shifting later points down and putting an empty
            /// CloudPoint in the last slot. Returns -1 without changing anything when the cloud has
            /// fewer than two points, so a label never loses its last point here. The array needs
            /// at least two slots.
            /// </summary>
            public int Borrar_Punto_de_la_nube(int index)
            {
                bool varios_puntos = false;
                int newTheSelectedPoint = index;

                // multipleCP refers to the same array as the matching cloud, so the shift edits
                // the label's cloud in place.
                CloudPoint[] multipleCP = new CloudPoint[0];

                if (LabelType == ATLAS_Labels_Type.multiple_surface)
                    multipleCP = this.multiple_surface_POINTARRAY;
                if (LabelType == ATLAS_Labels_Type.simple_backface)
                    multipleCP = this.multiple_backface_POINTARRAY;


                if (LabelType == ATLAS_Labels_Type.multiple_surface)
                {
                    if (multiple_surface_POINTARRAY[1] != null)
                    {
                        if (multiple_surface_POINTARRAY[0].V != Vector3.zero)
                        {
                            if (multiple_surface_POINTARRAY[1].V != Vector3.zero)
                            {
                                varios_puntos = true;
                            }
                        }
                    }
                }


                if (LabelType == ATLAS_Labels_Type.simple_backface)
                {
                    if (multiple_backface_POINTARRAY[1] != null)
                    {
                        if (multiple_backface_POINTARRAY[0].V3 != Vector3.zero)
                        {
                            if (multiple_backface_POINTARRAY[1].V3 != Vector3.zero)
                            {
                                varios_puntos = true;
                            }
                        }
                    }
                }


                if (varios_puntos == false)
                {
                    return -1;
                }

                // Return value starts at index and grows by one per non-null point moved; with [A,
                // B, C, null] and index 0 the cloud becomes [B, C, null, ...] and 2 is returned.
                for (int i = index; i < multipleCP.Length - 1; i++)
                {
                    multipleCP[i] = multipleCP[i + 1];
                    if (multipleCP[i] == null)
                        break;
                    newTheSelectedPoint++;
                }

                //sustituimos por nulo el ultimo puesto
                multipleCP[multipleCP.Length - 1] = new CloudPoint();
                multipleCP[multipleCP.Length - 1].V = Vector3.zero;

                if (LabelType == ATLAS_Labels_Type.multiple_surface)
                    multiple_surface_POINTARRAY = multipleCP;
                if (LabelType == ATLAS_Labels_Type.simple_backface)
                    multiple_backface_POINTARRAY = multipleCP;

                return newTheSelectedPoint;
            }




            public HITTING_lib.ATLAS_HitPoint get_HitPoint(Vector3 point3D)
			{
				
				// Builds a ray from the camera through the point's screen projection, so the
				// result is the first surface in front of the point along the line of sight.
				Ray rayok = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(point3D));
				
				return HITTING_lib.buscar_hitpoint(rayok, "Comprobar_Visibilidad", false);

			}




			/// <summary>
			/// A missing hit or a hit on an object without ATLAS_ObjDataKeeper is rejected; the
			/// plane and sphere state used comes from the hit object's keeper, not the label's own.
			/// </summary>
			public bool CheckIfHitIs_Aceptable(CloudPoint CP, HITTING_lib.ATLAS_HitPoint punto_de_impacto, float maxAngle_of_Fresnel)
			{
				if (punto_de_impacto == null)
				{
					return false;
				}

				if (punto_de_impacto.ATLAS_ObjDataKeeper == null)
				{
					return false;
				}

				bool IsAceptable = LABELS_lib.CheckIfHitIs_Aceptable_SUBFUNCTION(this,
					CP,
					punto_de_impacto,
					maxAngle_of_Fresnel,
					punto_de_impacto.ATLAS_ObjDataKeeper.ObjDat.AdP.Get_PlanoActivo(),
					punto_de_impacto.ATLAS_ObjDataKeeper.ObjDat.AdP.FormulaDelPlano,
					punto_de_impacto.ATLAS_ObjDataKeeper.ObjDat.AdE.Get_BisturiActivo(),
					punto_de_impacto.ATLAS_ObjDataKeeper.ObjDat.AdE.E_Compuesto,
					GV.STAGEs.main.CAMARA.CurrentOrthoSize
				);


				return IsAceptable;
			}




            /// <summary>
            /// Finds the first non-null entry in the selected list with the same LabelHash, copies
            /// this label's translated text into that entry's GUIText if it has one, then puts this
            /// object in that slot.
            /// </summary>
            public void RefreshAtlasLabel_In_selectedLL()
            {
				for (int i = 0; i < GV.STAGEs.main.LABELs.selectedLL.Labels.Length; i++)
                {
                    if (GV.STAGEs.main.LABELs.selectedLL.Labels[i] == null)
                    {
                        continue;
                    }
                    if (GV.STAGEs.main.LABELs.selectedLL.Labels[i].LabelHash == this.LabelHash)
                    {
                        if (GV.STAGEs.main.LABELs.selectedLL.Labels[i].GUITextLabel_Script != null)
                        {
                            GV.STAGEs.main.LABELs.selectedLL.Labels[i].GUITextLabel_Script.text = this.texto.TransMsg;
                        }
                        GV.STAGEs.main.LABELs.selectedLL.Labels[i] = this;
                        break;
                    }
                }
            }




			public void destroy_GUITextLabel()
			{
				// Unity's Object.Destroy removes the GameObject at the end of the frame; the
				// GUITextLabel field keeps its reference.
				UnityEngine.Object.Destroy (this.GUITextLabel);
			}




            public void Refresh_Label_Position()
            {
                #region a mostrar.

                //el origen del rayo esta en la proyeccion a pantalla del origen del punto de anclaje

				ScreenPoint_Origin = Camera.main.WorldToScreenPoint(WorldPosition);

				// Screen sizes are ints, so this is integer division: 1920 x 1080 gives min(384,
				// 216) = 216 px.
				float Dist_shape = Mathf.Min(Screen.width / 5, Screen.height / 5);

				Vector2 origin =  GV.STAGEs.main.CAMARA.CameraScreenCenter;
                Vector2 direction = ScreenPoint_Origin - origin;
				// Pushes the label outward from the camera's screen center along the
				// center-to-anchor direction by Dist_shape * dist; with 216 px and dist 0.75 that
				// is 162 px past the anchor.
				Vector2 endPoint = direction.normalized * Dist_shape*1.0f*dist;
				Screen_Searched_Position = ScreenPoint_Origin + endPoint;
                #endregion


                #region instantaneo, calcula el punto mas cercano :
                // Keeps 95% of the current position and moves 5% toward the target per call: from
                // 0 toward 100 the first step lands at 5.
                Screen_Actual_Position = Vector2.Lerp(Screen_Searched_Position, Screen_Actual_Position, 0.95f);
                // Jumps longer than a quarter of the screen width snap straight to the target.
                if (Vector2.Distance(Screen_Actual_Position, Screen_Searched_Position) > Screen.width * 0.25f)
                    Screen_Actual_Position = Screen_Searched_Position;

                if (this.dist < 0.1)
                {
                    Screen_Actual_Position = Screen_Searched_Position;
                }
                // A label whose anchor was hidden last time appears at its target immediately
                // instead of sliding in from an old position.
                if (LAST_anclaje_visible == false)
                {
                    Screen_Actual_Position = Screen_Searched_Position;
                }
                #endregion


                // Moves 10% of the way toward 0 (right half) or 15 (left half) per call and rounds
                // to 0.01; starting at 0 on the left half the first value is 1.5.
                if (ScreenPoint_Origin.x > (Screen.width / 2))
                    Screen_Actual_Center = Mathf.Round(Mathf.Lerp(0f, this.Screen_Actual_Center, 0.90f) * 100) / 100;
                else
                    Screen_Actual_Center = Mathf.Round(Mathf.Lerp(15f, this.Screen_Actual_Center, 0.90f) * 100) / 100;
            }




		//FUNCTION GENERATESHAPE (SCREEN SPACE) TO FIND THE NEAREST(CLOSEST) VALID HULL POINT TO SCREEN SEARCHED POSITION
        public void FindNearestHull_To_ScreenPosition()
        {
            // Defaults to the anchor's screen point; only with at least two hull vertices and a
            // positive HullZoom does it search for the vertex closest to Screen_Searched_Position.
            NearestHullPoint = ScreenPoint_Origin;
            if (ConvexHull != null)
            {
                if (ConvexHull.Length > 1)
                {
                    if (HullZoom > 0)
                    {
                        NearestHullPoint = ConvexHull[0].ToScreenVector2();
                        for (int i = 0; i < ConvexHull.Length; i++)
                        {
                            if (Vector2.Distance(Screen_Searched_Position, ConvexHull[i].ToScreenVector2()) < Vector2.Distance(Screen_Searched_Position, NearestHullPoint))
                            {
                                NearestHullPoint = ConvexHull[i].ToScreenVector2();
                            }
                        }
                    }
                }
            }
        }
		}



		/// <summary>
		/// Only simple_backface and multiple_surface are handled by the code shown; the other
		/// members are not referenced here.
		/// </summary>
		public enum ATLAS_Labels_Type
		{
            undefined,
            simple_surface,
            simple_backface,
            multiple_surface,
            multiple_backface,
            bothsurfacesLAYER,
            multipleLAYER,
		}



		/// <summary>
		/// V is the front hit, V2 the second hit and V3 their midpoint for backface points; a zero
		/// V or V3 marks an empty slot. Points built by Find_Bolzano_Point_SUBFUNCTION have all
		/// three equal.
		/// </summary>
		public class CloudPoint
		{
			public int TriangleHitted;
			public UnityEngine.Transform Transform;
			public Vector3 V = Vector3.zero;
			public Vector3 V2 = Vector3.zero;
			public Vector3 V3 = Vector3.zero;
		}



		/// <summary>
		/// Bundles the font, shader, texture and material for label text, with a default font size
		/// of 10.
		/// </summary>
		public class Labels_GUIStyle_Resources
		{
			public Font EtiquetaFONT;
			public Shader EtiquetaSHADER;
			public Texture2D EtiquetaSHADER_texture;
			public Material material;
			public int EtiquetaFONTSIZE = 10;
		}




//fix size
		private static CloudPoint newCP = new CloudPoint();
		/// <summary>
		/// Written by CheckIfHitIs_Aceptable_SUBFUNCTION on every call, so their values only
		/// reflect the last call.
		/// </summary>
		private static bool IsAceptable;
		private static float LimiteReal;
        private static float DistanciaReal;
		private static float angle;

		private static Vector3 Vector_PuntoImpanto_a_CentroEsfera;



		/// <summary>
		/// Uses the intermediate value idea on the backface segment from point i to i+1: if one end
		/// passes the plane-height or sphere test and the other does not, the segment crosses the
		/// boundary. The crossing point is computed, raycast from the camera, and returned only if
		/// accepted with a 90 degree limit; otherwise an empty CloudPoint comes back. Points i and
		/// i+1 must exist. When plane and sphere are both active, the sphere results overwrite the
		/// plane ones.
		/// </summary>
		public static CloudPoint Find_Bolzano_Point_SUBFUNCTION(LABELS_lib.ATLAS_Labels AL, int i, bool PlanoActivo, UnityEngine.Vector4 FormulaDelPlano, UnityEngine.Vector3 Vperpendicular, UnityEngine.Vector3 puntoguia, bool BisturiActivo, UnityEngine.Vector4 E_Compuesto, float CurrentOrthoSize)
        {
            LABELS_lib.CloudPoint resultCP = new LABELS_lib.CloudPoint();
            bool true_in_a = false;
            bool true_in_b = false;

            #region comprobaciones
            if (PlanoActivo)
            {
                true_in_a = HITTING_lib.validar_altura_de_plano_del_hit_SUBFUNCTION(
                    AL.multiple_backface_POINTARRAY[i].V3,
                    FormulaDelPlano);
                true_in_b = HITTING_lib.validar_altura_de_plano_del_hit_SUBFUNCTION(
                    AL.multiple_backface_POINTARRAY[i + 1].V3,
                    FormulaDelPlano);
            }

            if (BisturiActivo)
            {
                true_in_a = HITTING_lib.validar_elipse_del_bisturi_del_hit_SUBFUNCTION(
                    AL.multiple_backface_POINTARRAY[i].V3,
                    (Vector3)E_Compuesto,
                    E_Compuesto.w);
                true_in_b = HITTING_lib.validar_elipse_del_bisturi_del_hit_SUBFUNCTION(
                    AL.multiple_backface_POINTARRAY[i + 1].V3,
                    (Vector3)E_Compuesto,
                    E_Compuesto.w);
            }

            // Both ends on the same side (both pass or both fail) means no crossing, so the empty
            // point is returned; one passing and one failing continues to the intersection.
            if (true_in_a == true_in_b)
            {
                return resultCP;
            }
            #endregion

            Vector3 vectorPuntoImpacto = new Vector3();

            if (PlanoActivo == true)
            {
                vectorPuntoImpacto = HITTING_lib.buscar_Interseccion_Recta_Plano(AL.multiple_backface_POINTARRAY[i].V3, AL.multiple_backface_POINTARRAY[i + 1].V3 - AL.multiple_backface_POINTARRAY[i].V3, FormulaDelPlano);
            }

            if (BisturiActivo == true)
            {
                vectorPuntoImpacto = HITTING_lib.buscar_Interseccion_Rayo_Sfera(
                    AL.multiple_backface_POINTARRAY[i].V3, AL.multiple_backface_POINTARRAY[i + 1].V3 - AL.multiple_backface_POINTARRAY[i].V3, (Vector3)E_Compuesto, E_Compuesto.w);

                // A zero intersection is taken as a miss, and the line is tried again in the
                // opposite direction.
                if (vectorPuntoImpacto == Vector3.zero)
                {
                    vectorPuntoImpacto = HITTING_lib.buscar_Interseccion_Rayo_Sfera(
                        AL.multiple_backface_POINTARRAY[i].V3, AL.multiple_backface_POINTARRAY[i].V3 - AL.multiple_backface_POINTARRAY[i + 1].V3, (Vector3)E_Compuesto, E_Compuesto.w);
                }
            }


            Ray _ray;
            _ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(vectorPuntoImpacto));
            HITTING_lib.ATLAS_HitPoint _hp = new HITTING_lib.ATLAS_HitPoint();

            _hp = HITTING_lib.buscar_hitpoint(_ray, "Find_Bolzano_Point_1", false);

            // The new point copies the segment start's Transform and uses triangle 0, so the
            // backface acceptance test matches it by Transform rather than by triangle.
            newCP = new LABELS_lib.CloudPoint();
            newCP.V = vectorPuntoImpacto;
            newCP.V2 = vectorPuntoImpacto;
            newCP.V3 = vectorPuntoImpacto;
            newCP.TriangleHitted = 0;
            newCP.Transform = AL.multiple_backface_POINTARRAY[i].Transform;

            bool IsAceptable = CheckIfHitIs_Aceptable_SUBFUNCTION(AL, newCP, _hp, 90f,
                PlanoActivo,
				FormulaDelPlano,
                BisturiActivo,
				E_Compuesto, CurrentOrthoSize);


			if (IsAceptable == true)
			{
				resultCP = newCP;
			}

            return resultCP;//el caso de no encontrar nada retorna un punto no valido
        }



		public static bool CheckIfHitIs_Aceptable_SUBFUNCTION(LABELS_lib.ATLAS_Labels AL, LABELS_lib.CloudPoint CP, HITTING_lib.ATLAS_HitPoint punto_de_impacto, float maxAngle_of_Fresnel, bool PlanoActivo, UnityEngine.Vector4 FormulaDelPlano, bool BisturiActivo, UnityEngine.Vector4 E_Compuesto, float CurrentOrthoSize)
		{
			IsAceptable = false;
			// Distance tolerance in world units grows with the orthographic size and shrinks with
			// screen width: ortho 5 on a 1000 px screen gives 3 * 5 / 1000 = 0.015.
			LimiteReal = 3f * CurrentOrthoSize / Screen.width;

			if (AL.LabelType == ATLAS_Labels_Type.multiple_surface)
			{
				// Side effect: the label's Screen_Searched_Position is overwritten with the ideal
				// spot for this candidate point, even when the point is rejected.
				AL.Screen_Searched_Position = SearchIdel_Label_Position((Vector2)Camera.main.WorldToScreenPoint(CP.V));
			}
			if (AL.LabelType == ATLAS_Labels_Type.simple_backface)
			{
				AL.Screen_Searched_Position = SearchIdel_Label_Position((Vector2)Camera.main.WorldToScreenPoint(CP.V3));
			}

			//la etiqueta tiene que quedar dentro de la pantalla
			if (!(AL.Screen_Searched_Position.x > 0f
				&& AL.Screen_Searched_Position.x < Screen.width
				&& AL.Screen_Searched_Position.y > 0f
				&& AL.Screen_Searched_Position.y < Screen.height))
			{
				return IsAceptable;
			}

			if (AL.LabelType == ATLAS_Labels_Type.multiple_surface)
			{
				DistanciaReal = Vector3.Distance(punto_de_impacto.RaycastHit.point, CP.V);
				// Compares the surface normal with the camera's forward direction; a surface
				// facing the camera gives an angle near 180, so acceptance requires the angle to
				// exceed the limit. The angle is also stored in vision_angle, which sets drawing
				// opacity.
				angle = Vector3.Angle(punto_de_impacto.RaycastHit.normal, Camera.main.transform.forward);
				AL.vision_angle = angle;

				// The hit must land within the tolerance of the point or on the same triangle.
				if (DistanciaReal < LimiteReal || punto_de_impacto.RaycastHit.triangleIndex == CP.TriangleHitted)
				{
					if (angle > maxAngle_of_Fresnel)
					{
						IsAceptable = true;
					}
				}

				if (punto_de_impacto.direccion)
				{
					if (GV.STAGEs.main.VIEW.VIEWMODE == ViewMODE.COLORTAC || GV.STAGEs.main.VIEW.VIEWMODE == ViewMODE.TAC)
					{
						IsAceptable = false;
					}
				}
			}

			if (AL.LabelType == ATLAS_Labels_Type.simple_backface)
			{
				DistanciaReal = Vector3.Distance(punto_de_impacto.RaycastHit.point, CP.V3);
				// Angle between the plane normal (the xyz of FormulaDelPlano) and the camera
				// forward; the same formula is used whether the plane or the sphere is active.
				angle = Vector3.Angle(new Vector3(FormulaDelPlano.x, FormulaDelPlano.y, FormulaDelPlano.z), Camera.main.transform.forward);

				if (PlanoActivo)
				{
					AL.vision_angle = 180f - angle;
				}
				else if (BisturiActivo)
				{
					// For the sphere the view angle is measured between the vector from hit to
					// sphere center and the camera forward.
					Vector_PuntoImpanto_a_CentroEsfera = new Vector3(E_Compuesto.x, E_Compuesto.y, E_Compuesto.z) - punto_de_impacto.RaycastHit.point;
					AL.vision_angle = Vector3.Angle(Vector_PuntoImpanto_a_CentroEsfera, Camera.main.transform.forward);
				}

				if (BisturiActivo)
				{
					// With the sphere active the limit is 180, so the angle test passes for
					// anything below 180 degrees.
					maxAngle_of_Fresnel = 180f;
				}

				// Backface acceptance needs the hit near the point, on the same Transform, under
				// the angle limit, and with the direccion flag clear.
				if (DistanciaReal < LimiteReal
					&& punto_de_impacto.RaycastHit.transform == CP.Transform
					&& angle < maxAngle_of_Fresnel
					&& punto_de_impacto.direccion == false)
				{
					IsAceptable = true;
				}
			}

			return IsAceptable;
		}



		/// <summary>
		/// Places the label on a ring of radius 2 * Dist_shape around the screen center, in the
		/// direction of the anchor; anchors already beyond that ring get the label Dist_shape past
		/// them. On 1920 x 1080 (Dist_shape 216, center 960,540) an anchor at (1060,540) gives
		/// (1392,540), and one at (1500,540) gives (1716,540). An anchor exactly at the center
		/// gives a zero direction and returns the center.
		/// </summary>
		public static Vector2 SearchIdel_Label_Position(Vector2 ScreenPoint_Origin)
		{
			float Dist_shape = Mathf.Min(Screen.width / 5, Screen.height / 5);
			Vector2 center = new Vector2(Screen.width / 2, Screen.height / 2);
			Vector2 direction = (ScreenPoint_Origin - center).normalized;
			Vector2 searched = center + direction * Dist_shape * 2f;

			if (Vector2.Distance(searched, center) < Vector2.Distance(ScreenPoint_Origin, center))
			{
				searched = ScreenPoint_Origin + direction * Dist_shape * 1f;
			}
			return searched;
		}



		/// <summary>
		/// Returns the visible, previously rendered label in the packed prefix whose pick point is
		/// closest to the mouse and under 5000 px away, or null. The pick point is the label
		/// position, or the nearest hull vertex when HullZoom is non-zero.
		/// </summary>
		public static ATLAS_Labels FindNearestLabel(UnityEngine.Vector3 MousePos, LABELS_lib.ATLAS_LabelList LL)
		{
			ATLAS_Labels labelnearest = null;
			float labelnearestdistance = 5000.0f;
			ATLAS_Labels AL;
			float d;

			for (int i = 0; i < LL.Labels.Length; i++)
			{
				AL = LL.Labels[i];
				if (AL != null)
				{
					if (AL.Su_PuntoDeAnclaje_esta_visible == false)
						continue;

					if (AL.LAST_rendered == false)
						continue;


					if (AL.HullZoom == 0)
						d = Vector3.Distance(MousePos, (Vector3)AL.Screen_Actual_Position);
					else
						d = Vector3.Distance(MousePos, (Vector3)AL.NearestHullPoint);

					if (d < labelnearestdistance)
					{
						labelnearest = AL;
						labelnearestdistance = d;
					}
				}
				else
				{
					break;
				}
			}
			return labelnearest;
		}



        /// <summary>
        /// Draws a textured line between two screen points by rotating the GUI matrix about pointA
        /// and stretching a texture whose right edge sits at the pivot; the points use a
        /// bottom-left origin and are flipped for GUI drawing. Example: A (100,100), B (200,100)
        /// gives A - B = (-100,0), an angle of 180, and a 100 px rect from x 0 to 100 that the
        /// rotation swings onto 100..200.
        /// </summary>
        public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color, float width, float alpha, Texture2D Line_Plano)
        {
            // Save current GUI matrix, since we're going to make changes to it.
            matrix = GUI.matrix;

            pivotPoint = pointA;
            mousePOS = pointB;

            // Determine the angle of the line.
            float angle = Vector2.Angle(baseAngle, pivotPoint - mousePOS);

            // Determine if the angle is positive or negative
            if (mousePOS.y < pivotPoint.y)
                angle = 360 - angle;

            // Rotate around the point pointA.x, pointA.y
            UnityEngine.GUIUtility.RotateAroundPivot(angle * 1, new Vector2(pivotPoint.x, Screen.height - pivotPoint.y));

            // Determine the distance to place the line by getting the distance from pointA and pointB
            tamano = Vector2.Distance(pivotPoint, mousePOS) * 1;
            // Only alpha is changed, so the line is tinted with the current GUI color at the
            // requested opacity.
            GC = GUI.color;
            GC.a = alpha;



            GUI.color = GC;
            // The rect is tamano long and width tall, so width is the line thickness in pixels.
            GUI.DrawTexture(new Rect(pivotPoint.x - tamano, Screen.height - pivotPoint.y, tamano, width), Line_Plano, ScaleMode.StretchToFill, true, 100);



            GC.a = 1f;
            GUI.color = GC;//no serviría poner el original porque el color de GUI sobrevive a la DrawLinea
            GUI.matrix = matrix;// Restore the GUI matrix and GUI color back to the original values.


        }




            #region funciones sencillas
            private static Vector3 RelativePosition = Vector3.zero;
            /// <summary>
            /// Converts pixel coordinates to fractions of the screen: x 960 on a 1920 px screen
            /// gives 0.5. z is never written and stays 0; the struct is returned by value, so
            /// callers get a copy.
            /// </summary>
            public static Vector3 RelativePosition_FromAbsolutoScreenPosition(Vector3 AbsolutoScreenPosition)
            {
                RelativePosition.x = AbsolutoScreenPosition.x / Screen.width;
                RelativePosition.y = AbsolutoScreenPosition.y / Screen.height;
                return RelativePosition;
            }

            private static Vector3 AbsolutoScreenPosition = Vector3.zero;
            /// <summary>
            /// Inverse of the conversion above: fraction 0.5 on a 1920 px screen gives x 960.
            /// </summary>
            public static Vector3 AbsolutoScreenPosition_FromRelativeScreenPosition(Vector3 RelativePosition)
            {
                AbsolutoScreenPosition.x = RelativePosition.x * Screen.width;
                AbsolutoScreenPosition.y = RelativePosition.y * Screen.height;
                return AbsolutoScreenPosition;
            }
            #endregion 




            #region mathvariables

            // Store the GUI matrix, store it statically since we're going to be
            // changing our matrix when rendering the line.
            private static Vector2 baseAngle = new Vector2(1, 0);
            /// <summary>
            /// DrawLine saves the current GUI.matrix here before rotating and restores it
            /// afterwards.
            /// </summary>
            private static Matrix4x4 matrix = GUI.matrix;
            private static Vector2 pivotPoint;
            private static Vector2 mousePOS;


            /// <summary>
            /// Scratch values for DrawLine: tamano holds the line length in pixels and GC the GUI
            /// color being modified.
            /// </summary>
            private static float tamano;
			private static Color GC;
		#endregion
	}
}
