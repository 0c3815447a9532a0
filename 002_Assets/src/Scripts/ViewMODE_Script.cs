/*
 * Drives the viewer's display settings: it applies a quality level (shader LOD, lights, shadows,
 * per-object back-face culling), a background color preset, full-screen toggling, and switching
 * between view modes. Awake must run first, because it finds the helper components and scene
 * objects by name and builds the quality table that every other method reads through
 * ALL.GV.QUALITYs.Current_AQ. Load_Quality is the central step: Refrescar_ViewMODE calls it after
 * changing visibility or selection, and it in turn runs Actualizar_SOMBRAS and Actualizar_SHADERS.
 * Each stage writes a label to Loader.CheckStep first, so after an exception that field shows the
 * last stage that was reached.
 */
using UnityEngine;

public class ViewMODE_Script : MonoBehaviour {
	// The View Mode is to see the object that is selected from two different views, the Wireframe mode and Solid representation
	
	private MouseOrbit Mouse_orbitador;
	private ControlZoom ControlDeZoom;
	private AccionActual Hotspot;

	private LABELS_Script labels_ON;
	private HISTOLOGYS_Script HISTOLOGYS_ON;
	private GUI_CONTROLLER GUI;
	private Illumination_Script Iluminacion;
	private Light Light;
	private LOADER_Script Loader;

	private Camera Fcamera;

	private bool Begin_Loading;

	public ViewMODE_Script()
	{
		// Begin_Loading starts as true for every new instance and is not changed anywhere in this
		// class.
		Begin_Loading = true;
	}

	public void Awake () {
		Mouse_orbitador 	= (MouseOrbit)			GetComponent(typeof(MouseOrbit));
		ControlDeZoom 		= (ControlZoom)			GetComponent(typeof(ControlZoom));
		Hotspot 			= (AccionActual) 		GetComponent(typeof(AccionActual));

		// GameObject.Find returns null when no object has that exact name, so the GetComponent
		// call that follows would throw. Each of these scene objects must exist before Awake runs.
		labels_ON			= (LABELS_Script)		GameObject.Find("ATLAS_LABELS").GetComponent(typeof(LABELS_Script));

		HISTOLOGYS_ON		= (HISTOLOGYS_Script)	GameObject.Find("ATLAS_HISTOLOGYS").GetComponent(typeof(HISTOLOGYS_Script));
		GUI					= (GUI_CONTROLLER)		GameObject.Find("GUI_CONTROLLER").GetComponent(typeof(GUI_CONTROLLER));

		Iluminacion			= (Illumination_Script)	GameObject.Find("ATLAS_LIGHTS").GetComponent(typeof(Illumination_Script));
		Loader				= (LOADER_Script)		GameObject.Find("LOADER").GetComponent(typeof(LOADER_Script));

		Light				= GameObject.Find("Directional light").light;

		Fcamera				= Camera.main;

		// The quality table has to be built before it is indexed on the next line. Current_AQ_int
		// must already be a valid index into it.
		ALL.GV.QUALITYs.Create_Qualitys();
		ALL.GV.QUALITYs.Current_AQ = ALL.GV.QUALITYs.ATLAS_Qualities[ALL.GV.QUALITYs.Current_AQ_int];
	}

	public void Load_Quality(int level)
	{
		// The level is saved to PlayerPrefs under "quality_level" and then applied. It has to be a
		// valid index into ATLAS_Qualities, or the lookup below throws.
		Loader.CheckStep = "Save Quality level in PlayerPrefs";
		PlayerPrefs.SetInt("quality_level", level);

		PlayerPrefs.Save();

		Loader.CheckStep = "Save Quality level in GV";
		ALL.GV.QUALITYs.Current_AQ_int = level;

		// Current_AQ has to be set before the shader LOD, light, shadow and culling steps, because
		// each of them reads it.
		ALL.GV.QUALITYs.Current_AQ = ALL.GV.QUALITYs.ATLAS_Qualities[level];
		if (GUI.GUI_MODALWINDOW_Script.quality != ALL.GV.QUALITYs.Current_AQ_int) {
			GUI.GUI_MODALWINDOW_Script.quality = ALL.GV.QUALITYs.Current_AQ_int;
		}

		Loader.CheckStep = "Set Shader Level LOD";
		Shader.globalMaximumLOD = ALL.GV.QUALITYs.Current_AQ.maximumLOD;

		Iluminacion.Toggle_Lights(ALL.GV.QUALITYs.Current_AQ.lights);

		Loader.CheckStep = "Actualizar SHADOWS";
		Actualizar_SOMBRAS();

		Loader.CheckStep = "Actualizar SHADERS";
		Actualizar_SHADERS();

		Loader.CheckStep = "FIN - Load Quality";
	}
	
	/*
		Vignetting Effect
	 */
	public void Actualizar_VignetingEffect() {
	}
		
	/*
		BACKGROUND COLORS
		
		0. Black
		1. White
		2. Blue
		3. Brown
		4. Darkness
	 */

	public void Load_BackColor(int color_level)
	{
		PlayerPrefs.SetInt("color_level", color_level);
		PlayerPrefs.Save();

		// A color_level outside 0 to 4 still gets saved, but matches no case, so the current
		// colors stay and are applied again below.
		switch (color_level)
		{
		case 0:
			ALL.GV.STAGEs.main.CAMARA.backgroundColor = new Color(.0f,.0f,.0f,.0f);
			ALL.GV.STAGEs.main.CAMARA.fogColor = new Color(.04f,.04f,.04f,.0f);
			ALL.GV.STAGEs.main.VIEW.LABELSColor = new Color(.8f,.8f,.8f,1f);
			break;
		case 1:
			ALL.GV.STAGEs.main.CAMARA.backgroundColor = new Color(.8f,.81f,.82f,.0f);
			// Multiplying a Color by a float scales every channel. For the white preset, the fog
			// becomes (.64, .648, .656, 0), and alpha stays 0.
			ALL.GV.STAGEs.main.CAMARA.fogColor = ALL.GV.STAGEs.main.CAMARA.backgroundColor * .8f;
			ALL.GV.STAGEs.main.VIEW.LABELSColor = new Color(.2f,.2f,.2f,1f);
			break;
		case 2:
			ALL.GV.STAGEs.main.CAMARA.backgroundColor = new Color(.4f,.45f,.5f,.0f);
			ALL.GV.STAGEs.main.CAMARA.fogColor = ALL.GV.STAGEs.main.CAMARA.backgroundColor * .8f;
			ALL.GV.STAGEs.main.VIEW.LABELSColor = new Color(1f,1f,1f,1f);
			break;
		case 3:
			ALL.GV.STAGEs.main.CAMARA.backgroundColor = new Color(.45f,.40f,.35f,.0f);
			ALL.GV.STAGEs.main.CAMARA.fogColor = ALL.GV.STAGEs.main.CAMARA.backgroundColor * .8f;
			ALL.GV.STAGEs.main.VIEW.LABELSColor = new Color(1f,1f,1f,1f);
			break;
		case 4:
			ALL.GV.STAGEs.main.CAMARA.backgroundColor = new Color(.1f,.15f,.19f,.0f);
			ALL.GV.STAGEs.main.CAMARA.fogColor = ALL.GV.STAGEs.main.CAMARA.backgroundColor * .8f;
			ALL.GV.STAGEs.main.VIEW.LABELSColor = new Color(1f,1f,1f,1f);
			break;
		}

		// Only the background color goes straight to the camera. The fog and label colors are just
		// stored in the shared state.
		Camera.main.backgroundColor = ALL.GV.STAGEs.main.CAMARA.backgroundColor;
	}
	
	public void Actualizar_SOMBRAS() {
		Loader.CheckStep = "Fallo al cargar la calidad de SOMBRAS";
		
		try
		{
			// The strength uses the shadow setting left from the previous call, before it is
			// recalculated below. It is 150 divided by the ortho size, capped at 1: size 300 gives
			// 0.5, and any size up to 150 gives 1.
			if (Light.shadows != LightShadows.None) {
				Light.shadowStrength = Mathf.Min(150 / ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize,1);
			}
		}
		catch (System.Exception e)
		{
			Loader.CheckStep = e.ToString();
		}
		Loader.CheckStep = "- SOMBRAS DESACTIVADAS";
		
		// Shadows are turned off if too many objects are in play, or too many vertices are in the
		// frustum, or the camera ortho size is above the limit. The quality's shadow type is
		// applied only when the ortho size is strictly below the limit. At exactly the limit, the
		// earlier setting stays.
		if (ALL.GV.STAGEs.main.GOs.InPlay.n_counter > ALL.GV.QUALITYs.Current_AQ.shadows_objectMAX)
		{
			Loader.CheckStep = "- SOMBRAS Vertices";
			Light.shadows = LightShadows.None;
		} else {
			if (ALL.GV.STAGEs.main.GOs.InFrustrum.Vertices > ALL.GV.QUALITYs.Current_AQ.shadows_vertexMAX) {
				Loader.CheckStep = "- SOMBRAS Vertices";
				Light.shadows = LightShadows.None;
			} else {
				Loader.CheckStep = "- SOMBRAS Ortho";
				
				if (ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize > ALL.GV.QUALITYs.Current_AQ.shadows_orthoMAX) {
					Light.shadows = LightShadows.None;
				} else {
					// OK, show shadows!
					if (ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize < ALL.GV.QUALITYs.Current_AQ.shadows_orthoMAX) {
						Light.shadows = ALL.GV.QUALITYs.Current_AQ.shadows_type;
					} // orthoMAX		
				} // OrthoMAX
			} // vertexMAX
		} // objectMAX

		Loader.CheckStep = "- SOMBRAS Viewmode";
		// Ghost and Mosaic modes turn shadows off no matter what the checks above decided.
		if (ALL.GV.STAGEs.main.VIEW.VIEWMODE == ALL.ViewMODE.Ghost) {
			Light.shadows = LightShadows.None;
		} else {
			if (ALL.GV.STAGEs.main.VIEW.VIEWMODE == ALL.ViewMODE.Mosaic) {
				Light.shadows = LightShadows.None;
			} // Mosaic
		} // Ghost		
	}
	
	/* Actualizaciones - Dependientes de CALIDAD */
	
	public void Actualizar_SHADERS()
	{
		Loader.CheckStep = "Actualizar SHADERS recorriendo la lista de objetos.";
		
		ALL.ObjDat actual;

		ALL.ObjDat[] objetos = ALL.GV.STAGEs.main.GOs.InPlay.Get_objs();
		// The object array is read only up to the first null entry. The loop stops there, so
		// anything after a null is skipped.
		for (int cont = 0;cont < objetos.Length; ++cont) {
			actual = objetos[cont];

			Loader.CheckStep = "Actualizar SHADERS del objeto";

			if (actual != null) {
				actual.AdBC.actualizar_backculling();
			} else {
				break;
			} // actual != NULL
			
		} // for cont
		
		Loader.CheckStep = "FIN - Actualizar SHADERS recorriendo la lista de objetos.";
	}
	
	/* Cambios de ViewMODE - WireFrame Mode && Solid Mode */
	
	public void Update()
	{
	}
	
	public void Refrescar_ViewMODE(int last_VM)
	{
		// VIEW MODE WIREFRAME = -1
		if (ALL.GV.STAGEs.main.VIEW.VIEWMODE == ALL.ViewMODE.Wireframe)
		{
			ALL.ObjDat actual;

			ALL.ObjDat[] objetos = ALL.GV.STAGEs.main.GOs.InPlay.Get_objs();
			for (int cont = 0;cont < objetos.Length; ++cont) {
				actual = objetos[cont];

				if (actual != null) {
					if (actual.AdH._selected == true) {
						actual.AdVM.Visible_AISLADO = true;
						actual.AdH._selected = false;
					} else {
						actual.AdVM.Visible_AISLADO = false;
					}
				} else {
					break;
				} // actual != NULL
			} // for cont
		}
		else
		if (last_VM == (int)ALL.ViewMODE.Wireframe)
		{
			ALL.ObjDat actual;

			ALL.ObjDat[] objetos = ALL.GV.STAGEs.main.GOs.InPlay.Get_objs();
			for (int cont = 0;cont < objetos.Length; ++cont) {
				actual = objetos[cont];

				if (actual != null) {
					if (actual.AdVM.Visible_AISLADO == true) {
						actual.AdVM.Visible_AISLADO = false;
						actual.AdH._selected = true;
					}
				} else {
					break;
				} // actual != NULL

			} // for cont
		}

		// After visibility changes, the hotspot is made to refresh its selection, and quality is
		// applied again so the shadow rules for the new view mode take effect.
		Hotspot.actualizar_seleccion = true;
		
		Hotspot.enabled = true;
		
		Hotspot.Acciones_Al_PARARSE();
		Load_Quality(ALL.GV.QUALITYs.Current_AQ_int);
	}

	public void CHANGE_VIewMODE()
	{
		// VIEW MODE DEFAULT
		ALL.GV.STAGEs.main.VIEW.VIEWMODE = (ALL.ViewMODE)((int)ALL.GV.STAGEs.main.VIEW.VIEWMODE + 1);
		
		if (ALL.GV.STAGEs.main.VIEW.VIEWMODE == ALL.ViewMODE.Vertex) // si es 3
		{
			ALL.GV.STAGEs.main.VIEW.VIEWMODE = ALL.ViewMODE.Wireframe;
		}
		
		Refrescar_ViewMODE((int)ALL.GV.STAGEs.main.VIEW.VIEWMODE);
	}

	public void SETEAR_VIewMODE(ALL.ViewMODE New_ViewMODE)
	{
		ALL.GV.STAGEs.main.VIEW.VIEWMODE = New_ViewMODE;
		Refrescar_ViewMODE((int)ALL.GV.STAGEs.main.VIEW.VIEWMODE);
	}

	public void ToogleFullScreen(Resolution SR) {

		// Leaving full screen only clears the flag. Entering it applies the given resolution with
		// full screen set to true.
		if (Screen.fullScreen) {
			Screen.fullScreen = !Screen.fullScreen;
		} else {
			Screen.SetResolution(SR.width, SR.height, !Screen.fullScreen);
		}
	}
	
	public void ActivateAllRenderers(){
		ALL.ObjDat actual;
		
		ALL.ObjDat[] objetos = ALL.GV.STAGEs.main.GOs.InPlay.Get_objs();
		for (int cont = 0;cont < objetos.Length; ++cont) {
			actual = objetos[cont];
			if (actual != null) {
				actual.renderer.enabled = true;
			} else {
				break;
			} // actual != NULL
		} // for cont
	}

	internal static void Ⴄ(ALL.TASK_lib.TASK_ITEM TI, ref string text, string[] recipiente, int key1, int key2) {
		// Ⴄ ignores key1 and key2 and passes its arguments straight to parseTRANSLATION, the same
		// as PrepareTransMsgUpload.
		ALL.TRANS_lib.parseTRANSLATION(TI, ref text, recipiente);
	}

	internal static int Ⴅ(System.Xml.XmlNodeList list, int key1, int key2) {
		// Ⴅ returns the number of nodes in the list, and Ⴗ below returns the credentials' id.
		// Neither reads key1 or key2.
		return list.Count;
	}

	internal static string Ⴗ(ALL.Credentials credentials, int key1, int key2) {
		return credentials.GetId();
	}

	internal static void PrepareTransMsgUpload(ALL.TASK_lib.TASK_ITEM TI, ref string text, string[] recipiente) {
		ALL.TRANS_lib.parseTRANSLATION(TI, ref text, recipiente);
	}
} // class
