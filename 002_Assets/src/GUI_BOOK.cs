/*
 * Draws the book window's contents for whatever GUIStep the GUI_CONTROLLER reports, and runs the
 * book-preparation flow behind it. Awake gathers component references from named scene objects and
 * fills the shared References object Ⴄ, whose aliases and derived layout values other code reads.
 * Make_CONTENTS recomputes the column layout and then dispatches to one Make_ method per step.
 * PrepareBook decides whether a folder needs preparing, records a finished preparation in
 * PlayerPrefs and can switch to BookPreparation. There, Make_BOOKPREPARATION shows progress while
 * BP_preparing is true. Server-side editor work is started as coroutines through
 * ActiveCommandsAdmin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using ALL;
using static ALL.GUI_lib;
using static ALL.FOLDERS_lib;
using static ALL.PAGES_lib;
using static ALL.TASK_lib;

public partial class GUI_BOOK : MonoBehaviour {
	
	
	public ALL.GUI_lib.ThumbsGallery GUI_FOLDERthumbs;
	
	public Texture2D gui_addfolder;
	public Texture2D gui_addpag;
	public Texture2D gui_folderUP;
	public Texture2D gui_movepag;
	
	
	public DragHelper DH_Book;
	
	public GUIStyle PagStyle;
	public GUIStyle Prepare_ToggleStyle;
	public GUIStyle Prepare_PercentStyle;
	
	public Texture2D TX_DataUnprepared;
	public Texture2D TX_DataPreparing;
	public Texture2D TX_DataPrepared;
	public Texture2D TX_DataPreparation;
	
	public GUIStyle BP_OpenButt;
	public GUIStyle BP_Advise;
	public bool BP_ShowOpenButt;
	public GUIStyle BP_QueEsEsto;
	public GUIStyle BP_LevelButton;
	public GUIStyle BP_Launch;
	public float BP_Level;
	public float BP_PERCENT;
	/// <summary>
	/// Selects between the two views of Make_BOOKPREPARATION: false shows the back button and the
	/// three launch buttons, true shows only the percent and a spinner. PrepareBook sets it to
	/// true.
	/// </summary>
	public bool BP_preparing;
	
	public float TimeWithoutInteraction;
	public bool preparing;
	public float PercentPrepared;
	/// <summary>
	/// Fixed at 200 slots by the constructor. Empty slots stay null, and the count in PrepareBook
	/// skips them.
	/// </summary>
	public PreparationItem[] PIs;
	
	private ALL.FOLDERS_lib.ATLAS_FolderOfPags FolderToEdit;
	public bool ReemplazarPagina;
	public Vector2 MovingPagViewVector;
	public Vector2 MovingPagPos;
	
	public ALL.PAGES_lib.ATLAS_Pag BackUp;
	public ALL.FOLDERS_lib.ATLAS_FolderOfPags BackUp_lastFolder;
	public ALL.FOLDERS_lib.ATLAS_FolderOfPags BackUp_newFolder;
	public string BackUp_newFolder_PATH;
	
	
	/// <summary>
	/// Each GameObject.Find target ("TempInto", "GUIS", "Pagina", "Carpetas", "Notebook",
	/// "Pointer") must exist in the scene, or Find returns null and the GetComponent call after it
	/// throws. Ⴄ is filled only after all references are fetched, because it copies them.
	/// </summary>
	public void Awake(){
		GUI_CONTROLLER = GetComponent<GUI_CONTROLLER>();
		
		GUI_INFO = GetComponent<GUI_INFORMACION>();
		GUI_TOOLS = GetComponent<GUI_TOOLS>();
		AccionActual = Camera.main.GetComponent(typeof(AccionActual)) as AccionActual;
		
		DeserializadorScript = GameObject.Find("TempInto").GetComponent(typeof(Deserializador_Script)) as Deserializador_Script;
		Viewmode_script = Camera.main.GetComponent(typeof(ViewMODE_Script)) as ViewMODE_Script;
		
		LABELS_script = GameObject.Find("GUIS").GetComponent(typeof(LABELS_Script)) as LABELS_Script;
		

		PAGE_script = GameObject.Find("Pagina") .GetComponent(typeof(PAGES_Script)) as PAGES_Script;
		HOME_script = GameObject.Find("Pagina") .GetComponent(typeof(HOME_Script)) as HOME_Script;
		FOLDER_script = GameObject.Find("Carpetas").GetComponent(typeof(FOLDERS_Script)) as FOLDERS_Script;
		WELOME_script = GameObject.Find("Notebook").GetComponent(typeof(WELCOME_Script)) as WELCOME_Script;
		COMPS_script = GameObject.Find("Carpetas").GetComponent(typeof(COMPS_Script)) as COMPS_Script;
		
		
		
		TIMER_script = GameObject.Find("Pointer").GetComponent(typeof(TIMER_Script)) as TIMER_Script;
		
		Ⴄ.ႣႠ = this;
		Ⴄ.LPI = Ⴄ.Ⴜ = Ⴄ.GUI = Ⴄ.main = GUI_CONTROLLER;
		Ⴄ.FOLDERs = Ⴄ.Ⴅ = Ⴄ.Folders = FOLDER_script;
		Ⴄ.DB = Ⴄ.Ⴍ = Ⴄ.Pages = PAGE_script;
		Ⴄ.Modules = HOME_script;
		// Created last so the admin's book reference sees a fully wired component when it starts
		// coroutines.
		AdmiAC = new ActiveCommandsAdmin(this);
	}
	/// <summary>
	/// Runs before Awake. The field initializer of Ⴄ has already run by then, so SPAmax and
	/// PreparationItem_Thresehold can store into Ⴄ.ႣႼ and Ⴄ.ႠႰ here. Values serialized on the
	/// component replace the public defaults when Unity loads it.
	/// </summary>
	public GUI_BOOK()
	{
		DH_Book = new DragHelper();

		GUI_AREA_X = 160;
		GUI_AREA_Y = 180;
		GUI_COLS = (int)Mathf.Floor(3);
		GUI_ITEM_DIM = new Vector2(130,180);
		areas = new Rect(0,0, 0,0);
		
		PagStyle = new GUIStyle();
		

		Prepare_ToggleStyle = new GUIStyle();
		Prepare_PercentStyle = new GUIStyle();
		
		
		
		
		// Gives Extract_HISTOLOGYS 500 empty slots to fill with distinct ids. It needs this array
		// to be non-null.
		SPAmax = new string[500];
		
		
		PreparationItem_Thresehold=3;
		PIs = new PreparationItem[200];
		ReemplazarPagina = true;
		
	}
	
	
	
	
	public void Make_CONTENTS(Rect WindowRect){
		// The column count comes from the drag helper's inner width, while the margin uses
		// WindowRect. For example, an inner width of 420 gives floor(400 / 130) = 3 columns. With
		// a window width of 420 the margin is then 420 - 20 - 390 = 10.
		GUI_COLS = (int)Mathf.Floor ( ( DH_Book.RECT_int.width  - 20) / GUI_ITEM_DIM.x );
		// A narrow area, such as width 100, gives floor(80 / 130) = 0 columns. Clamping to 1 keeps
		// the later layout from working with zero columns.
		GUI_COLS = Mathf.Max(1,GUI_COLS);
		GUI_ITEM_W = WindowRect.width - 20 - GUI_COLS * GUI_ITEM_DIM.x;
		
		//////////////////////////////////
		if(GUI_CONTROLLER.GetCurrentStep() == GUIStep.Waiting)
			Make_WAITING(WindowRect);
		//////////////////////////////////
		if(GUI_CONTROLLER.GetCurrentStep() == GUIStep.LoadingBook)
			Make_LOADINGBOOK(WindowRect);
		//////////////////////////////////
		if(GUI_CONTROLLER.GetCurrentStep() == GUIStep.Folder)
			Make_FOLDER(WindowRect);
		//////////////////////////////////
		if(GUI_CONTROLLER.GetCurrentStep() == GUIStep.FolderEditable)
			Make_FOLDER_EDITABLE(WindowRect);
		//////////////////////////////////
		if(GUI_CONTROLLER.GetCurrentStep() == GUIStep.EditingFolder)
			Make_EDITINGFOLDER(WindowRect);
		//////////////////////////////////
		if(GUI_CONTROLLER.GetCurrentStep() == GUIStep.MoveFromSlot)
			Make_MOVINGPAG(WindowRect);
		//////////////////////////////////
		if(GUI_CONTROLLER.GetCurrentStep() == GUIStep.SavingPag)
			Make_SAVINGPAG(WindowRect);
		//////////////////////////////////
		if(GUI_CONTROLLER.GetCurrentStep() == GUIStep.BookPreparation)
			Make_BOOKPREPARATION(WindowRect);
		//////////////////////////////////
	}
	
	public void Make_BOOKPREPARATION(Rect WindowRect){
		// Backing out with the button or Escape is only offered before preparation starts.
		// Clearing ListenESC stops the same key release from being handled elsewhere.
		if(!BP_preparing){
			if(GUI.Button(new Rect(5,5,32,32), GUI_CONTROLLER.GG.gui_prev, GUI_CONTROLLER.TransparentBut)
				|| (Input.GetKeyUp(KeyCode.Escape) && GUI_CONTROLLER.GUI_KEYBOARD_Script.ListenESC)){
				GUI_CONTROLLER.SetCurrentStep(GUIStep.Folder);
				GUI_CONTROLLER.GUI_BAR_Script.CheckVisibilities();
				GUI_CONTROLLER.GUI_KEYBOARD_Script.ListenESC = false;
			}
		}
		GUI.Label (new Rect(40,5,WindowRect.width - 100,30), GV.TRANS.ATArr[561].val, label_simple);
		if(GUI.Button(new Rect((WindowRect.width/2) - 175.00f,70,350,40), GV.TRANS.ATArr[562].val, BP_QueEsEsto)){
			GUI_CONTROLLER.GUI_FLASH_Script.FH.Clear(); GUI_CONTROLLER.GUI_FLASH_Script.SpaceTime_Counter=0;
			GUI_CONTROLLER.GUI_FLASH_Script.FH.AddMsg(new FlashMsg( GV.TRANS.ATArr[563].val, 30 , flashtype.inf, 0.0f,0.5f));
		}
		
		
		if(!BP_preparing){
			// The three launch options: All with percentil 0, Photo with 0.1 and Photo with 0. The
			// return keeps the progress view below from drawing in the same pass.
			if(GUI.Button(new Rect(WindowRect.width/2 - 70 - 140,130,140,40), GV.TRANS.ATArr[572].val, BP_Launch)) {
				StartCoroutine(PrepareBook(DataPreparation.All, 0));
			}
			GUI.Label (new Rect(WindowRect.width / 2 - 70 - 140,180,140,200), GV.TRANS.ATArr[565].val, BP_LevelButton);
			
			if(GUI.Button(new Rect(WindowRect.width/2 - 70,130,140,40), GV.TRANS.ATArr[573].val, BP_Launch)) {
				StartCoroutine(PrepareBook(DataPreparation.Photo, 0.1f));
			}
			GUI.Label (new Rect(WindowRect.width / 2 - 70,180,140,200), GV.TRANS.ATArr[566].val, BP_LevelButton);

			if(GUI.Button(new Rect(WindowRect.width/2 + 70,130,140,40), GV.TRANS.ATArr[574].val, BP_Launch)) {
				StartCoroutine(PrepareBook(DataPreparation.Photo, 0));
			}
			GUI.Label (new Rect(WindowRect.width / 2 + 70,180,140,200), GV.TRANS.ATArr[567].val,BP_LevelButton);
			return;
		}
		
		
		// Shown with a button style but no action. BP_PERCENT is a 0–1 fraction, so 0.456 shows as
		// "46 % ".
		GUI.Button (new Rect(WindowRect.width/2 - 100,130,200,40), 
			(Mathf.Round(BP_PERCENT*100)).ToString() +" % ",BP_Launch);
		
		// Shows the downloader icon while downloads are pending, otherwise the generic timer, at
		// the same spot inside the progress box.
		if(GV.ENLACER.Descargas_Actuales > 0) GUI_CONTROLLER.CreateDownloader(new Rect(WindowRect.width/2 - 100 + 10, 140,20 ,20 ) );
		else GUI_CONTROLLER.CreateTimer(new Rect(WindowRect.width/2 - 100 + 10, 140,20 ,20) );
	}
	
	/// <summary>
	/// Runs as a coroutine started from the launch buttons. Every path ends with a step change and
	/// yield break, so the caller sees the result through the GUI step rather than a return value.
	/// </summary>
	public System.Collections.IEnumerator PrepareBook(DataPreparation DPrep, float percentil)
	{
		
		GUI_CONTROLLER.AlreadyPrepared = CheckIfFolderHasBeenPreparedBefore(
			GV.BOOK.FOLDER_Abstract_Manager.Check_ACTUAL_FOLDER()
		);
		
		// A folder already prepared within the window checked by
		// CheckIfFolderHasBeenPreparedBefore skips preparation only for an All request. Photo
		// requests always continue.
		if(GUI_CONTROLLER.AlreadyPrepared&& (DPrep == DataPreparation.All) ){
			GUI_CONTROLLER.SetCurrentStep(GUI_CONTROLLER.NextStep); yield break;
		}
		
		BP_PERCENT=0;
		BP_preparing = true;
		
		// An All request prepares the folder that is currently open. Other kinds prepare
		// PAGES_Script.NuevoPag instead.
		ATLAS_FolderOfPags FolderToPrepare = DPrep == DataPreparation.All ? GV.BOOK.FOLDER_Abstract_Manager.Check_ACTUAL_FOLDER() : PAGES_Script.NuevoPag;
		yield return StartCoroutine( ExtractPreparableItems(FolderToPrepare));
		
		DataPreparationPercentil = percentil;
		
		int CountPreparationItemType;
		CountPreparationItemType = PIs.Count(pi=>{
			if(pi == null) return false;
			// Items and requests must match in kind. An All item counts only for an All request,
			// and a non-All item counts only for a non-All request. With no match the flow goes
			// straight to PAGE.
			if(( (pi.PrepType == DataPreparation.All) && (DPrep != DataPreparation.All)) || ((pi.PrepType != DataPreparation.All) && (DPrep == DataPreparation.All))) return false;
			else return true;
			
		});
		if(CountPreparationItemType <1 ) {
			GUI_CONTROLLER.SetCurrentStep(GUIStep.PAGE); yield break;
		}
		
		if(DPrep == DataPreparation.All){
			if(ALL.GV.ENLACER.Descargas_Actuales <= 0){
				GUI_CONTROLLER.AlreadyPrepared = true;
				GUI_CONTROLLER.AlreadyPreparedDATE = System.DateTime.Now.ToString();
				
				// Split on a char array splits on each character of BOOK_ID_SUFFIX separately, not
				// on the whole suffix. If the suffix were "_" and CarpetaActual "a/b_12/", the
				// last piece "12/" becomes the id "12".
				string id = PAGES_Script.CarpetaActual.Split(GUI_CONTROLLER.BOOK_ID_SUFFIX.ToCharArray()).Last().Replace("/","");
				// The stored text is the bool followed by the date, under the prefix key plus that
				// id.
				PlayerPrefs.SetString(GUI_CONTROLLER.AlreadyPreparedDATEGG+id, GUI_CONTROLLER.AlreadyPrepared.ToString()+GUI_CONTROLLER.AlreadyPreparedDATE.ToString());
				GUI_CONTROLLER.SetCurrentStep(GUIStep.PAGE); yield break;
			}
			
		}
		
		
		
		// Sizes the modal for the item threshold. With the defaults, 180 + 3 × 30 = 270.
		GUI_CONTROLLER.RECTmodalWindow.height = BP_PreparingMSGHEIGHT_XPREPARING + PreparationItem_Thresehold*BP_PreparingMSGHEIGHT_XPREPARINGITEM;
		GUI_CONTROLLER.SetCurrentStep(GUIStep.BookPreparation); yield break;
	}
	
	/// <summary>
	/// Returns true only when a non-empty value is stored under the prefix plus AF.Name and it
	/// parses as a date less than 13 days old. A date 10 days old gives +13 = 3 days ahead, so
	/// true. One 14 days old gives false. Text that does not parse leaves readD at
	/// DateTime.MinValue, which yields false.
	/// </summary>
	public bool CheckIfFolderHasBeenPreparedBefore(ALL.FOLDERS_lib.ATLAS_FolderOfPags AF){
		if(PlayerPrefs.HasKey(GUI_CONTROLLER.AlreadyPreparedDATEGG + AF.Name)){
			string ReadKey = PlayerPrefs.GetString(GUI_CONTROLLER.AlreadyPreparedDATEGG + AF.Name);
			if(ReadKey != string.Empty){
				System.DateTime readD = System.DateTime.Now.AddDays(-365);
				System.DateTime.TryParse(ReadKey, out readD);
				Debug.Log("now:" + System.DateTime.Now.ToString());
				
				Debug.Log("date:" + readD.ToString());
				
				if(readD.AddDays(13) > System.DateTime.Now){
					return true;
				}else{
					return false;
				}
				
			}else{
				return false;
			}
			
		}else{
			return false;
		}
	}
	
	
	/// <summary>
	/// Checks the step once per frame until it equals PreBookStep. It only does work when no
	/// downloads are pending and NuevoPag exists.
	/// </summary>
	public IEnumerator PrepareBook2(DataPreparation DPrep){
		
		while(GUI_CONTROLLER.GetCurrentStep() != GUI_CONTROLLER.PreBookStep) 
			yield return null;
		
		
		BP_PERCENT=0;
		BP_preparing = true;
		
		if(GV.ENLACER.Descargas_Actuales <= 0) {
			if(PAGES_Script.NuevoPag != null) {
				
				
				yield return StartCoroutine(   
					CoroutineLoadAtlas_PreBook(PAGES_Script.CarpActual)
				);
				
				// Page preparation is skipped if the step became None while the folder was
				// loading.
				if(GUI_CONTROLLER.GetCurrentStep() != GUIStep.None) {
					
					
					// With All, a first pass prepares each page and its structures. The Photo pass
					// below then runs for every request. Only All sets NUM_CFGLOADED.
					if(DPrep == DataPreparation.All) 
						yield return StartCoroutine(PreSetOncePage(PAGES_Script.NuevoPag , DataPreparation.All));
					
					yield return StartCoroutine(PreSetOncePage(PAGES_Script.NuevoPag, DataPreparation.Photo));
					
					if(DPrep == DataPreparation.All) 
						PlayerPrefs.SetInt("NUM_CFGLOADED",1);
					
					GUI_CONTROLLER.SetCurrentStep(GUIStep.PAGE);
					
				}	
			}
			
		}
		
	}
	
	
	
	
	/// <summary>
	/// Each child of /Node/TidePlot must have a TEXT element, or SelectSingleNode returns null and
	/// reading InnerText throws. A child with empty text adds no task.
	/// </summary>
	public void DownloadLabelsTranslations(XmlDocument doc, MultiTASK MT){
		int LabelsInList = doc.DocumentElement.SelectSingleNode("/Node/TidePlot").ChildNodes.Count;
		for(int indx=0; indx < LabelsInList; indx++)
		{
			XmlNode Slice = doc.DocumentElement.SelectSingleNode("/Node/TidePlot").ChildNodes.Item(indx);
			string SliceRef = Slice.SelectSingleNode("TEXT").InnerText;
			if(SliceRef != null && SliceRef != string.Empty) {
				// The task name takes MT.Count at the moment of adding, so labels are numbered by
				// their position in MT rather than by indx.
				TASK_ITEM LabelTask = MT.Add_ITEM(new TASK_ITEM(string.Concat("LABEL_", MT.Count)));
				ALL.TRANS_lib.parseTRANSLATION(LabelTask, ref SliceRef, new string[]{string.Empty});
			}
		}
	}
	
	public void Make_LOADINGBOOK(Rect WindowRect){
		
		GUI_CONTROLLER.OpeningMSG(new Rect(10,20,256,128), 6);
		
		// The byte count is shown only above 10, so a finished or near-empty download shows just
		// the opening message.
		if(GV.ENLACER.BytesToDownload > 10){
			GUI.Label(new Rect(22,80,WindowRect.width - 100,30), string.Concat(GV.TRANS.ATArr[164].val, GV.ENLACER.BytesToDownload.ToString(),GV.TRANS.ATArr[95].val)); 
		}
			
	}
	
	
	
	#region references (set in Awake)
	public GUI_CONTROLLER GUI_CONTROLLER;
	public GUI_INFORMACION GUI_INFO;
	public GUI_TOOLS GUI_TOOLS;
	public AccionActual AccionActual;
	public Deserializador_Script DeserializadorScript;
	public ViewMODE_Script Viewmode_script;
	public LABELS_Script LABELS_script;
	public PAGES_Script PAGE_script;
	public HOME_Script HOME_script;
	public FOLDERS_Script FOLDER_script;
	public WELCOME_Script WELOME_script;
	public COMPS_Script COMPS_script;
	public TIMER_Script TIMER_script;
	
	/// <summary>
	/// Created by its field initializer, so it exists before the constructor body and before Awake.
	/// Its layout properties read ႣႠ, which Awake sets.
	/// </summary>
	public References Ⴄ = new References();
	/// <summary>
	/// Managers, GU and iForm are three names for the same Ⴄ instance.
	/// </summary>
	public References Managers { get { return Ⴄ; } }
	public References GU { get { return Ⴄ; } }
	public References iForm { get { return Ⴄ; } }
	public GUI_BOOK gui { get { return this; } }
	public ActiveCommandsAdmin AdmiAC;
	
	public class References
	{
		public GUI_BOOK ႣႠ;
		public GUI_CONTROLLER LPI, Ⴜ, GUI, main;
		public FOLDERS_Script FOLDERs, Ⴅ, Folders;
		public PAGES_Script DB, Ⴍ, Pages;
		public HOME_Script Modules;
		public string[] ႣႼ;
		public int ႠႰ;
		
		public Vector2 headDrawer_offset { get { return ႣႠ.GUI_ITEM_DIM; } }
		public Vector2 Board_Offset_BOOK { get { return ႣႠ.GUI_ITEM_DIM; } }
		/// <summary>
		/// One item height plus 5 of spacing. The default height of 180 gives 185.
		/// </summary>
		public float gridDrawer_size { get { return ႣႠ.GUI_ITEM_DIM.y + 5; } }
		public int gridDrawer_columns { get { return ႣႠ.GUI_COLS; } }
	}
	#endregion
	
	#region GUI_CONTROLLER, PAGES_Script and FOLDERS_Script as this screen sees them
	public GUIGAL GG { get { return GUI_CONTROLLER.GG; } }
	public GUIStyle TransparentBut { get { return GUI_CONTROLLER.TransparentBut; } }
	public GUI_BAR GUI_BAR_Script { get { return GUI_CONTROLLER.GUI_BAR_Script; } }
	public GUI_EXTENSION GUI_EXTENSION_Script { get { return GUI_CONTROLLER.GUI_EXTENSION_Script; } }
	public GUI_KEYBOARD GUI_KEYBOARD_Script { get { return GUI_CONTROLLER.GUI_KEYBOARD_Script; } }
	public GUI_FLASH GUI_FLASH_Script { get { return GUI_CONTROLLER.GUI_FLASH_Script; } }
	public GUI_CURSOR GUI_CURSOR_Script { get { return GUI_CONTROLLER.GUI_CURSOR_Script; } }
	public GUI_ADDS GUI_ADDS_Script { get { return GUI_CONTROLLER.GUI_ADDS_Script; } }
	/// <summary>
	/// Reads and writes go straight through to GUI_CONTROLLER, so this screen keeps no copy of the
	/// flag.
	/// </summary>
	public bool GUI_SHORTCUTS { get { return GUI_CONTROLLER.GUI_SHORTCUTS; } set { GUI_CONTROLLER.GUI_SHORTCUTS = value; } }
	public PAGES_Script Pag_Manager { get { return PAGE_script; } }
	
	public void SetCurrentStep(GUIStep newGS) { GUI_CONTROLLER.SetCurrentStep(newGS); }
	public void CreateTimer(Rect Area) { GUI_CONTROLLER.CreateTimer(Area); }
	public void OpeningMSG(Rect Area, float Wait) { GUI_CONTROLLER.OpeningMSG(Area, Wait); }
	public void DraggableScrollView(DragHelper DH) { GUI_CONTROLLER.DraggableScrollView(DH); }
	public void SelectingFolder(ATLAS_FolderOfPags Folder) { FOLDER_script.SelectingFolder(Folder); }
	public void SeleccionarPagina(ATLAS_Pag AP) { PAGE_script.SeleccionarPagina(AP); }
	#endregion
	
	#region layout of the folder view (Make_CONTENTS computes it)
	public float GUI_AREA_X;
	public float GUI_AREA_Y;
	public int GUI_COLS;
	public Vector2 GUI_ITEM_DIM;
	public float GUI_ITEM_W;
	public Rect areas;
	public int ItemsInRow { get { return GUI_COLS; } }
	public int IconsPerRow { get { return GUI_COLS; } }
	public Vector2 GUI_CELLSIZE { get { return GUI_ITEM_DIM; } }
	/// <summary>
	/// Only the horizontal margin is kept: GUI_ITEM_W from Make_CONTENTS, with 0 vertically.
	/// </summary>
	public Vector2 GUI_MARGINSIZE { get { return new Vector2(GUI_ITEM_W, 0); } }
	GUIStyle label_simple { get { return GUI.skin.label; } }
	GUIStyle welcomeStyle { get { return GUI.skin.label; } }
	#endregion
	
	#region book preparation
	/// <summary>
	/// Both properties store in Ⴄ, so code holding the References sees the same values as this
	/// component.
	/// </summary>
	public string[] SPAmax { get { return Ⴄ.ႣႼ; } set { Ⴄ.ႣႼ = value; } }
	public int PreparationItem_Thresehold { get { return Ⴄ.ႠႰ; } set { Ⴄ.ႠႰ = value; } }
	public float DataPreparationPercentil;
	public float BP_PreparingMSGHEIGHT_XPREPARING = 180;
	public float BP_PreparingMSGHEIGHT_XPREPARINGITEM = 30;
	
	//carga las pags de la carpeta antes de prepararla
	public IEnumerator CoroutineLoadAtlas_PreBook(ATLAS_FolderOfPags AF)
	{
		// The task name joins the folder ID with the current MultiTASKS_index. The coroutine waits
		// until the folder load finishes.
		MultiTASK MT = Anadir_MultiTASK(new MultiTASK("PreBook" + AF.ID() + "#" + GV.TASKS.MultiTASKS_index, 1));
		yield return StartCoroutine(FOLDER_script.Load_FOLDER_In_selectedFOLDER_CORR(MT, LoadFolderMode.Download_VF_PAGS, LoadFolderDestiny.SelectedFolder, AF));
	}
	
	//prepara cada pag de la carpeta: imagenes (Photo) y, con All, tambien las estructuras
	public IEnumerator PreSetOncePage(ATLAS_FolderOfPags AF, DataPreparation DPrep)
	{
		// Null pages and pages flagged NULL are skipped. Each PreparePag finishes before the next
		// starts, so pages are prepared one at a time.
		foreach(ATLAS_Pag AP in AF.Pags){
			if(AP == null || AP.NULL) continue;
			yield return StartCoroutine(PreparePag(AP, DataPreparation.PreparingPag));
			if(DPrep == DataPreparation.All)
				yield return StartCoroutine(PreparePag(AP, DataPreparation.PreparingStructures));
		}
	}
	
	//guarda en Ⴄ.ႣႼ los ids (sin repetir) de las histologias que cita el doc
	public void Extract_HISTOLOGYS(XmlDocument doc, MultiTASK MT, string tag)
	{
		// The doc and MT are walked in document order. Ids already in the array are skipped, and
		// each new one goes into the first null or empty slot. With ["a", null, …] and tags
		// "a","b", only "b" is written, into slot 1. The loop stops once no free slot is left.
		foreach(XmlNode N in doc.GetElementsByTagName(tag)){
			string id = N.InnerText;
			if(string.IsNullOrEmpty(id)) continue;
			int i = System.Array.IndexOf(Ⴄ.ႣႼ, id);
			if(i >= 0) continue;
			i = System.Array.FindIndex(Ⴄ.ႣႼ, string.IsNullOrEmpty);
			if(i < 0) break;
			Ⴄ.ႣႼ[i] = id;
		}
	}
	#endregion
	
	#region web tasks (answers of the page to Application.ExternalCall)
	public class WebTask
	{
		public string task = string.Empty;
	}
	/// <summary>
	/// Static, so one table is shared by every GUI_BOOK and lasts for the whole run. Entries are
	/// only ever added here.
	/// </summary>
	static Dictionary<string, WebTask> WebTasks = new Dictionary<string, WebTask>();
	
	/// <summary>
	/// Creates and stores an empty WebTask on the first lookup of an ID. Later calls with the same
	/// ID return that same object.
	/// </summary>
	public static WebTask GetTask(string ID)
	{
		WebTask T;
		if(!WebTasks.TryGetValue(ID, out T)){
			T = new WebTask();
			WebTasks[ID] = T;
		}
		return T;
	}
	#endregion
	
	#region active commands (server work of the book editor, see GUI_BOOK_OAOAOAOAOA.cs)
	public class ActiveCommandsAdmin
	{
		GUI_BOOK book;
		public ActiveCommandsAdmin(GUI_BOOK book) { this.book = book; }
		
		/// <summary>
		/// Returns the command at once. Its routine runs as a coroutine on the book, so it stops if
		/// the book component is disabled or destroyed. The overload called below is picked by the
		/// argument types.
		/// </summary>
		ActiveCommand Run(IEnumerator routine)
		{
			ActiveCommand AC = new ActiveCommand(routine);
			book.StartCoroutine(AC.Run());
			return AC;
		}
		
		//carga la carpeta donde guardar la pag
		public ActiveCommand AddAndRun() { return Run(book.PrepareSaveFolder_CORR()); }
		//entra en una carpeta
		public ActiveCommand AddAndRun(ATLAS_FolderOfPags newAF) { return Run(new CreateFolderIterator { owner = book, newAF = newAF }); }
		//guarda una pag que ya esta en el servidor
		public ActiveCommand AddAndRun(ATLAS_Pag AP) { return Run(book.SavePag_CORR(AP)); }
		//sube una pag nueva a la carpeta
		public ActiveCommand AddAndRun(ATLAS_Pag AP, ATLAS_FolderOfPags OnFolder) { return Run(new UploadPageIterator { owner = book, AP = AP, OnFolder = OnFolder }); }
		//mueve una pag a otra carpeta
		public ActiveCommand AddAndRun(ATLAS_Pag AP, ATLAS_FolderOfPags newFolder, ATLAS_FolderOfPags lastFolder) { return Run(new MovePageIterator { owner = book, AP = AP, newFolder = newFolder, lastFolder = lastFolder }); }
	}
	#endregion
}
