/*
 * Draws the book library screen with Unity's immediate-mode GUI: either the single book being
 * opened, or a scrollable grid of book thumbnails taken from the home manager's premium or
 * searched module and filtered by the selected scheme language. Awake caches sibling components
 * and scene objects found by fixed paths, and every drawing method depends on those references, so
 * the drawing methods must only run after Awake. Clicking a thumbnail builds a MultiTASK from the
 * item's user id and the current task index, then passes it to the folders manager to load that
 * book. The search bar switches between page search and book search; book search sets the SHOW_
 * flags so later draws show the searched module. Escape is handled only while the keyboard
 * script's ListenESC is set, and each handler clears that flag.
 */
using System;
using UnityEngine;
using ALL;
using static ALL.GUI_lib;
using static ALL.PAGES_lib;
using static ALL.TASK_lib;
using static ALL.FOLDERS_lib;

public class GUI_ATLAS : MonoBehaviour
{
	#region "INIT LINKS"
	/// <summary>
	/// These references are all filled in Awake. GameObject.Find returns null for a missing path,
	/// so the GetComponent call chained after it would throw.
	/// </summary>
	GUI_CONTROLLER _GUI_CONTROLLER;
	GUI_INFORMACION _GUI_INFO;
	GUI_TOOLS _GUI_TOOLS;
	AccionActual _AccionActual;
	Deserializador_Script _Deserializador_Script;
	ViewMODE_Script _VWScript;
	LABELS_Script _LBLScript;
	PAGES_Script _PAGSScript;
	HOME_Script _HM_Script;
	FOLDERS_Script _FD_Script;
	WELCOME_Script _WEScript;
	TIMER_Script _TIScript;
	
    public string SelectedBookTittle = string.Empty;
	
	public SchemeLanguage selectedSCHEMELANG;
	
	public bool SHOW_selectedFOLDER = true;
    public bool SHOW_MAINMENU = false;
    public bool SHOW_Premium_Module = false;
    public bool SHOW_Self_Module = false;
    public bool SHOW_Favourites_Module = false;
    public bool SHOW_Serached_Module = false;
    public string LastSEARCH = string.Empty;
	
	
	public Texture2D gui_circlebutt;
    public Texture2D actualizar_thumb;
    public Texture2D gui_plus;
    public Texture2D gui_save;
	
	public Texture2D gui_folder;
    public Texture2D gui_folderplus;
    public Texture2D gui_folderUP;
    public Texture2D gui_zoom_more;
    public Texture2D gui_mirror;
    public Texture2D gui_page;
    public Texture2D gui_librarymask;
    public ThumbsGallery GUI_BOOKthumbs;
    public Texture2D TX_HelpAL; 
    public Texture2D TX_HelpALmini;
    public Texture2D[] TX_HelpALAnim = new Texture2D[5];
    public int TX_HelpALmini2_count = 0;
    /// <summary>
    /// Returns the same texture as TX_HelpALmini.
    /// </summary>
    public Texture2D TX_HelpALmini2 ()
    {
        return TX_HelpALmini; 
    }
    public Texture2D TX_FBlike;
    public Texture2D TX_FBliked;
    public Texture2D Star0; 
    public Texture2D Star1;
    public Texture2D Star2;
    public Texture2D HelpIcon;
	
    public bool SchemeViewer_EditMode = false;
    public string keyword = string.Empty;
    public bool Ofrecer_CrearNuevoAtlas = false;

    public bool WaitingForSchemeSchemeSAVED = false;
    public bool WaitingForSchemeSchemeLOADED = false;
    public bool WaitingForSEARCHEDLISTLOADED = false;
	
	
	/// <summary>
	/// Selects what the search button does: libro calls SearchBOOKS and shows the searched module,
	/// while pagina calls Search.
	/// </summary>
	public enum TipoBusqueda
	{
		libro = 0,
		pagina = 1,
	}
	
    /// <summary>
    /// Holds the outer, inner and active rects of the library scroll view, plus its drag state.
    /// LAST_dragging stops a click from registering when a drag has just ended.
    /// </summary>
    public DragHelper DH_Library = new DragHelper();
	
	public void Awake()
	{
        _GUI_CONTROLLER = (GUI_CONTROLLER)GetComponent(typeof(GUI_CONTROLLER));
		_GUI_INFO = (GUI_INFORMACION)GetComponent(typeof(GUI_INFORMACION));
		_GUI_TOOLS = (GUI_TOOLS)GetComponent(typeof(GUI_TOOLS));
		_AccionActual = (AccionActual)Camera.main.GetComponent(typeof(AccionActual));
		_Deserializador_Script = (Deserializador_Script)GameObject.Find("/MANAGERS/GameController").GetComponent(typeof(Deserializador_Script));
		_VWScript = (ViewMODE_Script)Camera.main.GetComponent(typeof(ViewMODE_Script));
        _LBLScript = (LABELS_Script)GameObject.Find("/ATLAS_GUI/LABELS_Management").GetComponent(typeof(LABELS_Script));
		_PAGSScript = (PAGES_Script)GameObject.Find("/ATLAS_GUI/PAGES_Management").GetComponent(typeof(PAGES_Script));
		_HM_Script = (HOME_Script)GameObject.Find("/ATLAS_GUI/HOME_Management").GetComponent(typeof(HOME_Script));
		_FD_Script = (FOLDERS_Script)GameObject.Find("/ATLAS_GUI/FOLDERS_Management").GetComponent(typeof(FOLDERS_Script));
        _WEScript = (WELCOME_Script)GameObject.Find("/ATLAS_GUI/WELCOME_Management").GetComponent(typeof(WELCOME_Script));
		_TIScript = (TIMER_Script)GameObject.Find("/MANAGERS/GameController").GetComponent(typeof(TIMER_Script));
	}
    #endregion



    #region "BOOLS"
    public bool EditMyBook = false;
    #endregion

    public GUIStyle librobg;
    public Texture2D logo;
    public TipoBusqueda TB = TipoBusqueda.pagina;
    public bool ReemplazarPagina;
    public ATLAS_Pag BackUp;
    public ATLAS_FolderOfPags BackUp_lastFolder;
    public ATLAS_FolderOfPags BackUp_newFolder;
    public string BackUp_newFolder_PATH;

    #region "VIEWS"
    /// <summary>
    /// While the controller is at ATLAS_OPENING, only the book being opened is drawn. It is centred
    /// horizontally, with its top at half the height minus one full item height, clamped to 0. For
    /// an 800x600 window and 140 px items, the group starts at (330, 160).
    /// </summary>
    public void Make_LIBRARY (Rect WindowRect)
    {
        if (_GUI_CONTROLLER.GetCurrentStep() == GUIStep.ATLAS_OPENING)
        {
            GUI.BeginGroup(new Rect(WindowRect.width/2-mainItemSize.x/2, Mathf.Max(0,WindowRect.height/2-mainItemSize.y), mainItemSize.x, mainItemSize.y));
            MakeItem(_FD_Script.BookBeingOpen);
            GUI.EndGroup();
            _GUI_CONTROLLER.OpeningMSG(new Rect(WindowRect.width /2 - 64,WindowRect.height/2+mainItemSize.y/2 - 64,128,64), 6);
        }
        else
            Make_MAINMENU2(WindowRect);
    }

    public void Make_MAINMENU2 (Rect WindowRect)
    {
        cartContent.image = _GUI_CONTROLLER.GG.gui_cart;
        descContent.text = string.Empty;
        descContent.image = _GUI_CONTROLLER.GG.gui_desc;

        // Uses the width of the previous frame's RECT_int, because RECT_int is only reassigned
        // further down, so the column count lags one frame after a resize. For example, width 765
        // gives (765-30)/140 = 5.25, which floors to 5. An 800 px window then leaves MARGEN =
        // 800-20-700 = 80.
        ItemsInRow = Mathf.FloorToInt((DH_Library.RECT_int.width - 30) / mainItemSize.x);
        // Keeps at least one column, because ItemsInRow is used as a divisor here and in
        // MakeModuleContents.
        ItemsInRow = Mathf.Max(1, ItemsInRow);
        MARGEN = WindowRect.width - 20 - ItemsInRow * mainItemSize.x;

        if (SHOW_Serached_Module)
        {
            DH_Library.RECT_EXT = new Rect(0,60, WindowRect.width+10,WindowRect.height-70);
            // Rows are counted with integer division plus one row, and each row is the item height
            // plus 15, with 120 added at the end. For 12 items at 5 per row: 12/5 = 2, plus 1
            // gives 3 rows, and 3*155 + 120 = 585. The count includes items that the language
            // filter will hide.
            DH_Library.RECT_int = new Rect(0,0, DH_Library.RECT_EXT.width-35, (_HM_Script.Searched_Module.ITEMS.Length / ItemsInRow + 1) * (mainItemSize.y + 15) + 120);
            DH_Library.RECT_ACTIVE = new Rect(WindowRect.x + DH_Library.RECT_EXT.x, WindowRect.y + DH_Library.RECT_EXT.y, DH_Library.RECT_EXT.width - 30, DH_Library.RECT_EXT.height);
            DH_Library.FxH = new FxHandler(Make_DragablArea_Searched_Module);
            _GUI_CONTROLLER.DraggableScrollView(DH_Library);

            // The back button and Escape both close the search view. ListenESC is cleared so the
            // Escape check further down does not also act on the bar in the same frame.
            if (GUI.Button(new Rect(10,10,32,32), _GUI_CONTROLLER.GG.gui_prev, _GUI_CONTROLLER.TransparentBut)
                || (Input.GetKeyUp(KeyCode.Escape) && _GUI_CONTROLLER.GUI_KEYBOARD_Script.ListenESC))
            {
                SHOW_Serached_Module = false;
                _GUI_CONTROLLER.GUI_KEYBOARD_Script.ListenESC = false;
            }
        }
        else
        {
            DH_Library.RECT_EXT = new Rect(0,0, WindowRect.width+10,WindowRect.height);
            // Counts one more item than the module holds and rounds rows up. For 12 items at 5 per
            // row: ceil(13/5) = 3 rows, and 3*140 gives 420.
            DH_Library.RECT_int = new Rect(0,0, DH_Library.RECT_EXT.width-35, Mathf.Ceil((_HM_Script.Premium_Module.ITEMS.Length + 1f) / ItemsInRow) * mainItemSize.y);
            DH_Library.RECT_ACTIVE = new Rect(WindowRect.x + DH_Library.RECT_EXT.x, WindowRect.y + DH_Library.RECT_EXT.y, DH_Library.RECT_EXT.width - 30, DH_Library.RECT_EXT.height);
            DH_Library.FxH = new FxHandler(Make_DragablArea_Premium_Module);
            _GUI_CONTROLLER.DraggableScrollView(DH_Library);
        }

        GUI.BeginGroup(new Rect(10,30, WindowRect.width-20,30));
        GUI.EndGroup();

        // Outside search, Escape expands the bar if it is collapsed. Otherwise it de-emphasizes
        // the bar and clears its extension interface.
        if (Input.GetKeyUp(KeyCode.Escape) && _GUI_CONTROLLER.GUI_KEYBOARD_Script.ListenESC)
        {
            if (!_GUI_CONTROLLER.GUI_BAR_Script.BarExpanded)
            {
                _GUI_CONTROLLER.GUI_BAR_Script.BarExpanded = true;
                _GUI_CONTROLLER.GUI_BAR_Script.CheckVisibilities();
            }
            else
            {
                _GUI_CONTROLLER.GUI_BAR_Script.DESENFATIZE(new EventArgs());
                _GUI_CONTROLLER.GUI_BAR_Script.Set_ExtensionInterface(null);
            }
            _GUI_CONTROLLER.GUI_KEYBOARD_Script.ListenESC = false;
        }
    }

    public void Make_DragablArea_Premium_Module (EventArgs e)
    {
        MakeModuleContents(_HM_Script.Premium_Module);
    }

    public void Make_DragablArea_Searched_Module (EventArgs e)
    {
        MakeModuleContents(_HM_Script.Searched_Module);
    }

    /// <summary>
    /// Each click advances the language in a cycle ML, ES, EN, then back to ML. The button shows
    /// the flag of the current value, and any other value draws no button at all.
    /// </summary>
    public void Make_LANGBUT (Rect R)
    {
        if (selectedSCHEMELANG == SchemeLanguage.ML)
        {
            if (GUI.Button(R,_GUI_CONTROLLER.GG.gui_flag_ML))
            {
                selectedSCHEMELANG = SchemeLanguage.ES;
            }
        }
        else if (selectedSCHEMELANG == SchemeLanguage.ES)
        {
            if (GUI.Button(R,_GUI_CONTROLLER.GG.gui_flag_ES))
            {
                selectedSCHEMELANG = SchemeLanguage.EN;
            }
        }
        else if (selectedSCHEMELANG == SchemeLanguage.EN)
        {
            if (GUI.Button(R,_GUI_CONTROLLER.GG.gui_flag_EN))
            {
                selectedSCHEMELANG = SchemeLanguage.ML;
            }
        }
    }
    #endregion	
    /// <summary>
    /// Created lazily and shared by MakeItem and MakeItem2. Whichever of them runs first also sets
    /// itemTitleStyle, and the other method then measures text with that style.
    /// </summary>
    GUIContent dummyGUI;
    GUIContent cartContent = new GUIContent();
    GUIContent descContent = new GUIContent();
    GUIStyle itemTitleStyle;
	
    int ItemsInRow = Mathf.FloorToInt(1f);
    /// <summary>
    /// Each grid cell is a 128 px thumbnail plus 12 px, which makes it 140x140.
    /// </summary>
    Vector2 mainItemSize = new Vector2(128f + 12,128f + 12);
    Rect mainItemRect = new Rect(0,0,0,0);
    float MARGEN;


    /// <summary>
    /// Draws the thumbnail centred in its cell with a transparent mask button over it. A title
    /// button is laid on the thumbnail's bottom edge, with its height measured from the translated
    /// name at 128 px width.
    /// </summary>
    public void MakeItem (BOOK_Item IT)
    {
        if (dummyGUI == null)
        {
            dummyGUI = new GUIContent(string.Empty);
            itemTitleStyle = new GUIStyle("ItemTitle");
        }

        float size = 128;

        dummyGUI.image = null;
        dummyGUI.text = IT.name.TransMsg;

        float desiredText_Height = itemTitleStyle.CalcHeight(dummyGUI, size);

        GUI.DrawTexture(new Rect((mainItemSize.x - size) / 2, 0, size, size), IT.previewIMG);
        if ( GUI.Button(new Rect((mainItemSize.x - size) / 2, 0,size,size),gui_librarymask,_GUI_CONTROLLER.TransparentBut)
            || GUI.Button(new Rect((mainItemSize.x - size) / 2, size - desiredText_Height, size, desiredText_Height), IT.name.TransMsg, (GUIStyle)"ItemTitleButton") )
        {
            // The click is ignored if a drag just ended or if the controller is at the self-module
            // step.
            if (!DH_Library.LAST_dragging && _GUI_CONTROLLER.GetCurrentStep() != GUIStep.MENU_ATLAS_Self_Module)
            {
                // The placeholder replacements produce "id:<userID>:<TTHUMB key>:<task index>",
                // which is used as the task's identifier string.
                MultiTASK MTr = new MultiTASK("%%userID%%:%%userIDVALUE%%:%%thumbID%%:%%thumbIDVALUE%%".Replace("%%userID%%","id").Replace("%%userIDVALUE%%",IT.userID).Replace("%%thumbID%%",KEYVAL_lib.TTHUMB).Replace("%%thumbIDVALUE%%",GV.TASKS.MultiTASKS_index.ToString()),3);
                TASK_ITEM FTASK = MTr.Add_ITEM(new TASK_ITEM(KEYVAL_lib.CBOOK_Thumb_Def,IT.root_folder_id));
                _FD_Script.Load_BOOK(FTASK,LoadFolderMode.Download_VF_PAGS,IT,KEYVAL_lib.TCBOOK,false);
            }
        }
        if (IT.ShowRenewButt)
        {
            if (GUI.Button(new Rect(90,180,20,20), cartContent,(GUIStyle)"Label"))
            {
                // This check uses the current dragging flag rather than LAST_dragging.
                if (!DH_Library.dragging)
                    _Deserializador_Script.OpenStore(IT.storeurl);
            }
        }
    }
    /// <summary>
    /// Draws a list-style card instead: a 72 px preview on the left and the title beside it. A
    /// description button and an optional store button sit on the row below.
    /// </summary>
    public void MakeItem2 (BOOK_Item IT)
    {
        if (dummyGUI == null)
        {
            dummyGUI = new GUIContent(string.Empty);
            itemTitleStyle = new GUIStyle("RedBoldText");
        }

        dummyGUI.text = IT.name.TransMsg;

        float desiredText_Height = itemTitleStyle.CalcHeight(dummyGUI,mainItemSize.x - 120);

        GUI.Box(new Rect(0,0,mainItemSize.x,mainItemSize.y),string.Empty,librobg);
        if ( GUI.Button(new Rect(5,5,72,72),IT.previewIMG,_GUI_CONTROLLER.TransparentBut)
            || GUI.Button(new Rect(5,5,72,72),gui_librarymask,_GUI_CONTROLLER.TransparentBut)
            || GUI.Button(new Rect(80,5,mainItemSize.x - 80,desiredText_Height),IT.name.TransMsg, (GUIStyle)"RedBoldText") )
        {
            if (!DH_Library.LAST_dragging)
            {
                MultiTASK MTr = new MultiTASK("%%userID%%:%%userIDVALUE%%:%%thumbID%%:%%thumbIDVALUE%%".Replace("%%userID%%","id").Replace("%%userIDVALUE%%",IT.userID).Replace("%%thumbID%%",KEYVAL_lib.TTHUMB).Replace("%%thumbIDVALUE%%",GV.TASKS.MultiTASKS_index.ToString()),3);
                TASK_ITEM FTASK = MTr.Add_ITEM(new TASK_ITEM(KEYVAL_lib.CBOOK_Thumb_Def,IT.root_folder_id));
                _FD_Script.Load_BOOK(FTASK,LoadFolderMode.Download_VF_PAGS,IT,KEYVAL_lib.TCBOOK,false);
            }
        }
        if ( GUI.Button(new Rect(80,57,20,20),descContent,(GUIStyle)"Label") )
        {
            // Clears the pending flash messages before showing the item description, so only this
            // message is queued. The description replaces %texto% in the Fdescripcion template.
            _GUI_CONTROLLER.GUI_FLASH_Script.FH.Clear();
            _GUI_CONTROLLER.GUI_FLASH_Script.FH.AddMsg(new FlashMsg(KEYVAL_lib.Fdescripcion.Replace("%texto%",IT.descripcion.TransMsg),5,flashtype.inf));
        }
        if (IT.ShowRenewButt)
        {
            if ( GUI.Button(new Rect(105,57,mainItemSize.x-120-25,20),cartContent,(GUIStyle)"Label"))
            {
                if (!DH_Library.dragging)
                    _Deserializador_Script.OpenStore(IT.storeurl);
            }
        }
    }
    /// <summary>
    /// Lays out the search bar from the right edge of the window: the text field at width-245, the
    /// search button at -120, the mode toggle at -80 and the language button at -50.
    /// </summary>
    public void Make_preSEARCHEDMENU (Rect WindowRect)
    {
        Make_LANGBUT(new Rect(WindowRect.width - 50, 0, 30, 25));
        keyword = GUI.TextField(new Rect(WindowRect.width - 245, 0, 120, 25),keyword,"textfield");
        if (GUI.Button(new Rect(WindowRect.width - 120, 0, 30, 25),gui_zoom_more))
        {
            if (TB == TipoBusqueda.pagina)
                _HM_Script.Search(keyword);
            else if (TB == TipoBusqueda.libro)
            {
                // Book search records the keyword and hides the folder and main-menu views. It
                // shows the searched module and marks the list as awaiting results before the
                // search request is made.
                LastSEARCH = keyword;
                SHOW_selectedFOLDER = false;
                SHOW_MAINMENU = false;
                SHOW_Serached_Module = true;
                WaitingForSEARCHEDLISTLOADED = true;
                _HM_Script.SearchBOOKS(keyword);
            }
        }
        // The toggle shows an icon for the mode it switches to: in libro mode it draws
        // UIBut_BIBLIO and switches to pagina, and the reverse applies in pagina mode.
        if (TB == TipoBusqueda.libro)
        {
            if (GUI.Button(new Rect(WindowRect.width - 80, 0, 25, 25),_GUI_CONTROLLER.GUI_BAR_Script.UIBut_BIBLIO))
            {
                TB = TipoBusqueda.pagina;
            }
        }
        else if (TB == TipoBusqueda.pagina)
        {
            if (GUI.Button(new Rect(WindowRect.width-80,0,25,25),_GUI_CONTROLLER.GUI_BAR_Script.UIBut_ATLAS))
            {
                TB = TipoBusqueda.libro;
            }
        }

    }

    /// <summary>
    /// For a logged-in user with exactly one self-module item, loads that book using the "mybook"
    /// id and the user's credentials, passing true as the last argument. With zero or several items
    /// it opens the appearance extension interface instead. A user who is not logged in gets the
    /// selected-folder view back.
    /// </summary>
    public void Load_my_Scheme ()
    {
        if (GV.USER.CREDS.IsLogged())
        {
            // Substitutes the current item count into the message and logs it on every call,
            // including when the count is 1.
            Debug.LogWarning ("LOADING_ITEM: someone tried to set more than one item in Selfmodule.ITEMS, just getting index 0".Replace("someone", _HM_Script.Self_Module.ITEMS.Length.ToString()));
            if (_HM_Script.Self_Module.ITEMS.Length == 1 )
            {
                MultiTASK MTr = new MultiTASK("%%userID%%:%%userIDVALUE%%:%%Creds%%:%%CredsVALUE%%:%%thumbID%%:%%thumbIDVALUE%%".Replace("%%userID%%","id").Replace("%%userIDVALUE%%","mybook").Replace("%%Creds%%",KEYVAL_lib.TCREDENTIALS).Replace("%%CredsVALUE%%",GV.USER.CREDS.GetUser()).Replace("%%thumbID%%",KEYVAL_lib.TTHUMB).Replace("%%thumbIDVALUE%%",GV.TASKS.MultiTASKS_index.ToString()),3);
                TASK_ITEM FTASK = MTr.Add_ITEM(new TASK_ITEM(KEYVAL_lib.CBOOK_Thumb_Def,_HM_Script.Self_Module.ITEMS[0].root_folder_id));
                _FD_Script.Load_BOOK(FTASK,LoadFolderMode.Download_VF_PAGS,_HM_Script.Self_Module.ITEMS[0],KEYVAL_lib.TCBOOK,true);
            }
            else
            {
                _GUI_CONTROLLER.GUI_BAR_Script.Set_ExtensionInterface(_GUI_CONTROLLER.GUI_EXTENSION_Script.IF_EXT_APARIENCIA);
            }
        } 
        else
        {
            _GUI_CONTROLLER.GUI_ATLAS_Script.SHOW_selectedFOLDER = true;
            _GUI_CONTROLLER.GUI_ATLAS_Script.SHOW_MAINMENU = false;
        }
    }


    /// <summary>
    /// Lays out visible items row by row. A hidden item does not use up a cell, so the visible
    /// items stay packed together.
    /// </summary>
    public void MakeModuleContents (ATLAS_BOOKS_Module Module)
    {
        int Y = 0;
        int X = 0;

        for (int i = 0; i<Module.ITEMS.Length; i++)
        {
            BOOK_Item Ite = Module.ITEMS[i];
            // An item is shown when its language matches the selection, or when either its
            // language or the selection is ML.
            if (selectedSCHEMELANG == Ite.LANG || selectedSCHEMELANG == SchemeLanguage.ML || Ite.LANG == SchemeLanguage.ML)
            {
                // Splits the leftover width MARGEN into ItemsInRow+1 equal gaps, one before each
                // column. With MARGEN 80 and 5 columns each gap is about 13.33, so column 0 sits
                // at x = 18.33 and column 1 at x = 5+140+26.67 = 171.67.
                mainItemRect.y = 5 + mainItemSize.y * Y; mainItemRect.x = 5 + mainItemSize.x * X + X * (MARGEN/(ItemsInRow+1)) + MARGEN / (ItemsInRow+1);
                mainItemRect.width = mainItemSize.x; mainItemRect.height = mainItemSize.y;


                GUI.BeginGroup(mainItemRect);
                MakeItem(Ite);
                GUI.EndGroup();
                X++;

                if (X == ItemsInRow)
                {
                    X = 0;

                    Y ++;
                }
            }
        }

    }
}
