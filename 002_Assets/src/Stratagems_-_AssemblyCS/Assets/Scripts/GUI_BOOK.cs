/*
 * Draws and drives the book windows where a page is saved into, or moved between, folders of
 * pages. Each window shows the current folder's path and a draggable scroll grid of subfolders
 * drawn by PrintFolder; clicking a folder runs NavigateFolder, which waits on an AdmiAC command
 * and then rebuilds the path label. The OK buttons start coroutines that queue save, update or
 * move commands and poll each command's Locked flag once per frame. The BackUp, BackUp_newFolder
 * and BackUp_newFolder_PATH fields and the DH_Book scroll state are shared by all these steps.
 * Page content is also kept in PlayerPrefs so it can be restored later.
 */
using UnityEngine;
using ALL;
using static GUI_ADDS;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Xml;
using static ALL.ENLACER_lib;
using static ALL.GUI_lib;
using static ALL.TASK_lib;
using static ALL.PAGES_lib;
using static ALL.FOLDERS_lib;
using static ALL.ESTRUCTURES_lib;


public partial class GUI_BOOK : MonoBehaviour
{
    #region GUIOBJECTS
    public void Make_SAVINGPAG(Rect WindowRect)
    {
        GUI.Label(new Rect(10, 50, WindowRect.width - 20, 40), BackUp_newFolder_PATH);

        GUI.Label(new Rect(10, 90, WindowRect.width - 20, 50), GV.TRANS.ATArr[291].val, welcomeStyle);


        // The replace option is offered only when the backed-up page already lives in the folder
        // being shown.
        if (BackUp.IsInSelectedFolder)
        {
            ReemplazarPagina = GUI.Toggle(new Rect(10, 150, WindowRect.width - 20, 50), ReemplazarPagina, GV.TRANS.ATArr[292].val);

        }
        DH_Book.RECT_EXT = new Rect(10, 180, WindowRect.width - 20, WindowRect.height - (180 + 20));
        // The inner scroll height gives 160 pixels per icon row, with one extra row added to the
        // count taken from FolderCount and IconsPerRow.
        DH_Book.RECT_int = new Rect(0, 0, WindowRect.width - 40, (Mathf.Ceil(BackUp_newFolder.FolderCount / gui.IconsPerRow) + 1) * 160);
        // This is the scroll area in window-relative screen space, 30 pixels narrower than the
        // visible area.
        DH_Book.RECT_ACTIVE = new Rect(WindowRect.x + DH_Book.RECT_EXT.x, WindowRect.y + DH_Book.RECT_EXT.y, DH_Book.RECT_EXT.width - 30, DH_Book.RECT_EXT.height);
        DH_Book.FxH = Make_DragableArea_PRINTEFOLDER;
        gui.DraggableScrollView(DH_Book);
        if (GUI.Button(new Rect(WindowRect.width - 32 - 5, 5, 32, 32), gui.GG.gui_OK, gui.TransparentBut))
        {
            // A button release that ends a drag of the scroll view is not taken as a click.
            if (!DH_Book.LAST_dragging)
            {
                Debug.LogError("Guardando la pagina");
                // Replacing updates the currently selected page in place. Otherwise the backup
                // becomes the selected page and is saved as a new page in the folder on screen.
                if (ReemplazarPagina && BackUp.IsInSelectedFolder)
                {
                    Debug.LogWarning(BackUp.name);
                    StartCoroutine(UpdatePagOnServer(GV.PAGs.selectedPAG));
                }
                else
                {
                    GV.PAGs.selectedPAG = BackUp;
                    StartCoroutine(SaveNewPagOnServer(GV.PAGs.selectedPAG, BackUp_newFolder));
                }
            }

        }
        if (GUI.Button(new Rect(5, 5, 32, 32), gui.GG.gui_prev, gui.TransparentBut) || (Input.GetKeyUp(KeyCode.Escape) && gui.GUI_KEYBOARD_Script.ListenESC))
        {


            if (DH_Book.LAST_dragging) return;
            // ListenESC is cleared so the same Escape release does not trigger other handlers. The
            // GUI then returns to page editing with the page button emphasised and the page
            // extension shown.
            gui.GUI_KEYBOARD_Script.ListenESC = false;
            gui.SetCurrentStep(GUIStep.PAG_EDIT);
            UIButt ACav = gui.GUI_BAR_Script.UIBar.Find_UIBUtt_byID(EnlacePlano.UIBUTT_PAGE);
            gui.GUI_BAR_Script.ENFATIZE_ISOLATED(ACav);
            gui.GUI_BAR_Script.Set_ExtensionInterface(gui.GUI_EXTENSION_Script.IF_EXT_PAGE);
            gui.GUI_BAR_Script.CheckVisibilities();
        }
    }
    public void Make_MOVINGPAG(Rect WindowRect)
    {
        GUI.Label(new Rect(10, 50, WindowRect.width - 20, 40), BackUp_newFolder_PATH);
        GUI.Label(new Rect(10, 90, WindowRect.width - 20, 50), GV.TRANS.ATArr[291].val, welcomeStyle);


        DH_Book.RECT_EXT = new Rect(10, 180, WindowRect.width - 20, WindowRect.height - (180 + 20));
        // Same layout as the saving window, but there is no replace option and OK moves the page
        // from BackUp_lastFolder to the folder shown.
        DH_Book.RECT_int = new Rect(0, 0, WindowRect.width - 40, (Mathf.Ceil(BackUp_newFolder.FolderCount / gui.IconsPerRow) + 1) * 160);
        DH_Book.RECT_ACTIVE = new Rect(WindowRect.x + DH_Book.RECT_EXT.x, WindowRect.y + DH_Book.RECT_EXT.y, DH_Book.RECT_EXT.width - 30, DH_Book.RECT_EXT.height);
        DH_Book.FxH = Make_DragableArea_PRINTEFOLDER;
        gui.DraggableScrollView(DH_Book);

        if (GUI.Button(new Rect(WindowRect.width - 32 - 5, 5, 32, 32), gui.GG.gui_OK, gui.TransparentBut))
        {
            if (!DH_Book.LAST_dragging)
                StartCoroutine(MovePag(BackUp, BackUp_lastFolder, BackUp_newFolder));
        }
        if (GUI.Button(new Rect(5, 5, 32, 32), gui.GG.gui_prev, gui.TransparentBut) || (Input.GetKeyUp(KeyCode.Escape) && gui.GUI_KEYBOARD_Script.ListenESC))
        {
            if (DH_Book.LAST_dragging) return;
            gui.GUI_KEYBOARD_Script.ListenESC = false;
            gui.SetCurrentStep(GUIStep.PAG_EDIT);
            gui.GUI_BAR_Script.CheckVisibilities();
        }
    }

    public void Make_DragableArea_PRINTEFOLDER(EventArgs e)
    {
        PrintFolder();
    }

    const int IcoYS = 160;

    /// <summary>
    /// Printinf FOLDEE with padding
    /// </summary>
    public void PrintFolder()
    {
        // Slots fill left to right and wrap after IconsPerRow. For example, with 4 per row, a
        // non-root folder and 5 subfolders, the back button takes slot 0, three folders finish row
        // 0 and two folders start row 1.
        int counterOfFolders = 0;

        //fila y columna
        int RowCounter = 0;
        int ColCounter = 0;

        // Only non-root folders get a back button. It always sits in row 0 column 0, so its
        // 120-pixel row step never applies.
        if (BackUp_newFolder.parentFolder != null) //si es carpeta raiz, el go back sobra
        {
            if (GUI.Button(new Rect(30 + gui.iForm.Board_Offset_BOOK.x * ColCounter, 5 + 120 * RowCounter, 32, 32), gui.GG.gui_prev, gui.TransparentBut))
            {
                StartCoroutine(NavigateFolder(BackUp_newFolder.parentFolder));
            }
            counterOfFolders++;
            ColCounter++;
            if (ColCounter == gui.IconsPerRow)
            {
                RowCounter++;
                ColCounter = 0;
            }
        }

        int x14 = 0;
        int iHei = 100, tHei = IcoYS;

        ATLAS_FolderOfPags[] folds = BackUp_newFolder.Folders;
        int selectedFolder;
        for (selectedFolder = 0; selectedFolder < folds.Length; selectedFolder++)
        {
            ATLAS_FolderOfPags AF = folds[selectedFolder];

            // The folder array can hold trailing empty entries. Drawing stops at the first null
            // entry or the first entry flagged NULL.
            if (AF == null) break;
            if (AF.NULL)
            {
                break;
            }


            // Each cell is 160 pixels tall: a 100-pixel icon button on top and the name field 105
            // pixels below the cell's top.
            string NewName = GUI.TextField(new Rect(15 + gui.iForm.Board_Offset_BOOK.x * ColCounter, 5 + tHei * RowCounter + 105, 95, 50),  AF.name.TransMsg, welcomeStyle); 

            if (GUI.Button(new Rect(15 + gui.iForm.Board_Offset_BOOK.x * ColCounter, 5 + tHei * RowCounter, 100, iHei), AF.FolderLogoTxT, gui.TransparentBut))
            {
                StartCoroutine(NavigateFolder(AF));
            }

            // Non-public folders get a small closed-lock icon over the top-left corner of their
            // icon.
            if (!AF.publica)
                GUI.DrawTexture(new Rect(15 + gui.iForm.Board_Offset_BOOK.x * ColCounter, 5 + tHei * RowCounter, 32, 32), gui.GG.gui_anticopy_closed, ScaleMode.ScaleToFit, true, 1);
            x14++;
            counterOfFolders++;
            ColCounter++;
            if (ColCounter >= gui.IconsPerRow)
            {
                RowCounter++;
                ColCounter = 0;

            }
        }
    }
    public IEnumerator NavigateFolder(ATLAS_FolderOfPags newAF)
    {
        // The target is assigned before the command finishes, so the grid already draws the new
        // folder while the command is still locked.
        BackUp_newFolder = newAF;

        ActiveCommand AC = AdmiAC.AddAndRun(newAF);
        while (AC.Locked)
        {
            yield return 0;
        }
        if (AC.Successful)
        {
            Refresh_BackUp_newFolder_PATH();
        }
        else
        {
            BackUp_newFolder = newAF;
            Debug.LogError("No se pudo navegar esta carpeta");
        }
    }

    /// <summary>
    /// Builds the path from the root down, leaving out the root's own name. For root &gt; A &gt; B,
    /// it starts as "B", becomes "A/B", and gets the translated prefix, giving prefix + "A/B". At
    /// the root only the prefix remains.
    /// </summary>
    void Refresh_BackUp_newFolder_PATH()
    {
        BackUp_newFolder_PATH = string.Empty;

        if (BackUp_newFolder.parentFolder != null)
        {
            BackUp_newFolder_PATH = BackUp_newFolder.name.TransMsg;
        }

        ATLAS_FolderOfPags AToIter = BackUp_newFolder;
        while (AToIter.parentFolder != null)
        {
            if (AToIter.parentFolder.parentFolder != null)
            {
                BackUp_newFolder_PATH = AToIter.parentFolder.name.TransMsg + "/" + BackUp_newFolder_PATH;
            }
            AToIter = AToIter.parentFolder;

        }

        BackUp_newFolder_PATH = GV.TRANS.ATArr[290].val + BackUp_newFolder_PATH;
    }

    #endregion

    #region FUNCIONES AUXILIARES
        public IEnumerator MovePag(ATLAS_Pag AP, ATLAS_FolderOfPags lastFolder,  ATLAS_FolderOfPags newFolder)
        {
            // The command gets the page, the destination folder and then the source folder, and a
            // failure is only logged.
            ActiveCommand AC = AdmiAC.AddAndRun(AP, newFolder, lastFolder);

            while (AC.Locked)
            {
                yield return 0;
            }
            if (!AC.Successful)
            {
              Debug.LogError("no se pudo mover la pagina: " + AP.name);
            }
       }
    #endregion
    #region PERSISTENCIA

    public void BACKUP_Create(string ID, string Data)
    {
        Debug.Log("no foi possível salvar os dados" + ID);


        // The ID and the content go under two fixed keys, and PlayerPrefs is saved after each
        // write. BACKUP_Restore treats the ID key as the marker that a backup exists.
        PlayerPrefs.SetString("CurrentPageID", ID);
        PlayerPrefs.Save();
        PlayerPrefs.SetString("CurrentPageContent", Data);
        PlayerPrefs.Save();

    }

    public void BACKUP_Restore()
    {
        Debug.Log("Exits backup with key: " + "CurrentPageContent" + " >> " + PlayerPrefs.HasKey("CurrentPageID"));
        if (!PlayerPrefs.HasKey("CurrentPageID"))
        {
            //no existe respaldo...
            return;
        }
        ATLAS_Pag Page = new ATLAS_Pag();
        Page.AppID = PlayerPrefs.GetString("CurrentPageID");


        // A null XmlResolver stops the parser from fetching external resources referenced by the
        // stored XML.
        XmlDocument D = new XmlDocument();
        D.XmlResolver = null;
        // The stored content is passed through FX with a key string before it is parsed.
        D.LoadXml(PlayerPrefs.GetString("CurrentPageContent").FX("YOUR_KEY_HERE"));
        Page.DeserializeDoc(D);

        // The restored page becomes the selected page, and the bar switches to the page extension
        // with its page button emphasised.
        gui.SeleccionarPagina(Page);
        gui.GUI_BAR_Script.Set_ExtensionInterface(gui.GUI_EXTENSION_Script.IF_EXT_PAGE);
        gui.GUI_BAR_Script.ENFATIZE_ISOLATED(gui.GUI_BAR_Script.UIBar.Find_UIBUtt_byID(EnlacePlano.UIBUTT_PAGE));
    }
    #endregion

    #region interaccion con el servidor
    /// <summary>
    /// Waits until the save command is no longer locked. The outcome is not checked here.
    /// </summary>
    public IEnumerator SaveNewPagOnServer(ATLAS_Pag AP, ATLAS_FolderOfPags OnFolder)
    {

        ActiveCommand AC = AdmiAC.AddAndRun(AP, OnFolder);

        while (AC.Locked)
        {
            yield return 0;
        }
    }
    public IEnumerator UpdatePagOnServer(ATLAS_Pag AP)
    {
        
        // Unlike saving, only the page is passed, so the command acts on the page as it already
        // exists.
        ActiveCommand AC = AdmiAC.AddAndRun(AP);
        while (AC.Locked)
        {
            yield return 0;
        }
    }

    public void Load_my_Scheme_ForSavingPag(EventArgs e)
    {
        StartCoroutine(Load_my_Scheme_ForSavingPag_SUB());
    }

    /// <summary>
    /// Runs a parameterless command and waits for it to unlock.
    /// </summary>
    public IEnumerator Load_my_Scheme_ForSavingPag_SUB()
    {
        ActiveCommand AC = AdmiAC.AddAndRun();
        while (AC.Locked) yield return 0;
    }
    #endregion
    #region aux function
    public void ResetAtlasView()
    {
        // Scrolls the folder grid back to its top-left.
        DH_Book.ScrollV2 = Vector2.zero;
    }
    #endregion
    #region preparation object

    /// <summary>
    /// Pairs an id and an instruction with a usage count and an optional task item.
    /// </summary>
    public class PreparationItem
    {
        public string id = string.Empty;
        public int count;
        public ATLAS_Instruction Ins;
        public TASK_ITEM TI;
        public PreparationItem(string id, ATLAS_Instruction Ins, int count)
        {
            this.id = id;
            this.count = count;
            this.Ins = Ins;
        }
        /// <summary>
        /// The short form starts the count at 1 and leaves the task item null.
        /// </summary>
        public PreparationItem(string ID,ATLAS_Instruction Ins){ this.id = ID; this.Ins=Ins; this.TI=null; this.count=1;}
        /// <summary>
        /// Sorts by descending count, with nulls last. For A.count = 3 and B.count = 5,
        /// 5.CompareTo(3) returns 1, so A is placed after B.
        /// </summary>
        static public int Comparer(PreparationItem A,PreparationItem B){
            if(A == null) return B == null ? 0 : 1;
            if(B == null) return -1;
            return B.count.CompareTo(A.count);
        }

        internal static Type Ⴄ(RuntimeTypeHandle handle, int key1, int key2)
        {
            return Type.GetTypeFromHandle(handle);
        }

        internal static void Ⴅ(string url, int key1, int key2)
        {
            ENLACER_lib.AddErrorToAssetserver(url);
        }

        internal static void Ⴍ(TASK_ITEM TI, ATLAS_Instruction instruction, string[] values, string fileName, int key1, int key2)
        {
            ENLACER_lib.ComunicateWithSever(TI, instruction, values, fileName);
        }

        //imagenes: nivel Photo; lo demas (mallas, texturas...): nivel All
        public DataPreparation PrepType
        {
            // IMG and IMGLIST instructions need only Photo-level preparation, while every other
            // instruction needs All.
            get { return (Ins == ATLAS_Instruction.IMG || Ins == ATLAS_Instruction.IMGLIST) ? DataPreparation.Photo : DataPreparation.All; }
        }

        /// <summary>
        /// Forwards the task, instruction, values and file name unchanged to
        /// ENLACER_lib.ComunicateWithSever.
        /// </summary>
        public static void Prepare(TASK_ITEM TI, ATLAS_Instruction instruction, string[] values, string fileName)
        {
            ENLACER_lib.ComunicateWithSever(TI, instruction, values, fileName);
        }
    }

    #endregion
}
