// Tablas de cadenas del ofuscador (parte ALL): Cls.Ⴃ(id, sal) devuelve el literal de la posición id ^ sal.
// Los nombres legibles de una misma tabla (GetString, DecryptString) la llaman.

public static partial class GV_packs {
	public partial class STAGEs {
		internal static string Ⴃ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 2129455407: return "Imagen_Texto";
				case 2129455422: return "BACKUP_DATA";
				case 2129455428: return "MainTxt_2nd_ID";
				case 2129455460: return "TestConfig";
				case 2129455465: return "CameraRotXY";
				case 2129455487: return "OC";
				case 2129456223: return "{";
				case 2129456307: return "MainTxt_ID";
				case 2129456397: return "text/xml";
				case 2129456484: return "";
				case 2129456487: return "/";
				case 2129456519: return "AssetBundle not found for: ";
				case 2129456613: return "No asset servers available";
				case 2129456649: return "trans_FR";
				case 2129456668: return "ano";
				case 2129456682: return "backsplit";
				case 2129456708: return "_Trasero_ColorTAC_a";
				case 2129456722: return "Default_AlphaTxT_uv_y";
				case 2129456744: return "_Trasero_NORMAL_b";
				case 2129456806: return "0";
				case 2129456814: return "PATH:";
				case 2129456840: return "<TEXTURE></TEXTURE>";
				case 2129456871: return "abcdefghijklmnopqrstuvwxyz0123456789_-";
				case 2129456966: return "fecha";
				case 2129456978: return "FolderLogo";
				case 2129457023: return "logo";
				case 2129457041: return "_Superficie_NORMAL_g";
				case 2129457062: return "IsTable";
				case 2129457064: return "_MatCapColor_b";
				case 2129457081: return "_MatCapOverlayColor_a";
				default: return string.Empty;
			}
		}
		internal static string GetString(int id, int salt) { return Ⴃ(id, salt); }
		// otra tabla, que se alcanza como GV.STAGEs.Ⴄ
		internal string Ⴄ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1202793411: return "assetbundles/";
				default: return string.Empty;
			}
		}
	}
	public partial class GUIs {
		internal static string Ⴄ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1537473047: return "data: ";
				case 1537473282: return "H";
				case 1537473294: return "slider";
				case 1537473335: return "SoloTexto";
				case 1537473544: return "Default_MainTex_uv_y";
				case 1537473567: return "_Trasero_TAC_g";
				case 1537473575: return "Histology";
				case 1537473579: return "Default_BumpMap_uv_x";
				case 1537473610: return "_Superficie_NORMAL_a";
				case 1537473618: return "_MatCapOverlayColor_r";
				case 1537473633: return "_Trasero_ColorTAC_r";
				case 1537473697: return "titulo";
				case 1537473706: return " in task ";
				case 1537473730: return "Labels";
				case 1537473739: return "WorldPosition";
				case 1537473774: return "trans_GR";
				case 1537473787: return "trans_ES";
				case 1537473827: return "ATLAS/Standard";
				case 1537473851: return "INFO";
				case 1537473896: return ".";
				case 1537473900: return "\n";
				case 1537473918: return "AlphaTxt_ID";
				case 1537473957: return " loaded";
				case 1537473976: return "ShortCuts_SCHEME_FOLDER";
				case 1537474219: return "col";
				case 1537474233: return "<TABLE></TABLE>";
				case 1537474379: return " / ";
				default: return string.Empty;
			}
		}
		internal static string GetString(int id, int salt) { return Ⴄ(id, salt); }
	}
	public partial class PAGs {
		internal static string Ⴄ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1430999692: return "[MOVIE] ";
				case 1431001731: return "request done";
				default: return string.Empty;
			}
		}
	}
	// GV.STAGEs.Ⴃ(id, sal): GV.STAGEs es el campo de tipo STAGEs
	internal static string Ⴃ(this STAGEs stages, int id, int salt) { return STAGEs.Ⴃ(id, salt); }
}

namespace Ionic.Zlib
{
	public static partial class SharedUtils
	{
		internal static string Ⴈ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 220642074: return "MOVIE";
				case 220642311: return "ID_";
				case 220642319: return "puzzle";
				case 220642355: return "/";
				case 220642434: return "TEMP";
				case 220642443: return "ERROR ";
				case 220642562: return "Default_MainTex_NAME";
				case 220642587: return "False";
				case 220642595: return "UploadIMG";
				case 220642607: return "HISTOLOGIA";
				case 220642624: return "VERTEX_HASH";
				case 220642643: return "dist";
				case 220642644: return "simple_backface";
				case 220642659: return "Default_BumpMap";
				case 220642673: return "MatCap2";
				case 220642687: return "MESH";
				case 220642802: return "SCHEME";
				case 220642826: return "PostProcessXml";
				case 220642883: return "invitado";
				case 220642888: return "Object without ID";
				case 220642919: return "RowH_multipler";
				case 220642934: return "td";
				case 220643119: return "MultiPACK";
				case 220643124: return "||";
				case 220643308: return "}";
				default: return string.Empty;
			}
		}
	}
}

namespace ALL
{
	public static partial class LOG_lib
	{
		internal static string Ⴈ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1800802306: return "_MatCap2_NAME";
				case 1800802322: return "FontSize";
				case 1800802343: return "multiple_surface";
				case 1800802374: return "IsMultilabel";
				case 1800802391: return "Random";
				case 1800802414: return "Default_BumpMap_FROM_MINATEXTURE";
				case 1800802438: return "Root";
				case 1800802444: return "usuario";
				case 1800802455: return "PAGS";
				case 1800802476: return "PAG";
				case 1800802483: return "_Contraste";
				case 1800802498: return "Tejido";
				case 1800802502: return "3";
				case 1800802506: return "2";
				case 1800802517: return "True";
				case 1800802518: return "No local bundle";
				case 1800802583: return "Object array full";
				case 1800802713: return " (";
				case 1800802967: return "ITEM_ID with a reserved character: ";
				case 1800803030: return "Bundle request";
				case 1800803153: return " | ";
				case 1800803179: return " -> ";
				case 1800803183: return "1";
				case 1800803196: return "assetsserver";
				case 1800803291: return "ES##EN";
				case 1800803293: return "#ES";
				case 1800803309: return "TRANS (";
				case 1800803969: return "y";
				case 1800803997: return "Orbit";
				case 1800804000: return "hotcomp";
				case 1800804004: return "L";
				case 1800804117: return "File not found, cleaning task ";
				case 1800804171: return "ContainerLAYOUT";
				case 1800804339: return "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
				default: return string.Empty;
			}
		}
		internal static string GetString(int id, int salt) { return Ⴈ(id, salt); }
	}

	public partial class ATLAS_XmlDocument
	{
		internal static string Ⴍ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 403474692: return "_Calibre";
				case 403474718: return "doc";
				case 403474731: return "Hidden";
				case 403474737: return "dia";
				case 403474746: return "trans_EN";
				case 403474754: return " % ";
				case 403474761: return ": ";
				case 403474779: return ") ";
				case 403474786: return "MatCap";
				case 403474817: return "Test_MODE";
				case 403474913: return "S";
				case 403474917: return "Subtitle_Texto";
				case 403474932: return "Histologys";
				case 403474941: return "Zoom";
				case 403475467: return "|";
				case 403475500: return "Descargando: ";
				case 403475679: return "RECIPIENTES_PENDIENTES: array full, growing it";
				case 403475683: return "cols";
				case 403475767: return "#";
				case 403475773: return "ES#";
				case 403475938: return "=";
				case 403475975: return "MYIMGGALLERY start";
				case 403476043: return "_MatCapOverlayColor_g";
				case 403476058: return "_MatCapColor_r";
				case 403476073: return "base64";
				case 403476105: return "_Trasero_TAC_b";
				case 403476135: return "_Trasero_ColorTAC_g";
				case 403476147: return "_Trasero_NORMAL_r";
				case 403476175: return "subtexto";
				case 403476189: return "Downloading movie";
				case 403476193: return "Downloaded \"";
				case 403476222: return "Default_BumpMap_uv_y";
				case 403476223: return "Download URL:";
				case 403476224: return "Local bundle missing, downloading:";
				case 403476246: return "invertir_simetria";
				case 403476340: return "Translation_ID";
				case 403476346: return "CastShadows";
				case 403476361: return "<ATLAS></ATLAS>";
				case 403476399: return "Folder not found: ";
				default: return string.Empty;
			}
		}
		internal static string DecryptString(int id, int salt) { return Ⴍ(id, salt); }
	}

	public static partial class COLOR_lib
	{
		public partial class HSLColor
		{
			internal static string Ⴗ(int id, int salt)
			{
				switch (id ^ salt)
				{
					case 1665845314: return "$";
					case 1665845670: return "TYPE";
					case 1665845702: return "demo";
					case 1665845711: return "BumpMap_ID";
					case 1665845712: return "TAB";
					case 1665845726: return "Title";
					case 1665845746: return "IMG_";
					case 1665845760: return "_Brillo";
					case 1665845770: return "HIDDEN_";
					case 1665845785: return "_Gloss";
					case 1665845792: return "TimeLined";
					case 1665845796: return "x";
					case 1665845820: return "UPIMG";
					case 1665845899: return "Default_MainTex_uv_x";
					case 1665845912: return "_Trasero_TAC_r";
					case 1665845920: return "HullZoom";
					case 1665845956: return "_MatCapColor_a";
					case 1665845974: return "BoundPoints";
					case 1665845996: return "_Trasero_NORMAL_a";
					case 1665846007: return "_Superficie_NORMAL_b";
					case 1665846053: return "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789@._-";
					case 1665846091: return "trans_IT";
					case 1665846101: return "multiple";
					case 1665846140: return "version";
					case 1665846157: return "movies/";
					case 1665846159: return "Alpha";
					case 1665846240: return "descripcion";
					case 1665846369: return "timeline";
					case 1665846373: return "O";
					default: return string.Empty;
				}
			}
			internal static string GetString(int id, int salt) { return Ⴗ(id, salt); }
		}
		public partial class RGB_HSL_parser
		{
			internal static string Ⴃ(int id, int salt)
			{
				switch (id ^ salt)
				{
					case 1429667859: return "name";
					case 1429667993: return "mesh_ID";
					case 1429668028: return "DATA";
					case 1429668044: return "IC check fail";
					case 1429668098: return "_Trasero_TAC_a";
					case 1429668120: return "_Trasero_ColorTAC_b";
					case 1429668148: return "_Trasero_NORMAL_g";
					case 1429668163: return "_Superficie_NORMAL_r";
					case 1429668187: return "_MatCapOverlayColor_b";
					case 1429668212: return "_MatCapColor_g";
					case 1429668221: return "Nombre";
					case 1429668227: return "preview_IMG";
					case 1429668403: return "Bundle version changed";
					case 1429668407: return " read from \"";
					case 1429668417: return " (MultiPACK)";
					case 1429668569: return "http://";
					case 1429668603: return "EN#";
					case 1429668605: return "?";
					case 1429669430: return "TASK ITEM NOT FOUND: ";
					case 1429669468: return "_Distance";
					case 1429669483: return "tags";
					case 1429669484: return "contenedores";
					case 1429669491: return "autor";
					case 1429669518: return "Label clicked: ";
					case 1429669528: return "mes";
					case 1429669539: return "trans_PR";
					case 1429669546: return "mode";
					case 1429669560: return "maxOpacidad";
					case 1429669593: return "associated_ATLAS_Estructure_ID";
					case 1429669617: return "Default_AlphaTxT_uv_x";
					case 1429669788: return "SoloImagen";
					case 1429669796: return "table";
					case 1429669828: return "AlphaTxt_2nd_ID";
					case 1429669833: return "Orbitacion";
					default: return string.Empty;
				}
			}
			internal static string GetString(int id, int salt) { return Ⴃ(id, salt); }
			internal static string DecryptString(int id, int salt) { return Ⴃ(id, salt); }
		}
	}

	public partial class PAGES_lib
	{
		public partial class ATLAS_CompContainer
		{
			internal static string Ⴍ(int id, int salt)
			{
				switch (id ^ salt)
				{
					case 1775346735: return "PAQUETE";
					case 1775346758: return "Best server: ";
					case 1775346804: return "AssetBundle already loaded";
					case 1775346843: return "Only one asset server";
					case 1775346928: return "WWW error";
					case 1775346991: return "Annotations";
					case 1775346993: return "IMG";
					case 1775347178: return " pos: ";
					case 1775347212: return "_FogColor";
					case 1775347217: return " for the asset bundle";
					case 1775347219: return "TEXTURE";
					case 1775347232: return "Bumpmap";
					case 1775347241: return "tipo";
					case 1775347287: return "minOpacidad";
					case 1775347289: return "LabelID";
					case 1775347312: return "afterLoad";
					case 1775347324: return "@";
					case 1775347329: return "_Specular";
					case 1775347356: return "MovieBundle";
					case 1775347357: return "IsTest";
					case 1775347363: return "Default_BumpMap_FROM_MINATEXTURE_Fuerza";
					case 1775347366: return "Updating movie";
					case 1775347370: return "Limits";
					case 1775347657: return "z";
					case 1775347661: return "ViewOptions";
					case 1775347667: return "BumpMap_2nd_ID";
					case 1775347679: return "P";
					case 1775347708: return "page";
					default: return string.Empty;
				}
			}
			internal static string GetString(int id, int salt) { return Ⴍ(id, salt); }
			internal static string DecryptString(int id, int salt) { return Ⴍ(id, salt); }
		}
		public static partial class PAGCREATION
		{
			internal static string Ⴈ(int id, int salt)
			{
				switch (id ^ salt)
				{
					case 204716753: return "Movie created";
					default: return string.Empty;
				}
			}
		}
	}

	public static partial class TIMELINE_lib
	{
		public partial class ModInf_hide
		{
			internal static string Ⴄ(int id, int salt)
			{
				switch (id ^ salt)
				{
					case 1109587094: return ",";
					case 1109587110: return " scale: ";
					case 1109587249: return "th";
					case 1109587279: return "Pag not found: ";
					case 1109587306: return "PAG_MIRROR";
					case 1109587481: return "_Calibre2";
					case 1109587596: return "_Saturacion";
					case 1109587600: return "Glass";
					case 1109587629: return "Default_BumpMap_NAME";
					case 1109587635: return "_Shader";
					case 1109587642: return "_Alpha";
					case 1109587655: return "AsignadorDeInformacion";
					case 1109587668: return "Default_AlphaTxT";
					case 1109587680: return "active";
					case 1109587712: return "ESTRUCTURES";
					case 1109587720: return " sp: ";
					case 1109587742: return " max: ";
					case 1109587748: return "SoloSubtitle";
					case 1109587752: return "undefined";
					case 1109587763: return "OM";
					case 1109587774: return "E";
					case 1109587892: return "Imagen_Subtitle_Texto";
					case 1109587915: return "BGColor";
					case 1109587938: return "T";
					default: return string.Empty;
				}
			}
			internal static string DecryptString(int id, int salt) { return Ⴄ(id, salt); }
		}
	}

	public static partial class ADD_lib
	{
		internal static string Ⴄ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1691352442: return "Waiting";
				case 1691451964: return "started";
				case 1691452748: return " created";
				case 1691452757: return "bytes: ";
				case 1691453015: return "Movie bundle";
				case 1691453040: return " ...";
				case 1691453164: return ".unity3d";
				case 1691471278: return "bundles/";
				case 1691471385: return "Loading movie";
				case 1691472245: return " loading asset bundle";
				case 1691472259: return "movie_";
				default: return string.Empty;
			}
		}
	}

	public static partial class CONTROL_lib
	{
		internal static string Ⴈ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1572450302: return "/";
				case 1572450320: return " loaded assets)";
				case 1572450322: return "Bundle up to date";
				case 1572450405: return ": no data";
				case 1572450535: return ".unity3d";
				case 1572450625: return " [";
				case 1572450628: return "]";
				default: return string.Empty;
			}
		}
	}

	public static partial class ENC_lib
	{
		internal static string Ⴗ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1802346564: return "MOVIE_REQUEST";
				default: return string.Empty;
			}
		}
	}

	public static partial class IEFFECTS_lib
	{
		internal static string Ⴀ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 266243802: return "Asset bundle unloaded";
				case 266296870: return ".xml";
				case 266296897: return "Asset bundle";
				case 266298084: return ".unity3d";
				default: return string.Empty;
			}
		}
	}

	public static partial class TABLE_lib
	{
		internal static string Ⴀ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 2063015002: return " unloading bundle";
				case 2063015393: return "...";
				case 2063016046: return "Movie ready: ";
				default: return string.Empty;
			}
		}
	}

	public static partial class TRANS_lib
	{
		internal static string Ⴀ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1560981554: return " from memory";
				case 1560981684: return ")";
				default: return string.Empty;
			}
		}
	}

	public static partial class STRINGPARSER_lib
	{
		internal static string Ⴗ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1432120706: return "Downloading movie bundle";
				default: return string.Empty;
			}
		}
	}

	public static partial class EFEM2_lib
	{
		internal static string Ⴈ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 446639085: return "movie";
				default: return string.Empty;
			}
		}
	}

	public static partial class UPLOADFILE_lib
	{
		internal static string Ⴈ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1207499998: return "Movie bundle could not be read";
				default: return string.Empty;
			}
		}
	}
}
