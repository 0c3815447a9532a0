/*
 * Holds the page and folder actions of the atlas screen. Swap and removal requests run as
 * coroutines that register a MultiTASK, send an ENLACER instruction through
 * SPEED_Counter.Print_Completion, and poll once per frame until the task reaches 100%. Only then
 * do they change the selected folder locally, and only if the task item reports no error. Page
 * selection stores a copy of the chosen page in the global GV.PAGs.selectedPAG, translates its
 * texts, and refreshes the GUI rows. Awake must run before any other method because every method
 * reaches other components through the refs object it fills.
 */
using System.Collections;

using UnityEngine;
using G = ALL.GV;
using ALL;
using GUIStep = ALL.GUI_lib.GUIStep;
using ContainerLAYOUT = ALL.PAGES_lib.ContainerLAYOUT;

using ATLAS_OBJECT = ALL.ATLAS_OBJECT;

using TASK_ITEM = ALL.TASK_lib.TASK_ITEM;

using Instruction = ALL.ENLACER_lib.ATLAS_Instruction;

using ATLAS_FolderOfPags = ALL.FOLDERS_lib.ATLAS_FolderOfPags;

using ATLAS_Pag = ALL.PAGES_lib.ATLAS_Pag;
using ATLAS_CompContainer = ALL.PAGES_lib.ATLAS_CompContainer;

using FLASH = ALL.TRANS_lib;
using PACK = LOADER_Script.PACKITEM;

/// <summary>
/// Works against shared global state in ALL.GV: the selected folder, the selected page and the
/// resources array.
/// </summary>
public class PAGES_Script : MonoBehaviour
{
	public string ID;
	public bool GUARDAR;
    public bool CARGAR;
	public bool CARGAR2;
    
   
    //------------------------
    #region -REFERENCIAS
    References refs = new References();

    /// <summary>
    /// Cached component handles, filled once in Awake and used by every later call.
    /// </summary>
    public class References
    {
        public AccionActual accion;
        public MouseOrbit mouseOrbit;
        public STATER_Script stater;
        public Deserializador_Script deserializer;
        public LOADER_Script loader;
        public TEST_Script test;
        public ControlZoom zoom;
        public PosicionDelPlano plano;

        public HOME_Script home;
        public COMPS_Script comps;
        public HISTOLOGYS_Script histologys;

        public ESTRUCTURES_Script estructures;
        public MESHES_Script meshes;
        public LABELS_Script labels;

        public TRANSLATIONS_Script translations;
        public FOLDERS_Script folders;

        public RESOURCES_Script resources;

        public ViewMODE_Script viewMode;

        public GUI_CONTROLLER gui;
    }
    #endregion
    /// <summary>
    /// Looks up each component through Camera.main or GameObject.Find by object name. If one of
    /// those named objects is missing from the scene, Find returns null and the GetComponent call
    /// throws.
    /// </summary>
    public void Awake()
    {
        refs.accion = Camera.main.GetComponent<AccionActual>();
        refs.mouseOrbit = Camera.main.GetComponent<MouseOrbit>();
        refs.stater = Camera.main.GetComponent<STATER_Script>();
        refs.deserializer = GameObject.Find("#DESERIALIZER").GetComponent<Deserializador_Script>();

        refs.loader = GameObject.Find("#LOADER").GetComponent<LOADER_Script>();

        refs.test = Camera.main.GetComponent<TEST_Script>();
        refs.zoom = Camera.main.GetComponent<ControlZoom>();
        refs.plano = GameObject.Find("#PRIMERPANO").GetComponent<PosicionDelPlano>();

        refs.home = GameObject.Find("#HOME").GetComponent<HOME_Script>();
        refs.comps = GameObject.Find("#COMPs").GetComponent<COMPS_Script>();
        refs.histologys = GameObject.Find("#HISTOLOGYs").GetComponent<HISTOLOGYS_Script>();

        refs.estructures = GameObject.Find("#ESTRUCTURES").GetComponent<ESTRUCTURES_Script>();
        // Several components share a GameObject: meshes live on #HOME, labels on #ESTRUCTURES and
        // folders on #COMPs.
        refs.meshes = GameObject.Find("#HOME").GetComponent<MESHES_Script>();
        refs.labels = GameObject.Find("#ESTRUCTURES").GetComponent<LABELS_Script>();

        refs.translations = GameObject.Find("#TRANSLATEs").GetComponent<TRANSLATIONS_Script>();
        refs.folders = GameObject.Find("#COMPs").GetComponent<FOLDERS_Script>();

        refs.resources = GameObject.Find("#READER").GetComponent<RESOURCES_Script>();

        refs.viewMode = Camera.main.GetComponent<ViewMODE_Script>();

        refs.gui = GameObject.Find("#GUI_CONTROLLER").GetComponent<GUI_CONTROLLER>();
    }

    public string titulo=string.Empty;
    public string descripcion = string.Empty;


    /// <summary>
    /// Swaps two folders. It sets WaitingForSchemeSchemeSAVED and the WaitingForServer step for the
    /// whole wait and clears both at the end, whether or not the request succeeded.
    /// </summary>
    public IEnumerator Solicitar_Swap_FOLDERs(ATLAS_FolderOfPags F1, ATLAS_FolderOfPags F2)
    {
        refs.gui.GUI_ATLAS_Script.WaitingForSchemeSchemeSAVED = true;
        refs.gui.SetCurrentStep(GUIStep.WaitingForServer);
		// The current MultiTASKS_index is appended so that each request gets its own task ID.
		string TxID="Switching folders" + ALL.GV.TASKS.MultiTASKS_index.ToString();
		ALL.TASK_lib.MultiTASK Task=ALL.V.N(new ALL.TASK_lib.MultiTASK(TxID, 1));
		TASK_ITEM TaskProj = Task.Add_ITEM(new TASK_ITEM("Updating Folders"));
		string F1_name=F1.ID();
		string F2_name=F2.ID();

        Debug.Log("Solicitar_Swap_FOLDERs::Deserializador_Script("+F1_name+" <-> "+F2_name);
        Instruction instr = Instruction.SwitchMENUs;
        SPEED_Counter.Print_Completion(TaskProj, instr, new string[]{ F1_name,F2_name});

        // Yields one frame at a time. If the task never reaches percent 1, the coroutine never
        // ends and the GUI stays in WaitingForServer.
        while (Task.percent < 1f)
        {
            yield return new WaitForEndOfFrame();
        }
        // The local swap is applied only after the instruction completed without error, so local
        // state follows the remote result.
        if (!TaskProj.error)
        {
            Debug.Log("3");
            ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER.Intercambiar_FOLDERS(F1, F2);
        }
        refs.gui.GUI_ATLAS_Script.WaitingForSchemeSchemeSAVED = false;
        refs.gui.SetCurrentStep(GUIStep.ScreenSelected);
	}
	/// <summary>
	/// Same request-then-apply sequence as the folder swap, but it sends SwitchPAGs and swaps two
	/// pages inside the selected folder.
	/// </summary>
	public IEnumerator Solicitar_Swap_PAGs(ATLAS_Pag P1, ATLAS_Pag P2)
	{
        refs.gui.GUI_ATLAS_Script.WaitingForSchemeSchemeSAVED = true;
        refs.gui.SetCurrentStep(GUIStep.WaitingForServer);
		string TxID="Switching pages" + ALL.GV.TASKS.MultiTASKS_index.ToString();
		ALL.TASK_lib.MultiTASK Task=ALL.V.N(new ALL.TASK_lib.MultiTASK(TxID, 1));
		TASK_ITEM TaskProj = Task.Add_ITEM(new TASK_ITEM("Updating Folders"));
		string P1_name=P1.ID();
		string P2_name=P2.ID();

        Debug.Log("Solicitar_Swap_PAG("+P1_name+" <-> "+P2_name);
        Instruction instr = Instruction.SwitchPAGs;
        SPEED_Counter.Print_Completion(TaskProj, instr, new string[] { P1_name, P2_name });

        while (Task.percent < 1f)
        {
            yield return new WaitForEndOfFrame();
        }
        if (!TaskProj.error)
        {
            Debug.Log("3");
            ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER.Intercambiar_Pags_en_Folder(P1, P2);
        }
        refs.gui.GUI_ATLAS_Script.WaitingForSchemeSchemeSAVED = false;
        refs.gui.SetCurrentStep(GUIStep.ScreenSelected);
	}
	/// <summary>
	/// Removes a page through the RemoveNODE instruction. Unlike the swaps, it leaves
	/// WaitingForSchemeSchemeSAVED untouched.
	/// </summary>
	public IEnumerator Solicitar_Borrar_PAG_From_Folder(ATLAS_Pag AP)
	{
        refs.gui.SetCurrentStep(GUIStep.WaitingForServer);
        string TxID = "Removing Page" + ALL.GV.TASKS.MultiTASKS_index;
        ALL.TASK_lib.MultiTASK Task = ALL.V.N(new ALL.TASK_lib.MultiTASK(TxID, 1));
        TASK_ITEM TaskProj = Task.Add_ITEM(new TASK_ITEM("Removing Page", AP.ID()));

        Debug.Log("-> Solicitar_Borrar_PAG_From_Folder: " + AP.ID());
        Instruction instr = Instruction.RemoveNODE;
        SPEED_Counter.Print_Completion(TaskProj, instr, new string[] { AP.ID() });

        while (Task.percent < 1f)
        {
            yield return new WaitForEndOfFrame();
        }
        // On error the page stays in the folder, the screen step is restored, and an error message
        // is shown.
        if (TaskProj.error)
        {
            Debug.Log("-> ERROR EDITING PAG");
            refs.gui.SetCurrentStep(GUIStep.ScreenSelected);
            refs.gui.ErrorMSG("Can't remove PAG", string.Empty, "Should be more info on log");
        }
        else
        {
			ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER.Borrar_PAG_From_Folder(AP);
            refs.gui.SetCurrentStep(GUIStep.ScreenSelected);
        }
	}

    /// <summary>
    /// Picks a preview image only for a page that has none. First choice is the preview of the
    /// first DARK, non-table component. Next is the table icon if any component is a table. Last is
    /// the text icon if any container is LIGHT. A null page does nothing.
    /// </summary>
    public void ComprobarIconos_DePagina(ATLAS_Pag AP)
    {
        if (AP != null)
        {
            if (AP.preview_IMG == null)
            {
                for (int i = 0; i < AP.contenedores_COUNT; i++)
                {
                    // The loop breaks at the first DARK non-table match even when that component's
                    // preview is null; the later passes then try the fallbacks.
                    if (AP.contenedores[i].ContainerLAYOUT == ContainerLAYOUT.DARK && !AP.contenedores[i].comp.IsTable)
                    {
                        AP.preview_IMG = AP.contenedores[i].comp.preview_IMG;
                        break;
                    }
                }
            }
            if (AP.preview_IMG == null)
            {
                for (int i = 0; i < AP.contenedores_COUNT; i++)
                {
                    if (AP.contenedores[i].comp.IsTable)
                    {
                        AP.preview_IMG = refs.gui.GG.gui_table;
                        break;
                    }
                }
            }
            if (AP.preview_IMG == null)
            {
                for (int i = 0; i < AP.contenedores_COUNT; i++)
                {
                    if (AP.contenedores[i].ContainerLAYOUT == ContainerLAYOUT.LIGHT)
                    {
                        AP.preview_IMG = refs.gui.GG.gui_text;
                        break;
                    }
                }
            }
            // Runs for every container on every call, whether or not the page preview was set
            // above.
            for (int i = 0; i < AP.contenedores_COUNT; i++)
            {
                refs.comps.CheckComp_ICON(AP.contenedores[i].comp);
            }
        }
    }

    /// <summary>
    /// Makes a copy of AP the selected page, resets the information panel's scroll, edit and
    /// save-wizard flags, and refreshes the GUI rows before and after its fix-ups.
    /// </summary>
    public void SeleccionarPagina(ATLAS_Pag AP)
    {
        ALL.GV.PAGs.selectedPAG = new ATLAS_Pag();
        refs.gui.GUI_INFORMACION_Script.AccscrollViewVector = Vector2.zero;
        refs.gui.GUI_INFORMACION_Script.Informacion_EditMode = false;
        refs.gui.GUI_INFORMACION_Script.GUIATLAS_SaveWizard = false;
        // The selected page is the object returned by AP.CopiarPAG(), not AP itself. The
        // translations and scheme fix-ups below therefore write into that copy.
        ALL.GV.PAGs.selectedPAG = AP.CopiarPAG();
        ALL.GV.PAGs.selectedPAG.Check_IsInSelectedFolder(ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER);
        Translate_Selected_Pag();

        refs.gui.GUI_INFORMACION_Script.DH_Pag.ScrollV2 = Vector2.zero;

        refs.gui.Refresh_GUI_ATLAS_ROWS();

        for (int i = 0; i < ALL.GV.PAGs.selectedPAG.contenedores.Length; i++)
        {
            if (ALL.GV.PAGs.selectedPAG.contenedores[i] != null)
            {
                // Replaces a SCHEMEs_FOLDER shortcut with SCHEMEs_TEMPLATE_FOLDER on the copy and
                // logs the component ID in red.
                if (ALL.GV.PAGs.selectedPAG.contenedores[i].comp.ShortCuts_SCHEME_FOLDER_ID == "SCHEMEs_FOLDER")
                {
                    ALL.GV.PAGs.selectedPAG.contenedores[i].comp.ShortCuts_SCHEME_FOLDER_ID = "SCHEMEs_TEMPLATE_FOLDER";

                    ALL.GV.OUT(((ATLAS_OBJECT)ALL.GV.PAGs.selectedPAG.contenedores[i].comp).ID() + " >>>> ERROR EN COMP", "RED");

                    Debug.LogWarning("SETTING DEFAULT SCHEME_FOLDER_ID to COMP");
                }
            }
        }
        // With forced auto-download on, it resets the loader counters and then starts a hidden
        // download for each container of the original AP that has a doc.
        if (ALL.GV.ENLACER.ForzarAUTODOWNLOAD)
        {
            refs.loader.Reset_LoadingCounters();
            for (int i = 0; i < AP.contenedores.Length; i++)
            {
                if (AP.contenedores[i] != null)
                {
                    if (((ATLAS_OBJECT)AP.contenedores[i]).doc != null)
                    {
                        base.StartCoroutine(refs.comps.Download_Composition_HIDDEN(((ATLAS_OBJECT)AP.contenedores[i]).doc));
                    }
                }
            }
        }
        // The compact view flag is derived from the fixed-up copy, so it is computed last.
        refs.gui.GUI_INFORMACION_Script.Informacion_CompactView = ALL.GV.PAGs.selectedPAG.CheckCompactView();
        refs.gui.Refresh_GUI_ATLAS_ROWS();
    }


    /// <summary>
    /// Searches the resources array by ID and casts the result to ATLAS_Pag. A found item of
    /// another type makes the cast throw.
    /// </summary>
    public ATLAS_Pag Find_Pag_by_name(string ID)
    {
        return (ATLAS_Pag)PACK.Find_PACKITEM_by_parameter(G.RESOURCES.Resources_ARRAY, ID);
    }
    /// <summary>
    /// Queues translations for the selected page: its title, its author, and the subtitle and
    /// description of each container that is non-null and not flagged NULL. Both container texts
    /// share one task item. The task ID uses a random value so repeated calls get distinct IDs.
    /// </summary>
    public void Translate_Selected_Pag()
    {
        string txID = "SelectedPAG_" + UnityEngine.Random.value;

        ALL.TASK_lib.MultiTASK TaskProj = ALL.V.N(new ALL.TASK_lib.MultiTASK(txID, 1));
        TASK_ITEM Trans_Proj_ = TaskProj.Add_ITEM(new TASK_ITEM("GUID:sad2r4tt48"));
        {
            FLASH.parseTRANSLATION(Trans_Proj_, ref G.PAGs.selectedPAG.titulo.TransMsg, new string[] { "IF:GUI_CONTROLLER->PAGES_SCRIPT -->", G.PAGs.selectedPAG.ID() });
        }

        TASK_ITEM Trans_Proj__ = TaskProj.Add_ITEM(new TASK_ITEM("Copying txt Autor"));
        {
            FLASH.parseTRANSLATION(Trans_Proj__, ref G.PAGs.selectedPAG.autor.TransMsg, new string[] { "IF:GUI_CONTROLLER->PAGES_SCRIPT -->", G.PAGs.selectedPAG.ID() });
        }
        ATLAS_CompContainer[] Cnts = G.PAGs.selectedPAG.contenedores;
        for (int i = 0; i < Cnts.Length; i++)
        {
            ATLAS_CompContainer Cnt_ = Cnts[i];
            if (Cnt_ != null)
            {
                if (!((ATLAS_OBJECT)Cnt_).NULL)
                {
                    TASK_ITEM Pg_Cnt_ = TaskProj.Add_ITEM(new TASK_ITEM("Copying txt " + TaskProj.Count));
                    ALL.TRANS_lib.parseTRANSLATION(Pg_Cnt_, ref Cnt_.subtitle.TransMsg, new string[] { "IF:Translate_Selected_Pag()", G.PAGs.selectedPAG.ID(), Cnt_.ID() });
                    ALL.TRANS_lib.parseTRANSLATION(Pg_Cnt_, ref Cnt_.descripcion.TransMsg, new string[] { "IF:Translate_Selected_Pag()", G.PAGs.selectedPAG.ID(), Cnt_.ID() });
                }
            }
        }
    }
    /// <summary>
    /// Queues subtitle translations for AP's containers. The method returns as soon as it meets a
    /// null container. It also returns before queuing anything if the page has no preview image.
    /// </summary>
    public void Translate_contenedores_of_pag(ATLAS_Pag AP)
    {
        string txID = "ContainersOf.PAG_Result.GUID_" + UnityEngine.Random.value;

        ALL.TASK_lib.MultiTASK TaskProj = ALL.V.N(new ALL.TASK_lib.MultiTASK(txID, 1));
        int container_Counter = 0;
        ATLAS_CompContainer[] Cnts = AP.contenedores;
        for (int i = 0; i < Cnts.Length; i++)
        {
            ATLAS_CompContainer Cnt_ = Cnts[i];
            if (Cnt_ == null)
            {
                return;
            }
            if (AP.preview_IMG == null)
            {
                return;
            }
            TASK_ITEM Pg_Cnt_ = TaskProj.Add_ITEM(new TASK_ITEM("Copying txt " + TaskProj.Count));
            FLASH.parseTRANSLATION(Pg_Cnt_, ref Cnt_.subtitle.TransMsg, new string[] { "IF:Translate_contenedores_of_pag -->", AP.ID(), container_Counter.ToString() });
            // Because any null container ends the method, this counter always equals i, the
            // container's index.
            container_Counter++;
        }
    }


    /// <summary>
    /// Stores a mirror copy of a page in the selected folder. The source is the selected page when
    /// the IDs match; otherwise it is looked up in resources, and an ID that resolves to nothing
    /// throws at CopiarPAG.
    /// </summary>
    public void SaveMIRROR_PostConfirmation(string ID)
    {
        Debug.Log("CALLED BY Confirmmation_SaveMIRROR_PostConfirmation" + ID);
        ATLAS_Pag PagToSave = null;
        if (ALL.GV.PAGs.selectedPAG.ID() == ID)
        {
            PagToSave = ALL.GV.PAGs.selectedPAG;
        }
        else
        {
            PagToSave = Find_Pag_by_name(ID);
        }


        PagToSave = PagToSave.CopiarPAG();
        PagToSave.IsMIRROR = true;
        // The copy goes into the first slot that is null or flagged NULL. If there is no such
        // slot, the copy is discarded.
        for (int i = 0; i < ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER.Pags.Length; i++)
        {
            if (ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER.Pags[i] == null || ((ATLAS_OBJECT)ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER.Pags[i]).NULL)
            {
                ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER.Pags[i] = PagToSave;
                break;
            }
        }


    }
    /// <summary>
    /// Adds or updates AP in the global resources, then places it in OnFolder.
    /// </summary>
    public void Add_NEW_Pag(ATLAS_Pag AP, ATLAS_FolderOfPags OnFolder)
    {
        ALL.GV.RESOURCES.Anadir_O_Actualizar_ITEM(AP, typeof(ALL.PAGES_lib.ATLAS_Pag));

        // Grows the array before the last slot is taken. For example, with Length 10 and PagCount
        // 9, 9 >= 9 triggers Grow_Builtin with 10.
        if (OnFolder.PagCount >= OnFolder.Pags.Length - 1)
        {
            ALL.MEM_lib.Grow_Builtin<ATLAS_Pag>(ref OnFolder.Pags, 10);
        }
        for (int i = 0; i < OnFolder.Pags.Length; i++)
        {
            // Takes the first slot that is empty, holds a NULL placeholder, or holds a page with
            // the same ID, so a page with an existing ID replaces that entry.
            if (OnFolder.Pags[i] == null || ((ATLAS_OBJECT)OnFolder.Pags[i]).NULL || string.Compare(OnFolder.Pags[i].ID(), AP.ID()) == 0)
            {
                // Flags carry over only when the slot held an object. AP inherits IsMIRROR from
                // it, and gets IsMINE if the folder is owned by the user. A plain null slot sets
                // neither flag.
                if (OnFolder.Pags[i] != null)
                {
                    if (OnFolder.Pags[i].IsMIRROR)
                    {
                        AP.IsMIRROR = true;
                    }

                    if (OnFolder.IamPropietaryOfFolder)
                    {
                        AP.IsMINE = true;
                    }
                }

                OnFolder.Pags[i] = AP;
				OnFolder.PagCount++;
                // Scheme checks run only after AP is in the folder array.
                refs.folders.Comprobar_Schemes_ARRAY(AP);
                break;
            }
        }
    }

	/// <summary>
	/// Returns ENC_lib.desencriptar_autokey applied to bytes alone; key1 and key2 are not passed
	/// on.
	/// </summary>
	internal static string Ⴀ(byte[] bytes, int key1, int key2)
	{
		return ENC_lib.desencriptar_autokey(bytes);
	}

    // carpeta de la página abierta, la que GUI_BOOK prepara (miniaturas y recursos)
    public static ATLAS_FolderOfPags NuevoPag
    {
        // Reads the global selected folder on every access; nothing is cached.
        get { return ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER; }
    }
    public static ATLAS_FolderOfPags CarpActual
    {
        // Returns the same folder as NuevoPag.
        get { return ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER; }
    }
    // IDs de las carpetas desde la raíz del libro hasta la abierta, separados por '/'
    public static string CarpetaActual
    {
        // Walks parentFolder links from the selected folder upward and prepends each ID. For
        // example, C under B under A gives "A/B/C". With no selected folder the result is empty.
        get
        {
            string path = string.Empty;
            for (ATLAS_FolderOfPags AF = ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER; AF != null; AF = AF.parentFolder)
            {
                path = path == string.Empty ? AF.ID() : AF.ID() + "/" + path;
            }
            return path;
        }
    }
}
