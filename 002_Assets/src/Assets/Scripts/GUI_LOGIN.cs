/*
 * Draws the game's login flow inside one Unity immediate-mode window and moves the player through
 * it by changing the Login_TASK field. MakeLOGINWINDOW_window centres a 400x400 window, its
 * callback centres a 440x320 group, and MakeCONTENTS draws only the page that matches Login_TASK.
 * Every page is redrawn on each GUI pass, and a page moves the flow on by assigning a new
 * Login_TASK value: language choice, welcome, terms of use and the login form, plus side pages for
 * tips, packs, activation, forgotten and changed passwords. The request coroutines each build a
 * task item and pass it, with an ATLAS_Instruction and a string array, to an outside call. Each
 * then polls item.ready once per frame and shows a message or switches page. Awake has to run
 * before any page is drawn, because the pages use the components it looks up. Choices that last
 * between sessions are kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using ALL;

// THIS FILE CONTROLS THE LOGIN

public class GUI_LOGIN : MonoBehaviour { // 16-7-2013 este archivo contiene toda la gui referente a los logins y los walkthrought del inicio del juego

    // 3-8-2012 componentes del MONO
    private GUI_CONTROLLER GC;
    /// <summary>
    /// Set once in Awake from the object named "ROOT". If GameObject.Find returns null, the
    /// GetComponent call on that line throws.
    /// </summary>
    private Deserializador_Script Deserializador_ST;
    private RESOURCES_Script RESOURCES_ST;
    /// <summary>
    /// The pack list, the welcome-message request, the PressEnter coroutine and the CheckStep text
    /// all come from this loader.
    /// </summary>
    private LOADER_Script LOADER_ST;
    /// <summary>
    /// Holds the welcome title, message, link and image that Show_Welcome draws.
    /// </summary>
    private WELCOME_Script WELCOME_ST;
	/// <summary>
	/// MakeCONTENTS resizes and recentres this on every pass, so the starting values here never
	/// reach the screen.
	/// </summary>
	public Rect CentralArea = new Rect(0, 0, 480, 320);

    // 3-8-2012 elementos de los GUI
    public Rect LOGIN_windowRectangle = new Rect(200, 200, 200, 200); // 17-7 creamos un window buffer
    /// <summary>
    /// Id passed to GUI.Window. It must not match any other window drawn in the same GUI pass.
    /// </summary>
    public int window_number = 20;

    // 3-8-2012 estados de la interfaz
    public Login_TASK Login_TASK;
    /// <summary>
    /// When true, MakeEnterButtons draws no enter button.
    /// </summary>
    public bool ENTER_PRESSED;  //13-7-2013 estado que indica si hemos realizado un enter para enviar los datos a la form

    // 20-7 plantillas del login // 04-08-2012 cargamos las 
    public string TRANS_user = string.Empty;
    public string TRANS_pass = string.Empty;
    public string TRANS_access = string.Empty;
    public string TRANS_loading = string.Empty;

    /// <summary>
    /// Shared by the login, registration and forgot-password pages. MakeEnterButtons shows its
    /// button only when this is empty or equals the stored user.
    /// </summary>
    public string LOG_tempUser = string.Empty; // 3-8 conveniintes
    public string LOG_tempPass = string.Empty;

    // 3-8 REGISTER / USERS vars // // 4-2-2015 reorganizadas
    public string REG_userID = string.Empty;
    /// <summary>
    /// Also filled on the forgot-password page, and sent with the activation and resend requests.
    /// </summary>
    public string REG_email = string.Empty;
    public string REG_p1 = string.Empty;
    public string REG_p2 = string.Empty;
    public bool REG_doctor = true;  // 30-9-2013 mecho ahora no lo usamos
    public bool REG_student = true;
    public bool REG_alien = true;
    /// <summary>
    /// Typed on the activation page and sent as the third entry of the ACTIVATE_USER data.
    /// </summary>
    public string REG_ACT_code = string.Empty; // 14-4-2013 activation code to validate a account

    // estados de las opciones de creacion de usuarios DEMO|LOGIN|REGISTER
    public bool EG_PRESSED = false;
    /// <summary>
    /// Each of the three flags opens one section of the login page. Opening one section through its
    /// header closes the other two.
    /// </summary>
    public bool SHOW_DEMO_Module = true;
    public bool SHOW_LOGIN_Module = true;
    public bool SHOW_REG_Module = true;

    //1-2-2012 consejos sobre manejo de streaming
    public float CacheTimer = 10f; // 6-3-2013 ahora podemos ir pasando los welcomes

    /// <summary>
    /// Cleared when the player leaves the welcome page through its image button, or when the
    /// welcome title is empty.
    /// </summary>
    public bool CacheTimer_active = true; // 6-3-2013 flag que indica si esta o no activo el cacheo

    /// <summary>
    /// Show_Consejos adds Time.deltaTime to this on each call. The next button appears once it
    /// passes 10.
    /// </summary>
    public float consejosTiempoEnPantalla = 0.0f;
    public GUIStyle ConsejoStyle;
    public Texture2D Consejo_Wifi, Consejo_Device, Consejo_Interfaz;

    // 1-2-2012 // 5-9-2013
    public Vector2 PACKS_ScrollviewVector = Vector2.zero;
    /// <summary>
    /// Icons that show a pack's state in the pack selector. Their order of priority is set by the
    /// if-chain in Show_CacheSelector.
    /// </summary>
    public Texture2D PackReady,PackRequested,PackCached,PackSelected,PackUnSelected;
    public Texture2D TX_Logo; // logo

    // 16-9-2013 pagina entremedio
    public string[] TRANS_TermsOfUse_terms;
    /// <summary>
    /// Index of the terms page being shown. It is clamped to the last element and wraps to 0 when
    /// it lands on an empty page.
    /// </summary>
    public int TRANS_TermsOfUse_pag = 0;
    /// <summary>
    /// When no user is stored, this hides the back arrow on the login page, so the player cannot
    /// return to the main menu from there.
    /// </summary>
    public bool Disable_LoginBackButton = false;

    // 2-10-2013 changing password
    public string ChPw_user = string.Empty;
    /// <summary>
    /// The three entries below are sent in this order: user, old password, first new password.
    /// ChPw_newpw2 is only compared, never sent.
    /// </summary>
    public string ChPw_lastpw = string.Empty; // 30-12-2013 
    public string ChPw_newpw1 = string.Empty;
    public string ChPw_newpw2 = string.Empty;

    // FLAGS PARA EL LANGUAGE
    public Texture2D flag_ML, flag_EN, flag_ES;

    // 21-1-2014
    public bool email_sended_again = false;
    /// <summary>
    /// Caps the number of resend requests from the activation page at three.
    /// </summary>
    public int emails_sended = 0;

    /// <summary>
    /// Set back to 0 whenever the terms advance to a new page, so each page starts at its top.
    /// </summary>
    private Vector2 scrollPosition_TermsOfUse = Vector2.zero;
    /// <summary>
    /// Only lives in memory, so the device language is checked again every time this component is
    /// created.
    /// </summary>
    private bool SystemLanguage_checked; // se ha consultado ya el lenguaje del dispositivo
    #region "INICIALIZACION"
    /// <summary>
    /// Looks up the components that the pages call. GUI_CONTROLLER must sit on the same GameObject,
    /// and the other components on the named scene objects.
    /// </summary>
    public void Awake() { // on wake debemos realizar las asociaciones automaticas a los componentes del juego // 02-08-2012 InitAssociations_TO_MonoComponents
        GC = (GUI_CONTROLLER)base.GetComponent(typeof(GUI_CONTROLLER));
        Deserializador_ST = (Deserializador_Script)GameObject.Find("ROOT").GetComponent(typeof(Deserializador_Script));
        RESOURCES_ST = (RESOURCES_Script)GameObject.Find("ROOT").GetComponent(typeof(RESOURCES_Script)); //  16-7-2013 aseguramos que la carga de resources se actualice con cada nuevo pack que se carga en runtime
        LOADER_ST = (LOADER_Script)GameObject.Find("GUI_STORE_SERVER_PLATFORM").GetComponent(typeof(LOADER_Script));
        WELCOME_ST = (WELCOME_Script)GameObject.Find("MONO_CONTROLLERS").GetComponent(typeof(WELCOME_Script));
    }

    /// <summary>
    /// Centres the window on screen each call. For example, on 1280x720 the window's x is 640-200 =
    /// 440 and y is 360-200 = 160.
    /// </summary>
    public void MakeLOGINWINDOW_window() {

        // LA PROPIEDADES QUE SE DEFINEN ABAJO SIEMPRE SE SOBREESCRIBEN EN MODAL GUI CONTROLLER
        LOGIN_windowRectangle.width = 400;
        LOGIN_windowRectangle.height = 400;

	    LOGIN_windowRectangle.x = Screen.width / 2 - LOGIN_windowRectangle.width / 2;
	    LOGIN_windowRectangle.y = Screen.height / 2 - LOGIN_windowRectangle.height / 2;

        // The rectangle is recomputed before every call, so any move that GUI.Window returns lasts
        // only until the next pass.
        LOGIN_windowRectangle = GUI.Window(window_number, LOGIN_windowRectangle, Cargar_LOGINWINDOW_window, string.Empty); // 17-7-2012 me meto en un buffered window para que todo vaya mucho mejor :)
    }

    public void Cargar_LOGINWINDOW_window(int windowID) // 17-7-2012 cargamos todo el contenido LOGIN_window en un buffered window
	{
        // Passes the window's own rectangle so the pages lay out relative to the window, not the
        // screen.
        MakeCONTENTS(LOGIN_windowRectangle);
    }

    /// <summary>
    /// Centres the 440x320 area in the given rectangle. With a 400x400 window, x = 200-220 = -20
    /// and y = 200-160 = 40, so 20 pixels on each side fall outside the window.
    /// </summary>
    public void MakeCONTENTS(Rect WindowRect) {

        #region "COLOCAMOS ARRIBA TODA LA ZONA CENTRAL"

        // -> NORMAL WINDOW AREA
        CentralArea.width = 440; // estas propiedades de la zona central se definen en loadwindow
        CentralArea.height = 320;
        CentralArea.x = WindowRect.width / 2f - CentralArea.width / 2f;
        CentralArea.y = WindowRect.height / 2f - CentralArea.height / 2f;
        // -> LOGIN WINDOW // normal // inmediatos
        GUI.BeginGroup(CentralArea);
        // Draws only one page per pass. A Login_TASK value not listed here leaves the group empty.
        if (Login_TASK == ALL.Login_TASK.WELCOME) Show_Welcome(CentralArea);
        else if (Login_TASK == ALL.Login_TASK.LOGIN) Show_Login(CentralArea);
        else if (Login_TASK == ALL.Login_TASK.ACTIVATEUSER) Show_ActivateUSER(CentralArea); 
        else if (Login_TASK == ALL.Login_TASK.FORGOTPASS) Show_ForgotPASSWORD(CentralArea);
        else if (Login_TASK == ALL.Login_TASK.CHANGEPASS) Show_ChangePASSWORD(CentralArea);
        else if (Login_TASK == ALL.Login_TASK.TERMSOFUSE) Show_TermsOfUse(CentralArea);
        else if (Login_TASK == ALL.Login_TASK.CHECK) Show_CheckingCredentials(CentralArea);
        else if (Login_TASK == ALL.Login_TASK.PACKS) Show_CacheSelector(CentralArea);  
        else if (Login_TASK == ALL.Login_TASK.ADVICE) Show_PlatformAdvice(CentralArea);
        else if (Login_TASK == ALL.Login_TASK.LANGSELECTOR) Show_LanguageSelector(CentralArea);
        else if (Login_TASK == ALL.Login_TASK.CONSEJOS) Show_Consejos(CentralArea); // 26-11-2014 nuevos consejos sobre downloading y wifi        
        // Must pair with BeginGroup above. Every page draws inside this group, so page coordinates
        // start at the group's top-left corner.
        GUI.EndGroup(); 
        // DON'T OPEN GROUPS AFTER THIS

	    #endregion
    }

	public void FixedUpdate() {
	}

    #endregion
    #region "PAGINAS DE PRESENTACION DEL LOGIN"
    // 16-7-2013 pagina de elegir lenguaje
    public void Show_LanguageSelector(Rect WindowRect) {

        SystemLanguage android_language;

        // A stored choice skips this page. The ML flag is checked first, so if both flags are set
        // it wins and Language becomes SystemLanguage.Spanish.
        if (PlayerPrefs.GetString("HAS_ML_READY_ONCE") == "YES") { // si el jugador ya ha estado alguna ves en el juego seleccionamos el ultimo lenguage
            Debug.Log("MALAYAM");
            ALL.GV.USER.Language = SystemLanguage.Spanish; // 15-2-2015 dependiendo del codigo 
            Login_TASK = ALL.Login_TASK.WELCOME;            
            // Starts the welcome-message request and returns without drawing anything on this
            // pass.
            StartCoroutine(LOADER_ST.Solicitar_WELCOMEMSG()); // 10-7-2013 request welcome-messages
            return;
        }

        if (PlayerPrefs.GetString("HAS_EN_READY_ONCE") == "YES") { // si el jugador ya ha estado alguna ves en el juego seleccionamos el ultimo lenguage
            Debug.Log("BRITISH");
            ALL.GV.USER.Language = SystemLanguage.English; // 11-2-2015 dependiendo del codigo 
            Login_TASK = ALL.Login_TASK.WELCOME;           
            StartCoroutine(LOADER_ST.Solicitar_WELCOMEMSG()); // 10-7-2013 request welcome-messages
            return;
        }

        // On the first pass with no stored choice, the device language is read and a pref is
        // saved. The pass then returns blank, and later passes fall through to the buttons below.
        if (!SystemLanguage_checked) { // 15-2-2015 la primera vez consultamos el lenguaje del dispositivo
            
            android_language = GetApplicationSystemLanguage();

            Debug.LogError("Entering for first time" + android_language.ToString()); // 7-4-2015

            if (android_language == SystemLanguage.Spanish) {
                PlayerPrefs.SetString("EN_ML_READY_ONCE", "YES");
            } else {
                PlayerPrefs.SetString("EN_EN_READY_ONCE", "YES");
            }
            PlayerPrefs.Save();
            SystemLanguage_checked = true;
            return;
        }

        // Heading, the two language buttons and a note below them. SolicitarWebOptions is true, so
        // choosing a language goes straight to the welcome page.
        GUI.Label(new Rect(WindowRect.width / 2f - 150f, WindowRect.height / 2f - 130f, 300f, 60f), AbstractObject.Ⴓ(153643272, 2));
        Make_LangSelectorButts(new Rect(WindowRect.width / 2f - 100f, WindowRect.height / 2f - 70f, 200f, 60f), true);
        GUI.Label(new Rect(WindowRect.width / 2f - 150f, WindowRect.height / 2f, 300f, 120f), AbstractObject.Ⴀ(440420531, 7));
    }

    // 19-2-2015 obtener el lenguage nativo
    private SystemLanguage GetApplicationSystemLanguage() {
        // Goes through Unity's Android bridge: it reads the current activity and the LOCALE static
        // from UnityPlayer, then calls getSystemLanguage on that activity.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.CallStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject localeObject = unityPlayer.GetStatic<AndroidJavaObject>("LOCALE");
        string androidLanguage = currentActivity.Call<string>("getSystemLanguage",localeObject);
        SystemLanguage systemLanguage = SystemLanguage.Unknown;
        try {
            // Parsing ignores case, so "english" gives SystemLanguage.English. A name that is not
            // in the enum throws and is caught below, which gives Unknown.
            systemLanguage = (SystemLanguage)(int)Enum.Parse(typeof(SystemLanguage), androidLanguage, true);
        } catch {
            systemLanguage = SystemLanguage.Unknown;
        }
        return systemLanguage;
    }

    // 20-7-2013 crea los dos botones de selects de los idiomas
    public void Make_LangSelectorButts(Rect Area, bool SolicitarWebOptions) {

        // Recorded inside the group and acted on after EndGroup, so the page switch happens
        // outside the button layout.
        bool newLanguage = false; // controlara si se ha escogido un nuevo lenguaje

        GUI.BeginGroup(Area);

        GUIContent Malayam = new GUIContent("Malayam", flag_ES);
        GUIContent English = new GUIContent("English", flag_EN);

        #region  "BOTON ML"
        // The area is split into two halves with a 10-pixel gap. With a width of 200, English sits
        // at x 0..95 and Malayam at x 105..200. Choosing Malayam sets Language to
        // SystemLanguage.Spanish.
        if (GUI.Button(new Rect((Area.width / 2f) + 5f, 0, ((Area.width / 2f) - 5f), Area.height), Malayam)) {
            // Saved straight away so the next visit to Show_LanguageSelector skips this page.
            PlayerPrefs.SetString("HAS_ML_READY_ONCE","YES");
            PlayerPrefs.Save();
            ALL.GV.USER.Language = SystemLanguage.Spanish; // 15-2-2015 dependiendo del codigo 
            newLanguage = true;
        }
        #endregion
        #region  "BOTON EN"
        if (GUI.Button(new Rect(0, 0, (Area.width / 2f) - 5f, Area.height), English)) {
            PlayerPrefs.SetString("HAS_EN_READY_ONCE","YES");
            PlayerPrefs.Save();
            ALL.GV.USER.Language = SystemLanguage.English; // 11-2-2015 dependiendo del codigo
            newLanguage = true;         
        }
        #endregion
        GUI.EndGroup();
        // With SolicitarWebOptions true, a choice opens the welcome page and asks for its
        // messages. With false, the page stays, the flash list is cleared and a 20-second warning
        // is queued.
        if (newLanguage) {
            if (SolicitarWebOptions) {
                Login_TASK = ALL.Login_TASK.WELCOME;
                StartCoroutine(LOADER_ST.Solicitar_WELCOMEMSG());
            } else {
                GC.GUI_FLASH_Script.FH.Clear();
                GC.GUI_FLASH_Script.FH.AddMsg(new FlashMsg("Choose a language first", 20.0f, flashtype.warning));
            }
        }
    }
    // 12-9-2013 consejos 
    public void Show_Consejos(Rect WindowRect) { // 25-11-2013

        // ProcedAutoLogin sets Login_TASK to LOGIN, so the next pass draws the login page. It also
        // starts a new PressEnter coroutine each time this runs.
        ProcedAutoLogin();

        consejosTiempoEnPantalla += Time.deltaTime;

        // The next button only appears after 10 seconds of accumulated time. Pressing it saves the
        // pref but does not change Login_TASK here.
        if (consejosTiempoEnPantalla > 10f) {
            if (GUI.Button(new Rect(WindowRect.width - 40, 20, 32, 32), GC.GG.gui_next)) {
                PlayerPrefs.SetString("PASADOS_LOS_CONSEJOS", "SI");
                PlayerPrefs.Save();
            }
        }
    }

    // 3-1-2015 aviso para android
    public void Show_PlatformAdvice(Rect WindowRect) {
        // The advice is only for Android. Other platforms go straight to the terms of use.
        if (Application.platform != RuntimePlatform.Android) {
            Login_TASK = ALL.Login_TASK.TERMSOFUSE;
            return;
        }

        // Title and body are translated strings 135 and 136. Pressing next opens the terms of use.
        GUI.Label(new Rect(10, 20, WindowRect.width - 20, 30), ALL.GV.TRANS.ATArr[135].val, CameraProjecter_Script.Ⴅ(875872772, 4));
        GUI.Label(new Rect(10, 50, WindowRect.width - 20, 220), ALL.GV.TRANS.ATArr[136].val);

        if (GUI.Button(new Rect(10, WindowRect.height - 40, WindowRect.width - 20, 32), GC.GG.gui_next, GC.TransparentBut)) {
            Login_TASK = ALL.Login_TASK.TERMSOFUSE;
        }
    }

    // 29-10-2014 cacheo de los packs con info enriquecida para conseguir algún refuerzo si se encuentra una baja conectividad
    public void Show_CacheSelector(Rect WindowRect) { // 19-10-2013 24-11-2013 reformulation of UI

        // completed means at least one pack has been requested, hasSelectedElements means at least
        // one pack is selected, and cont counts the packs that are ready.
        bool completed = false;
        bool hasSelectedElements = false;
        int item_id = 0;
        int cont = 0;
        int label_x = 0;
        float percent;

        GUI.Label(new Rect(10, 20, WindowRect.width - 20, 30), ALL.GV.TRANS.ATArr[131].val, CameraProjecter_Script.Ⴅ(875872771, 3)); // "Select the content you want to download "
        // Translated strings 131 and 132 explain the list. The three labels below form a legend
        // for the icons.
        GUI.Label(new Rect(10, 50, WindowRect.width - 20, 130), ALL.GV.TRANS.ATArr[132].val);

        // 16-9-2013 plantilla legenda de situación de los cacheos
        GUI.Label(new Rect(10, 180, 100, 20), new GUIContent(" cached", PackCached));
        GUI.Label(new Rect(110, 180, 1500, 20), new GUIContent(" selected", PackSelected));
        GUI.Label(new Rect(260, 180, 100, 20), new GUIContent(" available", PackReady));

        // 24-11-2013 we put scroll by the way     
        PACKS_ScrollviewVector = GUI.BeginScrollView(new Rect(10, 220, WindowRect.width-20, WindowRect.height -270), PACKS_ScrollviewVector, new Rect(0, 0, WindowRect.width-60, LOADER_ST.PACKS.Length * 20));

        #region "BOTONES  | READY | REQUESTED | PACK NAME*"
        // Each pack takes one 20-pixel row at y = 20*item_id, so pack 3 is drawn at y = 60. The
        // scroll content is sized PACKS.Length*20 to match.
        for (item_id = 0; item_id < LOADER_ST.PACKS.Length; item_id++) {

            label_x = 0;

            // barra de progreso de la descarga en curso
            if (LOADER_ST.PACKS[item_id].TASK_ITEM != null && !LOADER_ST.PACKS[item_id].TASK_ITEM.ready && LOADER_ST.PACKS[item_id].TASK_ITEM.percent > 0.0f) {
                Debug.Log(LOADER_ST.PACKS[item_id].TASK_ITEM.GetType().ToString() + " " + LOADER_ST.PACKS[item_id].TASK_ITEM.percent);
                // The download progress is drawn as a button whose width is the fraction times the
                // row width. With percent 0.5 and a window width of 440 it is 0.5*380 = 190
                // pixels.
                GUI.Button(new Rect(0, 20 * item_id, (LOADER_ST.PACKS[item_id].TASK_ITEM.percent * (WindowRect.width - 60)), 20), string.Empty);
            }

            // 1-2-2013 ponemos una flecha de state
            if (LOADER_ST.PACKS[item_id].ready) {
                // The states are checked in order: ready, requested, selected, cached, none. A
                // ready or requested pack cannot be clicked. Clicking the other three icons
                // toggles selected.
                GUI.Button(new Rect(20, 20 * item_id, 20, 20), PackReady, GC.TransparentBut);
                cont++;
                label_x += 20;
            } else if (LOADER_ST.PACKS[item_id].requested) {
                GUI.Button(new Rect(20, 20 * item_id, 20, 20), PackRequested, GC.TransparentBut);
                completed = true;
                label_x += 20;
            } else if (LOADER_ST.PACKS[item_id].selected) {
                // Clicking a selected pack turns its selection off. Its icon sits 10 pixels in,
                // and the label moves right by the same amount.
                if (GUI.Button(new Rect(10, 20 * item_id, 20, 20), PackSelected, GC.TransparentBut)) LOADER_ST.PACKS[item_id].selected = !LOADER_ST.PACKS[item_id].selected;
                hasSelectedElements = true;
                label_x += 10;
            } else if (LOADER_ST.PACKS[item_id].cached) {
                if (GUI.Button(new Rect(0, 20 * item_id, 20, 20), PackCached, GC.TransparentBut)) LOADER_ST.PACKS[item_id].selected = !LOADER_ST.PACKS[item_id].selected;
            } else {
                if (GUI.Button(new Rect(0, 20 * item_id, 20, 20), PackUnSelected, GC.TransparentBut)) LOADER_ST.PACKS[item_id].selected = !LOADER_ST.PACKS[item_id].selected;
            }

            // The label starts at x 40 for ready or requested packs, 30 for selected ones and 20
            // for the rest.
            GUI.Label(new Rect(label_x + 20, 20 * item_id, WindowRect.width - 80, 20), LOADER_ST.PACKS[item_id].ID_Translated);
        }
        #endregion

        GUI.EndScrollView();
        #region "LOS BOTONES QUE CIERRAN LA VENTANA"

        // While any pack is requested, the bottom bar shows only the progress of a global task,
        // rounded to whole percent; for example 0.456 becomes 46. The skip and download buttons
        // are hidden during that time.
        if (completed) {
            percent = Mathf.Round(GV.TASKS.GetTASK(WELCOME_Script.Ⴄ(597901928, 3)).percent * 100f);
            GUI.Button(new Rect(10, WindowRect.height - 30, WindowRect.width - 20, 20), MouseOrbit.Ⴗ(1197317017, 2) + percent.ToString() + MouseOrbit.Ⴗ(1197316208, 5));
        } else {
            if (hasSelectedElements) {
                // The download button appears only when at least one pack is selected, and it
                // starts LOADER_ST.DOWNLOADPACKS.
                if (GUI.Button(new Rect(10, WindowRect.height - 30, WindowRect.width / 2f - 20, 20), ALL.GV.TRANS.ATArr[133].val)) {
                    StartCoroutine(LOADER_ST.DOWNLOADPACKS());
                }
            }
            // Skipping frees garbage and unused assets first, then opens the terms of use.
            if (GUI.Button(new Rect(WindowRect.width / 2f, WindowRect.height - 30, WindowRect.width / 2f - 20, 20), ALL.GV.TRANS.ATArr[134].val)) {
                FOLDERS_Script.FreeGCAndAssets();
                Login_TASK = ALL.Login_TASK.TERMSOFUSE;
            }
        }

        // Moves on by itself when the list is empty, or when the ready count equals the pack count
        // minus one. With 5 packs that is 4 ready.
        if (cont == LOADER_ST.PACKS.Length - 1 || LOADER_ST.PACKS.Length == 0) {
            Login_TASK = ALL.Login_TASK.TERMSOFUSE;
        }
        #endregion
    }
    #endregion
    #region "WELCOME PAGE"

    /// <summary>
    /// Keeps the logo and a spinner on screen until the combined download progress reaches 1. After
    /// that it shows the welcome message and an image button that leads to the terms of use.
    /// </summary>
    public void Show_Welcome(Rect WindowRect) { // 4-3-2013

        ALL.TASK_lib.MultiTASK AtlasTask, FolderTask;
        float Percent;

        AtlasTask = GV.TASKS.GetTASK("AtlasCounter"); // get idea of atlas download percent
        FolderTask = GV.TASKS.GetTASK("FoldersCounter"); // get idea of folders download percent

        Percent = 0.0f;

        if (AtlasTask != null) {
            Percent = AtlasTask.percent;
        }

        if (FolderTask != null) {
            // When both tasks exist, folders count for 95% and atlas for 5%. For example, atlas
            // 0.4 and folders 0.9 give 0.02 + 0.855 = 0.875. With only the atlas task, its value
            // is used alone; with neither, progress stays 0.
            Percent = (Percent * 0.05f) + (FolderTask.percent * 0.95f); // 20-11-2014 empezamos a poder calcular los percents
        }

        // 2-12-2014 ocultamos las propiedades hasta que no se haya descargado todo
        if (Percent < 1.0f) {
            // The welcome content only appears when Percent is exactly 1.0 or more. Any lower
            // value keeps this loading screen.
            GUI.DrawTexture(new Rect(WindowRect.width / 2 - 192f, WindowRect.height / 2f - 96f, 384, 192), TX_Logo);
            GC.CreateTimer(new Rect(WindowRect.width / 2f - 10, WindowRect.height - 40, 20, 20));
            return;
        }

        GUI.Label(new Rect(10, 20, WindowRect.width - 20, 30), WELCOME_ST.Welcome_TITLE, CameraProjecter_Script.Ⴅ(875872773, 5));
        GUI.Label(new Rect(10, 50, WindowRect.width - 20, 130), WELCOME_ST.Welcome_MSG);
        // 22-11-2014 podemos poner un botón de mensaje sin cuerpo
        if (WELCOME_ST.Welcome_LINK_url != string.Empty) if (GUI.Button(new Rect(10, 180, WindowRect.width - 20, 20), WELCOME_ST.Welcome_LINK_text, PayPalExpressCheckOut.Ⴅ(155858178, 2))) Application.OpenURL(WELCOME_ST.Welcome_LINK_url);
        // An empty welcome title skips the page on the first pass that gets this far, without
        // waiting for a click.
        if (GUI.Button(new Rect(WindowRect.width / 2f - 50, WindowRect.height - 110, 100, 100), WELCOME_ST.Welcome_IMG, GC.TransparentBut) || WELCOME_ST.Welcome_TITLE == string.Empty) {
            Login_TASK = ALL.Login_TASK.TERMSOFUSE;
            CacheTimer_active = false;
        }
    }
    #endregion
    #region "TERMS OF USE"
    public void Show_TermsOfUse(Rect WindowRect) {

        // Once the terms have been accepted, this page jumps straight to the tips page on every
        // later visit.
        if (PlayerPrefs.GetString("PASADO_PRIMER_TERMOFUSE") == "SI") { // 6-3-2013 si ya los ha leido saltamos directamente
            Login_TASK = ALL.Login_TASK.CONSEJOS;
            return;
        }

        GUI.Label(new Rect(10, 20, WindowRect.width - 60, 30), ALL.GV.TRANS.ATArr[100].val, CameraProjecter_Script.Ⴅ(875872769, 1)); // "Terms of use"

        GUIStyle estilo = new GUIStyle(OrientarPlano.Ⴃ(773425373, 2)); // añadimos mas estilo
        // Indexes the terms array, so TRANS_TermsOfUse_terms must hold at least one page, and the
        // index must be inside it.
        GUIContent es_text = new GUIContent(TRANS_TermsOfUse_terms[TRANS_TermsOfUse_pag]);

        estilo.alignment = TextAnchor.UpperLeft;

        float w = WindowRect.width - 40;
        // Height of the current page's text when wrapped to width w. The next button uses it to
        // decide when the page has been fully read.
        float h = estilo.CalcHeight(es_text, w);

        Rect ScrollZone = new Rect(5, 50, WindowRect.width - 10, WindowRect.height - 110);
        Rect ScrollingZone = new Rect(0, 0, w, h);
        // The scroll content is a fixed 2000 pixels high, whatever the text's height is.
        scrollPosition_TermsOfUse = GUI.BeginScrollView(ScrollZone, scrollPosition_TermsOfUse, new Rect(0, 0, WindowRect.width - 30, 2000));

        GUI.Label(new Rect(10, 0, w, h), es_text, estilo);

        GUI.EndScrollView();

        GUIContent aqui = new GUIContent(ALL.GV.TRANS.ATArr[101].val);
        // Each press scrolls by the visible height minus 20, so consecutive views overlap by 20
        // pixels. For example, with a 320 window the view is 210 high and the step is 190. For
        // text 500 high, y goes 0 → 190 → 380; at 380, 380+190 = 570 > 500, so the page advances
        // and y returns to 0.
        if (GUI.Button(new Rect(10, WindowRect.height - 50, 40, 40), GC.GG.gui_next)) {
            if ((scrollPosition_TermsOfUse.y + ScrollZone.height - 20) <= ScrollingZone.height) {
                scrollPosition_TermsOfUse.y += (ScrollZone.height - 20);
            } else {
                scrollPosition_TermsOfUse.y = 0.0f;
                TRANS_TermsOfUse_pag++;
            }
            // On the last page, further presses keep the index on that page. Landing on an empty
            // entry sends the index back to the first page.
            TRANS_TermsOfUse_pag = Mathf.Min(TRANS_TermsOfUse_pag, TRANS_TermsOfUse_terms.Length - 1);

            if (TRANS_TermsOfUse_terms[TRANS_TermsOfUse_pag] == string.Empty) {
                TRANS_TermsOfUse_pag = 0;
            }
        }

        // Accepting saves the pref. On the next pass the check at the top of this method sends the
        // player to the tips page.
        if (GUI.Button(new Rect(70, WindowRect.height - 50, WindowRect.width - 80, 40), aqui)) {
            PlayerPrefs.SetString("PASADO_PRIMER_TERMOFUSE", "SI");
            PlayerPrefs.Save();
        } // 6-3-2013 asegura que sólo veremos una vez los términos de uso
    }
    #endregion
    #region "PAGINAS DE CONNEXION"

    // begin // envuelto en GUI.BeginGroup(CentralArea);
    // 3-8-2012 inicia la ventana de login con las opciones de un DEMO | LOGIN | REGISTER
    public void Choice_NewUser(System.EventArgs e) {
        Debug.Log("cambiando a modo demo");
    }

    // INICIA LA PAGINA DEL LOGIN
    public void Choice_OldUser(System.EventArgs e) {
        // Resets the current ad type, then starts the automatic login flow.
        Debug.Log("DATOS DE USUARIO ACTUALIZADOS");
        GC.GUI_ADDS_Script.CurrentAddType = GUI_ADDS.AddType.undefined;
        ProcedAutoLogin();        
    }

    /// <summary>
    /// Opens the login page, fills the user field with the string returned by
    /// GUI_CURSOR.LastClick.Ⴍ, clears the password, and starts LOADER_ST.PressEnter as if the
    /// player had pressed enter.
    /// </summary>
    public void ProcedAutoLogin() {

        Login_TASK = ALL.Login_TASK.LOGIN;

        // vaciamos en los datos del formulario
        LOG_tempUser = GUI_CURSOR.LastClick.Ⴍ(226833691, 2);
        LOG_tempPass = string.Empty;

        Debug.Log(ALL.GV.USER.Language);

        StartCoroutine(LOADER_ST.PressEnter()); // pressing ENTER
    }

    // 20-7-2012 CheckingCredentials!!
    public void Show_CheckingCredentials(Rect WindowRect) {
        
        // dibujamos el logo mientras el recurso se carga
        GUI.DrawTexture(new Rect(WindowRect.width / 2f - 192, WindowRect.height / 2f - 96f, 384, 192), TX_Logo);
        
        // The spinner and the loader's CheckStep text show progress while the credentials are
        // checked.
        GC.CreateTimer(new Rect(WindowRect.width / 2f - 10, WindowRect.height - 40, 20, 20));

	    GUI.Label(new Rect(10,WindowRect.height -30, WindowRect.width - 20, 20), LOADER_ST.CheckStep, WELCOME_Script.Ⴄ(597901939, 8));
    }

    // 22-7-2012 pagina de inicio: con botones
    public void Show_Login(Rect WindowRect) { 

        // A running vertical offset that each open section adds to. For example, with the demo
        // section open, Hpos goes 0 → 20 → 140, and then 170 before the login header, which is
        // drawn at y 190.
        int Hpos = 0;
        string tempPass;

        // hack to guaranty the invisibility of the window events
        GUI.TextField(new Rect(-100, -100, 0, 0), string.Empty);
        GUI.TextField(new Rect(-100, -100, 0, 0), string.Empty);
        GUI.TextField(new Rect(-100, -100, 0, 0), string.Empty);
        GUI.TextField(new Rect(-100, -100, 0, 0), string.Empty);
        GUI.TextField(new Rect(-100, -100, 0, 0), string.Empty);
        GUI.TextField(new Rect(-100, -100, 0, 0), string.Empty);

        #region "BOTON DEMO"
        // The demo header appears only when a user is stored. Otherwise a back arrow leads to the
        // main menu, unless Disable_LoginBackButton hides it.
        if (GV.USER.CREDS.GetUser() != string.Empty) {
            if (GUI.Button(new Rect(10f, Hpos + 20f, WindowRect.width - 20f, 30f), ALL.GV.TRANS.ATArr[102].val, CameraProjecter_Script.Ⴅ(875872774, 6))) {
                SHOW_DEMO_Module = !SHOW_DEMO_Module;
                if (SHOW_DEMO_Module) {
                    SHOW_LOGIN_Module = false;
                    SHOW_REG_Module = false;
                    LOG_tempPass = string.Empty;
                }
            }
        } else if (!Disable_LoginBackButton) {
            if (GUI.Button(new Rect(10, 10, 32, 32), GC.GG.gui_prev)) {
                // Clears the bar's extension interface when returning to the main menu.
                GC.SetCurrentStep(ALL.GUI_lib.GUIStep.MAINMENU);
                GC.GUI_BAR_Script.Set_ExtensionInterface(null);
            }
        }

        if (SHOW_DEMO_Module) {
            GUI.Label(new Rect(10, Hpos + 50, 90, 20), ALL.GV.TRANS.ATArr[106].val);
            // The field is passed the same returned string on every pass, so typing does not last,
            // but whatever the field returns is written to LOG_tempUser.
            LOG_tempUser = GUI.TextField(new Rect(100, Hpos + 50, WindowRect.width - 110, 20), GUI_CURSOR.LastClick.Ⴍ(226833681, 8), 500);
            GUI.Label(new Rect(10, Hpos + 80, WindowRect.width - 20, 40), ALL.GV.TRANS.ATArr[105].val, PayPalExpressCheckOut.Ⴅ(155857989, 0));
            // Adds 20 before MakeEnterButtons and 120 after it, so the enter button sits under the
            // demo fields and the login header sits below that.
            Hpos += 20; MakeEnterButtons(Hpos, WindowRect); Hpos += 120; // 13-7-2013 we adjust the enters alignement
        }
        #endregion
        #region "BOTON LOGIN"
        Hpos += 30;
        // Opening the login section clears both fields and closes the demo and register sections.
        if (GUI.Button(new Rect(10f, Hpos + 20f, WindowRect.width - 20f, 30f), ALL.GV.TRANS.ATArr[103].val, CameraProjecter_Script.Ⴅ(875872771, 3))) {
            this.SHOW_LOGIN_Module = !this.SHOW_LOGIN_Module;
            if (this.SHOW_LOGIN_Module) {
                LOG_tempUser = string.Empty;
                LOG_tempPass = string.Empty;
                this.SHOW_DEMO_Module = false;
                this.SHOW_REG_Module = false;
            }
        }
        if (this.SHOW_LOGIN_Module) {
            GUI.Label(new Rect(10, Hpos + 50, 90, 20), ALL.GV.TRANS.ATArr[106].val); // "Nombre de usuario (ID de estudiante):"
            // Accepts up to 500 characters.
            LOG_tempUser = GUI.TextField(new Rect(100, Hpos + 50, WindowRect.width - 110, 20), LOG_tempUser, 500);

            // los usuarios especiales no necesitan contraseña
            if (LOG_tempUser != GUI_CURSOR.LastClick.Ⴍ(226833699, 7) &&
                LOG_tempUser != GUI_CURSOR.LastClick.Ⴍ(226832417, 5) &&
                LOG_tempUser != WELCOME_Script.Ⴄ(597901967, 3) &&
                LOG_tempUser != AbstractObject.Ⴓ(153643418, 8) &&
                LOG_tempUser != TEST_Script.Ⴗ(474965241, 5) &&
                LOG_tempUser != GUI_CURSOR.Ⴓ(1717594396, 0) &&
                LOG_tempUser != CameraProjecter_Script.Ⴅ(875873803, 7) &&
                LOG_tempUser != GUI_CURSOR.Ⴓ(1717595780, 4) &&
                LOG_tempUser != OrientarPlano.Ⴃ(773425872, 0) &&
                LOG_tempUser != GUI_CURSOR.LastClick.Ⴍ(226833689, 0)) {
                // When LOG_tempUser matches any of the ten fixed names above, the password row is
                // hidden and LOG_tempPass keeps its previous value.
                GUI.Label(new Rect(10, Hpos + 80, 90, 20), ALL.GV.TRANS.ATArr[107].val);
                // The mask character is the first character of the string returned by
                // WELCOME_Script.Ⴄ. Input is capped at 50 characters.
                LOG_tempPass = GUI.PasswordField(new Rect(100, Hpos + 80, WindowRect.width - 110, 20), LOG_tempPass, WELCOME_Script.Ⴄ(597901956, 3)[0], 50);
            }

            // Draws the enter button at Hpos+115, to the right of the password row.
            MakeEnterButtons(Hpos, WindowRect);

            // Opens the forgotten-password page or the change-password page. Both pages bring the
            // player back here with their back button.
            if (GUI.Button(new Rect(WindowRect.width - 210, Hpos + 160, 200, 20), ALL.GV.TRANS.ATArr[108].val, PayPalExpressCheckOut.Ⴅ(155857997, 8))) {
                Login_TASK = ALL.Login_TASK.FORGOTPASS;
            }
            if (GUI.Button(new Rect(WindowRect.width - 210, Hpos + 180, 200, 20), ALL.GV.TRANS.ATArr[109].val, PayPalExpressCheckOut.Ⴅ(155857989, 0))) {
                Login_TASK = ALL.Login_TASK.CHANGEPASS;
            }
            // Makes room for the two fields and the two link buttons, so the register header is
            // drawn below them.
            Hpos += 200;
        }
        #endregion
        #region "BOTON REGISTRO"
        // The register section exists only when the global show_RegisterForm flag is set.
        if (ALL.GV.GUIs.show_RegisterForm) {
            if (GUI.Button(new Rect(10f, Hpos + 50f, WindowRect.width - 20f, 30f), ALL.GV.TRANS.ATArr[104].val, CameraProjecter_Script.Ⴅ(875872776, 8))) {
                this.SHOW_REG_Module = !this.SHOW_REG_Module;
                if (this.SHOW_REG_Module) {
                    this.SHOW_DEMO_Module = false;
                    this.SHOW_LOGIN_Module = false;
                }
            }
            if (this.SHOW_REG_Module) { // 22-5-2013 appear when this-button is pressed
                tempPass = string.Empty;
                tempPass = GUI.TextField(new Rect(2000, Hpos + 90, WindowRect.width - 210, 20), tempPass);
                GUI.Label(new Rect(10, Hpos + 90, 190, 20), ALL.GV.TRANS.ATArr[106].val); // "Nombre de usuario"
                // The user name is copied into LOG_tempUser on every pass, so the enter-button
                // check and the login that follows see the name being registered.
                REG_userID = GUI.TextField(new Rect(200, Hpos + 90, WindowRect.width - 210, 20), REG_userID); // REG_userID
                LOG_tempUser = REG_userID;
                GUI.Label(new Rect(10, Hpos + 120, 190, 20), ALL.GV.TRANS.ATArr[110].val); // "Dirección de e-mail"
                REG_email = GUI.TextField(new Rect(200, Hpos + 120, WindowRect.width - 210, 20), REG_email); // REG_email
                GUI.Label(new Rect(10, Hpos + 150, 190, 20), ALL.GV.TRANS.ATArr[107].val); // "Crear una contraseña"
                GUI.Label(new Rect(10, Hpos + 170, 190, 20), ALL.GV.TRANS.ATArr[111].val); // "Repetir contraseña"
                // The registration password fields accept 16 characters, while the change-password
                // fields accept 50.
                REG_p1 = GUI.PasswordField(new Rect(200, Hpos + 150, WindowRect.width - 210, 20), REG_p1, WELCOME_Script.Ⴄ(597901955, 4)[0], 16);
                REG_p2 = GUI.PasswordField(new Rect(200, Hpos + 170, WindowRect.width - 210, 20), REG_p2, WELCOME_Script.Ⴄ(597901958, 1)[0], 16);

                #region "SEND REGNEW USER"
                if (GUI.Button(new Rect(WindowRect.width - 300, Hpos + 200, 290, 40), ALL.GV.TRANS.ATArr[112].val + " " + REG_email)) {
                    // Register_Name checks the input before anything is sent, so bad input only
                    // produces a message.
                    StartCoroutine(Register_Name(REG_userID, REG_p1, REG_p2, REG_email));
                }
                #endregion
            }
        }
        #endregion
    }

    #region "CHANGE PASSWORD WINDOW"
    // 25-11-2013 wait for change pasword
    public void Show_ForgotPASSWORD(Rect WindowRect) {
        GUI.Button(new Rect(10, 50, WindowRect.width - 20, 30), ALL.GV.TRANS.ATArr[113].val, CameraProjecter_Script.Ⴅ(875872770, 2));
        GUI.Label(new Rect(10, 80, WindowRect.width - 20, 40), ALL.GV.TRANS.ATArr[114].val);
        GUI.Label(new Rect(10, 140, 190, 20), ALL.GV.TRANS.ATArr[115].val);
        REG_userID = GUI.TextField(new Rect(200, 140, WindowRect.width - 210, 20), REG_userID);
        // Mirrors the typed user into LOG_tempUser, as the register section does.
        LOG_tempUser = REG_userID;
        GUI.Label(new Rect(10, 160, 190, 20), ALL.GV.TRANS.ATArr[116].val);
        REG_email = GUI.TextField(new Rect(200, 160, WindowRect.width - 210, 20), REG_email);
        if (GUI.Button(new Rect(WindowRect.width - 300, 200, 290, 40), ALL.GV.TRANS.ATArr[117].val)) {
            // The coroutine reads REG_userID and REG_email from the fields when it starts, not
            // from arguments.
            StartCoroutine(Solicitar_CREDENTIALS());
        }
        MakeReturnButton(WindowRect);
    }

    /// <summary>
    /// Asks for a password reset by user name, or by e-mail when the user name is empty. It waits
    /// for the task item to become ready, then shows an error or a confirmation and returns to the
    /// login page.
    /// </summary>
    public IEnumerator Solicitar_CREDENTIALS() { // Credentials_CODE

        bool requested = false;
        string[] data_sent;

        // The task name is a returned string with ALL.GV.TASKS.MultiTASKS_index appended to it.
        ALL.TASK_lib.MultiTASK TaskManager = AbstractObject.ႥႤ(new ALL.TASK_lib.MultiTASK(OrientarPlano.Ⴃ(773425417, 3) + ALL.GV.TASKS.MultiTASKS_index, 1), 161, 172); // 2-10-2013 creamos la secuencia para identificar la solicitud
        ALL.TASK_lib.TASK_ITEM item = TaskManager.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(OrientarPlano.Ⴃ(773426422, 7))); // añadimos tas item manager

        // The user name takes priority; the e-mail is used only when the user name is empty.
        if (REG_userID != string.Empty) { // recuperamos por nombre de usuario
            Debug.Log(REG_userID);
            data_sent = new string[] { REG_userID };
            SPEED_Counter.Ⴅ(item, ALL.ENLACER_lib.ATLAS_Instruction.FORGOTPASS_BY_USER, data_sent, 84, 24);
            requested = true;
        } else if (REG_email != string.Empty) { // recuperamos por e-mail
            data_sent = new string[] { REG_email };
            SPEED_Counter.Ⴅ(item, ALL.ENLACER_lib.ATLAS_Instruction.FORGOTPASS_BY_EMAIL, data_sent, 621, 545);
            requested = true;
        }

        // If both fields are empty, nothing is passed on and the item is marked ready at once, so
        // the result branch below runs with no reply.
        if (!requested) item.Set_ITEM_Ready();

        // Checks the item once per frame until it reports ready.
        while (!item.ready)
        {
            yield return new WaitForEndOfFrame();
        }

        // On error, a message appears only when server_msg equals one of the two compared strings.
        // Any other error shows nothing.
        if (item.error) {
            if (item.server_msg == WELCOME_Script.Ⴄ(597902120, 8)) GC.ErrorMSG(MouseOrbit.Ⴗ(1197316838, 7), AbstractObject.Ⴓ(153643009, 0), string.Empty);
            if (item.server_msg == PayPalExpressCheckOut.Ⴅ(155858298, 3)) GC.ErrorMSG(MouseOrbit.Ⴗ(1197316839, 6), AbstractObject.Ⴀ(440420935, 6), string.Empty);
        } else {
            GC.ErrorMSG(TEST_Script.Ⴗ(474965462, 8), PayPalExpressCheckOut.Ⴅ(155858280, 1), string.Empty);
            // Written through the controller's reference to the login script, which switches the
            // page back to the login form.
            GC.GUI_LOGIN_Script.Login_TASK = ALL.Login_TASK.LOGIN;
        }
    }
    public void Show_ChangePASSWORD(Rect WindowRect) {

        GUI.Label(new Rect(10, 50, WindowRect.width - 20, 30), ALL.GV.TRANS.ATArr[118].val, CameraProjecter_Script.Ⴅ(875872770, 2));

        // hack to guaranty the invisibility of the window events
        GUI.TextField(new Rect(0, -200, 0, 0), string.Empty);
        GUI.TextField(new Rect(0, -200, 0, 0), string.Empty);
        GUI.TextField(new Rect(0, -200, 0, 0), string.Empty);

        GUI.Label(new Rect(10, 100, 190, 20), ALL.GV.TRANS.ATArr[120].val);
        ChPw_user = GUI.TextField(new Rect(200, 100, WindowRect.width - 210, 20), ChPw_user);

        GUI.Label(new Rect(10, 140, 190, 20), ALL.GV.TRANS.ATArr[121].val);
        ChPw_lastpw = GUI.PasswordField(new Rect(200, 140, WindowRect.width - 210, 20), ChPw_lastpw, WELCOME_Script.Ⴄ(597901967, 8)[0], 50);

        GUI.Label(new Rect(10, 180, 190, 20), ALL.GV.TRANS.ATArr[122].val);
        ChPw_newpw1 = GUI.PasswordField(new Rect(200, 180, WindowRect.width - 210, 20), ChPw_newpw1, WELCOME_Script.Ⴄ(597901959, 0)[0], 50);

        GUI.Label(new Rect(10, 200, 190, 20), ALL.GV.TRANS.ATArr[123].val);
        ChPw_newpw2 = GUI.PasswordField(new Rect(200, 200, WindowRect.width - 210, 20), ChPw_newpw2, WELCOME_Script.Ⴄ(597901953, 6)[0], 50);

        if (GUI.Button(new Rect(WindowRect.width - 300, 250, 290, 40), ALL.GV.TRANS.ATArr[124].val)) {
            // The checks run in this order: length, allowed characters, both entries identical.
            // Only the first failure is reported, and the request starts only when all three pass.
            if (!ALL.GUI_lib.LOGIN.Check_Password_Length(ChPw_newpw1)) GC.ErrorMSG(PayPalExpressCheckOut.Ⴅ(155857705, 8), "Password should have a minimum of four digits", string.Empty);

            else if (!ALL.GUI_lib.LOGIN.Check_Password_AvailableChars(ChPw_newpw1)) GC.ErrorMSG(PayPalExpressCheckOut.Ⴅ(155857703, 6), OrientarPlano.Ⴃ(773427186, 6), string.Empty);

            else if (!ALL.GUI_lib.LOGIN.Check_Password_IDENTICAL(ChPw_newpw1, ChPw_newpw2)) GC.ErrorMSG(PayPalExpressCheckOut.Ⴅ(155857696, 1), "Password should be typed exactly twice (Need to be the same)", string.Empty);

            else StartCoroutine(Solicitar_CHANGEPASSWORD());
        }
        MakeReturnButton(WindowRect);
    }

    /// <summary>
    /// Sends the user, the old password and the new password, then reports the result. On success
    /// it returns to the login page.
    /// </summary>
    public IEnumerator Solicitar_CHANGEPASSWORD() {

        ALL.TASK_lib.MultiTASK TaskManager = AbstractObject.ႥႤ(new ALL.TASK_lib.MultiTASK(OrientarPlano.Ⴃ(773425813, 8) + ALL.GV.TASKS.MultiTASKS_index, 1), 438, 443); // 2-10-2013 creamos la secuencia para identificar la solicitud
        ALL.TASK_lib.TASK_ITEM item = TaskManager.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(OrientarPlano.Ⴃ(773426419, 2))); // añadimos tas item manager

        // The order the receiver gets: user, old password, new password.
        string[] user_and_lastpw = { ChPw_user, ChPw_lastpw, ChPw_newpw1 };

        SPEED_Counter.Ⴅ(item, ALL.ENLACER_lib.ATLAS_Instruction.CHANGE_PASSWORD, user_and_lastpw, 124, 48);

        while (!item.ready) {
            yield return new WaitForEndOfFrame();
        }

        if (item.error) {
            GC.ErrorMSG(TEST_Script.Ⴗ(474965366, 0), PayPalExpressCheckOut.Ⴅ(155858374, 2), OrientarPlano.Ⴃ(773427002, 5));
        } else {
            GC.ErrorMSG(AbstractObject.Ⴀ(440421203, 7), GUI_CURSOR.Ⴓ(1717594454, 6), string.Empty);
            GC.GUI_LOGIN_Script.Login_TASK = ALL.Login_TASK.LOGIN;
            // Only LOG_tempPass is cleared. The ChPw_* fields keep what was typed.
            this.LOG_tempPass = string.Empty;
        }
    }

    #endregion
    #region "FUNCIONES PARA EL FORMULARYO DE COLOCACION DE ENTER"
    /// <summary>
    /// Returns to the login page when the back arrow is clicked, or when Escape is released while
    /// ListenESC is set. Either way ListenESC is cleared.
    /// </summary>
    public void MakeReturnButton(Rect WindowRect) {
        if (GUI.Button(new Rect(10, 10, 32, 32), GC.GG.gui_prev, GC.TransparentBut)) { // pulse back button
            GC.GUI_KEYBOARD_Script.ListenESC = false;
            Login_TASK = ALL.Login_TASK.LOGIN;
        } else if (Input.GetKeyUp(KeyCode.Escape)) {
            if (GC.GUI_KEYBOARD_Script.ListenESC) {
                GC.GUI_KEYBOARD_Script.ListenESC = false;
                Login_TASK = ALL.Login_TASK.LOGIN;
            }
        }
    }
    // NUEVA VENTANA PARA GESTIONAR DE UNA MANERA MAS AUTOMATIZADA EL TEMA DE LA TECLA ENTER
    public void MakeEnterButtons(int Hoffset, Rect WindowRect) {
        string title;
        title = string.Empty;
        // Shows the enter button only while ENTER_PRESSED is false and the user field is empty or
        // matches the stored user.
        if (!ENTER_PRESSED) {
            if (LOG_tempUser == GV.USER.CREDS.GetUser() || LOG_tempUser == string.Empty) {
                // title is filled but not drawn anywhere in this method.
                title = TRANS_access;

                // 31-10-2012 YA ENTERING (si el log esta vacio pulsa enter)
                if (GUI.Button(new Rect(WindowRect.width - 32 - 10, Hoffset + 115, 32, 32), GC.GG.gui_next)) StartCoroutine(LOADER_ST.PressEnter());
            }
        }
    }
    #endregion
    #region "LOGIN PAGE (23-5-2013 La bonita form que se abre desde registro-desactivado)"
    /// <summary>
    /// Shows the account being activated and a field for the activation code, with buttons to
    /// resend the code, verify it, or go back.
    /// </summary>
    public void Show_ActivateUSER(Rect WindowRect) {
        GUI.Label(new Rect(10, 20, WindowRect.width - 20, 30), ALL.GV.TRANS.ATArr[125].val, CameraProjecter_Script.Ⴅ(875872769, 1)); // NEW ACCOUNT!
        GUI.Label(new Rect(10, 50, WindowRect.width - 20, 100), ALL.GV.TRANS.ATArr[126].val);
        GUI.Label(new Rect(10, 150, 190, 20), ALL.GV.TRANS.ATArr[127].val); // ID de estudiante
        GUI.Label(new Rect(200, 150, WindowRect.width - 210, 20), REG_userID, CameraProjecter_Script.Ⴅ(875873796, 4));
        GUI.Label(new Rect(10, 180, 190, 20), ALL.GV.TRANS.ATArr[128].val); // Activacion Code
        REG_ACT_code = GUI.TextField(new Rect(200, 180, WindowRect.width - 210, 20), REG_ACT_code, 500);

        #region "REENVIAR Y VERIFICAR"

        // After one press the resend button hides while email_sended_again stays true.
        // emails_sended also caps the number of sends at three.
        if (!email_sended_again && emails_sended < 3) {
            if (GUI.Button(new Rect(10, 230, 190, 40), ALL.GV.TRANS.ATArr[129].val)) {
                StartCoroutine(Register_SEND_ActivationCode_Again(REG_userID, string.Empty, string.Empty, REG_email));
                email_sended_again = true;
                emails_sended++;
            }
        }
        #endregion

        #region "ACTIVAR"

        // Sends the user, e-mail and typed code. A success returns to the login page.
        if (GUI.Button(new Rect(WindowRect.width - 200, 230, 190, 40), ALL.GV.TRANS.ATArr[130].val)) { // 'Click here to verify'                    
            StartCoroutine(RegisterACTIVATE_ACTIVATIONCODE(REG_userID, string.Empty, string.Empty, REG_email, REG_ACT_code));
        }
        #endregion
        MakeReturnButton(WindowRect);
    }
    #endregion
    #region "ENVIAR USUARIO Y PASS PARA REGISTRAR UNA NUEVA CUENTA"
    /// <summary>
    /// Sends a new activation code request. Only the user and e-mail are put into the data, and a
    /// success keeps the player on the activation page.
    /// </summary>
    public IEnumerator Register_SEND_ActivationCode_Again(string RegInf_user, string RegInf_pass1, string RegInf_pass2, string RegInf_email) { // 13-7-2013 REVISADO 

        Debug.Log("<--ENVIANDO SOLICITUD DE ACTIVATIONCODE-->" + RegInf_email);

        ALL.TASK_lib.MultiTASK TaskManager = AbstractObject.ႥႤ(new ALL.TASK_lib.MultiTASK(AbstractObject.Ⴓ(153643321, 6) + ALL.GV.TASKS.MultiTASKS_index, 1), 678, 683); // 2-10-2013 creamos la secuencia para identificar la solicitud de Reg
        ALL.TASK_lib.TASK_ITEM item = TaskManager.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(OrientarPlano.Ⴃ(773426419, 2))); // añadimos tas item manager

        // Order of the data: user, then e-mail.
        string[] data_sent = new string[] { RegInf_user, RegInf_email };

        // añadimos el item a la gestion de creditos y le decimos que tarea es
        SPEED_Counter.Ⴅ(item, ALL.ENLACER_lib.ATLAS_Instruction.RESEND_ACTIVATIONCODE, data_sent, 923, 983);

        // procedimos a la llamada asincrona hasta que el proceso se complete
        while (!item.ready) {
            // Waits one frame at a time until the task item is ready.
            yield return new WaitForEndOfFrame();
        }

        // un vez la respuesta ha llegado procedemos a asociar los datos recibidos a las variables del programa
        if (!item.error) {
            // Stays on, or returns to, the activation page so the player can enter the new code.
            GC.GUI_LOGIN_Script.Login_TASK = ALL.Login_TASK.ACTIVATEUSER;
        } else {
            GC.ErrorMSG(OrientarPlano.Ⴃ(773425855, 7), AbstractObject.Ⴓ(153643295, 5), string.Empty);
        }
    }
    #endregion
    #region "ENVIAR DATOS PARA ACTIVAR O NO UNA CUENTA"
    /// <summary>
    /// Sends the user, e-mail and activation code. On success it opens the login page and shows a
    /// message, and on failure it shows an error.
    /// </summary>
    public IEnumerator RegisterACTIVATE_ACTIVATIONCODE(string RegInf_user, string RegInf_pass1, string RegInf_pass2, string RegInf_email, string REG_ACT_code) { //  REVISADO 13-7-2013 

        ALL.TASK_lib.MultiTASK TaskManager = AbstractObject.ႥႤ(new ALL.TASK_lib.MultiTASK(TEST_Script.Ⴗ(474965250, 4) + ALL.GV.TASKS.MultiTASKS_index, 1), 96, 109); // 2-10-2013 creamos la secuencia para identificar la solicitud de Reg
        ALL.TASK_lib.TASK_ITEM item = TaskManager.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(OrientarPlano.Ⴃ(773426421, 4))); // añadimos tas item manager

        // The order the receiver gets: user, e-mail, code.
        string[] data_sent = new string[] { RegInf_user, RegInf_email, REG_ACT_code };

        // añadimos el item a la gestion de creditos y le decimos que tarea es
        SPEED_Counter.Ⴅ(item, ALL.ENLACER_lib.ATLAS_Instruction.ACTIVATE_USER, data_sent, 20, 88);

        // procedimos a la llamada asincrona hasta que el proceso se complete
        while (!item.ready) {
            yield return new WaitForEndOfFrame();
        }

        Debug.Log(item.server_msg);

        // un vez la respuesta ha llegado procedemos a asociar los datos recibidos a las variables del programa
        if (!item.error) {
            // The page is set before the message, so the message appears over the login page.
            Login_TASK = ALL.Login_TASK.LOGIN;
            GC.ErrorMSG(PayPalExpressCheckOut.Ⴅ(155858359, 7), TEST_Script.Ⴗ(474965291, 3), string.Empty);
        } else {
            GC.ErrorMSG(GUI_CURSOR.Ⴓ(1717594436, 4), AbstractObject.Ⴀ(440421189, 1), string.Empty);            
        }
    }


    #endregion
    #region "ENVIAR NOMBRE Y CONTRASEÑA PARA REGISTRAR UNA CUENTA DE E.S. "
    /// <summary>
    /// Checks the registration data locally, then sends it. On success it fills the login fields
    /// and opens the activation page.
    /// </summary>
    public IEnumerator Register_Name(string RegInf_user, string RegInf_pass1, string RegInf_pass2, string RegInf_email) { // 13-7-2013 REVISADO 

        Debug.Log("<--ENVIANDO SOLICITUD DE REGISTRO-->" + RegInf_email);

        // 12-9-2013 debe decirle al usuario que no puede escribir strange caracteres y que lo debe de hacer igual
        if (!ALL.GUI_lib.LOGIN.CheckRegisterData(RegInf_user, RegInf_pass1, RegInf_pass2, RegInf_email)) {
            // The checks run in order: name length, password length, name characters, password
            // characters, passwords identical, e-mail. Only the first failure is reported. If the
            // combined check fails but none of these six does, the coroutine ends with no message.
            if (!ALL.GUI_lib.LOGIN.Check_Name_Length(RegInf_user)) GC.ErrorMSG(MouseOrbit.Ⴗ(1197317281, 2), WELCOME_Script.Ⴄ(597902764, 5), string.Empty);
            else if (!ALL.GUI_lib.LOGIN.Check_Password_Length(RegInf_pass1)) GC.ErrorMSG(PayPalExpressCheckOut.Ⴅ(155857702, 7), TEST_Script.Ⴗ(474964990, 7), string.Empty);
            else if (!ALL.GUI_lib.LOGIN.Check_Name_AvailableChars(RegInf_user)) GC.ErrorMSG(MouseOrbit.Ⴗ(1197317287, 4), CameraProjecter_Script.Ⴅ(875872487, 8), string.Empty);
            else if (!ALL.GUI_lib.LOGIN.Check_Password_AvailableChars(RegInf_pass1)) GC.ErrorMSG(PayPalExpressCheckOut.Ⴅ(155857696, 1), OrientarPlano.Ⴃ(773427188, 0), string.Empty);
            else if (!ALL.GUI_lib.LOGIN.Check_Password_IDENTICAL(RegInf_pass1, RegInf_pass2)) GC.ErrorMSG(PayPalExpressCheckOut.Ⴅ(155857698, 3), CameraProjecter_Script.Ⴅ(875872284, 3), string.Empty);
            else if (!ALL.GUI_lib.LOGIN.verifyEmail(RegInf_email)) GC.ErrorMSG(AbstractObject.Ⴓ(153644788, 7), OrientarPlano.Ⴃ(773426945, 5), string.Empty);
            // Ends the coroutine before any task item is created, so bad input never reaches the
            // request.
            yield break;
        }

        ALL.TASK_lib.MultiTASK TaskManager = AbstractObject.ႥႤ(new ALL.TASK_lib.MultiTASK(OrientarPlano.Ⴃ(773427152, 4) + ALL.GV.TASKS.MultiTASKS_index, 1), 418, 431); // 2-10-2013 creamos la secuencia para identificar la solicitud de Reg
        ALL.TASK_lib.TASK_ITEM item = TaskManager.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(OrientarPlano.Ⴃ(773426421, 4))); // añadimos tas item manager

        // The order the receiver gets: user, password, e-mail, and the language enum's name, for
        // example "English".
        string[] REG_FORM = new string[] { 
                            RegInf_user,
                            RegInf_pass1,
                            RegInf_email,
                            GV.USER.Language.ToString() // 7-4-2015 idioma
                        };

        // añadimos el item a la gestion de creditos y le decimos que tarea es
        SPEED_Counter.Ⴅ(item, ALL.ENLACER_lib.ATLAS_Instruction.REGISTER_USER, REG_FORM, 765, 689);

        // procedimos a la llamada asincrona hasta que el proceso se complete
        while (!item.ready) {
            yield return new WaitForEndOfFrame();
        }

        // un vez la respuesta ha llegado procedemos a asociar los datos recibidos a las variables del programa
        if (!item.error) {
            // Copies the new credentials into the login form and opens the login section, ready
            // for when the player comes back from activation.
            LOG_tempPass = RegInf_pass1; // llevamos la configuracion al login
            LOG_tempUser = RegInf_user;
            SHOW_REG_Module = false;
            SHOW_DEMO_Module = false;
            SHOW_LOGIN_Module = true;
            GC.GUI_LOGIN_Script.Login_TASK = ALL.Login_TASK.ACTIVATEUSER;
        } else {
            // Each of the three compared server_msg values shows its own error. Any other error
            // text shows nothing.
            if (item.server_msg == GUI_CURSOR.Ⴓ(1717596049, 5)) GC.ErrorMSG(GUI_CURSOR.LastClick.Ⴍ(226834118, 0), CameraProjecter_Script.Ⴅ(875872508, 3), string.Empty);
            if (item.server_msg == WELCOME_Script.Ⴄ(597902725, 5)) GC.ErrorMSG(OrientarPlano.Ⴃ(773427175, 3), AbstractObject.Ⴓ(153644677, 6), string.Empty);
            if (item.server_msg == PayPalExpressCheckOut.Ⴅ(155857729, 2)) GC.ErrorMSG(GUI_CURSOR.Ⴓ(1717596088, 4), AbstractObject.Ⴀ(440421885, 5), string.Empty);
        }
    }


    #endregion
    #endregion

    internal static string Ⴃ(string text, string oldValue, string newValue, int key1, int key2) {
        // Returns text with every oldValue replaced by newValue; key1 and key2 do not change the
        // result.
        return text.Replace(oldValue, newValue);
    }

    internal static string Ⴅ(string a, float b, string c, int key1, int key2) {
        // Joins the three values into one string, with b turned into text by float formatting. For
        // example ("Loading ", 42f, " %") gives "Loading 42 %".
        return string.Concat(a, b, c);
    }
}
