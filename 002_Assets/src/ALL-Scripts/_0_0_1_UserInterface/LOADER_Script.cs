/*
 * Runs the app's startup as Unity coroutines. Start waits three frames and stops on devices below
 * shader level 30; otherwise it restores the GUI scale, sets download limits, bumps the saved
 * login counter and, on the web player, waits for web options before moving the GUI to the login
 * step. CargandoTraducciones fills the shared TRANS.ATArr table and then requests and processes
 * the welcome message. PACKITEM holds one package's flags and task.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;
using ALL;
using static ALL.ENLACER_lib;
using static ALL.GUI_lib;
using static ALL.GV;
using static ALL.TRANS_lib;
using static ALL.TASK_lib;

public partial class LOADER_Script : MonoBehaviour {

	[System.Serializable]
	public class PACKITEM : ATLAS_OBJECT {
		public string 	ID_Translated;
		public string	PATH;
		public bool		selected, requested, ready, cached;
		public TASK_ITEM TASK_ITEM = null;

		/// <summary>
		/// Looks up ID in array through Find and returns the match.
		/// </summary>
		internal static ATLAS_OBJECT Ⴃ(ATLAS_ObjArray array, string ID, int key1, int key2) {
			return array.Find(ID);
		}

		/// <summary>
		/// Returns whether the credentials are a demo account.
		/// </summary>
		internal static bool Ⴓ(Credentials credentials, int key1, int key2) {
			return credentials.IsDemo();
		}

		// datos del paquete que trae su TASK_ITEM (CheckPACKSTATUS)
		public bool ISTASK, local;
		public string packURL, code, name, title, description;

		// referencias de quien lo usa como contenedor (WELCOME_Script, GUI_TUTORIAL)
		public GUI_CONTROLLER GUILOGINscript, GUI_controller;
		public LOADER_Script LOADERscript;

		internal struct Ⴄ {
			internal GUI_CONTROLLER Ⴈ;
		}

		public static ATLAS_OBJECT Find_ITEM(ATLAS_ObjArray array, string ID) {
			return array.Find(ID);
		}

		public static ATLAS_OBJECT Find_PACKITEM_by_parameter(ATLAS_ObjArray array, string ID) {
			return array.Find(ID);
		}

		public static bool IsAcademyUser(Credentials credentials) {
			return credentials.IsAcademy();
		}

		/// <summary>
		/// Shifts the angle by at most one 360 step before clamping, so 370 with range 0..90
		/// becomes 10, while 725 only becomes 365 and clamps to 90.
		/// </summary>
		public static float ClampAngle(float angle, float min, float max) {
			if (angle < -360f)
				angle += 360f;
			if (angle > 360f)
				angle -= 360f;
			return Mathf.Clamp(angle, min, max);
		}
	}

	/// <summary>
	/// Unity runs Start as a coroutine, so each yield spreads startup across frames.
	/// </summary>
	IEnumerator Start () {
		if (Application.platform == RuntimePlatform.WindowsEditor && DeletePrefs)
			PlayerPrefs.DeleteAll ();

		Application.targetFrameRate = -1;
		Application.runInBackground = true;

		Debug.Log(ERR.STR_Starting_AR_Learn);

		if (!Application.isEditor)
			CargarTraducciones	= true;

		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();

		// yield break ends startup here, so the login step below is never set on such devices.
		if (SystemInfo.graphicsShaderLevel < 30)
		{
			GUI_CONTROLLER.ErrorMSG(false,ERR.WTF_Device,WA.STR_GraphLVL+" < 30   --  GLLEVEL : "+SystemInfo.graphicsShaderLevel+" \nS.Orden:",string.Empty);
			yield break;
		}

		//Valor de escalado
		if (PlayerPrefs.HasKey (ATLAS_PP.GUIMOD)) GUI_CONTROLLER.GUIScale=PlayerPrefs.GetFloat (ATLAS_PP.GUIMOD);

		if (Application.platform != RuntimePlatform.WindowsEditor)
			DBInst.loadpag = string.Empty;			// Reinicio de DB
	
		if (Application.platform == RuntimePlatform.Android)
		{
			GUI_CONTROLLER.GUI_LOGIN_Script.SHOW_DEMO_Module = true;
			GUI_CONTROLLER.GUI_LOGIN_Script.SHOW_LOGIN_Module = false;
			ALL.GV.RAYCAST.FingerRadiusHelper=32;
		}

		//Valor limite de servidores
		GV.ENLACER.MaximasDescargasSimultaneas = 1000;
		GV.ENLACER.DescargasPorPaquete = 50;
		GV.ENLACER.DownloadWhileProcessing = true;

		// The count starts at 1 on first run and is otherwise the stored value plus one (a stored
		// 4 gives 5). It is saved at once.
		USER.LoginCount=1;
		if (PlayerPrefs.HasKey(ATLAS_PP.LOGINCOUNTER)) USER.LoginCount=PlayerPrefs.GetInt(ATLAS_PP.LOGINCOUNTER)+1;
		PlayerPrefs.SetInt(ATLAS_PP.LOGINCOUNTER,USER.LoginCount);
		PlayerPrefs.Save ();
		Debug.Log (ERR.STR_LoginCounter+USER.LoginCount);

		if (PlayerPrefs.HasKey(ATLAS_PP.COMPCOUNTER)) USER.CompCount=PlayerPrefs.GetInt(ATLAS_PP.COMPCOUNTER);
		Debug.Log (ERR.STR_CompCounter+USER.CompCount);

		MultiTASK M=new MultiTASK(PathLOAD.Sync_MTask,1);
		// Startup stays in this loop until T.ready turns true.
		if (Application.isWebPlayer)
		{
			TASK_ITEM T=M.Add_ITEM(new TASK_ITEM(TR.TASKmsg_WebOptions));
			Solicitar_WEBOPTIONS();
			while (!T.ready)
				yield return new WaitForEndOfFrame ();
		}

		GUI_CONTROLLER.SetCurrentStep(GUIStep.Login);
		GUI_CONTROLLER.GUI_LOGIN_Script.Login_TASK=Login_TASK.Idle;
		GUI_CONTROLLER.GUI_BAR_Script.Set_ExtensionInterface(GUI_CONTROLLER.GUI_EXTENSION_Script.IF_EXT_LOGIN);

	}

	IEnumerator CargandoTraducciones(){

			if (CargarTraducciones)
			{
				yield return new WaitForEndOfFrame ();

				MultiTASK M=new MultiTASK("CargarTraducciones",3);
				UI.StartGUITranslations(M);

				while (M.percent<1) yield return new WaitForEndOfFrame ();
			}
			else
			{
				// The fallback gives 2000 entries whose keys are their index text and whose values
				// are TR.NOTR. This keeps later indexed reads such as [552] in range.
				TRANS.ATArr=new ATLAS_Translation[2000];
				for (int i=0;i<TRANS.ATArr.Length;i++)
				{
					TRANS.ATArr[i]=new ATLAS_Translation(i.ToString());
					TRANS.ATArr[i].val=TR.NOTR;
				}
			}

			// This is true on carrier data or with no network. It shows a 20-second error flash.
			if (Application.internetReachability!=NetworkReachability.ReachableViaLocalAreaNetwork) GUI_CONTROLLER.GUI_FLASH_Script.FH.AddMsg(new FlashMsg(TRANS.ATArr[552].val,20.0f, flashtype.error));

			MultiTASK W=new MultiTASK("WelcomeMsg",1);
			TASK_ITEM T=W.Add_ITEM(new TASK_ITEM(TR.TASKmsg_WelcomeMsg));
			// Both keys are sent as the text "True" or "False" from bool.ToString.
			string primerKey=PlayerPrefs.HasKey(ATLAS_PP.CERT_NEXTUPDATECHECK).ToString();
			string segundoKey=PlayerPrefs.HasKey(ATLAS_PP.CERT_LASTUPDATE).ToString();
			Debug.Log (ERR.STR_CertCheck+primerKey);
			GV.ENLACER.Solicitar(T,ATLAS_Instruction.WELCOME_MSG,new string[]{primerKey,USER.LoginCount.ToString(),USER.CompCount.ToString(),segundoKey});

			while (!T.ready) yield return new WaitForEndOfFrame ();

			// The welcome document is processed only when the request finished without error.
			if (!T.error) StartCoroutine(Process_WelcomeMSG(RESOURCES.Resources_ARRAY.Find("WelcomeMSG").doc));

			yield return new WaitForEndOfFrame ();
	}

	/// <summary>
	/// After the loop, PI.ready is copied from TI.ready, which is true by then.
	/// </summary>
	IEnumerator EsperarPaquete(TASK_ITEM TI,PACKITEM PI){
			while (!TI.ready) yield return new WaitForEndOfFrame ();
			PI.ready=TI.ready;
	}
}
