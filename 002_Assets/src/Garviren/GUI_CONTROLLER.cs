/*
 * Central IMGUI controller for the scene. Awake caches the GUI component scripts on this
 * GameObject and several scene scripts, and registers the error callbacks with ALL.GV.ENLACER;
 * OnGUI relies on those references. Each OnGUI pass computes the camera frustum rectangle in
 * pixels, tracks which control holds focus, draws proximity shortcuts, labels and the timeline
 * indicator, then switches GUI.matrix to a virtual resolution for high-dpi screens before handing
 * off to the bar, cursor and tooltip scripts. LateUpdate advances the animated icon frames that
 * CreateTimer and CreateDownloader draw. ScrollDrag and DraggableScrollView give a DragHelper
 * inertial touch scrolling. Error requests all end in a coroutine that fills GUI_ERROR_Script
 * data, queues text tasks and waits for pending downloads.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using ALL;
using static ALL.GUI_lib;
using static ALL.PAGES_lib;
using static ALL.LABELS_lib;
using static ALL.AA_lib;
using static ALL.ENLACER_lib;
using System;
using static ALL.TASK_lib;
using static GV_packs;
using System.Collections.Generic;

public class GUI_CONTROLLER : MonoBehaviour
{
    /// <summary>
    /// XML text asset read by DeserializeTRANSPACK; when it is null that method does nothing.
    /// </summary>
    public TextAsset TransPack;
    /// <summary>
    /// Read through GetCurrentStep, which decides what OnGUI draws (frustum frame, labels, early
    /// exit for the list step); write it through SetCurrentStep so the bar refreshes its
    /// visibilities.
    /// </summary>
    public GUIStep Current_GUIStep;  //nos da el estado actual del GUI. Si entro a alguna muestra, edito alguna composicion, etc.

    #region Unfocus
    #region UNFOCUS GUI
    /// <summary>
    /// OnGUI consumes this flag on its next pass: it clears it, calls GUI.FocusWindow(100) and
    /// stores the hot and keyboard control ids of that moment in the two fields below.
    /// </summary>
    public bool unfocus;        //Esto indica si debemos desenfocar el cursor de texto.  Esto sucede cuando aprestamos ESCAPE en un buscador de texto 
    /// <summary>
    /// Baseline ids saved when unfocus fired; Unfocused and ScrollDrag treat a control equal to
    /// these as if nothing were focused.
    /// </summary>
    public int unfocus_hotcomp;               //Indico que control iba a quedar enfocado la ultima vez
    public int unfocus_hotkeyboard;               //Indico la posicion de control de texto que iba a quedar hotcontrol.
    /// <summary>
    /// Refreshed from GUIUtility on every OnGUI pass; ScrollDrag sets currentfocus_hotcomp to 0
    /// while the mouse step is a drag, swipe, scroll, fast move or pan.
    /// </summary>
    public int currentfocus_hotcomp;
    public int currentfocus_hotkeyboard;
    #endregion

    #region ESC

    public int LastESCKey;

    #endregion

    public ALL.GUI_lib.CustomGUIStep LastCUSTOM_GUIStep;
    #endregion

    #region Scripts
    /// <summary>
    /// Awake overwrites every one of these script references, by GetComponent on this GameObject or
    /// by GameObject.Find, so values set in the Inspector are replaced at startup.
    /// </summary>
    public Deserializador_Script Deserializador_Script;
    public GUI_TOOLS GUI_TOOLS_Script;
    public GUI_SHORTCUTS GUI_SHORTCUTS_Script;
    public GUI_INFORMACION GUI_INFORMACION_Script;
    public GUI_ATLAS GUI_ATLAS_Script;
    public GUI_BOOK GUI_BOOK_Script;
    public GUI_PERSONAL GUI_PERSONAL_Script;
    public GUI_TIMELINE GUI_TIMELINE_Script;
    public GUI_BAR GUI_BAR_Script;
    public GUI_EXTENSION GUI_EXTENSION_Script;
    public GUI_HOTCOMP GUI_HOTCOMP_Script;
    public GUI_ADDS GUI_ADDS_Script;
    public GUI_SOCIAL GUI_SOCIAL_Script;
    public GUI_TUTORIAL GUI_TUTORIAL_Script;
    public GUI_KEYBOARD GUI_KEYBOARD_Script;
    public GUI_CURSOR GUI_CURSOR_Script;
    public GUI_HISTOLOGY GUI_HISTOLOGY_Script;
    public GUI_PICKERCOLOR GUI_PICKERCOLOR_Script;
    public GUI_MODALWINDOW GUI_MODALWINDOW_Script;
    public GUI_LOGIN GUI_LOGIN_Script;
    public GUI_ERROR GUI_ERROR_Script;
    public GUI_TESTCREATOR GUI_TESTCREATOR_Script;
    public GUI_IMGCREATOR GUI_IMGCREATOR_Script;
    public GUI_TABLEVIEWER GUI_TABLEVIEWER_Script;
    public GUI_TOOLTIP GUI_TOOLTIP_Script;
    public GUI_FLASH GUI_FLASH_Script;
    public GUI_TRANSEDITOR GUI_TRANSEDITOR_Script;
    public GUI_SCREENSHOT GUI_SCREENSHOT_Script;

    public LOADER_Script LOADER_Script;

    /// <summary>
    /// Private scene scripts: the first four come from the main camera, the rest from named
    /// GameObjects found in Awake.
    /// </summary>
    private AccionActual AccionActual_Script;
    private MouseOrbit MouseOrbit_Script;
    private TEST_Script Test_Script;
    private ViewMODE_Script ViewMode_Script;
    private TRANSLATIONS_Script Translations_Script;
    private PAGES_Script Pages_Script;
    private LABELS_Script Labels_Script;
    private TEXTURES_Script Textures_Script;
    private TIMER_Script Timer_Script;
    #endregion

    #region Boleadores
    /// <summary>
    /// OnGUI copies this into GUI.enabled before drawing the shortcuts and bar, so false disables
    /// the controls drawn after that point.
    /// </summary>
    public bool GUILaoyoutEnabled = true;
    /// <summary>
    /// Gates GUI_BAR_Script.MakeGUI in OnGUI.
    /// </summary>
    public bool RenderGUI;
    /// <summary>
    /// Visibility flags shared with the other GUI scripts; in this class OnGUI reads GUI_LABELS,
    /// GUI_CURSOR_CUSTOMIZED and GUI_TOOLTIP, while the Check_ methods, SetAllGuiTextures and the
    /// test methods write others.
    /// </summary>
    public bool GUI_HEADER;
    public bool GUI_ZOOM;
    public bool GUI_STATER;
    public bool GUI_OPCIONES;
    public bool GUI_TIMER;
    public bool GUI_SPEED = false;
    public bool GUI_CART = false;
    public bool GUI_SOCIAL = false;
    public bool GUI_ANTICOPY = false;
    public bool GUI_ATLAS = false;
    public bool GUI_TIMELINE = false;
    public bool GUI_CENTRAL = false;
    public bool GUI_INFORMACION = false;
    public bool GUI_TOOLS = false;
    public bool GUI_SHORTCUTS = false;
    public bool GUI_LABELS = false;
    public bool GUI_CAMERATARGETCIRCLE = false;
    public bool GUI_WRONGANWERSINDICATOR = false;
    /// <summary>
    /// LateUpdate copies GUI_WRONGANWERSINDICATOR here each frame, so during the next frame it
    /// holds the previous frame's value.
    /// </summary>
    public bool GUI_LAST_WRONGANWERSINDICATOR = false;
    public bool GUI_CURSOR_CUSTOMIZED = false;
    public bool GUI_TOOLTIP = false;
    public bool GUI_HISTOLOGY = false;
    public bool GUI_PICKERCOLOR = false;
    public bool GUI_MODALWINDOW = false;
    public bool GUI_LOGIN = false;
    public bool GUI_ERROR = false;
    public bool GUI_TESTCREATOR = false;
    public bool GUI_IMGCREATOR = false;
    public bool GUI_TESTERRORMAKER = false;

    #endregion
    #region Mascaras de capas

    public LayerMask CullingMask_NOTHING;
    public LayerMask CullingMask_ESTRUCTURES_LABELS;
    public LayerMask CullingMask_GUI;
    public LayerMask CullingMask_ATLAS;
    public LayerMask CullingMask_Dissection;
    public LayerMask CullingMask_ESTRUCTURES_BG;

    #endregion

    public GUISkin Skin;
    public GUIGAL GG;

    public GUIStyle TransparentBut;
    public GUIStyle menuItem_Style;


    public GUIStyle DonateBut;
    public Texture2D DonateIcon;

    public Vector2 TestErrorMarker_Position;
    /// <summary>
    /// OnGUI shows the tooltip only for a non-empty message, and only while ToolTipCounter stays
    /// below max(5, length × 0.1) or the mouse is off the GUI; an 80-character message gives a
    /// limit of 8.
    /// </summary>
    public string ToolTipMsg = string.Empty;
    public float ToolTipCounter = 0;

    /// <summary>
    /// RefreshPoints counts OnGUI calls here and grows pointTimer_String; OpeningMSG appends that
    /// string to its text.
    /// </summary>
    public int pointTimer = 0;
    public string pointTimer_String = string.Empty;

    #region Sonidos
    /// <summary>
    /// sonido del boton
    /// </summary>
    public AudioClip sx_click;
    /// <summary>
    /// sonido del acierto
    /// </summary>
    public AudioClip sx_correct;
    /// <summary>
    /// sonido del fallo
    /// </summary>
    public AudioClip sx_wrong;
    #endregion

    public GUIStyle FrustumFrame;

    /// <summary>
    /// Frame arrays cycled by LateUpdate; each must hold at least one texture for CreateTimer and
    /// CreateDownloader to index.
    /// </summary>
    public Texture2D[] TimeIcon;
    public Texture2D[] DownloaderIcon;
    public Texture2D ConnectionLostIcon;
    public Texture2D ConnectionLostImage;
    /// <summary>
    /// Screen size recorded at the start of every LateUpdate, before the mouse-pressed early
    /// return.
    /// </summary>
    public Vector2 LAST_Screen = Vector2.zero;
    public float h = 100;                  // Desired height of Window.,

    /// <summary>
    /// Virtual height derived in OnGUI as ScreenWidthCorrected × Screen.height / Screen.width, so
    /// the aspect ratio is kept.
    /// </summary>
    public int ScreenHeightCorrected;    // use is for scaling the GUI

    /// <summary>
    /// Virtual width the GUI is laid out in; OnGUI sets it to Screen.width unless the high-dpi
    /// branch shrinks it.
    /// </summary>
    public int ScreenWidthCorrected = 600;        // use is for scaling the GUI

    /// <summary>
    /// Starts as Screen.dpi each OnGUI; the high-dpi loop recomputes it as virtual width divided by
    /// physical screen width in inches.
    /// </summary>
    public float DpiCorrected = 600;            // use is for scaling the GUI

    /// <summary>
    /// Divides the 120 dpi threshold in OnGUI: with GUIScale 2 the high-dpi branch starts at 60 dpi
    /// and the loop aims for 60.
    /// </summary>
    public float GUIScale = 1;     //base para escalar el estilo del GUI.
    public Texture2D GUIScaleIcon;

    /// <summary>
    /// Region to the right of the bar, in virtual units, recomputed each OnGUI.
    /// </summary>
    public Rect MainArea = new Rect(0, 0, 0, 0);

    /// <summary>
    /// Ratios of virtual to real size (e.g. 720 / 1280 = 0.5625); CorrectRectangle, ScrollDrag,
    /// GenerateScreenFrustrum and the shortcut sizing use them to move between pixels and virtual
    /// units.
    /// </summary>
    public float ScreenWidthRel = 1;
    public float ScreenHeightRel = 1;
    public float DpiRel = 1;        // Grabamos estos datos que nos dicen como corregir el tamaño del cursor y demas

    /// <summary>
    /// OriginalMatrix is captured each OnGUI before scaling and restored at the end of OnGUI;
    /// CorrectedMatrix stretches virtual units to real pixels.
    /// </summary>
    public Matrix4x4 OriginalMatrix;
    public Matrix4x4 CorrectedMatrix;
    public Vector2 SVV = Vector2.zero;

    /// <summary>
    /// Bar width in pixels (plus a full-height extension panel), set by GenerateScreenFrustrum.
    /// </summary>
    public float anchoBarra = 0;

    public int FramesWithoutClick = 0;

    public Rect AndroidJoystick_Rect;
    public Vector2 AndroidJoystick_PIVOT = Vector2.zero;

    public float OM_LastFrame = 0;
    public float OM_TimeVisible = 0;


    public Texture2D ServerState_Con1;
    public Texture2D ServerState_Con2;
    public Texture2D ServerState_Con3;
    public Texture2D ServerState_Undefined;
    public Texture2D ServerState_Error;

    /// <summary>
    /// Current indices into TimeIcon and DownloaderIcon, advanced by LateUpdate.
    /// </summary>
    private int TimeIcon_Frame;
    private int DownloaderIcon_Frame;
    /// <summary>
    /// Guard so TransparentBut is built only on the first OnGUI pass.
    /// </summary>
    private bool TransparentBut_Created;
    /// <summary>
    /// Last vertical scroll offset written by DraggableScrollView.
    /// </summary>
    private float ScrollView_LastY;


    /// <summary>
    /// EventArgs that carries a mouse position to event handlers.
    /// </summary>
    public class argumentosGTB : EventArgs
    {
        public Vector2 MousePos;
        public argumentosGTB(Vector2 MousePos)
        {
            this.MousePos = MousePos;
        }
    }

    /// <summary>
    /// DraggableScrollView assigns DH.FxH to this field and invokes it inside the scroll view, so
    /// each call replaces the handler instead of adding one.
    /// </summary>
    public event ALL.FxHandler DraggableFxH; //este evento me avisa que deje de tocar el OnGUI par apoder crear la scrolleable... ej el drag de la timeline

    /// <summary>
    /// For each child of the node the first selector picks, reads an integer id and rebuilds
    /// ALL.GV.TRANS.ATArr[id] with Spanish and English texts, then lets
    /// ALL.TRANS_lib.GetFinalTranslation produce val. Ids must lie within ATArr's bounds, a
    /// non-numeric id makes int.Parse throw, and a repeated id overwrites the earlier entry.
    /// </summary>
    public void DeserializeTRANSPACK()
    {
        if (TransPack != null)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(TransPack.text);


            // The same container node is selected again inside the loop, so its child count here
            // bounds the index n.
            int total_trans = xmlDoc.DocumentElement.SelectSingleNode(AbstractObject.Ⴀ(440422223, 5)).ChildNodes.Count;

            for (int n = 0; n < total_trans; n++)
            {
                XmlNode transNode = xmlDoc.DocumentElement.SelectSingleNode(AbstractObject.Ⴀ(440422223, 5)).ChildNodes[n];
                // int.Parse throws a FormatException when the id node's text is not an integer.
                int transId = int.Parse(transNode.SelectSingleNode(MouseOrbit.Ⴗ(1197317900, 5)).InnerText);

                #region Creamos la traduccion
                // A new ATLAS_Translation replaces any earlier one at this index; its constructor
                // gets a prefix string with the id appended.
                ALL.GV.TRANS.ATArr[transId]
                    = new ALL.TRANS_lib.ATLAS_Translation(GUI_CURSOR.LastClick.Ⴍ(226833460, 2) + transId);
                #endregion
                #region Determinamos el string
                //definirmos el texto traducido 
                ALL.GV.TRANS.ATArr[transId].val
                    = IeBLENDER_Script.Ⴗ(ALL.GV.TRANS.ATArr[transId], 475, 477);

                // The Spanish and English texts come from two child nodes of transNode;
                // SelectSingleNode returns null when a node is missing, and reading InnerText then
                // throws.
                ALL.GV.TRANS.ATArr[transId].trans_ES
                    = transNode.SelectSingleNode(TEST_Script.Ⴗ(474964200, 3)).InnerText;

                ALL.GV.TRANS.ATArr[transId].trans_EN
                    = transNode.SelectSingleNode(OrientarPlano.Ⴃ(773426493, 0)).InnerText;


                // val is passed by ref and also receives the return value, so whatever the call
                // leaves in val is overwritten by its result.
                ALL.GV.TRANS.ATArr[transId].val
                    = ALL.TRANS_lib.GetFinalTranslation(ALL.GV.TRANS.ATArr[transId],
                            ref ALL.GV.TRANS.ATArr[transId].val);
                #endregion
            }
        }
    }

    /// <summary>
    /// este metodo devuelve el uGUIStep del uGUI actual
    /// </summary>
    /// <returns></returns>
    public GUIStep GetCurrentStep()
    {
        return Current_GUIStep;
    }

    /// <summary>
    /// este metodo me asigna el uGUIStep del uGUI
    /// </summary>
    /// <returns></returns>
    public void SetCurrentStep(GUIStep newGS)
    {
        // The step is stored before CheckVisibilities runs, so the bar reads the new step.
        Current_GUIStep = newGS;

        GUI_BAR_Script.CheckVisibilities();
        return;
    }

    /// <summary>
    /// Runs once per OnGUI call, and Unity calls OnGUI several times per frame (layout, repaint,
    /// input), so the count advances per GUI event, not per frame.
    /// </summary>
    void RefreshPoints()
    {
        pointTimer++;

        // On the 11th call with the mouse up, the counter returns to 0 and one more character is
        // appended; while the mouse is held the counter keeps climbing but nothing is appended.
        if ((pointTimer > 10) && (ALL.GV.MOUSE.Pressed == false))
        {
            pointTimer = 0;
            pointTimer_String = pointTimer_String + AbstractObject.Ⴓ(153644476, 0);
        }

        // When the string reaches the value returned by TEST_Script.Ⴗ(474964198, 8) it starts
        // again from empty, so the suffix cycles.
        if (pointTimer_String == TEST_Script.Ⴗ(474964198, 8))
        {
            pointTimer_String = string.Empty;
        }
    }

    #region TIMER


    /// <summary>
    /// Draws a square icon, Area.height on a side, at the top-left of Area: the current animated
    /// frame while the connection state is Looting, otherwise the connection-lost icon.
    /// </summary>
    public void CreateTimer(Rect Area)
    {
        if ((ALL.GV.ENLACER.Connection == ConnectioState.Looting))
        {
            UnityEngine.GUI.DrawTexture(new Rect(Area.x, Area.y, Area.height, Area.height), TimeIcon[TimeIcon_Frame]);
        }
        else
        {
            UnityEngine.GUI.DrawTexture(new Rect(Area.x, Area.y, Area.height, Area.height), ConnectionLostIcon);
        }
    }

    #endregion
    #region DOWNLOADER
    /// <summary>
    /// Same drawing rule as CreateTimer, using the downloader frames.
    /// </summary>
    public void CreateDownloader(Rect Area)
    {
        if ((ALL.GV.ENLACER.Connection == ConnectioState.Looting))
        {
            UnityEngine.GUI.DrawTexture(new Rect(Area.x, Area.y, Area.height, Area.height), DownloaderIcon[DownloaderIcon_Frame]);
        }
        else
        {
            UnityEngine.GUI.DrawTexture(new Rect(Area.x, Area.y, Area.height, Area.height), ConnectionLostIcon);
        }
    }
    #endregion


    /// <summary>
    /// Wires the controller up: caches scripts from the main camera, from named GameObjects and
    /// from this GameObject, then registers ErrorFX and ErrorFX_close with ALL.GV.ENLACER and
    /// publishes itself through GUI_FX. If a GameObject.Find misses, GetComponent on its null
    /// result throws and the remaining references stay unset.
    /// </summary>
    public void Awake()
    {
        // audio is the component shortcut for this GameObject's AudioSource, shared through
        // ALL.GV.SOUND.
        ALL.GV.SOUND.fuente = audio;

        AccionActual_Script = UnityEngine.Camera.main.GetComponent<AccionActual>();
        MouseOrbit_Script = UnityEngine.Camera.main.GetComponent<MouseOrbit>();
        Test_Script = UnityEngine.Camera.main.GetComponent<TEST_Script>();
        ViewMode_Script = UnityEngine.Camera.main.GetComponent<ViewMODE_Script>();

        Translations_Script = UnityEngine.GameObject.Find(PayPalExpressCheckOut.Ⴅ(155857250, 5)).GetComponent<TRANSLATIONS_Script>();
        Pages_Script = UnityEngine.GameObject.Find(PayPalExpressCheckOut.Ⴅ(155857254, 1)).GetComponent<PAGES_Script>();
        // Uses the same name lookup as the translations script, so both components must sit on
        // that one GameObject.
        Labels_Script = UnityEngine.GameObject.Find(PayPalExpressCheckOut.Ⴅ(155857250, 5)).GetComponent<LABELS_Script>();
        Textures_Script = UnityEngine.GameObject.Find(PayPalExpressCheckOut.Ⴅ(155857251, 4)).GetComponent<TEXTURES_Script>();

        #region scripts de la interfaz    Ver GUI COLECTOR
        GUI_TOOLS_Script = GetComponent<GUI_TOOLS>();
        GUI_SHORTCUTS_Script = GetComponent<GUI_SHORTCUTS>();
        GUI_INFORMACION_Script = GetComponent<GUI_INFORMACION>();
        GUI_ATLAS_Script = GetComponent<GUI_ATLAS>();
        GUI_BOOK_Script = GetComponent<GUI_BOOK>();
        GUI_PERSONAL_Script = GetComponent<GUI_PERSONAL>();
        GUI_TIMELINE_Script = GetComponent<GUI_TIMELINE>();
        GUI_BAR_Script = GetComponent<GUI_BAR>();
        GUI_EXTENSION_Script = GetComponent<GUI_EXTENSION>();
        GUI_HOTCOMP_Script = GetComponent<GUI_HOTCOMP>();
        GUI_ADDS_Script = GetComponent<GUI_ADDS>();
        GUI_SOCIAL_Script = GetComponent<GUI_SOCIAL>();
        GUI_TUTORIAL_Script = GetComponent<GUI_TUTORIAL>();
        GUI_KEYBOARD_Script = GetComponent<GUI_KEYBOARD>();
        GUI_CURSOR_Script = GetComponent<GUI_CURSOR>();
        GUI_HISTOLOGY_Script = GetComponent<GUI_HISTOLOGY>();
        GUI_PICKERCOLOR_Script = GetComponent<GUI_PICKERCOLOR>();
        GUI_MODALWINDOW_Script = GetComponent<GUI_MODALWINDOW>();
        GUI_LOGIN_Script = GetComponent<GUI_LOGIN>();
        GUI_ERROR_Script = GetComponent<GUI_ERROR>();
        GUI_TESTCREATOR_Script = GetComponent<GUI_TESTCREATOR>();
        GUI_IMGCREATOR_Script = GetComponent<GUI_IMGCREATOR>();
        GUI_TABLEVIEWER_Script = GetComponent<GUI_TABLEVIEWER>();
        GUI_TOOLTIP_Script = GetComponent<GUI_TOOLTIP>();
        GUI_FLASH_Script = GetComponent<GUI_FLASH>();
        GUI_SCREENSHOT_Script = GetComponent<GUI_SCREENSHOT>();
        GUI_TRANSEDITOR_Script = GetComponent<GUI_TRANSEDITOR>();
        #endregion

        Deserializador_Script = UnityEngine.GameObject
            .Find(GUI_CURSOR.Ⴓ(1717595486, 4))
            .GetComponent<Deserializador_Script>();

        LOADER_Script = UnityEngine.GameObject.Find(GUI_CURSOR.LastClick.Ⴍ(226833803, 3))
                                                                           .GetComponent<LOADER_Script>();

        Timer_Script = UnityEngine.GameObject
            .Find(GUI_CURSOR.Ⴓ(1717595482, 0))
            .GetComponent<TIMER_Script>();

        // From here on, errors raised by the network layer reach ErrorFX and its close
        // counterpart, and so show in the error panel.
        ALL.GV.ENLACER.SetErrorFX(new ALL.FxHandler(ErrorFX));
        ALL.GV.ENLACER.SetErrorFX_close(new ALL.FxHandler(ErrorFX_close));
        GUI_FX.GUI_CONTROLLER_Script = this;
    }


    /// <summary>
    /// Keeps per-frame history and animates the icons; while the mouse is pressed the icons freeze.
    /// </summary>
    public void LateUpdate()
    {
        GUI_LAST_WRONGANWERSINDICATOR = GUI_WRONGANWERSINDICATOR;

        LAST_Screen.x = UnityEngine.Screen.width;
        LAST_Screen.y = UnityEngine.Screen.height;

        if ((ALL.GV.MOUSE.Pressed == true)) { return; }

        // Advances on every fifth frame, or on any frame slower than 0.15 s, so the spinner keeps
        // moving on slow devices.
        if ((UnityEngine.Time.frameCount % 5 == 0) || (UnityEngine.Time.deltaTime > 0.15f))//este valor esta puesto en 150 milisegundos
        {
            int _frameUNI = TimeIcon_Frame;
            _frameUNI = _frameUNI + 1;
            TimeIcon_Frame = _frameUNI;
            // Mathf.Repeat wraps the index: with 8 frames, 7 becomes 8 and then 0.
            TimeIcon_Frame = (int)UnityEngine.Mathf.Repeat(TimeIcon_Frame, TimeIcon.Length);

            int _frameOFX = DownloaderIcon_Frame; _frameOFX = _frameOFX + 1; DownloaderIcon_Frame = _frameOFX;
            DownloaderIcon_Frame = (int)UnityEngine.Mathf.Repeat(DownloaderIcon_Frame, DownloaderIcon.Length);
        }
    }

    /// <summary>
    /// Scales width and height by dividing by the ratios, scales x by multiplying, and flips y from
    /// a bottom origin: with ScreenHeightRel 0.5 and ScreenHeightCorrected 400, y = 100 becomes 400
    /// − 50 = 350.
    /// </summary>
    public Rect CorrectRectangle(Rect R)
    {
        R.width = R.width / ScreenWidthRel;
        R.height = R.height / ScreenHeightRel;
        R.x = R.x * ScreenWidthRel;
        R.y = ScreenHeightCorrected - R.y * ScreenHeightRel;
        return R;
    }

    #region UNFOCUSED GUI


    /// <summary>
    /// True when no control is hot (0) or the hot control is the one recorded when the last unfocus
    /// fired.
    /// </summary>
    public bool Unfocused()
    {
        if ((currentfocus_hotcomp == 0))
        {
            return true;
        }

        if ((currentfocus_hotcomp == unfocus_hotcomp))
        {
            return true;
        }

        return false;
    }
    #endregion

    /// <summary>
    /// Order matters here: the frustum and focus bookkeeping happen in pixel space, the list step
    /// exits early, shortcuts, labels and the timeline indicator are drawn with the unscaled
    /// matrix, and only then is CorrectedMatrix applied for the bar, cursor and tooltip.
    /// OriginalMatrix is restored at the end.
    /// </summary>
    public void OnGUI()
    {
        ALL.GV.STAGEs.main.CAMARA.CameraScreenCenter = new Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2);

        // Runs before this pass recomputes ScreenWidthRel, so it uses the ratio from the previous
        // pass.
        GenerateScreenFrustrum();
        #region FRUSTRUM FRAME
        if (GetCurrentStep() == ALL.GUI_lib.GUIStep.Layer3_QA)
        {
            UnityEngine.GUI.Box(ALL.GV.STAGEs.main.CAMARA.ScreenFrustrum, string.Empty, FrustumFrame);
        }
        #endregion

        if (unfocus == true)
        {
            unfocus = false;
            // The hot and keyboard ids captured right after focusing window 100 become the unfocus
            // baseline.
            UnityEngine.GUI.FocusWindow(100);
            unfocus_hotcomp = UnityEngine.GUIUtility.hotControl;
            unfocus_hotkeyboard = GUIUtility.keyboardControl;
        }
        currentfocus_hotcomp = GUIUtility.hotControl;
        currentfocus_hotkeyboard = GUIUtility.keyboardControl;

        // The list step draws nothing else here, and the matrix is never changed on this path.
        if (GetCurrentStep() == ALL.GUI_lib.GUIStep.Layer4_LIST)
        {
            return;
        }

        if ((GUILaoyoutEnabled != UnityEngine.GUI.enabled))
        {
            UnityEngine.GUI.enabled = GUILaoyoutEnabled;
        }



        RefreshPoints();

        UnityEngine.GUI.skin = Skin;
        // The skin is assigned on every pass and its styles are loaded into ALL.GV.STYLE before
        // anything uses them.
        ALL.GV.STYLE.Load(Skin);

        if ((TransparentBut_Created == false))
        {
            // Built after the skin is set, from the value returned by
            // CameraProjecter_Script.Ⴅ(875873154, 7).
            TransparentBut = new UnityEngine.GUIStyle(CameraProjecter_Script.Ⴅ(875873154, 7));
            TransparentBut_Created = true;
        }

        #region SHORTCUTS
        // Reset each pass; setting it true below suppresses label drawing later in this pass, and
        // ShortCutsInScreen is recounted from zero.
        ALL.GV.STAGEs.main.ACT.AA.RenderingShortcut = false;
        GUI_SHORTCUTS_Script.ShortCutsInScreen = 0;

        // Shortcuts are drawn only with the puzzle extension open, the nearby-only option on and a
        // shortcut scheme folder selected.
        if ((GUI_BAR_Script.Get_ExtensionIF() == GUI_EXTENSION_Script.IF_EXT_PUZZLE)
            && (GUI_SHORTCUTS_Script.onlynearby == true)
            && (ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER != null))
        {
            // While orbiting, about 2% of OnGUI calls force a distance recheck before
            // CheckearCercania runs.
            if ((ALL.GV.STAGEs.main.ACT.AA.orbitando == true) && (UnityEngine.Random.value < 0.02))
            {
                GUI_SHORTCUTS_Script.forzarChequeoDeDistancia = true;
            }

            GUI_SHORTCUTS_Script.CheckearCercania();

            #region render
            // These buttons are drawn before CorrectedMatrix is applied, so their rectangles are
            // in real pixels.
            ALL.GV.STAGEs.main.ACT.AA.RenderingShortcut = true;
            Vector2 PosOnScreenX = Vector2.zero;

            Rect GlobalRectangle = new Rect(0, 0, 0, 0);

            //de los shortcuts
            if ((GUI_SHORTCUTS_Script.GetFusionatedFolder() != null))
            {
                //scheme folders
                if ((GUI_SHORTCUTS_Script.GetFusionatedFolder().Pags != null))
                {
                    ALL.PAGES_lib.ATLAS_Pag[] System_Pags = GUI_SHORTCUTS_Script.GetFusionatedFolder().Pags;

                    // The page loop stops at the first null page, NULL-flagged page or page
                    // without containers; pages after it are not visited.
                    for (int p = 0; p < System_Pags.Length; p++)
                    {
                        ALL.PAGES_lib.ATLAS_Pag ShoCa_PAG = System_Pags[p];
                        if ((ShoCa_PAG == null))
                        {
                            break;
                        }

                        if ((ShoCa_PAG.NULL == true))
                        {
                            break;
                        }

                        if ((ShoCa_PAG.contenedores == null))
                        {
                            break;
                        }

                        ALL.PAGES_lib.ATLAS_CompContainer[] Comp_contArr = ShoCa_PAG.contenedores;

                        // Same rule for containers: the first null container, or one without a
                        // comp, ends the inner loop.
                        for (int i = 0; i < Comp_contArr.Length; i++)
                        {
                            ALL.PAGES_lib.ATLAS_CompContainer Carrou_CC = Comp_contArr[i];

                            if ((Carrou_CC == null))
                            {
                                break;
                            }

                            if ((Carrou_CC.comp == null))
                            {
                                break;
                            }

                            // Second-click window decays by 0.01 per OnGUI call, clamped to 0..1.
                            Carrou_CC.shortcuts_waiting2ndclick = Mathf.Clamp01(Carrou_CC.shortcuts_waiting2ndclick - 0.01f);
                            Carrou_CC.shortcuts_rendered = false;
                            if ((Carrou_CC.comp.ShortCuts_nearby == true))
                            {
                                // Fades 0.05 per call toward visible or hidden, so a full fade
                                // takes 20 calls; the fade-out still runs for containers that are
                                // then skipped.
                                Carrou_CC.shortcuts_alpha.a = Mathf.Clamp01(Carrou_CC.shortcuts_alpha.a + 0.05f);
                            }
                            else
                            {
                                Carrou_CC.shortcuts_alpha.a = Mathf.Clamp01(Carrou_CC.shortcuts_alpha.a - 0.05f);
                            }

                            if ((Carrou_CC.comp.ShortCuts_nearby == false)) //si no esta cerca, no lo muestro
                            {
                                continue;
                            }

                            // A nearby shortcut that has only just started fading in (alpha ≤
                            // 0.05) is not drawn yet.
                            if ((Carrou_CC.shortcuts_alpha.a <= 0.05))
                            {
                                continue;
                            }

                            Carrou_CC.shortcuts_rendered = true;
                            // Scale = clamp01(0.25 + MinimaDistancia / distance × Calibre2 /
                            // Calibre). With MinimaDistancia 2, distance 8 and equal Calibre
                            // values, it is 0.25 + 0.25 = 0.5; it grows as the camera approaches
                            // and caps at 1.
                            float shortcats_size
                                = Mathf.Clamp01(0.25f + ALL.GV.STAGEs.main.ATENUACION.MinimaDistancia
                                / Vector3.Distance(ALL.GV.STAGEs.main.CAMARA.WorldSpaceCameraPos, Carrou_CC.comp.ShortCuts_CameraCenter)
                                * ALL.GV.STAGEs.main.ATENUACION.Calibre2 / ALL.GV.STAGEs.main.ATENUACION.Calibre);
                            PosOnScreenX = Camera.main.WorldToScreenPoint(Carrou_CC.comp.ShortCuts_CameraCenter);

                            // 48 virtual units converted to pixels: with ScreenWidthRel 0.5625 and
                            // scale 0.5 this gives about 42.7, then the value is capped at 1500 /
                            // CurrentOrthoSize (30 for ortho size 50).
                            float size = 48 / ScreenWidthRel * shortcats_size;

                            size = Mathf.Min(size, 1500 / ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize);


                            Carrou_CC.shortcuts_rectangle.width = size;
                            Carrou_CC.shortcuts_rectangle.height = size;
                            Carrou_CC.shortcuts_rectangle.x
                                    = PosOnScreenX.x - (size) / 2;
                            // WorldToScreenPoint measures y from the bottom and GUI from the top,
                            // so y is flipped and the square centred on the point.
                            Carrou_CC.shortcuts_rectangle.y
                                    = Screen.height - PosOnScreenX.y - (size) / 2;


                            // Color times a float scales the RGB channels too, so far shortcuts
                            // are drawn both dimmer and more transparent.
                            GUI.color = Carrou_CC.shortcuts_alpha * shortcats_size;

                            //si estoy moviendo la pantalla no quiero que detectemos un click erroneo.
                            UnityEngine.GUIStyle Mode = ((ALL.GV.MOUSE.TimePressed > 1)
                                && (ALL.GV.STAGEs.main.ACT.LAST.parado == true)
                                && (ALL.GV.STAGEs.main.ACT.LAST.MouseOverShortcut == true))
                                ? GUI_SHORTCUTS_Script.itemStyle_remove : GUI_SHORTCUTS_Script.itemStyle_add;

                            if ((GUI.Button(Carrou_CC.shortcuts_rectangle, Carrou_CC.comp.preview_IMG, Mode) == true))
                            {
                                // A click only counts when the shortcut is mostly visible, and it
                                // acts on the shortcut FindNearestShortcutOnClick picks, not
                                // necessarily this container.
                                if ((Carrou_CC.shortcuts_alpha.a > 0.8))//si no esta invisible
                                {
                                    StartCoroutine(GUI_SHORTCUTS_Script.ClickOnItem(GUI_SHORTCUTS_Script.FindNearestShortcutOnClick()));
                                }
                            }

                            GUI.color = UnityEngine.Color.white;

                            // Only shortcuts that are both large (scale above 0.8) and mostly
                            // opaque count toward ShortCutsInScreen.
                            if ((shortcats_size > 0.8) && (Carrou_CC.shortcuts_alpha.a > 0.8))//si no esta invisible
                            {
                                GUI_SHORTCUTS_Script.ShortCutsInScreen++;

                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        #region LABELS
        // Labels are drawn only in the QA, test, test-creator and scheme steps, and never in a
        // pass that drew shortcuts.
        if ((GUI_LABELS == true) && (ALL.GV.STAGEs.main.ACT.AA.RenderingShortcut == false))
        {
            if ((GetCurrentStep() == GUIStep.Layer3_QA)
                || (GetCurrentStep() == GUIStep.Layer5_TEST)
                || (GetCurrentStep() == GUIStep.Layer10_TESTCREATOR)
                || (GetCurrentStep() == GUIStep.Layer7_SHOW_SCHEME))
            {
                if ((ALL.GV.STAGEs.main.StageType == ATLAS_StageTypes.Picture)
                    || (ALL.GV.STAGEs.main.StageType == ATLAS_StageTypes.Map))
                {
                    Labels_Script.MakeGUI_Etiquetas();
                }

                if ((ALL.GV.STAGEs.main.StageType == ATLAS_StageTypes.PictureTest)
                    || (ALL.GV.STAGEs.main.StageType == ATLAS_StageTypes.SchemeTest))
                {
                    // Test stages pick one view: the wrong-answer review once every label is
                    // answered, otherwise find-point or find-word when a current label is set
                    // (index not −1).
                    if ((Test_Script.AnsweredLabels == Test_Script.TotalLabels))
                    {
                        Labels_Script.MakeGUI_Test_WrongAnswer();
                    }
                    else if ((Test_Script.Usable_Test_MODE == ALL.Test_MODE.Test_MODE_FindPoint) && (Test_Script.CurrentLabelIndex != -1))
                    {
                        Labels_Script.MakeGUI_Test_FindPoint();
                    }
                    else if ((Test_Script.Usable_Test_MODE == ALL.Test_MODE.Test_MODE_FindWord) && (Test_Script.CurrentLabelIndex != -1))
                    {
                        Labels_Script.MakeGUI_Test_FindWord();
                    }
                }
            }
        }
        #endregion

        #region TIMELINE INDICATOR
        // CurrK_index must be a valid index into timekeys; a null key draws nothing.
        if ((GUI_TIMELINE_Script.showIndicator == true) || (GUI_BAR_Script.Get_ExtensionIF() == GUI_EXTENSION_Script.IF_EXT_TIMELINE))
        {
            if ((ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index] != null))
            {
                // Size scales with screen height on a 320-pixel base: height 640 with
                // IndicatorSize 1 gives 64 pixels.
                float size_indicador = 32 * (Screen.height / 320f) * ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].IndicatorSize;

                // Drawn in real pixels with the original matrix, rotated about the screen centre.
                UnityEngine.GUI.matrix = OriginalMatrix;

                Vector2 screenCenter = new Vector2(Screen.width / 2, Screen.height / 2);



                float angle = ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].IndicatorAngle;
                // For the centre point, Screen.height − centre.y equals centre.y apart from
                // rounding: with height 601, integer halving gives 300 and the pivot y is 301.
                UnityEngine.GUIUtility.RotateAroundPivot(angle, new Vector2(screenCenter.x, Screen.height - screenCenter.y));
                UnityEngine.GUI.color = GUI_TIMELINE_Script.IndicatorAlpha;

                // Each indicator type maps to one texture; any type not listed draws nothing,
                // though the rotation is still applied and undone.
                if ((ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].Indicator == ALL.TimeIndicatorType.Angle))
                {
                    UnityEngine.GUI.DrawTexture(
                        new Rect(UnityEngine.Screen.width / 2 - size_indicador / 2, UnityEngine.Screen.height / 2 - size_indicador / 2, size_indicador, size_indicador),
                        GUI_TIMELINE_Script.TX_Indicator_flecha);

                }
                else if ((ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].Indicator == TimeIndicatorType.Block_Circulo))
                {
                    UnityEngine.GUI.DrawTexture(
                        new Rect(UnityEngine.Screen.width / 2 - size_indicador / 2, UnityEngine.Screen.height / 2 - size_indicador / 2, size_indicador, size_indicador),
                        GUI_TIMELINE_Script.TX_Indicator_circulo);
                }
                else if ((ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].Indicator == TimeIndicatorType.Block_Recta))
                {
                    UnityEngine.GUI.DrawTexture(
                        new Rect(UnityEngine.Screen.width / 2 - size_indicador / 2, UnityEngine.Screen.height / 2 - size_indicador / 2, size_indicador, size_indicador),
                        GUI_TIMELINE_Script.TX_Indicator_recta);
                }
                else if ((ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].Indicator == TimeIndicatorType.Block_Arco1))
                {
                    UnityEngine.GUI.DrawTexture(
                        new Rect(UnityEngine.Screen.width / 2 - size_indicador / 2, UnityEngine.Screen.height / 2 - size_indicador / 2, size_indicador, size_indicador),
                        GUI_TIMELINE_Script.TX_Indicator_arco1);
                }
                else if ((ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].Indicator == TimeIndicatorType.Block_Arco2))
                {
                    UnityEngine.GUI.DrawTexture(
                        new Rect(UnityEngine.Screen.width / 2 - size_indicador / 2, UnityEngine.Screen.height / 2 - size_indicador / 2, size_indicador, size_indicador),
                        GUI_TIMELINE_Script.TX_Indicator_arco2);
                }
                else if ((ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].Indicator == TimeIndicatorType.Block_Arco3))
                {
                    UnityEngine.GUI.DrawTexture(
                        new Rect(UnityEngine.Screen.width / 2 - size_indicador / 2, UnityEngine.Screen.height / 2 - size_indicador / 2, size_indicador, size_indicador),
                        GUI_TIMELINE_Script.TX_Indicator_arco3);
                }
                else if ((ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].Indicator == TimeIndicatorType.Block_RotacionDCH))
                {
                    UnityEngine.GUI.DrawTexture(
                        new Rect(UnityEngine.Screen.width / 2 - size_indicador / 2, UnityEngine.Screen.height / 2 - size_indicador / 2, size_indicador, size_indicador),
                        GUI_TIMELINE_Script.TX_Indicator_rotacionDCH);
                }
                else if ((ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].Indicator == TimeIndicatorType.Block_RotacionIZQ))
                {
                    UnityEngine.GUI.DrawTexture(
                        new Rect(UnityEngine.Screen.width / 2 - size_indicador / 2, UnityEngine.Screen.height / 2 - size_indicador / 2, size_indicador, size_indicador),
                        GUI_TIMELINE_Script.TX_Indicator_rotacionIZQ);
                }
                else if ((ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].Indicator == TimeIndicatorType.Block_Angulacion90DCH))
                {
                    UnityEngine.GUI.DrawTexture(
                        new Rect(UnityEngine.Screen.width / 2 - size_indicador / 2, UnityEngine.Screen.height / 2 - size_indicador / 2, size_indicador, size_indicador),
                        GUI_TIMELINE_Script.TX_Indicator_angulacion90DCH);
                }
                else if ((ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].Indicator == TimeIndicatorType.Block_Angulacion90IZQ))
                {
                    UnityEngine.GUI.DrawTexture(
                        new Rect(UnityEngine.Screen.width / 2 - size_indicador / 2, UnityEngine.Screen.height / 2 - size_indicador / 2, size_indicador, size_indicador),
                        GUI_TIMELINE_Script.TX_Indicator_angulacion90IZQ);
                }
                else if ((ALL.GV.STAGEs.main.TIMELINE.timekeys[ALL.GV.STAGEs.main.TIMELINE.CurrK_index].Indicator == ALL.TimeIndicatorType.Block_movstep))
                {
                    UnityEngine.GUI.DrawTexture(
                        new Rect(UnityEngine.Screen.width / 2 - size_indicador / 2, UnityEngine.Screen.height / 2 - size_indicador / 2, size_indicador, size_indicador),
                        GUI_TIMELINE_Script.TX_Indicator_movstep);
                }

                UnityEngine.GUI.color = UnityEngine.Color.white;

                // Rotating back by −angle and restoring the matrix leave later drawing unrotated.
                UnityEngine.GUIUtility.RotateAroundPivot(angle * -1, new Vector2(screenCenter.x,
                                                                                  Screen.height - screenCenter.y));
                GUI.matrix = OriginalMatrix;
            }
        }
        #endregion


        #region CORRECT DPI
        // Screen.dpi is 0 when the platform cannot report it; then tablet_ScreenInch is infinite,
        // DpiCorrected is 0 and the high-dpi branch is skipped.
        float dpi = UnityEngine.Screen.dpi; //

        ScreenWidthCorrected = UnityEngine.Screen.width;
        DpiCorrected = dpi;

        // Set on every pass, this keeps the device screen from dimming while the app runs.
        UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;

        // GUISkin is a reference type, so these width changes apply to Skin itself, not a copy.
        UnityEngine.GUISkin CopiaDeSKIN = Skin;

        CopiaDeSKIN.verticalScrollbarThumb.fixedWidth = 19;
        CopiaDeSKIN.verticalScrollbar.fixedWidth = 19;

        #region si es tablet

        float tablet_ScreenInch = Screen.width / dpi;
        // Above 120 / GUIScale dpi the virtual width starts at a quarter of the screen and grows
        // in steps of width/16 until it reaches 120 dpi, at least 320 virtual pixels of height and
        // 480 of width. Example: 1280×800 at 216 dpi starts at 320 with step 20 and is 5.93 inches
        // wide; growing stops at 720 (121.5 dpi), giving 720×450. For 2048×1536 at 264 dpi,
        // 512×384 already meets every test and the loop never runs.
        if ((DpiCorrected > 120 / GUIScale))//solo rezooooooomo las dpi si es tablet
        {
            ScreenWidthCorrected = UnityEngine.Screen.width / 4;
            int escalonCorrecto = ScreenWidthCorrected / 16; //este es el escalon que quiero subir, para no perder resolucion

            //rezamos Ancho
            while ((DpiCorrected < 120 / GUIScale)
                || ((ScreenWidthCorrected * Screen.height / Screen.width) < 320)
                || (ScreenWidthCorrected < 480))
            {
                ScreenWidthCorrected = ScreenWidthCorrected + escalonCorrecto;
                DpiCorrected = (ScreenWidthCorrected / tablet_ScreenInch);//manipulo el ancho de pantalla pixelado y la medida HUMANA de la pantalla
            }
        }

        ScreenHeightCorrected = UnityEngine.Screen.height;
        // Integer arithmetic keeps the aspect: 720 × 800 / 1280 = 450.
        ScreenHeightCorrected = ScreenWidthCorrected * Screen.height / Screen.width;

        #endregion
        #endregion


        ScreenWidthRel = (float)ScreenWidthCorrected / (float)Screen.width;
        ScreenHeightRel = (float)ScreenHeightCorrected / (float)Screen.height;

        OriginalMatrix = GUI.matrix;
        // Scales by Screen.width / ScreenWidthCorrected (1280 / 720 ≈ 1.78), so anything drawn
        // later in virtual units fills the real screen.
        CorrectedMatrix = UnityEngine.Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1.0f * Screen.width / ScreenWidthCorrected, 1.0f * Screen.height / ScreenHeightCorrected, 1.0f));
        UnityEngine.GUI.matrix = CorrectedMatrix;


        // The main area starts right of the bar and spans the rest of the virtual screen.
        MainArea.x = GUI_BAR_Script.BAR_windowRectangle.width;
        MainArea.y = 0;
        MainArea.width = ScreenWidthCorrected - MainArea.x;
        MainArea.height = ScreenHeightCorrected - MainArea.y;

        GUI_CURSOR_Script.Create_TimedCursor();//

        #region GUI_CODE
        if ((RenderGUI == true))
        {
            GUI_BAR_Script.MakeGUI();
        }

        //hacemos la parte del cursor si no lo ocultaron
        if ((GUI_CURSOR_CUSTOMIZED == true))
        {
            // The custom cursor is drawn only when the mouse is off the GUI or over its central
            // area; over other GUI parts, and when customization is off, the system cursor is
            // shown instead.
            if ((ALL.GV.STAGEs.main.ACT.LAST.MouseOverGUI == false))
            {
                GUI_CURSOR_Script.Create_Cursor();
            }
            else if (ALL.GV.STAGEs.main.ACT.LAST.MouseOverGUI_CENT == true)
            {
                GUI_CURSOR_Script.Create_Cursor();
            }
            else
            {
                UnityEngine.Screen.showCursor = true;
            }
        }
        else
        {
            UnityEngine.Screen.showCursor = true;
        }

        #endregion


        #region TOOLTIP
        // Tooltips are suppressed while the carousel is active.
        if ((this.GUI_TOOLTIP == true) && (ALL.GV.STAGEs.main.ACT.AA.carroussell == false))
        {
            if ((ToolTipCounter < Mathf.Max(5, ToolTipMsg.Length * 0.1f))
                || (ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI == false))
            {
                if ((ToolTipMsg != string.Empty))
                {
                    GUI_TOOLTIP_Script.MakeTOOLTIP_window();
                }
            }
        }

        // Restoring the matrix leaves other scripts' OnGUI in real pixels.
        UnityEngine.GUI.matrix = OriginalMatrix;
        #endregion
    }

    /// <summary>
    /// Builds the pixel-space rectangle the camera view may use: screen width minus the bar (plus
    /// an extension panel that spans the full height), inset on every side by
    /// frustrum_expanderPercent times the smaller of that width and the screen height. Example:
    /// 1280×800, bar 100 virtual units with ScreenWidthRel 0.5625 gives 177.8 px; with 5% the inset
    /// is min(55.1, 40) = 40, so the rect is (217.8, 40, 1022.2, 720).
    /// </summary>
    public void GenerateScreenFrustrum()
    {
        Vector2 SVVV = Vector2.zero; //screen vector vector[JUEGO DE PALABRAS]

        #region CUADRADO
        // Bar width is in virtual units; dividing by ScreenWidthRel turns it into pixels.
        anchoBarra = GUI_BAR_Script.BAR_windowRectangle.width / ScreenWidthRel;

        float ExtenWidth = 0, ExtenHeigth = 0;

        if ((GUI_BAR_Script.Get_ExtensionIF() != null))
        {
            // Only an extension at least as tall as the virtual screen widens the excluded strip.
            if ((GUI_BAR_Script.Get_ExtensionIF().TotalArea.height >= ScreenHeightCorrected))
            {
                anchoBarra = anchoBarra + GUI_BAR_Script.Get_ExtensionIF().TotalArea.width / ScreenWidthRel;
            }
        }

        float ScreenW = UnityEngine.Screen.width - anchoBarra - ExtenWidth;

        float StandardOffsetNEW = ALL.GV.STAGEs.main.CAMARA.frustrum_expanderPercent * ScreenW;
        #endregion


        float StandardOffsetNEW2 = ALL.GV.STAGEs.main.CAMARA.frustrum_expanderPercent * Screen.height;

        float DefinitivePercent = Mathf.Min(StandardOffsetNEW, StandardOffsetNEW2);


        //le sumamos el tamaño de la barrita que muestra Zoom y items

        ALL.GV.STAGEs.main.CAMARA.ScreenFrustrum = new Rect(anchoBarra + DefinitivePercent, 0 + DefinitivePercent, ScreenW - DefinitivePercent * 2f,

            UnityEngine.Screen.height - ExtenHeigth - DefinitivePercent * 2f);

    }

    #region MISCELENIA    
    public bool ScrollDrag(DragHelper DH)
    {
        // Direction 1 scrolls with the finger.
        return ScrollDrag(DH, 1);
    }

    /// <summary>
    /// Advances one DragHelper by one step of touch scrolling and returns whether a drag happened.
    /// A tap records the start point, drags past a threshold (20 px on Android, 5 elsewhere) add
    /// acceleration to a target, and the acceleration carries ScrollV2 and decays afterwards.
    /// Dragging needs the HoldingMoving step, the pointer inside RECT_ACTIVE, and no focused
    /// control other than the unfocus baseline.
    /// </summary>
    public bool ScrollDrag(DragHelper DH, float Direction)
    {
        float MovimientoMinimo = 0;
        if ((Application.platform == RuntimePlatform.Android))
        {
            MovimientoMinimo = 20;
        }
        else
        {
            MovimientoMinimo = 5;
        }

        if ((ALL.GV.STAGEs.main.ACT.AA.MouseStep == ALL.AA_lib.mouseStep.Tap)
            || (ALL.GV.STAGEs.main.ACT.LAST.MouseStep == ALL.AA_lib.mouseStep.Tap))
        {
            // A tap, this step or last, anchors the drag start and resets both scroll targets to
            // the current offset.
            DH.MouseScreenStart.x = ALL.GV.MOUSE.current_Screen.x;
            DH.MouseScreenStart.y = ALL.GV.MOUSE.current_Screen.y;

            DH.ScrollV2_origin = DH.ScrollV2;
            DH.ScrollV2_searched = DH.ScrollV2;
        }

        if ((ALL.GV.STAGEs.main.ACT.AA.MouseStep == ALL.AA_lib.mouseStep.Sup)
            || (ALL.GV.STAGEs.main.ACT.AA.MouseStep == ALL.AA_lib.mouseStep.DrgH)
            || (ALL.GV.STAGEs.main.ACT.AA.MouseStep == ALL.AA_lib.mouseStep.Scr)
            || (ALL.GV.STAGEs.main.ACT.AA.MouseStep == ALL.AA_lib.mouseStep.DrgV)
            || (ALL.GV.STAGEs.main.ACT.AA.MouseStep == ALL.AA_lib.mouseStep.FastMove)
            || (ALL.GV.STAGEs.main.ACT.AA.MouseStep == ALL.AA_lib.mouseStep.Panning))
        {
            currentfocus_hotcomp = 0;
        }

        DH.dragging = false;
        DH.MouserOverActArea = false; //esto nios dice si estamos apretando sobre un area que la pidio


        // The mouse position is converted into virtual GUI coordinates and flipped as if
        // bottom-origin: (640, 200) with ratio 0.5625 and corrected height 450 becomes (360,
        // 337.5).
        if ((DH.RECT_ACTIVE.Contains(new Vector2((float)ALL.GV.MOUSE.current_Screen.x * ScreenWidthRel, ScreenHeightCorrected - (float)ALL.GV.MOUSE.current_Screen.y * ScreenHeightRel)) == true))
        {
            DH.MouserOverActArea = true;
        }

        const float distance = 1000;

        float screenInInch = 0;

        if ((ALL.GV.STAGEs.main.ACT.AA.MouseStep == ALL.AA_lib.mouseStep.HoldingMoving))
        {
            #region relases
            //no actua si hay un control enfocado por mouse o por teclado
            if ((UnityEngine.GUIUtility.hotControl == 0)
                || (UnityEngine.GUIUtility.hotControl == unfocus_hotcomp)
                || (UnityEngine.GUIUtility.keyboardControl == unfocus_hotkeyboard)
                || (UnityEngine.GUIUtility.keyboardControl == -1)
                || (UnityEngine.GUIUtility.keyboardControl == 0))
            #endregion
            {
                if ((DH.MouserOverActArea == true))
                {
                    #region Pregunta cuando comenzo el dragg
                    // Once a drag has started it continues without rechecking the threshold,
                    // because LAST_dragging stays true.
                    if ((DH.LAST_dragging == true)
                        || (Mathf.Abs(DH.MouseScreenStart.y - ALL.GV.MOUSE.current_Screen.y) > MovimientoMinimo)
                        || (Mathf.Abs(DH.MouseScreenStart.x - ALL.GV.MOUSE.current_Screen.x) > MovimientoMinimo))
                    {
                        #region DRAG

                        #region adherencia
                        // When dpi is unknown, half the screen height stands in as pixels per
                        // inch.
                        if ((UnityEngine.Screen.dpi != 0))
                        {
                            screenInInch = UnityEngine.Screen.dpi;
                        }
                        else
                        {
                            screenInInch = UnityEngine.Screen.height / 2;
                        }

                        #region Mover en X
                        // Gain is 40 × multiplier × movement / dpi: a 10-pixel move at 200 dpi
                        // with multiplier 1 adds 2. Y is negated because screen y and scroll y run
                        // in opposite directions.
                        DH.Aceleration.x
                            = DH.Aceleration.x + 40 * DH.Get_AccelerationMultipler()
                            * ((ALL.GV.MOUSE.differenceX) * Direction) * (1 / screenInInch);
                        #endregion

                        #region Mover en Y
                        DH.Aceleration.y
                            = DH.Aceleration.y + 40 * DH.Get_AccelerationMultipler()
                            * ((ALL.GV.MOUSE.differenceY) * Direction) * (1 / screenInInch) * -1;
                        #endregion


                        // Threshold ramps from 0 to 10 during the first second of play time.
                        float StandardDistBottonStart = 10 * Mathf.Min(UnityEngine.Time.time, 1); //tope para que ande bien al comienzo


                        #region Saturer X
                        // At or above the threshold S, the excess n = |a| − (S − 1), capped at
                        // 100, is raised to min(4n/S, 1). With S = 10, 10.5 becomes 9 + 1.5^0.6 ≈
                        // 10.28, values from 11.5 up are unchanged, and the magnitude caps at 109.
                        if ((Mathf.Abs(DH.Aceleration.x) >= StandardDistBottonStart))
                        {
                            float sign = Mathf.Sign(DH.Aceleration.x);
                            float inputvalue = Mathf.Abs(DH.Aceleration.x);

                            float number = Mathf.Clamp(inputvalue - (StandardDistBottonStart - 1), 0, 100);

                            float SAT_percent = Mathf.Clamp(number * 4 / StandardDistBottonStart, 0, 1);

                            float Result = Mathf.Pow(number, SAT_percent);

                            DH.Aceleration.x = (StandardDistBottonStart - 1) * sign + Result * sign;

                        }
                        #endregion


                        #region Saturer Y
                        if ((Mathf.Abs(DH.Aceleration.y) >= StandardDistBottonStart))
                        {
                            float sign = Mathf.Sign(DH.Aceleration.y);
                            float inputvalue = Mathf.Abs(DH.Aceleration.y);

                            float number = Mathf.Clamp(inputvalue - (StandardDistBottonStart - 1), 0, 100);

                            float SAT_percent = Mathf.Clamp(number * 4 / StandardDistBottonStart, 0, 1);

                            float Result = Mathf.Pow(number, SAT_percent);

                            DH.Aceleration.y = (StandardDistBottonStart - 1) * sign + Result * sign;

                        }
                        #endregion
                        #endregion

                        #region ScrollView


                        // The sign trick keeps the Pow base non-negative: a move of −4 with
                        // Direction 1 gives 4^1.5 = 8, then −8. Mathf.Sign(0) is 1, so zero
                        // movement adds 0.
                        float between = Mathf.Sign(ALL.GV.MOUSE.differenceX);
                        float fix_y = Mathf.Sign(ALL.GV.MOUSE.differenceY);
                        DH.ScrollV2_searched.x = DH.ScrollV2_searched.x +
                            Mathf.Pow(ALL.GV.MOUSE.differenceX * Direction * between, 1.5f) * between;


                        DH.ScrollV2_searched.y = DH.ScrollV2_searched.y //positivo
                            - Mathf.Pow(ALL.GV.MOUSE.differenceY * Direction * fix_y, 1.5f) * fix_y;


                        DH.dragging = true;
                        DH.decelerando = true;

                        #endregion
                        #endregion
                    }
                    #endregion
                }
            }
        }

        // A tap or a wait step stops any inertia immediately.
        if ((ALL.GV.STAGEs.main.ACT.AA.MouseStep == ALL.AA_lib.mouseStep.Tap)
            || (ALL.GV.STAGEs.main.ACT.LAST.MouseStep == ALL.AA_lib.mouseStep.Tap)
            || (ALL.GV.STAGEs.main.ACT.AA.MouseStep == ALL.AA_lib.mouseStep.Wait))
        {
            DH.Aceleration.x = 0;
            DH.Aceleration.y = 0;
        }

        #region Inercia y aceleracion

        if ((DH.Aceleration.x != 0))
        {
            DH.ScrollV2.x = (DH.ScrollV2.x + DH.Aceleration.x);
            // Each call adds the acceleration to the offset, then lerps it toward 0: acceleration
            // 12, decel percent 1 and dt 0.016 give t = 0.048, leaving about 11.42.
            DH.Aceleration.x = Mathf.Lerp(DH.Aceleration.x, 0, Mathf.Clamp01(DH.Get_DecelerationPercent() * UnityEngine.Time.deltaTime * 3f));


        }
        if ((DH.Aceleration.y != 0))
        {
            DH.ScrollV2.y = (DH.ScrollV2.y + DH.Aceleration.y);
            DH.Aceleration.y = Mathf.Lerp(DH.Aceleration.y, 0, Mathf.Clamp01(DH.Get_DecelerationPercent() * UnityEngine.Time.deltaTime * 3f));

        }


        #endregion

        #region stop
        // Tiny residues are zeroed so the != 0 tests above stop moving the view.
        if ((Mathf.Abs(DH.Aceleration.x) < 0.005f) == true)
        {
            DH.Aceleration.x = 0;
        }

        if ((Mathf.Abs(DH.Aceleration.y) < 0.005f) == true)
        {
            DH.Aceleration.y = 0;
        }
        #endregion



        // The history lags two calls: deltaAceleration is the acceleration from two calls ago
        // minus the current one, and during a call LAST_dragging holds the flag from two calls
        // before.
        DH.deltaAceleration = DH.LAST_Aceleration - DH.Aceleration;
        DH.LAST_Aceleration = DH.LAST2_Aceleration;


        DH.LAST_dragging = DH.LAST2_dragging;
        DH.LAST_MouserOverActArea = DH.LAST2_MouserOverActArea;

        DH.LAST2_Aceleration = DH.Aceleration;
        DH.LAST2_dragging = DH.dragging;
        DH.LAST2_MouserOverActArea = DH.MouserOverActArea;



        return DH.dragging;
    }

    /// <summary>
    /// OnGUI runs several times per frame, so the frame check limits the drag step to once per
    /// frame per DragHelper. The offset returned by BeginScrollView is stored back, so scrollbar
    /// use also updates ScrollV2.
    /// </summary>
    public void DraggableScrollView(DragHelper DH)
    {

        if ((DH.LastRenderedFrame != UnityEngine.Time.frameCount))
        {
            DH.LastRenderedFrame = UnityEngine.Time.frameCount;
            ScrollDrag(DH);
        }



        DH.ScrollV2 = UnityEngine.GUI.BeginScrollView(DH.RECT_EXT, DH.ScrollV2, DH.RECT_int);

        // Content is drawn by the helper's callback inside the scroll view, between Begin and End.
        if ((DH.FxH != null))
        {
            DraggableFxH = DH.FxH;
            DraggableFxH(DH);
        }

        UnityEngine.GUI.EndScrollView();

        ScrollView_LastY = DH.ScrollV2.y;
    }

    /// <summary>
    /// Casts its argument to DragHelper, so it only works when handed one, as DraggableScrollView
    /// does with its callback; it draws a small box while dragging and a large one each time.
    /// </summary>
    public void Prueba(EventArgs e)
    {
        if ((((DragHelper)e).dragging == true))
        {
            UnityEngine.GUI.Box(new Rect(0, 100, 22, 22), string.Empty);
        }

        UnityEngine.GUI.Box(new Rect(0, 0, 500, 500), string.Empty);
    }
    #endregion

    #region GUI_DATA 

    /// <summary>
    /// Forcing the width to 100 gives floor(100 / 100) = 1, the same as the other branch, so Rows =
    /// ceil(count / 1): 7 containers give 7 rows.
    /// </summary>
    public void Refresh_GUI_ATLAS_ROWS() //este metodo da el dato de compositions per row, standarizando el ancho. Actualiza el y_scroll
    {
        float WindowWidth = GUI_INFORMACION_Script.INFORMACION_windowRectangle.width;
        if ((GUI_INFORMACION_Script.Informacion_CompactView == true))
        {
            WindowWidth = 100;
            GUI_INFORMACION_Script.CompositionsPerRow = Mathf.Floor(WindowWidth / 100);
        }
        else
        {
            GUI_INFORMACION_Script.CompositionsPerRow = 1;
        }

        GUI_INFORMACION_Script.Rows = Mathf.Ceil((float)ALL.GV.PAGs.selectedPAG.contenedores_COUNT / GUI_INFORMACION_Script.CompositionsPerRow);
    }

    #endregion

    #region TESTCREATOR
    /// <summary>
    /// Clears every test counter and mode, resets the creator, and toggles GUI_TESTCREATOR, so a
    /// second call closes it while the other settings below stay as set. It then switches the mouse
    /// tool through UIBar.Ⴈ, turns on image effects, the target circle, the custom cursor, tooltips
    /// and labels, and hides the zoom.
    /// </summary>
    public void OpenTestCreator()
    {
        Test_Script.TestActivo = false;
        Test_Script.Test_MODE = ALL.Test_MODE.Test_MODE_NULL;

        Test_Script.Usable_Test_MODE = ALL.Test_MODE.Test_MODE_NULL;
        Test_Script.TotalLabels = 0;
        Test_Script.AnsweredLabels = 0;
        Test_Script.AnsweredCorrect = 0;
        Test_Script.InvalidLabels = 0;
        GUI_TESTCREATOR_Script.ResetTEST();
        this.GUI_TESTCREATOR = !this.GUI_TESTCREATOR;

        UIBar.Ⴈ(ALL.AA_lib.mouseTool.Learning_Mode, 852, 860);
        ALL.GV.STAGEs.main.VIEW.Camera_ImageEffects = true;

        GUI_CAMERATARGETCIRCLE = true;                      //nos devuelve las coordenadas laterales de la etiqueta que apuntemos
        GUI_CURSOR_CUSTOMIZED = true;
        this.GUI_TOOLTIP = true;
        GUI_ZOOM = false;

        GUI_LABELS = true;
    }

    /// <summary>
    /// Ends a test: turns each test stage type back into its plain type, restores the saved camera
    /// target and view, clears the counters, returns to the QA step with the page extension, and
    /// marks labels answered. Get_ExtensionIF() must not be null when this runs.
    /// </summary>
    public void FinalizarTest()   //Esto reseta las etiquetas, y muestra cuantas pudo resolver bien y mal
    {
        if ((ALL.GV.STAGEs.main.StageType == ATLAS_StageTypes.SchemeTest))
        {
            ALL.GV.STAGEs.main.StageType = ATLAS_StageTypes.Map;
        }

        if ((ALL.GV.STAGEs.main.StageType == ATLAS_StageTypes.PictureTest))
        {
            ALL.GV.STAGEs.main.StageType = ATLAS_StageTypes.Picture;
        }

        if ((ALL.GV.STAGEs.main.StageType == ATLAS_StageTypes.ImgEditorTest))
        {
            ALL.GV.STAGEs.main.StageType = ATLAS_StageTypes.ImgEditor;
        }

        Test_Script.CameraTarget_Position = Test_Script.CameraTarget_Position_SAVED;

        Test_Script.Reset_CameraView();
        // With every label answered correctly the labels are kept as they are; otherwise
        // Labels_Script.Resetar_Labels runs.
        if ((Test_Script.AnsweredCorrect >= Test_Script.TotalLabels))
        {
        }
        else
        {
            Labels_Script.Resetar_Labels();
        }


        Test_Script.TestActivo = false;
        Test_Script.TotalLabels = 0;
        Test_Script.AnsweredLabels = 0;
        Test_Script.InvalidLabels = 0;
        Test_Script.AnsweredCorrect = 0;
        GUI_MODALWINDOW_Script.Modal_TASK = ALL.GUI_lib.Modal_TASK.satisfaction_testing;

        GUI_MODALWINDOW = false;
        GUI_BAR_Script.Get_ExtensionIF().TotalArea.x = GUI_BAR_Script.BAR_windowRectangle.width;

        // SetCurrentStep also refreshes bar visibility, before the extension interface changes.
        SetCurrentStep(GUIStep.Layer3_QA);
        GUI_BAR_Script.Set_ExtensionInterface(GUI_EXTENSION_Script.IF_EXT_PAGE);

        GUI_TESTERRORMAKER = false;


        //manipulamos DIRECTAMENTE las etiquetas de la escena.
        ALL.LABELS_lib.ATLAS_Labels[] allLabelArr = ALL.GV.STAGEs.main.LABELs.selectedLL.Labels;
        // Labels are marked answered up to the first null entry or empty text; later entries are
        // left alone.
        for (int i = 0; i < allLabelArr.Length; i++)
        {
            ALL.LABELS_lib.ATLAS_Labels labArr = allLabelArr[i];
            if (labArr == null)
            {
                break;
            }

            if ((labArr.texto.FullMsg == string.Empty))
            {
                break;
            }

            //answer
            labArr.answered = true;
        }
    }
    #endregion

    #region lightstep

    #region ErrorController

    /// <summary>
    /// Overloads that build an ERROR_arg; this one shows the back button and has no links.
    /// </summary>
    public void ErrorMSG(string ErrorTITLE, string ErrorMSG, string ErrorTXT_ID)
    {
        ALL.ERROR_arg ErrorData = new ALL.ERROR_arg(true, ErrorTITLE, ErrorMSG, ErrorTXT_ID, string.Empty, string.Empty, string.Empty, string.Empty);

        ErrorFX(ErrorData);
    }

    public void ErrorMSG(bool ShowBackButton, string ErrorTITLE, string ErrorMSG, string ErrorTXT_ID)
    {
        ALL.ERROR_arg ErrorData = new ALL.ERROR_arg(ShowBackButton, ErrorTITLE, ErrorMSG, ErrorTXT_ID, string.Empty, string.Empty, string.Empty, string.Empty);
        ErrorFX(ErrorData);
    }


    public void ErrorMSG(bool ShowBackButton, string ErrorTITLE, string ErrorMSG, string ErrorTXT_ID, string link1_msg, string link1_url, string link2_msg, string link2_url)
    {
        ALL.ERROR_arg ErrorData = new ALL.ERROR_arg(ShowBackButton, ErrorTITLE, ErrorMSG, ErrorTXT_ID, link1_msg, link1_url, link2_msg, link2_url);
        ErrorFX(ErrorData);
    }



    /// <summary>
    /// Entry point also registered with ALL.GV.ENLACER in Awake; the cast throws if e is not an
    /// ERROR_arg.
    /// </summary>
    public void ErrorFX(System.EventArgs e)
    {
        ALL.ERROR_arg ARG = (ALL.ERROR_arg)e;
        StartCoroutine(ErrorMSG_SUB(ARG.ShowBackButton, ARG.ErrorTITLE, ARG.ErrorMSG, ARG.ErrorTXT_ID, ARG.link1_msg, ARG.link1_url, ARG.link2_msg, ARG.link2_url));
    }

    /// <summary>
    /// Fills GUI_ERROR_Script.ERROR_data, queues a resource task for ErrorTXT_ID and tasks for the
    /// title, message and both link labels, then waits until no downloads are pending, running or
    /// processing. Only after that wait does an error without a back button set
    /// Deserializador_Script.STOPGAME.
    /// </summary>
    IEnumerator ErrorMSG_SUB(bool ShowBackButton, string ErrorTITLE, string ErrorMSG, string ErrorTXT_ID, string link1_msg, string link1_url, string link2_msg, string link2_url)
    {
        GUI_BAR_Script.CheckVisibilities();
        GUI_BAR_Script.SetErrorFX(new ALL.FxHandler(GUI_BAR_Script.ERROR_Main));


        //definimos la UI
        GUI_ERROR = true;
        GUI_ERROR_Script.ERROR_data.ErrorTITLE = ErrorTITLE;
        GUI_ERROR_Script.ERROR_data.ErrorMSG = ErrorMSG;
        GUI_ERROR_Script.ERROR_data.ErrorTXT = null;

        // The connection-lost image is attached only while the connection state is Disconnected;
        // otherwise ErrorTXT stays null.
        if ((ALL.GV.ENLACER.Connection == ConnectioState.Disconnected))
        {
            GUI_ERROR_Script.ERROR_data.ErrorTXT = ConnectionLostImage;
        }



        GUI_ERROR_Script.ERROR_data.link1_msg = link1_msg;
        GUI_ERROR_Script.ERROR_data.link1_url = link1_url;

        GUI_ERROR_Script.ERROR_data.link2_msg = link2_msg;
        GUI_ERROR_Script.ERROR_data.link2_url = link2_url;


        #region traducimos los textos del error

        // The random suffix keeps each error's task name distinct.
        string randomArTracking = AbstractObject.Ⴀ(440422250, 5) + UnityEngine.Random.value;
        ALL.TASK_lib.MultiTASK TaskMaster = AbstractObject.ႥႤ(new ALL.TASK_lib.MultiTASK(randomArTracking, 1), 634, 631);

        #region agregamos un item que me representa una descarga

        ALL.TASK_lib.TASK_ITEM NuevaDescarga;
        NuevaDescarga = TaskMaster.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(GUI_CURSOR.Ⴓ(1717595282, 0), ErrorTXT_ID));
        // Looks up or downloads ErrorTXT_ID as an asset bundle through the NuevaDescarga item.
        ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(NuevaDescarga, ErrorTXT_ID, new string[] {
            CameraProjecter_Script.Ⴅ(875872801, 8)
        }, ALL.ENLACER_lib.ATLAS_Instruction.DownloadAssetBundle);
        #endregion
        #region agregamos un item que me muestra mensaje
        NuevaDescarga = TaskMaster.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(GUI_CURSOR.Ⴓ(1717595278, 2)));
        // The title, message and link label fields are passed by ref to ViewMODE_Script.Ⴄ together
        // with their task items.
        ViewMODE_Script.Ⴄ(NuevaDescarga, ref GUI_ERROR_Script.ERROR_data.ErrorTITLE, new string[] {
            GUI_CURSOR.Ⴓ(1717595276, 0)
        }, 602, 587);

        #endregion
        #region agregamos un item que me muestra mensaje
        NuevaDescarga = TaskMaster.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(AbstractObject.Ⴀ(440422251, 4)));

        ViewMODE_Script.Ⴄ(NuevaDescarga, ref GUI_ERROR_Script.ERROR_data.ErrorMSG, new string[] {
            AbstractObject.Ⴀ(440422250, 5)
        }, 933, 948);
        #endregion
        #region agregamos un item que me muestra mensaje
        NuevaDescarga = TaskMaster.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(AbstractObject.Ⴓ(153644304, 8)));

        ViewMODE_Script.Ⴄ(NuevaDescarga, ref GUI_ERROR_Script.ERROR_data.link1_msg, new string[] {
            AbstractObject.Ⴓ(153644319, 7)
        }, 626, 611);


        #endregion
        #region agregamos un item que me muestra mensaje
        NuevaDescarga = TaskMaster.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(MouseOrbit.Ⴗ(1197317936, 4)));

        ViewMODE_Script.Ⴄ(NuevaDescarga, ref GUI_ERROR_Script.ERROR_data.link2_msg, new string[] {
            MouseOrbit.Ⴗ(1197317939, 7)
        }, 957, 940);
        #endregion
        #endregion

        GUI_ERROR_Script.ERROR_data.ShowBackButton = ShowBackButton;

        // Waits at least one frame so the queued tasks can start before the pending counters are
        // checked.
        yield return new UnityEngine.WaitForEndOfFrame();

        #region chequeamos que  que no haya cargas pendientes
        while ((ALL.GV.ENLACER.descargas_pendientes > 0)
            || (ALL.GV.ENLACER.Descargas_Actuales > 0)
            || (ALL.GV.ENLACER.ProcessingPendientes > 0))
        {
            yield return new UnityEngine.WaitForEndOfFrame();
        }
        #endregion


        if ((ShowBackButton == false))
        {
            Deserializador_Script.STOPGAME = true;
        }
    }


    #endregion
    /// <summary>
    /// Hides the error panel; called back by ALL.GV.ENLACER as registered in Awake.
    /// </summary>
    public void ErrorFX_close(System.EventArgs e)
    {
        GUI_ERROR = false; ;//el error necesito cerrarlo
    }
    #endregion

    #region FX GUI VISIBILITY
    /// <summary>
    /// Inverted: true hides these seven flags and false shows them.
    /// </summary>
    public void SetAllGuiTextures(bool new_State)
    {
        this.GUI_TOOLS = !new_State;
        GUI_HEADER = !new_State;
        GUI_ZOOM = !new_State;
        GUI_STATER = !new_State;
        GUI_OPCIONES = !new_State;
        GUI_TIMER = !new_State;
        GUI_CART = !new_State;
    }
    #endregion
    #region NET SPEED
    public void Check_GUI_SPEED()
    {
        GUI_SPEED = true;

        // Hidden only when the average speed is known (non-zero) and below the minimum; a zero
        // average keeps it shown.
        if ((ALL.GV.ENLACER.AverageSpeed < ALL.GV.ENLACER.Minimum_Bytes_per_Second))
        {
            if ((ALL.GV.ENLACER.AverageSpeed != 0))
            {
                GUI_SPEED = false;
            }
        }
    }
    #endregion
    #region VER CARRITO
    public void Check_GUI_CART()
    {
        GUI_CART = true;

        // The cart flag is the inverse of show_Cart.
        if ((ALL.GV.GUIs.show_Cart == true))
        {
            GUI_CART = false;
        }
    }
    #endregion

    #region Anticopy
    public void Check_GUI_ANTICOPY()
    {
        GUI_ANTICOPY = true;

        // The flag is the inverse of the stage's anticopy setting.
        if ((ALL.GV.STAGEs.main.anticopy == true))
        {
            GUI_ANTICOPY = false;
        }
    }
    #endregion
    #region 
    /// <summary>
    /// Shows only the registration module and stops every coroutine on Timer_Script.
    /// </summary>
    public void Show_ResgisterPanel()
    {
        GUI_LOGIN_Script.SHOW_LOGIN_Module = false;
        GUI_LOGIN_Script.SHOW_DEMO_Module = false;
        GUI_LOGIN_Script.SHOW_REG_Module = true;
        Timer_Script.StopAllCoroutines();
    }
    #endregion

    #region 
    public void Show_CuttingNotSupported_Error()
    {
        // Without a back button, the error coroutine sets STOPGAME once loading finishes.
        ErrorMSG(false, CameraProjecter_Script.Ⴅ(875873200, 7), GUI_CURSOR.LastClick.Ⴍ(226833451, 1), string.Empty);
    }
    #endregion

    #region 
    public void Show_ShaderNotSupported_Error()
    {
        ErrorMSG(false, CameraProjecter_Script.Ⴅ(875873207, 0), WELCOME_Script.Ⴄ(597902917, 5), string.Empty);
    }
    #endregion

    public void Start()
    {
    }

    public void OpeningMSG(Rect Area, float Wait)
    {
        // Needs ATArr[196] to be non-null; the animated suffix from RefreshPoints is appended to
        // its text.
        UnityEngine.GUI.Label(Area, ALL.GV.TRANS.ATArr[196].val + pointTimer_String, CameraProjecter_Script.Ⴅ(875872773, 5));
    }


    public void Vibrate()
    {
    }

    #region LOADER
    /// <summary>
    /// error de la última acción del cargador (LOADER_Script)
    /// </summary>
    public static bool ActionError;

    /// <summary>
    /// una tarea para un paso del cargador (LOADER_Script): Name e ITEM_ID la identifican; URL es la dirección
    /// que pide (welcome, paquetes); Step, el paso del cargador que la lanza
    /// </summary>
    public static TASK_ITEM STeP_Loader(string Name, string ITEM_ID, string URL, string Step)
    {
        // Each call creates its own MultiTASK holding just this one item, tagged with the URL.
        TASK_ITEM TI = Loader_MultiTASK(Step).Add_ITEM(new TASK_ITEM(Name, ITEM_ID));
        TI.packURL = URL;
        return TI;
    }

    /// <summary>
    /// igual, para los pasos que van al servidor propio del cargador (local) o no
    /// </summary>
    public static TASK_ITEM STeP_Loader(string Name, string ITEM_ID, bool local, string Step)
    {
        // Same as the URL overload, but sets the local flag instead of packURL.
        TASK_ITEM TI = Loader_MultiTASK(Step).Add_ITEM(new TASK_ITEM(Name, ITEM_ID));
        TI.local = local;
        return TI;
    }

    private static MultiTASK Loader_MultiTASK(string Step)
    {
        // The random number makes each name unique, so repeated calls for the same step add
        // separate task groups.
        return ALL.GV.TASKS.Create_and_Add_MultiTASK("LOADER STEP: " + Step + " " + UnityEngine.Random.value, 1);
    }

    /// <summary>
    /// el estado del login del panel de bienvenida (WELCOME_Script)
    /// </summary>
    public string LoginState
    {
        // Forwards to the WELCOME_Script found lazily on the panels object.
        get { return Welcome_Script.LoginState; }
    }

    public HashDate PlayCHECK()
    {
        return Welcome_Script.PlayCHECK();
    }

    private WELCOME_Script Welcome_Script
    {
        get
        {
            // Unity's == null is also true for a destroyed component, so the lookup runs again
            // after the object is destroyed.
            if (welcome_Script == null)
            {
                welcome_Script = UnityEngine.GameObject.Find("4.PANELS").GetComponent<WELCOME_Script>();
            }
            return welcome_Script;
        }
    }
    private WELCOME_Script welcome_Script;
    #endregion

    #region BOOK PREPARATION
    /// <summary>
    /// la carpeta del libro ya se preparó (descargó) antes, y cuándo; AlreadyPreparedDATEGG es el prefijo de su clave en PlayerPrefs
    /// </summary>
    public bool AlreadyPrepared;
    public string AlreadyPreparedDATE = string.Empty;
    /// <summary>
    /// Prefix for the PlayerPrefs key of the preparation date.
    /// </summary>
    public string AlreadyPreparedDATEGG = "AlreadyPreparedDATE_";
    /// <summary>
    /// separador del ID del libro al final de la ruta de la carpeta actual
    /// </summary>
    public string BOOK_ID_SUFFIX = "/";
    /// <summary>
    /// el paso en que se prepara el libro, y el paso al que se va después
    /// </summary>
    public GUIStep PreBookStep = GUIStep.BookPreparation;
    public GUIStep NextStep = GUIStep.PAGE;
    /// <summary>
    /// Default modal window of 400 by 200 at the origin.
    /// </summary>
    public Rect RECTmodalWindow = new Rect(0, 0, 400, 200);
    #endregion

    /// <summary>
    /// capas de las estructuras (sin etiquetas ni fondo): las fotos de CameraProjecter_Script
    /// </summary>
    public LayerMask CullingMask_ESTRUCTURES = -1;

    /// <summary>
    /// idioma del GUI como índice de los textos bilingües: 0 español, 1 inglés
    /// </summary>
    public int GUI_LANG
    {
        // Any language other than Spanish maps to 1.
        get { return (ALL.GV.USER.Language == SystemLanguage.Spanish) ? 0 : 1; }
    }

    /// <summary>
    /// segundos que se tarda en leer un texto (unas 200 palabras por minuto)
    /// </summary>
    public float CalculateSecondsToReadText(string text)
    {
        // Null or empty text needs 0 seconds.
        if (string.IsNullOrEmpty(text))
        {
            return 0;
        }
        // Words are split on spaces, newlines and tabs with empty runs dropped; at 0.3 s per word,
        // 50 words give 15 seconds.
        int words = text.Split(new char[] { ' ', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries).Length;
        return words * 60f / 200f;
    }
}
