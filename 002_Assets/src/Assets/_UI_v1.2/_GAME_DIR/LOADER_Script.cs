/*
 * Unity coroutines that drive a loader through downloading selected packs, logging in, checking
 * resources and opening a personal book. Every server request follows the same pattern: build a
 * MultiTASK, add a TASK_ITEM, issue an ATLAS_Instruction, then poll each frame until the item is
 * ready before reading error and server_msg. The coroutines share the PACKS array, CheckStep, the
 * login script's temporary user and password fields, and the GV globals. CheckResources ends by
 * starting LetsPlay, and LetsPlay starts itself again when a login succeeds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;


using ALL;
using static ALL.TASK_lib;
using static ALL.ENLACER_lib;

public partial class LOADER_Script : MonoBehaviour {

	IEnumerator DownloadSelectedPacks(){
		MultiTASK MTASK = AbstractObject.ႥႤ(new MultiTASK(WELCOME_Script.Ⴄ(597901929, 2), 1), 703, 690);

		// Packs that are ready, unselected or already requested are skipped, so running this again
		// does not queue a pack twice.
		for (int i = 0; i < PACKS.Length; i++) {
			if (PACKS[i].ready || !PACKS[i].selected || PACKS[i].requested)
				continue;

			TASK_ITEM pack_ITEM = new TASK_ITEM(GUI_TOOLS.Ⴗ(IeBLENDER_Script.Ⴗ(PACKS[i], 294, 288), GUI_CURSOR.Ⴓ(1717595588, 2), PACKS[i].PATH, 63, 50), PACKS[i].PATH);
			// The item returned by Add_ITEM is kept, and that is the one watched by
			// CheckPACKSTATUS and stored on the pack.
			pack_ITEM = MTASK.Add_ITEM(pack_ITEM);
			StartCoroutine(CheckPACKSTATUS(PACKS[i], pack_ITEM));

			PACKS[i].TASK_ITEM = pack_ITEM;
			// Marks the pack as requested, which makes the first loop skip it on any later call.
			PACKS[i].requested = true;
		}

		// The wait condition does not depend on the pack, so each selected pack that is not ready
		// adds one throttle check. For example, with 4 pending downloads, the first check waits
		// frame by frame until both counters drop to 2 or below.
		for (int j = 0; j < PACKS.Length; j++) {
			if (PACKS[j].ready || !PACKS[j].selected)
				continue;

			Debug.Log(PACKS[j].PATH);
			while (GV.ENLACER.descargas_pendientes > 2 || GV.ENLACER.Descargas_Actuales > 2) {
				yield return new WaitForEndOfFrame();
			}
		}

		// Holds the coroutine open until the whole MultiTASK reports 100 percent.
		while (MTASK.percent < 1f) {
			yield return new WaitForEndOfFrame();
		}
	}

	public IEnumerator LetsPlay(){
		// If any of these ten checks on LOG_tempUser holds, LOG_tempUser is replaced with a single
		// fixed value.
		if (PayPalExpressCheckOut.Ⴈ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, GUI_CURSOR.LastClick.Ⴍ(226833697, 5), 505, 489)
			|| PayPalExpressCheckOut.Ⴈ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, GUI_CURSOR.LastClick.Ⴍ(226832423, 3), 942, 958)
			|| PayPalExpressCheckOut.Ⴈ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, WELCOME_Script.Ⴄ(597901960, 4), 579, 595)
			|| PayPalExpressCheckOut.Ⴈ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, AbstractObject.Ⴓ(153643412, 6), 390, 406)
			|| PayPalExpressCheckOut.Ⴈ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, TEST_Script.Ⴗ(474965244, 0), 183, 167)
			|| PayPalExpressCheckOut.Ⴈ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, GUI_CURSOR.Ⴓ(1717594398, 2), 932, 948)
			|| PayPalExpressCheckOut.Ⴈ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, CameraProjecter_Script.Ⴅ(875873803, 7), 270, 286)
			|| PayPalExpressCheckOut.Ⴈ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, GUI_CURSOR.Ⴓ(1717595784, 8), 959, 943)
			|| PayPalExpressCheckOut.Ⴈ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, OrientarPlano.Ⴃ(773425875, 3), 342, 326)
			|| PayPalExpressCheckOut.Ⴈ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, GUI_CURSOR.LastClick.Ⴍ(226833695, 6), 449, 465)) {

			axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser = GUI_CURSOR.LastClick.Ⴍ(226833694, 7);
		}

		if (PayPalExpressCheckOut.Ⴈ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, AbstractObject.ႥႨ(GV.USER.CREDS, 259, 276), 320, 336)) {
			yield break;
		}

		// Login state is set to LOGIN_OK before the request is sent. The error branches below
		// reset or redirect it.
		axm.Ⴍ.GUI_LOGIN_Script.ENTER_PRESSED = true;
		axm.Ⴍ.GUI_LOGIN_Script.Login_TASK = ALL.Login_TASK.LOGIN_OK;

		CheckStep = TEST_Script.Ⴗ(474966234, 6);
		MultiTASK MTASK;
		if (CargarTraducciones) {
			MTASK = AbstractObject.ႥႤ(new MultiTASK(Deserializador_Script.Ⴅ(new object[]{PayPalExpressCheckOut.Ⴅ(155859422, 0), GV.TASKS.MultiTASKS_index, GUI_CURSOR.Ⴓ(1717595588, 2), UnityEngine.Random.value}, 897, 949), 3), 824, 821);
			axm.ႭႰ.StartGUITranslations(MTASK);
			axm.Ⴍ.GUI_BAR_Script.UIBar.TranslateBar();
		}

		// The login request sends the user name and a value derived from the password, then polls
		// until the item is ready.
		MTASK = AbstractObject.ႥႤ(new MultiTASK(OrientarPlano.Ⴃ(773426651, 7), 1), 137, 132);
		TASK_ITEM translate_ITEM =MTASK.Add_ITEM(new TASK_ITEM(OrientarPlano.Ⴃ(773426416, 1)));
		string[] Get_PARAMS = {axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, GUI_TABLEVIEWER.Ⴀ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempPass, 104, 62)};
		SPEED_Counter.Ⴅ(translate_ITEM, ATLAS_Instruction.USER_LOGIN, Get_PARAMS, 604, 528);

		while (!translate_ITEM.ready ){
			yield return new WaitForEndOfFrame();
		}

		if (translate_ITEM.error) {
			// On an error there are three outcomes: reopen the login panel with an error message,
			// switch to username registration carrying over the user id, or just reopen the login
			// panel.
			if (PayPalExpressCheckOut.Ⴈ(translate_ITEM.server_msg, GUI_CURSOR.LastClick.Ⴍ(226835698, 1), 1018, 1002)) {

				axm.Ⴍ.GUI_BAR_Script.Open_LOGIN(new System.EventArgs());
				axm.Ⴍ.ErrorMSG(WELCOME_Script.Ⴄ(597905168, 7), TEST_Script.Ⴗ(474966254, 7), OrientarPlano.Ⴃ(773427003, 4));
			} else if (PayPalExpressCheckOut.Ⴈ(translate_ITEM.server_msg, TEST_Script.Ⴗ(474966282, 3), 985, 969)) {

				axm.Ⴍ.GUI_LOGIN_Script.ENTER_PRESSED = false;
				axm.Ⴍ.GUI_LOGIN_Script.Login_TASK = ALL.Login_TASK.REGISTER_USERNAME;
				axm.Ⴍ.GUI_LOGIN_Script.REG_userID = axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser;
			} else {

				axm.Ⴍ.GUI_BAR_Script.Open_LOGIN(new System.EventArgs());
			}
			yield break;
		}

		if (PayPalExpressCheckOut.Ⴈ(translate_ITEM.server_msg, GUI_CURSOR.Ⴓ(1717593448, 7), 64, 80)) {
			// Shows a warning flash with translation entry 531, created with 16f, when the server
			// message matches.
			axm.Ⴍ.GUI_FLASH_Script.FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[531].val, 16f, flashtype.warning));
		}

		ALL.GV.USER.Login(translate_ITEM.resource_id,axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser,axm.Ⴍ.GUI_LOGIN_Script.LOG_tempPass);

		// The user name is either persisted to PlayerPrefs and saved immediately, or cleared from
		// the login field.
		if (GUI_IMGCREATOR.Ⴃ(axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser, GUI_CURSOR.LastClick.Ⴍ(226833689, 0), 146, 190)) {

			PlayerPrefs.SetString(CameraProjecter_Script.Ⴅ(875873758, 7), axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser);
			PlayerPrefs.Save();
		} else {
			axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser = string.Empty;
		}

		// Restores LOG_tempUser from the stored PlayerPrefs entry when that entry exists, is not
		// empty and differs from one fixed value.
		if (PlayerPrefs.HasKey(CameraProjecter_Script.Ⴅ(875873759, 6))
			&& PlayerPrefs.GetString(CameraProjecter_Script.Ⴅ(875873755, 2)) != string.Empty
			&& PlayerPrefs.GetString(CameraProjecter_Script.Ⴅ(875873752, 1)) != GUI_CURSOR.LastClick.Ⴍ(226833693, 4)) {

			Debug.LogWarning(PlayerPrefs.GetString(CameraProjecter_Script.Ⴅ(875873758, 7)));
			axm.Ⴍ.GUI_LOGIN_Script.LOG_tempUser = PlayerPrefs.GetString(CameraProjecter_Script.Ⴅ(875873758, 7));
		}

		axm.Ⴍ.GUI_LOGIN_Script.LOG_tempPass = string.Empty;
		axm.Ⴍ.GUI_LOGIN_Script.Disable_LoginBackButton = false;

		// Starts a fresh run of LetsPlay. That run redoes the checks from the top, including the
		// early exit on GV.USER.CREDS.
		StartCoroutine(LetsPlay());
	}

	IEnumerator CheckResources(){
		CheckStep = AbstractObject.Ⴓ(153642176, 0);
		MultiTASK MTASK = AbstractObject.ႥႤ(new MultiTASK(AbstractObject.Ⴓ(153644854, 1), 1), 108, 97);
		TASK_ITEM resource_ITEM = MTASK.Add_ITEM(new TASK_ITEM(OrientarPlano.Ⴃ(773426420, 5), AbstractObject.Ⴓ(153644851, 4)));

		GUI_TABLEVIEWER.Ⴅ(resource_ITEM, ATLAS_Instruction.GET, 912, 999);
		while (!resource_ITEM.ready) {
			yield return new WaitForEndOfFrame();
		}

		// CheckHashDate receives the item even when the request failed. Only the LetsPlay start is
		// gated on error.
		CheckHashDate(resource_ITEM, (HashDate)PACKITEM.Ⴃ(GV.RESOURCES.Resources_ARRAY, AbstractObject.Ⴓ(153644850, 5), 718, 755));

		if (!resource_ITEM.error) {
			Debug.Log(GUI_CURSOR.LastClick.Ⴍ(226835550, 1));
			StartCoroutine(LetsPlay());
		}
	}

	static IEnumerator OpenPersonalBook(){
		Debug.LogWarning(GUI_HOTCOMP.Ⴅ(MouseOrbit.Ⴗ(1197316080, 0), AbstractObject.ႥႨ(GV.USER.CREDS, 673, 694), AbstractObject.Ⴓ(153644252, 8), ViewMODE_Script.Ⴗ(GV.USER.CREDS, 113, 7), 196, 167));

		// Exits early, before any request is sent, depending on a check of GV.USER.CREDS.
		if (Deserializador_Script.Ⴐ(GV.USER.CREDS, 858, 865)) {
			yield break;
		}

		MultiTASK MTASK = AbstractObject.ႥႤ(new MultiTASK(GUI_FLASH.Ⴀ(OrientarPlano.Ⴃ(773423514, 7), GV.TASKS.MultiTASKS_index, 773, 791), 1), 434, 447);
		TASK_ITEM personalbook_ITEM = MTASK.Add_ITEM(new TASK_ITEM(OrientarPlano.Ⴃ(773426419, 2)));
		GUI_TABLEVIEWER.Ⴅ(personalbook_ITEM, ATLAS_Instruction.OPEN_PERSONAL_BOOK, 1008, 903);

		while (!personalbook_ITEM.ready) {
			yield return new WaitForEndOfFrame ();
		}

		// The personal book is shown only when there is no error and the server message equals the
		// expected value.
		if (!personalbook_ITEM.error && personalbook_ITEM.server_msg == GUI_CURSOR.LastClick.Ⴍ(226835632, 3)) {
			ALL.GV.GUIs.show_personalbook = true;
		}
	}
}
