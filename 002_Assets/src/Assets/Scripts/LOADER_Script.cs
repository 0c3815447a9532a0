/*
 * Configures the app from an XML document: the Start coroutine takes one node out of the document
 * and fills global server, link, language, pack, feature-flag, donation and ad-timing values from
 * it, then builds interface windows and the tutorial. When a share link is present, it waits a
 * frame, copies five welcome strings onto a shared object, and polls a three-item translation task
 * set until it reports completion. The donation identifiers read here go to PrepareBilling, a
 * second coroutine that attaches BillingParser to a billing receiver found in the scene. Flags are
 * all set before the cart check and window generation, which read them.
 */
using System.Collections;
using System.Xml;
using UnityEngine;

public partial class LOADER_Script : MonoBehaviour
{
	/// <summary>
	/// Iterator method, so it only runs when driven through StartCoroutine; the nested yields
	/// spread its later work across frames.
	/// </summary>
	private IEnumerator Start(XmlDocument doc)
	{
		Debug.Log(GUI_CURSOR.LastClick.Ⴍ(226833065, 7));
		// Every later read goes through nodo, so a null here makes the first direct
		// nodo.SelectSingleNode call throw NullReferenceException.
		XmlNode nodo = LABELS_Script.Ⴀ(WELCOME_Script.Ⴍ(doc, 272, 301), AbstractObject.Ⴀ(440422294, 8), 431, 386);
		// The array length comes from a value read from nodo; zero gives an empty array and skips
		// the loop, and a negative value throws OverflowException.
		ALL.GV.ENLACER.assetsserver_array = new ALL.ENLACER_lib.AssetServer[ViewMODE_Script.Ⴅ(HISTOLOGYS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, PayPalExpressCheckOut.Ⴅ(155858870, 6), 68, 105), 39, 47), 862, 864)];
		for (int i = 0; i < ALL.GV.ENLACER.assetsserver_array.Length; i++)
		{
			// Each slot is built from the i-th entry of the same child, so every index below
			// Length is filled.
			ALL.GV.ENLACER.assetsserver_array[i] = new ALL.ENLACER_lib.AssetServer(FOLDERS_Script.Ⴐ(FlashHelper.Ⴈ(HISTOLOGYS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, PayPalExpressCheckOut.Ⴅ(155858866, 2), 681, 644), 594, 602), i, 895, 783), 811, 782));
		}
		// Runs alongside this coroutine; Start does not wait for it.
		StartCoroutine(DragHelper.Ⴈ(this, 352, 368));
		// currserver and storeurl stay in locals until near the end, where storeurl goes to
		// phpMainUrl and currserver to ENLACER.storeurl.
		string currserver = GUI_TABLEVIEWER.Ⴀ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, MouseOrbit.Ⴗ(1197316544, 7), 391, 426), 622, 587), 130, 218);
		string storeurl = GUI_TABLEVIEWER.Ⴀ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, PayPalExpressCheckOut.Ⴅ(155858823, 7), 186, 151), 644, 673), 585, 529);
		ALL.GV.ENLACER.donationsurl  = GUI_TABLEVIEWER.Ⴀ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, GUI_CURSOR.Ⴓ(1717594914, 1), 102, 75), 854, 883), 788, 844);
		ALL.GV.ENLACER.SocialUrl_Facebook = GUI_TABLEVIEWER.Ⴀ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, GUI_CURSOR.LastClick.Ⴍ(226833053, 8), 307, 286), 561, 532), 529, 585);
		ALL.GV.ENLACER.SocialUrl_Twitter = GUI_TABLEVIEWER.Ⴀ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, MouseOrbit.Ⴗ(1197316556, 6), 130, 175), 248, 221), 672, 760);
		ALL.GV.ENLACER.SocialUrl_Google = GUI_TABLEVIEWER.Ⴀ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, AbstractObject.Ⴓ(153643726, 8), 34, 15), 341, 368), 943, 1015);
		// The same child is read again inside the loop, indexed by i, so the terms array gets one
		// entry per counted language.
		int i18n_LANGS = ViewMODE_Script.Ⴅ(HISTOLOGYS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, GUI_CURSOR.Ⴓ(1717594836, 6), 568, 533), 587, 579), 40, 22);
		axm.Ⴍ.GUI_LOGIN_Script.TRANS_TermsOfUse_terms = new string[i18n_LANGS];
		for (int i = 0; i < i18n_LANGS; i++)
		{
			axm.Ⴍ.GUI_LOGIN_Script.TRANS_TermsOfUse_terms[i] = FOLDERS_Script.Ⴐ(FlashHelper.Ⴈ(HISTOLOGYS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, GUI_CURSOR.Ⴓ(1717594836, 6), 982, 1019), 898, 906), i, 586, 570), 803, 774);
		}
		// These five strings are used only in the share-link branch, where they land in order in
		// Welcome_TITLE, Welcome_MSG, Welcome_IMG_ID, Welcome_LINK_text and Welcome_LINK_url.
		string sharetext 				= FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, AbstractObject.Ⴀ(440420014, 1), 184, 149), 44, 9);
		string sharelink 				= FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, GUI_CURSOR.Ⴓ(1717595078, 5), 699, 662), 650, 687);
		string welcomeText 				= FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, MouseOrbit.Ⴗ(1197317121, 1), 883, 862), 73, 108);
		string welcomeGraphics 			= FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, AbstractObject.Ⴀ(440420006, 1), 666, 695), 255, 218);
		string welcomeGraphicsLinkText  = FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, GUI_CURSOR.Ⴓ(1717594831, 0), 699, 662), 142, 171);
		// Packs are rebuilt only when this child exists; otherwise PACKS keeps whatever it already
		// held.
		if (LABELS_Script.Ⴀ(nodo, GUI_CURSOR.LastClick.Ⴍ(226833031, 7), 769, 812) != null)
		{
			int nPACKS = ViewMODE_Script.Ⴅ(HISTOLOGYS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, GUI_CURSOR.LastClick.Ⴍ(226833027, 3), 464, 509), 1009, 1017), 975, 1009);
			PACKS = new PACKITEM[nPACKS];
			// One task group collects a task item for every pack built in the loop below.
			ALL.TASK_lib.MultiTASK multiTASK = AbstractObject.ႥႤ(new ALL.TASK_lib.MultiTASK(GUI_CURSOR.LastClick.Ⴍ(226833013, 7), 3), 623, 610);
			for (int i = 0; i < nPACKS; i++)
			{
				PACKS[i] = new PACKITEM();
				GUI_FLASH.Ⴍ(PACKS[i], FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(FlashHelper.Ⴈ(HISTOLOGYS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, GUI_CURSOR.LastClick.Ⴍ(226833031, 7), 104, 69), 970, 962), i, 491, 411), TEST_Script.Ⴗ(474964935, 0), 970, 999), 35, 6), 767, 762);
				PACKS[i].ID_Translated = IeBLENDER_Script.Ⴗ(PACKS[i], 300, 298);
				PACKS[i].PATH = FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(FlashHelper.Ⴈ(HISTOLOGYS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, GUI_CURSOR.LastClick.Ⴍ(226833024, 0), 844, 865), 391, 399), i, 828, 844), AbstractObject.Ⴓ(153643831, 4), 340, 377), 674, 647);
				// Count is read before Add_ITEM runs, so the first pack's label starts from "0",
				// the second from "1", and so on.
				ALL.TASK_lib.TASK_ITEM itemINLAYER = multiTASK.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(GUI_TOOLS.Ⴗ(multiTASK.Count.ToString(), GUI_CURSOR.Ⴓ(1717595591, 1), PACKS[i].ID_Translated, 326, 331)));
				// Unity's cache is checked for the pack's PATH at version 0, so a pack cached
				// under another version reads as not cached.
				PACKS[i].cached = Caching.IsVersionCached(PACKS[i].PATH, 0);
				// ID_Translated is passed by ref, so this call may overwrite the value set from
				// the pack a few lines above.
				ViewMODE_Script.Ⴄ(itemINLAYER, ref PACKS[i].ID_Translated, new string[]{WELCOME_Script.Ⴄ(597901934, 5), i.ToString()}, 224, 241);
			}
		}

		// Each flag is the bool result of the comparison; the trailing "&& true" leaves it
		// unchanged.
		ALL.GV.GUIs.SERVERSTATE_BETA = PayPalExpressCheckOut.Ⴈ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, GUI_CURSOR.LastClick.Ⴍ(226832977, 7), 312, 277), 433, 404), GUI_CURSOR.LastClick.Ⴍ(226833513, 5), 747, 763) && true;
		ALL.GV.GUIs.show_DemoFBExtension = PayPalExpressCheckOut.Ⴈ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, TEST_Script.Ⴗ(474965664, 7), 567, 538), 407, 434), GUI_CURSOR.LastClick.Ⴍ(226833516, 0), 460, 476) && true;
		ALL.GV.GUIs.show_Cart = 				PayPalExpressCheckOut.Ⴈ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, MouseOrbit.Ⴗ(1197316514, 4), 540, 561), 426, 399), GUI_CURSOR.LastClick.Ⴍ(226833517, 1), 203, 219) && true;
		ALL.GV.GUIs.show_RegisterForm = 		PayPalExpressCheckOut.Ⴈ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, AbstractObject.Ⴀ(440419960, 0), 928, 909), 233, 204), GUI_CURSOR.LastClick.Ⴍ(226833513, 5), 918, 902) && true;
		ALL.GV.GUIs.show_RenovarAmpliar = 		PayPalExpressCheckOut.Ⴈ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, AbstractObject.Ⴓ(153643837, 5), 274, 319), 454, 483), GUI_CURSOR.LastClick.Ⴍ(226833517, 1), 105, 121) && true;
		ALL.GV.GUIs.show_FavouritesPlus = 		PayPalExpressCheckOut.Ⴈ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, CameraProjecter_Script.Ⴅ(875873427, 5), 926, 947), 593, 628), GUI_CURSOR.LastClick.Ⴍ(226833514, 6), 355, 371) && true;
		ALL.GV.GUIs.show_FavouritesList = 		PayPalExpressCheckOut.Ⴈ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, PayPalExpressCheckOut.Ⴅ(155858847, 2), 992, 973), 968, 1005), GUI_CURSOR.LastClick.Ⴍ(226833518, 2), 482, 498) && true;
		ALL.GV.GUIs.show_InAppRating = 			PayPalExpressCheckOut.Ⴈ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, WELCOME_Script.Ⴄ(597905230, 2), 93, 112), 490, 463), GUI_CURSOR.LastClick.Ⴍ(226833514, 6), 951, 935) && true;
		// These ad settings are floats, not flags.
		ALL.GV.GUIs.show_ADDS_MINCOMPS = 		ObjectStarter.Ⴓ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, GUI_CURSOR.Ⴓ(1717594877, 7), 550, 523), 36, 1), 907, 921);
		ALL.GV.GUIs.show_ADDS_Register = 		ObjectStarter.Ⴓ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, GUI_CURSOR.LastClick.Ⴍ(226832961, 2), 224, 205), 308, 273), 846, 860);
		ALL.GV.GUIs.show_ADDS_Donation = 		ObjectStarter.Ⴓ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, MouseOrbit.Ⴗ(1197316520, 2), 543, 562), 423, 386), 339, 321);
		ALL.GV.GUIs.show_ADDS_Sharing = 		ObjectStarter.Ⴓ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, AbstractObject.Ⴓ(153643806, 8), 31, 50), 387, 422), 733, 719);
		ALL.GV.GUIs.show_ADDS_BALANCE_FBorDonation = ObjectStarter.Ⴓ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, PayPalExpressCheckOut.Ⴅ(155858531, 0), 21, 56), 921, 956), 602, 584);
		// Only the key's presence is checked, not its value; because this runs after the XML read
		// above, it overrides show_ADDS_BALANCE_FBorDonation.
		if (PlayerPrefs.HasKey(TEST_Script.Ⴗ(474964331, 5))) //NO QUEREMOS SER MOLESTADOS
		{
			ALL.GV.GUIs.DISABLE_ADDS = true;
			ALL.GV.GUIs.show_ADDS_BALANCE_FBorDonation = 1f;
		}
		ALL.GV.GUIs.donmethod_Paypal = 			PayPalExpressCheckOut.Ⴈ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, CameraProjecter_Script.Ⴅ(875873469, 1), 514, 559), 83, 118), GUI_CURSOR.LastClick.Ⴍ(226833514, 6), 701, 685) && true;
		// Besides the XML value, this flag also needs the app to be running on Android.
		ALL.GV.GUIs.donmethod_GoogleWallet = 	PayPalExpressCheckOut.Ⴈ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, PayPalExpressCheckOut.Ⴅ(155858500, 0), 767, 722), 587, 622), GUI_CURSOR.LastClick.Ⴍ(226833513, 5), 736, 752) && (Application.platform == RuntimePlatform.Android) && true;
		// aux holds donation identifiers and aux2 the matching amounts, both split on a single
		// character; they are paired by index.
		string[] aux = AccionActual.Ⴀ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, AbstractObject.Ⴀ(440419936, 4), 140, 161), 492, 457), new char[]{GUI_MODALWINDOW.Ⴃ(AbstractObject.Ⴓ(153644268, 4), 0, 869, 832)}, 738, 740);
		string[] aux2 = AccionActual.Ⴀ(FOLDERS_Script.Ⴐ(LABELS_Script.Ⴀ(nodo, WELCOME_Script.Ⴄ(597905241, 6), 489, 452), 234, 207), new char[]{GUI_MODALWINDOW.Ⴃ(AbstractObject.Ⴓ(153644270, 6), 0, 1008, 981)}, 705, 711);
		axm.Ⴍ.GUI_ADDS_Script.DonateArray = new GUI_ADDS.DonateItem[aux.Length];
		for(int i = 0; i < aux.Length; i++)
		{
			string iDon 	= aux[i];
			// aux2 must have at least as many entries as aux: three identifiers with two amounts
			// throws IndexOutOfRangeException at i = 2.
			float mDon 		= ObjectStarter.Ⴓ(aux2[i], 381, 367);
			axm.Ⴍ.GUI_ADDS_Script.DonateArray[i] = new GUI_ADDS.DonateItem(iDon, mDon);
			Debug.Log(iDon + WELCOME_Script.Ⴄ(597902853, 7) + mDon);
		}

		// Gets the same identifier list used for DonateArray; this coroutine does not wait for it.
		StartCoroutine(PrepareBilling(aux));

		// float.Parse uses the current culture's number format, and a missing node throws
		// NullReferenceException on InnerText.
		axm.Ⴍ.GUI_ADDS_Script.MaxForceWait = float.Parse(nodo.SelectSingleNode(MouseOrbit.Ⴗ(1197316480, 1)).InnerText);
		axm.Ⴍ.GUI_ADDS_Script.MinForceWait = float.Parse(nodo.SelectSingleNode(TEST_Script.Ⴗ(474965693, 1)).InnerText);
		ALL.GV.GUIs.show_ADDS_Intersticial1 = float.Parse(nodo.SelectSingleNode(AbstractObject.Ⴀ(440419912, 1)).InnerText);
		ALL.GV.GUIs.show_ADDS_Intersticial2 = float.Parse(nodo.SelectSingleNode(CameraProjecter_Script.Ⴅ(875873455, 0)).InnerText);
		ALL.GV.GUIs.show_ADDS_Intersticial3 = float.Parse(nodo.SelectSingleNode(WELCOME_Script.Ⴄ(597905254, 5)).InnerText);
		ALL.GV.GUIs.show_ADDS_Exit = float.Parse(nodo.SelectSingleNode(OrientarPlano.Ⴃ(773424692, 0)).InnerText);
		ALL.GV.GUIs.show_ADDS_NoADDSTime = float.Parse(nodo.SelectSingleNode(TEST_Script.Ⴗ(474965592, 6)).InnerText);
		ALL.GV.GUIs.show_ADDS_MaxAdds = float.Parse(nodo.SelectSingleNode(AbstractObject.Ⴀ(440420279, 4)).InnerText);
		// string == is an ordinal, case-sensitive comparison, so only an exact match sets
		// hidingLOGIN.
		ALL.GV.GUIs.hidingLOGIN = nodo.SelectSingleNode(CameraProjecter_Script.Ⴅ(875873493, 4)).InnerText == GUI_CURSOR.LastClick.Ⴍ(226833513, 5) && true;

		Debug.Log(OrientarPlano.Ⴃ(773424705, 4) + ALL.GV.GUIs.show_Cart);
		// Runs after show_Cart is assigned, so the cart check sees the XML value.
		axm.Ⴍ.Check_GUI_CART();

		ALL.GV.ENLACER.phpMainUrl = storeurl;
		ALL.GV.ENLACER.storeurl = currserver;
		// Window and tutorial generation follow all flag assignments above.
		axm.Ⴍ.GUI_EXTENSION_Script.Generate_InterfaceWindows();
		axm.Ⴍ.GUI_TUTORIAL_Script.CrearTutorial();
		// Reset to false first, so a missing or non-matching preference always leaves advanced
		// mode off.
		axm.Ⴍ.GUI_TOOLS_Script.CentralAdvanced = false;
		if (PlayerPrefs.HasKey(CameraProjecter_Script.Ⴅ(875874202, 0)) && PlayerPrefs.GetString(CameraProjecter_Script.Ⴅ(875874202, 0)) == WELCOME_Script.Ⴄ(597901601, 4))
			axm.Ⴍ.GUI_TOOLS_Script.CentralAdvanced = true;

		// Only the empty string is excluded; a null sharelink also enters this branch.
		if (sharelink != string.Empty)
		{
			yield return new WaitForEndOfFrame();

			axm.ႭႠ.Welcome_TITLE 						= sharetext;
			axm.ႭႠ.Welcome_MSG 							= sharelink;
			axm.ႭႠ.Welcome_IMG_ID						= welcomeText;
			axm.ႭႠ.Welcome_LINK_text 					= welcomeGraphics;
			axm.ႭႠ.Welcome_LINK_url  					= welcomeGraphicsLinkText;
				
			// Each parseTRANSLATION call below gets a welcome field by ref and may rewrite it in
			// place as its task item progresses.
			ALL.TASK_lib.MultiTASK multITASK = ALL.TASK_lib.Anadir_MultiTASK(new ALL.TASK_lib.MultiTASK(AbstractObject.Ⴓ(153643435, 3), 3));	

			ALL.TASK_lib.TASK_ITEM item_MULTI_t4t3_ALL = multITASK.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(GUI_CURSOR.Ⴓ(1717594858, 5)));			
			ALL.TRANS_lib.parseTRANSLATION(item_MULTI_t4t3_ALL, ref axm.ႭႠ.Welcome_TITLE, new string[]{WELCOME_Script.Ⴄ(597901405, 1), AbstractObject.Ⴀ(440420010, 5)});

			ALL.TASK_lib.TASK_ITEM item_MULTI_multis_ALL = multITASK.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(WELCOME_Script.Ⴄ(597905284, 1)));
			ALL.TRANS_lib.parseTRANSLATION(item_MULTI_multis_ALL, ref axm.ႭႠ.Welcome_MSG, new string[]{WELCOME_Script.Ⴄ(597901405, 1), GUI_CURSOR.Ⴓ(1717595076, 7)});

			ALL.TASK_lib.TASK_ITEM item_MULTI_multiTASK_ALL = multITASK.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(PayPalExpressCheckOut.Ⴅ(155858479, 2)));
			ALL.TRANS_lib.parseTRANSLATION(item_MULTI_multiTASK_ALL, ref axm.ႭႠ.Welcome_LINK_text, new string[]{WELCOME_Script.Ⴄ(597901406, 2), AbstractObject.Ⴀ(440420002, 5)});

			// If percent never reaches 1, this coroutine never finishes and the line after the
			// branch is never reached.
			while (multITASK.percent < 1f)
			{
				yield return new WaitForEndOfFrame();
			}
		}
		// Clears only the local parameter; any reference the caller holds is unaffected.
		doc = null;
	}

	/// <summary>
	/// GameObject.Find returns null when no object has that name, and GetComponent on it then
	/// throws NullReferenceException.
	/// </summary>
	public IEnumerator PrepareBilling(string[] moreSkus)
	{
		UnityGameObjectReceiverIAB donGUIBILLING = GameObject.Find(OrientarPlano.Ⴃ(773423216, 7)).GetComponent<UnityGameObjectReceiverIAB>();
		// Registers BillingParser, wrapped in an ALL.FxHandler, with the billing receiver before
		// the SKU list is passed on.
		UIBar.Ⴃ(donGUIBILLING, new ALL.FxHandler(BillingParser), 242, 203);
		ShaderLibrary.Ⴅ(moreSkus, 989, 996);
		// Yields once so the coroutine ends on the next end-of-frame.
		yield return new WaitForEndOfFrame();
	}
}
