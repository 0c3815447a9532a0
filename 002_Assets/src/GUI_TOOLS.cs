/*
 * Draws the immediate-mode central menu that pops up over a clicked point in the 3D view, plus a
 * vertical slider strip, and turns presses, hovers and drags on them into tool changes and actions
 * on the hit object or the current selection. MakeCENTRALCONTENTS is called each GUI pass and
 * switches on the integer CentralMenu, so each value draws one submenu. A button either moves
 * CentralMenu to another submenu, acts at once on CentralHitPoint and then calls Close_Central,
 * or, through CheckTool_PreSelection, stores a tool in PreSelectionMouseTool that is armed once
 * the pointer returns near the menu center. Generate_Q keeps smoothed speed state in
 * DP_directionVector and DP_currentVector, which drives the plane and sphere cut movement from
 * both the strip and CheckDeslizadorCentral. Awake must run before any drawing method, because
 * they all use the references it resolves, and coroutines handle camera rotation, the carrousel
 * spin and the end of a circle selection.
 */
using System;
using System.Collections;
using UnityEngine;
using ALL;
using EventArgs = System.EventArgs;
using InterfaceWindow = ALL.GUI_lib.InterfaceWindow;
using mouseTool = ALL.AA_lib.mouseTool;
using mouseStep = ALL.AA_lib.mouseStep;
using ATLAS_HitPoint = ALL.HITTING_lib.ATLAS_HitPoint;
using OpacityMode = ALL.HISTOLOGYS_lib.OpacityMode;
using HSLColor = ALL.COLOR_lib.HSLColor;

/// <summary>
/// MonoBehaviour on the same GameObject as GUI_CONTROLLER, which Awake fetches with GetComponent,
/// so both components must share that object.
/// </summary>
public class GUI_TOOLS : MonoBehaviour
{	
	
	//SCRIPTS//
		public PosicionDelPlano PosicionDelPlano_Script;
		/// <summary>
		/// Public so it shows in the Inspector, but Awake replaces any Inspector value with a
		/// lookup by object name, and the same holds for the plane position and scalpel references
		/// beside it.
		/// </summary>
		public OrientarPlano OrientarPlano_Script;
		public OrientarBisturi OrientarBisturi_Script;
	
	//TEXTURAS//
		public Texture2D TX_CortarPlano;
	
		/// <summary>
		/// Icon textures are assigned in the Inspector; a button drawn with a null texture shows
		/// empty but still reacts to clicks.
		/// </summary>
		public Texture2D TX_CortarEsferico;
		
		public Texture2D TX_Etiquetar;
	
		public Texture2D TX_Colorear;
	
		public Texture2D TX_Camara;
	
		public Texture2D TX_Puzzle;
	
		public Texture2D TX_centralback;
	 	
		public Texture2D TX_invertir;
	
		public Texture2D TX_destruir;
	
		public Texture2D TX_restituir;
		
		public Texture2D TX_trash;//Papelera//
	
		public Texture2D TX_trashmulti;//Papelera MULTI//
	
		public Texture2D TX_panning;
	
	//FLOATS//
		public float DragPlano_quant;
	
		public float DragEsfera_quant;
	
	//DragHelpers
		public DragHelper DH_MovePlano;
		/// <summary>
		/// Used in two places: the slider strip and the plane-cut submenu (30). In both, the first
		/// frame of a drag on it starts the slider tool through ActivarDeslizador.
		/// </summary>
		public DragHelper DH_MovePlano_CENTRAL;
		public DragHelper DH_MoveEsfera;
		
		/// <summary>
		/// Drag area in the plane-cut submenu: hovering preselects the CUTPLANE tool and clicking
		/// its button opens the remove-cuts submenu (31).
		/// </summary>
		public DragHelper DH_Descortando;
		
		/// <summary>
		/// Hue steppers of the color submenu (50). They are not clicked: every pass the pointer
		/// stays over one while the mouse step is ORIENTARPLANO_DCH, the current color's hue moves
		/// one step.
		/// </summary>
		public DragHelper DH_HuePlus;
		public DragHelper DH_HueLess;
		/// <summary>
		/// Apply-color and remove-color drag areas of submenu 50; hovering them preselects COLOR or
		/// UNCOLOR.
		/// </summary>
		public DragHelper DH_Coloreando;
		public DragHelper DH_Descoloreando;
		
		/// <summary>
		/// Destroy drag area of the main menu, drawn in simple and advanced mode alike; hovering
		/// preselects DESTROY and clicking opens submenu 1.
		/// </summary>
		public DragHelper DH_Destruyendo;
		/// <summary>
		/// Move-object area; only the first frame of a drag matters, and it sets the MOVER_OBJETO
		/// tool and closes the menu.
		/// </summary>
		public DragHelper DH_Panning;
		/// <summary>
		/// Shared by the main menu (advanced only, where clicking opens submenu 10) and by submenu
		/// 10 itself (where clicking toggles the hit object's selection); each pass rewrites its
		/// rect and callback for whichever menu is showing.
		/// </summary>
		public DragHelper DH_Seleccionar;
			public DragHelper DH_CircleSelection;//Circle Selection TOOL
			/// <summary>
			/// Radius in world units of the circle selection around the hit point: set to 0.5 when
			/// a circle drag starts, changed by GROW_CIRCLE_SELECTION within 0 to CurrentOrthoSize,
			/// and set back to 0 by WaitingForFinishCircleSelection.
			/// </summary>
			public float CircleSelectionSize;
			/// <summary>
			/// Chosen when the circle drag starts as the opposite of the hit object's selection
			/// state, so starting on a selected object makes the circle deselect.
			/// </summary>
			public bool CircleSelectionAction;//FALSE=Deselect, TRUE=select//
		
//CENTRAL VARS			
		public CentralTarget central_target = CentralTarget.onlyone;//Que objetos se ven afectados por los menús centrales//
		/// <summary>
		/// Raycast result the whole central menu acts on: its RaycastHit.point places cuts and
		/// circle selections, and its ObjDat is the target of single-object actions.
		/// </summary>
		public ATLAS_HitPoint CentralHitPoint;//El HITPOINT que se generó//
		
		
		/// <summary>
		/// Submenu drawn by MakeCENTRALCONTENTS: 0 is the main menu, 1 destroy, 10 select, 11
		/// deselect, 20 camera, 30 plane cut, 31 remove cuts, 40 and 110 labels, 50 color, 51
		/// remove color, 60 camera views and 70 share or error report. Any other value draws only
		/// the help button and the center dot.
		/// </summary>
		public int CentralMenu=0;//0=main//
		
//TEXTURAS PARA LOS VIEWPORTS EFECTOS//
		public Texture2D TX_BisturiPlano_IZQ;
		public Texture2D TX_BisturiPlano_TOP;
		public Texture2D TX_BisturiPlano_BOT;
		public Texture2D TX_BisturiPlano_DCH;
		
		/// <summary>
		/// Sphere-cut button of submenu 30, shown only in advanced mode.
		/// </summary>
		public Texture2D TX_BisturiEsferico;
		
		/// <summary>
		/// Fixed camera view buttons of submenu 60; FRAME and ROT belong to submenu 20.
		/// </summary>
		public Texture2D TX_Camara_A;
		public Texture2D TX_Camara_P;
		public Texture2D TX_Camara_L;
		public Texture2D TX_Camara_R;
		public Texture2D TX_Camara_T;
		public Texture2D TX_Camara_B;
		public Texture2D TX_Camara_FRAME;
		public Texture2D TX_Camara_ROT;
		
		public Texture2D TX_Timeline;
		/// <summary>
		/// Invert-selection and select-similar buttons of submenu 10, and the icon drawn inside the
		/// circle-selection drag area.
		/// </summary>
		public Texture2D TX_Seleccion_Invertir;
		public Texture2D TX_Seleccion_Invertir_Similares;
		public Texture2D TX_Seleccion_CircleSeleccion;
		
		public Texture2D TX_EtiquetarAuto;
		/// <summary>
		/// New-label button of submenu 40.
		/// </summary>
		public Texture2D TX_Etiquetar_NewLabel;
		
		/// <summary>
		/// Opens the camera submenu (20) from the main menu and the camera views (60) from submenu
		/// 20.
		/// </summary>
		public Texture2D TX_Camara_ATR;
		
		/// <summary>
		/// Opacity button icons; the ghost and halo modes reuse the transparent icon.
		/// </summary>
		public Texture2D TX_OpacityMode_undefined;
		public Texture2D TX_OpacityMode_opaque;
		public Texture2D TX_OpacityMode_transparent;
		
		/// <summary>
		/// Buttons of submenu 70.
		/// </summary>
		public Texture2D TX_Share;
		
		public Texture2D TX_Bug;
		
		public Texture2D TX_Donate;
		
		public Texture2D TX_Screenshot;
		
		public Texture2D TX_Colaborar;
		/// <summary>
		/// Icon of the apply-color drag area and the dropper button of submenu 50.
		/// </summary>
		public Texture2D TX_SetColor;
		public Texture2D TX_Dropper;

		public Texture2D TX_HueLum;
		/// <summary>
		/// Bar drawn behind the three HSL position markers in submenu 50.
		/// </summary>
		public Texture2D TX_HueLine;
		
		/// <summary>
		/// Icons drawn inside the hue-minus and hue-plus drag areas.
		/// </summary>
		public Texture2D TX_HuePlus;
		public Texture2D TX_HueLess;
		
		/// <summary>
		/// Marker drawn along the hue bar for saturation, hue and lightness.
		/// </summary>
		public Texture2D TX_HuePos;
		public Texture2D TX_SatPos;
		
			/// <summary>
			/// Icons of the slider strip's top and bottom areas.
			/// </summary>
			public Texture2D TX_Delizar_PLUS;
			public Texture2D TX_Delizar_LESS;
		
		/// <summary>
		/// Shown in place of the back button by MakeBack while a tool is preselected in advanced
		/// mode.
		/// </summary>
		public Texture2D TX_DraggingInd_CENTRAL;
		
		/// <summary>
		/// Flipped by the main-menu toggle and stored in PlayerPrefs. When false, several submenus
		/// (1, 11, 31, 51) act on the first pass they are drawn, with no click.
		/// </summary>
		public bool CentralAdvanced;
	
	//MOUSE TOOL PRE SELECTION//
	public mouseTool PreSelectionMouseTool;
	
	//STYLES//
	public GUIStyle CentralIcon;
	
	//DESLIZADOR//
	public float DP_directionVector;
	public float DP_currentVector;
	
	/// <summary>
	/// Icon of the plane slider drag area; the spherical one is used by Make_DragablArea_ESFERA.
	/// </summary>
	public Texture2D DeslizarPlano;
	public Texture2D DeslizarEsferico;
	
	//REFERENCIAS INTERNAS//
	private GUI_CONTROLLER GUI_Script;
	/// <summary>
	/// Resolved in Awake; the camera-based ones come from Camera.main, so the main camera must
	/// already carry those components.
	/// </summary>
	private AccionActual AccionActual_Script;
	private MouseOrbit MouseOrbit_Script;
	private ViewMODE_Script ViewMODE_Ref;
	private LABELS_Script LABELS_Ref;
	private Deserializador_Script Deserializador_Ref;
	
	/// <summary>
	/// Opacity icon last chosen from the hit object; when the hit point has no object keeper it
	/// keeps its earlier value.
	/// </summary>
	private Texture2D TX_OpacityMode_current;
	
	/// <summary>
	/// Top and bottom drag areas of the slider strip only; they are built here, unlike the
	/// Inspector-assigned helpers.
	/// </summary>
	private DragHelper DH_MovePlano_PLUS = new DragHelper ();
	private DragHelper DH_MovePlano_LESS = new DragHelper ();
	
	/// <summary>
	/// Screen rect of the tools window; GUI.Window returns the rect after any dragging and it is
	/// stored back so the window keeps its place.
	/// </summary>
	private Rect ToolsWindowRect = new Rect (100, 100, 60, 490);
	/// <summary>
	/// Window ID passed to GUI.Window; Unity IMGUI needs it to differ from the IDs of other windows
	/// drawn in the same pass.
	/// </summary>
	private int ToolsWindowID = 10;
	
	/// <summary>
	/// Fetches every reference the drawing methods use. Camera.main returns null when no camera
	/// carries the MainCamera tag, and GameObject.Find returns null for a missing or inactive
	/// object, so either case makes this method throw.
	/// </summary>
	public void Awake()
	{
		GUI_Script 	= GetComponent<GUI_CONTROLLER>();
		AccionActual_Script = Camera.main.GetComponent<AccionActual>();
		MouseOrbit_Script 	= Camera.main.GetComponent<MouseOrbit>();
		ViewMODE_Ref 	= Camera.main.GetComponent<ViewMODE_Script>();
		
		
		// The object names come from string-returning helper calls; the three scalpel and plane
		// references found below overwrite any Inspector assignment.
		LABELS_Ref = GameObject.Find(PayPalExpressCheckOut.Ⴅ (155857255, 0)).GetComponent<LABELS_Script>();
		PosicionDelPlano_Script 	= GameObject.Find (TEST_Script.Ⴗ (474964425, 5)).GetComponent<PosicionDelPlano>();
		Deserializador_Ref 	= GameObject.Find (GUI_CURSOR.Ⴓ (1717595486, 4)).GetComponent<Deserializador_Script>();
		OrientarPlano_Script 		= GameObject.Find (MouseOrbit.Ⴗ (1197317849, 2)).GetComponent<OrientarPlano>();
		OrientarBisturi_Script 		= GameObject.Find (MouseOrbit.Ⴗ (1197317854, 5)).GetComponent<OrientarBisturi>();
	}
	
	/// <summary>
	/// Must be called from an OnGUI pass, as all GUI calls in this class must.
	/// </summary>
	public void MakeTOOLS_window ()
	{
		// The string passed here is turned into a GUIStyle by looking it up by name in the current
		// GUI skin, then copied so the window does not share the skin's instance.
		GUIStyle STH = new GUIStyle (PayPalExpressCheckOut.Ⴅ (155857099, 6));
		ToolsWindowRect = GUI.Window (ToolsWindowID, ToolsWindowRect, MakeTOOLS_bar, string.Empty, STH);
	}
	
	public void MakeTOOLS_bar (int windowID)
	{
	}
	
	
	//---------------------------------------------------------------------------------------//
		public void MakeDESLIZADOR (InterfaceWindow IFW)
		{
				DH_MovePlano_CENTRAL.RECT_EXT 		= new Rect (  0,40,40,40);
				DH_MovePlano_CENTRAL.RECT_int 		= new Rect (0,0,39,39);
				// RECT_ACTIVE is RECT_EXT moved by the strip's screen origin; the hover and drag
				// tests of the helper use it, while RECT_EXT places the drawing inside the strip.
				DH_MovePlano_CENTRAL.RECT_ACTIVE 	= new Rect (IFW.TotalArea.x + DH_MovePlano_CENTRAL.RECT_EXT.x,IFW.TotalArea.y + DH_MovePlano_CENTRAL.RECT_EXT.y,DH_MovePlano_CENTRAL.RECT_EXT.width,DH_MovePlano_CENTRAL.RECT_EXT.height);
	    		// FxH is the callback the helper calls to draw its contents each pass.
	    		DH_MovePlano_CENTRAL.FxH = new FxHandler (Make_DragablArea_PLANO);
				GUI_Script.DraggableScrollView (DH_MovePlano_CENTRAL);
						// LAST_dragging false with dragging true marks the first frame of a drag,
						// so the slider starts once per drag rather than on every frame of it.
						if (DH_MovePlano_CENTRAL.LAST_dragging==false && DH_MovePlano_CENTRAL.dragging==true)
						{
							ActivarDeslizador ();
						}
				
					DH_MovePlano_PLUS.RECT_EXT 			= new Rect (  0,  0,40,40);
		    		DH_MovePlano_PLUS.RECT_int 			= new Rect (0,0,39,39);
		    		DH_MovePlano_PLUS.RECT_ACTIVE 		= new Rect (IFW.TotalArea.x + DH_MovePlano_PLUS.RECT_EXT.x,IFW.TotalArea.y+ DH_MovePlano_PLUS.RECT_EXT.y,DH_MovePlano_PLUS.RECT_EXT.width,DH_MovePlano_PLUS.RECT_EXT.height);
	    		DH_MovePlano_PLUS.FxH = new FxHandler (Make_DH_MovePlano_PLUS);
				GUI_Script.DraggableScrollView (DH_MovePlano_PLUS);
					
					DH_MovePlano_LESS.RECT_EXT 			= new Rect (  0, 80,40,40);
		    		DH_MovePlano_LESS.RECT_int 			= new Rect (0,0,39,39);
		    		DH_MovePlano_LESS.RECT_ACTIVE 		= new Rect (IFW.TotalArea.x + DH_MovePlano_LESS.RECT_EXT.x,IFW.TotalArea.y + DH_MovePlano_LESS.RECT_EXT.y,DH_MovePlano_LESS.RECT_EXT.width,DH_MovePlano_LESS.RECT_EXT.height);
	    		DH_MovePlano_LESS.FxH = new FxHandler (Make_DH_MovePlano_LESS);
				GUI_Script.DraggableScrollView (DH_MovePlano_LESS);
				
			// Hover-driven movement works only when the last mouse step is one of these three, so
			// it does not fire during other mouse actions.
			if (GV.STAGEs.main.ACT.LAST.MouseStep == mouseStep.ORIENTARPLANO_TOP
	            ||GV.STAGEs.main.ACT.LAST.MouseStep == mouseStep.ORIENTARPLANO_DCH
				||GV.STAGEs.main.ACT.LAST.MouseStep == mouseStep.MOVE_FREE
				)
			{
				// Holding the pointer over the plus area calls Generate_Q(-1) each pass, which
				// builds speed over time; with k = -1 the returned value is positive, so plus and
				// minus move in opposite directions.
				if (DH_MovePlano_PLUS.MouserOverActArea)
				{
					// The plane and the sphere are moved independently; when both kinds of cut
					// exist, one hover moves both.
					if (GV.STAGEs.main.GOs.InPlay.n_cortadoplano > 0)
					{
						MOVER_PLANO_DELTA (Generate_Q (-1));
					}
					
					if (GV.STAGEs.main.GOs.InPlay.n_cortadoesferico > 0)
					{
						MOVER_ESFERICO_DELTA (Generate_Q (-1));
					}
				}
				
				if (DH_MovePlano_LESS.MouserOverActArea)
				{
					if (GV.STAGEs.main.GOs.InPlay.n_cortadoplano > 0)
					{
						MOVER_PLANO_DELTA (Generate_Q (1));
					}
					
					if (GV.STAGEs.main.GOs.InPlay.n_cortadoesferico > 0)
					{
						MOVER_ESFERICO_DELTA (Generate_Q (1));
					}
				}
			}													
		
			// The remove-all-cuts button of submenu 31 passes the same three boolean flags to this
			// helper.
			if ( GUI.Button (new Rect (  0,130,40,40), TX_trash))
			{
				Deserializador_Script.Ⴗ (true, true, false, 95, 9);
			}

			// The performance shortcut is drawn only while FPS_Alert_Inertia is positive.
			if (GV.QUALITYs.FPS_Alert_Inertia > 0)
			{
				if (GUI.Button (new Rect (  0,170,40,40), GUI_Script.GUI_BAR_Script.UIBut_PERFORMANCE))
				{
					GUI_Script.GUI_BAR_Script.TOOGLE_GUI_PERFORMANCE (new EventArgs ());
				}
			}
		}			    
		
		/// <summary>
		/// The button's return value is ignored; this area acts through hovering, handled in
		/// MakeDESLIZADOR.
		/// </summary>
		public void Make_DH_MovePlano_PLUS (EventArgs e)
		{
			GUI.Button (new Rect (  0,  0,40,40), TX_Delizar_PLUS, CentralIcon);
		}
		
		public void Make_DH_MovePlano_LESS (EventArgs e)
		{
			GUI.Button (new Rect (  0,0,40,40), TX_Delizar_LESS, CentralIcon);
		}
		
		
		/// <summary>
		/// Zeroes both smoothing values so the next Generate_Q starts from rest, then selects
		/// SEISDEGREES, the tool CheckDeslizadorCentral checks to keep that state.
		/// </summary>
		public void ActivarDeslizador ()
		{
				DP_directionVector = 0;
		    	DP_currentVector  = 0;
	    		ALL.AA_lib.Set_MouseTool (mouseTool.SEISDEGREES);
		}
	//-------------------------------------//NEW CENTRAL BAR UI//------------------------------------//
			public void MakeCENTRALCONTENTS (Rect WindowRect)
			{
				//-------------------------------------------INICIOS UTILES---------------------------------------//
					if (GV.STAGEs.main.ACT.AA.MouseStep != mouseStep.MOVE_FREE)
					{
						// Runs before any submenu is drawn, so on a pass where the mouse step is
						// not MOVE_FREE no drag area can keep a preselected tool.
						PreSelectionMouseTool = mouseTool.None;
					}
					
					
					// The advanced toggle is drawn only in the main menu.
					if (CentralMenu == 0)
					{
							//Advanced//
						string Acvol;
						// Both labels come from the translation table by fixed index, so the
						// button text follows the current language.
						Acvol = CentralAdvanced == false ? ALL.GV.TRANS.ATArr [920].val : ALL.GV.TRANS.ATArr [921].val;	
						if (GUI.Button (new Rect (0, 170, 100, 20), Acvol))
						{
							CentralAdvanced = !CentralAdvanced;
							
							// PlayerPrefs.Save writes the stored choice to disk right away instead
							// of waiting for the application to quit.
							PlayerPrefs.SetString (CameraProjecter_Script.Ⴅ (875874201, 3), CentralAdvanced ? WELCOME_Script.Ⴄ (597901606, 3) : WELCOME_Script.Ⴄ (597901626, 6));
							PlayerPrefs.Save ();
							
							// Shows an eight-second flash message naming the mode just entered.
							GUI_Script.GUI_FLASH_Script.RefreshFlashMsg (CentralAdvanced ? ALL.GV.TRANS.ATArr [923].val:ALL.GV.TRANS.ATArr [922].val, 8f);
							
							
							if (CentralAdvanced == false)
							{
								if (GV.STAGEs.main.GOs.InPlay.n_selected > 0)
								{
									AsignadorDeInformacion.Ⴃ (228, 254);
								}
							}

						}
					}
					
						//BOTON DE AYUDA, TUTORIAL//
						if (GUI.Button (new Rect (100, 170, 20,20), OrientarPlano.Ⴃ (773425697, 8)))
						{
							// Sits outside every CentralMenu check, so the help button appears in
							// all submenus.
							GUI_Script.GUI_BAR_Script.TOOGLE_GUI_TUTORIAL (null);
						}
						
					// Rows are placed at RowY, RowY+40 and RowY+80; a few camera views use RowY-40
					// and RowY+120.
					float RowY = 40;
					// The 6-pixel dot is centered on the middle cell: x 57+3 = 60 and y
					// RowY+60-3+3 = 100, the center of the cell from (40,80) to (80,120).
					GUI.DrawTexture (new Rect (57, RowY+60-3, 6, 6), GUI_Script.GG.gui_circlebutt);
					
					
				//---------------------------------------------MENU PRINCIPAL-----------------------------------------------//
					if (CentralMenu == 0)
					{
						if (GUI.Button (new Rect ( 80,RowY+40,40,40), TX_CortarPlano, CentralIcon))
						{
							CentralMenu = 30;
						}
						
						// The puzzle button appears only when this helper returns true for the
						// shortcuts folder.
						if (GUI_IMGCREATOR.Ⴃ (GV.STAGEs.main.FOLDERs.ShortCuts_SCHEME_FOLDER_ID, string.Empty, 933, 905))
						{
							if (GUI.Button (new Rect ( 40,RowY,40,40), TX_Puzzle, CentralIcon))
							{
								// The menu is closed before the puzzle panel is toggled.
								Close_Central ();
								GUI_Script.GUI_BAR_Script.TOOGLE_GUI_PUZZLE (new EventArgs ());
							}
						}
						
						if (CentralAdvanced == true)
						{
							// In the main menu this area sits at the top-left cell and opens
							// submenu 10 when clicked; submenu 10 moves it to the top-center cell.
							DH_Seleccionar.RECT_EXT 		= new Rect (  0,  RowY,40,40);
				    		DH_Seleccionar.RECT_int 		= new Rect (0,0,39,39);
				    		DH_Seleccionar.RECT_ACTIVE 		= new Rect (WindowRect.x + DH_Seleccionar.RECT_EXT.x,WindowRect.y + DH_Seleccionar.RECT_EXT.y,DH_Seleccionar.RECT_EXT.width,DH_Seleccionar.RECT_EXT.height);
				    		DH_Seleccionar.FxH = new FxHandler (Make_DragablArea_seleccionar_Pre);
							GUI_Script.DraggableScrollView (DH_Seleccionar);
								// When hovering preselects SELECCIONBOX, the box tool is set to
								// the opposite of the hit object's selection, so a box started on
								// a selected object deselects.
								if (CheckTool_PreSelection (DH_Seleccionar, mouseTool.SELECCIONBOX))
								{
									GUI_Script.GUI_KEYBOARD_Script.SeleccionarUnderMouseAction = !CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH._selected;
								}
							
							if (GUI.Button (new Rect ( 0,RowY+80,40,40), TX_Etiquetar, CentralIcon))
							{
								CentralMenu = 40;
							}
							
							if (GUI.Button (new Rect ( 80,RowY+80,40,40), TX_Camara_ATR, CentralIcon))
							{
								CentralMenu = 20;
							}
							
							if (GUI.Button (new Rect ( 80,RowY,40,40), TX_Colorear, CentralIcon))
							{
								GV.STAGEs.main.ACT.CurrentColor = TRANSLATIONS_Script.Ⴐ (GV.STAGEs.main.ACT.CurrentColor, 0.05f, 93, 97);
								GV.STAGEs.main.ACT.CurrentColor = TRANSLATIONS_Script.Ⴐ (GV.STAGEs.main.ACT.CurrentColor, -0.05f, 241, 205);
								// The picker swatch is refreshed so it matches the current color
								// before the color submenu opens.
								GUI_Script.GUI_PICKERCOLOR_Script.Refresh_Swatche (GV.STAGEs.main.ACT.CurrentColor);
								CentralMenu = 50;
							}
						}
						
						/*--------------------OPACIDAD---------------------*/
							if (CentralHitPoint.ATLAS_ObjDataKeeper != null)
							{
								if (CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH._OpacityMode == OpacityMode.undefined)
								{
									TX_OpacityMode_current = TX_OpacityMode_undefined;
								}
								else
								if (CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH._OpacityMode == OpacityMode.opaque)
								{
									TX_OpacityMode_current = TX_OpacityMode_opaque;
								}
								else
								if (CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH._OpacityMode == OpacityMode.transparent)
								{
									TX_OpacityMode_current = TX_OpacityMode_transparent;
								}
								else
								if (CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH._OpacityMode == OpacityMode.ghost)
								{
									TX_OpacityMode_current = TX_OpacityMode_transparent;
								}
								else
								if (CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH._OpacityMode == OpacityMode.halo)
								{
									TX_OpacityMode_current = TX_OpacityMode_transparent;
								}
							}
								
								
							if (GUI.Button (new Rect ( 40,RowY+80,40,40), TX_OpacityMode_current, CentralIcon))
							{
								// Moves to the next enum value and wraps to 0 after opaque: with
								// opaque the sum is opaque+1, which is greater than opaque, so the
								// result is 0.
								int ASD = (int)CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH._OpacityMode+1;
								int ASR;
								if (ASD > (int)OpacityMode.opaque)
								{
									ASR = 0;
								}
								else
								{
									ASR = ASD;
								}
								
								
								// With nothing selected the new mode goes to the hit object alone;
								// otherwise it goes to each selected object in play, and the hit
								// object changes only if it is selected too.
								if (GV.STAGEs.main.GOs.InPlay.n_selected == 0)
								{
									CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH.Set_OpacityMode (((OpacityMode)ASR));
									// Runs after the mode is set so the shader choice matches the
									// new mode; the same pair of calls is made inside the loop.
									CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH.Select_Best_Shader 	();
								}
								else
								{
									ObjDat[] X = GV.STAGEs.main.GOs.InPlay.Get_objs();
									for (int i = 0; i<X.Length; i++)
									{
										ObjDat AD = X[i];
										
										if (AD == null)
										{
											// The loop ends at the first null entry, so entries
											// after a null are never visited.
											break;
										}
										
										if (AD.AdH._selected == true)
										{
											AD.AdH.Set_OpacityMode (((OpacityMode)ASR));
											AD.AdH.Select_Best_Shader 	();
										}
									}
								}
							}
						
						/*--------------------DESTRUIR---------------------*/
						DH_Destruyendo.RECT_EXT 		= new Rect (  0,  RowY+40,40,40);
			    		DH_Destruyendo.RECT_int 		= new Rect (0,0,39,39);
			    		DH_Destruyendo.RECT_ACTIVE 		= new Rect (WindowRect.x + DH_Destruyendo.RECT_EXT.x,WindowRect.y + DH_Destruyendo.RECT_EXT.y,DH_Destruyendo.RECT_EXT.width,DH_Destruyendo.RECT_EXT.height);
			    		DH_Destruyendo.FxH = new FxHandler (Make_DragablArea_Destruyendo);
						GUI_Script.DraggableScrollView (DH_Destruyendo);
							// Hovering this area preselects DESTROY, armed later near the menu
							// center.
							CheckTool_PreSelection (DH_Destruyendo, mouseTool.DESTROY);
						
						/*--------------------ReUbicacion DEL 3D---------------------*/
						if (PreSelectionMouseTool == mouseTool.None)
						{
							DH_Panning.RECT_EXT 		= new Rect (  40,  RowY+40,40,40);
				    		DH_Panning.RECT_int 		= new Rect (0,0,39,39);
				    		DH_Panning.RECT_ACTIVE 		= new Rect (WindowRect.x + DH_Panning.RECT_EXT.x,WindowRect.y + DH_Panning.RECT_EXT.y,DH_Panning.RECT_EXT.width,DH_Panning.RECT_EXT.height);
				    		DH_Panning.FxH = new FxHandler (Make_DragablArea_Panning);
							GUI_Script.DraggableScrollView (DH_Panning);
							
							if (DH_Panning.LAST_dragging == false)
							{
								if (DH_Panning.dragging == true)
								{
									if (PreSelectionMouseTool == mouseTool.None)
									{
										ALL.AA_lib.Set_MouseTool (mouseTool.MOVER_OBJETO);
										Close_Central ();
									}
								}
							}
						}
					}
				
				/*--------------------DESTRUIR---------------------*/
					else if (CentralMenu == 1)
					{
						// In simple mode the OR is true without a click, so the hit object is
						// destroyed on the first pass this submenu is drawn; a miss (NULL_hit)
						// does nothing and leaves the menu open.
						if (GUI.Button (new Rect ( 0,RowY+40,40,40), TX_trash, CentralIcon) || CentralAdvanced == false)
						{
							if (CentralHitPoint.NULL_hit == false)
							{
								GUI_HOTCOMP.DestruirObjeto (CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat, 0, 22);
								Close_Central ();
							}
						}
						
						// Delete-all-selected is offered only when something is selected.
						if (GV.STAGEs.main.GOs.InPlay.n_selected > 0)
						{
							if (GUI.Button (new Rect ( 80,RowY+40,40,40), TX_trashmulti, CentralIcon))
							{
								GUI_EXTENSION.BorrarSeleccionados (730, 673);
								Close_Central ();
							}
						}
						
						// Back leads to the main menu.
						MakeBack (0,RowY);
					}		
					
				/*--------------------SELECCIONAR---------------------*/
					else if (CentralMenu == 10)
					{
						DH_Seleccionar.RECT_EXT 		= new Rect (  40,  RowY,40,40);
			    		DH_Seleccionar.RECT_int 		= new Rect (0,0,39,39);
			    		DH_Seleccionar.RECT_ACTIVE 		= new Rect (WindowRect.x + DH_Seleccionar.RECT_EXT.x,WindowRect.y + DH_Seleccionar.RECT_EXT.y,DH_Seleccionar.RECT_EXT.width,DH_Seleccionar.RECT_EXT.height);
			    		DH_Seleccionar.FxH = new FxHandler (Make_DragablArea_seleccionar);
						GUI_Script.DraggableScrollView (DH_Seleccionar);
							if (CheckTool_PreSelection (DH_Seleccionar, mouseTool.SELECCIONBOX))
							{
								GUI_Script.GUI_KEYBOARD_Script.SeleccionarUnderMouseAction = !CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH._selected;
							}
						
						DH_CircleSelection.RECT_EXT 		= new Rect (  80,  RowY+40,40,40);
			    		DH_CircleSelection.RECT_int 		= new Rect (0,0,39,39);
			    		DH_CircleSelection.RECT_ACTIVE 		= new Rect (WindowRect.x + DH_CircleSelection.RECT_EXT.x,WindowRect.y + DH_CircleSelection.RECT_EXT.y,DH_CircleSelection.RECT_EXT.width,DH_CircleSelection.RECT_EXT.height);
			    		DH_CircleSelection.FxH = new FxHandler (Make_DragablArea_CIRCLESELECCION);
						GUI_Script.DraggableScrollView (DH_CircleSelection);
						
						// On the first frame of the drag: clears every in-circle flag, picks
						// select or deselect from the hit object, sets the radius to 0.5 world
						// units and closes the menu, leaving CIRCLESELECTION to drive the rest.
						if (DH_CircleSelection.LAST_dragging == false)
						{
							if (DH_CircleSelection.dragging == true)
							{
								ALL.AA_lib.Set_MouseTool (mouseTool.CIRCLESELECTION);
								
								CircleSelection_Initialize ();
								CircleSelectionAction = !CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH._selected;
								
								CircleSelectionSize = 0.5f;
								Close_Central ();
							}
						}
						
						if (GUI.Button (new Rect ( 40,RowY,40,40), TX_invertir, CentralIcon))
						{
							// Toggles only the hit object's selection.
							CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH.ToogleSelect ();
							Close_Central ();
						}
							
						if (GUI.Button (new Rect (0, RowY + 40, 40, 40), TX_Seleccion_Invertir, CentralIcon))
						{
							SPEED_Counter.Ⴃ (150, 244);
							Close_Central ();
						}
						
						if (GUI.Button (new Rect (40, RowY + 80, 40, 40), TX_Seleccion_Invertir_Similares, CentralIcon))
						{
							GUI_TIMELINE.Ⴅ (CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat, 272, 315);
							Close_Central ();
						}
						
						// The deselect submenu (11) can be reached only while something is
						// selected.
						if (GV.STAGEs.main.GOs.InPlay.n_selected > 0)
						{
							if (GUI.Button (new Rect (0, RowY + 80, 40, 40), TX_trash, CentralIcon))
							{
								CentralMenu = 11;
							}
						}
						
						if (CentralAdvanced == true)
						{
							Show_TargetSelector ();
						}
						
						MakeBack (0,RowY);
					}	
				
				/*--------------------DESELECCIONAR---------------------*/
					else if (CentralMenu == 11)
					{
						// Simple mode deselects the hit object on the first pass without a click,
						// as submenu 1 does for destroying.
						if (GUI.Button (new Rect ( 0,RowY+80,40,40), TX_trash, CentralIcon) || CentralAdvanced == false)
						{
							if (CentralHitPoint.NULL_hit == false)
							{
								CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH.Deselect ();
								Close_Central ();
							}
						}
						
						if (GUI.Button (new Rect ( 80,RowY+80,40,40), TX_trashmulti, CentralIcon))
						{
							AsignadorDeInformacion.Ⴃ (682, 688);
							Close_Central ();
						}
						
						// Back returns to the select submenu, not the main menu.
						MakeBack (10,RowY);
					}
					
				/*---------------------CAMARA---------------------*/
					else if (CentralMenu == 20)
					{
							if (GUI.Button (new Rect ( 80,RowY+40,40,40), TX_Camara_ATR, CentralIcon))
							{
								CentralMenu = 60;
							}
							
							if (GUI.Button (new Rect ( 0,RowY+40,40,40), TX_Camara_ROT, CentralIcon))
							{
								// The carrousel keeps turning after the menu closes, until the
								// mouse is pressed.
								StartCoroutine (CARROUSSELL ());
								Close_Central ();
							}
							
							if (GUI.Button (new Rect ( 40,RowY,40,40), TX_Camara_FRAME, CentralIcon))
							{
								// Fits the camera to every object in play; the menu stays open.
								CalculateBOUNDS ();
							}
							
							MakeBack (0,RowY);
					}
									
				/*--------------------CortarPl---------------------*/
					else if (CentralMenu == 30)
					{
						// The slider and the remove-cuts area appear only while at least one plane
						// or sphere cut exists.
						if (GV.STAGEs.main.GOs.InPlay.n_cortadoplano > 0 || GV.STAGEs.main.GOs.InPlay.n_cortadoesferico > 0)
						{
							DH_MovePlano_CENTRAL.RECT_EXT 		= new Rect (  80,  RowY,40,40);
				    		DH_MovePlano_CENTRAL.RECT_int 		= new Rect (0,0,39,39);
				    		DH_MovePlano_CENTRAL.RECT_ACTIVE 	= new Rect (WindowRect.x + DH_MovePlano_CENTRAL.RECT_EXT.x,WindowRect.y + DH_MovePlano_CENTRAL.RECT_EXT.y,DH_MovePlano_CENTRAL.RECT_EXT.width,DH_MovePlano_CENTRAL.RECT_EXT.height);
				    		DH_MovePlano_CENTRAL.FxH = new FxHandler (Make_DragablArea_PLANO);
							GUI_Script.DraggableScrollView (DH_MovePlano_CENTRAL);
							
							if (DH_MovePlano_CENTRAL.LAST_dragging == false)
							{
								if (DH_MovePlano_CENTRAL.dragging == true)
								{
									ActivarDeslizador ();
									Close_Central ();
								}
							}
							
							DH_Descortando.RECT_EXT 		= new Rect (  0,  RowY+80,40,40);
				    		DH_Descortando.RECT_int 		= new Rect (0,0,39,39);
				    		DH_Descortando.RECT_ACTIVE 		= new Rect (WindowRect.x + DH_Descortando.RECT_EXT.x,WindowRect.y + DH_Descortando.RECT_EXT.y,DH_Descortando.RECT_EXT.width,DH_Descortando.RECT_EXT.height);
				    		DH_Descortando.FxH = new FxHandler (Make_DragablArea_Descortando);
							GUI_Script.DraggableScrollView (DH_Descortando);
								// Hovering the remove area preselects CUTPLANE.
								CheckTool_PreSelection (DH_Descortando, mouseTool.CUTPLANE);
						}

					
						// Each directional button puts the plane origin at the hit point and
						// builds its axes from the camera; the four differ in the side vector
						// passed to HallarFomulad_SUB: right, up, negated right and negated up.
						if (GUI.Button (new Rect ( 40,RowY,40,40), TX_BisturiPlano_TOP, CentralIcon))
						{
					        PosicionDelPlano_Script.Origin = CentralHitPoint.RaycastHit.point;
					        PosicionDelPlano_Script.Vright = Camera.main.transform.right * -1;//LO DE -1 ES UN PEQUENO FIX//
					        
					        PosicionDelPlano_Script.Vforward = Camera.main.transform.forward;
					        PosicionDelPlano_Script.Vup = Camera.main.transform.up * -1;//LO DE -1 ES UN PEQUENO FIX//
					        
					        
					        PosicionDelPlano_Script.FormulaDelPlano_SinOFFSET = PosicionDelPlano_Script.HallarFomulad_SUB (CentralHitPoint.RaycastHit.point, Camera.main.transform.forward, Camera.main.transform.right);
					        
					        // Objects are updated only after origin, axes and formula are all set,
					        // and then the slider strip is shown so the new plane can be moved at
					        // once.
					        PosicionDelPlano_Script.actualizar_objetos ();
							GUI_Script.GUI_BAR_Script.Set_EasyInterface (GUI_Script.GUI_EXTENSION_Script.IF_EXT_DESLIZADOR);
						}
						
						
						if (GUI.Button (new Rect ( 0,RowY+40,40,40), TX_BisturiPlano_IZQ, CentralIcon))
						{
					        PosicionDelPlano_Script.Origin = CentralHitPoint.RaycastHit.point;
					        PosicionDelPlano_Script.Vright = Camera.main.transform.up * -1;//LO DE -1 ES UN PEQUENO FIX//
					        
					        PosicionDelPlano_Script.Vforward = Camera.main.transform.forward;
					        PosicionDelPlano_Script.Vup = Camera.main.transform.right * -1;//LO DE -1 ES UN PEQUENO FIX//
					        
					        // Of the four directional buttons, only this one also turns the
					        // plane's transform to face world down.
					        PosicionDelPlano_Script.transform.LookAt (PosicionDelPlano_Script.transform.position + Vector3.up * -1);
					        
					        PosicionDelPlano_Script.FormulaDelPlano_SinOFFSET = PosicionDelPlano_Script.HallarFomulad_SUB (CentralHitPoint.RaycastHit.point, Camera.main.transform.forward, Camera.main.transform.up);
					        
					        PosicionDelPlano_Script.actualizar_objetos ();
							GUI_Script.GUI_BAR_Script.Set_EasyInterface (GUI_Script.GUI_EXTENSION_Script.IF_EXT_DESLIZADOR);
						}
						
						if (GUI.Button (new Rect ( 40,RowY+80,40,40), TX_BisturiPlano_BOT, CentralIcon))
						{
					        PosicionDelPlano_Script.Origin = CentralHitPoint.RaycastHit.point;
					        PosicionDelPlano_Script.Vright = Camera.main.transform.right;
					        
					        PosicionDelPlano_Script.Vforward = Camera.main.transform.forward;
					        PosicionDelPlano_Script.Vup = Camera.main.transform.up * -1;//LO DE -1 ES UN PEQUENO FIX//
					        
					        
					        PosicionDelPlano_Script.FormulaDelPlano_SinOFFSET = PosicionDelPlano_Script.HallarFomulad_SUB (CentralHitPoint.RaycastHit.point, Camera.main.transform.forward, Camera.main.transform.right * -1);
					        
					        PosicionDelPlano_Script.actualizar_objetos ();
							GUI_Script.GUI_BAR_Script.Set_EasyInterface (GUI_Script.GUI_EXTENSION_Script.IF_EXT_DESLIZADOR);
						}
						
						if (GUI.Button (new Rect ( 80,RowY+40,40,40), TX_BisturiPlano_DCH, CentralIcon))
						{
					        PosicionDelPlano_Script.Origin = CentralHitPoint.RaycastHit.point;
					        PosicionDelPlano_Script.Vright = Camera.main.transform.up;
					        
					        PosicionDelPlano_Script.Vforward = Camera.main.transform.forward;
					        PosicionDelPlano_Script.Vup = Camera.main.transform.right * -1;//LO DE -1 ES UN PEQUENO FIX//
					        
					        
					        PosicionDelPlano_Script.FormulaDelPlano_SinOFFSET = PosicionDelPlano_Script.HallarFomulad_SUB (CentralHitPoint.RaycastHit.point, Camera.main.transform.forward, Camera.main.transform.up * -1);
					        
					        PosicionDelPlano_Script.actualizar_objetos ();
							GUI_Script.GUI_BAR_Script.Set_EasyInterface (GUI_Script.GUI_EXTENSION_Script.IF_EXT_DESLIZADOR);
						}
						
							
							if (CentralAdvanced == true)
							{
								if (GUI.Button (new Rect ( 80,RowY+80,40,40), TX_BisturiEsferico, CentralIcon))
								{
									GV.STAGEs.main.ACT.AA.orientando_bisturi = true;
									
										// A click more than 1% of CurrentOrthoSize away from the
										// last sphere center starts the radius from 0; with ortho
										// size 10 that distance is 0.1. The test runs before E1 is
										// updated, so it compares against the old center.
										if (Vector3.Distance (OrientarBisturi_Script.PosicionDelBisturi_Script.E1, CentralHitPoint.RaycastHit.point) > GV.STAGEs.main.CAMARA.CurrentOrthoSize*0.01f)
										{
											OrientarBisturi_Script.PosicionDelBisturi_Script.Er = 0;
										}
									
									
									OrientarBisturi_Script.Rajar ();
									
									OrientarBisturi_Script.PosicionDelBisturi_Script.E1= CentralHitPoint.RaycastHit.point;
									
									// Each click on the same spot grows the radius by 5% of the
									// ortho size, it goes back to 0 above the full ortho size, and
									// it never goes under 10%. With size 10: 0 gives 0.5, raised
									// to 1.0; then 1.5, 2.0 up to 10.0; the next click gives 10.5,
									// reset to 0, raised to 1.0.
									OrientarBisturi_Script.PosicionDelBisturi_Script.Er += GV.STAGEs.main.CAMARA.CurrentOrthoSize*0.05f;
								if (OrientarBisturi_Script.PosicionDelBisturi_Script.Er > GV.STAGEs.main.CAMARA.CurrentOrthoSize)
							    		OrientarBisturi_Script.PosicionDelBisturi_Script.Er = 0;
										
										OrientarBisturi_Script.PosicionDelBisturi_Script.Er = Mathf.Max (
																										OrientarBisturi_Script.PosicionDelBisturi_Script.Er,(GV.STAGEs.main.CAMARA.CurrentOrthoSize*0.1f)
																																	);
									OrientarBisturi_Script.FinalizarEsferico ();
									GUI_Script.GUI_BAR_Script.Set_EasyInterface (GUI_Script.GUI_EXTENSION_Script.IF_EXT_DESLIZADOR);
								}
								
								// The back button of submenu 30 is drawn only in advanced mode.
								MakeBack (0,RowY);
							}
							
							if (CentralAdvanced == true)
							{
								Show_TargetSelector ();
							}
					}
					
				/*--------------------Restituir---------------------*/
					else if (CentralMenu == 31)
					{
						if (GUI.Button (new Rect ( 0,RowY+80,40,40), TX_trash, CentralIcon))
						{
							if (CentralHitPoint.NULL_hit == false)
							{
								// Turns off both the plane and the sphere cut of the hit object.
								CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdP.DesactivarCorte ();
								CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdE.DesactivarCorte ();
								Close_Central ();
							}
						}
						
						if (GUI.Button (new Rect ( 80,RowY+80,40,40), TX_trashmulti, CentralIcon))
						{
							Deserializador_Script.Ⴗ (true, true, false, 209, 135);
							// Records the frame on which all cuts were removed.
							ALL.GV.LAUNCH.LastFrameScopable = Time.frameCount;
							Close_Central ();
						}
						
						// In simple mode this block runs on the first pass the submenu is drawn,
						// so every cut is removed and the menu closes without a click.
						if (CentralAdvanced == false)
						{
							AsignadorDeInformacion.Ⴃ (427, 433);
							Deserializador_Script.Ⴗ (true, true, false, 784, 838);
							ALL.GV.LAUNCH.LastFrameScopable = Time.frameCount;
							Close_Central ();
						}
						
						MakeBack (30,RowY);
					}
					
				/*--------------------Etiquetar---------------------*/
					else if (CentralMenu == 40)
					{
							if (GUI.Button (new Rect ( 0,RowY+40,40,40), TX_trash, CentralIcon))
							{
								ELIMINAR_LABELS (new EventArgs ());
								Close_Central ();
							}
							
							if (GUI.Button (new Rect ( 0,RowY+80,40,40), TX_Etiquetar_NewLabel, CentralIcon))
							{
								LABELS_Ref.SetearLabel (CentralHitPoint);
								Close_Central ();
							}
							
							if (CentralAdvanced == true)
							{
								Show_TargetSelector ();
							}
							
							MakeBack (0,RowY);
					}
				
				/*---------------------COLOREAR---------------------*/
					else if (CentralMenu == 50)
					{
							DH_Coloreando.RECT_EXT = new Rect (  40,  RowY,40,40);
				    		DH_Coloreando.RECT_int = new Rect (0,0,39,39);
			    			DH_Coloreando.RECT_ACTIVE = new Rect (WindowRect.x + DH_Coloreando.RECT_EXT.x,WindowRect.y + DH_Coloreando.RECT_EXT.y,DH_Coloreando.RECT_EXT.width,DH_Coloreando.RECT_EXT.height);
				    		DH_Coloreando.FxH = new FxHandler (Make_DragablArea_Coloreando);
							GUI_Script.DraggableScrollView (DH_Coloreando);
								// Hovering preselects COLOR; clicking the button inside applies
								// the current color to the hit object at once.
								CheckTool_PreSelection (DH_Coloreando, mouseTool.COLOR);
							
						DH_Descoloreando.RECT_EXT 		= new Rect (  0,  RowY+40,40,40);
			    		DH_Descoloreando.RECT_int 		= new Rect (0,0,39,39);
			    		DH_Descoloreando.RECT_ACTIVE 		= new Rect (WindowRect.x + DH_Descoloreando.RECT_EXT.x,WindowRect.y + DH_Descoloreando.RECT_EXT.y,DH_Descoloreando.RECT_EXT.width,DH_Descoloreando.RECT_EXT.height);
			    		DH_Descoloreando.FxH = new FxHandler (Make_DragablArea_Descoloreando);
						GUI_Script.DraggableScrollView (DH_Descoloreando);
							CheckTool_PreSelection (DH_Descoloreando, mouseTool.UNCOLOR);
						
							// The three HSL parts of the current color, each scaled by 0.99, set
							// the marker positions: x = 40 + value*38, so hue 0.5 gives 0.495*38 =
							// 18.81 and x = 58.81.
							float HueLum = IMGStarter.RGB2HSL (GV.STAGEs.main.ACT.CurrentColor).H*0.99f;
							float SatLum = IMGStarter.RGB2HSL (GV.STAGEs.main.ACT.CurrentColor).S*0.99f;
							float LigLum = IMGStarter.RGB2HSL (GV.STAGEs.main.ACT.CurrentColor).L*0.99f;
							
							GUI.DrawTexture (new Rect (  0,  RowY+80,120,40), GUI_Script.GUI_PICKERCOLOR_Script.pickedColor_swatche, ScaleMode.StretchToFill );
						
							GUI.DrawTexture (new Rect (  40, RowY+80, 40, 40), TX_HueLine);
							
							// Step sizes: lightness 0.09 per click, hue 0.0045 per hovered pass,
							// saturation 0.18 per hue wrap.
							float Lum_mod = 0.09f;
							float Hue_mod = 0.0045f;
							float Sat_mod = 0.18f;
							
							// Invisible button over the hue bar that steps lightness. At L
							// 0.99607843 or more one helper gets 0.003921569; when L + 0.09 would
							// reach 0.99215686 (L = 0.95 gives 1.04) it gets 0.99607843; otherwise
							// the other helper gets 0.09 (L = 0.5).
							if (GUI.Button (new Rect (  40,RowY+80,40,40), string.Empty, GUI_Script.TransparentBut))
							{
								if (IMGStarter.RGB2HSL (GV.STAGEs.main.ACT.CurrentColor).L >= 0.99607843f)
								{
									GV.STAGEs.main.ACT.CurrentColor = AsignadorDeBisturi.Ⴅ (GV.STAGEs.main.ACT.CurrentColor, 0.003921569f, 493, 459);
								}
								else
								if (IMGStarter.RGB2HSL (GV.STAGEs.main.ACT.CurrentColor).L + Lum_mod >= 0.99215686f)
								{
									GV.STAGEs.main.ACT.CurrentColor = AsignadorDeBisturi.Ⴅ (GV.STAGEs.main.ACT.CurrentColor, 0.99607843f, 857, 895);
								}
								else
								{
									GV.STAGEs.main.ACT.CurrentColor = AsignadorDeHistologia.Ⴅ (GV.STAGEs.main.ACT.CurrentColor, Lum_mod, 645, 722);
								}
								
								GUI_Script.GUI_PICKERCOLOR_Script.pickedColor = GV.STAGEs.main.ACT.CurrentColor;
								GUI_Script.GUI_PICKERCOLOR_Script.Refresh_Swatche (GV.STAGEs.main.ACT.CurrentColor);
							}
							
						if (DH_HuePlus.MouserOverActArea)
						{
							if (GV.STAGEs.main.ACT.AA.MouseStep == mouseStep.ORIENTARPLANO_DCH)
							{
								// Pure grey has zero saturation, so shifting its hue shows no
								// change; it is replaced with red first.
								if (GV.STAGEs.main.ACT.CurrentColor == Color.grey)
								{
									GV.STAGEs.main.ACT.CurrentColor = Color.red;
								}
								
								// Near the top of the hue range the hue is not shifted; two
								// helpers get 0.01 and the saturation step instead. Hue 0.99 gives
								// 0.9801, plus 0.0045 is at least 0.98, so that branch runs.
								if (HueLum + Hue_mod >= 0.98f)
								{
									GV.STAGEs.main.ACT.CurrentColor = GUI_BAR.Ⴀ (GV.STAGEs.main.ACT.CurrentColor, 0.01f, 421, 466);
									GV.STAGEs.main.ACT.CurrentColor = AsignadorDeBisturi.Ⴅ (GV.STAGEs.main.ACT.CurrentColor, Sat_mod, 989, 1018);
								}
								else
								{
									GV.STAGEs.main.ACT.CurrentColor = TRANSLATIONS_Script.Ⴐ (GV.STAGEs.main.ACT.CurrentColor, Hue_mod, 342, 362);
								}
								
								GUI_Script.GUI_PICKERCOLOR_Script.pickedColor = GV.STAGEs.main.ACT.CurrentColor;
								GUI_Script.GUI_PICKERCOLOR_Script.Refresh_Swatche (GV.STAGEs.main.ACT.CurrentColor);
							}
						}
							
						if (DH_HueLess.MouserOverActArea)
						{
							if (GV.STAGEs.main.ACT.AA.MouseStep == mouseStep.ORIENTARPLANO_DCH)
							{
								if (GV.STAGEs.main.ACT.CurrentColor == Color.grey)
								{
									GV.STAGEs.main.ACT.CurrentColor = Color.red;
								}
								
								// When the hue would go under 0 and saturation can drop by 0.18
								// and stay above 0, saturation is stepped down first; the hue step
								// then runs in every case.
								if (HueLum - Hue_mod < 0)
								{
									if (SatLum - Sat_mod > 0)
									{
										GV.STAGEs.main.ACT.CurrentColor = AsignadorDeBisturi.Ⴅ (GV.STAGEs.main.ACT.CurrentColor, -Sat_mod, 853, 882);
									}
								}
								
								GV.STAGEs.main.ACT.CurrentColor = TRANSLATIONS_Script.Ⴐ (GV.STAGEs.main.ACT.CurrentColor, -Hue_mod, 108, 80);
								
								GUI_Script.GUI_PICKERCOLOR_Script.pickedColor = GV.STAGEs.main.ACT.CurrentColor;
								GUI_Script.GUI_PICKERCOLOR_Script.Refresh_Swatche (GV.STAGEs.main.ACT.CurrentColor);
							}
						}
								
							// Minus and plus areas sit at the left and right cells of the hue
							// bar's row.
							DH_HueLess.RECT_EXT = new Rect ( 0, RowY + 80, 40, 40);
				    		DH_HueLess.RECT_int 		= new Rect (0,0,39,39);
				    		DH_HueLess.RECT_ACTIVE 		= new Rect (WindowRect.x + DH_HueLess.RECT_EXT.x,WindowRect.y + DH_HueLess.RECT_EXT.y,DH_HueLess.RECT_EXT.width,DH_HueLess.RECT_EXT.height);
					    	DH_HueLess.FxH = new FxHandler (Make_DragablArea_HueLess);
							GUI_Script.DraggableScrollView (DH_HueLess);
							
							DH_HuePlus.RECT_EXT = new Rect (  80, RowY+80, 40, 40);
				    		DH_HuePlus.RECT_int 		= new Rect (0,0,39,39);
				    		DH_HuePlus.RECT_ACTIVE 		= new Rect (WindowRect.x + DH_HuePlus.RECT_EXT.x,WindowRect.y + DH_HuePlus.RECT_EXT.y,DH_HuePlus.RECT_EXT.width,DH_HuePlus.RECT_EXT.height);
					    	DH_HuePlus.FxH = new FxHandler (Make_DragablArea_HuePlus);
							GUI_Script.DraggableScrollView (DH_HuePlus);
							
							// Markers from top to bottom: saturation, hue and lightness, 13 and 12
							// pixels apart.
							GUI.DrawTexture (new Rect (  40+SatLum*38,RowY+80+2, 8,8), TX_HuePos);
							GUI.DrawTexture (new Rect (  40+HueLum*38,RowY+80+2 + 13, 8,8), TX_HuePos);
							GUI.DrawTexture (new Rect (  40+LigLum*38,RowY+80+2 +12 + 13, 8,8), TX_HuePos);
							
							if (GUI.Button (new Rect (  80,RowY+40, 40, 40), TX_Dropper, CentralIcon))
							{
								// The dropper copies the hit object's overlay color into the
								// current color.
								CENTRAL_PICK_COLOR (new EventArgs ());
							}
						
						if (CentralAdvanced == true)
						{
							Show_TargetSelector ();
						}
						
						MakeBack (0, RowY);
					}
					
				/*---------------------DESCOLOREAR---------------------*/
					else if (CentralMenu == 51)
					{
						if (GUI.Button (new Rect ( 0,RowY+40,40,40), TX_trash, CentralIcon) || CentralAdvanced == false)
						{
							if (CentralHitPoint.NULL_hit == false)
							{
								// Grey is the overlay value used as no color, the same value the
								// hue steppers treat as having no hue.
								CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH.Set_OverlayColor (Color.grey);
								Close_Central ();
							}
						}
						
						if (GUI.Button (new Rect ( 80,RowY+40,40,40), TX_trashmulti, CentralIcon))
						{
							Deserializador_Script.Ⴗ (false, false, true, 379, 301);
							Close_Central ();
						}
					
						MakeBack (50,RowY);
					}
					
				/*---------------------VISTAS DE CAMARA---------------------*/
					else if (CentralMenu == 60)
					{
							// Each view button starts RotateCamera with fixed orbit angles (x, y):
							// front (180, 0), top (0, 90), left (90, 0), right (270, 0), back (0,
							// 0), bottom (-180, -90).
							if (GUI.Button (new Rect ( 40,RowY,40,40), TX_Camara_A, CentralIcon))
							{
								StartCoroutine (RotateCamera (new Vector2(180,0))); 
							}
							
							if (GUI.Button (new Rect ( 40,RowY-40,40,40), TX_Camara_T, CentralIcon))
							{
								StartCoroutine (RotateCamera (new Vector2(0,90))); 
							}
							
							if (GUI.Button (new Rect ( 80,RowY+40,40,40), TX_Camara_L, CentralIcon))
							{
								StartCoroutine (RotateCamera (new Vector2(90,0))); 
							}
							
							if (GUI.Button (new Rect ( 0,RowY+40,40,40), TX_Camara_R, CentralIcon))
							{
								StartCoroutine (RotateCamera (new Vector2(270,0))); 
							}														
							
							if (GUI.Button (new Rect ( 40,RowY+80,40,40), TX_Camara_P, CentralIcon))
							{
								StartCoroutine (RotateCamera (new Vector2(0,0))); 
							}														
							
							if (GUI.Button (new Rect ( 40,RowY+120,40,40), TX_Camara_B, CentralIcon))
							{
								StartCoroutine (RotateCamera (new Vector2(-180,-90))); 
							}
							
							MakeBack (0,RowY);
					}
					
				/*--------------------SHARE / BUGTRACKER---------------------*/
					else if (CentralMenu == 70)
					{
							if (GUI.Button (new Rect ( 40,RowY,40,40), TX_Share, CentralIcon))
							{
								// Picks the share content and then shows it through the bar's ads
								// callback.
								GUI_Script.GUI_ADDS_Script.CurrentAddType = GUI_ADDS.AddType.Share;
								GUI_Script.GUI_BAR_Script.SetAddsFX (new FxHandler (GUI_Script.GUI_BAR_Script.ADDS_main));
								Close_Central ();
							}
							
							if (GUI.Button (new Rect ( 40,RowY+80,40,40), TX_Bug, CentralIcon))
							{
								GUI_Script.GUI_BAR_Script.Set_ExtensionInterface (GUI_Script.GUI_EXTENSION_Script.IF_EXT_ERRORREPORT);
								Close_Central ();
							}
						
						MakeBack (0,RowY);
					}
									
				/*---------------------etiquetar---------------------*/
					else if (CentralMenu == 110)
					{
							// Second labels submenu, at other cells than submenu 40 and with no
							// back button.
							if (GUI.Button (new Rect ( 40,RowY+80,40,40), TX_Etiquetar, CentralIcon))
							{
								LABELS_Ref.SetearLabel (CentralHitPoint);
								Close_Central ();
							}
							
							if (GUI.Button (new Rect ( 40,RowY+40,40,40), TX_trash, CentralIcon))
							{
									ELIMINAR_LABELS (new EventArgs ());
									Close_Central ();
							}
							
							if (CentralAdvanced == true)
							{
								Show_TargetSelector ();
							}
					}
					
				/*--------------------- NOTIFY CENTRALFX PRESSED!!! ---------------------*/
					if (CentralAdvanced == true)
					{
						// In advanced mode a preselected tool is armed when the pointer comes
						// within 20 pixels of the menu center, for example 15 pixels away; the
						// preselection is then cleared and the menu closed.
						if (PreSelectionMouseTool != mouseTool.None)
						{
							if (Vector2.Distance (GV.MOUSE.current_Screen, GUI_Script.GUI_BAR_Script.CentralFX_center) < 20)
							{
								ALL.AA_lib.Set_MouseTool (PreSelectionMouseTool);
								PreSelectionMouseTool = mouseTool.None;
								
								Close_Central ();
							}
						}
					}
			}
			
			/// <summary>
			/// Returns true only on the pass that stores the tool, and only during the three listed
			/// mouse steps; the first hovered area wins, and later ones are ignored until the
			/// preselection is cleared.
			/// </summary>
			public bool CheckTool_PreSelection (DragHelper DH, mouseTool newTool)
			{
				if (GV.STAGEs.main.ACT.AA.MouseStep == mouseStep.ORIENTARPLANO_TOP
					|| GV.STAGEs.main.ACT.AA.MouseStep == mouseStep.MOVE_FREE
					|| GV.STAGEs.main.ACT.AA.MouseStep == mouseStep.ORIENTARPLANO_DCH)
				{
					if (DH.MouserOverActArea)
					{
						if (PreSelectionMouseTool == mouseTool.None)
						{
							PreSelectionMouseTool = newTool;
							return true;
						}
					}
				}
				
				return false;
			}
			
			/// <summary>
			/// In advanced mode with a tool preselected, the drag indicator is drawn in place of
			/// back and clicking it does nothing; otherwise back sets CentralMenu to backMenu. It
			/// fills the middle cell, offset + 40.
			/// </summary>
			public void MakeBack (int backMenu, float offset)
			{
				if (PreSelectionMouseTool != mouseTool.None && CentralAdvanced == true)
				{
					GUI.Button (new Rect (40, offset + 40, 40, 40), TX_DraggingInd_CENTRAL, CentralIcon);
				}
				else
				if (GUI.Button (new Rect (40, offset + 40, 40, 40), TX_centralback, CentralIcon))
				{
					CentralMenu = backMenu;
				}
			}
			
			public void Close_Central ()
			{
				// Hides the menu by giving the bar an empty central callback and asks the
				// controller to drop keyboard focus.
				GUI_Script.GUI_BAR_Script.SetCentralFX (new FxHandler (GUI_Script.GUI_BAR_Script.NOTHING_CENT));
				GUI_Script.unfocus = true;
			}
			
			public void Show_TargetSelector ()
			{
			}
			
			/// <summary>
			/// Turns vertical pointer travel since the press into cut movement; when the last tool
			/// was not SEISDEGREES the smoothing restarts from rest.
			/// </summary>
			public void CheckDeslizadorCentral ()
			{
				if (GV.STAGEs.main.ACT.LAST.MouseTool != mouseTool.SEISDEGREES)
				{
					DP_directionVector = 0;
					DP_currentVector = 0;
				}
				
				float StartY = GV.MOUSE.Pressed_StartPoint.y;
				
				// With Shift held, travel is measured from where Shift was pressed, so pressing
				// Shift mid-drag resets the reference point.
				if (GV.STAGEs.main.ACT.LAST.SHIFTPRESSED)
				{
					StartY = GUI_Script.GUI_KEYBOARD_Script.Shift_StartPoint.y;
				}
				
				// Travel is negated and scaled by 1/100: moving 50 pixels with current minus start
				// = 50 gives k = -0.5.
				float Q = Generate_Q (-1f * (GV.MOUSE.current_ScreenY - StartY) / 100f);
				
				if (GV.STAGEs.main.GOs.InPlay.n_cortadoplano > 0)
				{
					MOVER_PLANO_DELTA (Q);
				}
				
				if (GV.STAGEs.main.GOs.InPlay.n_cortadoesferico > 0)
				{
					MOVER_ESFERICO_DELTA (Q);
				}
			}
			
			/// <summary>
			/// Returns a speed per frame from a request k. A sign change between k and the current
			/// value drops all momentum. From rest with k = -1: direction lerps to -0.2, current to
			/// -0.02, and the result is 0.5*((1.02)^2-1) = 0.0202 times Time.deltaTime*100, or
			/// 0.0404 at deltaTime 0.02; the sign is the opposite of the current value.
			/// </summary>
			public float Generate_Q (float k)
			{
				// Mathf.Sign returns 1 for 0, so from rest a negative k triggers the reset and a
				// positive one does not; both leave the values at 0.
				if (Mathf.Sign (k) != Mathf.Sign (DP_currentVector))
				{
					DP_directionVector = 0;
					DP_currentVector = 0;
				}
				
				DP_directionVector = Mathf.Lerp (DP_directionVector, k, 0.2f);
				DP_currentVector = Mathf.Lerp (DP_currentVector, DP_directionVector, 0.1f);
				
				return 0.5f * (Mathf.Pow (Mathf.Abs (DP_currentVector) + 1, 2) - 1) * -1 * Mathf.Sign (DP_currentVector) * Time.deltaTime * 100;
			}
			
			/*-----AUTOETIQUETAR-------*/
			public void CENTRAL_AUTOETIQUETAR (EventArgs e)
			{
				// The object is labeled with one of two strings, chosen by the hit point's
				// direccion flag.
				if (CentralHitPoint.direccion == true)
                {
                    LABELS_Ref.Autoetiquetar(TEST_Script.Ⴗ (474964787, 1), new ObjDat[]{
				CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat});
                }
                else
                {
                    LABELS_Ref.Autoetiquetar(CameraProjecter_Script.Ⴅ (875872320, 6), new ObjDat[]{
				CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat});
                }     
			}

			  
			public void CENTRAL_COLOREAR (EventArgs e)
			{
				CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH.Set_OverlayColor (GV.STAGEs.main.ACT.CurrentColor);					
			}
			
			
			public void CENTRAL_CHOOSE_COLOR (EventArgs e)
			{

				// Raises lightness by 0.05 and wraps to 0.1 above 0.9: L = 0.88 becomes 0.93 and
				// then 0.1.
				HSLColor IMG_RGBHSL_VALUE = IMGStarter.RGB2HSL (GV.STAGEs.main.ACT.CurrentColor);
				IMG_RGBHSL_VALUE.L += 0.05f;


				if (IMG_RGBHSL_VALUE.L > 0.9f)
				{
					IMG_RGBHSL_VALUE.L = 0.1f;
				}

				GV.STAGEs.main.ACT.CurrentColor 						= COLOR_lib.HSL2RGB(IMG_RGBHSL_VALUE);
				GV.STAGEs.main.ACT.CurrentColor 						= GV.STAGEs.main.ACT.CurrentColor;


				GUI_Script.GUI_PICKERCOLOR_Script.pickedColor 		= GV.STAGEs.main.ACT.CurrentColor;
				
				GUI_Script.GUI_PICKERCOLOR_Script.Refresh_Swatche (GUI_Script.GUI_PICKERCOLOR_Script.pickedColor);
			}

			
		public void CENTRAL_PICK_COLOR (EventArgs e)
		{
			// The overlay color is read twice, once for the current color and once for the picker.
			GV.STAGEs.main.ACT.CurrentColor 						= CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH.Get_OverlayColor (); 					
			
			GUI_Script.GUI_PICKERCOLOR_Script.pickedColor 	= CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH.Get_OverlayColor ();
			GUI_Script.GUI_PICKERCOLOR_Script.Refresh_Swatche (GUI_Script.GUI_PICKERCOLOR_Script.pickedColor);
		}


			//CALCULAR LÍMITES//
			public void CalculateBOUNDS ()
			{
				// The bounds start as those of the first object so that the zero-size box at the
				// world origin is not encapsulated; with no objects they stay at the origin with
				// zero size, and the ortho size becomes 0.
				Bounds BausJel 				= new Bounds (Vector3.zero,Vector3.zero);
				
				if (GV.STAGEs.main.GOs.InPlay.n_counter > 0)
				{
					BausJel.center 		= GV.STAGEs.main.GOs.InPlay.Get_objs()[0].collider.bounds.center;
					BausJel.size 		= GV.STAGEs.main.GOs.InPlay.Get_objs()[0].collider.bounds.size;
				}
										
				// The loop stops at the first null entry; the first object is encapsulated again,
				// which leaves the bounds unchanged.
				foreach (ObjDat OD in GV.STAGEs.main.GOs.InPlay.Get_objs())
		  		{	
		  			if ((object)OD == null)
		  			{
		  				break;
		  			}
		  			
		  			BausJel.Encapsulate (OD.collider.bounds);
		  		}
				
				Debug.Log (BausJel.center);
				
		  		// Ortho size becomes half the largest extent: a size of (4, 10, 6) gives 5.
		  		GV.STAGEs.main.CAMARA.CurrentOrthoSize = Mathf.Max (Mathf.Max (BausJel.size.x,BausJel.size.y),BausJel.size.z)/2;
		  		
		 		GV.STAGEs.main.CAMARA.CameraTargetCurrentPos = BausJel.center;
		  		GV.STAGEs.main.CAMARA.CameraTargetRealPos = BausJel.center;
		  		
		  		// The orbit target, the camera state's target positions and the orbit center all
		  		// move to the same point.
		  		MouseOrbit_Script.CameraTarget.transform.position = BausJel.center;
		  		MouseOrbit_Script.mover_centro_de_camara (BausJel.center);
			}
			
			
			/// <summary>
			/// Spins the camera around the scene at 20 degrees per second of RealXY.x until the
			/// mouse is pressed; polling of GV.MOUSE.Pressed starts only after three frame ends.
			/// </summary>
			public IEnumerator CARROUSSELL ()
			{		
					yield return new WaitForEndOfFrame ();
					GV.STAGEs.main.ACT.AA.carroussell = true;
					yield return new WaitForEndOfFrame ();
					yield return new WaitForEndOfFrame ();
					
					while (GV.MOUSE.Pressed == false)
					{
						MouseOrbit_Script.RealXY.x += 20*Time.deltaTime;
						MouseOrbit_Script.RefreshCamLocation ();
					
						yield return new WaitForEndOfFrame ();
						
						// Refreshes the vertex sphere bounds when frameCount % 40 equals
						// Mathf.Round(FPS/10)*10: at 20 FPS that offset is 20, so it runs on
						// frames with remainder 20, once every 40 frames.
						if (Time.frameCount % 40 - Mathf.Round (GV.QUALITYs.FPS/10f)*10 == 0)
						{
							AccionActual_Script.actualizar_VertexSphericalBOunds_PuntoCercano_SIN_CORRUTINA ();
						}
						
						// Label visibility is checked once every 40 frames, on remainder 5.
						if (Time.frameCount % 40 == 5)
						{
							LABELS_Ref.Comprobar_visibilidad_del_labels(true);
						}
					}			
					
					// The flag is cleared only when the loop ends on a mouse press; stopping the
					// coroutine any other way leaves it set.
					GV.STAGEs.main.ACT.AA.carroussell = false;
			}
			
			
			/// <summary>
			/// Brings the orbit angles into range and sets the target angles in RealXY, then waits
			/// five frame ends while orbitando stays true.
			/// </summary>
			public IEnumerator RotateCamera (Vector2 NewRot)
			{	
				GV.STAGEs.main.ACT.AA.orbitando = true;
			
				Debug.Log (MouseOrbit_Script.x);
				
				MouseOrbit_Script.x = MouseOrbit_Script.x%360;
				MouseOrbit_Script.y = MouseOrbit_Script.y%360;
				
				// In C# % keeps the sign of the dividend, so -90 stays -90 and is moved to 270
				// here; y gets no such shift.
				if (MouseOrbit_Script.x < 0)
					MouseOrbit_Script.x = 360+MouseOrbit_Script.x;
				
				MouseOrbit_Script.RealXY.x = MouseOrbit_Script.x;
				MouseOrbit_Script.RealXY.y = MouseOrbit_Script.y;
				
				Debug.Log (MouseOrbit_Script.x);
				
				MouseOrbit_Script.RealXY = new Vector2 (NewRot.x, NewRot.y);
				
				yield return new WaitForEndOfFrame ();
				yield return new WaitForEndOfFrame ();
				yield return new WaitForEndOfFrame ();
				yield return new WaitForEndOfFrame ();
				yield return new WaitForEndOfFrame ();

				Debug.Log (MouseOrbit_Script.x);
			}
	
		/// <summary>
		/// Grows the circle by the pointer's leftward and upward travel scaled by the view: dx = -5
		/// and dy = -5 with ortho size 10 add 10*10*0.002 = 0.2. The radius stays within 0 to the
		/// ortho size.
		/// </summary>
		public void GROW_CIRCLE_SELECTION ()
		{
				CircleSelectionSize += Mathf.Max (GV.MOUSE.differenceX*-1+GV.MOUSE.differenceY*-1)*GV.STAGEs.main.CAMARA.CurrentOrthoSize*0.002f;

				CircleSelectionSize = Mathf.Max (0,CircleSelectionSize);
				CircleSelectionSize = Mathf.Min (CircleSelectionSize, GV.STAGEs.main.CAMARA.CurrentOrthoSize);
					
				// Objects are checked against the circle only on every fifth frame.
				if (Time.frameCount % 5 == 0)
						{
							CircleSelection_SUB ();							
						}
		}
		
		/// <summary>
		/// Must run before the first CircleSelection_SUB, so no object counts as already inside the
		/// circle.
		/// </summary>
		public void CircleSelection_Initialize ()
		{
			foreach (ObjDat OD in GV.STAGEs.main.GOs.InPlay.Get_objs ())
	  		{
	  			if (OD == null)
	  			{
	  				break;
	  			}

	  			OD.AdVSB.WasInsideToolsSphere = false;
	  		}
		}
		
		/// <summary>
		/// Acts only when an object crosses the circle edge, using WasInsideToolsSphere as memory.
		/// With CircleSelectionAction true, an object that enters ends up selected and one that
		/// leaves is deselected again; false does the reverse.
		/// </summary>
		public void CircleSelection_SUB ()
		{
			foreach (ObjDat OD in GV.STAGEs.main.GOs.InPlay.Get_objs ())
	  		{
	  			if (OD == null)
	  			{
	  				break;
	  			}
	  			
	  			bool InSphere = IsInsideSphere (OD);
	  			
				if (InSphere == true)
					{
						if (OD.AdVSB.WasInsideToolsSphere == false)
						{
								OD.AdH.ToogleSelect ();
	  							
								if (CircleSelectionAction==false)
								{
									OD.AdH.Deselect ();
								}
								else
								{
									OD.AdH.Select ();
								}
							
							 OD.AdVSB.WasInsideToolsSphere = true;
						}
					}
					else
					{
						if (OD.AdVSB.WasInsideToolsSphere == true)
						{
							if (CircleSelectionAction==false)
							{
								OD.AdH.Select ();
							}
							else
							{
								OD.AdH.Deselect ();
							}
							
								OD.AdVSB.WasInsideToolsSphere = false;
						}
	  				}
	  			}
		}
		
		/// <summary>
		/// Waits until the circle area is neither dragged nor hovered, then zeroes the radius and
		/// clears the in-circle flags of the objects in the frustum list.
		/// </summary>
		public IEnumerator WaitingForFinishCircleSelection ()
		{		
				while (DH_CircleSelection.dragging == true || DH_CircleSelection.MouserOverActArea == true)
				{
					yield return new WaitForEndOfFrame ();
				}
				
				CircleSelectionSize = 0;
				
				foreach (ObjDat OD in GV.STAGEs.main.GOs.InFrustrum.Get_objs())
				{
					if (OD == null)
						break;
	  			
					OD.AdVSB.WasInsideToolsSphere = false;
				}
		}
		
		
		/// <summary>
		/// An object counts as inside when its bounds center or any of its morphological bound
		/// vertices lies strictly closer to the hit point than the radius; with a radius of 0
		/// nothing is inside.
		/// </summary>
		bool IsInsideSphere (ObjDat OD)
		{
				if (Vector3.Distance (CentralHitPoint.RaycastHit.point, OD.AdVSB.Bounds_Center) < CircleSelectionSize)
				{
					return true;
				}
				
				Vector3[] V3s = OD.AdVSB.Vertex_Morphological_Bounds;

				foreach (Vector3 V3 in V3s)
				{
					if (Vector3.Distance (CentralHitPoint.RaycastHit.point, V3) < CircleSelectionSize)
					{
						return true;
					}
				}
			
			return false;
		}
		
		//COLOR_METHODS//
				public void Make_DragablArea_Coloreando (EventArgs e)
				{
					if ( GUI.Button (new Rect (0, 0, 40, 40), TX_SetColor, CentralIcon))
					{
						CENTRAL_COLOREAR (new EventArgs ());
						
						Close_Central ();
					}
				}
				
				public void Make_DragablArea_Descoloreando (EventArgs e)
				{
					// Opens the remove-color submenu (51).
					if (GUI.Button (new Rect ( 0, 00,40,40), TX_trash, CentralIcon))
					{
						CentralMenu = 51;
					}
				}
				
				public void Make_DragablArea_Destruyendo (EventArgs e)
				{
					// Opens the destroy submenu (1).
					if (GUI.Button (new Rect ( 0, 00,40,40), TX_destruir, CentralIcon))
					{
						CentralMenu = 1;
					}
				}
			
				public void Make_DragablArea_Panning (EventArgs e)
				{
				}
				
			public void Make_DragablArea_Descortando (EventArgs e)
				{
					// Opens the remove-cuts submenu (31).
					if (GUI.Button (new Rect ( 0, 00,40,40), TX_trash, CentralIcon))
					{
						CentralMenu = 31;
					}
				}
			
			public void Make_DragablArea_PLANO (EventArgs e)
				{  
                	// Clicking the slider icon, instead of dragging it, shows the slider strip and
                	// closes the menu.
                	if (GUI.Button (new Rect (0,  0,40,40), DeslizarPlano, CentralIcon))
                	{
                		GUI_Script.GUI_BAR_Script.Set_EasyInterface (GUI_Script.GUI_EXTENSION_Script.IF_EXT_DESLIZADOR);
                		Close_Central ();
                	}
				}
			
			public void Make_DragablArea_HuePlus (EventArgs e)
				{  
                	GUI.DrawTexture (new Rect (5,5,32,32), TX_HuePlus);
				}
			
			public void Make_DragablArea_HueLess (EventArgs e)
				{
                	GUI.DrawTexture (new Rect (5,5,32,32), TX_HueLess);
				}
				
			public void Make_DragablArea_ESFERA (EventArgs e)
				{
                	GUI.DrawTexture (new Rect (5,5,32,32), DeslizarEsferico);
				}
				
				public void Make_DragablArea_seleccionar_Pre (EventArgs e)
				{
					// In the main menu this area's click only opens submenu 10; submenu 10 uses
					// Make_DragablArea_seleccionar for the toggle.
					if ( GUI.Button (new Rect (0, 0, 40, 40), TX_invertir, CentralIcon))
					{
						CentralMenu = 10;
					}
				}
				
				public void Make_DragablArea_seleccionar (EventArgs e)
				{
					if ( GUI.Button (new Rect (0, 0, 40, 40), TX_invertir, CentralIcon))
					{
						// A click on a miss does nothing and leaves the menu open.
						if ( CentralHitPoint.NULL_hit==false)
						{
							CentralHitPoint.ATLAS_ObjDataKeeper.ObjDat.AdH.ToogleSelect ();
							Close_Central ();
						}
					}
				}
				
				public void Make_DragablArea_CIRCLESELECCION (EventArgs e)
				{
					GUI.Button (new Rect (0, 0, 40, 40), TX_Seleccion_CircleSeleccion, CentralIcon);
				}
		
		
		/*----------------------------------------------------------------------------------------*/
		
				public void ETIQUETAR (EventArgs e)
				{
					string WSC_arb;
					
					ALL.AA_lib.Set_MouseTool (mouseTool.Autoetiquetar);
					
					// The tool is read back after being set, and the flash message shows only when
					// it actually changed to Autoetiquetar.
					if (GV.STAGEs.main.ACT.AA.MouseTool == mouseTool.Autoetiquetar)
					{
						WSC_arb = WELCOME_Script.Ⴄ (597901618, 6);
						GUI_Script.GUI_FLASH_Script.RefreshFlashMsg (WSC_arb,5);
					}
				}
				
				public void ETIQUETAR_NUEVOPUNTO (EventArgs e)
				{
						LABELS_Ref.Toogle_EtiquetarNuevoPunto ();
				}
            
				
				public void ELIMINAR_LABELS (EventArgs e)
				{
								LABELS_Ref.Resetar_Labels ();
				}
				
				public void CORTAR_PLANO (EventArgs e)
				{
					string WSC_arb;
					
					ALL.AA_lib.Set_MouseTool (mouseTool.CORTARPLANO);

					// The hint is flashed only while the plane is being oriented.
					if (GV.STAGEs.main.ACT.AA.orientando_plano == true)
					{
						WSC_arb = TEST_Script.Ⴗ (474965104, 3);
						GUI_Script.GUI_FLASH_Script.RefreshFlashMsg (WSC_arb,3);
					}
				}
				
				
				public void MOVER_PLANO (EventArgs e)
				{
					// Same tool as ActivarDeslizador, but the smoothing values are left as they
					// are.
					ALL.AA_lib.Set_MouseTool (mouseTool.SEISDEGREES);
				}


				public void MOVER_PLANO_DELTA (float acceleration)
				{
					// The plane moves by 0.002 times the ortho size per unit, so with size 10 a
					// value of 0.0404 moves it 0.000808, and the step grows with zoom.
					OrientarPlano_Script.Desplazar (acceleration * 0.002f * GV.STAGEs.main.CAMARA.CurrentOrthoSize);
				}
				
				public void CORTAR_ESFERICO (EventArgs e)
				{
					string WSC_arb;
					
					ALL.AA_lib.Set_MouseTool (mouseTool.BISTURI);
						
					// The same flash message as the plane cut, shown while the scalpel is being
					// oriented.
					if (GV.STAGEs.main.ACT.AA.orientando_bisturi == true)
					{
						WSC_arb = TEST_Script.Ⴗ (474965104, 3);
				    	GUI_Script.GUI_FLASH_Script.RefreshFlashMsg (WSC_arb,3);
					}
				}
				
				public void MOVER_ESFERICO (EventArgs e)
				{
					ALL.AA_lib.Set_MouseTool (mouseTool.BISTURI);
				}
				
				
				public void MOVER_ESFERICO_DELTA (float acceleration)
				{
					// The sphere moves by 0.02 times the ortho size per unit, ten times the
					// plane's factor: with size 10, 0.0404 moves it 0.00808.
					OrientarBisturi_Script.Desplazar (acceleration * 0.2f * GV.STAGEs.main.CAMARA.CurrentOrthoSize/10);
				}
				

				
				public void PINTAR (EventArgs e)
				{

				}

	/// <summary>
	/// string.Concat joins the three strings in order and treats a null one as empty; the two int
	/// arguments play no part in the result.
	/// </summary>
	internal static string Ⴗ(string a, string b, string c, int key1, int key2)
	{
		return string.Concat(a, b, c);
	}
}
