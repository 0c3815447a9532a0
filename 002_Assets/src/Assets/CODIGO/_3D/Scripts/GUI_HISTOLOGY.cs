/*
 * Draws an immediate-mode editor window for tuning the shading settings of one histology record at
 * a time, taken from the global histology array. Every edit is pushed back to the scene through
 * HISTOLOGYS.APLICAR_HISTOLOGIA_A_TODOS. MakeHISTOLOGY_window opens the window on each OnGUI pass,
 * GUI.Window calls back into Cargar_Histology_Window, and MakeCONTENTS draws the controls and
 * writes the results straight into the selected ATLAS_Histology. Six 1x1 textures made in Awake
 * serve as color swatches, and Actualizar_GUI_del_Histology resyncs them after a selection or
 * APLICAR color change. Texture slots are filled through Picar_Textura, which lists loaded
 * ATLAS_Texture resources of one kind; the first draw also queues a fixed batch of texture
 * requests through LoadAllBasicTextures. Presets are loaded and saved at a path built from the
 * tissue name and an ID the user types.
 */
using UnityEngine;
using System;


using ALL;
using static ALL.GV;
using static ALL.HISTOLOGYS_lib;
using static ALL.TEXTURES_lib;
using static ALL.LABELS_lib;
using static ALL.TASK_lib;

/// <summary>
/// Expects GUI_CONTROLLER and GUI_TOOLS on the same GameObject. The private flags keep their values
/// between OnGUI passes, which is how interactions that span several frames are remembered, such as
/// an open texture picker or an armed dropper.
/// </summary>
public class GUI_HISTOLOGY : MonoBehaviour {

	public Texture2D papel;
	public Texture2D colorPicker;
	/// <summary>
	/// Read by the dropper checks in MakeCONTENTS. The default Color (all four channels 0) means
	/// "nothing picked yet", so a picked fully transparent black is never taken.
	/// </summary>
	public Color pickedColor;
	/// <summary>
	/// Written by Picar_Textura when a thumbnail is clicked, together with PickedTexture_texture.
	/// The caller copies both into the open slot in the same pass.
	/// </summary>
	public string PickedTexture_name;
	public Texture2D PickedTexture_texture;
	public float alpha_normal;
	
	/// <summary>
	/// Text typed into the ID field; it is appended to the tissue name to form the preset path for
	/// both Cargar and SAVE. Actualizar_GUI_del_Histology clears it on each selection change or
	/// APLICAR.
	/// </summary>
	public string Current_ID;

	
	/// <summary>
	/// A single scroll position is shared by every texture picker, so opening another slot's picker
	/// starts at the offset the last one was left at.
	/// </summary>
	public Vector2 scrollViewVector;

	private GUI_CONTROLLER CONTROLLER;
	private GUI_TOOLS TOOLS;
	private AccionActual ACT;
	private ViewMODE_Script viewMODE;
	private Deserializador_Script DESERIALIZER;
	/// <summary>
	/// Owns the selection index and applies a record to the scene. The record array itself is read
	/// as ALL.GV.HISTOLOGYS.GAME_HISTOLOGYS, a different object with the same name, which is why
	/// those reads are fully qualified.
	/// </summary>
	private HISTOLOGYS_Script HISTOLOGYS;
	private LABELS_Script LABELS;
	private PAGES_Script PAGES;
	private TEXTURES_Script TEXTURES;

	/// <summary>
	/// 1x1 swatch textures used as GUIStyle backgrounds. Each one mirrors one color field of the
	/// selected record: Ddefault_MainTex→_Superficie_NORMAL, Ddefault_BumpMap→_Trasero_NORMAL,
	/// Ddefault_MainTex_2→_Trasero_ColorTAC, Ddefault_MainTex_3→_Trasero_TAC,
	/// Ddefault_AlphaTxT→_MatCapOverlayColor, Dmatcap2→_MatCapColor.
	/// </summary>
	private Texture2D Ddefault_MainTex;
	private Texture2D Ddefault_BumpMap;
	private Texture2D Ddefault_MainTex_2;
	private Texture2D Ddefault_MainTex_3;
	private Texture2D Ddefault_AlphaTxT;
	private Texture2D Dmatcap2;

	/// <summary>
	/// Each flag arms one color slot to receive the next non-default pickedColor. The matching
	/// check in MakeCONTENTS clears the flag once the color has been consumed.
	/// </summary>
	private bool Matcap2_DropperON;
	private bool Matcap1_DropperON;
	private bool Matcap1_DropperON2;
	private bool Matcap1_DropperON3;
	private bool Matcap2_DropperON3;
	private bool Matcap1_DropperON4;

	/// <summary>
	/// Open state of the texture picker for each texture slot. It stays true across passes until a
	/// thumbnail is chosen for that slot or Cerrar closes all pickers.
	/// </summary>
	private bool Default_MainTx_ACTIVABLE;
	private bool Default_BumpMap_ACTIVABLE;
	private bool Default_AlphaTxT_ACTIVABLE;
	private bool Matcap2_ACTIVABLE;

	/// <summary>
	/// LoadAllBasicTextures sets this itself, so the batch is queued only once per instance of this
	/// component.
	/// </summary>
	private bool LOADALLBASICTEXTURES;
	/// <summary>
	/// SuperSaturation value seen on the previous pass. It starts at 0, so a nonzero value causes
	/// one reapply loop on the first draw.
	/// </summary>
	private float last_SuperSaturation;

	/// <summary>
	/// Window position and size. GUI.Window returns the rect after any drag, and it is stored back
	/// here so the window stays where the user moved it.
	/// </summary>
	public Rect HISTOLOGY_windowRectangle = new Rect(600,40,400,570);
	/// <summary>
	/// Unity identifies windows by this id, so it must be unique among the windows drawn in the
	/// same OnGUI.
	/// </summary>
	public int window_number = 14;
	
	/// <summary>
	/// Caches collaborators: two components on this GameObject, two on the main camera and five on
	/// scene objects found by name. GameObject.Find returns null for an unknown name and
	/// Camera.main is null without a tagged camera, so the chained GetComponent calls throw unless
	/// all of these exist when Awake runs.
	/// </summary>
	public void Awake()
	{
		CONTROLLER = (GUI_CONTROLLER)GetComponent(typeof(GUI_CONTROLLER));
		
		TOOLS = (GUI_TOOLS)GetComponent(typeof(GUI_TOOLS));
		
		ACT = (AccionActual)Camera.main.GetComponent(typeof(AccionActual));
		viewMODE = (ViewMODE_Script)Camera.main.GetComponent(typeof(ViewMODE_Script));
		DESERIALIZER = (Deserializador_Script)GameObject.Find("DESERIALIZADOR_prefab").GetComponent(typeof(Deserializador_Script));
		HISTOLOGYS = (HISTOLOGYS_Script)GameObject.Find("HISTOLOGYS_prefab").GetComponent(typeof(HISTOLOGYS_Script));
		LABELS = (LABELS_Script)GameObject.Find("LABELS_ITEMS_AVAILABLE_PREFAB").GetComponent(typeof(LABELS_Script));
		TEXTURES = (TEXTURES_Script)GameObject.Find("TEXTURES_ITEMS_AVAILABLE_prefab").GetComponent(typeof(TEXTURES_Script));
		PAGES = (PAGES_Script)GameObject.Find("CONTENEDOR_DE_PAGs").GetComponent(typeof(PAGES_Script));

		// The swatches must exist before MakeCONTENTS runs, since it uses them as style
		// backgrounds and writes pixels into them. They carry a record's colors only after
		// Actualizar_GUI_del_Histology or a dropper writes them.
		this.Ddefault_MainTex = new Texture2D(1, 1);
		this.Ddefault_BumpMap = new Texture2D(1, 1);
		this.Ddefault_MainTex_2 = new Texture2D(1, 1);
		this.Ddefault_MainTex_3 = new Texture2D(1, 1);
		this.Ddefault_AlphaTxT = new Texture2D(1, 1);
		this.Dmatcap2 = new Texture2D(1, 1);
	}
	
	/// <summary>
	/// Must be called during an OnGUI pass. The caption is set only when CONTROLLER.GUI_ATLAS is
	/// true; otherwise the window is drawn with an empty title.
	/// </summary>
	public void MakeHISTOLOGY_window(){
		GUI.skin = CONTROLLER.Skin;
		// A copy of the skin's box style, so the window frame uses the box look without changing
		// the shared style object.
		GUIStyle style = new GUIStyle(GUI.skin.GetStyle("box"));
		
		string localizedBUTTON_NAME;
		localizedBUTTON_NAME = string.Empty;
		if( CONTROLLER.GUI_ATLAS )
			localizedBUTTON_NAME = "Ajustes Histologicos";
		HISTOLOGY_windowRectangle = GUI.Window(window_number, HISTOLOGY_windowRectangle, Cargar_Histology_Window, localizedBUTTON_NAME, style);
    }
	
	/// <summary>
	/// Callback handed to GUI.Window. It ignores windowID and draws using the stored rectangle.
	/// </summary>
	public void Cargar_Histology_Window(int windowID)
	{
		MakeCONTENTS(HISTOLOGY_windowRectangle);
	}

	/// <summary>
	/// Draws all the controls and writes edits directly into the selected ATLAS_Histology, so the
	/// record changes the moment a control changes. Some actions reapply the record to the scene
	/// right away, and the GUI.changed check at the end reapplies once more. Positions are fixed
	/// pixel offsets inside a group that starts 25 px down, below the title bar.
	/// </summary>
	public void MakeCONTENTS(Rect WindowRect ){

		
		// The index is copied once per pass. The arrow buttons change HISTOLOGYS' index, but Hist
		// and this local keep pointing at the previous record until the next pass.
		int Current_INT_selected_histology =HISTOLOGYS.Current_INT_selected_histology;
		ATLAS_Histology Hist = ALL.GV.HISTOLOGYS.GAME_HISTOLOGYS[Current_INT_selected_histology];

		// On the first draw this queues the shared texture batch; the guard flag is set inside the
		// callee.
		if( !LOADALLBASICTEXTURES ){
			LoadAllBasicTextures();
		}
		
		GUI.BeginGroup(new Rect(0, 25, 800, 800)); 
		GUI.Box(new Rect(15,0,170,25), Hist.Tejido.ToString() );
		// The arrows step the selection by one and stop at 0 and Length-1. For example, with 5
		// records at index 4, '>' does nothing, and at index 0, '<' does nothing. A successful
		// step refreshes the swatches for the new record.
		if ( GUI.Button(new Rect(0, 0, 20, 25), "<") ) {
			if ( Current_INT_selected_histology > 0 ){
				HISTOLOGYS.Current_INT_selected_histology--;
				Actualizar_GUI_del_Histology();
			}
		}
		if ( GUI.Button(new Rect(180, 0, 20, 25),">") ) {
			if ( Current_INT_selected_histology < ALL.GV.HISTOLOGYS.GAME_HISTOLOGYS.Length - 1 ){
				HISTOLOGYS.Current_INT_selected_histology++;
				Actualizar_GUI_del_Histology();
			}
		}
		
		// The shader choice is stored on the record as a name string and takes effect when the
		// record is next applied. The button click sets GUI.changed, so the check at the end of
		// this method applies it.
		if ( GUI.Button(new Rect(5, 35, 90, 20), "FLAT COLOR") ) { Hist._Shader = "Custom/MSMESHv2/PLANO-A"; }
        if ( GUI.Button(new Rect(105, 35, 90, 20), "TEXTURE LIT") ) { Hist._Shader = ALL.GV.SHADERs.shader_MS_Surf_CullBack.ToString(); }


		// Swatch styles: each uses one 1x1 texture as its background, so a button drawn with it
		// shows the current color of its slot, stretched over the whole rect.
		GUIStyle Dadefaultcolor = new GUIStyle();
		Dadefaultcolor.normal.textColor = new Color(1,1,1);
		Dadefaultcolor.normal.background = Ddefault_MainTex;
		Dadefaultcolor.fontSize = 10;
		Dadefaultcolor.alignment = TextAnchor.MiddleCenter;
		
		GUIStyle reflectioncolor = new GUIStyle();
		reflectioncolor.normal.textColor = new Color(1,1,1);
		reflectioncolor.normal.background = Ddefault_BumpMap;
		reflectioncolor.fontSize = 10;
		reflectioncolor.alignment = TextAnchor.MiddleCenter;
		
		GUIStyle matcap1color = new GUIStyle();
		matcap1color.normal.textColor = new Color(1,1,1);
		matcap1color.normal.background = Ddefault_MainTex_2;
		matcap1color.fontSize = 10;
		matcap1color.alignment = TextAnchor.MiddleCenter;
		
		GUIStyle matcap1colorOverlay = new GUIStyle();
		matcap1colorOverlay.normal.textColor = new Color(1,1,1);
		matcap1colorOverlay.normal.background = Ddefault_MainTex_3;
		matcap1colorOverlay.fontSize = 10;
		matcap1colorOverlay.alignment = TextAnchor.MiddleCenter;
		
		GUIStyle matcap2color = new GUIStyle();
		matcap2color.normal.textColor = new Color(1,1,1);
		matcap2color.normal.background = Ddefault_AlphaTxT;
		matcap2color.fontSize = 10;
		matcap2color.alignment = TextAnchor.MiddleCenter;
		
		GUIStyle Matcap1_button_style = new GUIStyle();
		Matcap1_button_style.normal.textColor = new Color(1,1,1);
		Matcap1_button_style.normal.background = Dmatcap2;
		Matcap1_button_style.fontSize = 10;
		Matcap1_button_style.alignment = TextAnchor.MiddleCenter;
		
		// These labelled swatch buttons are display only; their click result is discarded.
		GUI.Button (new Rect(0,64,100,17), "COLORs", Dadefaultcolor);
		GUI.Button (new Rect(0,89,100,17), "TRASERO", reflectioncolor);
		GUI.Button (new Rect(0,114,100,17), "MATCAP COLOR", matcap1color);
		GUI.Button (new Rect(0,139,100,17), "TRASERO TAC", matcap1colorOverlay);
		
		// APLICAR copies the current color from the main stage's ACT into the paired field.
		// Actualizar_GUI_del_Histology then refreshes all six swatches and reapplies the record.
		// Rows map COLORs→_Superficie_NORMAL, TRASERO→_Trasero_NORMAL, MATCAP
		// COLOR→_Trasero_ColorTAC and TRASERO TAC→_Trasero_TAC.
		if ( GUI.Button (new Rect(100,64,100,17), "APLICAR") ) {
			Hist._Superficie_NORMAL = ALL.GV.STAGEs.main.ACT.CurrentColor;
			Actualizar_GUI_del_Histology();
		}
		if ( GUI.Button (new Rect(100,89,100,17), "APLICAR") ) {
			Hist._Trasero_NORMAL = ALL.GV.STAGEs.main.ACT.CurrentColor;
			Actualizar_GUI_del_Histology();
		}
		if ( GUI.Button (new Rect(100,114,100,17), "APLICAR") ) {
			Hist._Trasero_ColorTAC = ALL.GV.STAGEs.main.ACT.CurrentColor;
			Actualizar_GUI_del_Histology();
		}
		if ( GUI.Button (new Rect(100,139,100,17), "APLICAR") ) {
			Hist._Trasero_TAC = ALL.GV.STAGEs.main.ACT.CurrentColor;
			Actualizar_GUI_del_Histology();
		}
		
		// The two matcap rows near the bottom follow the same swatch-plus-APLICAR pattern for
		// _MatCapOverlayColor and _MatCapColor.
		GUI.Button (new Rect(5,365,40,17), "MATCAP2", matcap2color);
		if ( GUI.Button (new Rect(45,365,50,17), "APLICAR") ) {
			Hist._MatCapOverlayColor = ALL.GV.STAGEs.main.ACT.CurrentColor;
			Actualizar_GUI_del_Histology();
		}
		
		GUI.Button (new Rect(5,385,40,17), "MATCAP02", Matcap1_button_style);
		if ( GUI.Button (new Rect(45,385,50,17), "APLICAR") ) {
			Hist._MatCapColor = ALL.GV.STAGEs.main.ACT.CurrentColor;
			Actualizar_GUI_del_Histology();
		}

		// Nuno is the default Color with all channels 0, used as the "no pick" sentinel.
		// pickedColor is not reset in this method, so if several dropper flags are armed at once,
		// all of them take the same color in this pass.
		Color Nuno = new Color();
		// A dropper writes only its own field and its own swatch pixel, then calls Apply so the
		// swatch shows the new color. It does not resync the other swatches.
		if ( Matcap2_DropperON ){
			if ( pickedColor != Nuno ){
				Matcap2_DropperON = false;
				Hist._Superficie_NORMAL = pickedColor;					
				Ddefault_MainTex.SetPixel(0, 0, pickedColor);
				Ddefault_MainTex.Apply();
			}
		}
		if ( Matcap1_DropperON ){
			if ( pickedColor != Nuno ){
				Matcap1_DropperON = false;
				Hist._Trasero_NORMAL = pickedColor;
				Ddefault_BumpMap.SetPixel(0, 0, pickedColor);
				Ddefault_BumpMap.Apply();
			}
		}
		if ( Matcap1_DropperON2 ){
			if ( pickedColor != Nuno ){
				Matcap1_DropperON2 = false;
				Hist._Trasero_ColorTAC = pickedColor;				
				Ddefault_MainTex_2.SetPixel(0, 0, pickedColor);
				Ddefault_MainTex_2.Apply();
			}
		}
		if ( Matcap1_DropperON3 ){
			if ( pickedColor != Nuno ){
				Matcap1_DropperON3 = false;
				Hist._Trasero_TAC = pickedColor;	
				Ddefault_MainTex_3.SetPixel(0, 0, pickedColor);
				Ddefault_MainTex_3.Apply();
			}
		}
		if ( Matcap2_DropperON3 ){
			if ( pickedColor != Nuno ){
				Matcap2_DropperON3 = false;
				Hist._MatCapOverlayColor = pickedColor;
				Ddefault_AlphaTxT.SetPixel(0, 0, pickedColor);
				Ddefault_AlphaTxT.Apply();
			}
		}
		if ( Matcap1_DropperON4 ){
			if ( pickedColor != Nuno ){
				Matcap1_DropperON4 = false;
				Hist._MatCapColor = pickedColor;
				Dmatcap2.SetPixel(0, 0, pickedColor);
				Dmatcap2.Apply();
			}
		}
		// The big previews show each slot's current texture. Clicking one arms that slot's picker,
		// which stays open across passes until a pick or Cerrar.
		if ( GUI.Button (new Rect(0,165,60,90), Hist.Default_MainTex, "COLOR_PREVIEW__BIG") ) {Default_MainTx_ACTIVABLE = true;}				
		if (GUI.Button (new Rect(60,165,60,90), Hist.Default_BumpMap, "COLOR_PREVIEW__BIG") ) {Default_BumpMap_ACTIVABLE = true;}					
		if (GUI.Button (new Rect(120,165,60,90), Hist.Default_AlphaTxT, "COLOR_PREVIEW__BIG") ) {Default_AlphaTxT_ACTIVABLE = true;}					
		
		if ( Default_MainTx_ACTIVABLE  ){
			// Picar_Textura returns true only in the pass where a thumbnail is clicked. The picked
			// name and texture are then copied into the slot, and the record is reapplied so the
			// new texture shows.
			if ( Picar_Textura(new Rect(210,0,120,390),TextureTipe.Default_MainTex) ){
				Default_MainTx_ACTIVABLE  = false;
				Hist.Default_MainTex_NAME = PickedTexture_name;
				Hist.Default_MainTex = PickedTexture_texture; Aplicar_cambios_de_Histologia();
			}
		}
		
		
		if ( Default_BumpMap_ACTIVABLE  ){
			if ( Picar_Textura(new Rect(210,0,120,390),TextureTipe.Default_BumpMap) ){
				Default_BumpMap_ACTIVABLE  = false;
				Hist.Default_BumpMap_NAME = PickedTexture_name;
				Hist.Default_BumpMap = PickedTexture_texture; Aplicar_cambios_de_Histologia();
			}
		}
		
		if ( Default_AlphaTxT_ACTIVABLE  ){
			if ( Picar_Textura(new Rect(210,0,120,390),TextureTipe.Default_AlphaTxT) ){
				Default_AlphaTxT_ACTIVABLE  = false;
				Hist.Default_AlphaTxT_NAME = PickedTexture_name;
				Hist.Default_AlphaTxT = PickedTexture_texture; Aplicar_cambios_de_Histologia();
			}
		}
		
		
		// Tiling values are shown rounded to whole numbers and parsed back on every pass. A stored
		// 1.4 therefore displays as "1" and is written back as 1 on the first draw. Text that does
		// not parse as an int, such as "" or "2.5", leaves the value as it was, and the field
		// shows that value again on the next pass.
		Hist.Default_MainTex_uv.x             = ParseUV(GUI.TextField(new Rect(  0, 270, 30, 15), Mathf.RoundToInt(Hist.Default_MainTex_uv.x  ).ToString() ), Hist.Default_MainTex_uv.x);
		Hist.Default_MainTex_uv.y             = ParseUV(GUI.TextField(new Rect( 30, 270, 30, 15), Mathf.RoundToInt(Hist.Default_MainTex_uv.y  ).ToString() ), Hist.Default_MainTex_uv.y);

		Hist.Default_BumpMap_uv.x             = ParseUV(GUI.TextField(new Rect( 60, 270, 30, 15), Mathf.RoundToInt(Hist.Default_BumpMap_uv.x  ).ToString() ), Hist.Default_BumpMap_uv.x);
		Hist.Default_BumpMap_uv.y             = ParseUV(GUI.TextField(new Rect( 90, 270, 30, 15), Mathf.RoundToInt(Hist.Default_BumpMap_uv.y  ).ToString() ), Hist.Default_BumpMap_uv.y);
		
		Hist.Default_AlphaTxT_uv.x            = ParseUV(GUI.TextField(new Rect(120, 270, 30, 15), Mathf.RoundToInt(Hist.Default_AlphaTxT_uv.x  ).ToString() ), Hist.Default_AlphaTxT_uv.x);
		Hist.Default_AlphaTxT_uv.y            = ParseUV(GUI.TextField(new Rect(150, 270, 30, 15), Mathf.RoundToInt(Hist.Default_AlphaTxT_uv.y  ).ToString() ), Hist.Default_AlphaTxT_uv.y);
		
			
		// The MatCap2 slot uses the same preview, arm and pick flow as the three texture slots
		// above.
		if ( GUI.Button (new Rect(5,290,95,75),Hist.MatCap2,"COLOR_PREVIEW__BIG") ) {Matcap2_ACTIVABLE = true;}
		if ( Matcap2_ACTIVABLE ){
			if (Picar_Textura(new Rect(210,0,120,390),TextureTipe.MatCap2 )){
				Matcap2_ACTIVABLE = false;
				Hist._MatCap2_NAME = PickedTexture_name;
				Hist.MatCap2 = PickedTexture_texture; Aplicar_cambios_de_Histologia();
			}
		}
		
		
		// Sliders write straight into the record each pass; the min and max arguments set the
		// range the user can drag over, for example 0 to 5 for saturation and -2 to 2 for
		// reflection strength.
		GUIStyle AlphaLABELStyle = new GUIStyle();
		AlphaLABELStyle.fontSize = 9;
		
		GUI.Label(new Rect(105, 292, 95, 15),"POTENCIA REFLECTIONS", AlphaLABELStyle);
		Hist._Potencia_reflections = GUI.HorizontalSlider (new Rect(105,296,90,15), Hist._Potencia_reflections, -2.0f, 2.0f);
		
		GUI.Label(new Rect(105, 308, 95, 15), "BRILLO",AlphaLABELStyle);
		Hist._Brillo = GUI.HorizontalSlider (new Rect(105,312,90,15), Hist._Brillo, -1.0f, 1.0f);
			
		GUI.Label(new Rect(105, 324, 95, 15), "CONTRASTE",AlphaLABELStyle);
		Hist._Contraste = GUI.HorizontalSlider (new Rect(105,328,90,15), Hist._Contraste, 0.0f, 2.0f);
						
		GUI.Label(new Rect(105, 340, 95, 15), "SATURACION",AlphaLABELStyle);
		Hist._Saturacion = GUI.HorizontalSlider (new Rect(105,344,90,15), Hist._Saturacion, 0.0f, 5.0f);									
		
		GUI.Label(new Rect(105, 356, 95, 15), "ESPECULARIDAD",AlphaLABELStyle);
		Hist._Specular = GUI.HorizontalSlider (new Rect(105,360,90,15), Hist._Specular, 0.0f, 4.0f);
		
		GUI.Label(new Rect(105, 372, 95, 15), "GLOSS",AlphaLABELStyle);
		Hist._Gloss = GUI.HorizontalSlider (new Rect(105,376,90,15), Hist._Gloss, 0.0f, 4.0f);								
					
		GUI.Label(new Rect(105, 388, 95, 15), "ALPHA", AlphaLABELStyle);
		Hist._Alpha = GUI.HorizontalSlider (new Rect(105,392,90,15), Hist._Alpha, -1.0f, 1.0f);
		

		GUI.Label(new Rect(20,415,120,25) , Hist.ToString());
		// This typed ID is joined to the tissue name for both the load and save paths below.
		Current_ID = GUI.TextField(new Rect(20,435,120,25), Current_ID); // TYPE ID PROMPTING
		
		// The load path is the base folder, the tissue name, "_" and the typed ID; for example,
		// tissue X with ID 7 gives "/FEED/FEED_HISTOLOGY/X_7". The selected index goes with the
		// request so the loaded data reaches this record.
		if ( GUI.Button(new Rect(140,435,55,25),"Cargar") ){						
			string urlBASE = "/FEED/FEED_HISTOLOGY/";			
			Cargar_Preset_de_Histologia( urlBASE + Hist.Tejido.ToString() + "_" + Current_ID, Current_INT_selected_histology);			
		}
		
		// SAVE builds the same path as Cargar, and Guardar_Preset_de_Histologia stores it as the
		// record's ID before saving.
		if ( GUI.Button(new Rect(140,470,55,25),"SAVE") ){
			Guardar_Preset_de_Histologia( "/FEED/FEED_HISTOLOGY/" + Hist.Tejido.ToString() + "_" + Current_ID );
		}		

		GUI.EndGroup();
		
		// GUI.changed covers every control drawn in this pass, including button clicks, sliders
		// and the UV and ID text fields, so typing an ID also reapplies the record. It uses the
		// index copied at the start of the pass.
		if (GUI.changed){
			HISTOLOGYS.APLICAR_HISTOLOGIA_A_TODOS( Current_INT_selected_histology );
		}
		
		// When the shared SuperSaturation value changes, this loop reapplies the histologies
		// within its range. last_SuperSaturation is updated afterwards, so the loop runs once per
		// change rather than on every pass.
		if ( last_SuperSaturation != HISTOLOGYS.SuperSaturation ){
				for (  int i = 0; i < ALL.GV.HISTOLOGYS.GAME_HISTOLOGYS.Length-1 ;i++){							
					
					HISTOLOGYS.APLICAR_HISTOLOGIA_A_TODOS( i );
				}	
		}
		last_SuperSaturation = HISTOLOGYS.SuperSaturation;
	}
	
	/// <summary>
	/// Returns the parsed integer as a float, or current when parsing fails. For example, "3" gives
	/// 3f, "-2" gives -2f, and "a" or a value beyond the int range gives current back. Decimal text
	/// such as "1.5" is rejected, so tiling edits through the UI are always whole numbers.
	/// </summary>
	private static float ParseUV(string text, float current){
		int value;
		if ( int.TryParse(text, out value) )
			return value;
		return current;
	}
	
	
	/// <summary>
	/// Queues an asynchronous preset load. A one-item MultiTASK tracks it, and the selected index
	/// travels as the only string parameter so the LOAD_HISTOLOGY handler can locate the record.
	/// This method does not wait for the result or change the record itself.
	/// </summary>
	public void Cargar_Preset_de_Histologia(string Path_del_archivo_online,int Current_INT_selected_histology){
		
		// A random suffix gives each load its own task label, so repeated loads do not share one.
		string localizedLABEL = "Cargar_Preset_de_Histologia" + UnityEngine.Random.value;
		MultiTASK multiTASK = ALL.GV.TASKS.Add(new MultiTASK(localizedLABEL,1)); 
		TASK_ITEM task = multiTASK.Add_ITEM(new TASK_ITEM("ETC",Path_del_archivo_online));			
		
		string[] PARAMS = new String[1]{Current_INT_selected_histology.ToString()};
		
		GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,Path_del_archivo_online,PARAMS, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_HISTOLOGY);

	}
	
	/// <summary>
	/// Saves the record at HISTOLOGYS' current index, whatever it is at call time. The ID argument
	/// replaces the record's ID before the save call, so the record keeps that new ID afterwards.
	/// </summary>
	public void Guardar_Preset_de_Histologia(string ID){
		
		ATLAS_Histology ItemHistology = ALL.GV.HISTOLOGYS.GAME_HISTOLOGYS[HISTOLOGYS.Current_INT_selected_histology];
		ItemHistology.SetID(ID);
		HISTOLOGYS.Guardar_HISTOLOGIA(ItemHistology);			
	}
	
	/// <summary>
	/// Reapplies the selected record to the scene. Used after a texture slot changes, because
	/// texture picks do not go through Actualizar_GUI_del_Histology.
	/// </summary>
	public void Aplicar_cambios_de_Histologia(){
		
		HISTOLOGYS.APLICAR_HISTOLOGIA_A_TODOS(HISTOLOGYS.Current_INT_selected_histology);
	}

	
	/// <summary>
	/// Resyncs the panel to the selected record: clears the typed ID, copies six colors into the
	/// swatch pixels, uploads them, and then reapplies the record.
	/// </summary>
	public void Actualizar_GUI_del_Histology(){
		Current_ID= string.Empty;
		int Current_INT_selected_histology = HISTOLOGYS.Current_INT_selected_histology;
		ATLAS_Histology ItemHistology = ALL.GV.HISTOLOGYS.GAME_HISTOLOGYS[Current_INT_selected_histology];
		Ddefault_MainTex.SetPixel(0, 0, ItemHistology._Superficie_NORMAL);
		Ddefault_BumpMap.SetPixel(0, 0, ItemHistology._Trasero_NORMAL);
		Ddefault_MainTex_2.SetPixel(0, 0, ItemHistology._Trasero_ColorTAC);
		Ddefault_MainTex_3.SetPixel(0, 0, ItemHistology._Trasero_TAC);
		Ddefault_AlphaTxT.SetPixel(0, 0, ItemHistology._MatCapOverlayColor);
		Dmatcap2.SetPixel(0, 0, ItemHistology._MatCapColor);

		// SetPixel changes only the CPU-side copy. Without these Apply calls the swatches would
		// keep showing their old colors.
		Ddefault_MainTex.Apply();
		Ddefault_BumpMap.Apply();
		Ddefault_MainTex_2.Apply();
		Ddefault_MainTex_3.Apply();
		Ddefault_AlphaTxT.Apply();
		Dmatcap2.Apply();
		HISTOLOGYS.APLICAR_HISTOLOGIA_A_TODOS(Current_INT_selected_histology);		
		}
	
	/// <summary>
	/// Draws a scrollable column of thumbnails for loaded textures whose textureTipe matches
	/// tipo_buscado, with a Cerrar button at the end. It returns true only in the pass where a
	/// thumbnail was clicked. Both loops stop at the first null or NULL-marked entry, so matching
	/// textures after such an entry are not listed.
	/// </summary>
	private bool Picar_Textura(Rect ScrollView_Rect, TextureTipe tipo_buscado){
		bool escogio = false;
		
		string vk  = string.Empty;		
		
		// Starts at 1 to reserve a row for the Cerrar button.
		int total_count=1;
		
		int max_column=0;		
	
		GUI.Box(ScrollView_Rect, string.Empty);
		
		// First pass only counts matching textures, so the scroll content can be sized before any
		// buttons are drawn.
		for (int i = 0; i < ALL.GV.RESOURCES.Resources_ARRAY.objs.Length; i++) {
			
			if (ALL.GV.RESOURCES.Resources_ARRAY.objs[i] == null){
				break;
			}
			
			if ( ALL.GV.RESOURCES.Resources_ARRAY.objs[i].NULL ){
				break;
			}
			
			if (ALL.GV.RESOURCES.Resources_ARRAY.objs[i].type != typeof(ATLAS_Texture)){
				continue;
			}
			
			ATLAS_Texture _texture = (ATLAS_Texture)ALL.GV.RESOURCES.Resources_ARRAY.objs[i];
			if(_texture.textureTipe != tipo_buscado)
				continue;
							
			total_count++;
		}
		
		// Both offsets stay 0, so each row sits 100 px below the previous one. Content height is
		// total_count*100+5: with 3 matches total_count is 4 and the height is 405, which fits
		// buttons at y 5, 105, 205 and 305, each 95 px tall.
		int extra_width_index = 0;
		int last_extra_right_px = 0;
		scrollViewVector = GUI.BeginScrollView(ScrollView_Rect, scrollViewVector, new Rect(0, 0, 100, (total_count + extra_width_index) * 100 + 5));
		
		// Second pass repeats the same filters in the same order, so the rows drawn match the
		// count from the first pass.
		for(int i = 0 ; i <  ALL.GV.RESOURCES.Resources_ARRAY.objs.Length; i++) {
			if (ALL.GV.RESOURCES.Resources_ARRAY.objs[i] == null){
				break;
			}
			if ( ALL.GV.RESOURCES.Resources_ARRAY.objs[i].NULL ){
				break;
			}
			if (ALL.GV.RESOURCES.Resources_ARRAY.objs[i].type != typeof(ATLAS_Texture)){
				continue;
			}
						
			ATLAS_Texture _texture = (ATLAS_Texture)ALL.GV.RESOURCES.Resources_ARRAY.objs[i];
			vk = _texture.ToString();	
			Texture2D k = _texture.texture;
			TextureTipe texType = _texture.textureTipe;
			
			if(texType != tipo_buscado)
				continue;
			
			// max_column counts the matches drawn so far, so it also serves as the row index.
			if(GUI.Button(new Rect(5 , 5 + (last_extra_right_px) + (100 * (max_column+extra_width_index)), 95, 95), k)) {
				PickedTexture_name  = vk;
				PickedTexture_texture = k;
				escogio = true;						
				// This reapply runs before the caller stores the picked texture. The caller's
				// Aplicar_cambios_de_Histologia then applies the record again with the new
				// texture.
				this.HISTOLOGYS.APLICAR_HISTOLOGIA_A_TODOS( HISTOLOGYS.Current_INT_selected_histology );
			}
			
			max_column++;
		}
		
		// Cerrar closes every texture picker, not only the one for tipo_buscado, and reports no
		// pick.
		if(GUI.Button(new Rect(5 , 5 + (last_extra_right_px) + (100 * (max_column+extra_width_index)), 95, 95), "Cerrar")) {
			Default_MainTx_ACTIVABLE=false;
			Default_BumpMap_ACTIVABLE=false;
			Default_AlphaTxT_ACTIVABLE=false;
			Matcap2_ACTIVABLE=false;
			
			escogio = false;						
		}			
		max_column++;
		
		GUI.EndScrollView();
		
		return escogio;
	}

	/// <summary>
	/// Queues a fixed list of histology textures under one MultiTASK, each fetched or downloaded
	/// through Buscar_RECURSO_O_DESCARGAR with LOAD_TEXTURE. Every request passes the same metadata
	/// file name as its only parameter. The method returns as soon as the requests are queued; a
	/// picker lists only the textures already present in Resources_ARRAY.
	/// </summary>
	public void LoadAllBasicTextures() {

		
		// The flag is set first, so even if a later line throws, MakeCONTENTS will not queue the
		// batch again.
		LOADALLBASICTEXTURES = true;

		// The label includes the task index at call time, which sets this group's label apart from
		// other groups.
		string localizedLABEL = "LoadAllBasicTextures" + ALL.GV.TASKS.MultiTASKS_index;
			
		MultiTASK multiTASK = ALL.GV.TASKS.Add(new MultiTASK(localizedLABEL,1));
		

		TASK_ITEM task;
            
		// Each item is named with multiTASK.Count as read before Add_ITEM runs, so names follow
		// the group's count as items are added. The "" + prefix leaves the metadata name
		// unchanged.
		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_MainTex_NAME_30.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_MainTex_NAME_30.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_TAC.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_TAC.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/MatCap_03.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/MatCap_03.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_AlphaTxT_55.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_AlphaTxT_55.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/MatCap_02.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/MatCap_02.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_NORMAL.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_NORMAL.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_ColorTAC.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_ColorTAC.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_BumpMap_NAME.jpg"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_BumpMap_NAME.jpg",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_BumpMap2_NAME02.jpg"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_BumpMap2_NAME02.jpg",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_ColorTAC_ALPHA.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_ColorTAC_ALPHA.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Ends01d.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Ends01d.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_TAC_ALPHA.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_TAC_ALPHA.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/T3400018.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/T3400018.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_AlphaTxT.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_AlphaTxT.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Feathers.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Feathers.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_BumpMap.jpg"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_BumpMap.jpg",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Skin4b.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Skin4b.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		// Each pair repeats the same path in the task item and in the request; both strings have
		// to be edited together to keep them in step.
		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/rkdtdgjhgAlpha01.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/rkdtdgjhgAlpha01.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/VininLayer2.jpg"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/VininLayer2.jpg",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/VininLayer1.jpg"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/VininLayer1.jpg",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_NORMAL_ALPHA.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_NORMAL_ALPHA.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/bradMATCAP.jpg"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/bradMATCAP.jpg",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/MatCap_01.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/MatCap_01.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/T3400016.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/T3400016.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_MainTex_NAME_29.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_MainTex_NAME_29.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_AlphaTxT_56.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_AlphaTxT_56.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_MainTex_NAME_236.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_MainTex_NAME_236.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_BumpMap2_NAME.jpg"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_BumpMap2_NAME.jpg",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_TAC_ALPHA_2.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_TAC_ALPHA_2.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/B4.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/B4.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/T3400012.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/T3400012.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_MainTex.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_MainTex.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Skin4.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Skin4.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_MainTex_NAME_18.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Default_MainTex_NAME_18.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_NORMAL_ALPHA.jpg"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Trasero_NORMAL_ALPHA.jpg",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Textura_de_videos_HD_brillante.jpg"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Textura_de_videos_HD_brillante.jpg",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Synt1.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Synt1.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Background.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Background.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            

		// To add another texture, add one more Add_ITEM and Buscar pair like this one. It appears
		// in a picker only if its resource entry has type ATLAS_Texture and the textureTipe of
		// that slot.
		task = multiTASK.Add_ITEM(new TASK_ITEM(multiTASK.Count.ToString() ,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Foam.png"));            
		ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(task,"/PHOTOSESSION/WEB - Android/_appRESOURCE/ANDROID-CLOUD/FEED/FEED_HISTOLOGY/Foam.png",new string[]{"" + "_meta_data_HistologyTEXLib.xml"}, ALL.ENLACER_lib.ATLAS_Instruction.LOAD_TEXTURE);            
	}
}
