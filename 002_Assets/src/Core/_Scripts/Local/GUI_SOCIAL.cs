/*
 * Draws an IMGUI social-sharing panel and runs a two-stage share-then-verify flow through the task
 * system. Pressing the LOGO_Facebook button starts ClickShared, which queues a send-links task,
 * opens a generated link and then sets FB_clicked. That flag swaps the button for a check button
 * that starts CheckShared. CheckShared queues a check task, waits for it to finish, then shows an
 * error flash or restores the stored GUI step and extension window, clearing both flags either
 * way. Every link generator writes the shared link field, and both panels display it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
#pragma warning disable 414
using static ALL.GV;
using static ALL.GUI_lib;
using static ALL.TASK_lib;
using static ALL.ENLACER_lib;

public class GUI_SOCIAL : MonoBehaviour
{
	public Deserializador_Script Deserializador_Script;
	public Texture2D LOGO_Facebook, LOGO_Twitter, LOGO_Google, LOGO_Cart;
	public Rect CentralArea = new Rect(0, 0, 440, 320);

    //INTERFACE SOCIAL
	public string link = string.Empty;
	public bool toggle_web, toggle_book, toggle_page;
	/// <summary>
	/// Set by ClickShared after its frame wait and cleared by CheckShared; it decides whether
	/// SocialExtension draws the share button or the check button.
	/// </summary>
	public bool FB_clicked = false;  // REQUISITO PARA EL FACEBOOK
	/// <summary>
	/// ReturnToGS and ReturnToExtensionFX are applied only when CheckShared finishes without error.
	/// </summary>
	public GUIStep ReturnToGS;
	public InterfaceWindow ReturnToExtensionFX;
	/// <summary>
	/// True while CheckShared is polling its task; during that time SocialExtension draws a button
	/// whose click does nothing.
	/// </summary>
	public bool WaitingForChecked = false;
	private GUI_CONTROLLER GUI_CONTROLLER;

	public void Awake()
	{
		// The object found here is later used by the cart button to call OpenStore.
		Deserializador_Script = GameObject.Find(GUI_CURSOR.Ⴓ(1717595482, 0)).GetComponent<Deserializador_Script>();
        GUI_CONTROLLER = GetComponent<GUI_CONTROLLER>();

	}

    #region shared
	public IEnumerator ClickShared()
	{
		// Adds a single item with SEND_SHARING_LINKS; this coroutine never waits for that task to
		// finish.
		MultiTASK MultiTASK = AbstractObject.ႥႤ(new MultiTASK(GUI_FLASH.Ⴀ(OrientarPlano.Ⴃ(773425426, 0), ALL.GV.TASKS.MultiTASKS_index, 618, 632), 1), 980, 985);
		TASK_ITEM TASK_ITEM = MultiTASK.Add_ITEM(new TASK_ITEM(CameraProjecter_Script.Ⴅ(875872552, 0)));

		TASK_ITEM.SET_Instruction(ATLAS_Instruction.SEND_SHARING_LINKS);

		ParsePlatform(Generate_FACEBOOK_link());

		// Flipping FB_clicked one frame later means a later OnGUI pass, not the one handling the
		// click, swaps in the check button.
		yield return new WaitForEndOfFrame();

		FB_clicked = true;
	}

	public IEnumerator CheckShared()
	{
        WaitingForChecked = true;
		MultiTASK MultiTASK = AbstractObject.ႥႤ(new MultiTASK(GUI_FLASH.Ⴀ(AbstractObject.Ⴀ(440421262, 7), ALL.GV.TASKS.MultiTASKS_index, 950, 932), 1), 207, 194);
		TASK_ITEM TASK_ITEM = MultiTASK.Add_ITEM(new TASK_ITEM(OrientarPlano.Ⴃ(773425486, 1)));
		TASK_ITEM.SET_Instruction(ATLAS_Instruction.CHECK_SHARING_LINKS);

		// Polls once per frame until percent reaches 1; if it never does, WaitingForChecked stays
		// true and the busy button remains.
		while (MultiTASK.percent < 1)
			yield return new WaitForEndOfFrame();

		if (TASK_ITEM.error)
		{
			// Queued flashes are cleared first so the error (text 165, 6 seconds) shows alone.
			GUI_CONTROLLER.GUI_FLASH_Script.FH.Clear();
			GUI_CONTROLLER.GUI_FLASH_Script.FH.AddMsg(new FlashMsg(ALL.GV.TRANS.ATArr[165].val, 6f, flashtype.error));
		}
		else
		{
			GUI_CONTROLLER.SetCurrentStep(ReturnToGS);
			GUI_CONTROLLER.GUI_BAR_Script.CheckVisibilities();
			GUI_CONTROLLER.GUI_BAR_Script.Set_ExtensionInterface(ReturnToExtensionFX);

		}

        // Both flags reset on error too, so a failed check sends the user back to the share
        // button.
        WaitingForChecked = false;
		FB_clicked = false;
	}
    #endregion

    #region APIEXTERNA

	public void ParsePlatform(string link)
	{
		// Web player builds hand the link to a page-side function through ExternalCall; other
		// platforms open it with the system handler.
		if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
			Application.ExternalCall(PayPalExpressCheckOut.Ⴅ(155858196, 0), link);
		else
			Application.OpenURL(link);
	}
	#endregion

	#region GENERATE_LINK
	/// <summary>
	/// Each generator stores its result in link as well as returning it, so the panels show the
	/// most recently generated link.
	/// </summary>
	public string Generate_SharedPage()
	{
		link = PayPalExpressCheckOut.Ⴅ(155858407, 6);
		return link;
	}
	public string Generate_FACEBOOK_link()
	{
        // The SUB call also assigns link, but this outer assignment overwrites it with the
        // combined string.
        link = GUI_MODALWINDOW.Ⴍ(AbstractObject.Ⴀ(440421325, 3), Generate_FACEBOOK_link_SUB(), 861, 806);

		return link;
	}
	public string Generate_FACEBOOK_link_SUB()
	{
        link = GUI_CURSOR.LastClick.Ⴍ(226832688, 8);
		return link;
	}
	public string Generate_TWITTER_link()
	{
        link = WELCOME_Script.Ⴄ(597902273, 8);
		return link;
	}
	public string Generate_GOOGLE_link()
	{
        link = AbstractObject.Ⴓ(153643099, 5);
		return link;
	}
	#endregion

    //FUNCIONES PERSONALIZADAS PARA QUE NO LO DESESERICE AUTOMATICAMENTE
	public void MakeCONTENTs(Rect WindowRect)
	{
		GUI.Label(new Rect(10, 20, WindowRect.width - 20, 30), ALL.GV.TRANS.ATArr[310].val, CameraProjecter_Script.Ⴅ(875872769, 1));
		// Three 80-wide buttons with 20 gaps, centred: for a width of 440 their x values are 80,
		// 180 and 280.
		if (GUI.Button(new Rect(WindowRect.width / 2f - 40f - 20 - 80, 60, 80, 80), LOGO_Facebook))
		{
			ParsePlatform(Generate_FACEBOOK_link());

		}

		if (GUI.Button(new Rect(WindowRect.width / 2f - 40f, 60, 80, 80), LOGO_Twitter))
		{
            ParsePlatform(Generate_TWITTER_link());
		}

		if (GUI.Button(new Rect(WindowRect.width / 2f + 40f + 20, 60, 80, 80), LOGO_Google))
		{
			ParsePlatform(Generate_GOOGLE_link());
		}
		// The link text area appears only after some generator has run; otherwise text 312 is
		// shown.
		if (link != string.Empty)
		{
			GUI.Label(new Rect(10, 150, WindowRect.width - 20, 50), ALL.GV.TRANS.ATArr[311].val);
			GUI.TextArea(new Rect(10, 190, WindowRect.width - 20, 40), link);
		}
		else
		{
			GUI.Label(new Rect(10, 150, WindowRect.width-20, 60), ALL.GV.TRANS.ATArr[312].val);
		}
	}

	// CONSTRUIR LAS OPCIONES DE LA EXTENSION
	public void SocialExtension(Rect WindowRect)
	{
		// Fixed at 440x320 and centred on each call, e.g. an 800x600 window gives x=180, y=140.
		CentralArea.width = 440;
		CentralArea.height = 320;

		CentralArea.x = WindowRect.width / 2f - CentralArea.width / 2f;
		CentralArea.y = WindowRect.height / 2f - CentralArea.height / 2f;

		GUI.BeginGroup(CentralArea);

		GUI.Label(new Rect(10, 20, CentralArea.width - 20, 30), ALL.GV.TRANS.ATArr[160].val, CameraProjecter_Script.Ⴅ(875872768, 0));
		GUI.Label(new Rect(10, 50, CentralArea.width - 20, 30), ALL.GV.TRANS.ATArr[161].val);

		// With the cart shown, the share button and cart button sit side by side (x 50 and 270);
		// otherwise the share button is on the left with text 162 beside it.
		if (ALL.GV.GUIs.show_Cart)
		{
			if (!FB_clicked)
			{
				if (GUI.Button(new Rect(CentralArea.width / 2f - 50 - 20 - 100, 90, 100, 100), LOGO_Facebook))
				{
					StartCoroutine(ClickShared());

				}
			}
			else
			{
				if (!WaitingForChecked)
				{
					if (GUI.Button(new Rect(CentralArea.width / 2f - 50 - 20 - 100, 90, 100, 100), ALL.GV.TRANS.ATArr[164].val, PayPalExpressCheckOut.Ⴅ(155858184, 8)))
					{
						StartCoroutine(CheckShared());

					}
				}
				else
				{
					// Busy indicator while the check runs; clicking it is ignored.
					if (GUI.Button(new Rect(CentralArea.width / 2f - 50 - 20 - 100, 90, 100, 100), ALL.GV.TRANS.ATArr[194].val, PayPalExpressCheckOut.Ⴅ(155858178, 2)))
					{

					}
				}
			}

			if (GUI.Button(new Rect(CentralArea.width / 2f + 50, 90, 100, 100), LOGO_Cart))
			{
				Deserializador_Script.OpenStore(string.Empty);
			}
			GUI.Label(new Rect(CentralArea.width / 2f - 100 - 20 - 100, 190, 200, 80), ALL.GV.TRANS.ATArr[162].val);
			GUI.Label(new Rect(CentralArea.width / 2f, 190, 200, 80), ALL.GV.TRANS.ATArr[163].val);
		}
		else
		{
			if (!FB_clicked)
			{
				if (GUI.Button(new Rect(10, 90, 100, 100), LOGO_Facebook))
				{
					StartCoroutine(ClickShared());
				}
			}
			else
			{
				if (!WaitingForChecked)
				{
					if (GUI.Button(new Rect(10, 90, 100, 100), ALL.GV.TRANS.ATArr[164].val, PayPalExpressCheckOut.Ⴅ(155858181, 5)))
					{
						StartCoroutine(CheckShared());

					}
				}
				else
				{
					if (GUI.Button(new Rect(10, 90, 100, 100), ALL.GV.TRANS.ATArr[193].val, PayPalExpressCheckOut.Ⴅ(155858184, 8)))
					{
						
					}
				}
			}

			GUI.Label(new Rect(120, 90, CentralArea.width - 140, 100), ALL.GV.TRANS.ATArr[162].val);
		}
		// Drawn inside the group, so y=270 is relative to CentralArea.
		if (link != string.Empty)
		{
			GUI.TextArea(new Rect(0, 270, CentralArea.width-40, 40), link);
		}
		GUI.EndGroup();
	}
}
