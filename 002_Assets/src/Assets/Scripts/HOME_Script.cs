/*
 * Turns server XML into the book lists of the home screen: a premium list, the user's own entry,
 * search results, plus favourites and a short recently visited list. Awake finds the scene handler
 * components and creates the empty modules. GetMAINMENU and SearchBOOKS_SUB run as coroutines that
 * wait for a server reply, then hand the XML to the Process_* methods. Each Process_* method turns
 * child nodes into BOOK_Item objects through GetItemParameters, which also queues preview
 * downloads and registers each item with the global resources. It then queues name and description
 * translations for the filled items.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using ALL;
using System.Xml;
using static ALL.FOLDERS_lib;
using static ALL.GUI_lib;
using static ALL.TASK_lib;

public class HOME_Script : MonoBehaviour {

	/// <summary>
	/// Each module's ITEMS array is filled by its Process_* method; only Searched_Module gets an
	/// empty array up front in Awake.
	/// </summary>
	public ATLAS_BOOKS_Module Premium_Module;
	public ATLAS_BOOKS_Module Self_Module;
	public ATLAS_BOOKS_Module Favourites_Module;
	public ATLAS_BOOKS_Module Searched_Module;
	public ATLAS_BOOKS_Module Visited_Module;
	/// <summary>
	/// Holds the four most recently visited IDs, with index 0 as the newest; New_visited keeps it
	/// up to date.
	/// </summary>
	public string[] LastVisited;
	/// <summary>
	/// Every parsed item gets this texture as its previewIMG, which it shows until its own preview
	/// is fetched.
	/// </summary>
	public Texture2D Bookpreview;
	private GUI_FLASH.HANDLER_NODES NODES;
	
	public string trans_PremiumNAME = String.Empty;
	public string trans_SelfNAME = String.Empty;
	public string trans_FavouritesNAME = String.Empty;
	public string trans_SearchedNAME = String.Empty;
	public string trans_VisitedNAME = String.Empty;
	
	public string trans_PremiumDESC = String.Empty;
	public string trans_SelfDESC = String.Empty;
	public string trans_FavouritesDESC = String.Empty;
	public string trans_SearchedDESC = String.Empty;
	public string trans_VisitedDESC = String.Empty;
	
	/// <summary>
	/// Each handler is found by GameObject name, so every named object must exist in the scene when
	/// Awake runs, or G is null and GetComponent throws.
	/// </summary>
	public void Awake(){ 
		
		GameObject G;
		
		G = GameObject.Find("TRANSLATIONS_HANDLER");
		NODES.TRANS_NODE = G.GetComponent<TRANSLATIONS_Script>();
		
		G = GameObject.Find("TEXTURE_HANDLER");
		NODES.TEXTURE_NODE = G.GetComponent<TEXTURES_Script>();
		
		G = GameObject.Find("HISTOLOGYS_HANDLER");
		NODES.HISTO_NODE = G.GetComponent<HISTOLOGYS_Script>();
		
		G = GameObject.Find("ESTRUCTURES_HANDLER");
		NODES.ESTRUCTURES_NODE = G.GetComponent<ESTRUCTURES_Script>();
		
		G = GameObject.Find("MESHES_HANDLER");
		NODES.MESHES_NODE = G.GetComponent<MESHES_Script>();
		
		G = GameObject.Find("HISTOLOGYS_HANDLER");
		NODES.LABELS_NODE = G.GetComponent<LABELS_Script>();
		
		G = GameObject.Find("HISTOLOGYS_HANDLER");
		NODES.PAGES_NODE = G.GetComponent<PAGES_Script>();
		
		G = GameObject.Find("HISTOLOGYS_HANDLER");
		NODES.FOLDERS_NODE = G.GetComponent<FOLDERS_Script>();
		
		G = GameObject.Find("GUI_CONTROLLER");
		NODES.GUI_CONTROLLER_NODE = G.GetComponent<GUI_CONTROLLER>();
		
		G = GameObject.Find("LOADERS_HANDLER");
		NODES.LOADER_NODE = G.GetComponent<LOADER_Script>();
		
		G = GameObject.Find("DESERIALIZADOR");
		NODES.DESERIALIZADOR_NODE = G.GetComponent<Deserializador_Script>();
		
		Premium_Module = new ATLAS_BOOKS_Module();
		Self_Module = new ATLAS_BOOKS_Module();
		Favourites_Module = new ATLAS_BOOKS_Module();
		Searched_Module = new ATLAS_BOOKS_Module();
		// Gives the search list a valid zero-length array, so code that reads it before any search
		// has run sees no items instead of null.
		Searched_Module.ITEMS = new BOOK_Item[0];
		Visited_Module = new ATLAS_BOOKS_Module();
		LastVisited = new String[4];
		
	}
	
	public void Process_HOME_module(XmlNode mod){
		
		Debug.Log("Process_HOME_module");
		string id = "_HOME"+UnityEngine.Random.value;
		// Each list gets a new MultiTASK whose id has a random suffix, and it starts with a
		// translation task that is already marked ready; GetItemParameters then adds download
		// tasks to it.
		MultiTASK MT = new MultiTASK(id, 1);
		TASK_ITEM itT = MT.Add_ITEM(new TASK_ITEM(CONST_LDS.TRANS_NAME));
		itT.Set_ITEM_Ready();
		
		XmlNode n;
		
		int cnt = mod.ChildNodes.Count;
		Premium_Module.ITEMS = new BOOK_Item[cnt];
		for(int serv=0; serv<cnt; serv++){
			n = mod.ChildNodes[serv];
			Premium_Module.ITEMS[serv] = GetItemParameters(n, CONST_LDS.HOME, MT);
		}
		
		int i; int j;
		// Runs cnt-1 passes over neighbouring pairs, and a pair is swapped only when both items
		// have PremiumSCHEME "1". Items with any other value never move. For three premium items,
		// each pass turns [A,B,C] into [B,C,A], so the premium items rotate.
		for(i=0; i<cnt-1;i++)
			for(j=0; j<cnt-1;j++){
				BOOK_Item item1 = Premium_Module.ITEMS[j];
				BOOK_Item item2 = Premium_Module.ITEMS[j+1];
				if( item2.PremiumSCHEME == "1" && item1.PremiumSCHEME == "1" ){
					Premium_Module.ITEMS[j] = item2;
					Premium_Module.ITEMS[j+1] = item1;
				}
			}
		
		Translate_NamesAndDesc_of_Premium_Module();
	}
	
	/// <summary>
	/// Only the first child node is parsed. The array still has length cnt, so slots 1 and up stay
	/// null, and the translation loop stops at the first null.
	/// </summary>
	public void Process_SELF_module(XmlNode mod){
		
		Debug.Log("Process_SELF_module");
		string id = "_SELF"+UnityEngine.Random.value;
		MultiTASK MT = new MultiTASK(id, 1);
		TASK_ITEM itT = MT.Add_ITEM(new TASK_ITEM(CONST_LDS.TRANS_NAME));
		itT.Set_ITEM_Ready();
		
		int cnt = mod.ChildNodes.Count;
		
		Self_Module.ITEMS = new BOOK_Item[cnt];
		if(cnt>0){
			XmlNode n = mod.ChildNodes[0];
			Self_Module.ITEMS[0] = GetItemParameters(n, CONST_LDS.SELF, MT);
		}
		
		Translate_NamesAndDesc_of_Self_Module();
	}
	
	/// <summary>
	/// Every child path read here is cast and dereferenced with no null check, so a missing element
	/// throws NullReferenceException.
	/// </summary>
	public BOOK_Item GetItemParameters(XmlNode item_mod, string Module, MultiTASK MT){
		BOOK_Item returning = new BOOK_Item();
		
		returning.name = new GUI_TabView.LANG_WORD(((XmlElement)item_mod.SelectSingleNode(HISTOLOGYS_Script.HISTO_NAMES[2]+"/n")).InnerText); //Nombre, Ok!.
		
		returning.pack_name = ((XmlElement)item_mod.SelectSingleNode(HISTOLOGYS_Script.HISTO_NAMES[0])).InnerText; //ID del Book, Ok!.
		returning.SetID(returning.pack_name);
		returning.userID = ((XmlElement)item_mod.SelectSingleNode(HISTOLOGYS_Script.HISTO_NAMES[1])).InnerText; //Creador, Ok!.
		returning.descripcion = new GUI_TabView.LANG_WORD(((XmlElement)item_mod.SelectSingleNode(HISTOLOGYS_Script.HISTO_NAMES[3]+"/d")).InnerText ); //Descripción, Ok!.
		
		returning.tags = ((XmlElement)item_mod.SelectSingleNode("tags/n")).InnerText; //Tags, Ok!.
		
		returning.language_string = ((XmlElement)item_mod.SelectSingleNode("lang/n")).InnerText; //Lenguaje del Book, Ok!.
		// A language string that names no SchemeLanguage member is replaced by the enum's first
		// name, so Enum.Parse below always gets a valid name.
		if( !System.Enum.IsDefined(typeof(SchemeLanguage), returning.language_string) )
			returning.language_string = System.Enum.GetNames(typeof(SchemeLanguage))[0];
		returning.LANG = (SchemeLanguage)System.Enum.Parse(typeof(SchemeLanguage), returning.language_string );
		
		returning.platform = ((XmlElement)item_mod.SelectSingleNode("platforms/platform")).InnerText; //Plataforma(movil, web, etc), Ok!
		
		returning.activo_hasta = ((XmlElement)item_mod.SelectSingleNode("time_left")).InnerText; //Fecha hasta que está valido este book, Ok!
		
		returning.storeurl = ((XmlElement)item_mod.SelectSingleNode("www_store")).InnerText; //Donde está el archivo del book, Ok!.
		
		returning.previewimg_id = ((XmlElement)item_mod.SelectSingleNode("previews/preview")).InnerText; //El screenshot de la aplicacion, Ok!.
		returning.previewthumb_id = ((XmlElement)item_mod.SelectSingleNode(HISTOLOGYS_Script.HISTO_NAMES[5]+"/image")).InnerText; //El icono de la aplicacion.
		
		returning.previewIMG = this.Bookpreview;
		// The renew button shows only when LICENSE-STATUS is exactly "1".
		returning.ShowRenewButt = ((XmlElement)item_mod.SelectSingleNode("LICENSES/LICENSE-STATUS")).InnerText == "1" && true;
		
		// "-" means the item has no preview image, so no download task is queued. Otherwise a task
		// named "ATLAS::TASK."+count is added to MT, and the resources lookup gets the module,
		// creator and image id.
		if( returning.previewimg_id != "-" ){
			TASK_ITEM itM = MT.Add_ITEM(new TASK_ITEM("ATLAS::TASK."+MT.Count, returning.previewimg_id));
			ENLACER_lib.ATLAS_Instruction ins = ENLACER_lib.ATLAS_Instruction.Send_DOWNLOAD_AND_SAVE_IMG;
			ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR( itM, returning.previewimg_id, new string[]{Module,returning.userID,returning.previewimg_id}, ins);
		}
		
		// The public and protected fields arrive Base64-encoded and are decoded as UTF-8 text; the
		// sorts compare PremiumSCHEME to "1".
		returning.PublicSCHEME = ENC_lib.Base64ToUTF8( item_mod.SelectSingleNode("public").InnerText );
		returning.PremiumSCHEME = ENC_lib.Base64ToUTF8( item_mod.SelectSingleNode("protected").InnerText );
		
		if(ALL.GV.USER.CREDS.IsDemo() )
			returning.license_info = "Demo_License";
		
		if( returning.activo_hasta != string.Empty ){
			if( returning.activo_hasta == "2099-12-31" )
				returning.license_info = "Unlimited_License";
		}else{
			returning.license_info = "-";
		}
		
		// This assignment runs last, so the item keeps activo_hasta as its license_info, whatever
		// the branches above set.
		returning.license_info = returning.activo_hasta;
		
		// The favourites text is split on the first INFO_ATTR_SEPS character into a fixed array of
		// 10. For example, "a,b,c" with ',' fills slots 0 to 2 and leaves 3 to 9 null, and any
		// entries past ten are dropped.
		if( item_mod.SelectSingleNode("favourites/item") != null ){
			char sep = CONST_LDS.INFO_ATTR_SEPS[0];
			string items = item_mod.SelectSingleNode("favourites/favitems").InnerText;
			string[] sep_s = items.Split(sep);
			returning.favourites = new string[10];
			int l = 0;
			while( l<Mathf.Min(sep_s.Length,10) ){ returning.favourites[l] = sep_s[l]; l++; }
		}
		
		// Registers the item with the global resources before returning it, so other code can look
		// it up by type.
		ALL.GV.RESOURCES.Anadir_O_Actualizar_ITEM( returning, typeof(BOOK_Item) );
		return returning;
	}
	
	/// <summary>
	/// Writes ID into the first slot that is null or empty. If all slots are full the ID is dropped
	/// silently. This needs Self_Module.ITEMS[0] and its favourites array to exist, and favourites
	/// is only created when the XML has a "favourites/item" node.
	/// </summary>
	public void Add_Favourite( string ID ){
		int i = 0;
		
		while( i < Self_Module.ITEMS[0].favourites.Length ){
			if( Self_Module.ITEMS[0].favourites[i] == String.Empty) break;
			if( Self_Module.ITEMS[0].favourites[i] != null) i++;
			else break;
		}
		
		if( i < Self_Module.ITEMS[0].favourites.Length )
			Self_Module.ITEMS[0].favourites[i] = ID;
		
	}
	
	public void Process_SEARCHEDLIST_module(XmlNode mod){
		
		Debug.Log("Process_SEARCHEDLIST_module");
		string id = "_SEARCHED"+UnityEngine.Random.value;
		MultiTASK MT = new MultiTASK(id, 1);
		TASK_ITEM itT = MT.Add_ITEM(new TASK_ITEM(CONST_LDS.TRANS_NAME));
		itT.Set_ITEM_Ready();
		// Moves the library scroll position back to the top before the new results are filled in.
		NODES.GUI_CONTROLLER_NODE.GUI_ATLAS_Script.DH_Library.ScrollV2 = Vector2.zero;
		
		int cnt = mod.ChildNodes.Count;
		
		XmlNode n;
		int i; int j;
		j = 0;
		// Walks the children with a separate cursor j. When a child is removed, the next sibling
		// moves into index j, so j only advances when a node is kept. Nodes whose creator is one
		// of the five HIDDEN_USER ids or the current user are removed. The extra iteration reads
		// index cnt, which returns null for an XmlNodeList.
		for(i=0; i<cnt+1; i++){
			n = mod.ChildNodes[j];
			while( n == null && j < cnt ) j++;
			if( n == null ) continue;
			
			string creator = n.SelectSingleNode(HISTOLOGYS_Script.HISTO_NAMES[1]).InnerText;
			if( creator != "HIDDEN_USER_1" && creator != "HIDDEN_USER_2" && creator != "HIDDEN_USER_3"
				&& creator != "HIDDEN_USER_4" && creator != "HIDDEN_USER_5" && creator != ALL.GV.USER.CREDS.userID )
				j++;
			else
				mod.RemoveChild(n);
		}
		
		// The count is read again because removals shrank the child list.
		cnt = mod.ChildNodes.Count;
		Searched_Module.ITEMS = new BOOK_Item[cnt];
		for(int serv=0; serv<cnt; serv++){
			n = mod.ChildNodes[serv];
			Searched_Module.ITEMS[serv] = GetItemParameters(n, CONST_LDS.SEARCHED, MT);
		}
		
		for(i=0; i<cnt-1;i++)
			for(j=0; j<cnt-1;j++){
				BOOK_Item item1 = Searched_Module.ITEMS[j];
				BOOK_Item item2 = Searched_Module.ITEMS[j+1];
				if( item2.PremiumSCHEME == "1" && item1.PremiumSCHEME == "1" ){
					Searched_Module.ITEMS[j] = item2;
					Searched_Module.ITEMS[j+1] = item1;
				}
			}
		
		Translate_NamesAndDesc_of_Searched_Module();
		// Clearing this flag tells the GUI script that the search results are loaded.
		NODES.GUI_CONTROLLER_NODE.GUI_ATLAS_Script.WaitingForSEARCHEDLISTLOADED = false;
	}
	
	/// <summary>
	/// Stops at the first null item or item with an empty userID. For each item before that, it
	/// queues one task for the name and one for the description, and the result is written into
	/// TransMsg through ref. The key constants differ between the three translate methods.
	/// </summary>
	public void Translate_NamesAndDesc_of_Premium_Module(){
		string id = "_TR_PREM"+UnityEngine.Random.value;
		MultiTASK MT = new MultiTASK(id, 1);
		
		BOOK_Item[] LIST_TEST_ITEM = Premium_Module.ITEMS;
		BOOK_Item item;
		int i = 0;
		while( i < LIST_TEST_ITEM.Length ){
			
			item = LIST_TEST_ITEM[i];
			if(item == null) break;
			if(item.userID == String.Empty) break;
			
			TASK_ITEM itM = MT.Add_ITEM(new TASK_ITEM("TRans.Task.N."+MT.Count));
			TRANS_lib.parseTRANSLATION(itM, ref item.name.TransMsg, new string[]{CONST_LDS.WH,item.userID});
			
			TASK_ITEM itD = MT.Add_ITEM(new TASK_ITEM("TRans.Task.D."+MT.Count));
			TRANS_lib.parseTRANSLATION(itD, ref item.descripcion.TransMsg, new string[]{CONST_LDS.WHD,item.userID});
			
			i++;
		}
		
	}
	
	public void Translate_NamesAndDesc_of_Self_Module(){
		string id = "_TR_SELF"+UnityEngine.Random.value;
		MultiTASK MT = new MultiTASK(id, 1);
		
		BOOK_Item[] LIST_TEST_ITEM = Self_Module.ITEMS;
		BOOK_Item item;
		int i = 0;
		while( i < LIST_TEST_ITEM.Length ){
			
			item = LIST_TEST_ITEM[i];
			if(item == null) break;
			if(item.userID == String.Empty) break;
			
			TASK_ITEM itM = MT.Add_ITEM(new TASK_ITEM("TRans.Task.N."+MT.Count));
			TRANS_lib.parseTRANSLATION(itM, ref item.name.TransMsg, new string[]{CONST_LDS.WHD,item.userID});
			
			TASK_ITEM itD = MT.Add_ITEM(new TASK_ITEM("TRans.Task.D."+MT.Count));
			TRANS_lib.parseTRANSLATION(itD, ref item.descripcion.TransMsg, new string[]{CONST_LDS.WD,item.userID});
			
			i++;
		}
		
	}
	
	public void Translate_NamesAndDesc_of_Searched_Module(){
		string id = "_TR_SEARCH"+UnityEngine.Random.value;
		MultiTASK MT = new MultiTASK(id, 1);
		
		BOOK_Item[] LIST_TEST_ITEM = Searched_Module.ITEMS;
		BOOK_Item item;
		int i = 0;
		while( i < LIST_TEST_ITEM.Length ){
			
			item = LIST_TEST_ITEM[i];
			if(item == null) break;
			if(item.userID == String.Empty) break;
			
			TASK_ITEM itM = MT.Add_ITEM(new TASK_ITEM("TRans.Task.N."+MT.Count));
			TRANS_lib.parseTRANSLATION(itM, ref item.name.TransMsg, new string[]{CONST_LDS.TD,item.userID});
			
			TASK_ITEM itD = MT.Add_ITEM(new TASK_ITEM("TRans.Task.D."+MT.Count));
			TRANS_lib.parseTRANSLATION(itD, ref item.descripcion.TransMsg, new string[]{CONST_LDS.CV,item.userID});
			
			i++;
		}
	}
	
	/// <summary>
	/// Sends the keyword to the folders handler's search loader. No results are processed here.
	/// </summary>
	public void Search( string keyword ){
		string id = "_SEARCH"+ALL.GV.TASKS.MultiTASKS_index;
		MultiTASK MT = new MultiTASK(id, 1);
		TASK_ITEM itT = MT.Add_ITEM(new TASK_ITEM("_transX"));
		
		NODES.FOLDERS_NODE.Load_SearchITEMS(itT, keyword, "_search", false);
	}
	
	public void SearchBOOKS( string keyword ){ StartCoroutine( SearchBOOKS_SUB(keyword) ); }
	/// <summary>
	/// Checks the task once per frame until it is ready. On error the coroutine ends and the search
	/// list keeps its old contents.
	/// </summary>
	public IEnumerator SearchBOOKS_SUB( string keyword ){
		
		string id = "_SEARCH"+ALL.GV.TASKS.MultiTASKS_index;
		MultiTASK MT = new MultiTASK(id, 1);
		TASK_ITEM itT = MT.Add_ITEM(new TASK_ITEM(CONST_LDS.TRANS_NAME));
		
		smasher.Instruct( itT, ENLACER_lib.ATLAS_Instruction.SearchedList, new string[]{keyword} );
		
		while(! itT.ready ) yield return new WaitForEndOfFrame();
		
		ATLAS_XmlDocument doc;
		
		if(itT.error){ yield break; }else{
			doc = (ATLAS_XmlDocument)itT.atlas_object;
			// Only the "hists/list" node of the reply is passed on for filtering and parsing.
			Process_SEARCHEDLIST_module( doc.doc.DocumentElement.SelectSingleNode("hists/list") );
		}
		
	}
	
	public IEnumerator GetMAINMENU(){
		
		string id = "_HOME"+ALL.GV.TASKS.MultiTASKS_index;
		MultiTASK MT = new MultiTASK(id, 1);
		TASK_ITEM itT = MT.Add_ITEM(new TASK_ITEM("_transt"));
		
		smasher.Instruct( itT, ENLACER_lib.ATLAS_Instruction.MainMenu );
		
		while(! itT.ready ) yield return new WaitForEndOfFrame();
		
		// The menu document is read from the shared resources array under MAINPACKID, not from the
		// task's own result, so the instruction is expected to have stored it there.
		ATLAS_XmlDocument doc = (ATLAS_XmlDocument)LOADER_Script.PACKITEM.Find_ITEM(ALL.GV.RESOURCES.Resources_ARRAY, CONST_LDS.MAINPACKID);
		
		// The home list must be processed before the self entry. Both read the same HOME_NODE_ID
		// node: "list/item" supplies the premium children and "preview" supplies the user's own
		// entry.
		Process_HOME_module( ((XmlNode)doc.doc.DocumentElement.SelectSingleNode("items/list/"+CONST_LDS.HOME_NODE_ID)).SelectSingleNode("list/item") );
		Process_SELF_module( ((XmlNode)doc.doc.DocumentElement.SelectSingleNode("items/list/"+CONST_LDS.HOME_NODE_ID)).SelectSingleNode("preview") );
		
		yield return 0;
	}
	
	/// <summary>
	/// Ignores IDs already in the list and the current user's own ID. Otherwise it shifts entries
	/// down and inserts at the front, so [A,B,C,D] plus E becomes [E,A,B,C] and D is dropped.
	/// </summary>
	public void New_visited( string new_visited ){
		if( new_visited != LastVisited[0] && new_visited != LastVisited[1] && new_visited != LastVisited[2]
			&& new_visited != LastVisited[3] && new_visited != ALL.GV.USER.CREDS.userID ){
			for(int i=3;i>0;i--){ LastVisited[i] = LastVisited[i-1]; }
			LastVisited[0] = new_visited;
		}
	}
	
	/// <summary>
	/// With LayoutKind.Auto the runtime chooses the field order, so this struct cannot be
	/// marshalled to unmanaged code.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct MaterialData{
		internal Material m;
		internal bool ZWrite;
		internal bool texture_as_diffuse;
		internal float diffuseScale;
		internal Shader shader;
		internal string texture_url;
	}
	
}
