// String tables of the obfuscator (Assembly-CSharp part): each returns the literal at position id ^ salt.

public static partial class AbstractMap
{
	public static int Ⴓ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 300979060: return 0;
			default: return 0;
		}
	}
}

public partial class AbstractObject
{
	public static string Ⴀ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 440419422: return "loadpag: no se pudo cargar la pagina";
			case 440419447: return "Creating histologies";
			case 440419831: return "play";
			case 440419843: return "NEW_PAGE";
			case 440419913: return "show_ADDS_Intersticial1";
			case 440419940: return "DonateSKUs";
			case 440419960: return "show_RegisterForm";
			case 440419995: return "ATArr";
			case 440420007: return "welcomeGraphics";
			case 440420015: return "sharetext";
			case 440420031: return "The page you asked for is not available.";
			case 440420275: return "show_ADDS_MaxAdds";
			case 440420532: return "Selecciona tu idioma";
			case 440420815: return "LOADING SHORTCUTS";
			case 440420824: return "Espanol";
			case 440420929: return "This e-mail address is not registered.";
			case 440421188: return "The activation code is not valid.";
			case 440421204: return "Password changed";
			case 440421257: return "CHECK_SHARING_";
			case 440421326: return "https://www.facebook.com/sharer/sharer.php?u=";
			case 440421332: return "LabelID";
			case 440421422: return "moneda";
			case 440421433: return "estacion";
			case 440421508: return "cotizacion";
			case 440421518: return "logistica";
			case 440421578: return "rio";
			case 440421593: return ">";
			case 440421608: return "deposito";
			case 440421619: return "orden";
			case 440421629: return "reemplazo";
			case 440421661: return "Lista de etiquetas guardada";
			case 440421675: return "RELOAD_LABELLIST";
			case 440421704: return "WH";
			case 440421827: return "AUTOLABEL_ALL";
			case 440421832: return "LABEL_";
			case 440421880: return "The registration could not be completed.";
			case 440421959: return "Histologia guardada";
			case 440421968: return "false";
			case 440422218: return "translations";
			case 440422224: return "0.";
			case 440422240: return "_IN";
			case 440422255: return "ERROR_MSG";
			case 440422302: return "DATA";
			default: return string.Empty;
		}
	}

	public static string DecodeText(int id, int salt) { return Ⴀ(id, salt); }

	public static string GT(int id, int salt) { return Ⴀ(id, salt); }

	public static string Ⴓ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 153642176: return "Checking resources";
			case 153642310: return "Starting viewer";
			case 153642336: return "Loading quality";
			case 153642404: return "Checking personal book";
			case 153643009: return "This user does not exist.";
			case 153643102: return "https://plus.google.com/share?url=https://www.anatomy-app.example/";
			case 153643204: return "TABLE";
			case 153643274: return "Select your language";
			case 153643290: return "The activation code could not be sent.";
			case 153643312: return "tr ";
			case 153643317: return "th ";
			case 153643327: return "ACTIVATIONCODE_";
			case 153643410: return "Guest";
			case 153643432: return "WELCOME_TRANSLATION";
			case 153643471: return "NONE";
			case 153643474: return "#SELF#";
			case 153643478: return ";";
			case 153643491: return " ID: ";
			case 153643718: return "SocialUrl_Google";
			case 153643759: return "SELF_";
			case 153643798: return "show_ADDS_Sharing";
			case 153643827: return "PATH";
			case 153643832: return "show_RenovarAmpliar";
			case 153643950: return "camera_sensibility";
			case 153644057: return "AlphaTxt_2nd";
			case 153644074: return "OBJECT_TEXTURE";
			case 153644129: return "StartGUITranslations";
			case 153644153: return "IMG2D";
			case 153644244: return " x ";
			case 153644264: return ",";
			case 153644300: return "Reconnect";
			case 153644312: return "ERROR_LINK1";
			case 153644362: return " tamano: ";
			case 153644464: return "/";
			case 153644475: return "mouse";
			case 153644476: return ".";
			case 153644675: return "This e-mail address is already registered.";
			case 153644787: return "E-mail";
			case 153644818: return "texto";
			case 153644855: return "HASHDATE";
			default: return string.Empty;
		}
	}

	public static string DecodeString(int id, int salt) { return Ⴓ(id, salt); }

	public static string GetText(int id, int salt) { return Ⴓ(id, salt); }
}

public static partial class Actions
{
	public static string Object(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 440683947: return "ATLAS user";
			default: return string.Empty;
		}
	}
}

public static partial class C0E8EA10
{
	public static string Ⴃ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 933720984: return "Pass words";
			case 933720991: return "Login cancelled";
			case 933720997: return "EXIT";
			default: return string.Empty;
		}
	}
}

public partial class CameraProjecter_Script
{
	public static string Ⴅ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 875872271: return "FOLDERID";
			case 875872287: return "Password should be typed exactly twice (Need to be the same)";
			case 875872326: return "AUTOLABEL_IN";
			case 875872346: return "OnLabelLargeClick";
			case 875872495: return "User name should have only letters and numbers";
			case 875872511: return "This user name is already taken.";
			case 875872552: return "SEND_SHARING_LINKS";
			case 875872614: return "CONTAINER_DESC";
			case 875872641: return "CV";
			case 875872768: return "ItemTitle";
			case 875872809: return "ERROR_TEXTURE";
			case 875872860: return "Normalita";
			case 875872870: return "SAVING_SCHEME";
			case 875872898: return "BumpMap";
			case 875872911: return "_MainTex";
			case 875872924: return "SAVE_HISTOLOGY_";
			case 875873004: return "chart_line";
			case 875873034: return "impuesto";
			case 875873157: return "TransparentBut";
			case 875873177: return "Guardando PNG: ";
			case 875873191: return "posx";
			case 875873207: return "Graphics card not supported";
			case 875873219: return "campo";
			case 875873231: return "segmento";
			case 875873234: return "id";
			case 875873240: return "contrato";
			case 875873249: return "email";
			case 875873263: return "tabla";
			case 875873275: return "pingtime";
			case 875873430: return "show_FavouritesPlus";
			case 875873455: return "show_ADDS_Intersticial2";
			case 875873468: return "donmethod_Paypal";
			case 875873489: return "hidingLOGIN";
			case 875873540: return "Reading quality";
			case 875873579: return "Loading default quality";
			case 875873610: return "Opening library";
			case 875873617: return "\r\n";
			case 875873624: return "The pass word could not be read.";
			case 875873625: return "palabrapase";
			case 875873635: return "EUR";
			case 875873753: return "LastUser";
			case 875873792: return "Negrita";
			case 875873804: return "Invitado";
			case 875873834: return "InlineText";
			case 875873844: return "Spanish";
			case 875873868: return "textarea";
			case 875873979: return "FOLDER ERROR: ";
			case 875874006: return "/?";
			case 875874007: return "=";
			case 875874049: return "TEXTURE_HANDLER";
			case 875874078: return "ESTRUCTURE_NAME";
			case 875874161: return "DOWNLOAD_NEW_FOLDER";
			case 875874202: return "CentralAdvanced";
			case 875874211: return "Default_BumpMap";
			case 875874294: return "Pagina no encontrada: ";
			case 875874956: return "Checking your account";
			case 875874966: return "&nbsp;";
			case 875874971: return "newuser=";
			case 875874972: return "Write down your three pass words.";
			case 875874982: return "login=";
			case 875874985: return "Your pass words have been sent to your e-mail.";
			case 875874997: return "BMP:";
			default: return string.Empty;
		}
	}

	public static string DecodeString(int id, int salt) { return Ⴅ(id, salt); }

	public static string GT(int id, int salt) { return Ⴅ(id, salt); }
}

public static partial class DaeBoneHierarchy
{
	public static int Ⴐ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case -24896608: return 0;
			default: return 0;
		}
	}
}

public static partial class DataDownloadStatus
{
	public static int Ⴗ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 1824193842: return 32;
			default: return 0;
		}
	}
}

public static partial class DownloadManager
{
	public static int Ⴓ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 666682395: return 1;
			default: return 0;
		}
	}
}

public partial class ESTRUCTURES_Script
{
	public static string Ⴃ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 881678402: return "RETRY";
			case 881679284: return "dto";
			case 881679295: return "<button";
			case 881680281: return "&store=";
			case 881684496: return "required";
			default: return string.Empty;
		}
	}

	public static string Ⴍ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 1502016349: return "user=";
			default: return string.Empty;
		}
	}
}

public partial class FOLDERS_Script
{
	public static string Ⴄ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 37096392: return "OK";
			case 37096553: return "START";
			case 37097175: return "hash";
			case 37098222: return "IREGISTER";
			case 37098249: return "&pass=";
			default: return string.Empty;
		}
	}
}

public static partial class FORMS
{
	public static string Object(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 1789095844: return "packid";
			default: return string.Empty;
		}
	}
}

public static partial class FTOa
{
	public static string Object(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 152044478: return "_LOGIN";
			case 152089697: return "phase_";
			case 152090033: return "\\r";
			case 152090062: return "no self book";
			case 152090073: return "\n";
			case 152091410: return "&vet=";
			case 152091428: return "%VERSION%";
			case 152091433: return "&r=";
			case 152091444: return "HashDate";
			case 152091539: return "/forgot2.php";
			case 152091619: return "PRINT";
			case 152091682: return "-";
			case 152093167: return "&wifi=";
			case 152095393: return "&lang=";
			case 152095811: return "1";
			case 152096015: return "phase";
			case 152096177: return "step=";
			case 152096187: return "&mail=";
			default: return string.Empty;
		}
	}
}

public partial class GUI_CURSOR
{
	public static string Ⴓ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 1717593152: return "&";
			case 1717593162: return "PLAY";
			case 1717593167: return "{DOLLAR}";
			case 1717593172: return "_ZN_account_SG_ZN_logged_NZ_";
			case 1717593455: return "SERVER_NOTICE";
			case 1717594122: return "Default_AlphaTxT";
			case 1717594142: return "Histology";
			case 1717594149: return "IMG_POST";
			case 1717594153: return "IMG_PRE";
			case 1717594169: return "Page not found";
			case 1717594369: return "- ";
			case 1717594396: return "invitado";
			case 1717594432: return "Activation error";
			case 1717594448: return "Your password has been changed.";
			case 1717594572: return "Cargar_LabelList ";
			case 1717594831: return "welcomeGraphicsLinkText";
			case 1717594834: return "TermsOfUse";
			case 1717594863: return "Welcome_TITLE";
			case 1717594874: return "show_ADDS_MINCOMPS";
			case 1717594899: return "UPLOAD ERROR: ";
			case 1717594915: return "donationsurl";
			case 1717595075: return "sharelink";
			case 1717595094: return "WELCOME_IMG";
			case 1717595208: return "SES";
			case 1717595225: return "0_";
			case 1717595257: return "temporizador";
			case 1717595276: return "ERROR_TITLE";
			case 1717595282: return "ERROR_TXT";
			case 1717595313: return "x";
			case 1717595317: return "Guardando JPG: ";
			case 1717595334: return "Box_Style_But";
			case 1717595442: return "Error al guardar la histologia";
			case 1717595482: return "Deserializador";
			case 1717595485: return "\r";
			case 1717595489: return "\n\n";
			case 1717595496: return "color_level";
			case 1717595522: return "AlphaTxt";
			case 1717595577: return "GUI";
			case 1717595590: return "_";
			case 1717595642: return "MainTxt_2nd";
			case 1717595661: return "STATUS";
			case 1717595702: return "SELECTEDPAG_AUTOR";
			case 1717595776: return "INVITADO";
			case 1717595835: return "WD";
			case 1717595857: return "SEARCHED";
			case 1717596012: return "Error al guardar la lista de etiquetas";
			case 1717596028: return "SELECTED_LABEL";
			case 1717596052: return "SRV_ERR_05";
			case 1717596092: return "Registration error";
			case 1717596131: return "LOADPAG_COMP";
			default: return string.Empty;
		}
	}

	public static string DecodeString(int id, int salt) { return Ⴓ(id, salt); }

	public static string GT(int id, int salt) { return Ⴓ(id, salt); }

	public partial class LastClick
	{
		public static string Ⴍ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 226832396: return "ID: ";
				case 226832409: return "English";
				case 226832420: return "Demo";
				case 226832696: return "https://www.anatomy-app.example/";
				case 226832963: return "show_ADDS_Register";
				case 226832982: return "SERVERSTATE_BETA";
				case 226833010: return "PACKS_TRANSLATION";
				case 226833024: return "PACKS";
				case 226833045: return "SocialUrl_Facebook";
				case 226833070: return "Procesando WelcomeMSG";
				case 226833434: return "ping";
				case 226833450: return "Your graphics card cannot cut the models in this atlas.";
				case 226833462: return "GUITRANS_";
				case 226833473: return "SCHEME";
				case 226833503: return "_PRE";
				case 226833516: return "true";
				case 226833613: return " : documento de histologia";
				case 226833654: return "TX_PAINTER";
				case 226833660: return "TX_CALENDAR";
				case 226833674: return "TX_MAINBOARD";
				case 226833686: return "TX_ONLYME";
				case 226833689: return "demo";
				case 226833700: return "guest";
				case 226833800: return "LOADER";
				case 226833879: return "$PATH$";
				case 226833980: return "SELF_NAME";
				case 226834008: return "SAVE_LABELLIST_";
				case 226834012: return "%ID%";
				case 226834102: return "ROOT FOLDER: ";
				case 226834118: return "Register";
				case 226834184: return "UploadIMG";
				case 226835468: return "Setting quality";
				case 226835551: return "HASHDATE OK";
				case 226835635: return "PERSONAL_BOOK_OK";
				case 226835699: return "SRV_ERR_02";
				case 226835938: return "firma.onload = function(){ SendMessage('LOADER', 'Setear_WEBOPTIONS', 'loginReload'); };";
				case 226836437: return "\u20AC";
				default: return string.Empty;
			}
		}

		public static string DecodeString(int id, int salt) { return Ⴍ(id, salt); }

		public static string GT(int id, int salt) { return Ⴍ(id, salt); }
	}
}

public static partial class IRC
{
	public static string Ⴃ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 2084917486: return "hashdate";
			case 2084917494: return "IFORGOT";
			case 2084917501: return "&plan=";
			default: return string.Empty;
		}
	}
}

public partial class JsonReader : LitJson.JsonReader
{
	public JsonReader(string json) : base(json)
	{
	}

	public static partial class MsgWherePass
	{
		public static string Ⴍ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 572498340: return "url";
				case 572508132: return "&keys=";
				case 572509661: return "LOGIN_OK";
				case 572510965: return "CLOSE";
				case 572517601: return "self book loaded";
				default: return string.Empty;
			}
		}
	}
}

public static partial class KEYBOARD_MANAGER_Def
{
	public static string Ⴅ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 1352142370: return "RETRY_CONNECTION";
			case 1352142385: return "&product=";
			default: return string.Empty;
		}
	}
}

public static partial class LITERAL_Script
{
	public static string Ⴗ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 57363534: return "value";
			case 57363537: return "_ZN_gui_SG_ZN_connectionerror_NZ_";
			case 57364356: return "0000";
			default: return string.Empty;
		}
	}
}

public static partial class LONG
{
	public static bool Ⴃ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case -792166871: return true;
			case 783745248: return true;
			default: return false;
		}
	}
}

public static partial class MD5
{
	public static string Ⴃ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 1700696448: return "logout";
			case 1700696472: return "ATLAS4D";
			case 1700698090: return "&volume=";
			default: return string.Empty;
		}
	}
}

public partial class MouseOrbit
{
	public static string Ⴗ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 1197314157: return "ConODPARA_61";
			case 1197314162: return "ConODPARA_60";
			case 1197314586: return "ConODPARA_36";
			case 1197314603: return "ConODPARA_35";
			case 1197314616: return "ConODPARA_34";
			case 1197314633: return "ConODPARA_33";
			case 1197314654: return "ConODPARA_32";
			case 1197314671: return "ConODPARA_31";
			case 1197314684: return "ConODPARA_30";
			case 1197314690: return "ConODPARA_44";
			case 1197314707: return "ConODPARA_43";
			case 1197314720: return "ConODPARA_42";
			case 1197314737: return "ConODPARA_41";
			case 1197314758: return "ConODPARA_40";
			case 1197314775: return "ConODPARA_39";
			case 1197314788: return "ConODPARA_38";
			case 1197314805: return "ConODPARA_37";
			case 1197314826: return "ConODPARA_52";
			case 1197314843: return "ConODPARA_51";
			case 1197314856: return "ConODPARA_50";
			case 1197314873: return "ConODPARA_49";
			case 1197314894: return "ConODPARA_48";
			case 1197314911: return "ConODPARA_47";
			case 1197314924: return "ConODPARA_46";
			case 1197314941: return "ConODPARA_45";
			case 1197314947: return "ConODPARA_59";
			case 1197314960: return "ConODPARA_58";
			case 1197314977: return "ConODPARA_57";
			case 1197314998: return "ConODPARA_56";
			case 1197315015: return "ConODPARA_55";
			case 1197315028: return "ConODPARA_54";
			case 1197315045: return "ConODPARA_53";
			case 1197315076: return "ConODPARA_06";
			case 1197315093: return "ConODPARA_05";
			case 1197315130: return "ConODPARA_04";
			case 1197315147: return "ConODPARA_03";
			case 1197315160: return "ConODPARA_02";
			case 1197315177: return "ConODPARA_01";
			case 1197315212: return "ConODPARA_14";
			case 1197315229: return "ConODPARA_13";
			case 1197315234: return "ConODPARA_12";
			case 1197315251: return "ConODPARA_11";
			case 1197315264: return "ConODPARA_10";
			case 1197315281: return "ConODPARA_09";
			case 1197315302: return "ConODPARA_08";
			case 1197315319: return "ConODPARA_07";
			case 1197315333: return "ConODPARA_21";
			case 1197315370: return "ConODPARA_20";
			case 1197315387: return "ConODPARA_19";
			case 1197315400: return "ConODPARA_18";
			case 1197315417: return "ConODPARA_17";
			case 1197315425: return " (error)";
			case 1197315438: return "ConODPARA_16";
			case 1197315455: return "ConODPARA_15";
			case 1197315469: return "ConODPARA_29";
			case 1197315474: return "ConODPARA_28";
			case 1197315491: return "ConODPARA_27";
			case 1197315504: return "ConODPARA_26";
			case 1197315521: return "ConODPARA_25";
			case 1197315542: return "ConODPARA_24";
			case 1197315559: return "ConODPARA_23";
			case 1197315572: return "ConODPARA_22";
			case 1197315971: return "info";
			case 1197315978: return "{EURO}";
			case 1197316049: return "Reading saved quality";
			case 1197316072: return "#prev";
			case 1197316080: return "OpenPersonalBook: ";
			case 1197316121: return "TIMEKEY";
			case 1197316137: return "_ZN_gui_SG_ZN_loginerror_NZ_";
			case 1197316179: return "ShortCuts_SCHEME";
			case 1197316199: return "LogStyle";
			case 1197316213: return " %";
			case 1197316303: return "Default_MainTex";
			case 1197316481: return "MaxForceWait";
			case 1197316518: return "show_Cart";
			case 1197316522: return "show_ADDS_Donation";
			case 1197316551: return "currserver";
			case 1197316554: return "SocialUrl_Twitter";
			case 1197316567: return "The page could not be uploaded.";
			case 1197316580: return "DOWNLOAD_FOLDER_";
			case 1197316814: return "IF:Translate_contenedores_of_pag -->";
			case 1197316833: return "Forgot password";
			case 1197316968: return "Label preview: no label in the 2D viewer";
			case 1197316984: return "AUTOLABEL";
			case 1197317019: return "Downloading ";
			case 1197317120: return "welcomeText";
			case 1197317272: return "loadpag";
			case 1197317283: return "User name";
			case 1197317403: return "UPDATE_BOOK_TITLES_";
			case 1197317494: return "folder_ID";
			case 1197317601: return "AUTOLABEL_";
			case 1197317623: return "box";
			case 1197317701: return "_Color";
			case 1197317708: return "MainTxt";
			case 1197317851: return "PLANO";
			case 1197317897: return "transId";
			case 1197317940: return "ERROR_LINK2";
			case 1197317944: return "RedBoldText";
			case 1197317974: return "+ ";
			case 1197318133: return "respuesta";
			default: return string.Empty;
		}
	}

	public static string DecodeString(int id, int salt) { return Ⴗ(id, salt); }

	public static string GT(int id, int salt) { return Ⴗ(id, salt); }
}

public static partial class ObjectConstant
{
	public static string Ⴗ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 1084690755: return "&v=";
			case 1084691256: return "0";
			default: return string.Empty;
		}
	}
}

public partial class OrientarPlano
{
	public static string Ⴃ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 771617970: return "/forgot.php";
			case 773423223: return "UnityGameObjectReceiverIAB";
			case 773423379: return "\u00A0";
			case 773423381: return "PROOF";
			case 773423517: return "OPEN_PERSONAL_BOOK_";
			case 773423550: return "Loading saved quality";
			case 773423577: return "Opening page";
			case 773424450: return "RESOURCE_NOTFOUND";
			case 773424476: return "loadpag_error";
			case 773424491: return "Miniatura no encontrada";
			case 773424663: return "Upload key: ";
			case 773424666: return "MOVE_PAG_";
			case 773424692: return "show_ADDS_Exit";
			case 773424709: return "show_Cart: ";
			case 773425203: return "IMG_0";
			case 773425375: return "label";
			case 773425398: return "SELF";
			case 773425418: return "FORGOTPASS_";
			case 773425426: return "SHARING_";
			case 773425452: return "IF:Translate_Selected_Pag()";
			case 773425487: return "CHECK_SHARING_LINKS";
			case 773425610: return "CHECK_LICENSE_";
			case 773425621: return "CONVERTED";
			case 773425705: return "?";
			case 773425821: return "CHANGEPASS_";
			case 773425848: return "Activation code";
			case 773425872: return "anonymous";
			case 773425899: return " - ";
			case 773426289: return "#";
			case 773426417: return "item";
			case 773426486: return "md5_id";
			case 773426493: return "trans_EN";
			case 773426522: return "cliente";
			case 773426525: return "valor";
			case 773426530: return "contacto";
			case 773426546: return "precio";
			case 773426610: return "LIBRARY";
			case 773426627: return "information";
			case 773426652: return "USER_LOGIN";
			case 773426818: return "cantidad";
			case 773426832: return "caracteres";
			case 773426844: return "<";
			case 773426849: return "operador";
			case 773426864: return "importe";
			case 773426948: return "The e-mail address is not valid";
			case 773426991: return "Error";
			case 773427007: return "ERROR_IMG";
			case 773427156: return "REGISTER_";
			case 773427172: return "Registration";
			case 773427188: return "Password should have only letters and numbers";
			case 773427304: return "\\n";
			case 773427364: return "login";
			case 773427368: return "The server could not be reached. Try again later.";
			case 773429013: return "none";
			case 773429295: return "PACK";
			case 773429352: return "&time=";
			case 773429390: return "_ZN_gui_SG_ZN_forgot_NZ_";
			default: return string.Empty;
		}
	}

	public static string DecodeString(int id, int salt) { return Ⴃ(id, salt); }

	public static string GT(int id, int salt) { return Ⴃ(id, salt); }
}

public partial class PayPalExpressCheckOut
{
	public static string Ⴅ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 155849933: return "phase0";
			case 155857101: return "window";
			case 155857211: return "href";
			case 155857255: return "_MAIN_CONTROLER_";
			case 155857327: return "quality_level";
			case 155857697: return "Password";
			case 155857713: return "PAG";
			case 155857731: return "SRV_ERR_07";
			case 155857839: return "Labels";
			case 155857855: return "HOME";
			case 155857869: return "The book titles could not be updated.";
			case 155857885: return "Redescargar_LabelList: ";
			case 155857945: return "SHORTCUTS";
			case 155857958: return "Multilanguage";
			case 155857989: return "NegroPeq";
			case 155858176: return "button";
			case 155858196: return "window.open";
			case 155858212: return "LABEL_PREVIEW";
			case 155858256: return "IF:GUI_CONTROLLER->PAGES_SCRIPT -->";
			case 155858281: return "A new password has been sent to your e-mail address.";
			case 155858297: return "SRV_ERR_04";
			case 155858352: return "Account activated";
			case 155858362: return "services64";
			case 155858372: return "The password could not be changed.";
			case 155858388: return "GET_SERVICES_";
			case 155858401: return "https://www.anatomy-app.example/share.php";
			case 155858477: return "Welcome_LINK_text";
			case 155858500: return "donmethod_GoogleWallet";
			case 155858531: return "show_ADDS_BALANCE_FBorDonation";
			case 155858672: return "Solicitar_Update_Folder";
			case 155858798: return "Only empty folders can be deleted";
			case 155858816: return "storeurl";
			case 155858845: return "show_FavouritesList";
			case 155858864: return "assetsserver_array";
			case 155858892: return "UPLOAD_PAGE_";
			case 155858905: return "Page uploaded";
			case 155858961: return "Connection error";
			case 155858963: return " (waiting)";
			case 155858978: return "Starting timer";
			case 155859004: return "$";
			case 155859011: return "No pass words are saved for this account.";
			case 155859019: return "POST";
			case 155859020: return "&version=";
			case 155859028: return "Loading main menu";
			case 155859030: return "ILOGIN";
			case 155859062: return "Loading background color";
			case 155859422: return "GUI_TRANSLATIONS_";
			case 155862013: return "_OK_";
			default: return string.Empty;
		}
	}

	public static string DecodeString(int id, int salt) { return Ⴅ(id, salt); }
}

public partial class RESOURCES_Script
{
	public static string Ⴐ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case -186253580: return "http://www.anatomy-app.example/external_login/account/";
			case -186253125: return "http://";
			case -186252606: return "RESENDMAIL";
			case 367021093: return "&app=";
			default: return string.Empty;
		}
	}
}

public static partial class SCRIPTS
{
	public static string Object(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 1115790751: return "recover";
			default: return string.Empty;
		}
	}
}

public partial class ShadowCulling
{
	public static string Ⴅ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 2047104694: return "=0";
			case 2047106217: return "register";
			default: return string.Empty;
		}
	}
}

public partial class TEST_Script
{
	public static string Ⴗ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 474964039: return "quote";
			case 474964062: return "descuento";
			case 474964097: return "posy";
			case 474964108: return "vista";
			case 474964120: return "ram";
			case 474964136: return "proceso";
			case 474964145: return "bundle";
			case 474964203: return "trans_ES";
			case 474964206: return "....";
			case 474964232: return "_OUT";
			case 474964249: return "_ALL";
			case 474964280: return "WebPlayer: ";
			case 474964334: return "NoMolestar";
			case 474964428: return "Plano_Visible";
			case 474964448: return "BumpMap_2nd";
			case 474964548: return "WHD";
			case 474964686: return "You have reached the maximum number of labels.";
			case 474964702: return "NEW_LABEL";
			case 474964760: return "TRANSLATE_LABEL_";
			case 474964786: return "AUTOLABEL_OUT";
			case 474964856: return "ToPLAN";
			case 474964905: return "Pagina cargada";
			case 474964935: return "ID";
			case 474964985: return "Password should have a minimum of four digits";
			case 474965107: return "Drag to orient";
			case 474965155: return "textfield";
			case 474965244: return "GUEST";
			case 474965254: return "ACTIVATEUSER_";
			case 474965288: return "Your account is active. You can log in now.";
			case 474965339: return "Annotations";
			case 474965366: return "Change password";
			case 474965381: return "Title";
			case 474965470: return "Password sent";
			case 474965598: return "show_ADDS_NoADDSTime";
			case 474965671: return "show_DemoFBExtension";
			case 474965692: return "MinForceWait";
			case 474965873: return "ESTRUCTURE_";
			case 474965913: return "TASKmsg_WebOptions";
			case 474965939: return "MatCap2";
			case 474966153: return "</";
			case 474966156: return "USD";
			case 474966169: return "CheckHashDate";
			case 474966236: return "Checking credentials";
			case 474966249: return "The user name or the password is not correct.";
			case 474966281: return "SRV_ERR_01";
			case 475345149: return "\nERROR: ";
			case 475346829: return "&versions=";
			default: return string.Empty;
		}
	}

	public static string DecodeString(int id, int salt) { return Ⴗ(id, salt); }

	public static string GT(int id, int salt) { return Ⴗ(id, salt); }
}

public partial class TIMER_Script
{
	public static string Ⴗ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 426079884: return "Your pass words";
			case 426081918: return "_OK";
			default: return string.Empty;
		}
	}
}

public partial class TRANSLATIONS_Script
{
	public static string Ⴗ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 1569252493: return "ATLAS";
			case 1569252581: return "CANCEL";
			case 1569252610: return "Ok";
			case 1569254207: return "local";
			case 1569254218: return "pack";
			default: return string.Empty;
		}
	}
}

public partial class WELCOME_Script
{
	public static string Ⴄ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 597901352: return "Pass words not found";
			case 597901353: return "WebOptions";
			case 597901380: return "BACK";
			case 597901398: return "FOLDER_NAME";
			case 597901404: return "WELCOME";
			case 597901414: return "ACCEPT";
			case 597901419: return "FlashMsg no encontrado";
			case 597901425: return "TimeKey no encontrado";
			case 597901605: return "True";
			case 597901620: return "Click a structure to label it";
			case 597901628: return "False";
			case 597901876: return "current_services";
			case 597901931: return "PACKITEM";
			case 597901947: return "ATDataStyle";
			case 597901959: return "*";
			case 597901964: return "DEMO";
			case 597901984: return " ..";
			case 597901992: return " .";
			case 597902008: return " ...";
			case 597902062: return "ShortCuts";
			case 597902070: return " DOWNLOADING FOLDER ";
			case 597902111: return "services";
			case 597902112: return "SRV_ERR_03";
			case 597902193: return "Label preview: no label in the list";
			case 597902281: return "https://twitter.com/intent/tweet?url=https://www.anatomy-app.example/";
			case 597902336: return "Log in";
			case 597902382: return "_FORGOT";
			case 597902452: return "AUTOLABEL_PREVIEW";
			case 597902552: return "TD";
			case 597902720: return "SRV_ERR_06";
			case 597902761: return "User name should have a minimum of four characters";
			case 597902815: return "Pagina de inicio cargada";
			case 597902821: return "_titulo";
			case 597902850: return " : ";
			case 597902887: return "PNG";
			case 597902912: return "Your graphics card does not support the shaders this atlas needs.";
			case 597902928: return "tiempo";
			case 597902948: return "cotizador";
			case 597902967: return "filtro";
			case 597902968: return "servicio";
			case 597902987: return "items";
			case 597903001: return "actores";
			case 597903021: return "fecha";
			case 597905077: return "Preparing the library";
			case 597905090: return "Loading creations";
			case 597905175: return "Login";
			case 597905228: return "show_InAppRating";
			case 597905247: return "DonateAmounts";
			case 597905251: return "show_ADDS_Intersticial3";
			case 597905285: return "Welcome_MSG";
			default: return string.Empty;
		}
	}

	public static string DecodeString(int id, int salt) { return Ⴄ(id, salt); }

	public static string GT(int id, int salt) { return Ⴄ(id, salt); }
}

public static partial class XDocument_Def
{
	public static string Ⴅ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 782748688: return "forgot";
			case 782751828: return "2";
			default: return string.Empty;
		}
	}
}

public static partial class regex
{
	public static string Ⴍ(int id, int salt)
	{
		switch (id ^ salt)
		{
			case 1502021119: return "_ZN_gui_SG_ZN_login_NZ_";
			default: return string.Empty;
		}
	}
}

public static partial class rename
{
	public static partial class LEFT_UNPACK
	{
		public static string Ⴃ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1416330099: return "&group=";
				default: return string.Empty;
			}
		}
	}
}

public static partial class researchRGB3D
{
	public static partial class despliegues
	{
		public static string Ⴃ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 2122940354: return "%26";
				case 2122940362: return "https://";
				case 2122940363: return ":";
				default: return string.Empty;
			}
		}
	}
}

namespace ALL
{
	public static partial class g
	{
		public static string Ⴃ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1847880460: return "&login=";
				default: return string.Empty;
			}
		}
	}
}
