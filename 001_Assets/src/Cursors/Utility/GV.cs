/*
 * Holds the program's shared services as static read-only instances, together with the two
 * per-frame hooks that drive them. UpdateFX refreshes the mouse position, checks free RAM and
 * keeps peak pending-download counts, and in the Windows editor it rebuilds scene data once after
 * a script reload. LateUpdateFX turns the difference between the last and current screen positions
 * stored on MOUSE into inertia and idle time. It then updates the AA state and starts pending
 * downloads through ENLACER_lib.
 */
using UnityEngine;
using System;
using static GV_packs;

namespace ALL {
public static class GV {
	public static readonly LOG_lib.DebugConsole LOG = new LOG_lib.DebugConsole();
	public static readonly ENLACER ENLACER = new ENLACER();
	/// <summary>
	/// This is constructed during GV's static initialisation, so the genuine-copy test in its
	/// constructor runs as part of that.
	/// </summary>
	public static readonly ACTIVATION_HELPER AH = new ACTIVATION_HELPER();
	public static bool EditorReloading = false;
	public static readonly RAYCAST RAYCAST = new RAYCAST();
	public static readonly SHADERs SHADERs = new SHADERs();
	public static readonly QUALITYs QUALITYs = new QUALITYs();
	public static readonly SOUND SOUND = new SOUND();
	public static readonly MOUSE MOUSE = new MOUSE();
	public static readonly HISTOLOGYS HISTOLOGYS = new HISTOLOGYS();
	public static readonly PAGs PAGs = new PAGs();
	public static readonly USER USER = new USER();
	public static readonly LAUNCH LAUNCH = new LAUNCH();
	public static readonly TASKS TASKS = new TASKS();
	public static readonly FLASHMSG FLASHMSG = new FLASHMSG();
	public static readonly RESOURCES RESOURCES = new RESOURCES();
	public static readonly SOFTWARE SOFTWARE = new SOFTWARE();
	public static readonly TRANS TRANS = new TRANS();
	public static readonly TXTs TXTs = new TXTs();
	public static readonly GUIs GUIs = new GUIs();
	public static readonly STAGEs STAGEs = new STAGEs();

	public static void UpdateFX(EventArgs e) {
		MOUSE.RefreshMousePosition();
		MEM_lib.Evaluar_FreeRAM();
		// These keep running peaks. LateUpdateFX lowers MaxProcessingPendientes by one each frame,
		// so that peak decays unless a larger count is seen again.
		ENLACER.MaxPendientes = Mathf.Max(ENLACER.MaxPendientes, ENLACER.descargas_pendientes);
		ENLACER.MaxProcessingPendientes = Mathf.Max(ENLACER.MaxProcessingPendientes, ENLACER.ProcessingPendientes);

		if(Application.platform != RuntimePlatform.WindowsEditor){
			return;
		}
		// EditorReloading stays true after the first pass, so the rebuild runs once; frame one and
		// earlier are skipped.
		if(EditorReloading || Time.frameCount <= 1){
			return;
		}

		// Tras recargar scripts en el editor se reconstruyen los datos de la escena
		EditorReloading = true;
		Debug.Log("Editor reloading");
		STAGEs.main.GOs.InPlay = new ObjDatArray();
		QUALITYs.Create_Qualitys();
		// Index 2 needs ATLAS_Qualities to hold at least three entries after Create_Qualitys.
		QUALITYs.Current_AQ = QUALITYs.ATLAS_Qualities[2];
		HISTOLOGYS_lib.Create_GAME_HISTOLOGYS(Enum.GetValues(typeof(HISTOLOGYS_lib.HISTOLOGY)).Length);

		// The presence of RELOAD_CHECK_OBJECT gates destroying every child of RELOAD_CLEAR_OBJECT.
		if(GameObject.Find("RELOAD_CHECK_OBJECT") != null){
			foreach(Transform child in GameObject.Find("RELOAD_CLEAR_OBJECT").transform){
				UnityEngine.Object.Destroy(child.gameObject);
			}
		}
	}

	public static void LateUpdateFX(EventArgs e) {
		MOUSE.differenceX = MOUSE.last_ScreenX - MOUSE.current_ScreenX;
		MOUSE.differenceY = MOUSE.last_ScreenY - MOUSE.current_ScreenY;
		// Lerp(a, 0, 0.1) equals 0.9·a, so inertia keeps 90% of the previous inertia plus this
		// frame's movement; for example, a 10-pixel move from rest gives 9, then 8.1 on the next
		// still frame.
		MOUSE.Innertia.x = Mathf.Lerp(MOUSE.differenceX + MOUSE.Innertia.x, 0f, 0.1f);
		MOUSE.Innertia.y = Mathf.Lerp(MOUSE.differenceY + MOUSE.Innertia.y, 0f, 0.1f);

		MOUSE.last_ScreenX = MOUSE.current_ScreenX;
		MOUSE.last_ScreenY = MOUSE.current_ScreenY;
		MOUSE.last_Screen.x = MOUSE.last_ScreenX;
		MOUSE.last_Screen.y = MOUSE.last_ScreenY;
		MOUSE.last_Screen_InvY.x = MOUSE.last_ScreenX;
		// This flips Y so the stored point uses a top-left origin.
		MOUSE.last_Screen_InvY.y = Screen.height - MOUSE.last_ScreenY;

		if(MOUSE.differenceX != 0f || MOUSE.differenceY != 0f){
			MOUSE.TimeWithoutMove = 0f;
		}
		else{
			MOUSE.TimeWithoutMove = MOUSE.TimeWithoutMove + Time.deltaTime;
		}

		if(!MOUSE.Pressed){
			MOUSE.TimePressed = 0f;
		}

		AA_lib.actualizar_LAST();
		AA_lib.actualizar_parado();
		STAGEs.main.ACT.AA.permitir_Corout_2o_plano = AA_lib.Permitir_Coroutinas();
		STAGEs.main.ACT.AA.desplazar_CameraTarget_MANUALMENTE = false;
		ENLACER.MaxProcessingPendientes--;
		ENLACER_lib.ComenzarDescargasPendiente();
	}

	public static readonly GV_packs.XML XML = new GV_packs.XML();
	public static readonly GV_packs.STYLE STYLE = new GV_packs.STYLE();
	public static readonly GV_packs.ENLACEs ENLACEs = new GV_packs.ENLACEs();
	public static readonly GV_packs.RN_TRANSLATOR TIMELINE = new GV_packs.RN_TRANSLATOR();
	public static readonly GV_packs.RN_TRANSLATOR SCR = new GV_packs.RN_TRANSLATOR();
	public static readonly GV_packs.RN_TRANSLATOR LAZY = new GV_packs.RN_TRANSLATOR();
	public static readonly GV_packs.LANG LANG = new GV_packs.LANG();
	public static readonly WWWTOUPLOAD WWWTOUPLOAD = new WWWTOUPLOAD();
	public static readonly GV_packs.BOOK BOOK = new GV_packs.BOOK();
	public static readonly GV_packs.msg msg = new GV_packs.msg();
	public static readonly GV_packs.LABELs LABELS = new GV_packs.LABELs();
	public static readonly GV_packs.VE VE = new GV_packs.VE();
	public static readonly GV_packs.VIEWMSG ViewMODE = new GV_packs.VIEWMSG();

	// Mensaje de depuración en un color ("RED", "GREEN" ...)
	public static void OUT(string message, string color) {
		Debug.Log("<color=" + color.ToLower() + ">" + message + "</color>");
	}
}
}
