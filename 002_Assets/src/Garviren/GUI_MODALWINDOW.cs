using UnityEngine;
using System.Collections;
using System.Xml;
using ALL;

public partial class GUI_MODALWINDOW : MonoBehaviour
{
    // La ventana "modal" de la extensión: edición de etiquetas, opciones, informe de error, resoluciones,
    // los paneles de los test (buscar la palabra, buscar el punto, respuestas erróneas) y la carga de composiciones.
    // GUI_EXTENSION la llama desde sus InterfaceWindow: se dibuja dentro de la ventana de la extensión (coordenadas locales).

    public GUI_lib.Modal_TASK Modal_TASK;           // el panel que muestra ahora

    public int quality;                             // nivel de calidad elegido (ViewMODE_Script.Load_Quality)

    public string last_TEXT = string.Empty;         // texto de la etiqueta antes de editarla (para cancelar)
    public bool CLOUD_CHANGED;                      // la etiqueta en edición ha cambiado

    public string softwareError = string.Empty;     // texto con el que empieza el informe de error

    public TASK_lib.MultiTASK LoadingComp_MT;       // la tarea de la composición que se está cargando
    public bool ShowLoadingAdvice;                  // la carga tarda: el panel crece y muestra un consejo

    private GUI_lib.InterfaceWindow ReturnTO_IF;    // a dónde se vuelve al cerrar la edición de una etiqueta
    private GUI_lib.GUIStep ReturnTO_Step;

    private GUI_CONTROLLER GC;
    private ViewMODE_Script ViewMODE;
    private TEST_Script TEST;
    private LABELS_Script LABELS;

    private string ErrorReport_TEXT = string.Empty;
    private TASK_lib.TASK_ITEM ErrorReport_TI;
    private float LoadingStarted = -1;
    private int LoadingAdvice = 501;

    // Modos de pantalla que ofrece Show_ResolutionModes
    private static readonly int[,] ResolutionModes = { { 800, 600 }, { 1024, 768 }, { 1280, 720 }, { 1280, 800 }, { 1366, 768 }, { 1600, 900 }, { 1920, 1080 } };

    public void Awake()
    {
        GC = (GUI_CONTROLLER)GetComponent(typeof(GUI_CONTROLLER));
        LABELS = (LABELS_Script)GameObject.Find("_MAIN_CONTROLER_").GetComponent(typeof(LABELS_Script));
        ViewMODE = (ViewMODE_Script)Camera.main.GetComponent(typeof(ViewMODE_Script));
        TEST = (TEST_Script)Camera.main.GetComponent(typeof(TEST_Script));

        LoadingComp_MT = new TASK_lib.MultiTASK("LOADINGCOMP", 1);
        LoadingComp_MT.percent = 1f;                // nada cargándose
        quality = GV.QUALITYs.Current_AQ_int;
    }

    #region CARGA DE COMPOSICIONES
    public void Show_Loading(Rect Area)
    {
        Modal_TASK = GUI_lib.Modal_TASK.LoadingComposition;

        if (LoadingComp_MT.percent >= 1f)
        {
            LoadingStarted = -1;
            ShowLoadingAdvice = false;
        }
        else if (LoadingStarted < 0)
        {
            LoadingStarted = Time.time;
            LoadingAdvice = 501 + (int)(UnityEngine.Random.value * 13.99f);
        }
        else if (Time.time - LoadingStarted > 3f)
        {
            ShowLoadingAdvice = true;
        }

        GC.OpeningMSG(new Rect(10, 5, Area.width - 20, 20), 0);
        CreateLoadingBar(new Rect(10, 25, Area.width - 20, 10));

        if (ShowLoadingAdvice)
        {
            GUI.Label(new Rect(10, 40, Area.width - 20, Area.height - 45), GV.TRANS.ATArr[LoadingAdvice].val);
        }
    }

    public void CreateLoadingBar(Rect Area)
    {
        float percent = Mathf.Clamp01(LoadingComp_MT.percent);

        GUI.Box(Area, string.Empty);
        GUI.Box(new Rect(Area.x, Area.y, Area.width * percent, Area.height), string.Empty, GV.STYLE.GL_SilverBK);
        GUI.Label(Area, Mathf.Round(percent * 100) + " %");
    }
    #endregion

    #region EDICION DE ETIQUETAS
    public void SET_ReturnTO(GUI_lib.InterfaceWindow IF, GUI_lib.GUIStep GS)
    {
        ReturnTO_IF = IF;
        ReturnTO_Step = GS;
    }

    public void Show_EditionLabel(Rect Area)
    {
        Modal_TASK = GUI_lib.Modal_TASK.LabelEdition;
        LABELS_lib.ATLAS_Labels AL = GV.STAGEs.main.LABELs.selectedLabel;

        GUI.Label(new Rect(10, 5, Area.width - 20, 25), GV.TRANS.ATArr[253].val, "ItemTitle");

        string text = GUI.TextField(new Rect(10, 35, Area.width - 20, 30), AL.texto.FullMsg);
        if (text != AL.texto.FullMsg)
        {
            AL.texto.FullMsg = text;
            CLOUD_CHANGED = true;
        }

        // cancelar: vuelve el texto de antes
        if (GUI.Button(new Rect(10, Area.height - 42, 32, 32), GC.GG.gui_prev, GC.TransparentBut)
            || (Input.GetKeyUp(KeyCode.Escape) && GC.GUI_KEYBOARD_Script.ListenESC))
        {
            GC.GUI_KEYBOARD_Script.ListenESC = false;
            AL.texto.FullMsg = last_TEXT;
            CLOUD_CHANGED = false;
            Close_EditionLabel();
        }
        // borrar la etiqueta
        else if (GUI.Button(new Rect(Area.width / 2 - 16, Area.height - 42, 32, 32), GC.GG.gui_trash, GC.TransparentBut))
        {
            LABELS.Borrar_Label_By_Hash(AL);
            Close_EditionLabel();
        }
        // aceptar: se traduce el texto nuevo
        else if (GUI.Button(new Rect(Area.width - 42, Area.height - 42, 32, 32), GC.GG.gui_OK, GC.TransparentBut))
        {
            if (CLOUD_CHANGED)
            {
                LABELS.Translate_selectedLabel();
            }
            Close_EditionLabel();
        }
    }

    private void Close_EditionLabel()
    {
        GC.GUI_BAR_Script.Set_ExtensionInterface(ReturnTO_IF);
        GC.SetCurrentStep(ReturnTO_Step);
        Modal_TASK = GUI_lib.Modal_TASK.undefined;
    }
    #endregion

    #region OPCIONES
    public void Show_Opciones(Rect Area)
    {
        Modal_TASK = GUI_lib.Modal_TASK.ShowOptions;
        float y = 10;

        GUI.Label(new Rect(10, y, Area.width - 20, 30), GV.TRANS.ATArr[240].val, "ItemTitle");
        y += 40;

        // calidad
        GUI.Label(new Rect(10, y, Area.width - 20, 20), GV.TRANS.ATArr[241].val);
        y += 22;
        for (int q = 0; q < GV.QUALITYs.ATLAS_Qualities.Length; q++)
        {
            string name = GV.QUALITYs.ATLAS_Qualities[q].name;
            if (q == quality)
            {
                name = "> " + name + " <";
            }
            if (GUI.Button(new Rect(10, y, Area.width - 20, 26), name))
            {
                ViewMODE.Load_Quality(q);
            }
            y += 28;
        }
        y += 10;

        // color de fondo: 0 negro, 1 blanco, 2 azul, 3 marrón, 4 oscuro (ViewMODE_Script.Load_BackColor)
        GUI.Label(new Rect(10, y, Area.width - 20, 20), GV.TRANS.ATArr[242].val);
        y += 22;
        float w = (Area.width - 20) / 5f;
        for (int c = 0; c < 5; c++)
        {
            if (GUI.Button(new Rect(10 + c * w, y, w - 2, 26), GV.TRANS.ATArr[258 + c].val))
            {
                ViewMODE.Load_BackColor(c);
            }
        }
        y += 36;

        // sensibilidad de la cámara
        GUI.Label(new Rect(10, y, Area.width - 20, 20), GV.TRANS.ATArr[243].val + " " + GV.STAGEs.main.CAMARA.Sensibilidad.ToString("0.0"));
        y += 22;
        float sensibilidad = GUI.HorizontalSlider(new Rect(10, y, Area.width - 20, 20), GV.STAGEs.main.CAMARA.Sensibilidad, 0.2f, 3f);
        if (sensibilidad != GV.STAGEs.main.CAMARA.Sensibilidad)
        {
            GV.STAGEs.main.CAMARA.Sensibilidad = sensibilidad;
            PlayerPrefs.SetFloat("camera_sensibility", sensibilidad);
        }
        y += 30;

        // tamaño del GUI
        GUI.Label(new Rect(10, y, Area.width - 20, 20), GV.TRANS.ATArr[244].val + " " + GC.GUIScale.ToString("0.0"));
        y += 22;
        float scale = GUI.HorizontalSlider(new Rect(10, y, Area.width - 20, 20), GC.GUIScale, 0.5f, 2f);
        if (scale != GC.GUIScale)
        {
            GC.GUIScale = scale;
            PlayerPrefs.SetFloat(ATLAS_PP.GUIMOD, scale);
        }
        y += 40;

        // resoluciones (solo en escritorio)
        if (Application.platform != RuntimePlatform.Android)
        {
            if (GUI.Button(new Rect(10, y, Area.width - 20, 30), GV.TRANS.ATArr[245].val))
            {
                GC.GUI_BAR_Script.Set_ExtensionInterface(GC.GUI_EXTENSION_Script.IF_EXT_RESOLUTIONS);
            }
            y += 34;
        }

        // informe de error
        if (GUI.Button(new Rect(10, y, Area.width - 20, 30), GV.TRANS.ATArr[247].val))
        {
            GC.GUI_BAR_Script.Set_ExtensionInterface(GC.GUI_EXTENSION_Script.IF_EXT_ERRORREPORT);
        }
    }

    public void Show_ResolutionModes(Rect Area)
    {
        Modal_TASK = GUI_lib.Modal_TASK.ShowOptions;

        if (GUI.Button(new Rect(10, 10, 32, 32), GC.GG.gui_prev, GC.TransparentBut)
            || (Input.GetKeyUp(KeyCode.Escape) && GC.GUI_KEYBOARD_Script.ListenESC))
        {
            GC.GUI_KEYBOARD_Script.ListenESC = false;
            GC.GUI_BAR_Script.Set_ExtensionInterface(GC.GUI_EXTENSION_Script.IF_EXT_OPCIONES);
        }
        GUI.Label(new Rect(50, 10, Area.width - 60, 30), GV.TRANS.ATArr[245].val, "ItemTitle");

        bool full = GUI.Toggle(new Rect(10, 50, Area.width - 20, 24), Screen.fullScreen, GV.TRANS.ATArr[246].val);
        if (full != Screen.fullScreen)
        {
            Screen.SetResolution(Screen.width, Screen.height, full);
        }

        float y = 84;
        for (int r = 0; r < ResolutionModes.GetLength(0); r++)
        {
            int width = ResolutionModes[r, 0];
            int height = ResolutionModes[r, 1];
            string name = width + " x " + height;
            if (width == Screen.width && height == Screen.height)
            {
                name = "> " + name + " <";
            }
            if (GUI.Button(new Rect(10, y, Area.width - 20, 28), name))
            {
                Screen.SetResolution(width, height, Screen.fullScreen);
            }
            y += 30;
        }
    }
    #endregion

    #region INFORME DE ERROR
    public void Show_ErrorREPORT(Rect Area)
    {
        if (Modal_TASK != GUI_lib.Modal_TASK.ShowErrorREPORT)
        {
            Modal_TASK = GUI_lib.Modal_TASK.ShowErrorREPORT;
            ErrorReport_TEXT = softwareError;
            ErrorReport_TI = null;
        }

        GUI.Label(new Rect(10, 10, Area.width - 20, 30), GV.TRANS.ATArr[247].val, "ItemTitle");
        GUI.Label(new Rect(10, 45, Area.width - 20, 20), GV.TRANS.ATArr[248].val);
        ErrorReport_TEXT = GUI.TextArea(new Rect(10, 70, Area.width - 20, 150), ErrorReport_TEXT);

        if (ErrorReport_TI == null)
        {
            if (ErrorReport_TEXT != string.Empty)
            {
                if (GUI.Button(new Rect(Area.width - 150, 230, 140, 30), GV.TRANS.ATArr[249].val))
                {
                    TASK_lib.MultiTASK MT = GV.TASKS.Create_and_Add_MultiTASK("ERROR REPORT " + UnityEngine.Random.value, 1);
                    ErrorReport_TI = MT.Add_ITEM(new TASK_lib.TASK_ITEM("ErrorReport"));
                    GC.Deserializador_Script.ComunicateERROR(ErrorReport_TEXT, ErrorReport_TI);
                }
            }
        }
        else if (!ErrorReport_TI.ready)
        {
            GUI.Label(new Rect(10, 230, Area.width - 20, 30), GV.TRANS.ATArr[250].val + GC.pointTimer_String);
        }
        else if (ErrorReport_TI.error)
        {
            GUI.Label(new Rect(10, 230, Area.width - 20, 30), GV.TRANS.ATArr[252].val);
            if (GUI.Button(new Rect(Area.width - 150, 265, 140, 30), GV.TRANS.ATArr[249].val))
            {
                ErrorReport_TI = null;
            }
        }
        else
        {
            GUI.Label(new Rect(10, 230, Area.width - 20, 30), GV.TRANS.ATArr[251].val);
            softwareError = string.Empty;
        }
    }
    #endregion

    #region TEST
    // Buscar la palabra: la etiqueta señalada en el modelo, entre los textos de las que faltan por responder
    public void Show_FindWord_Test(Rect Area)
    {
        Modal_TASK = GUI_lib.Modal_TASK.FindWord;
        GUI.Label(new Rect(10, 5, Area.width - 20, 45), GV.TRANS.ATArr[254].val);

        float y = 50;
        LABELS_lib.ATLAS_Labels[] Labels = GV.STAGEs.main.LABELs.selectedLL.Labels;
        for (int i = 0; i < TEST.TotalLabels && i < Labels.Length; i++)
        {
            LABELS_lib.ATLAS_Labels AL = Labels[i];
            if (AL == null)
            {
                break;
            }
            if (AL.answered)
            {
                continue;
            }
            if (GUI.Button(new Rect(10, y, Area.width - 20, 40), AL.texto.TransMsg))
            {
                TEST.Comprobar_Respuesta(AL);
            }
            y += 45;
        }
    }

    // Buscar el punto: el texto de la etiqueta que hay que tocar en el modelo
    public void Show_FindPoint_Test(Rect Area)
    {
        Modal_TASK = GUI_lib.Modal_TASK.FindPoint;
        GUI.Label(new Rect(10, 5, Area.width - 20, 20), GV.TRANS.ATArr[255].val);

        if (TEST.CurrentLabelIndex >= 0)
        {
            LABELS_lib.ATLAS_Labels AL = GV.STAGEs.main.LABELs.selectedLL.Labels[TEST.CurrentLabelIndex];
            if (AL != null)
            {
                GUI.Label(new Rect(10, 30, Area.width - 20, 40), AL.texto.TransMsg, "ItemTitle");
            }
        }
        GUI.Label(new Rect(10, Area.height - 25, Area.width - 20, 20), TEST.AnsweredLabels + " / " + TEST.TotalLabels);
    }

    // Fin del test: aciertos y las etiquetas falladas
    public void Show_Wrong_Answers(Rect Area)
    {
        Modal_TASK = GUI_lib.Modal_TASK.WorngAnswers;
        GUI.Label(new Rect(10, 5, Area.width - 20, 20), GV.TRANS.ATArr[256].val + " " + TEST.AnsweredCorrect + " / " + TEST.TotalLabels);

        float y = 25;
        LABELS_lib.ATLAS_Labels[] Labels = GV.STAGEs.main.LABELs.selectedLL.Labels;
        for (int i = 0; i < Labels.Length; i++)
        {
            LABELS_lib.ATLAS_Labels AL = Labels[i];
            if (AL == null)
            {
                break;
            }
            if (AL.answered && !AL.answer_correct)
            {
                GUI.Box(new Rect(10, y, Area.width - 20, 40), AL.texto.TransMsg);
                y += 45;
            }
        }

        if (GUI.Button(new Rect(10, Area.height - 35, Area.width - 20, 30), GV.TRANS.ATArr[257].val))
        {
            GC.FinalizarTest();
        }
    }
    #endregion

    internal static PAGES_lib.ATLAS_Pag Ⴀ(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP, int key1, int key2)
    {
        return DESERIALIZER_lib.Deserializar_PAG_SUBFUNCTION(doc, PP);
    }

    internal static char Ⴃ(string text, int index, int key1, int key2)
    {
        return text[index];
    }

    internal static IEnumerator Ⴅ(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP, container CONT, int key1, int key2)
    {
        return DESERIALIZER_lib.Deserializar_MOVIE_SUBFUNCTION(doc, PP, CONT);
    }

    internal static string Ⴍ(string a, string b, int key1, int key2)
    {
        return string.Concat(a, b);
    }
}
