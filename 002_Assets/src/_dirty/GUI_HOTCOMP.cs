/*
 * Draws a side panel of saved "hot" compositions: a button copies the current stage into a new
 * slot, each slot shows a preview button that loads that composition, and a trash toggle switches
 * clicks into deletion mode. Awake must run before drawing, since it finds the controller, page
 * and comp scripts and creates the 50-slot page and drag helper. MakeCONTENTS lays out the
 * scrollable area and hands Make_DragableArea to the controller as its draw callback. Adding a
 * comp shifts every slot down one place and saves the page after the copy finishes; deleting also
 * saves it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ALL;
using static ALL.PAGES_lib;


public class GUI_HOTCOMP : MonoBehaviour {
	
	public ATLAS_Pag hotcompsPag;
	public bool expanded;
	public int compSize;
	
	public Texture2D TXT_CopyStage;
	public DragHelper DH_hotcomps;
	public Texture2D TX_HotComp;
	public bool deletion;	
	
	
	
	/// <summary>
	/// Cached references and limits; MAX_HOTCOMPS (20, set in the constructor) is checked only when
	/// deciding whether the copy button is offered.
	/// </summary>
	struct GUI_HOTCOMP_VarsStruct{
		public GUI_CONTROLLER GUI_CONTROLLER_Script;
		public bool entrado;
		public GUIStyle UTFboldstyle;
		public SystemLanguage SYSPRE;
		public GUIContent DragHandleContent;
		public PAGES_Script PAGES_Script;
		public COMPS_Script COMPS_Script;
		public int MAX_HOTCOMPS;
	}
	GUI_HOTCOMP_VarsStruct GUI_HOTCOMP_Vars = new GUI_HOTCOMP_VarsStruct();
	
	
	public GUI_HOTCOMP(){
		compSize = 32;
		
		GUI_HOTCOMP_Vars.MAX_HOTCOMPS = 20;
	}
	
	public void Awake(){
		GUI_HOTCOMP_Vars.GUI_CONTROLLER_Script = gameObject.GetComponent(typeof(GUI_CONTROLLER)) as GUI_CONTROLLER;
		GUI_HOTCOMP_Vars.PAGES_Script = (PAGES_Script) GameObject.Find("Paginas").GetComponent(typeof(PAGES_Script));
		GUI_HOTCOMP_Vars.COMPS_Script = (COMPS_Script) GameObject.Find("CORE").GetComponent(typeof(COMPS_Script));
		hotcompsPag = new ATLAS_Pag();
		hotcompsPag.contenedores = new ATLAS_CompContainer[50];
		DH_hotcomps = new DragHelper();
	}
	
	
	public void  MakeCONTENTS ( Rect WindowRect  ){
		if(hotcompsPag.contenedores_COUNT > 0) {
			// Inner content height is one 37-pixel row (compSize 32 plus a 5 gap) per comp, so 4
			// comps give 148.
			DH_hotcomps.RECT_EXT = new Rect (10, 40, WindowRect.width + 20 , WindowRect.height - 40);
			DH_hotcomps.RECT_int = new Rect (0, 0, WindowRect.width, hotcompsPag.contenedores_COUNT * (compSize + 5) );
			
			// Screen-space region for drag input: the window position plus the outer offset,
			// narrowed by 20 pixels.
			DH_hotcomps.RECT_ACTIVE = new Rect (
				WindowRect.x + DH_hotcomps.RECT_EXT.x, WindowRect.y + DH_hotcomps.RECT_EXT.y,
				DH_hotcomps.RECT_EXT.width - 20 , DH_hotcomps.RECT_EXT.height );
			
			DH_hotcomps.FxH = Make_DragableArea;
			GUI_HOTCOMP_Vars.GUI_CONTROLLER_Script.DraggableScrollView(DH_hotcomps);
		}
		
		if(!GV.STAGEs.main.ACT.LAST.creando_composicion) {
			if(GV.STAGEs.main.StageType == ATLAS_StageTypes.page || GV.STAGEs.main.StageType == ATLAS_StageTypes.slide || GV.STAGEs.main.StageType == ATLAS_StageTypes.scene) {
				if(!GV.STAGEs.main.anticopy) {
					
					if(hotcompsPag.contenedores_COUNT < GUI_HOTCOMP_Vars.MAX_HOTCOMPS) {
						
						//ponemos por defecto la miniatura a copiar
						if(hotcompsPag.contenedores_COUNT == 0) {
							// With no comps yet, the copy button sits where the first row would
							// be; otherwise it moves to the header strip.
							if(GUI.Button(new Rect (10 , 40, (float) compSize, (float) compSize), TXT_CopyStage )) {StartCoroutine(AddHotComp());}
						} else {
							if (GUI.Button(new Rect (20 , 0, 40, 40), TXT_CopyStage , GUI_HOTCOMP_Vars.GUI_CONTROLLER_Script.TransparentBut))
							{StartCoroutine(AddHotComp());}
						}
						
						
					} else {
						// At the limit this shows a "20/20" label and its click is ignored.
						GUI.Button(new Rect (20 , 0, 40, 40), GUI_HOTCOMP_Vars.MAX_HOTCOMPS + "/" + GUI_HOTCOMP_Vars.MAX_HOTCOMPS);
					}
				}
			}
		}
		
		if (hotcompsPag.contenedores_COUNT > 0 ) {
			// Flips deletion mode; the next click on a preview then deletes that comp instead of
			// loading it.
			if(GUI.Button(new Rect (60 , 0, 40, 40) , GUI_HOTCOMP_Vars.GUI_CONTROLLER_Script.GG.gui_trash ,GUI_HOTCOMP_Vars.GUI_CONTROLLER_Script.TransparentBut )) {deletion = !deletion;}
		}
	}			
	
	public void Make_DragableArea(System.EventArgs e){
		int value;
		// Walks from the last slot down, placing slot i at y = i * 37, so slot 3 is at y = 111.
		for(value = (hotcompsPag.contenedores_COUNT-1); value >= 0; value--) {
			if(hotcompsPag.contenedores[value] != null) {
				if(!hotcompsPag.contenedores[value].NULL) {
					if(hotcompsPag.contenedores[value].comp != null) { 
						// A click that ends a drag (LAST_dragging) is ignored so that scrolling
						// never loads or deletes.
						if(GUI.Button(new Rect (0 , ((value) * (compSize + 5)), compSize, compSize ) , hotcompsPag.contenedores[value].comp.preview_IMG )) {if(DH_hotcomps.LAST_dragging){} else {
								if(deletion) {
									DeleteHotComp(hotcompsPag.contenedores[value]);
									// Deletion mode ends after one deletion.
									deletion = false;
								} else { 
									expanded = false;
									StartCoroutine(GUI_HOTCOMP_Vars.COMPS_Script.Cargar_Composicion(hotcompsPag.contenedores[value].comp, Func.Decompress("eJz7//9_BiYGBgYgBgEg4yKQcQHI4OZmYEcVBAsyIIEEBiAjFHYDRVFUgEkQC0kIzIDoBwl5wHkQASQPIgBkFKBoAg"), string.Empty, AfterLoad.doc_load));
								}
							}
						}
						if(hotcompsPag.contenedores[value].comp.TimeLined) {
							GUI.DrawTexture(new Rect( 0 , (value) * (compSize + 5), 32, 32 ) , GUI_HOTCOMP_Vars.GUI_CONTROLLER_Script.GUI_INFORMACION_Script.gui_timeline ,ScaleMode. ScaleToFit , true , 1f );
						}
						if(deletion) {
							// Overlays the trash icon on every preview while deletion mode is on.
							GUI.Button(new Rect(0, (value) * (compSize + 5), compSize, compSize), GUI_HOTCOMP_Vars.GUI_CONTROLLER_Script.GG.gui_trash, GUI_HOTCOMP_Vars.GUI_CONTROLLER_Script.TransparentBut);}
					}  }
			}
		} 
	}
	
	public System.Collections.IEnumerator  AddHotComp (){
		// GRAPHITE_image stages are copied without first shifting slots.
		if(GV.STAGEs.main.StageType != ATLAS_StageTypes.GRAPHITE_image) {MoveCompsToCreateSlot();}
		yield return StartCoroutine(GUI_HOTCOMP_Vars.COMPS_Script.CopiarStageToDoc_y_Anadir_Composicion(hotcompsPag, GV.STAGEs.main.StageType));
		Func.SERIALIZAR(hotcompsPag);
		// Scrolls back to the top, where slot 0 is drawn.
		DH_hotcomps.ScrollV2.y = 0;
	}
	
	public void DeleteHotComp (ATLAS_CompContainer ACC){
		//Regrow
		if(hotcompsPag.contenedores_COUNT >= hotcompsPag.contenedores.Length - 1) { MEM_lib.Grow_Builtin<ATLAS_CompContainer>(ref hotcompsPag.contenedores); }
		for(int i = 0; i < hotcompsPag.contenedores_COUNT; i++) {
			// Matches by reference and removes only the first match.
			if(hotcompsPag.contenedores[i] == ACC) {hotcompsPag.Borrar_Composicion(i); break;}
		}
		Func.SERIALIZAR(hotcompsPag);
	}
	
	public void MoveCompsToCreateSlot(){
		if(hotcompsPag.contenedores_COUNT >= hotcompsPag.contenedores.Length - 1) { MEM_lib.Grow_Builtin<ATLAS_CompContainer>(ref hotcompsPag.contenedores); }
		
		//Move the comps to create space
		for(int i = hotcompsPag.contenedores.Length - 1; i > 0; i--) {
			hotcompsPag.contenedores[i] = hotcompsPag.contenedores[i-1];
		}
		hotcompsPag.contenedores[0] = new ATLAS_CompContainer();
	}

	/// <summary>
	/// key1 and key2 are not used.
	/// </summary>
	internal static void DestruirObjeto(ObjDat obj, int key1, int key2) {
		obj.Destroy();
	}

	internal static TEXTURES_lib.ATLAS_Texture Ⴄ(System.Xml.XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP, int key1, int key2) {
		return DESERIALIZER_lib.Deserializar_DownloadUploadedIMG_SUBFUNCTION(doc, PP);
	}

	/// <summary>
	/// Returns a, b, c and d joined in order; key1 and key2 are not used.
	/// </summary>
	internal static string Ⴅ(string a, string b, string c, string d, int key1, int key2) {
		return string.Concat(a, b, c, d);
	}
}
