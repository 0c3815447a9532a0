/*
 * Creates, draws, removes, loads and saves the labels held in the shared list
 * GV.STAGEs.main.LABELs.selectedLL, a fixed-size array whose live entries run from index 0 up to
 * the first null or NULL-flagged slot. Start and Update create that list through Resetar_Labels.
 * SetearLabel turns a raycast hit into a new label, and Anadir_Label adds it and removes it again
 * if the count gets too close to Max_LabelsCOUNT. The MakeGUI_ methods are per-pass drawing
 * routines for normal, find-word, find-point and wrong-answer views: they refresh the labels they
 * show, draw circle markers, set the rendered flags, and write hover state and some tooltips into
 * the GUI controller. Loading and saving go through task items from the resource layer, and
 * coroutines wait for a task to be ready or for the loading step to end before acting on labels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using ALL;
using ATLAS_Labels = ALL.LABELS_lib.ATLAS_Labels;
using ATLAS_LabelList = ALL.LABELS_lib.ATLAS_LabelList;
using ATLAS_Labels_Type = ALL.LABELS_lib.ATLAS_Labels_Type;
using CloudPoint = ALL.LABELS_lib.CloudPoint;
using TASK_ITEM = ALL.TASK_lib.TASK_ITEM;
using MultiTASK = ALL.TASK_lib.MultiTASK;
using ATLAS_HitPoint = ALL.HITTING_lib.ATLAS_HitPoint;
using AdP = ALL.ASIGNADORES_lib.AdP;
using AdE = ALL.ASIGNADORES_lib.AdE;
using GUIStep = ALL.GUI_lib.GUIStep;
using Modal_TASK = ALL.GUI_lib.Modal_TASK;
using mouseTool = ALL.AA_lib.mouseTool;
using ATLAS_StageTypes = ALL.PAGES_lib.ATLAS_StageTypes;
using ATLAS_Instruction = ALL.ENLACER_lib.ATLAS_Instruction;

public class LABELS_Script : MonoBehaviour {
	/// <summary>
	/// Skin used for every marker pass; Awake builds gsD and gsI from its textArea style, so it
	/// must be assigned before Awake runs.
	/// </summary>
	public GUISkin skin;
	/// <summary>
	/// Left-aligned, background-less, non-wrapping clipped style; any inspector value is replaced
	/// in Awake.
	/// </summary>
	public GUIStyle gsD;
	/// <summary>
	/// Same as gsD but right-aligned; it is copied from gsD after gsD is configured.
	/// </summary>
	public GUIStyle gsI;
	
	//
	public Vector3  LAST_CameraPosition;
	/// <summary>
	/// Camera position and orbit target recorded at the end of each MakeGUI_ pass.
	/// </summary>
	public Vector3  LAST_CameraTargetPosition;
	
	
	/// <summary>
	/// Default marker drawn at each visible label anchor.
	/// </summary>
	public Texture2D GUI_Circle_blue;
	/// <summary>
	/// Marker drawn over a correctly answered label in the wrong-answer view.
	/// </summary>
	public Texture2D GUI_Circle_green;
	/// <summary>
	/// Marker drawn over a hovered label, and over an incorrect answer in the wrong-answer view.
	/// </summary>
	public Texture2D GUI_Circle_red;
	/// <summary>
	/// Marker used only for the single label shown in the find-word test.
	/// </summary>
	public Texture2D GUI_Circle_diane;
	//
	public Font EtiquetaFONT;
	public int  EtiquetaFONTSIZE = 10;
	public Shader EtiquetaSHADER;
	public Texture2D EtiquetaSHADER_texture;
	public Color color = Color.black;
	/// <summary>
	/// Outline texture passed to DrawShapes_Conditioned in the normal and test views.
	/// </summary>
	public Texture2D LineWhite;
	/// <summary>
	/// Outline texture for correctly answered labels in the wrong-answer view; LineRed is used for
	/// the rest.
	/// </summary>
	public Texture2D LineGreen;
	public Texture2D LineRed;
	/// <summary>
	/// Outline thickness; the wrong-answer view adds 2 to it.
	/// </summary>
	public float LineWidth = 2.0f;
	//

	public bool Limpiar_Cola = false;
	/// <summary>
	/// Copied into the shared Labels_GUIStyle_Resources by Update whenever the shared array is
	/// empty.
	/// </summary>
	public ALL.LABELS_lib.Labels_GUIStyle_Resources[] Labels_GUIStyle_CACHE;

	/// <summary>
	/// Component references cached once in Awake; the drawing methods dereference mouseOrbit,
	/// guiController and testScript every pass.
	/// </summary>
	private MouseOrbit            mouseOrbit;
	private ControlZoom           controlZoom;
	private TEST_Script           testScript;
	private ViewMODE_Script       viewMode;
	private Deserializador_Script deserializador;
	private AccionActual          accionActual;
	private GUI_TESTCREATOR       guiTestCreator;
	private TRANSLATIONS_Script   translations;
	private HISTOLOGYS_Script     histologys;
	private GUI_TESTCREATOR       testCreator;
	private GUI_CONTROLLER        guiController;
	private LOADER_Script         loader;
	
	/// <summary>
	/// Must run before any drawing or click handler, because those use the cached components.
	/// Camera-based lookups need a camera tagged MainCamera, and each GameObject.Find needs its
	/// object active in the scene.
	/// </summary>
	public void Awake( ) {
		mouseOrbit     = (MouseOrbit)            Camera.main.GetComponent(typeof(MouseOrbit));
		controlZoom    = (ControlZoom)           Camera.main.GetComponent(typeof(ControlZoom));
		testScript     = (TEST_Script)           Camera.main.GetComponent(typeof(TEST_Script));
		viewMode       = (ViewMODE_Script)       Camera.main.GetComponent(typeof(ViewMODE_Script));
		deserializador = (Deserializador_Script) GameObject.Find(GUI_CURSOR.Ⴓ(1717595486, 4)).GetComponent(typeof(Deserializador_Script));
		accionActual   = (AccionActual)          Camera.main.GetComponent(typeof(AccionActual));
		guiTestCreator = (GUI_TESTCREATOR)       GameObject.Find(GUI_CURSOR.Ⴓ(1717595576, 1)).GetComponent(typeof(GUI_TESTCREATOR));
		translations   = (TRANSLATIONS_Script)   GameObject.Find(PayPalExpressCheckOut.Ⴅ(155857249, 6)).GetComponent(typeof(TRANSLATIONS_Script));
		histologys     = (HISTOLOGYS_Script)     GameObject.Find(PayPalExpressCheckOut.Ⴅ(155857248, 7)).GetComponent(typeof(HISTOLOGYS_Script));
		testCreator    = (GUI_TESTCREATOR)       GameObject.Find(GUI_CURSOR.Ⴓ(1717595581, 4)).GetComponent(typeof(GUI_TESTCREATOR));
		guiController  = (GUI_CONTROLLER)        GameObject.Find(GUI_CURSOR.Ⴓ(1717595576, 1)).GetComponent(typeof(GUI_CONTROLLER));
		loader         = (LOADER_Script)         GameObject.Find(GUI_CURSOR.LastClick.Ⴍ(226833805, 5)).GetComponent(typeof(LOADER_Script));

		// gsD is a copy of the skin's textArea with background, margin, padding and border
		// removed, so text sits flush inside its rect and is clipped rather than wrapped.
		gsD  = new GUIStyle(skin.textArea);
		gsD.alignment = TextAnchor.MiddleLeft;
		gsD.normal.background = null;
		gsD.margin = new RectOffset(0,0,0,0);
		gsD.padding = new RectOffset(0,0,0,0); 
		gsD.border  = new RectOffset(0,0,0,0);
		gsD.wordWrap = false;
		gsD.clipping = TextClipping.Clip;
		gsI  = new GUIStyle(gsD);
		gsI.alignment = TextAnchor.MiddleRight;
	}
	//*********************************************************************
	public void Recontar_Labels() {
		GV.STAGEs.main.LABELs.LabelsCOUNT = GV.STAGEs.main.LABELs.selectedLL.Count();
	}
	
	/// <summary>
	/// The two null checks give destroy_labels an existing list and array to work on. The list is
	/// then replaced by a fresh one whose array has Max_LabelsCOUNT empty slots, and LabelsCOUNT
	/// and selectedLabel are reset to match.
	/// </summary>
	public void Resetar_Labels() {
		if( GV.STAGEs.main.LABELs.selectedLL == null ) {
			GV.STAGEs.main.LABELs.selectedLL    = new ATLAS_LabelList();
		}
		if( GV.STAGEs.main.LABELs.selectedLL.Labels == null ) {
			GV.STAGEs.main.LABELs.selectedLL.Labels = new ATLAS_Labels[GV.STAGEs.main.LABELs.Max_LabelsCOUNT];
		}
		GV.STAGEs.main.LABELs.selectedLL.destroy_labels(GV.STAGEs.main.LABELs.Max_LabelsCOUNT); 
		GV.STAGEs.main.LABELs.LabelsCOUNT = 0;
		GV.STAGEs.main.LABELs.selectedLabel = new ATLAS_Labels();
		GV.STAGEs.main.LABELs.selectedLL = new ATLAS_LabelList();
		GV.STAGEs.main.LABELs.selectedLL.Labels  = new ATLAS_Labels[GV.STAGEs.main.LABELs.Max_LabelsCOUNT];
	}

	public void Comprobar_visibilidad_del_labels( ) {
		Comprobar_visibilidad_del_labels( false );
	}

	/// <summary>
	/// Runs the visibility pass as a coroutine. When segundoplano is true, the work is spread over
	/// several frames instead of done in one.
	/// </summary>
	public void Comprobar_visibilidad_del_labels( bool segundoplano ) {  
		StartCoroutine(Comprobar_visibilidad_del_labels_SUB( segundoplano ));
	}
	
	/// <summary>
	/// Walks live labels until the first null or NULL-flagged slot, so labels must be packed from
	/// index 0. With segundoplano true it waits for the end of frame after indices 0, 5, 10 and so
	/// on; for 12 labels that makes three waits. The count is rebuilt only after the loop ends.
	/// </summary>
	public IEnumerator Comprobar_visibilidad_del_labels_SUB(bool segundoplano) {
		ATLAS_Labels[] tATLAS_Labels = GV.STAGEs.main.LABELs.selectedLL.Labels;
		for( int i =0; i< tATLAS_Labels.Length; i++) {
			ATLAS_Labels AL = tATLAS_Labels[i];
			if( AL == null) {
				break;
			}
			if( AL.NULL == true ) {
				break;
			}
			AL.Comprobar_Visibilidad();
			AL.Refresh_ConvexHull();
			if( segundoplano && i % 5 == 0 ) {
				yield return new WaitForEndOfFrame();
			}
		}
		Recontar_Labels();
	}

	/// <summary>
	/// Waits until the end of the current frame and only then deletes the label by its hash.
	/// </summary>
	public IEnumerator Borrar_Label_By_Hash_retrasado( ATLAS_Labels AL ) { 
		yield return new WaitForEndOfFrame();
		Borrar_Label_By_Hash( AL );
	}

	/// <summary>
	/// There are two modes. While the label-placing tool is active, it draws clickable squares on
	/// the selected label's cloud points and clears every label's rendered flags. Otherwise it
	/// draws a marker for each visible label, tracks hover, and sets the tooltip.
	/// </summary>
	public void MakeGUI_Etiquetas( ) {
		bool HayetiquetaVisible = false;
		
		if( GV.STAGEs.main.ACT.AA.MouseTool == mouseTool.poner_etiqueta ) {
			//Mostrar nubes de puntos..........................................:
			int NpuntonubeNULL = 0;
			
			// Only one of the two cloud branches can run, because both test the same LabelType.
			// The counter NpuntonubeNULL therefore always matches the array index i of the point
			// being drawn.
			if( GV.STAGEs.main.LABELs.selectedLabel.LabelType == ATLAS_Labels_Type.bothsurfacesLAYER ) {
				// Square size scales with the GUI controller's relative width; the multipleLAYER
				// branch below uses a fixed 16 pixels instead.
				float squareSize  = 16f/guiController.ScreenWidthRel;
				CloudPoint    cp  = null;  
				CloudPoint[]  cps = GV.STAGEs.main.LABELs.selectedLabel.multiple_surface_POINTARRAY;
				
				for( int i =0; i< cps.Length; i++) {
					cp  = cps[i];
					
					if( cp == null) { // In case the pointArray is not totally fill 
						break;
					}
					
					// A zero position marks the end of the filled part of the cloud, the same as a
					// null entry.
					if( cp.V == Vector3.zero ) {
						break;
					}
					
					// WorldToScreenPoint uses a bottom-left origin while GUI rects use top-left,
					// so y is flipped below. For example, with height 1080, point y 100 and size
					// 16, the square's top is 1080 - 100 - 8 = 972.
					Vector2 VectorOnScreen = (Vector2)Camera.main.WorldToScreenPoint(cp.V);
					
					if( GUI.Button( new Rect(VectorOnScreen.x-squareSize/2.0f ,
					                         Screen.height                   -VectorOnScreen.y-squareSize/2.0f , 
					                         squareSize,
					                         squareSize), 
					               string.Empty, 
					               MouseOrbit.Ⴗ(1197317620,3))) 
					{
						// Clicking a square removes that cloud point from the selected label; the
						// index passed equals the loop position i.
						Borrar_Punto_de_la_nube(GV.STAGEs.main.LABELs.selectedLabel, NpuntonubeNULL);
					}
					NpuntonubeNULL =NpuntonubeNULL+1;
				}	
			}
			
			if( GV.STAGEs.main.LABELs.selectedLabel.LabelType == ATLAS_Labels_Type.multipleLAYER ) {
				int i =0;
				float squareSize  = 16f;
				CloudPoint    cp  = null;  
				CloudPoint[]  cps = GV.STAGEs.main.LABELs.selectedLabel.multiple_backface_POINTARRAY;
				
				for( i =0; i< cps.Length; i++) {
					cp  = cps[i];
					
					if( cp == null) { // In case the pointArray is not totally fill 
						break;
					}
					
					// This branch reads V3 and not V, unlike the surface branch.
					if( cp.V3 == Vector3.zero ) {
						break;
					}
					
					Vector2 VectorOnScreen = (Vector2)Camera.main.WorldToScreenPoint(cp.V3);
					
					if( GUI.Button( new Rect(VectorOnScreen.x-squareSize/2.0f  ,
					                         Screen.height                   -VectorOnScreen.y-squareSize/2.0f , 
					                         squareSize,
					                         squareSize), 
					               string.Empty, 
					               MouseOrbit.Ⴗ(1197317621,2))) 
					{
						Borrar_Punto_de_la_nube(GV.STAGEs.main.LABELs.selectedLabel, NpuntonubeNULL);
					}
					NpuntonubeNULL =NpuntonubeNULL+1;
				}	
			}
			//Mostrar nubes de puntos...........................................
			
			ATLAS_Labels[] temp_Labels = GV.STAGEs.main.LABELs.selectedLL.Labels;
			// While labels are being placed, both rendered flags are cleared, so no label counts
			// as shown in this frame or the previous one.
			for( int i =0; i< temp_Labels.Length; i++) {
				ATLAS_Labels AL = temp_Labels[i];
				if( AL == null) {
					break;
				}
				if( AL.NULL == true ) {
					break;
				}
				AL.rendered = false;
				AL.LAST_rendered = false;
			}
		} else {
			Vector3 position       = Camera.main.transform.position;
			Vector3 target         = mouseOrbit.CameraTarget.position;
			
			GUI.skin = skin;
			bool MouseUsed      = GV.STAGEs.main.ACT.AA.parado;
			Vector2 mouse_inverseY   = Input.mousePosition;
			mouse_inverseY.y = ((float)Screen.height) - mouse_inverseY.y;
			
			ATLAS_Labels[] tATLAS_Labels = GV.STAGEs.main.LABELs.selectedLL.Labels;
			for( int i =0; i< tATLAS_Labels.Length; i++) {
				ATLAS_Labels AL = tATLAS_Labels[i];
				if( AL == null) {
					break;
				}
				if( AL.NULL == true ) {
					break;
				}
				// The previous value is shifted into LAST_rendered before recomputing, so the two
				// flags describe the last frame and this one.
				AL.LAST_rendered = AL.rendered;
				AL.rendered = false;
				// A label is drawn only if it is active and has a non-zero world position, which
				// marks a placed label. While the GUI is in the extension step, only the selected
				// label is drawn.
				if( AL!=null) if( AL.active==true) if( AL.WorldPosition != Vector3.zero ) if( guiController.GetCurrentStep() != GUIStep.extension || GV.STAGEs.main.LABELs.selectedLabel == AL ) {
					AL.Refresh_Label_Position(); 
					AL.DrawShapes_Conditioned(LineWidth, LineWhite);
					
					if( AL.Su_Estructure_esta_visible == true  &&
					    AL.Su_PuntoDeAnclaje_esta_visible==true){
						AL.rendered = true; 
						bool UsedByGUI  = true;
						if( GV.STAGEs.main.ACT.AA.MouseTool==mouseTool.poner_etiqueta)
							UsedByGUI = false;
						
						Vector2 VectorOnScreen   = AL.Screen_Actual_Position;
						// When HullZoom is positive, the marker sits at the nearest point of the
						// label's hull instead of at its screen position.
						if( AL.HullZoom  > 0.0f)
							VectorOnScreen   = AL. NearestHullPoint;
						
						// Only the x component is used for both width and height, so the marker is
						// square. With ScreenWidthRel 0.5 it is 48 pixels wide.
						Vector2 VectorMin = new Vector2(24.0f/guiController.ScreenWidthRel,24.0f/guiController.ScreenHeightRel);
						Rect myRect = new Rect(VectorOnScreen.x-VectorMin.x/2.0f, Screen.height - VectorOnScreen.y-VectorMin.x/2.0f,VectorMin.x, VectorMin.x);
						
						
						// LabelRect converts the square back to bottom-left screen coordinates.
						// With height 1080, label y 500 and size 24, myRect.y is 1080 - 500 - 12 =
						// 568 and LabelRect.y is 1080 - 568 - 24 = 488, which is 500 - 12.
						Rect LabelRect = new Rect(myRect.x,Screen.height-myRect.y-VectorMin.x, VectorMin.x, VectorMin.x);
						
						// The blue marker is hidden while the label is hull-zoomed, unless the
						// last action is flagged as stopped (parado).
						if( AL.HullZoom <=0f || GV.STAGEs.main.ACT.LAST.parado ) {
							GUI.DrawTexture( myRect, GUI_Circle_blue ); 
						}
						
						AL.Set_LabelRectangles(LabelRect); 
						
						// Hover is tested against the larger label rectangle in inverted-y mouse
						// coordinates. The red circle is drawn on top of the blue one.
						if( AL.LabelRectanglemaxi_InverseY.Contains(GV.MOUSE.current_Screen_InvY)  ){
							HayetiquetaVisible = true;
							GUI.DrawTexture( myRect, GUI_Circle_red );
						}
					} 
				}
				// Stored for every live label, drawn or not, so the next pass can compare anchor
				// visibility with this one.
				AL.LAST_anclaje_visible = AL.Su_PuntoDeAnclaje_esta_visible;       
			}
			
			if( HayetiquetaVisible==true ) {
				// Runs only if some marker was hovered this pass. The label returned becomes
				// MouseOverLabel. Unless the mouse is over a GUI window, its wrapped translated
				// text becomes the tooltip, with the tooltip counter set to 2.
				ATLAS_Labels labelmasCerca  = ControlZoom.Ⴈ((Vector3)GV.MOUSE.current_Screen, GV.STAGEs.main.LABELs.selectedLL, 359, 365); 
				GV.STAGEs.main.LABELs.MouseOverLabel= labelmasCerca;
				
				if( !GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW ) {
					if( labelmasCerca != null ){
						labelmasCerca.WrapText( GV.GUIs.ToolTipWrap );
						guiController.ToolTipMsg = labelmasCerca.textoTRANSLATED_WRAPPED;
						guiController.ToolTipCounter  = 2.0f;
					}
				}
			}
		}
		
		// Unlike the test views, this pass takes the saved camera positions from the stage camera
		// data instead of from Camera.main and the orbit target.
		LAST_CameraPosition       = GV.STAGEs.main.CAMARA.WorldSpaceCameraPos;
		LAST_CameraTargetPosition = GV.STAGEs.main.CAMARA.CameraTargetCurrentPos;
		
		// Resets GUI.color alpha to 1 and keeps its RGB, so later GUI drawing is fully opaque.
		Color current_GUI_color = GUI.color;
		GUI.color = new Color( current_GUI_color.r, current_GUI_color.g, current_GUI_color.b,1.0f);                                                        
	}
	
	public void Hide_GUITextLabels(){
		GV.STAGEs.main.LABELs.selectedLL.hide_labels();
	}
	
	/// <summary>
	/// Draws only the label at testScript.CurrentLabelIndex, and only while AnsweredLabels is below
	/// TotalLabels, using the diane marker.
	/// </summary>
	public void MakeGUI_Test_FindWord( ) {
		bool HayetiquetaVisible = false;
		Vector3 position       = Camera.main.transform.position;
		Vector3 target         = mouseOrbit.CameraTarget.position;
		
		// Refresh Gui controles.........................................
		GUI.skin = skin;
		bool MouseUsed      = GV.STAGEs.main.ACT.AA.parado;
		Vector2 mouse_inverseY   = Input.mousePosition;
		mouse_inverseY.y = ((float)Screen.height) - mouse_inverseY.y;
		// Refresh Gui controles.........................................
		
		if( testScript.AnsweredLabels < testScript.TotalLabels ) {
			// The index comes from the test script and is used directly on the shared array.
			ATLAS_Labels AL = GV.STAGEs.main.LABELs.selectedLL.Labels[testScript.CurrentLabelIndex];
			if( AL != null)
			{
				AL.Refresh_Label_Position(); 
				AL.DrawShapes_Conditioned(LineWidth, LineWhite);
				
				if( AL.Su_Estructure_esta_visible == true  &&
				    AL.Su_PuntoDeAnclaje_esta_visible==true){
					
					Vector2 VectorOnScreen   = AL.Screen_Actual_Position;
					if( AL.HullZoom  > 0.0f )
						VectorOnScreen   = AL. NearestHullPoint;
					
					Vector2 VectorMin = new Vector2(24.0f/guiController.ScreenWidthRel,24.0f/guiController.ScreenHeightRel);
					Rect myRect = new Rect(VectorOnScreen.x-VectorMin.x/2.0f, Screen.height - VectorOnScreen.y-VectorMin.x/2.0f,VectorMin.x, VectorMin.x);
					
					
					Rect LabelRect = new Rect(myRect.x,Screen.height-myRect.y-VectorMin.x, VectorMin.x, VectorMin.x);
					
					if( AL.HullZoom <= 0.0f || GV.STAGEs.main.ACT.LAST.parado ) {
						GUI.DrawTexture( myRect, GUI_Circle_diane ); 
					}
					// The rectangle is set in normal screen coordinates: a box offset by a fixed
					// 16 pixels and sized 32/ScreenWidthRel in both directions. The hover test
					// below therefore uses current_Screen and not the inverted-y position.
					AL.Set_LabelRectangles(  VectorOnScreen.x-16.0f,
					                       VectorOnScreen.y-16.0f,
					                       32.0f/guiController.ScreenWidthRel,
					                       32.0f/guiController.ScreenWidthRel);
					
					AL.rendered = true;
					if( AL.LabelRectangle.Contains(  GV.MOUSE.current_Screen ) ){
						HayetiquetaVisible = true;
						
					}
				} else if( AL.Su_PuntoDeAnclaje_esta_visible == false ) {
					// If the label's anchor is hidden, the test camera view is reset and
					// visibility is checked again, so the target can come back into view.
					testScript.Reset_CameraView();
					AL.Comprobar_Visibilidad();
				}
				AL.LAST_anclaje_visible = AL.Su_PuntoDeAnclaje_esta_visible;
			}  
		}
		
		// ...............
		LAST_CameraPosition       = Camera.main.transform.position;
		LAST_CameraTargetPosition = mouseOrbit.CameraTarget.position;
	}
	
	/// <summary>
	/// Same marker pass as the normal view, except answered labels are skipped and hover only sets
	/// MouseOverLabel, without a tooltip.
	/// </summary>
	public void MakeGUI_Test_FindPoint( ) {
		bool HayetiquetaVisible = false;
		Vector3 position       = Camera.main.transform.position;
		Vector3 target         = mouseOrbit.CameraTarget.position;
		
		// Refresh Gui controles.........................................
		GUI.skin = skin;
		bool MouseUsed      = GV.STAGEs.main.ACT.AA.parado;
		Vector2 mouse_inverseY   = Input.mousePosition;
		mouse_inverseY.y = ((float)Screen.height) - mouse_inverseY.y;
		// Refresh Gui controles.........................................
		
		
		ATLAS_Labels[] tATLAS_Labels = GV.STAGEs.main.LABELs.selectedLL.Labels;
		for( int i =0; i< tATLAS_Labels.Length; i++) {
			ATLAS_Labels AL = tATLAS_Labels[i];
			if( AL == null) {
				break;
			}
			if( AL.NULL == true ) {
				break;
			}
			AL.LAST_rendered = AL.rendered;
			AL.rendered = false;
			// The answered check keeps labels the user has already found from being drawn again.
			if( AL!=null) if( AL.active==true)  if( AL.WorldPosition != Vector3.zero  )    if( AL.answered != true )
			{
				AL.Refresh_Label_Position(); 
				AL.DrawShapes_Conditioned(LineWidth,LineWhite);
				
				if( AL.Su_Estructure_esta_visible == true   &&
				    AL.Su_PuntoDeAnclaje_esta_visible ==true ){
					AL.rendered = true; 
					
					Vector2 VectorOnScreen   = AL.Screen_Actual_Position;
					if( AL.HullZoom  > 0.0f )
						VectorOnScreen   = AL. NearestHullPoint;
					
					Vector2 VectorMin = new Vector2(24.0f/guiController.ScreenWidthRel,24.0f/guiController.ScreenHeightRel);
					Rect myRect       = new Rect(VectorOnScreen.x-VectorMin.x/2.0f, Screen.height - VectorOnScreen.y-VectorMin.x/2.0f,VectorMin.x, VectorMin.x);
					Rect LabelRect    = new Rect(myRect.x,Screen.height-myRect.y-VectorMin.x, VectorMin.x, VectorMin.x);
					
					if( AL.HullZoom <= 0.0f || GV.STAGEs.main.ACT.LAST.parado ) {
						GUI.DrawTexture( myRect, GUI_Circle_blue ); 
					}

					AL.Set_LabelRectangles(LabelRect); 
					
					if( AL.LabelRectanglemaxi_InverseY.Contains(GV.MOUSE.current_Screen_InvY) ){
						HayetiquetaVisible = true;
						GUI.DrawTexture( myRect, GUI_Circle_red );
					}
				}
			}
			AL.LAST_anclaje_visible = AL.Su_PuntoDeAnclaje_esta_visible;       
		}
		
		if( HayetiquetaVisible==true ) {
			
			// Runs only when a marker is hovered; the label returned is stored as MouseOverLabel.
			ATLAS_Labels labelmasCerca = ControlZoom.Ⴈ((Vector3)GV.MOUSE.current_Screen, GV.STAGEs.main.LABELs.selectedLL, 62, 52);
			GV.STAGEs.main.LABELs.MouseOverLabel = labelmasCerca;        
		}
		
		
		LAST_CameraPosition       = Camera.main.transform.position;
		LAST_CameraTargetPosition = mouseOrbit.CameraTarget.position;
	}
	
	/// <summary>
	/// Shows results after answering: each placed label gets a thicker green or red outline and a
	/// green or red marker according to answer_correct.
	/// </summary>
	public void MakeGUI_Test_WrongAnswer( ) {
		bool HayetiquetaVisible = false;
		Vector3 position       = Camera.main.transform.position;
		Vector3 target         = mouseOrbit.CameraTarget.position;
		
		// Refresh Gui controles.........................................
		GUI.skin = skin;
		bool MouseUsed      = GV.STAGEs.main.ACT.AA.parado;
		Vector2 mouse_inverseY   = Input.mousePosition;
		mouse_inverseY.y = ((float)Screen.height) - mouse_inverseY.y;
		// Refresh Gui controles.........................................
		
		
		ATLAS_Labels[] tATLAS_Labels = GV.STAGEs.main.LABELs.selectedLL.Labels;
		for( int i =0; i< tATLAS_Labels.Length; i++) {
			ATLAS_Labels AL = tATLAS_Labels[i];
			if( AL == null) {
				break;
			}
			if( AL.NULL == true ) {
				break;
			}
			AL.LAST_rendered = AL.rendered;
			AL.rendered = false;
			if( AL!=null) if( AL.active==true)  if( AL.WorldPosition != Vector3.zero  )
			{
				bool correct = AL.answer_correct;
				// Green outline for a correct answer, red otherwise; the outline is drawn 2 units
				// wider than usual.
				Texture2D TS = (correct) ? LineGreen: LineRed;
				AL.Refresh_Label_Position(); 
				AL.DrawShapes_Conditioned(LineWidth+2.0f, TS);

				if( AL.Su_Estructure_esta_visible == true   &&
				    AL.Su_PuntoDeAnclaje_esta_visible ==true ){
					AL.rendered = true; 
					
					Vector2 VectorOnScreen   = AL.Screen_Actual_Position;
					if( AL.HullZoom  > 0.0f )
						VectorOnScreen   = AL. NearestHullPoint;
					
					Vector2 VectorMin = new Vector2(24.0f/guiController.ScreenWidthRel,24.0f/guiController.ScreenHeightRel);
					// Markers grow with the label's flashing value as flashing * 1.5 + 1. At width
					// scale 1, flashing 0 leaves 24 pixels and flashing 1 gives 60.
					VectorMin *= (AL.flashing*1.5f+1.0f);
					
					Rect myRect       = new Rect(VectorOnScreen.x-VectorMin.x/2.0f, Screen.height - VectorOnScreen.y-VectorMin.x/2.0f,VectorMin.x, VectorMin.x);
					Rect LabelRect    = new Rect(myRect.x,Screen.height-myRect.y-VectorMin.x, VectorMin.x, VectorMin.x);
					
					if( AL.HullZoom <= 0.0f || GV.STAGEs.main.ACT.LAST.parado ) {
						// A transparent button is drawn under the colored circle at the marker's
						// rect.
						bool clickado = GUI.Button( myRect, GUI_Circle_blue, guiController.TransparentBut );
						
						if( AL.answer_correct ){
							GUI.DrawTexture( myRect, GUI_Circle_green );
						} else {
							GUI.DrawTexture( myRect, GUI_Circle_red );
						}
					}
					
					AL.Set_LabelRectangles(LabelRect); 
					
					if( AL.LabelRectanglemaxi_InverseY.Contains(GV.MOUSE.current_Screen_InvY) ){
						HayetiquetaVisible = true;
						// Set per hovered label during the loop; it is replaced after the loop by
						// the label chosen for the mouse position.
						GV.STAGEs.main.LABELs.MouseOverLabel= AL;                    
					}
				}
			}
			AL.LAST_anclaje_visible = AL.Su_PuntoDeAnclaje_esta_visible;       
		}
		
		if( HayetiquetaVisible==true ) {
			ATLAS_Labels labelmasCerca = ControlZoom.Ⴈ((Vector3)GV.MOUSE.current_Screen, GV.STAGEs.main.LABELs.selectedLL, 98, 104); 
			// Runs only when some marker was hovered. Unless the mouse is over a GUI window, the
			// chosen label's wrapped text becomes the tooltip for counter 2.
			GV.STAGEs.main.LABELs.MouseOverLabel= labelmasCerca;
			
			if( !GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW ) {
				labelmasCerca.WrapText( GV.GUIs.ToolTipWrap );
				guiController.ToolTipMsg = labelmasCerca.textoTRANSLATED_WRAPPED;
				guiController.ToolTipCounter  = 2.0f;
			}        
		}
		
		
		LAST_CameraPosition       = Camera.main.transform.position;
		LAST_CameraTargetPosition = mouseOrbit.CameraTarget.position;
		
		Color current_GUI_color = GUI.color;
		GUI.color = new Color( current_GUI_color.r, current_GUI_color.g, current_GUI_color.b,1.0f);                                        
	}
	
	//Etiquetas...............................................................:
	public void Anadir_Label( ATLAS_Labels new_AL) {
		
		// Click handlers are attached before the label enters the list, so clicks route to
		// OnLabelClick and OnLabelLargeClick.
		new_AL.OnClickHandlerS           += OnLabelClick; 
		new_AL.OnLargeClickHandlerS      += OnLabelLargeClick;
		GV.STAGEs.main.LABELs.selectedLL.Anadir_Label( new_AL);
		Recontar_Labels( );
		
		// The count is rebuilt right after the add. If it exceeds Max_LabelsCOUNT - 2, the new
		// label is removed again and a warning shown. With a maximum of 50, adding the 49th label
		// gives a count of 49 > 48, so at most 48 labels are kept.
		if (GV.STAGEs.main.LABELs.LabelsCOUNT > GV.STAGEs.main.LABELs.Max_LabelsCOUNT-2) {
			Borrar_Label_By_Hash( new_AL );
			Warning_MaxLabelCount();
		}
		
	}
	
	
	
	/// <summary>
	/// Expects FxArgs_Label as the event arguments. In custom tests every click is checked as an
	/// answer. In histology stages with automatic test mode, only unanswered labels are checked.
	/// Other stage types ignore the click.
	/// </summary>
	public void OnLabelClick( System.EventArgs e ) {
		ATLAS_Labels tempAL= ((FxArgs_Label)e).AL;
		if( GV.STAGEs.main.StageType == ATLAS_StageTypes.testCustom ) {
			testScript.Comprobar_Respuesta(tempAL);
		} else if( (GV.STAGEs.main.StageType == ATLAS_StageTypes.histo) &&
		   ( testScript.Usable_Test_MODE == Test_MODE.automatic ) ) {
			if(!tempAL.answered ){
				testScript.Comprobar_Respuesta(tempAL);
			}
		}
		
	}
	
	/// <summary>
	/// Opens the edit-label extension only when the test creator step is 1 or lower and the GUI is
	/// in the labeling or editing step.
	/// </summary>
	public void OnLabelLargeClick( System.EventArgs e ) {
		Debug.Log( CameraProjecter_Script.Ⴅ(875872345,3) );
		ATLAS_Labels tempAL = ((FxArgs_Label)e).AL;
		
		if( (testCreator.PASO<=1) ){
			if( (guiController.GetCurrentStep()==GUIStep.labeling) || (guiController.GetCurrentStep()==GUIStep.editing)  ) {
				// last_TEXT keeps the label's original text. The current extension interface and
				// step are stored as the modal's return point before the GUI switches to the
				// extension step.
				GV.STAGEs.main.LABELs.selectedLabel = tempAL;   //Seleccionada esta como actual etiqueta
				guiController.GUI_MODALWINDOW_Script.last_TEXT= tempAL.texto.FullMsg;
				
				guiController.GUI_MODALWINDOW_Script.CLOUD_CHANGED = false;
				guiController.GUI_MODALWINDOW_Script.SET_ReturnTO( guiController.GUI_BAR_Script.Get_ExtensionIF( ), guiController.GetCurrentStep() );
				guiController.GUI_BAR_Script.Set_ExtensionInterface( guiController.GUI_EXTENSION_Script.IF_EXT_EDITLABEL );
				guiController.SetCurrentStep( GUIStep.extension );
				guiController.GUI_BAR_Script.CheckVisibilities();
			}
		}
	}
	
	//...........
	
	public void SetearLabel( ATLAS_HitPoint HIT) {
		//Identificar la estructura seleccionada
		ATLAS_HitPoint punto_mas_cercano = HIT;
		// direccion decides the label layer type below: false builds a multipleLAYER label from a
		// backface point, true builds a bothsurfacesLAYER label with a hull.
		bool direccion  = punto_mas_cercano.direccion;
		

		// A label is created only for a real hit, while LabelsCOUNT is below Max_LabelsCOUNT and
		// the test creator step is 1 or lower.
		if (punto_mas_cercano.NULL_hit == false)  if( GV.STAGEs.main.LABELs.LabelsCOUNT <  GV.STAGEs.main.LABELs.Max_LabelsCOUNT )	 if( guiTestCreator.PASO<=1)	{
					
					string NombreObj  = punto_mas_cercano.RaycastHit.transform.name;
					ATLAS_Labels AL = new ATLAS_Labels();
					AL.NULL = false;  
					
					AL.LabelID =  AsignadorDeHistologia.Ⴓ(AbstractObject.Ⴀ(440421835, 3), 113, 88);
					AL.FromAutoLabeling = string.Empty;
					
					
					// si genera un texto, busca el contenedor de textos                                              
					AsignadorDeInformacion asignador_de_info =    (AsignadorDeInformacion)punto_mas_cercano.AsignadorDeInformacion ;
					
					// FullMsg holds the structure's translation ID; the visible text is filled
					// into TransMsg later by Translate_selectedLabel.
					AL.texto.FullMsg =   asignador_de_info.informacion.Translation_ID;  
					
					AL.associated_ATLAS_Estructure_ID  =    punto_mas_cercano.RaycastHit.transform.name;                 // Par name  
					AL.associated_ATLAS_Estructure_Transform =    punto_mas_cercano.RaycastHit.transform;    // Parent tranform  .
					//...........
					AL.active                       =   true; 
					AL.Su_Estructure_esta_visible = true;
					AL.WorldPosition              = punto_mas_cercano.RaycastHit.point;
					AL.TriangleHitted = punto_mas_cercano.RaycastHit.triangleIndex ;
					// Provisional screen position; it is replaced below once the label is
					// accepted.
					AL.Screen_Actual_Position     =  (Vector2)Camera.main.WorldToScreenPoint( AL.WorldPosition );
					//............
					AL.dist = 0.4f;
					AL.minOpacidad=1.0f;
					
					// Cloud arrays are sized to the shared multiple_POINTARRAY_Length before slot
					// 0 is filled with the hit point.
					AL.Initilize_clouds(GV.STAGEs.main.LABELs.multiple_POINTARRAY_Length); 
					
					if (direccion== false){
						AL.LabelType = ATLAS_Labels_Type.multipleLAYER;
						// Backface labels store the hit point in both V and V3; the placing view
						// draws V3 for this type.
						AL.multiple_backface_POINTARRAY[0]        = new CloudPoint();
						AL.multiple_backface_POINTARRAY[0].V      = punto_mas_cercano.RaycastHit.point;
						AL.multiple_backface_POINTARRAY[0].V3      = punto_mas_cercano.RaycastHit.point;
						AL.multiple_backface_POINTARRAY[0].TriangleHitted = punto_mas_cercano.RaycastHit.triangleIndex;
						AL.multiple_backface_POINTARRAY[0].Transform = punto_mas_cercano.RaycastHit.transform;
					}
					else {
						AL.LabelType = ATLAS_Labels_Type.bothsurfacesLAYER;
						AL.multiple_surface_POINTARRAY[0]    = new CloudPoint();
						AL.multiple_surface_POINTARRAY[0].V  = punto_mas_cercano.RaycastHit.point;
						AL.multiple_surface_POINTARRAY[0].TriangleHitted = punto_mas_cercano.RaycastHit.triangleIndex;
						AL.multiple_surface_POINTARRAY[0].Transform = punto_mas_cercano.RaycastHit.transform;
						
						// .............. Generate Convex hull
						AL.Refresh_ConvexHull( );
					}
					
					//............ filling AS refs..................:
					AL.asociate_AsignadorDeInformacion_Script = punto_mas_cercano.RaycastHit.transform. GetComponent(typeof(AsignadorDeInformacion)) as AsignadorDeInformacion ;
					AL.asociate_AsignadorDePlano_Script    = punto_mas_cercano.RaycastHit.transform.GetComponent(typeof(AsignadorDePlano)) as AsignadorDePlano;
					AL.asociate_AsignadorDeBisturi_Script = punto_mas_cercano.RaycastHit.transform.GetComponent(typeof(AsignadorDeBisturi))  as AsignadorDeBisturi;
					// The hit object must carry an ATLAS_ObjDataKeeper, because its ObjDat plane
					// and sphere assigners are read next to copy the plane formula and compound
					// sphere offset.
					AL.asociate_ObjDataKeeper             = (ATLAS_ObjDataKeeper)punto_mas_cercano.RaycastHit.transform.GetComponent( typeof(ATLAS_ObjDataKeeper) );
					
					AdP Planed = AL.asociate_ObjDataKeeper.ObjDat.AdP;
					AdE Esfera = AL.asociate_ObjDataKeeper.ObjDat.AdE;
					
					AL.Self_PLANO_OFFSET   =  Planed.FormulaDelPlano ;
					AL.Self_ESFERICO_OFFSET=  Esfera.E_Compuesto; 
					// A random hash identifies the label for Borrar_Label_By_Hash,
					// GetLabel_By_Hash and the loading coroutine's translation parameters.
					AL.LabelHash           = UnityEngine.Random.value;
					
					// A label that duplicates an existing one is dropped with no message.
					// Otherwise it is added, made the selected label, translated, given the screen
					// position from SearchIdel_Label_Position, and its hull is rebuilt.
					if(! CheckDuplicateLabel(AL) ) {
						Anadir_Label( AL );
						
						GV.STAGEs.main.LABELs.selectedLabel = AL;
						Translate_selectedLabel( );
						
						Vector3 VectorOnScreen = Camera.main.WorldToScreenPoint(AL.WorldPosition);
						Vector2 NewAlignation = ALL.LABELS_lib.SearchIdel_Label_Position( VectorOnScreen );
						AL.Screen_Actual_Position = NewAlignation;
						AL.Refresh_ConvexHull( );
					} 	
				}
	}
	
	
	public void Anadir_Punto_al_multiple_surfaceBackface_POINTARRAY( ATLAS_Labels AL , ATLAS_HitPoint punto_mas_cercano2) {
		AL.Anadir_Punto_al_multiple_surfaceBackface_POINTARRAY(punto_mas_cercano2, GV.STAGEs.main.LABELs.multiple_POINTARRAY_Length);
	}
	
	
	/// <summary>
	/// Linear search by hash that deletes the first match. If no slot matches, nothing changes.
	/// </summary>
	public void Borrar_Label_By_Hash( ATLAS_Labels AL) {
		int index=0;
		for( index=0; index< GV.STAGEs.main.LABELs.selectedLL.Labels.Length; index++) {
			if( GV.STAGEs.main.LABELs.selectedLL.Labels[index].LabelHash == AL.LabelHash) {
				Borrar_Label(index);
				break;
			}
		}
	}
	
	public void Borrar_Label(int index) {
		// LabelsCOUNT is passed by reference so the list updates the count as it deletes.
		// selectedLabel is then replaced by a blank label.
		GV.STAGEs.main.LABELs.selectedLL.Delete_Label_From_List( index, ref GV.STAGEs.main.LABELs.LabelsCOUNT); 
		GV.STAGEs.main.LABELs.selectedLabel = new ATLAS_Labels();
	}
	
	public void Borrar_Punto_de_la_nube ( ATLAS_Labels AL, int index ) {
		AL.Borrar_Punto_de_la_nube( index );
	}
	
	public ATLAS_Labels GetLabel_By_Hash(float LabelHash) {
		return GV.STAGEs.main.LABELs.selectedLL.GetLabel_By_Hash( LabelHash);
	}
	
	/// <summary>
	/// Clears the clouds of every label up to the first null slot. Unlike the drawing loops, it
	/// does not stop at NULL-flagged labels.
	/// </summary>
	public void Eliminar_Nubes_Para_TEST( ) {
		ATLAS_Labels AL = null;
		
		ATLAS_Labels[] tATLAS_Labels = GV.STAGEs.main.LABELs.selectedLL.Labels;
		for( int i =0; i< tATLAS_Labels.Length; i++) {
			AL = tATLAS_Labels[i];
			if( AL == null) {
				break;
			}
			AL.Initilize_clouds(GV.STAGEs.main.LABELs.multiple_POINTARRAY_Length);
		}
	}
	
	/// <summary>
	/// Builds a one-item task with a random-suffixed name. The selected label's TransMsg is passed
	/// by reference to be filled through that task item, and the text is then wrapped to the
	/// tooltip width.
	/// </summary>
	public void Translate_selectedLabel( ) {
		string FLASHI = GUI_FLASH.Ⴀ(TEST_Script.Ⴗ(474964764,4),(object)UnityEngine.Random.value, 1020, 1006);
		MultiTASK multiTASK = AbstractObject.ႥႤ(new MultiTASK( FLASHI , 1), 706, 719);
		TASK_ITEM taskItem = multiTASK.Add_ITEM(new TASK_ITEM( GUI_MODALWINDOW.Ⴍ(TEST_Script.Ⴗ(474964760,0),multiTASK.Count.ToString(),213,174 ),string.Empty));
		
		ViewMODE_Script.Ⴄ(taskItem, ref GV.STAGEs.main.LABELs.selectedLabel.texto.TransMsg,new string[]{GUI_CURSOR.Ⴓ(1717596031,3),AbstractObject.Ⴓ(153644816,2)},173,188);
		GV.STAGEs.main.LABELs.selectedLabel.WrapText( GV.GUIs.ToolTipWrap );
	}
	
	// Update is called once per frame
	public void Update () {
		if(GV.STAGEs.main.LABELs.selectedLL == null) {
			Resetar_Labels( );
		}
		if(GV.STAGEs.main.LABELs.Labels_GUIStyle_Resources.Length==0) {
			GV.STAGEs.main.LABELs.Labels_GUIStyle_Resources = Labels_GUIStyle_CACHE;
		}
	}
	
	// Use this for initialization
	public void Start () {
		// Gives the label list a clean array before the first frame.
		Resetar_Labels( );
	}
	
	
	/// <summary>
	/// Each string comparison on tipo that succeeds overwrites ITEM_ID, so the last match wins;
	/// ITEM_ID stays empty if none match. Every object's item goes into one shared MultiTASK.
	/// </summary>
	public void Autoetiquetar(string tipo , ObjDat[] OBJS){
		string URLstreaming = string.Empty;
		string ITEM_ID      = string.Empty;
		
		if( PayPalExpressCheckOut.Ⴈ(tipo, AbstractObject.Ⴀ(440421825,2), 358, 374) ) {
			ITEM_ID = TEST_Script.Ⴗ(474964248,1);
		}
		if( PayPalExpressCheckOut.Ⴈ(tipo, WELCOME_Script.Ⴄ(597902450,6), 898, 914) ) {
			ITEM_ID = GUI_CURSOR.LastClick.Ⴍ(226833496,7);
		}
		if( PayPalExpressCheckOut.Ⴈ(tipo, TEST_Script.Ⴗ(474964786,0), 110, 126) ) {
			ITEM_ID = TEST_Script.Ⴗ(474964237,5);
		}
		if( PayPalExpressCheckOut.Ⴈ(tipo, CameraProjecter_Script.Ⴅ(875872334,8), 491, 507) ) {
			ITEM_ID = AbstractObject.Ⴀ(440422247,7);
		}
		
		string FLASHI       = GUI_FLASH.Ⴀ(MouseOrbit.Ⴗ(1197317607,6),(object)UnityEngine.Random.value, 926, 908);
		MultiTASK multiTASK = AbstractObject.ႥႤ(new MultiTASK( FLASHI , 1), 323, 334);
		
		foreach(ObjDat OBJ in OBJS){
			// The download address for each object is derived from its informacion in three steps,
			// the last of which adds ITEM_ID.
			URLstreaming = IeBLENDER_Script.Ⴗ(OBJ.informacion, 613, 611);
			URLstreaming = GUI_TUTORIAL.TutorialItem.Ⴅ(URLstreaming,0,1      , 334      ,303);
			URLstreaming = GUI_TOOLS.Ⴗ(GUI_CURSOR.LastClick.Ⴍ(226834013,1), URLstreaming, ITEM_ID, 831, 818);
			
			TASK_ITEM VS = multiTASK.Add_ITEM( new TASK_ITEM(GUI_FLASH.Ⴀ(URLstreaming,(object)UnityEngine.Random.value, 897 ,915 )    ,URLstreaming) );
			// The resource layer looks up or downloads each item with the load_LabelList
			// instruction. A watcher coroutine per item handles errors.
			GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR( VS, URLstreaming , new string[]{ tipo, URLstreaming }   , ATLAS_Instruction.load_LabelList);
			this.StartCoroutine( Check_AUTOETIQUETADO( VS )) ;
		}
	}
	
	/// <summary>
	/// Checks once per frame until the task item is ready. On success it does nothing more. On
	/// error it logs the server message and, if the item ID contains either of two markers, builds
	/// a new ID from it, adds a sibling item to the same root task, and requests the list again.
	/// </summary>
	public IEnumerator Check_AUTOETIQUETADO( TASK_ITEM TI ) {
		while( !TI.ready ) {
			yield return new WaitForEndOfFrame();
		}
		if( TI.error ) {
			Debug.LogError( TI.server_msg );
			if( TRANSFORMER_Script.StringContains(TI.ITEM_ID, TEST_Script.Ⴗ(474964237,5), 430, 481) ||
			    TRANSFORMER_Script.StringContains(TI.ITEM_ID, AbstractObject.Ⴀ(440422248,8), 188, 243) ) {
				string itemID = TI.ITEM_ID;
				itemID = GUI_LOGIN.Ⴃ(itemID, TEST_Script.Ⴗ(474964233,1), TEST_Script.Ⴗ(474964253,4), 584, 620);
				itemID = GUI_LOGIN.Ⴃ(itemID, AbstractObject.Ⴀ(440422246,6), GUI_CURSOR.LastClick.Ⴍ(226833499,4), 552, 524);
				TASK_ITEM newItem = TI.rootTASK.Add_ITEM(new TASK_ITEM( GUI_FLASH.Ⴀ(itemID,(object)UnityEngine.Random.value,947,929 ), itemID));
				Redescargar_LabelList( itemID, newItem );
			}
		}
	}
	
	
	/// <summary>
	/// Repeats the find-or-download request under the new ID, with the same load_LabelList
	/// instruction as the first attempt.
	/// </summary>
	public void Redescargar_LabelList( string ITEMID, TASK_ITEM TI ) {
		Debug.Log( GUI_MODALWINDOW.Ⴍ(PayPalExpressCheckOut.Ⴅ(155857886,3),ITEMID,181,206) );
		GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR( TI, ITEMID, new string[]{ AbstractObject.Ⴀ(440421667,8)    , ITEMID }   , ATLAS_Instruction.load_LabelList );
	}
	
	//****** MOUSE TOOLS.............................
	public void Toogle_EtiquetarNuevoPunto() {
		UIBar.Ⴈ(mouseTool.poner_etiqueta, 964, 972);
	}
	//****** MOUSE TOOLS.............................
	
	public void Warning_MaxLabelCount() {	
		// The error message is not shown while the modal window is in the recibir_info task.
		if(guiController.GUI_MODALWINDOW_Script.Modal_TASK != Modal_TASK.recibir_info) {
			guiController.ErrorMSG(PayPalExpressCheckOut.Ⴅ(155857837,2),TEST_Script.Ⴗ(474964682,4),string.Empty) ;
		}
	}
	
	
	public bool CheckDuplicateLabel( ATLAS_Labels secondAL ) {
		return GV.STAGEs.main.LABELs.selectedLL.CheckDuplicateLabel(secondAL);
	}
	
	public void Save_selectedLL( string ATLAS_LabelList_ID )
	{
		// Task name made unique with a random value, so repeated saves of the same list ID get
		// separate tasks.
		string ITEM = Deserializador_Script.Ⴅ(new object[]{ GUI_CURSOR.LastClick.Ⴍ(226834009,1), ATLAS_LabelList_ID, OrientarPlano.Ⴃ(773426297,8), UnityEngine.Random.value }, 795, 815);
		
		MultiTASK multiTASK = AbstractObject.ႥႤ(new MultiTASK( ITEM , 1), 957, 944);                                 // Main tasK reference
		
		TASK_ITEM VALL      = multiTASK.Add_ITEM(	new TASK_ITEM(      	OrientarPlano.Ⴃ(773426421,4)      				,ATLAS_LabelList_ID)    );
		
		// PADRE_DATA is read from the list before the ID call and passed back after
		// RefreshXmlDocument. This order lets the rebuilt document be produced between the two
		// calls.
		string PADRE_DATA   =   IeBLENDER_Script.Ⴗ(GV.STAGEs.main.LABELs.selectedLL, 714, 716);
		GUI_FLASH.Ⴍ(GV.STAGEs.main.LABELs.selectedLL, ATLAS_LabelList_ID, 754, 759);
		GV.STAGEs.main.LABELs.selectedLL.RefreshXmlDocument();
		GUI_FLASH.Ⴍ(GV.STAGEs.main.LABELs.selectedLL, PADRE_DATA, 138, 143);

		// The list's XML document, turned into a string, becomes the item's data; no_load marks
		// that nothing needs to be loaded for it.
		string TEMP1        = COMPS_Script.Ⴐ(GV.STAGEs.main.LABELs.selectedLL.doc, 624, 548);
		
		GUI_BOOK.PreparationItem.Ⴍ( VALL, ATLAS_Instruction.no_load   // No hay que hacer load.
		                                              ,new string[]{ FOLDERS_Script.Ⴅ(TEMP1, 199, 129) }
		                                              , ATLAS_LabelList_ID, 116, 82 );
		
		// The list is then registered or refreshed in the resource store under its own type.
		// Success or failure is logged from the item's error flag.
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(GV.STAGEs.main.LABELs.selectedLL, typeof(ALL.LABELS_lib.ATLAS_LabelList));
		if( ! VALL.error ) {
			Debug.Log(AbstractObject.Ⴀ(440421660,1) );
		} else {
			Debug.LogError(		GUI_CURSOR.Ⴓ(1717596008,4)			);
		}
	}
	
	
	/// <summary>
	/// Always returns the parsed label. A duplicate is returned without translation and without
	/// being added. Otherwise its TransMsg is filled through the task item and, if GenerarEtiqueta
	/// is set, it is wrapped and added by coroutine.
	/// </summary>
	public ATLAS_Labels  Deserializar_LABEL_from_DOC( TASK_ITEM TI , XmlNode current_label_information, bool GenerarEtiqueta ) {
		ATLAS_Labels AL = GUI_TESTCREATOR.Ⴅ( current_label_information, 832, 883 );
		
		// Avoiding duplicated labels
		if( GV.STAGEs.main.LABELs.selectedLL.CheckDuplicateLabel(AL) ) {
		} else {
			ViewMODE_Script.Ⴄ(TI, ref AL.texto.TransMsg,new string[]{TEST_Script.Ⴗ(474964702,0)    		},883,866);
			
			if( GenerarEtiqueta ) {
				AL.WrapText( GV.GUIs.ToolTipWrap );
				StartCoroutine(WaitToLoadComp_to_Add_Label(TI,AL));
			}
		}	
		return AL;
	}
	
	/// <summary>
	/// The label enters the list at once but stays inactive, so drawing loops skip it while the GUI
	/// step is loading. It is then activated and its text is filled again with its hash as a
	/// parameter.
	/// </summary>
	public IEnumerator WaitToLoadComp_to_Add_Label(TASK_ITEM TI, ATLAS_Labels AL ) {
		Anadir_Label(AL);
		AL.active = false;
		while( guiController.GetCurrentStep() == GUIStep.loading ) {
			yield return new WaitForEndOfFrame();
		}
		AL.active = true;
		ViewMODE_Script.Ⴄ(TI, ref AL.texto.TransMsg, new string[]{ OrientarPlano.Ⴃ(773425373,2), AL.LabelHash.ToString() }, 220, 205);
	}

	/// <summary>
	/// Translates texto in place into the given language; key1 and key2 are ignored.
	/// </summary>
	internal static void Ⴈ( ref string texto, SystemLanguage idioma, int key1, int key2 ) {
		TRANS_lib.offline_translation( ref texto, idioma );
	}

	/// <summary>
	/// Returns the first node matching the XPath expression, or null if none matches; the key
	/// arguments are ignored.
	/// </summary>
	internal static XmlNode Ⴀ( XmlNode nodo, string xpath, int key1, int key2 ) {
		return nodo.SelectSingleNode( xpath );
	}

	/// <summary>
	/// Passes straight through to TRANS_lib.parseTRANSLATION; key1 and key2 are ignored.
	/// </summary>
	internal static string ParseTranslation( TASK_ITEM TI, ref string texto, string[] parametros, bool opcion1, bool opcion2, int key1, int key2 ) {
		return TRANS_lib.parseTRANSLATION( TI, ref texto, parametros, opcion1, opcion2 );
	}

	/// <summary>
	/// Auto layout lets the runtime order the fields. The struct bundles references to scene
	/// scripts, this class included, plus one int.
	/// </summary>
	[
	System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)
	]
	internal struct Ⴃ
	{
		internal AccionActual Ⴀ;
		internal MouseOrbit Ⴈ;
		internal STATER_Script Ⴐ;
		internal Deserializador_Script xd;
		internal TEST_Script Ⴅ;
		internal ControlZoom Ⴓ;
		internal PosicionDelPlano Ⴄ;
		internal HOME_Script Ⴗ;
		internal HISTOLOGYS_Script Ⴍ;
		internal ESTRUCTURES_Script Ⴜ;
		internal MESHES_Script ႨႠ;
		internal LABELS_Script ႨႨ;
		internal TRANSLATIONS_Script ႨႰ;
		internal PAGES_Script ႨႣ;
		internal ViewMODE_Script ႨႥ;
		internal GUI_CONTROLLER ႨႳ;
		internal LOADER_Script ႨႤ;
		internal int ႨႷ;
	}
	/// <summary>
	/// Bundles references to the main scene scripts and the FxHandler in one value; auto layout
	/// lets the runtime order the fields.
	/// </summary>
	[
	System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)
	]
	internal struct SceneComponents
	{
		internal Deserializador_Script deserializador;
		internal ControlZoom controlZoom;
		internal TEST_Script test;
		internal LABELS_Script labels;
		internal PAGES_Script pages;
		internal COMPS_Script comps;
		internal TEXTURES_Script textures;
		internal GUI_CONTROLLER guiController;
		internal HOME_Script home;
		internal FxHandler handler;
	}

	// El objeto de la escena que lleva este script
	public static GameObject GetObject() {
		// GameObject.Find matches an active object by exact name and returns null when none is
		// found.
		return GameObject.Find("AREAS_Controller");
	}

	public static void Translate( ref string texto, SystemLanguage idioma ) {
		// Same offline in-place translation as Ⴈ, without the extra key arguments.
		TRANS_lib.offline_translation( ref texto, idioma );
	}
}
