/*
 * Draws the information panel for the selected page (GV.PAGs.selectedPAG) with Unity's
 * immediate-mode GUI, in one of three layouts: an editable list, a basic read-only list or a
 * compact narrow column. MakeINFORMACION_bar_SUB picks the bar title and calls MakeContents, which
 * chooses the layout. Each layout's MakeCOMPOSICIONES_bar_* method sets the rectangles of the
 * shared DH_Pag drag helper and hands it to GUI_Ctrl.DraggableScrollView, with the matching
 * Make_DragableArea_* method as its drawing callback. That callback lays out title, containers and
 * footer through MakeIMG and MakeTEXT, and stores the content size in int_height or int_width,
 * which sizes the scroll area on the next pass. TOOGLE_EditMode switches between editing and
 * reading, gives the page's compositions new IDs and writes a backup.
 */
using System;
using System.Xml;
using UnityEngine;
using ALL;
using static ALL.GUI_lib;
using static ALL.PAGES_lib;


public class GUI_INFORMACION : MonoBehaviour {
	
	/// <summary>
	/// Panel rectangle in screen pixels; TOOGLE_EditMode moves its x so the panel sits 10 px from
	/// the right screen edge.
	/// </summary>
	public Rect INFORMACION_windowRectangle = new Rect(600, 40, 400, 570);
	public int window_number=12;
	
	private GUI_CONTROLLER GUI_Ctrl;
	private GUI_TOOLS GUI_Tools;
	private AccionActual Camera_AccionActual;
	private ViewMODE_Script ViewMode;
	private LABELS_Script Labels;
	private PAGES_Script Pages;
	private COMPS_Script Comps;
	private FOLDERS_Script Folders;
	private Deserializador_Script Deserializer;
	public Font Font_ERASBOLD_DINAMIC;
	
	
	public Texture2D gui_circlebutt;
	public Texture2D actualizar_thumb;
	public Texture2D gui_copystage;
	
	
	public Texture2D gui_gallery;
	public Texture2D gui_plus;
	public Texture2D gui_test;
	
	public Texture2D gui_ismultilabel;
	public Texture2D gui_adjuntos;
	public Texture2D gui_shortcuts;
	public Texture2D gui_timeline;
	
	public Texture2D gui_next;
	public Texture2D gui_prev;
	
	
	public bool maximized;
	public bool minimized;
	public float TimeWithoutMouse;
	
	
	public bool GUIATLAS_SaveWizard;
	
	
	public bool XmlTrans;
	public string XmlTrans_text="";
	
	
	
	public Texture2D papel;
	
	/// <summary>
	/// Screen x positions computed once in Awake: ShowedPost places the panel against the right
	/// edge, HiddenPost puts it just past the right edge.
	/// </summary>
	public int ShowedPost;
	public int HiddenPost;
	
	public Vector2 AccscrollViewVector;
	
	public bool Informacion_EditMode;
	public bool Informacion_CompactView;
	
	public float CompositionsPerRow;
	public float Rows;
	
	public Texture2D SaveWizardMask;
	public Texture2D SaveWizard_SaveToBook;
	
	public float TitleGC_Height;
	
	/// <summary>
	/// One drag helper shared by all three layouts; each layout overwrites its rectangles and
	/// drawing callback on every pass, so only the layout drawn last in a frame is in effect.
	/// </summary>
	public DragHelper DH_Pag = new DragHelper();
	
	public bool minimalized;
	public float minimalized_ratio=1;
	/// <summary>
	/// Content size measured by the previous drawing pass: int_height for the vertical layouts,
	/// int_width for the horizontal compact one. The next pass uses it to size DH_Pag.RECT_int, so
	/// a change in content shows up one pass later.
	/// </summary>
	public float int_height;
	public float int_width;
	
	public bool HORIZONTAL;

	public GUIStyle CompactSubtitle;
	public GUIStyle CompactHoriz_Title;

	public Texture2D LongText;
	
	private string Status_Text = "";
	private string Bar_Title = "";
	private GUIContent TitleGC = new GUIContent();
	private GUIContent GUIC_SaveToBook;
	private GUIContent TitleContent;
	
	private int ToolsBar_Height;
	private int InitialElements;
	private int CurrentAC;
	private int CurrentColumn;
	private float CurrentHeight;
	private float CurrentWidth;
	private float ExtraSpace;
	private float Subtitle_Height;
	private float Descripcion_Height;
	
	private GUIStyle Style_Descripcion;
	private GUIStyle Style_Subtitle;
	private GUIStyle Style_AfterText;
	private GUIStyle Style_Title;
	
	/// <summary>
	/// Needs GUI_CONTROLLER and GUI_TOOLS on this object, AccionActual and ViewMODE_Script on the
	/// main camera, and objects named "GV" and "ControlOBJECT" in the scene.
	/// </summary>
	public void Awake () {
		GUI_Ctrl = (GUI_CONTROLLER)base.GetComponent(typeof(GUI_CONTROLLER));
		GUI_Tools = (GUI_TOOLS)base.GetComponent(typeof(GUI_TOOLS));
		Camera_AccionActual = (AccionActual)Camera.main.GetComponent(typeof(AccionActual));
		ViewMode = (ViewMODE_Script)Camera.main.GetComponent(typeof(ViewMODE_Script));
		Labels = (LABELS_Script)GameObject.Find("GV").GetComponent(typeof(LABELS_Script));
		Pages = (PAGES_Script)GameObject.Find("GV").GetComponent(typeof(PAGES_Script));
		Comps = (COMPS_Script)GameObject.Find("GV").GetComponent(typeof(COMPS_Script));
		Folders = (FOLDERS_Script)GameObject.Find("GV").GetComponent(typeof(FOLDERS_Script));
		Deserializer = (Deserializador_Script)GameObject.Find("ControlOBJECT").GetComponent(typeof(Deserializador_Script));
		// With a 1920 px screen and the default 400 px width this gives 1920 - 400 - 10 = 1510.
		// Screen.width is read only here, so later resolution changes are not picked up.
		ShowedPost = (int)Screen.width-((int)INFORMACION_windowRectangle.width)-10;
		HiddenPost = Screen.width;
	}
	
	
	/// <summary>
	/// Replaces any queued flash messages with the page author shown as an info message.
	/// </summary>
	public void ViewAutor  (EventArgs e) {
		this.GUI_Ctrl.GUI_FLASH_Script.FH.Clear();
		this.GUI_Ctrl.GUI_FLASH_Script.SpaceTime_Counter = 0;
		// Display time is a fifth of the reading time with a floor of 5: a 40-second reading
		// estimate gives 8 s, a 10-second one gives 5 s.
		this.GUI_Ctrl.GUI_FLASH_Script.FH.AddMsg(
			new FlashMsg(
				"" + GV.PAGs.selectedPAG.autor.TransMsg + ""
				,Mathf.Max(5, this.GUI_Ctrl.CalculateSecondsToReadText(GV.PAGs.selectedPAG.autor.TransMsg)*0.2f )
				,flashtype.inf,0,0.5f
				)//new FlashMsg
			);
	}
	
	
	/// <summary>
	/// Entry point for drawing the panel body inside WindowRect and the IFW areas.
	/// </summary>
	public void MakeINFORMACION_bar_SUB (Rect WindowRect, InterfaceWindow IFW) {

		// A page with no title, no description and no containers shows only a centered 200x200
		// logo when GUI_ATLAS is set, and nothing else is drawn.
		if (ALL.GV.PAGs.selectedPAG.titulo.FullMsg == "") {
			if (ALL.GV.PAGs.selectedPAG.descripcion == "") {
				if (ALL.GV.PAGs.selectedPAG.contenedores_COUNT == 0) {
					if (GUI_Ctrl.GUI_ATLAS == true) {
						GUI.Button(new Rect( 
							(WindowRect.width/2)-100,
							(WindowRect.height/2)-100,
							200, 200
							),
						GUI_Ctrl.GG.gui_logo, GUI_Ctrl.TransparentBut);
						return;
					}
				}
			}
		}
		
		// Later assignments take precedence: free view mode overrides the edit-mode title, which
		// overrides the default.
		Bar_Title = GV.TRANS.ATArr[227].val;
		
		if (Informacion_EditMode) {
			Bar_Title = GV.TRANS.ATArr[220].val;
		}

		if (GV.STAGEs.main.VIEW.VIEWMODE == STAGES_DATA_lib.VIEWMODE.FREE) {
			Bar_Title = GV.TRANS.ATArr[224].val;
		}
		
		MakeContents(IFW);
	}
	
	
	/// <summary>
	/// Flips between edit and read mode. Every call gives the page's compositions fresh IDs,
	/// rebuilds the page XML document and stores a base64 backup of it.
	/// </summary>
	public void TOOGLE_EditMode	 (EventArgs e) {
		Informacion_EditMode = !Informacion_EditMode;
		this.GUI_Ctrl.GUI_BAR_Script.CheckVisibilities();
		
		// Compact view is recomputed from the page on each toggle, so a choice made earlier does
		// not carry over.
		Informacion_CompactView = GV.PAGs.selectedPAG.CheckCompactView();
		
		// A page that has containers is marked as modified; an empty page is marked unmodified and
		// never modified.
		if (GV.PAGs.selectedPAG.contenedores_COUNT > 0) {
			GV.PAGs.selectedPAG.NotModified = false;
			GV.PAGs.selectedPAG.NeverModified = false;

			// The suffix appends the current date shifted back i months, so containers created in
			// the same call get different ID strings even if NewID repeats.
			for (int i = 0; i < GV.PAGs.selectedPAG.contenedores_COUNT; i++) {
				string containerID = ATLAS_OBJECT.NewID("AC") + "_" + DateTime.Now.AddMonths(-i).ToString();
				string compID = ATLAS_OBJECT.NewID("COMP") + "_" + DateTime.Now.AddMonths(-i).ToString();
				
				XmlDocument doc = GV.PAGs.selectedPAG.contenedores[i].comp.doc;
				if (doc != null) {
					GV.PAGs.selectedPAG.contenedores[i].SetID(containerID);
					GV.PAGs.selectedPAG.contenedores[i].comp.SetID(compID);
					
					// Adds a UID__SCHEME_XML_ID node under Comp when missing, then sets its text
					// to the new comp ID, so the XML matches the ID given by comp.SetID.
					// Containers whose comp has no doc keep their old IDs.
					if (doc.DocumentElement["Comp"]["UID__SCHEME_XML_ID"] == null) {
						doc.DocumentElement["Comp"].AppendChild(doc.CreateElement("UID__SCHEME_XML_ID"));
						doc.DocumentElement["Comp"].LastChild.AppendChild(doc.CreateTextNode(compID));
					}
					doc.DocumentElement["Comp"].SelectSingleNode("UID__SCHEME_XML_ID").InnerText = compID;
				}
			}
		} else {
			GV.PAGs.selectedPAG.NotModified = true;
			GV.PAGs.selectedPAG.NeverModified = true;
		}

		// The page being toggled becomes the page under edit, whichever direction the toggle went.
		GV.PAGs.EditingPAG = GV.PAGs.selectedPAG;
		GUI_Ctrl.Refresh_GUI_ATLAS_ROWS();
		// Snaps the panel back against the right screen edge, 10 px in.
		INFORMACION_windowRectangle.x = (float)(Screen.width-(int)INFORMACION_windowRectangle.width-10);

		// Translation of the page runs only when leaving edit mode, before the XML is rebuilt, so
		// the backup holds the translated text.
		if (Informacion_EditMode == false) {
			Pages.Translate_Selected_Pag();
		}
		GV.PAGs.selectedPAG.doc = ALL.PAGES_lib.PAGCREATION.CreatePagDoc(GV.PAGs.selectedPAG,GV.PAGs.selectedPAG.ID());
		GUI_Ctrl.GUI_BOOK_Script.BACKUP_Create(GV.PAGs.selectedPAG.ID(),GV.PAGs.selectedPAG.SerializeDocToB64());
	}
	
	/// <summary>
	/// Draws the save-to-book button at the top center of the window. It is shown only when the
	/// personal book is visible, the page has been modified and the panel is not in edit mode.
	/// </summary>
	public void MakeSaveWizard (Rect WindowRect) {
		if (GV.GUIs.show_personalbook) {
			if (GV.PAGs.selectedPAG.NotModified == false) {
				if (Informacion_EditMode == false) {
					// The full view gets a 100 px labelled button; compact view gets a 48 px
					// icon-only button. Both start saving the page to the user's scheme and raise
					// GUIATLAS_SaveWizard.
					if (Informacion_CompactView == false) {
						GUIC_SaveToBook = new GUIContent(GV.TRANS.ATArr[231].val, SaveWizard_SaveToBook);

						if  (GUI.Button(new Rect(
							WindowRect.width/2-50, 5,
							100, 32
							),
							GUIC_SaveToBook ,(GUIStyle)"TransparentBut")) {
							GUI_Ctrl.GUI_BOOK_Script.Load_my_Scheme_ForSavingPag(new EventArgs());
							Informacion_EditMode = false;
							GUIATLAS_SaveWizard = true;
						}

					} else {
						if  (GUI.Button(new Rect(
							WindowRect.width/2-24, 5,
							48, 32
							),
							SaveWizard_SaveToBook ,(GUIStyle)"TransparentBut")) {
							GUI_Ctrl.GUI_BOOK_Script.Load_my_Scheme_ForSavingPag(new EventArgs());
							Informacion_EditMode = false;
							GUIATLAS_SaveWizard = true;
						}
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Edit mode uses the editable layout unless the main stage is in free view mode; in that case,
	/// or outside edit mode, compact or basic is chosen by Informacion_CompactView.
	/// </summary>
	public void MakeContents (InterfaceWindow IFW) {
		if (Informacion_EditMode && ALL.GV.STAGEs.main.VIEW.VIEWMODE != STAGES_DATA_lib.VIEWMODE.FREE) {
			MakeCOMPOSICIONES_bar_EDITABLE(IFW);
		} else {
			if (Informacion_CompactView) {
				MakeCOMPOSICIONES_bar_COMPACT(IFW);
			} else {
				MakeCOMPOSICIONES_bar_BASIC(IFW);
			}
			
			// Escape is read only in the read-only layouts. When ListenESC is set, the flag is
			// cleared and the extension panel switches to the book, with its bar button
			// emphasized.
			if (Input.GetKeyUp(KeyCode.Escape)) {
				if (GUI_Ctrl.GUI_KEYBOARD_Script.ListenESC == true) {
					GUI_Ctrl.GUI_KEYBOARD_Script.ListenESC = false;
					GUI_Ctrl.GUI_BAR_Script.Set_ExtensionInterface(GUI_Ctrl.GUI_EXTENSION_Script.IF_EXT_BOOK);
					GUI_Ctrl.GUI_BAR_Script.ENFATIZE_ISOLATED(GUI_Ctrl.GUI_BAR_Script.UIBar.Find_UIBUtt_byID("BOOK"));
				}
			} //KEYBOARD ESC
		}
	}
	
	/// <summary>
	/// Plain text area over the main area for editing XmlTrans_text.
	/// </summary>
	public void MakeCOMPOSICIONES_bar_XMLTRANS (InterfaceWindow IFW) {
		XmlTrans_text = GUI.TextArea(IFW.MainArea, XmlTrans_text);
	}



		/// <summary>
		/// RECT_EXT is the visible area inset 10 px on each side; RECT_int is the scrolled content,
		/// 20 px narrower, with the height measured on the previous pass; RECT_ACTIVE is that
		/// content in window coordinates.
		/// </summary>
		public void MakeCOMPOSICIONES_bar_EDITABLE (InterfaceWindow IFW) {

			DH_Pag.RECT_EXT = new Rect(
				IFW.MainArea.x +10,
				IFW.MainArea.y,
				IFW.MainArea.width-20,
				IFW.MainArea.height
			);

			DH_Pag.RECT_int = new Rect(
				0,
				0,
				DH_Pag.RECT_EXT.width-20,
				int_height
			);

			DH_Pag.RECT_ACTIVE = new Rect(
				IFW.TotalArea.x +DH_Pag.RECT_EXT.x,
				IFW.TotalArea.y +DH_Pag.RECT_EXT.y,
				DH_Pag.RECT_int.width,
				DH_Pag.RECT_int.height
			);
		
			// The drawing callback receives the drag helper as its EventArgs argument.
			DH_Pag.FxH = new FxHandler(Make_DragableArea_EDITABLE);
			GUI_Ctrl.DraggableScrollView(DH_Pag);

		}


		/// <summary>
		/// Draws the editable page top to bottom, advancing CurrentHeight: title editor, each
		/// container with its action buttons, author and tags editors, a tools bar and the anticopy
		/// toggle. The total becomes int_height.
		/// </summary>
		public void Make_DragableArea_EDITABLE (EventArgs e) {

			DragHelper DragHelper = (DragHelper)e;
			
			// Tools bar height used by the group drawn below the tags.
			ToolsBar_Height = 106;
			InitialElements = 0;
			CurrentAC = 0;
			CurrentHeight = 0;

			Style_Descripcion = new GUIStyle((GUIStyle)"Normalita");
			Style_Subtitle = new GUIStyle((GUIStyle)"NegroPeq");
			Style_AfterText = new GUIStyle((GUIStyle)"ATDataStyle");
			Style_Title = new GUIStyle((GUIStyle)"Negrita");

			TitleContent = new GUIContent(GV.PAGs.selectedPAG.titulo.FullMsg);
			
			// The title box is sized from the full multilingual text (FullMsg), not just the
			// current translation, with a 40 px minimum: a measured 25 px becomes 40, so the first
			// container starts at y = 60.
			TitleGC_Height = GV.PAGs.selectedPAG.titulo.CalcMaxHeight(Style_Title, DH_Pag.RECT_int.width-10);
			
			TitleGC_Height = Mathf.Max(40, TitleGC_Height);
			
			CurrentHeight += (TitleGC_Height+20);
			
			GUI_Ctrl.GUI_TRANSEDITOR_Script.TextArea(new Rect(5, 10, DH_Pag.RECT_int.width-10, TitleGC_Height), GV.PAGs.selectedPAG.titulo, Style_Title);
			
			// Null entries are skipped and the first entry flagged NULL ends the list. CurrentAC
			// counts only drawn containers and is the position passed to the copy, swap and delete
			// calls.
			ATLAS_CompContainer[] CONTAINERs = GV.PAGs.selectedPAG.contenedores;
			for (int i = 0; i < CONTAINERs.Length; i++) {
				ATLAS_CompContainer AC = CONTAINERs[i];
				if (AC != null) {
					if (AC.NULL) break;

					AC.rect.x = 0;
					AC.rect.y = CurrentHeight;
					AC.rect.width = DragHelper.RECT_EXT.width-20;
					AC.rect.height = AC.CalcHeight()+20;
					
					// Everything inside the group is positioned relative to the container's
					// rectangle, so the buttons below use offsets from its bottom-right corner.
					GUI.BeginGroup(AC.rect);
					// SCHEME_TEXT_PARAL gets both image and text, SCHEME_EMPTY only the image,
					// TEXT only the text.
					if (AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL || AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_EMPTY) {
						MakeIMG(AC);
					}
					
					if (AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL || AC.ContainerLAYOUT == ContainerLAYOUT.TEXT) {
						MakeTEXT(AC, true);
					}
					
					// Copying the current stage into this position is offered only for SCHEME or
					// MODEL stages. An anticopy stage shows an inert closed-lock button instead.
					if (GV.STAGEs.main.StageType == ATLAS_StageTypes.SCHEME || GV.STAGEs.main.StageType == ATLAS_StageTypes.MODEL) {
						if (GV.STAGEs.main.anticopy == false) {
							//CopyComp
							if (GUI.Button(new Rect(
								AC.rect.width-100,
								AC.rect.height-20,
								20, 20
								),
								gui_copystage)
							) {
								// Each action below also checks LAST_dragging, so releasing the
								// mouse after a scroll drag does not trigger the button under it.
								if (GUI_Ctrl.GetCurrentStep() == GUIStep.GUI_PAGE_ADDS_COMP) {
									if (DragHelper.LAST_dragging == false) {
										Debug.Log("GUI_INFORMACION: CopiarStageToDoc_y_Anadir_Composicion");
										StartCoroutine(Comps.CopiarStageToDoc_y_Anadir_Composicion(GV.PAGs.selectedPAG, GV.STAGEs.main.StageType, CurrentAC));
									}
								}
							}
						} else {
							GUI.Button(new Rect(
								AC.rect.width-100,
								AC.rect.height-20,
								20, 20
								),
								GUI_Ctrl.GG.gui_anticopy_closed);
						}
					}

					// The up arrow appears from the second container onward and swaps the
					// container with the one before it.
					if (CurrentAC > 0) {

						//UP BUTTON
						if (GUI.Button(new Rect(
							AC.rect.width-60,
							AC.rect.height-20,
							20, 20
							),
							GUI_Ctrl.GG.gui_uppcurvedarrow)
						) {
							if (DragHelper.LAST_dragging == false) {
								GV.PAGs.selectedPAG.Intercambiar_Composiciones(CurrentAC-1, CurrentAC);
							}
						}
					}

					// Deletion takes two clicks. The first arms a 10-second countdown, which is
					// reduced by Time.deltaTime on each pass while the trash button is drawn in
					// the transparent style. A second click before it reaches zero deletes the
					// container; otherwise the button returns to normal.
					if (AC.prepared_for_deletion_counter <= 0f) {
						if	(GUI.Button(new Rect(
							AC.rect.width-20,
							AC.rect.height-20,
							20, 20
							),
							GUI_Ctrl.GG.gui_trash)
						) {
							if (DragHelper.LAST_dragging == false) {
								AC.prepared_for_deletion_counter = 10f;
							}
						}
					} else {
						AC.prepared_for_deletion_counter -= Time.deltaTime;

						if (GUI.Button(new Rect(
								AC.rect.width-20,
								AC.rect.height-20,
								20, 20
								),
								GUI_Ctrl.GG.gui_trash,
								(GUIStyle)"TransparentBut"
								)
							) {
							if (DragHelper.LAST_dragging == false) {
								GV.PAGs.selectedPAG.Borrar_Composicion(CurrentAC);
							}
						}
					}

					// Cycles the action applied after the composition loads. Mathf.Repeat wraps
					// past the last enum value to the first, and the loop skips any value other
					// than NOTHING, ROTATE, ZOOM, TIMELINE and TEST, so only those five come up.
					if (GUI.Button(new Rect(
						100,
						AC.rect.height-20,
						100, 20
						),
						AC.afterLoad.ToString())
					) {
						do {
							AC.afterLoad = (AfterLoad)(int)Mathf.Repeat((int)AC.afterLoad + 1, Enum.GetValues(typeof(AfterLoad)).Length);
						} while (AC.afterLoad != AfterLoad.NOTHING
							&& AC.afterLoad != AfterLoad.ROTATE
							&& AC.afterLoad != AfterLoad.ZOOM
							&& AC.afterLoad != AfterLoad.TIMELINE
							&& AC.afterLoad != AfterLoad.TEST);
					}

					GUI.EndGroup();
					CurrentHeight += AC.rect.height;
					CurrentHeight += 30;
					CurrentAC++;
				}
			} //fin MAKE TODOS LOS ELEMENTOS

			// Footer order is author (40 px box, 50 px step), tags (80 px box, 90 px step), tools
			// bar (110 px step) and anticopy toggle (50 px step).
			CurrentHeight += 10;

			GUI.DrawTexture(new Rect(2, CurrentHeight, 20, 20), GUI_Ctrl.GG.gui_autor);
			GUI_Ctrl.GUI_TRANSEDITOR_Script.TextArea(new Rect(22, CurrentHeight, DragHelper.RECT_EXT.width-40, 40), GV.PAGs.selectedPAG.autor, Style_AfterText);
			CurrentHeight += 50;

			GUI.DrawTexture(new Rect(2, CurrentHeight, 20, 20), GUI_Ctrl.GG.gui_tags);
			GV.PAGs.selectedPAG.tags = GUI.TextArea(new Rect(22, CurrentHeight, DragHelper.RECT_EXT.width-40, 80), GV.PAGs.selectedPAG.tags, Style_AfterText);
			CurrentHeight += 90;
			// Tags are stored lowercase no matter how they are typed.
			GV.PAGs.selectedPAG.tags = GV.PAGs.selectedPAG.tags.ToLower();

			// Tools bar buttons are 76x96 at x = 2, 80, 160, 240 and 320: copy stage, test
			// creator, text container, gallery and table.
			GUI.BeginGroup(new Rect(0, CurrentHeight, DragHelper.RECT_EXT.width, ToolsBar_Height), "");

			// On an anticopy stage the copy and test slots become inert closed-lock buttons.
			if (GV.STAGEs.main.anticopy) {
				GUI.Button(new Rect(2, 2, 76, 96), GUI_Ctrl.GG.gui_anticopy_closed);
				GUI.Button(new Rect(80, 2, 76, 96), GUI_Ctrl.GG.gui_anticopy_closed);
			} else {
				if (GV.STAGEs.main.StageType == ATLAS_StageTypes.SCHEME || GV.STAGEs.main.StageType == ATLAS_StageTypes.MODEL) {
					if (GUI.Button(new Rect(2, 2, 76, 96), gui_copystage)) {
						if (GUI_Ctrl.GetCurrentStep() == GUIStep.GUI_PAGE_ADDS_COMP) {
							if (DragHelper.LAST_dragging == false) {
								StartCoroutine(Comps.CopiarStageToDoc_y_Anadir_Composicion(GV.PAGs.selectedPAG, GV.STAGEs.main.StageType));
							}
						}
					}

					if (GUI.Button(new Rect(80, 2, 76, 96), gui_test)) {
						if (DragHelper.LAST_dragging == false) {
							GUI_Ctrl.GUI_BAR_Script.Set_ExtensionInterface(GUI_Ctrl.GUI_EXTENSION_Script.IF_EXT_TEST_Creator);
							GUI_Ctrl.SetCurrentStep(GUIStep.TEST_CREATOR);
							GUI_Ctrl.GUI_BAR_Script.CheckVisibilities();
							GUI_Ctrl.GUI_TESTCREATOR_Script.PASO = 0;
						}
					}
				}
			}

			if (GUI.Button(new Rect(160, 2, 76, 96), GUI_Ctrl.GG.gui_text)) {
				if (DragHelper.LAST_dragging == false) {
					Add_Text_Container();
				}
			}

			if (GV.GUIs.show_personalbook) {
				if (GUI.Button(new Rect(240, 2, 76, 96), gui_gallery)) {
					if (DragHelper.LAST_dragging == false) {
						GUI_Ctrl.GUI_IMGCREATOR_Script.Load_GalleryInterface(GUI_Ctrl.GUI_EXTENSION_Script.IF_EXT_PAGE, GUIStep.GUI_PAGE_ADDS_COMP, new FxHandler(GUI_Ctrl.GUI_IMGCREATOR_Script.AT_To_COMPOSITION));
					}
				}
			}

			if (GUI.Button(new Rect(320, 2, 76, 96), GUI_Ctrl.GG.gui_table)) {
				if (DragHelper.LAST_dragging == false) {
					GUI_Ctrl.GUI_TABLEVIEWER_Script.NewTable();
					GUI_Ctrl.GUI_TABLEVIEWER_Script.CompIndex = -1;
					GUI_Ctrl.GUI_TABLEVIEWER_Script.EditingTable = true;
					GUI_Ctrl.SetCurrentStep(GUIStep.TABLE_VIEWER);
					GUI_Ctrl.GUI_BAR_Script.Set_ExtensionInterface(GUI_Ctrl.GUI_EXTENSION_Script.IF_EXT_TABLEVIEWER);
				}
			}

			GUI.EndGroup();
			CurrentHeight += 110;

			// Toggles the page-level anticopy flag and pushes it to the compositions' documents
			// each time it changes.
			if (GV.PAGs.selectedPAG.anticopy) {
				if (GUI.Button(new Rect(DH_Pag.RECT_int.width-40, CurrentHeight, 32, 32), GUI_Ctrl.GG.gui_anticopy_closed, GUI_Ctrl.TransparentBut)) {
					GV.PAGs.selectedPAG.anticopy = false;
					GV.PAGs.selectedPAG.Transfer_ANTICOPY_to_CompositionsDocs();
				}
			} else {
				if (GUI.Button(new Rect(DH_Pag.RECT_int.width-40, CurrentHeight+5, 32, 32), GUI_Ctrl.GG.gui_anticopy_open, GUI_Ctrl.TransparentBut)) {
					GV.PAGs.selectedPAG.anticopy = true;
					GV.PAGs.selectedPAG.Transfer_ANTICOPY_to_CompositionsDocs();
				}
			}

			CurrentHeight += 50;

			// Total content height, used to size RECT_int on the next pass.
			int_height = CurrentHeight;
		} 
		
	
		/// <summary>
		/// Same scroll geometry as the editable layout, with the read-only drawing callback.
		/// </summary>
		public void MakeCOMPOSICIONES_bar_BASIC (InterfaceWindow IFW) {
		

			DH_Pag.RECT_EXT = new Rect(
				IFW.MainArea.x +10,
				IFW.MainArea.y,
				IFW.MainArea.width-20,
				IFW.MainArea.height
			);

			DH_Pag.RECT_int = new Rect(
				0,
				0,
				DH_Pag.RECT_EXT.width-20,
				int_height
			);

			DH_Pag.RECT_ACTIVE =  new Rect(
				IFW.TotalArea.x +DH_Pag.RECT_EXT.x,
				IFW.TotalArea.y +DH_Pag.RECT_EXT.y,
				DH_Pag.RECT_int.width,
				DH_Pag.RECT_int.height
			);

				DH_Pag.FxH = new FxHandler(Make_DragableArea_BASIC);
				GUI_Ctrl.DraggableScrollView(DH_Pag);
			

		}


		/// <summary>
		/// Read-only version of the editable layout: title label, containers stacked with no gap
		/// and no buttons, and the author line when there is one.
		/// </summary>
		public void Make_DragableArea_BASIC (EventArgs e) {


		DragHelper DragHelper = (DragHelper)e;


		ToolsBar_Height = 100;
		InitialElements = 0;
		CurrentAC = 0;

		float height = 0;

		Style_Descripcion = new GUIStyle((GUIStyle)"Normalita");
		Style_Subtitle = new GUIStyle((GUIStyle)"NegroPeq");
		Style_AfterText = new GUIStyle((GUIStyle)"ATDataStyle");
		Style_Title = new GUIStyle((GUIStyle)"Negrita");

        // The title is measured from the current translation (TransMsg), with the same 40 px
        // minimum as the editable layout.
        TitleContent = new GUIContent(GV.PAGs.selectedPAG.titulo.TransMsg);
        TitleGC_Height = Style_Title.CalcHeight(TitleContent, DH_Pag.RECT_int.width-10);
		
			TitleGC_Height = Mathf.Max(40, TitleGC_Height);
			
			height += (TitleGC_Height+20);
		
			GUI.Label(new Rect(5, 10, DH_Pag.RECT_int.width-10, TitleGC_Height), TitleContent, Style_Title);
			
			ATLAS_CompContainer[] CONTAINERs = GV.PAGs.selectedPAG.contenedores;
			
			for (int i = 0; i < CONTAINERs.Length; i++) {

				ATLAS_CompContainer AC = CONTAINERs[i];

				if (AC != null) {
					if (AC.NULL) break;

					AC.rect.x = 0;
					AC.rect.y = height;
					AC.rect.width = DragHelper.RECT_EXT.width-20;
					AC.rect.height = AC.CalcHeight()+20;

					// TEXT containers are drawn 10 px lower, but the extra 10 px is not added to
					// the running height, so the next container starts right after this one's
					// measured height.
					if (AC.ContainerLAYOUT == ContainerLAYOUT.TEXT) AC.rect.y += 10;
		
					GUI.BeginGroup(AC.rect);

                    if (AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL || AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_EMPTY) {
                        MakeIMG(AC);
					}

					if (AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL || AC.ContainerLAYOUT == ContainerLAYOUT.TEXT) {
						MakeTEXT(AC, false);
					}	
					GUI.EndGroup();
					height += AC.rect.height;
					CurrentAC++;
				}
			} //fin MAKE TODOS LOS ELEMENTOS

			// The author line and its 60 px are added only when the author text is not empty.
			if (GV.PAGs.selectedPAG.autor.TransMsg != "") {
				height += 10;
				GUI.Label(new Rect(2, height, DragHelper.RECT_EXT.width-35, 40), GV.PAGs.selectedPAG.autor.TransMsg, Style_AfterText);
				height += 50;
			}

			// Stored for the next pass's RECT_int height.
			int_height = height;

		}


        /// <summary>
        /// Sets up the compact scroll area: a column limited in height by int_height, or, when
        /// HORIZONTAL is set, a strip 20 px taller than the main area whose width comes from
        /// int_width.
        /// </summary>
        public void MakeCOMPOSICIONES_bar_COMPACT(InterfaceWindow IFW) {


            // HORIZONTAL is reset to false on each call before it selects the geometry.
            HORIZONTAL = false;
            if (HORIZONTAL) {
                DH_Pag.RECT_EXT = new Rect(
                    IFW.MainArea.x + 10,
                    IFW.MainArea.y + 10,
                    IFW.MainArea.width,
                    IFW.MainArea.height + 20
                );

                DH_Pag.RECT_int = new Rect(
                    0,
                    0,
                    int_width,
                    DH_Pag.RECT_EXT.height - 20
                );
            } else {
                DH_Pag.RECT_EXT = new Rect(
                    IFW.MainArea.x + 10,
                    IFW.MainArea.y,
                    IFW.MainArea.width,
                    IFW.MainArea.height
                );

                DH_Pag.RECT_int = new Rect(
                    0,
                    0,
                    DH_Pag.RECT_EXT.width - 20,
                    int_height
                );
            }

            DH_Pag.RECT_ACTIVE = new Rect(
                IFW.TotalArea.x + DH_Pag.RECT_EXT.x,
                IFW.TotalArea.y + DH_Pag.RECT_EXT.y,
                DH_Pag.RECT_int.width,
                DH_Pag.RECT_int.height
            );

            // Draws the compact layout through the shared drag helper.
            DH_Pag.FxH = new FxHandler(Make_DragableArea_COMPACT);
            GUI_Ctrl.DraggableScrollView(DH_Pag);


        }


        /// <summary>
        /// Compact layout. In the vertical branch, a 96 px column shows per container an optional
        /// subtitle, the image when the layout has one, and a description icon. In the other
        /// branch, the same items are placed left to right and the total becomes int_width.
        /// </summary>
        public void Make_DragableArea_COMPACT(EventArgs e) {

            DragHelper DragHelper = (DragHelper)e;

            if (HORIZONTAL == false) {

                ToolsBar_Height = 100;
                InitialElements = 0;
                int_height = 0;
                CurrentAC = 0;
                CurrentColumn = 0;
                CurrentHeight = 0;
                CurrentWidth = 0;
                ExtraSpace = 0;

                Style_Title = new GUIStyle((GUIStyle)"CompactHoriz_Title");

                TitleContent = new GUIContent(GV.PAGs.selectedPAG.titulo.TransMsg);
                // The title is wrapped at 96 px with a 20 px minimum height.
                TitleGC_Height = Style_Title.CalcHeight(TitleContent, 96);

                TitleGC_Height = Mathf.Max(20, TitleGC_Height);

                CurrentHeight += (TitleGC_Height + 20);

                GUI.Label(new Rect(2, 10, 96, TitleGC_Height), TitleContent, Style_Title);

                if (GUI_Ctrl.GUI_ATLAS == true) {
                    ExtraSpace = 50;
                }

                if (GV.PAGs.selectedPAG.contenedores != null) {
                    ATLAS_CompContainer[] CONTAINERs = GV.PAGs.selectedPAG.contenedores;

                    for (int i = 0; i < CONTAINERs.Length; i++) {

                        ATLAS_CompContainer AC = CONTAINERs[i];

                        if (AC != null) {
                            if (AC.NULL) break;

                            float subtitleHeight = 0f;

                            // A subtitle adds a 10 px gap only when its measured height is
                            // non-zero.
                            if (AC.subtitle.TransMsg != "") {
                                subtitleHeight = CompactSubtitle.CalcHeight(new GUIContent(AC.subtitle.TransMsg), 94);
                                if (subtitleHeight != 0) {
                                    CurrentHeight += 10;
                                    GUI.Label(new Rect(3, CurrentHeight, 94, subtitleHeight), AC.subtitle.TransMsg, CompactSubtitle);
                                }
                                CurrentHeight += subtitleHeight;
                            }

                            // Only image layouts get a rectangle here. Its height comes from
                            // AC.CalcHeight, followed by a 5 px gap.
                            if (AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL || AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_EMPTY) {
                                AC.rect.x = 0;
                                AC.rect.y = CurrentHeight;

                                AC.rect.width = DragHelper.RECT_EXT.width;
                                AC.rect.height = AC.CalcHeight();

                                GUI.BeginGroup(AC.rect);
                                MakeIMG(AC);
                                GUI.EndGroup();

                                CurrentHeight += AC.rect.height;
                                CurrentHeight += 5;
                            }

                            float descripcionHeight = 0f;

                            // The description is not drawn inline: a 24 px LongText icon opens it
                            // as a flash message, with the subtitle in front when there is one.
                            if (AC.descripcion.TransMsg != "") {
                                descripcionHeight = 24;
                                if (GUI.Button(new Rect(3, CurrentHeight, 94, descripcionHeight), LongText, GUI_Ctrl.TransparentBut)) {
                                    string text = "" + AC.descripcion.TransMsg + "";
                                    if (AC.subtitle.TransMsg != "") {
                                        text = "" + AC.subtitle.TransMsg + "" + text;
                                    }
                                    GUI_Ctrl.GUI_FLASH_Script.RefreshFlashMsg(text, 300, 0, 0);
                                }
                                CurrentHeight += descripcionHeight;
                            }

                            if (descripcionHeight != 0) {
                                CurrentHeight += 5;
                            }
                        }
                    } //fin MAKE TODOS LOS ELEMENTOS
                }

                // Reserves 105 px at the bottom unless ads are disabled.
                if (Time.realtimeSinceStartup > 0) {
                    if (GV.GUIs.DISABLE_ADDS == false) {
                        CurrentHeight += 105;
                    }
                }

                CurrentHeight += 10;

                // The vertical compact height is stored for the next pass.
                int_height = CurrentHeight;

            } else {

                ToolsBar_Height = 100;
                InitialElements = 0;
                int_height = 0;
                CurrentAC = 0;
                CurrentColumn = 0;
                CurrentHeight = 0;
                CurrentWidth = 0;
                ExtraSpace = 0;

                if (GV.PAGs.selectedPAG.contenedores != null) {
                    ATLAS_CompContainer[] CONTAINERs = GV.PAGs.selectedPAG.contenedores;

                    for (int i = 0; i < CONTAINERs.Length; i++) {

                        ATLAS_CompContainer AC = CONTAINERs[i];

                        if (AC != null) {
                            if (AC.NULL) break;

                            // A text column is 96 px wide and is drawn when the container has a
                            // subtitle or description. The subtitle takes the top 48 px and the
                            // description icon the next 48 px.
                            int columnWidth = 0;

                            if (AC.subtitle.TransMsg != "") {
                                columnWidth = 96;
                                GUI.Label(new Rect(CurrentWidth, 0, columnWidth, 48), AC.subtitle.TransMsg, CompactSubtitle);
                            }

                            if (AC.descripcion.TransMsg != "") {
                                columnWidth = 96;
                                if (GUI.Button(new Rect(CurrentWidth, 48, columnWidth, 48), LongText, GUI_Ctrl.TransparentBut)) {
                                    string text = "" + AC.descripcion.TransMsg + "";
                                    if (AC.subtitle.TransMsg != "") {
                                        text = "" + AC.subtitle.TransMsg + "" + text;
                                    }
                                    GUI_Ctrl.GUI_FLASH_Script.RefreshFlashMsg(text, 300, 0, 0);
                                }
                            }

                            if (AC.subtitle.TransMsg != "" || AC.descripcion.TransMsg != "") {
                                CurrentWidth += columnWidth;
                            }

                            // Each image takes a 100 px column of the strip's full height, plus a
                            // 5 px gap. A container with a description gets another 20 px after
                            // it.
                            if (AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL || AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_EMPTY) {
                                AC.rect.x = CurrentWidth;
                                AC.rect.y = 0;
                                AC.rect.width = 100;
                                AC.rect.height = DragHelper.RECT_EXT.height;

                                GUI.BeginGroup(AC.rect);
                                MakeIMG(AC);
                                GUI.EndGroup();

                                CurrentWidth += AC.rect.width;
                                CurrentWidth += 5;
                            }

                            if (columnWidth != 0) {
                                if (AC.descripcion.TransMsg != "") {
                                    CurrentWidth += 20;
                                }
                            }
                        }
                    } //fin MAKE TODOS LOS ELEMENTOS
                }

                // Width of the horizontal strip, used on the next pass.
                int_width = CurrentWidth;
            }

		}
	
		
	//COMN*******

	public int MakeTEXT (ATLAS_CompContainer AC, bool Editable) {

		// Lays out and draws a container's subtitle and description inside its group. It returns
		// how much taller than the 96 px image the text runs in image layouts, and the subtitle
		// height for the other text layouts.
		int ElementsHeight = 0;

        float extraLeft = 0;
        float wTotal;
        wTotal = AC.rect.width;

        // Layouts with an image on the left move the text 100 px right and narrow it by 100 px,
        // beside the 96 px image drawn at x = 2.
        if (AC.ContainerLAYOUT == ContainerLAYOUT.LABEL_SCHEME_MAJOR || AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL) {
            extraLeft += 100;
            wTotal -= 100;
        }

            AC.rect_subtitle.x = extraLeft;
            AC.rect_subtitle.y = 0;
            AC.rect_subtitle.width = wTotal;
            TitleGC.text = AC.subtitle.TransMsg;
            AC.rect_subtitle.height = GUI_Ctrl.GUI_TRANSEDITOR_Script.TextArea_CalcHeight(AC.subtitle, Style_Subtitle, wTotal);

        // In read-only mode an empty subtitle takes no space, so the description starts at the
        // top.
        if (AC.subtitle.FullMsg == "") {
            if (Editable == false) {
                AC.rect_subtitle.height = 0;
            }
        }

        AC.rect_descripcion.x = extraLeft;
        // The description is placed directly below the subtitle, with 5 px more when a subtitle is
        // shown or the container is editable.
        AC.rect_descripcion.y = AC.rect_subtitle.height;
        AC.rect_descripcion.width = wTotal;
            TitleGC.text = AC.descripcion.TransMsg;

            AC.rect_descripcion.height = GUI_Ctrl.GUI_TRANSEDITOR_Script.TextArea_CalcHeight(AC.descripcion, Style_Descripcion, wTotal);
            Subtitle_Height = AC.rect_subtitle.height;
            Descripcion_Height = AC.rect_descripcion.height;

        if (AC.subtitle.FullMsg != "" || Editable) {
            AC.rect_descripcion.y += 5;
        }

        // SCHEME_EMPTY is not in this list, so its subtitle is not drawn here.
        if (AC.ContainerLAYOUT == ContainerLAYOUT.LABEL_SCHEME_SMALL
            || AC.ContainerLAYOUT == ContainerLAYOUT.TEXT
            || AC.ContainerLAYOUT == ContainerLAYOUT.LABEL_SCHEME_MAJOR
            || AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL) {

            if (AC.subtitle.FullMsg != "" || Editable) {
                if (Editable == true)
                    GUI_Ctrl.GUI_TRANSEDITOR_Script.TextArea(AC.rect_subtitle, AC.subtitle, Style_Subtitle);
                else
                    GUI.Label(AC.rect_subtitle, AC.subtitle.TransMsg, Style_Subtitle);

                int SubtitleElementsHeight = (int)Subtitle_Height;

                // Beside an image the subtitle counts only if subtitle and description together
                // exceed 96 px. For example, subtitle 20 and description 130 give 150 > 96, so the
                // result is 20 + (130 - 96) = 54.
                if (AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_EMPTY
                    || AC.ContainerLAYOUT == ContainerLAYOUT.LABEL_SCHEME_MAJOR
                    || AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL) {
                    if (Descripcion_Height + Subtitle_Height > 96) {
                        ElementsHeight += SubtitleElementsHeight;
                    }
                } else {
                    ElementsHeight += SubtitleElementsHeight;
                }
            }
        }

        if (Editable == true)
            GUI_Ctrl.GUI_TRANSEDITOR_Script.TextArea(AC.rect_descripcion, AC.descripcion, Style_Descripcion);
        else
            GUI.Label(AC.rect_descripcion, AC.descripcion.TransMsg, Style_Descripcion);

        // The description counts only for the part that extends past the 96 px image.
        if (AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_EMPTY
            || AC.ContainerLAYOUT == ContainerLAYOUT.LABEL_SCHEME_MAJOR
            || AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL) {
            ElementsHeight += (int)Mathf.Max(0, Descripcion_Height - 96);
        }

		return ElementsHeight;
	} //fin COMM

    /// <summary>
    /// Draws the 96x96 composition thumbnail at (2,0) in the current group. Clicking it loads the
    /// composition with its afterLoad action, unless the scheme viewer is in edit mode or a drag
    /// just ended. Status badges are drawn on top.
    /// </summary>
    public void MakeIMG(ATLAS_CompContainer AC) {

		AC.rect_img.x = 2;
		AC.rect_img.y = 0;
		AC.rect_img.width = 96;
		AC.rect_img.height = 96;

		// Only the two image layouts draw anything here.
		if (AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL || AC.ContainerLAYOUT == ContainerLAYOUT.SCHEME_EMPTY) {

			// Table compositions show a generic table icon instead of their preview image.
			if (AC.comp.IsTable) {
				if (GUI.Button(AC.rect_img, GUI_Ctrl.GG.gui_table)) {
					if (GUI_Ctrl.GUI_ATLAS_Script.SchemeViewer_EditMode == false) {
						if (DH_Pag.LAST_dragging == false) {
							StartCoroutine(Comps.Cargar_Composicion(AC.comp, "GUI_INFORMACION", "", AC.afterLoad));
						}
					}
				}
			} else {
				if (GUI.Button(AC.rect_img, AC.comp.preview_IMG)) {
					if (GUI_Ctrl.GUI_ATLAS_Script.SchemeViewer_EditMode == false) {
						if (DH_Pag.LAST_dragging == false) {
							StartCoroutine(Comps.Cargar_Composicion(AC.comp, "GUI_INFORMACION", "", AC.afterLoad));
						}
					}
				}
			}

            // Test, multilabel and timeline badges share the same 32x32 top-left spot, so when
            // several apply, the last drawn covers the others.
            if (AC.comp.TestActivo) {
                GUI.DrawTexture(new Rect(2, 2, 32, 32), gui_test, ScaleMode.ScaleToFit, true, 1f);
            }

            if (AC.comp.IsMultilabel) {
                GUI.DrawTexture(new Rect(2, 2, 32, 32), gui_ismultilabel, ScaleMode.ScaleToFit, true, 1f);
            }

            // Bottom-left badges are placed left to right in 16 px steps: anticopy first, then the
            // shortcuts badge.
            int arriba = 2;

			if (AC.anticopy) {
				GUI.DrawTexture(new Rect(arriba, AC.rect_img.height-16, 16, 16), GUI_Ctrl.GG.gui_anticopy_closed, ScaleMode.ScaleToFit, true, 1f);
				arriba += 16;
			}

			if (AC.comp.ShortCuts_SCHEME_FOLDER_ID != "") {
				GUI.DrawTexture(new Rect(arriba, AC.rect_img.height-16, 16, 16), gui_shortcuts, ScaleMode.ScaleToFit, true, 1f);
				arriba += 16;
			}

            if (AC.comp.TimeLined) {
                GUI.DrawTexture(new Rect(2, 2, 32, 32), gui_timeline, ScaleMode.ScaleToFit, true, 1f);
            }
		}

	} //fin IMG



		
		/// <summary>
		/// Appends an empty TEXT container with a fresh ID and an empty composition to the selected
		/// page.
		/// </summary>
		public void Add_Text_Container ()
        {

            // The array grows before it becomes full, so it always has a free slot at the write
            // position. With Length 4 and a count of 3 it grows first; with a count of 2 it writes
            // index 2 without growing.
            if (GV.PAGs.selectedPAG.contenedores_COUNT >= GV.PAGs.selectedPAG.contenedores.Length - 1)
            {

				MEM_lib.Grow_Builtin<ATLAS_CompContainer>(ref GV.PAGs.selectedPAG.contenedores);

			}
		
		    // contenedores_COUNT is the next free index and is incremented only after the new
		    // container is fully set up.
		    GV.PAGs.selectedPAG.contenedores[GV.PAGs.selectedPAG.contenedores_COUNT] = new ATLAS_CompContainer();

            GV.PAGs.selectedPAG.contenedores[GV.PAGs.selectedPAG.contenedores_COUNT].SetID(ATLAS_OBJECT.NewID("AC"));
		    GV.PAGs.selectedPAG.contenedores[GV.PAGs.selectedPAG.contenedores_COUNT].ContainerLAYOUT = ContainerLAYOUT.TEXT;
		    GV.PAGs.selectedPAG.contenedores[GV.PAGs.selectedPAG.contenedores_COUNT].comp = new ATLAS_CompositionXML();
			
			GV.PAGs.selectedPAG.contenedores_COUNT++;
			
		}
		
}
