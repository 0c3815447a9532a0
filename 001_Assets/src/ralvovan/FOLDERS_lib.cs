/*
 * Models a tree of folders that hold pages. Each ATLAS_FolderOfPags keeps front-packed arrays of
 * child folders and pages, a link to its parent, and parallel key/value parameter lists that can
 * be written to and read from a delimited string. Children are added, removed, swapped and found
 * through linear scans that stop at the first empty slot, and adding or removing recounts
 * FolderCount or PagCount. GetFolderRootPath walks parent links upward to build a path. RefreshDoc
 * climbs from the selected folder to the root and writes the whole tree into an XML document
 * through Rellenar_carpeta.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using System.Linq;


namespace ALL{ // start namespace


public class FOLDERS_lib{ // start class
	  public enum SchemeLanguage{
	    ML = 0,
	    ES = 1,
	    EN = 2,
	  }
	  
	  //------------------------------------------------------------------------
	  public class ATLAS_FolderOfPags : ATLAS_OBJECT{ // class ATLAS_FolderOfPags
		//[DECLARACIONES]
		public TRANS_lib.TransHelper name = new TRANS_lib.TransHelper();
		public bool publica = true;
		//---
		public bool Is_MASTER_Section = false; // Añadido el 30-5-2015
		/// <summary>
		/// Set only in the constructor. When it is true, Comprobar_Folder marks every page it
		/// re-links as IsMINE.
		/// </summary>
		public readonly bool IamPropietaryOfFolder = false;
		public System.Xml.XmlDocument RootDoc;
		public System.Xml.XmlNode ChildNode;
		//---
		public int FolderLogo = 1; // Se usa para poner la imagen junto a su nombre.
		/// <summary>
		/// Set by Anadir_FOLDER on the child it adds. GetFolderRootPath and RefreshDoc follow it
		/// upward, and a folder whose parentFolder is null counts as the root.
		/// </summary>
		public ATLAS_FolderOfPags parentFolder;
		public Texture2D FolderLogoTxT;
		/// <summary>
		/// Neither this array nor PAGS_IDS is read or written anywhere in this class.
		/// </summary>
		public string[] Folders_IDS;
		public string[] PAGS_IDS;
		//---
		public List<string> param_keys = new List<string>();
		/// <summary>
		/// Kept index-aligned with param_keys, so value i belongs to key i. param_parselist adds to
		/// both lists together to keep that pairing.
		/// </summary>
		public List<string> param_values = new List<string>();
		//---	    
		public ATLAS_FolderOfPags[] Folders = new ATLAS_FolderOfPags[0];
		public PAGES_lib.ATLAS_Pag[] Pags = new PAGES_lib.ATLAS_Pag[0];
		/// <summary>
		/// Cached count refreshed by CountFolders and CountPags. Anadir_FOLDER and Anadir_PAG
		/// compare it with the array length to decide when to grow the array.
		/// </summary>
		public int FolderCount;
		public int PagCount;
		public bool InternalFoldersDownloaded = false;
		public bool InternalPagsDownloaded = false;
		public bool prepared = false;
		
			public ATLAS_FolderOfPags(string ID, bool IamPropietaryOfFolder){
			  // Definimos el ID
			  SetID(ID);
			  this.IamPropietaryOfFolder = IamPropietaryOfFolder;
			}
			
			/// <summary>
			/// Does a linear scan and returns the value of the first key that matches. It returns
			/// null when the key is absent, and callers such as Refresh_ChildFolders_LogoTxTs treat
			/// null as meaning no such parameter.
			/// </summary>
			public string param_GetValue(string key){
				int i = 0;
				while(i < param_keys.Count){
				  if( key == this.param_keys[i] ) return this.param_values[i];
				  i++;
				}
				return null;
			}
			
			public string param_makelist()
			{ // Creamos una lista de parámetros.
				// The output starts from this string. Each entry is then appended as key,
				// separator, value, terminator.
				string c = GV_packs.STAGEs.Ⴃ(2129456486, 2);
				for(int i = 0; i < param_keys.Count; i++)
				{
					// Overwrites the stored key in place with the result of the call. Serializing
					// therefore changes param_keys as well as reading it.
					param_keys[i] = GV_packs.RAYCAST.Ⴍ(param_keys[i], 602, 590);
					// Keys that end up null or empty are skipped, and so are their values.
					if(string.IsNullOrEmpty(param_keys[i])) continue;
					string b = param_keys[i] + ATLAS_XmlDocument.Ⴍ(403475942, 4) + param_values[i] + TIMELINE_lib.ModInf_hide.Ⴄ(1109587095, 1);
					c += b;
				}
				//
				if(!string.IsNullOrEmpty(c)) c = c.Substring(0, c.Length - 1);
				return c;
			}
			
			/// <summary>
			/// Splits the list on the first character of one string. Each piece that contains a
			/// marker is then split on the first character of another string. The results are
			/// appended to the existing lists without clearing them, so parsing twice duplicates
			/// entries.
			/// </summary>
			public void param_parselist(string l)
			{
				string[] t = l.Split(new char[]{ TIMELINE_lib.ModInf_hide.Ⴄ(1109587094, 0)[0] });
				int i = 0;
				while(i < t.Length)
				{
					string p = t[i];
					//
					if(p.Contains(ATLAS_XmlDocument.Ⴍ(403475943, 5)))
					{
						string[] pl = p.Split(new char[]{ ATLAS_XmlDocument.Ⴍ(403475936, 2)[0] });
						// A piece with an empty key is skipped. Only pl[0] and pl[1] are used, so
						// any further fields after the second split are ignored.
						if(pl[0] != "")
						{
							param_keys.Add(pl[0]);
							param_values.Add(pl[1]);
						}
					}
					//
					++i;
				}
			}
			
			/// <summary>
			/// Returns null when no child has the ID. Because the scan stops at the first null
			/// slot, only the packed prefix of Folders is searched.
			/// </summary>
			public ATLAS_FolderOfPags FindSubFolderByID(string ID){
			  ATLAS_FolderOfPags AF = null;
			  foreach(ATLAS_FolderOfPags F in Folders){
			  	if(F == null) break;
			  	if(F.ID() == ID){
			  	  AF = F;
			  	  break;
			  	}
			  }
			  return AF;
			}
			
			public PAGES_lib.ATLAS_Pag FindPagByID(string ID){
			  PAGES_lib.ATLAS_Pag AP = null;
			  foreach(PAGES_lib.ATLAS_Pag P in Pags){
			  	if(P == null) break;
			  	if(P.ID() == ID){
			  	  AP = P;
			  	  break;
			  	}
			  }
			  return AP;
			}
			
			/// <summary>
			/// Builds the path with the root first. This folder's transformed ID is the tail, and
			/// at each step upward the parent's transformed ID and a separator are put in front.
			/// For a folder C inside B inside A, the result is A', separator, B', separator, C'.
			/// </summary>
			public string GetFolderRootPath(){
				UTF8Encoding encoding = new UTF8Encoding();
				string PATH = PAGES_lib.ATLAS_CompositionXML.Ⴓ(ATLAS_Stage.Ⴓ(encoding, ID(), 83, 78), 581, 544);
				ATLAS_FolderOfPags folder = this;
				while(folder.parentFolder != null){ // Bucle que sube arriba del todo (hasta carpeta master)
					folder = folder.parentFolder; // Movemos el puntero a la carpeta superior
					// The parent IDs pass through the same two calls as this folder's ID but with
					// different numeric arguments.
					PATH = PAGES_lib.ATLAS_CompositionXML.Ⴓ(ATLAS_Stage.Ⴓ(encoding, folder.ID(), 10, 23), 413, 504)
					    + GV_packs.STAGEs.Ⴃ(2129456485, 2) + PATH;
				}
				return PATH;
			}
			//[Intercambiar Pags de sitio dentro de un Folder]
			//* Intercambiar pags por su ID's
			public void Intercambiar_Pags_en_Folder(PAGES_lib.ATLAS_Pag P1, PAGES_lib.ATLAS_Pag P2){
			  // If either page is not in the packed prefix, GetOrderOfPag logs an error and
			  // returns -1. The indexing below then throws IndexOutOfRangeException.
			  int ORDER_1 = GetOrderOfPag(P1.ID());
			  int ORDER_2 = GetOrderOfPag(P2.ID());
			  Pags[ORDER_1] = P2;
			  Pags[ORDER_2] = P1;
			}
			//* Intercambiar pags por su Order/Posición dentro del Folder
			public void Intercambiar_Pags_en_Folder(int a, int b){
			  PAGES_lib.ATLAS_Pag TMP = Pags[a];
			  {
			  PAGES_lib.ATLAS_Pag B_PAG = Pags[b]; // REf a B
			  Pags[a] = B_PAG;
			  }
			  Pags[b] = TMP;
			}
			
			//------------------------------
			//* Intercambiar FOLDERS ID's
			public void Intercambiar_FOLDERS(ATLAS_FolderOfPags F1, ATLAS_FolderOfPags F2){
			  // Looks up both positions by ID, so both folders must already be in the packed
			  // prefix. A miss gives -1, and the assignment then throws.
			  int ORDER_1 = GetOrderOfFolder(F1.ID());
			  int ORDER_2 = GetOrderOfFolder(F2.ID());
			  Folders[ORDER_1] = F2;
			  Folders[ORDER_2] = F1;
			}
			//*Intercambiar FOLDERS Order/Posición en Folder
			public void Intercambiar_FOLDERS(int a, int b){
			  ATLAS_FolderOfPags TMP = Folders[a];
			  {
			  ATLAS_FolderOfPags FOLDER_B = Folders[b]; // REf a F_B
			  Folders[a] = FOLDER_B;
			  }
			  Folders[b] = TMP;
			}
			//[Borrar FOLDERS Del Folder Actual]
			public void Borrar_FOLDER_From_Folder(ATLAS_FolderOfPags AF){
				for(int a=0;a<Folders.Length;a++){
				  if(Folders[a] != null){
				    if(!Folders[a].NULL){
				      if(Folders[a] == AF){
				         Borrar_FOLDER_From_Folder(a);
				         return; // Salimos
				      }
				    }else break; // hasta aqui hemos llegado, salimos.
				  }else break; // El array no tiene nada en esa posición, break.
				  if(a >= Folders.Length) break;
				}
			}
			/// <summary>
			/// Shifts every later entry one slot left and leaves a null at the end. For example,
			/// removing index 1 from [A,B,C,null] gives [A,C,null,null]. FolderCount is then
			/// recomputed.
			/// </summary>
			public void Borrar_FOLDER_From_Folder(int FOLDER_ITEM){
			  Folders[FOLDER_ITEM]=null;
			  int C = FOLDER_ITEM;
			  while(C < Folders.Length-1){
			    var FOLDER_NEXT = Folders[C+1];
			    Folders[C] = FOLDER_NEXT ; Folders[C+1] = null;
			    C++;
			  }
			  CountFolders();
			}
			/// <summary>
			/// Returns the zero-based index in the packed prefix. On a miss it logs an error and
			/// returns -1.
			/// </summary>
			public int GetOrderOfFolder(string FolderID){
				int a=0;
				while(a < Folders.Length){
					if(Folders[a] == null) break;
					if(Folders[a].ID() == FolderID) return a;
				    a++;
				}
				UnityEngine.Debug.LogError(ATLAS_XmlDocument.Ⴍ(403476399, 0) + FolderID);
				return -1;
			}
			public int GetOrderOfPag(string PagID){
				int a=0;
				while(a < Pags.Length){
					if(Pags[a] == null) break;
					if(Pags[a].ID() == PagID) return a;
				    a++;
				}
				UnityEngine.Debug.LogError(TIMELINE_lib.ModInf_hide.Ⴄ(1109587279, 0) + PagID);
				return -1;
			}
			//
			//[Borrar PAG Del Folder Actual]
			public void Borrar_PAG_From_Folder(PAGES_lib.ATLAS_Pag AP){
				for(int a=0;a<Pags.Length;a++){
				  if(Pags[a] != null){
				    if(!Pags[a].NULL){
				      if(Pags[a] == AP){
				         Borrar_PAG_From_Folder(a);
				         return; // Salimos
				      }
				    }
				    else break; // hasta aqui hemos llegado, salimos.
				  }
				  else break; // El array no tiene nada en esa posición, salimos
				  if(a >= Pags.Length) break;
				}
			}
			/// <summary>
			/// The removed slot is first given a fresh ATLAS_Pag and then overwritten by the shift.
			/// It keeps the fresh page only when it is the last slot in the array. The other later
			/// slots move one position left, the end becomes null, and PagCount is recomputed.
			/// </summary>
			public void Borrar_PAG_From_Folder(int PAG_ITEM){
			  Pags[PAG_ITEM]= new PAGES_lib.ATLAS_Pag();
			  int C = PAG_ITEM;
			  while(C < Pags.Length-1){
			    var PAG_NEXT = Pags[C+1];
			    Pags[C] = PAG_NEXT ; Pags[C+1] = null;
			    C++;
			  }
			  CountPags();
			}
			//
			public void Anadir_PAG(PAGES_lib.ATLAS_Pag AP){
			  // Ensures there is at least one slot. The grow check below then keeps one free slot
			  // ahead: when PagCount reaches Length-1, the array is passed to MEM_lib.Grow_Builtin
			  // with 10.
			  if(Pags == null) Pags = new PAGES_lib.ATLAS_Pag[1];
			  if(Pags.Length == 0) Pags = new PAGES_lib.ATLAS_Pag[1];
			  if(PagCount >= Pags.Length-1)  MEM_lib.Grow_Builtin(ref Pags, 10); 
			  int a=0;
			  while(a < Pags.Length){
				// Fills the first empty or NULL slot. Duplicate IDs are not checked here, unlike
				// Anadir_FOLDER.
				if(Pags[a] == null || Pags[a].NULL ) {
					Pags[a] = AP;
					break;
				}
				a++;
			  }
			  CountPags();
			}
			//
			//[Anadir FOLDER A ESTE Folder]
			public void Anadir_FOLDER(ATLAS_FolderOfPags AF){
			  if(Folders == null) Folders = new ATLAS_FolderOfPags[0];
			  // The array can still have length 0 after this line. In that case FolderCount >= -1
			  // always holds, so the grow step below runs.
			  if(Folders.Length == 0) Folders = new ATLAS_FolderOfPags[0];
			  if(FolderCount >= Folders.Length-1) MEM_lib.Grow_Builtin(ref Folders, 10);
			  int a=0;
			  while(a < Folders.Length){
			  	// Si el ID ya esta en la lista, la carpeta se reemplaza en su sitio (asi no se duplica).
			  	if(Folders[a] == null || Folders[a].NULL || Folders[a].ID() == AF.ID()) {
			  		Folders[a] = AF; Folders[a].parentFolder = this;
			    	break;
			  	}
			    a++;
			  }
			  CountFolders();
			}
			///////*[COMPROBAR REF ]////////
			public void Comprobar_Folder(PAGES_lib.ATLAS_Pag AP, bool recursive){
			  if(Pags != null){
			     int a = 0;
			     while(a < Pags.Length){
			  	if(Pags[a] == null) break;
			  	if(Pags[a].ID() == AP.ID()) {
			  		//---- RECHEQUEANDO A LA HORA DE COMPROBAR POR NOMBRE ;)
			  		if(Pags[a].IsMIRROR)  AP.IsMIRROR = true;
			  		if(this.IamPropietaryOfFolder) AP.IsMINE = true;
			  		Pags[a] = AP;
			  	}
				a++;
			  }
			  }
			  CountPags();
			  if(!recursive) return;
			  if(Folders != null){
			     int b = 0;
			     while(b < Folders.Length){
			  	if(Folders[b] == null) break;
			  	// Descent stops at the first subfolder that has neither a page array nor a folder
			  	// array. Any folders after it are not visited.
			  	if(Folders[b].Pags == null && Folders[b].Folders == null) break;
			  	Folders[b].Comprobar_Folder(AP, recursive);
				b++;
			  }
			  }
			}
			
			/// <summary>
			/// Counts only the leading run of non-null, non-NULL entries. For [A,null,B] the count
			/// is 1.
			/// </summary>
			public void CountFolders(){
			  int a = 0;
			  FolderCount = 0;
			  if(Folders != null){
			     while(a < Folders.Length){
			  	if(Folders[a] != null && !Folders[a].NULL) {
			  		 FolderCount++;
			  	}
			  	else break;
				a++;
			  }
			 }
			}
			public void CountPags(){
			  int a = 0;
			  PagCount = 0;
			  if(Pags != null){
			     while(a < Pags.Length){
			  	// Pages count as present by a non-empty ID, not by the NULL flag that the other
			  	// scans use.
			  	if(Pags[a] != null && Pags[a].ID() != "") {
			  		 PagCount++;
			  	}
			  	else break;
				a++;
			  }
			 }
			}
			
			//[OPERACIONES]
			//[OPERACIONES][REFRESH]
			public void Refresh_ChildFolders_LogoTxTs(GUI_lib.ThumbsGallery TG){ // Through Thumb Gallery ;)
					bool COMPLETED_1;
					int a=0;
			         while(a < Folders.Length){
			            if(Folders[a] == null) break; // SI NO HAY MAS CARPETAS SALIMOS DEL BUCLE
						COMPLETED_1 = false;
					    if(Folders[a].param_GetValue(GV.STAGEs.Ⴃ(2129457017, 6)) != null){
					    Texture2D[] _textures = TG.pimg;
						for(int i=0;i<_textures.Length;i++){
						  Texture2D texture = _textures[i];
						  if(texture != null){
						  	if(texture.name == Folders[a].param_GetValue(GV.STAGEs.Ⴃ(2129457018, 5))){
							  Folders[a].FolderLogoTxT = texture;
							  COMPLETED_1 = true;
							  break;
						  	}
						  }
					    }
					  }
					  if(!COMPLETED_1) Folders[a].FolderLogoTxT = TG.GetThumbTexture(Folders[a].FolderLogo);
			            a++;
			     } // ---- fin while
			}
			//[DOCUMENT GENERATION SCHEME]
			public System.Xml.XmlDocument RefreshDoc(string SchemeID, string usuario_RAW){
				  // Replaces doc with a new document on every call, so earlier content is
				  // discarded.
				  doc = new System.Xml.XmlDocument(); // Forzamos recarga del documento
				  doc.LoadXml(ATLAS_XmlDocument.Ⴍ(403476361, 0));
				  {
					((System.Xml.XmlNode)doc.DocumentElement).AppendChild(doc.CreateElement(GV_packs.GUIs.Ⴄ(1537473849, 2)));
					((System.Xml.XmlNode)doc.DocumentElement.LastChild).AppendChild(doc.CreateElement(COLOR_lib.HSLColor.Ⴗ(1665845667, 5)));
					((System.Xml.XmlNode)doc.DocumentElement.LastChild.LastChild).AppendChild(doc.CreateTextNode(Ionic.Zlib.SharedUtils.Ⴈ(220642804, 6)));
					((System.Xml.XmlNode)doc.DocumentElement.LastChild).AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871711, 8)));
					((System.Xml.XmlNode)doc.DocumentElement.LastChild.LastChild).AppendChild(doc.CreateTextNode(SchemeID));
					((System.Xml.XmlNode)doc.DocumentElement.LastChild).AppendChild(doc.CreateElement(GV.STAGEs.Ⴃ(2129456964, 2)));
					((System.Xml.XmlNode)doc.DocumentElement.LastChild.LastChild).AppendChild(doc.CreateTextNode(GV.STAGEs.Ⴃ(2129456487, 3)));
					((System.Xml.XmlNode)doc.DocumentElement.LastChild).AppendChild(doc.CreateElement(LOG_lib.Ⴈ(1800802445, 1)));
					((System.Xml.XmlNode)doc.DocumentElement.LastChild.LastChild)
					.AppendChild(doc.CreateTextNode(usuario_RAW));
					//
					((System.Xml.XmlNode)doc.DocumentElement).AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871708, 4)));
					((System.Xml.XmlNode)doc.DocumentElement.LastChild).AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871699, 4)));
					((System.Xml.XmlNode)doc.DocumentElement.LastChild.LastChild).AppendChild(doc.CreateTextNode(SchemeID));
					//--
					((System.Xml.XmlNode)doc.DocumentElement.LastChild).AppendChild(doc.CreateElement(COLOR_lib.RGB_HSL_parser.Ⴃ(1429667859, 0)));
					((System.Xml.XmlNode)doc.DocumentElement.LastChild.LastChild).AppendChild(doc.CreateTextNode(LOG_lib.Ⴈ(1800802432, 6)));
					//-- Subimos hasta la carpeta raiz
					ATLAS_FolderOfPags AF = GV.STAGEs.main.FOLDERs.selectedFOLDER;
					while(AF.parentFolder != null){ AF = AF.parentFolder; }
					// Rellenar_carpeta_PRE simply forwards its arguments to Rellenar_carpeta.
					doc = AF.Rellenar_carpeta_PRE(doc, AF, doc.DocumentElement.LastChild);
				}
				// Returns
				return doc;
			}
			
			//[DOCUMENT GENERATION SCHEME]
			public System.Xml.XmlDocument Rellenar_carpeta_PRE(System.Xml.XmlDocument doc,
			ATLAS_FolderOfPags folder, System.Xml.XmlNode LastChild){ 
				doc = Rellenar_carpeta(doc, folder, LastChild);
		
				return doc; // returns
			}
			/// <summary>
			/// Appends a folders element to LastChild. Each child folder gets an element with its
			/// ID, name.FullMsg and FolderLogo, then the method recurses into that element. After
			/// the folders element it appends a pages element with one entry per page. Both loops
			/// stop at the first null or NULL child.
			/// </summary>
			public System.Xml.XmlDocument Rellenar_carpeta(System.Xml.XmlDocument doc, 
			ATLAS_FolderOfPags folder, System.Xml.XmlNode LastChild){ // Recursive
				//[Folders]
				LastChild.AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871691, 8)));
				if(folder.Folders != null){
				  foreach(ATLAS_FolderOfPags F1 in folder.Folders){ // [SUB-FOLDERS]
			        if(F1 == null || F1.NULL) break;
			          	LastChild.LastChild.AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871692, 5)));
					  	LastChild.LastChild.LastChild.AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871702, 1)));
					  		LastChild.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(F1.ID()));

					  	LastChild.LastChild.LastChild.AppendChild(doc.CreateElement(COLOR_lib.RGB_HSL_parser.Ⴃ(1429667861, 6)));
					  		LastChild.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(F1.name.FullMsg));
					  	LastChild.LastChild.LastChild.AppendChild(doc.CreateElement(GV.STAGEs.Ⴃ(2129456986, 8)));
					  		LastChild.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(F1.FolderLogo.ToString()));
						  	
						//  [PROCESAMOS-RECURSIVO:FOLDER__PAGS]
						doc = Rellenar_carpeta_PRE(doc, F1, LastChild.LastChild.LastChild);
				  }
				}
				
				//[Pags]
				LastChild.AppendChild(doc.CreateElement(LOG_lib.Ⴈ(1800802455, 0)));
				if(folder.Pags != null){
					  foreach(PAGES_lib.ATLAS_Pag AP in folder.Pags){ // [SUB-PAGES]
				  	  if(AP == null || AP.NULL) break;
						// Mirror pages and owned pages get different element names, and both carry
						// the page ID as text.
						if(AP.IsMIRROR) {
					  	  LastChild.LastChild.AppendChild(doc.CreateElement(TIMELINE_lib.ModInf_hide.Ⴄ(1109587311, 5)));
				          LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(AP.ID()));
				        } else {
					  	  LastChild.LastChild.AppendChild(doc.CreateElement(LOG_lib.Ⴈ(1800802475, 7)));
				          LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(AP.ID()));
				        }
				  }
				}
				return doc;
				}

			// nombre con que se guarda en PlayerPrefs la preparación de la carpeta (GUI_BOOK): su ID
			public string Name{
				// Returns the same value as ID().
				get{ return ID(); }
			}

	  }//--------------------------------------------------------------------
}// end class
}// end namespace
