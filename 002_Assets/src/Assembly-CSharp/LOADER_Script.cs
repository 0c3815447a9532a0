/*
 * Runs, as a coroutine, the startup sequence that follows login. It registers the loaded page
 * folders and book items, clears the folder selection, and applies stored or platform-based
 * quality, background colour and camera sensitivity. It then waits in turn for the main menu and
 * the book permission check, and enables the interface components. Finally it either opens the
 * Atlas library view or downloads and shows the requested start page, and may show the supporter
 * panel or first-login messages. CheckStep is updated before each stage, so it holds the last
 * stage that was reached.
 */
using ALL;
using static ALL.ENLACER_lib;
using static ALL.FOLDERS_lib;
using static ALL.GUI_lib;
using static ALL.HISTOLOGYS_lib;
using static ALL.PAGES_lib;
using static ALL.TASK_lib;
using System.Collections;
using UnityEngine;
public partial class LOADER_Script : MonoBehaviour
{
	public IEnumerator StartAfterLogin()
	{
		yield return new WaitForEndOfFrame();
		// The first frame is yielded before any work starts.
		CheckStep = WELCOME_Script.Ⴄ(597905075, 6);
		int i = 0;
		// The resource array is read in order and the loop stops at the first null slot, so
		// entries after a gap are never visited. Only page-folder and book-item entries are passed
		// on, and each type uses its own helper arguments.
		while (i < GV.RESOURCES.Resources_ARRAY.objs.Length)
		{
			if (GV.RESOURCES.Resources_ARRAY.objs[i] != null)
			{
				if (GV.RESOURCES.Resources_ARRAY.objs[i].type == GUI_BOOK.PreparationItem.Ⴄ(typeof(ATLAS_FolderOfPags).TypeHandle, 0x198, 0x1E0))
				{
					GUI_FLASH.Ⴍ(GV.RESOURCES.Resources_ARRAY.objs[i], GUI_MODALWINDOW.Ⴍ(IeBLENDER_Script.Ⴗ(GV.RESOURCES.Resources_ARRAY.objs[i], 0xC, 0xA), MouseOrbit.Ⴗ(1197316078, 6), 0x297, 0x2EC), 0x345, 0x340);
				}
				else if (GV.RESOURCES.Resources_ARRAY.objs[i].type == GUI_BOOK.PreparationItem.Ⴄ(typeof(BOOK_Item).TypeHandle, 0x4C, 0x34))
				{
					GUI_FLASH.Ⴍ(GV.RESOURCES.Resources_ARRAY.objs[i], GUI_MODALWINDOW.Ⴍ(IeBLENDER_Script.Ⴗ(GV.RESOURCES.Resources_ARRAY.objs[i], 0x166, 0x160), MouseOrbit.Ⴗ(1197316077, 5), 0x66, 0x1D), 0x26, 0x23);
				}
			}
			else
			{
				break;
			}
			int num = i + 1;
			i = num;
		}
		GV.STAGEs.main.FOLDERs.selectedFOLDER = null;
		yield return new WaitForEndOfFrame();
		CheckStep = AbstractObject.Ⴀ(440419447, 0);
		TEXTURES_Script.Ⴐ(GUI_TABLEVIEWER.Ⴐ(GUI_CURSOR.LastClick.Ⴅ(GUI_BOOK.PreparationItem.Ⴄ(typeof(HISTOLOGY).TypeHandle, 0xCF, 0xB7), 0x203, 0x278), 0x215, 0x272), 0x96, 0xA3);
		CheckStep = GUI_CURSOR.LastClick.Ⴍ(226835465, 5);
		// Quality level 2 is set first, so the platform branches below start from a known level.
		QualitySettings.SetQualityLevel(2);
		CheckStep = AbstractObject.Ⴓ(153642344, 8);
		if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			// Levels 0 to 3 are passed through unchanged. Level 4 is capped to 3, and any other
			// level falls back to 2.
			if (QualitySettings.GetQualityLevel() == 0)
			{
				axm.Ⴀ.Load_Quality(0);
			}
			else if (QualitySettings.GetQualityLevel() == 1)
			{
				axm.Ⴀ.Load_Quality(1);
			}
			else if (QualitySettings.GetQualityLevel() == 2)
			{
				axm.Ⴀ.Load_Quality(2);
			}
			else if (QualitySettings.GetQualityLevel() == 3)
			{
				axm.Ⴀ.Load_Quality(3);
			}
			else if (QualitySettings.GetQualityLevel() == 4)
			{
				axm.Ⴀ.Load_Quality(3);
			}
			else
			{
				axm.Ⴀ.Load_Quality(2);
			}
		}
		else
		{
			CheckStep = CameraProjecter_Script.Ⴅ(875873539, 7);
			CheckStep = MouseOrbit.Ⴗ(1197316050, 3);
			if (PlayerPrefs.HasKey(PayPalExpressCheckOut.Ⴅ(155857324, 3)))
			{
				CheckStep = OrientarPlano.Ⴃ(773423548, 2);
				// A stored preference wins on every non-Windows platform and is clamped to the
				// range 0 to 3. For example, a stored 5 loads as 3 and a stored -1 loads as 0.
				axm.Ⴀ.Load_Quality(Mathf.Clamp(PlayerPrefs.GetInt(PayPalExpressCheckOut.Ⴅ(155857324, 3)), 0, 3));
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				axm.Ⴀ.Load_Quality(0);
			}
			else
			{
				CheckStep = CameraProjecter_Script.Ⴅ(875873571, 8);
				axm.Ⴀ.Load_Quality(2);
			}
		}
		CheckStep = PayPalExpressCheckOut.Ⴅ(155859062, 0);
		if (PlayerPrefs.HasKey(GUI_CURSOR.Ⴓ(1717595500, 4)))
		{
			// When no colour has been stored, colour index 0 is used.
			axm.Ⴀ.Load_BackColor(PlayerPrefs.GetInt(GUI_CURSOR.Ⴓ(1717595502, 6)));
		}
		else
		{
			axm.Ⴀ.Load_BackColor(0);
		}
		if (PlayerPrefs.HasKey(AbstractObject.Ⴓ(153643945, 7)))
		{
			// When no sensitivity has been stored, the camera sensitivity defaults to 1.
			GV.STAGEs.main.CAMARA.Sensibilidad = PlayerPrefs.GetFloat(AbstractObject.Ⴓ(153643945, 7));
		}
		else
		{
			GV.STAGEs.main.CAMARA.Sensibilidad = 1f;
		}
		CheckStep = AbstractObject.Ⴓ(153642318, 8);
		axm.ႭႥ.enabled = true;
		yield return new WaitForEndOfFrame();
		CheckStep = PayPalExpressCheckOut.Ⴅ(155859029, 1);
		// Each nested coroutine runs to completion before the next step. The menu is fully fetched
		// before the permission check, and both finish before the hot-component page is set up.
		yield return StartCoroutine(axm.ႭႣ.GetMAINMENU());
		yield return new WaitForEndOfFrame();
		CheckStep = AbstractObject.Ⴓ(153642405, 1);
		yield return StartCoroutine(CheckSelfBookPermiso());
		yield return new WaitForEndOfFrame();
		CheckStep = WELCOME_Script.Ⴄ(597905095, 5);
		// The hot-component page is reset and scrolled to the top before its icons are checked and
		// the components are enabled.
		axm.Ⴍ.GUI_HOTCOMP_Script.hotcompsPag = SPEED_Counter.Ⴀ(263, 278);
		axm.Ⴍ.GUI_HOTCOMP_Script.DH_hotcomps.ScrollV2.y = 0f;
		axm.kj.ComprobarIconos_DePagina(axm.Ⴍ.GUI_HOTCOMP_Script.hotcompsPag);
		axm.kj.enabled = true;
		axm.Ⴈ.enabled = true;
		axm.Ⴜ.enabled = true;
		axm.ႭႷ.enabled = true;
		axm.ႭႭ.enabled = true;
		axm.ႭႥ.enabled = true;
		axm.ႭႰ.enabled = true;
		yield return new WaitForEndOfFrame();
		// The timer is started only when the credentials check returns false.
		if (!PACKITEM.Ⴓ(GV.USER.CREDS, 156, 240))
		{
			CheckStep = PayPalExpressCheckOut.Ⴅ(155858982, 4);
			axm.Ⴓ.StartTimer();
		}
		yield return new WaitForEndOfFrame();
		if (PayPalExpressCheckOut.Ⴈ(axm.ႭႠ.loadpag, string.Empty, 385, 401))
		{
			CheckStep = CameraProjecter_Script.Ⴅ(875873614, 4);
			axm.Ⴍ.SetCurrentStep(GUIStep.Atlas);
			axm.Ⴍ.GUI_BAR_Script.Set_ExtensionInterface(axm.Ⴍ.GUI_EXTENSION_Script.IF_EXT_LIBRARY);
			axm.Ⴍ.GUI_BAR_Script.ENFATIZE_ISOLATED(axm.Ⴍ.GUI_BAR_Script.UIBar.Find_UIBUtt_byID(OrientarPlano.Ⴃ(773426615, 5)));
		}
		else
		{
			CheckStep = OrientarPlano.Ⴃ(773423582, 7);
			// The start page is looked up or downloaded through a one-item task. The loop then
			// polls the task each frame until its percent reaches 1.
			MultiTASK task = AbstractObject.ႥႤ(new MultiTASK(MouseOrbit.Ⴗ(1197317278, 6), 1), 793, 788);
			TASK_ITEM taskItem = task.Add_ITEM(new TASK_ITEM(OrientarPlano.Ⴃ(773426425, 8), axm.ႭႠ.loadpag));
			GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(taskItem, axm.ႭႠ.loadpag, new string[]
			{
				MouseOrbit.Ⴗ(1197317276, 4)
			}, ATLAS_Instruction.Load);
			while (task.percent < 1f)
			{
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForEndOfFrame();
			// If the download fails, an error is logged and the same Atlas library view as above
			// is shown, this time with the bar expanded.
			if (taskItem.error)
			{
				Debug.LogError(AbstractObject.Ⴀ(440419417, 7));
				axm.Ⴍ.SetCurrentStep(GUIStep.Atlas);
				axm.Ⴍ.GUI_BAR_Script.Set_ExtensionInterface(axm.Ⴍ.GUI_EXTENSION_Script.IF_EXT_LIBRARY);
				axm.Ⴍ.GUI_BAR_Script.BarExpanded = true;
				axm.Ⴍ.GUI_BAR_Script.ENFATIZE_ISOLATED(axm.Ⴍ.GUI_BAR_Script.UIBar.Find_UIBUtt_byID(OrientarPlano.Ⴃ(773426608, 2)));
			}
			else
			{
				ATLAS_Pag page = (ATLAS_Pag)PACKITEM.Ⴃ(GV.RESOURCES.Resources_ARRAY, axm.ႭႠ.loadpag, 178, 143);
				axm.kj.SeleccionarPagina(page);
				// The composition load is started but not awaited, so the rest of the sequence
				// continues while it runs. It reads the first container of the newly selected
				// page.
				StartCoroutine(axm.Ⴄ.Cargar_Composicion(GV.PAGs.selectedPAG.contenedores[0].comp, GUI_CURSOR.Ⴓ(1717596129, 2), string.Empty, AfterLoad.None));
			}
		}
		// The supporter panel appears only when ads are enabled, the user has logged in at least
		// twice, the donation setting is positive, and the credentials check passes.
		if (!GV.GUIs.DISABLE_ADDS && GV.USER.LoginCount >= 2 && GV.GUIs.show_ADDS_Donation > 0f && Deserializador_Script.Ⴐ(GV.USER.CREDS, 904, 947))
		{
			axm.Ⴍ.GUI_ADDS_Script.CurrentAddType = GUI_ADDS.AddType.Supporter;
			axm.Ⴍ.GUI_BAR_Script.SetAddsFX(new FxHandler(axm.Ⴍ.GUI_BAR_Script.ADDS_main));
		}
		if (Application.isWebPlayer)
		{
			Application.runInBackground = false;
		}
		if (GV.USER.LoginCount == 1)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				yield return new WaitForEndOfFrame();
				// On a first login on Android, four translated messages are queued one at a time.
				// Each of the first three must leave the queue before the next is added, and the
				// coroutine ends without waiting on the fourth.
				axm.Ⴍ.GUI_FLASH_Script.FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[0x24E].val, 60f, flashtype.inf, 0f, 0f));
				while (axm.Ⴍ.GUI_FLASH_Script.FH.count > 0)
				{
					yield return new WaitForEndOfFrame();
				}
				axm.Ⴍ.GUI_FLASH_Script.FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[0x24F].val, 60f, flashtype.inf, 0f, 0f));
				while (axm.Ⴍ.GUI_FLASH_Script.FH.count > 0)
				{
					yield return new WaitForEndOfFrame();
				}
				axm.Ⴍ.GUI_FLASH_Script.FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[0x250].val, 60f, flashtype.inf, 0f, 0f));
				while (axm.Ⴍ.GUI_FLASH_Script.FH.count > 0)
				{
					yield return new WaitForEndOfFrame();
				}
				axm.Ⴍ.GUI_FLASH_Script.FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[0x251].val, 60f, flashtype.inf, 0f, 0f));
			}
		}
	}
}
