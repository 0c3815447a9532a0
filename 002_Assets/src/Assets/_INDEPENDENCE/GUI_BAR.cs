/*
 * Builds and draws a collapsible left-side button bar for an IMGUI interface, and hosts the
 * windows that sit around it: an extension panel, an easy panel, a central popup, the ads overlay,
 * the error screen and flash messages. Awake looks up the scene components it needs and fills
 * UIBar with sixteen groups of UIButt entries. Each entry gets click handlers and a conditions
 * callback that sets its active flag. MakeGUI calls GUI.Window, so it must run inside an OnGUI
 * pass; it animates the bar width and then opens each window whose content comes from a swappable
 * FxHandler event or InterfaceWindow. EvaluateMouseOver writes which of these areas hold the
 * cursor into ALL.GV.STAGEs.main.ACT.AA, and CheckVisibilities reruns every button's conditions
 * after a state change.
 */
using UnityEngine;
using System.Collections;
using ALL;
public class GUI_BAR : MonoBehaviour {
    /// <summary>
    /// Window rectangles in corrected GUI space, with the origin at the top left. Mouse positions
    /// are scaled by ScreenWidthRel and ScreenHeightRel and flipped against ScreenHeightCorrected
    /// before they are tested against these rectangles. MakeGUI animates BAR_windowRectangle.width
    /// between buttWidthHeight and about 200.
    /// </summary>
    public Rect BAR_windowRectangle,
		CENT_windowRectangle,
		HOTCOMP_windowRectangle,
		ADDS_windowRectangle,
		ERROR_windowRectangle,
		FLASH_windowRectangle,
		EASY_windowRectangle;
	/// <summary>
	/// MoreThanHalfScreen is recomputed in every MakeGUI and hides the right-hand icon column when
	/// bar plus extension panel are large. When BAR_advanced is false, buttons whose advanced flag
	/// is set get neither a row nor a click area.
	/// </summary>
	public bool MoreThanHalfScreen, BAR_advanced;
	public HOME_Script HOME_Script;
	public TEST_Script  TEST_Script;
	/// <summary>
	/// Serves both as the height of every bar row and as the width the collapsed bar shrinks
	/// towards; padding insets each icon inside its square.
	/// </summary>
	public int buttWidthHeight = 40;
	public int padding = 2;
	public int ExtendWidth = 10;
	public Texture2D separador,
					separador_vertical,
		DragIndicator,
			UIBut_RED,
			UIBut_TIMER,
			UIBut_ANTICOPY,
			UIBut_ADRENO,
			UIBut_CART,
			UIBut_PERFORMANCE,
			UIBut_SHOWMENU,
			UIBut_TUTORIAL,
			UIBut_LOGIN,
			UIBut_ACADEMY,
			UIBut_PERSONAL,
			UIBut_SELFBOOK,
			UIBut_BIBLIO,
			UIBut_ATLAS,
			UIBut_INF,
			UIBut_SHORTCUTS,
			UIBut_CREATIONS,
			UIBut_HISTOLOGY,
			UIBut_VIEWMODE,
			UIBut_TOOLS,
			UIBut_SCREENSHOT,
			UIBut_TIMELINE,
            UIBut_ZOOMMORE,
            UIBut_ZOOMBOUND,
            UIBut_ZOOMLESS,
            UIBut_STATERMORE,
            UIBut_STATERLESS,
            UIBut_REPORT,
            UIBut_OPCIONES,
            UIBut_SHARE,
            UIBut_EXIT;
    /// <summary>
    /// Holds the UIGroup array that Awake fills; drawing order and separator gaps follow the group
    /// index.
    /// </summary>
    public UIBar UIBar;
    /// <summary>
    /// Drives the width animation and several button conditions. EvaluateMouseOver clears it when
    /// the mouse is used outside the bar, and TOOGLE_GUI_SHOWMENU flips it.
    /// </summary>
    public bool BarExpanded;
    public bool NoExpandir;
    public GUIStyle EXT_mask;
    public float RightBarWidth;
    /// <summary>
    /// Starts true, so the LOGIN button stays hidden even with empty credentials until this flag is
    /// cleared.
    /// </summary>
    public bool HideLogin = true;
    /// <summary>
    /// Added to the y of the horizontal separator drawn between groups.
    /// </summary>
    public int TinyScreen_OFFSET;
    /// <summary>
    /// A null value means no panel of that kind is open. Change them only through
    /// Set_ExtensionInterface and Set_EasyInterface, so the panel being replaced gets its closing
    /// callback.
    /// </summary>
    ALL.GUI_lib.InterfaceWindow ExtensionIF, EasyIF;
    /// <summary>
    /// Kept in mouse pixel space with y pointing up; SetCENTOnCenterFX converts it to GUI space.
    /// </summary>
    public Vector2 CentralFX_center;
    public float BAR_OFFSET;
    public Texture2D MenuUp, MenuDown;
    public Texture2D EnfaticeBG;
    /// <summary>
    /// Scroll and drag state for the bar; DrawBAR rewrites its rectangles on every draw.
    /// </summary>
    public DragHelper DH_Bar = new DragHelper();
    /// <summary>
    /// final_h is the total content height measured by the last DrawBAR_DRAGABLEAREA call, so the
    /// next DrawBAR sizes the scroll area with a value that is one draw old. maxdrag is screen
    /// height minus that height and is negative when the buttons overflow.
    /// </summary>
    public float final_h, maxdrag;
    public ALL.GUI_lib.GUIStep Last_GUISTEP;
    //
    private int BAR_windowID = 100;
    private int EXT_windowID = 101;
    private int EXTRA_windowID = 201;
    private int CENT_windowID = 102;
    private int HOTCOMP_windowID = 103;
    private int ADDS_windowID = 104;
    private int ERROR_windowID = 105;
    /// <summary>
    /// Passed by ref to MakeFLASH_window, which may therefore change it.
    /// </summary>
    private int FLASH_windowID = 106;
    private int EASY_windowID = 107;
    private Vector2 scrollStart = Vector2.zero;
    /// <summary>
    /// Starts true and turns false for good the first time the drag helper reports a nonzero
    /// vertical acceleration.
    /// </summary>
    private bool showDragIndicator = true;
    private float barAlpha = 1f;
    private Color barColor = Color.white;
    private bool firstShortcutsLoad = true;
    /// <summary>
    /// Set by WaitingForExitCorr: 1 for the first 0.3 s, 2 for the following 5 s, then 0.
    /// </summary>
    private int exitWarningStep;
    //
    private AccionActual AccionActual;
    private STATER_Script GUISTATER_Script;
    private MouseOrbit MouseOrbit;
    private CameraProjecter_Script GUIDAMAGES_Script;
    private ControlZoom GUICONTROLZOOM_Script;
    private ViewMODE_Script GUI_ViewMODE_Script;
    private LABELS_Script GUI_LABELS_Script;
    private FOLDERS_Script GUI_FOLDERS_Script;
    private GUITexture GUI_BAR_Texture;
    private GUI_CONTROLLER GUI_CONTROLLER_Script;
    private Deserializador_Script GUI_ALARM_Script;
    private LOADER_Script GUI_CURSOR_Script;
    //
    public event FxHandler ExtensionFX;
    public event FxHandler CentralFX;
    public event FxHandler HotCompFX;
    public event FxHandler EasyFX;
    public event FxHandler AddsFX;
    public event FxHandler ErrorFX;
    //
    public void Awake() {
		// A zero height lets MakeGUI's Mathf.Max raise the bar to full screen height on the first
		// draw.
		BAR_windowRectangle.height = 0;
		// isActive and TRIAL are built with the same flags. Only the OPCIONES and EXIT buttons
		// receive isActive; every other button receives TRIAL.
		visibility isActive = new visibility (false, false, true, true, false, false, false, false, false, false, false, false, false, false, false, false, false);
		visibility TRIAL = new visibility (false, false, true, true, false, false, false, false, false, false, false, false, false, false, false, false, false);
		// GameObject.Find returns null for missing or inactive objects, and GetComponent on that
		// null throws. All of these references must be in place before the Set* calls at the end
		// of Awake, because those calls go through GUI_CONTROLLER_Script.
		TEST_Script = (TEST_Script)Camera.main.GetComponent (typeof(TEST_Script));
		HOME_Script = (HOME_Script)GameObject.Find ("WorldMap").GetComponent (typeof(HOME_Script));
		AccionActual = (AccionActual)Camera.main.GetComponent (typeof(AccionActual));
		GUISTATER_Script = (STATER_Script)Camera.main.GetComponent (typeof(STATER_Script));
		MouseOrbit = (MouseOrbit)Camera.main.GetComponent (typeof(MouseOrbit));
		GUIDAMAGES_Script = (CameraProjecter_Script)Camera.main.GetComponent (typeof(CameraProjecter_Script));
		GUICONTROLZOOM_Script = (ControlZoom)Camera.main.GetComponent (typeof(ControlZoom));
		GUI_ViewMODE_Script = (ViewMODE_Script)Camera.main.GetComponent (typeof(ViewMODE_Script));
		GUI_LABELS_Script = (LABELS_Script)GameObject.Find ("GUI_LABELS").GetComponent (typeof(LABELS_Script));
		GUI_FOLDERS_Script = (FOLDERS_Script)GameObject.Find ("FoldersInterface").GetComponent (typeof(FOLDERS_Script));
		GUI_BAR_Texture = (GUITexture)GetComponent (typeof(GUITexture));
		GUI_CONTROLLER_Script = (GUI_CONTROLLER)GameObject.Find ("GUI_CURSOR").GetComponent (typeof(GUI_CONTROLLER));
		GUI_ALARM_Script = (Deserializador_Script)GameObject.Find ("Alarm").GetComponent (typeof(Deserializador_Script));
		GUI_CURSOR_Script = (LOADER_Script)GameObject.Find ("GUI_CURSOR").GetComponent (typeof(LOADER_Script));

		// currentGroup starts at -1 and is incremented before each group, so the sixteen groups
		// fill indices 0 to 15 in the order they are drawn from top to bottom.
		UIBar.GroupCount = 16;
		UIBar.UIGroups = new UIGroup[UIBar.GroupCount];
		int currentGroup = -1;
		//CERRAR
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(1);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("GUI_Main5", 25, false, true, false, false, false, UIBut_SHOWMENU, new FxHandler[] {TOOGLE_GUI_SHOWMENU}, TRIAL, TOOGLE_SHOWMENU_conditions));
		//TUTORIAL
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(1);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("page_attach", 24, false, true, false, false, false, UIBut_TUTORIAL, new FxHandler[] {TOOGLE_GUI_TUTORIAL,ENFATIZE_ISOLATED}, TRIAL, TOOGLE_TUTORIAL_conditions));
		//PERFORMANCE
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(1);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("chart_line", 29, false, true, false, false, false, UIBut_PERFORMANCE, new FxHandler[] {TOOGLE_GUI_PERFORMANCE}, TRIAL, TOOGLE_PERFORMANCE_conditions));
		//RED
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(1);
		// The RED conditions callback always clears active and the handler list is empty, so this
		// button never shows and never acts.
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("New", 0, false, true, false, false, false, UIBut_RED, new FxHandler[] {}, TRIAL, TOOGLE_RED_conditions));
		//TIMER
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(1);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("hourglass", 1, false, true, false, false, false, UIBut_TIMER, new FxHandler[] {}, TRIAL, TOOGLE_TIMER_conditions));
		//ANTICOPY
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(1);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("lock_mini", 2, false, true, false, false, false, UIBut_ANTICOPY, new FxHandler[] {}, TRIAL, TOOGLE_ANTICOPY_conditions));
		//ADRENO
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(1);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("ico_cutter_mini", 3, false, true, false, false, false, UIBut_ADRENO, new FxHandler[] {}, TRIAL, TOOGLE_ADRENO_conditions));
		//ACADEMY
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(1);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("key_open", 22, false, true, false, false, false, UIBut_ACADEMY, new FxHandler[] {Open_LOGIN}, TRIAL, TOOGLE_ACADEMY_conditions));
		//PERSONAL-SELFBOOK
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(2);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("user", 5, false, true, false, false, false, UIBut_PERSONAL, new FxHandler[] {TOOGLE_GUI_PERSONAL,ENFATIZE_ISOLATED}, TRIAL, TOOGLE_PERSONAL_conditions));
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("script_heart", 6, false, true, false, false, false, UIBut_SELFBOOK, new FxHandler[] {TOOGLE_GUI_SELFBOOK,ENFATIZE_ISOLATED}, TRIAL, TOOGLE_SELFBOOK_conditions));
		//BIBLIO
		currentGroup++;
		// This group is sized 4, and BIBLIO, ATLAS, INF and CREATIONS all go into it. They are
		// therefore stacked without the separator gap that DrawBAR_DRAGABLEAREA adds only between
		// groups.
		UIBar.UIGroups [currentGroup] = new UIGroup(4);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("key", 7, false, false, false, false, false, UIBut_BIBLIO, new FxHandler[] {TOOGLE_GUI_LIBRARY,ENFATIZE_ISOLATED}, TRIAL, TOOGLE_LIBRARY_conditions));
		//ATLAS
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("book_open", 8, false, false, false, false, false, UIBut_ATLAS, new FxHandler[] {TOOGLE_GUI_BOOK,ENFATIZE_ISOLATED}, TRIAL, TOGGLE_BOOK_conditions));
		//INF
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("information", 9, false, false, false, false, false, UIBut_INF, new FxHandler[] {TOOGLE_GUI_PAGE,ENFATIZE_ISOLATED}, TRIAL, TOGGLE_INF_conditions));
		//CREATIONS
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("rainbow", 26, false, false, true, false, false, UIBut_CREATIONS, new FxHandler[] {TOOGLE_GUI_CREATIONS,ENFATIZE_ISOLATED}, TRIAL, TOGGLE_CREATIONS_conditions));
		//CART
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(1);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("cart", 4, false, true, false, false, false, UIBut_CART, new FxHandler[] {OpenSTORE}, TRIAL, TOOGLE_CART_conditions));
		//TIMELINE
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(1);
		UIBar.UIGroups [currentGroup].Add_UIButt (new UIButt ("image_multiple", 12, false, true, true, false, false, UIBut_TIMELINE, new FxHandler[] {
			TOOGLE_GUI_TIMELINE,
			ENFATIZE_ISOLATED
		}, TRIAL, TOGGLE_TIMELINE_conditions));
		//HISTOLOGY
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(3);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("chart_bar", 13, false, false, true, false, false, UIBut_HISTOLOGY, new FxHandler[] {TOOGLE_GUI_HISTOLOGY,ENFATIZE_ISOLATED}, TRIAL, TOGGLE_HISTOLOGY_conditions));
		//OPCIONES!
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(1);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("cog", 20, false, true, false, false, false, UIBut_OPCIONES, new FxHandler[] {TOOGLE_GUI_OPCIONES,ENFATIZE_ISOLATED}, isActive, TOGGLE_OPTIONS_conditions));
		//LOGIN
		currentGroup++;
		UIBar.UIGroups [currentGroup] = new UIGroup(1);
		UIBar.UIGroups [currentGroup].Add_UIButt(new UIButt("login", 23, false, true, false, false, false, UIBut_LOGIN, new FxHandler[] {Open_LOGIN,ENFATIZE_ISOLATED}, TRIAL, TOOGLE_LOGIN_conditions));
        //EXIT
        currentGroup++;
        UIBar.UIGroups[currentGroup] = new UIGroup(1);
        UIBar.UIGroups[currentGroup].Add_UIButt(new UIButt("GUI_Main4", 21, false, true, false, false, false, UIBut_EXIT, new FxHandler[] { EXIT }, isActive, TOOGLE_EXIT_conditions));
        // TranslateBar runs after every button exists. The following calls start with no panels
        // open, install the default hot-comp, ads and error handlers, and trigger the first
        // visibility pass. SetAddsFX also resets AddTime and vibrates at this point if the ads
        // script is present.
        UIBar.TranslateBar();
		Set_ExtensionInterface(null);
		Set_EasyInterface(null);
		SetHotCompFX(HOTCOMP_Main);
		SetAddsFX(NOTHING_ADDS);
		SetErrorFX(NOTHING_ERROR);
    }
    //
    public void EvaluateMouseOver()
    {
		// Every flag is cleared first and set only on a hit, so the flags never keep a stale true
		// from an earlier call. The mouse is mapped to GUI space by scaling and flipping y. For
		// example, with ScreenHeightRel 1 and ScreenHeightCorrected 800, a mouse y of 700 tests as
		// GUI y 100.
		ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_BAR = false;
		if (BAR_windowRectangle.Contains (new Vector2 (Input.mousePosition.x * GUI_CONTROLLER_Script.ScreenWidthRel, GUI_CONTROLLER_Script.ScreenHeightCorrected - Input.mousePosition.y * GUI_CONTROLLER_Script.ScreenHeightRel)))
		{
			ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_BAR = true;
		}else{
			// Any mouse activity outside the bar (a MouseStep other than none) collapses an
			// expanded bar, and the visibility pass then hides the buttons that are shown only
			// when expanded.
			if(BarExpanded){
				if(ALL.GV.STAGEs.main.ACT.AA.MouseStep!=ALL.AA_lib.mouseStep.none){
					BarExpanded = false;
					CheckVisibilities ();
				}
			}
		}
		ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_FLASH = false;
		if (FLASH_windowRectangle.Contains (new Vector2 (Input.mousePosition.x * GUI_CONTROLLER_Script.ScreenWidthRel, GUI_CONTROLLER_Script.ScreenHeightCorrected - Input.mousePosition.y * GUI_CONTROLLER_Script.ScreenHeightRel)))
		{
			// The flash area counts as hovered only while IsAFHReady reports true.
			if (GUI_CONTROLLER_Script.GUI_FLASH_Script.IsAFHReady ()) {
				ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_FLASH = true;
			}
		}
		ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_EXT = false;
		if(ExtensionIF!=null)
		if (ExtensionIF.TotalArea.Contains (new Vector2 (Input.mousePosition.x * GUI_CONTROLLER_Script.ScreenWidthRel, GUI_CONTROLLER_Script.ScreenHeightCorrected - Input.mousePosition.y * GUI_CONTROLLER_Script.ScreenHeightRel)))
		{
			ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_EXT = true;
		}
		ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_EASY = false;
		if(EasyIF!=null)
		if (EasyIF.TotalArea.Contains (new Vector2 (Input.mousePosition.x * GUI_CONTROLLER_Script.ScreenWidthRel, GUI_CONTROLLER_Script.ScreenHeightCorrected - Input.mousePosition.y * GUI_CONTROLLER_Script.ScreenHeightRel)))
		{
			ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_EASY = true;
		}
		ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_CENT = false;
		// The central, ads and error areas count only while their content is live: CentralFX set,
		// an ad type other than undefined, and GUI_ERROR on, respectively.
		if (CentralFX != null)
        if (CENT_windowRectangle.Contains (new Vector2 (Input.mousePosition.x * GUI_CONTROLLER_Script.ScreenWidthRel, GUI_CONTROLLER_Script.ScreenHeightCorrected - Input.mousePosition.y * GUI_CONTROLLER_Script.ScreenHeightRel)))
        {
			ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_CENT = true;
		}
		ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_ADDS = false;
		if(AddsFX!=null){
			if(GUI_CONTROLLER_Script.GUI_ADDS_Script.CurrentAddType!=GUI_ADDS.AddType.undefined){
				if (ADDS_windowRectangle.Contains (new Vector2 (Input.mousePosition.x * GUI_CONTROLLER_Script.ScreenWidthRel, GUI_CONTROLLER_Script.ScreenHeightCorrected - Input.mousePosition.y * GUI_CONTROLLER_Script.ScreenHeightRel)))
				{
					ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_ADDS = true;
				}
			}
		}
		ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_ERROR = false;
		if(ErrorFX!=null){
			if(GUI_CONTROLLER_Script.GUI_ERROR){
				if (ERROR_windowRectangle.Contains (new Vector2 (Input.mousePosition.x * GUI_CONTROLLER_Script.ScreenWidthRel, GUI_CONTROLLER_Script.ScreenHeightCorrected - Input.mousePosition.y * GUI_CONTROLLER_Script.ScreenHeightRel)))
				{
					ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_ERROR = true;
				}
			}
		}
		// The tooltip is cleared only on the transition into an area, that is when this record is
		// true and the LAST record is false. A tooltip left by another area therefore does not
		// linger, and one set while staying inside the area is not wiped every frame.
		if(ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_BAR){
			if(ALL.GV.STAGEs.main.ACT.LAST.MouseOverGUI_BAR==false){
				GUI_CONTROLLER_Script.ToolTipMsg="";
			}
		}
		if (ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_EXT)
				if (!ALL.GV.STAGEs.main.ACT.LAST.MouseOverGUI_EXT) {
						GUI_CONTROLLER_Script.ToolTipMsg = "";
				}
		if (ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_CENT)
				if (!ALL.GV.STAGEs.main.ACT.LAST.MouseOverGUI_CENT) {
						GUI_CONTROLLER_Script.ToolTipMsg = "";
				}
		if(ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_EASY){
			if(ALL.GV.STAGEs.main.ACT.LAST.MouseOverGUI_EASY==false){
				GUI_CONTROLLER_Script.ToolTipMsg="";
			}
		}
		if(ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI_ADDS){
			if(ALL.GV.STAGEs.main.ACT.LAST.MouseOverGUI_ADDS==false){
				GUI_CONTROLLER_Script.ToolTipMsg="";
			}
        }
    }
    //
    public void MakeGUI()
    {
        // MoreThanHalfScreen is recomputed from scratch each call. It becomes true only when bar
        // plus extension width exceed 75% of the scaled screen width and the extension height
        // exceeds 75% of the scaled screen height.
        MoreThanHalfScreen = false;
        if (Get_ExtensionIF () != null) {
						if (BAR_windowRectangle.width + Get_ExtensionIF ().TotalArea.width > Screen.width * .75f * GUI_CONTROLLER_Script.ScreenWidthRel) {
								if (Get_ExtensionIF ().TotalArea.height > Screen.height * .75f * GUI_CONTROLLER_Script.ScreenHeightRel) {
										MoreThanHalfScreen = true;
								}
						}
				}
		// Starting at y -1 with a height of at least screen height plus 5 makes the bar overlap
		// the top and bottom edges.
		BAR_windowRectangle.y = -1;
		BAR_windowRectangle.height = Mathf.Max (BAR_windowRectangle.height, GUI_CONTROLLER_Script.ScreenHeightCorrected + 5);
		// The step shrinks as the width nears its target. Expanding from 40 adds 2*sqrt(160)≈25.3
		// to give 65.3, and the next step adds about 23.2. Near the end, 199 becomes 201 and then
		// stops. Collapsing from 200 gives about 174.7, and near the end 41 becomes 39 and then
		// stops. The width can therefore settle up to about 2 px past either end.
		if(BarExpanded){
			if(BAR_windowRectangle.width<200){
				BAR_windowRectangle.width+=2*Mathf.Sqrt(200-BAR_windowRectangle.width);
			}
		}else{
			if(BAR_windowRectangle.width>buttWidthHeight){
				BAR_windowRectangle.width-=2*Mathf.Sqrt(BAR_windowRectangle.width-buttWidthHeight);
			}
		}
		// While the error flag is set, only the error window is opened and the method returns, so
		// the bar, panels, flash messages and ads are not drawn in that pass.
		if (GUI_CONTROLLER_Script.GUI_ERROR) {
						ERROR_windowRectangle = GUI.Window (ERROR_windowID, ERROR_windowRectangle, MakeERROR, "", ALL.GV.STYLE.MAIN_CANVAS);
						return;
				}
				BAR_windowRectangle = GUI.Window (BAR_windowID, BAR_windowRectangle, MakeBAR, "", ALL.GV.STYLE.EXT_BAR);
		if(GUI_CONTROLLER_Script.GetCurrentStep() == ALL.GUI_lib.GUIStep.hot2d || GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.AnatomyText){
			if (!MoreThanHalfScreen) {
								// The icon size is the smaller of 48 and 7.5% of the corrected
								// width, snapped down to 40, 32, 24 or 16. Width 500 gives 37.5,
								// then 32; width 1000 gives 48 unchanged; width 200 gives 15,
								// which is below every snap range and stays 15. Because the checks
								// are chained with strict bounds, 45 becomes 40 and then stays 40.
								RightBarWidth = Mathf.Min (48, GUI_CONTROLLER_Script.ScreenWidthCorrected * 0.075f);
								RightBarWidth = (RightBarWidth < 48 && RightBarWidth > 40) ? 40 : RightBarWidth;
								RightBarWidth = (RightBarWidth < 40 && RightBarWidth > 32) ? 32 : RightBarWidth;
								RightBarWidth = (RightBarWidth < 32 && RightBarWidth > 24) ? 24 : RightBarWidth;
								RightBarWidth = (RightBarWidth < 24 && RightBarWidth > 16) ? 16 : RightBarWidth;
								// Icons in this column are stacked from the top at y = 10 +
								// (RightBarWidth + 10) * k, with k as the slot index. Slot 0 opens
								// the social URL from ALL.GV.ENLACER, slot 1 is rating and slot 2
								// is donation.
								if (GUI.Button (new Rect (GUI_CONTROLLER_Script.ScreenWidthCorrected - 10 - RightBarWidth, 10 + (10+RightBarWidth) * 0, RightBarWidth, RightBarWidth), GUI_CONTROLLER_Script.GUI_ATLAS_Script.TX_FBliked, GUI_CONTROLLER_Script.TransparentBut)) 
								{
										Application.OpenURL (ALL.GV.ENLACER.SocialUrl_Facebook);
								}
								if (ALL.GV.GUIs.show_InAppRating) {
										if (!GUI_CONTROLLER_Script.GUI_ADDS_Script.RATED) {
												// The rating star is drawn only on Android or in the
												// Windows editor, and only while show_InAppRating is
												// on and RATED is false.
												if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor) {
														if (GUI.Button (new Rect (GUI_CONTROLLER_Script.ScreenWidthCorrected - 10 - RightBarWidth, 10 + (RightBarWidth + 10) * 1, RightBarWidth, RightBarWidth), GUI_CONTROLLER_Script.GUI_ADDS_Script.RatingStar, GUI_CONTROLLER_Script.TransparentBut)) {
																// The click takes effect only when AA.MouseOverGUI
																// is false. A press aimed at another GUI area that
																// also lands on this button is then ignored.
																if (!ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI) {
																		GUI_CONTROLLER_Script.GUI_ADDS_Script.CurrentAddType = GUI_ADDS.AddType.Rating;
																		GUI_CONTROLLER_Script.GUI_BAR_Script.SetAddsFX (GUI_CONTROLLER_Script.GUI_BAR_Script.ADDS_main);
																}
														}
												}
										}
								}

								if (ALL.GV.GUIs.DISABLE_ADDS == false) {
										if (ALL.GV.GUIs.show_ADDS_Donation > 0) {
												if (GUI.Button (new Rect (GUI_CONTROLLER_Script.ScreenWidthCorrected - 10 - RightBarWidth, 10 + (RightBarWidth + 10) * 2, RightBarWidth, RightBarWidth), GUI_CONTROLLER_Script.GUI_ATLAS_Script.TX_HelpALmini2 (), GUI_CONTROLLER_Script.TransparentBut)) {
														if (!ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI) {
																GUI_CONTROLLER_Script.GUI_ADDS_Script.CurrentAddType = GUI_ADDS.AddType.Supporter;
																SetAddsFX (ADDS_main);
														}
												}
										}
								}

                // The screenshot button sits in the bottom-right corner and appears only on
                // Android, in hot2d, and outside a RotationStage.
                if (Application.platform == RuntimePlatform.Android)
                {
                    if (GUI_CONTROLLER_Script.GetCurrentStep() == ALL.GUI_lib.GUIStep.hot2d)
                    {
                        if (ALL.GV.STAGEs.main.StageType != ALL.PAGES_lib.ATLAS_StageTypes.RotationStage)
                        {
                            if (GUI.Button(new Rect(GUI_CONTROLLER_Script.ScreenWidthCorrected - 10 - RightBarWidth, GUI_CONTROLLER_Script.ScreenHeightCorrected - 10 - RightBarWidth * 1, RightBarWidth, RightBarWidth), GUI_CONTROLLER_Script.GUI_BAR_Script.UIBut_SCREENSHOT, GUI_CONTROLLER_Script.TransparentBut))
                            {
                                if (!ALL.GV.STAGEs.main.ACT.AA.MouseOverGUI)
                                {
                                    GUI_CONTROLLER_Script.GUI_BAR_Script.SCREENSHOT(new System.EventArgs());
                                }
                            }
                        }
                    }
                }
			}
		}
        if (CentralFX != null)
				CENT_windowRectangle = GUI.Window (CENT_windowID, new Rect (CENT_windowRectangle.x, CENT_windowRectangle.y, CENT_windowRectangle.width, CENT_windowRectangle.height), MakeCENT, "", ALL.GV.STYLE.TRANSPARENT_BUTTON);
		if(ExtensionIF!=null){
				// The extension panel is sent to the back so the bar and the other windows opened
				// in this pass draw over it. The rectangle returned by GUI.Window is written back,
				// so the panel's size and position persist.
				ExtensionIF.TotalArea = GUI.Window (EXT_windowID, ExtensionIF.TotalArea, MakeEXT_IF, "",ALL.GV.STYLE.EXT_MASK);
				GUI.BringWindowToBack(EXT_windowID);
		}
		if (EasyIF != null)
		{
			// The easy panel is opened only on timeline or animation stages in hot2d. Outside
			// those, it stays assigned but is neither drawn nor brought to the back.
			if (ALL.GV.STAGEs.main.StageType == ALL.PAGES_lib.ATLAS_StageTypes.TimelineStage || ALL.GV.STAGEs.main.StageType == ALL.PAGES_lib.ATLAS_StageTypes.AnimationStage)
			{
				if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d)
				{
					EasyIF.TotalArea = GUI.Window(EASY_windowID, EasyIF.TotalArea, MakeEASY_IF, "", ALL.GV.STYLE.GL_SilverBK);
					GUI.BringWindowToBack(EASY_windowID);
				}
			}
		}
		// A flash window needs a non-empty queue, a current message and that message's ready flag;
		// the callee receives both the rectangle and the ID by ref.
		if (GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.count > 0)
		{
			if (GUI_CONTROLLER_Script.GUI_FLASH_Script.CurrentMsg != null)
			{
				if (GUI_CONTROLLER_Script.GUI_FLASH_Script.CurrentMsg.ready)
				{
					GUI_CONTROLLER_Script.GUI_FLASH_Script.MakeFLASH_window (ref FLASH_windowRectangle, ref FLASH_windowID);
				}
			}
		}
		// The ads window is opened whenever an ad type is chosen and is forced to the front over
		// every other window.
		if(GUI_CONTROLLER_Script.GUI_ADDS_Script.CurrentAddType != GUI_ADDS.AddType.undefined){
			ADDS_windowRectangle = GUI.Window (ADDS_windowID, new Rect(ADDS_windowRectangle.x, ADDS_windowRectangle.y, ADDS_windowRectangle.width, ADDS_windowRectangle.height),MakeADDS, "", ALL.GV.STYLE.TRANSPARENT_BUTTON);
			GUI.BringWindowToFront(ADDS_windowID);
		}
	}
    public void CheckVisibilities()
    {
		// The current GUIStep is read once and handed to the routine. StartCoroutine runs the body
		// at once up to its single yield, so every button's active flag is updated before this
		// call returns.
		StartCoroutine (CheckVisibilities_SUB(GUI_CONTROLLER_Script.GetCurrentStep ()));
    }
    public IEnumerator CheckVisibilities_SUB(ALL.GUI_lib.GUIStep GS)
    {
		// A null group or a null button slot ends the scan at that point; later groups or buttons
		// in the group keep their earlier active value.
		for (int groupIndex = 0; groupIndex < UIBar.GroupCount; groupIndex++) {
			UIGroup uig = UIBar.UIGroups [groupIndex];
			if (uig == null)
				break;
			for (int buttIndex = 0; buttIndex < uig.Count; buttIndex++) {
				UIButt butt = uig.UIbutts [buttIndex];
				if (butt == null)
					break;
				butt.CheckVisibility(ref GS);
			}
		}
		yield return 0;
    }
	//
    public void TOOGLE_RED_conditions(System.EventArgs e)
    {
		((UIBFx)e).B.active = false;
    }
    public void TOOGLE_TIMER_conditions(System.EventArgs e)
    {
    }
    /// <summary>
    /// Shows only in hot2d and only while the main stage's anticopy flag is true.
    /// </summary>
    public void TOOGLE_ANTICOPY_conditions(System.EventArgs e)
    {
		if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
						if (ALL.GV.STAGEs.main.anticopy) {
								((UIBFx)e).B.active = true;
						} else {
								((UIBFx)e).B.active = false;
						}
				} else {
						((UIBFx)e).B.active = false;
				}
    }
    /// <summary>
    /// Shows only when CuttingNotSupported is set and n_cortadoesferico or n_cortadoplano is above
    /// zero.
    /// </summary>
    public void TOOGLE_ADRENO_conditions(System.EventArgs e)
    {
		if (ALL.GV.SHADERs.CuttingNotSupported) {
			if (ALL.GV.STAGEs.main.GOs.InPlay.n_cortadoesferico > 0) {
															((UIBFx)e).B.active = true;
							} else {
													if (ALL.GV.STAGEs.main.GOs.InPlay.n_cortadoplano > 0) {
															((UIBFx)e).B.active = true;
													} else {
															((UIBFx)e).B.active = false;
													}
							}
				} else {
						((UIBFx)e).B.active = false;
				}
    }
    /// <summary>
    /// Mirrors ALL.GV.GUIs.show_Cart directly, regardless of GUI step or bar state.
    /// </summary>
    public void TOOGLE_CART_conditions(System.EventArgs e)
    {
	if (ALL.GV.GUIs.show_Cart) {
					((UIBFx)e).B.active = true;
			} else {
				((UIBFx)e).B.active = false;
			}
    }
    public void TOOGLE_ACADEMY_conditions(System.EventArgs e)
    {
		// Requires both an academy user, as judged by PACKITEM.IsAcademyUser on the current
		// credentials, and the hot2d step.
		if(LOADER_Script.PACKITEM.IsAcademyUser (ALL.GV.USER.CREDS)){
			if(GUI_CONTROLLER_Script.GetCurrentStep()==ALL.GUI_lib.GUIStep.hot2d){
				((UIBFx)e).B.active = true;
			}else{
				((UIBFx)e).B.active = false;
			}
		}else{
			((UIBFx)e).B.active = false;
		}
    }
    //
    public void TOOGLE_LOGIN_conditions(System.EventArgs e)
    {
		// Shows only when the credentials are empty, the step is hot2d and HideLogin is false; any
		// logged-in state hides it.
		if (Deserializador_Script.IsEmptyCreds(ALL.GV.USER.CREDS)) {
				if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
						if (HideLogin) {
								((UIBFx)e).B.active = false;
						} else {
								((UIBFx)e).B.active = true;
						}
				} else {
						((UIBFx)e).B.active = false;
				}
		} else {
				((UIBFx)e).B.active = false;
		}
    }
    /// <summary>
    /// Visible in hot2d while FPS_Alert_Inertia is above zero.
    /// </summary>
    public void TOOGLE_PERFORMANCE_conditions(System.EventArgs e)
    {
		if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
						if (ALL.GV.QUALITYs.FPS_Alert_Inertia > 0) {
								((UIBFx)e).B.active = true;
						} else {
								((UIBFx)e).B.active = false;
						}
				} else {
						((UIBFx)e).B.active = false;
				}
    }
    /// <summary>
    /// The exact inverse of BarExpanded, so this button is visible only while the bar is collapsed.
    /// </summary>
    public void TOOGLE_SHOWMENU_conditions(System.EventArgs e)
    {
		if(!BarExpanded)
		{
			((UIBFx)e).B.active = true;
		}else{
			((UIBFx)e).B.active = false;
		}
    }
    public void TOOGLE_TUTORIAL_conditions(System.EventArgs e)
    {
	// Shown only while the bar is expanded and the step is hot2d.
	if (BarExpanded) {
					if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
							((UIBFx)e).B.active = true;
					} else {
							((UIBFx)e).B.active = false;
					}
			} else {
					((UIBFx)e).B.active = false;
			}
    }
    //
    public void TOOGLE_SELFBOOK_conditions(System.EventArgs e)
    {
	// All four checks must pass: valid credentials, show_personalbook, non-empty credentials, and
	// the hot2d step.
	if (STATER_Script.HasValidCreds(ALL.GV.USER.CREDS) && ALL.GV.GUIs.show_personalbook) {
			if (!Deserializador_Script.IsEmptyCreds(ALL.GV.USER.CREDS)) {

					if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
							((UIBFx)e).B.active = true;
					} else {
							((UIBFx)e).B.active = false;
					}
			} else {
					((UIBFx)e).B.active = false;
			}
		} else {
			((UIBFx)e).B.active = false;
		}
    }
    //
    public void TOOGLE_PERSONAL_conditions(System.EventArgs e)
    {
		// Same as the SELFBOOK check but without the show_personalbook switch.
		if(STATER_Script.HasValidCreds(ALL.GV.USER.CREDS) && !Deserializador_Script.IsEmptyCreds(ALL.GV.USER.CREDS)){
			if(GUI_CONTROLLER_Script.GetCurrentStep()==ALL.GUI_lib.GUIStep.hot2d){
				((UIBFx)e).B.active = true;
			}else{
				((UIBFx)e).B.active = false;
			}
		}else{
			((UIBFx)e).B.active = false;
		}
    }
    public void TOOGLE_LIBRARY_conditions(System.EventArgs e)
    {
		if(GUI_CONTROLLER_Script.GetCurrentStep()==ALL.GUI_lib.GUIStep.hot2d){
			((UIBFx)e).B.active = true;
		}else{
			((UIBFx)e).B.active = false;
		}
    }
    //
    public void TOGGLE_INF_conditions(System.EventArgs e)
    {
		// Hides when no page is selected or when the selected page's NULL flag is set; otherwise
		// it follows the hot2d step.
		if (ALL.GV.PAGs.selectedPAG != null) {
			if (ALL.GV.PAGs.selectedPAG.NULL) {
				((UIBFx)e).B.active = false;
			} else {
				if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
					((UIBFx)e).B.active = true;
				} else {
					((UIBFx)e).B.active = false;
				}
			}
		} else {
			((UIBFx)e).B.active = false;
		}
    }
    //
    public void TOGGLE_BOOK_conditions(System.EventArgs e)
    {
		// Same pattern as the INF check, applied to the stage's selected folder.
		if (ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER != null) {
			if (ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER.NULL) {
				((UIBFx)e).B.active = false;
			} else {
				if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
					((UIBFx)e).B.active = true;
				} else {
					((UIBFx)e).B.active = false;
				}
			}
		} else {
			((UIBFx)e).B.active = false;
		}
    }
    //
    public void TOGGLE_OPTIONS_conditions(System.EventArgs e)
    {
		// Needs both hot2d and an expanded bar.
		if(GUI_CONTROLLER_Script.GetCurrentStep()==ALL.GUI_lib.GUIStep.hot2d){
			if (BarExpanded) {
				((UIBFx)e).B.active = true;
			} else {
				((UIBFx)e).B.active = false;
			}
		}else{
			((UIBFx)e).B.active = false;
		}
    }
    public void TOGGLE_STATER_conditions(System.EventArgs e)
    {
		if(GUI_CONTROLLER_Script.GetCurrentStep()==ALL.GUI_lib.GUIStep.hot2d){
            // Shows when the stage has at least one stater entry.
            if (ALL.GV.STAGEs.main.STATEs.StaterCOUNT > 0)
            {
				((UIBFx)e).B.active = true;
			}else{
				((UIBFx)e).B.active = false;
			}
		}else{
			((UIBFx)e).B.active = false;
		}
    }
    public void TOGGLE_SCREENSHOT_conditions(System.EventArgs e)
    {
	// Active only on Android, in hot2d, with the bar collapsed and outside a RotationStage, which
	// matches the screenshot icon that MakeGUI draws.
	if (UnityEngine.Application.platform == RuntimePlatform.Android) {
			if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
					if (!BarExpanded) {
							if (ALL.GV.STAGEs.main.StageType != ALL.PAGES_lib.ATLAS_StageTypes.RotationStage) {
									((UIBFx)e).B.active = true;
							} else {
									((UIBFx)e).B.active = false;
							}
					} else {
							((UIBFx)e).B.active = false;
					}
			} else {
					((UIBFx)e).B.active = false;
			}
		} else {
				((UIBFx)e).B.active = false;
		}
    }
    public void TOGGLE_SHARE_conditions(System.EventArgs e)
    {
			if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
					((UIBFx)e).B.active = true;
			} else {
					((UIBFx)e).B.active = false;
			}
    }
    public void TOGGLE_TIMELINE_conditions(System.EventArgs e)
    {
		// Hidden once the easy panel already shows the timeline, so the button appears only while
		// the timeline can still be opened. It also needs hot2d and at least one timeline key.
		if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
						if (ALL.GV.STAGEs.main.TIMELINE.KeyCount > 0) {
								if (EasyIF != GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_TIMELINE_easy) {
										((UIBFx)e).B.active = true;
								} else {
										((UIBFx)e).B.active = false;
								}
						} else {
								((UIBFx)e).B.active = false;
						}
				} else {
						((UIBFx)e).B.active = false;
				}
    }
    public void TOGGLE_HISTOLOGY_conditions(System.EventArgs e)
    {
		if (GUI_CONTROLLER_Script.GUI_HISTOLOGY) {
				((UIBFx)e).B.active = true;
		} else {
				((UIBFx)e).B.active = false;
		}
    }
    public void TOGGLE_TOOLS_conditions(System.EventArgs e)
    {
		if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
						// In hot2d, shows when n_counter is above zero or the stage is a Timeline
						// or Section stage.
						if (ALL.GV.STAGEs.main.GOs.InPlay.n_counter > 0
							|| ALL.GV.STAGEs.main.StageType == ALL.PAGES_lib.ATLAS_StageTypes.TimelineStage
							|| ALL.GV.STAGEs.main.StageType == ALL.PAGES_lib.ATLAS_StageTypes.SectionStage) {
								((UIBFx)e).B.active = true;
						} else {
								((UIBFx)e).B.active = false;
						}
				} else {
						((UIBFx)e).B.active = false;
				}
    }
    public void TOGGLE_PUZZLE_conditions(System.EventArgs e)
    {
	if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
					// Needs hot2d, a non-empty ShortCuts_SCHEME_FOLDER_ID and an expanded bar.
					if (ALL.GV.STAGEs.main.FOLDERs.ShortCuts_SCHEME_FOLDER_ID != "") {
							if (BarExpanded) {
									((UIBFx)e).B.active = true;
							} else {
									((UIBFx)e).B.active = false;
							}
					} else {
							((UIBFx)e).B.active = false;
					}
			} else {
					((UIBFx)e).B.active = false;
			}
    }
    public void TOGGLE_CREATIONS_conditions(System.EventArgs e)
    {
	if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.hot2d) {
			// Outside a RotationStage it always shows in hot2d. Inside a RotationStage it shows
			// only when the hot-comp page has at least one container.
			if (ALL.GV.STAGEs.main.StageType != ALL.PAGES_lib.ATLAS_StageTypes.RotationStage) {
								((UIBFx)e).B.active = true;
						} else {
					if (GUI_CONTROLLER_Script.GUI_HOTCOMP_Script.hotcompsPag.contenedores_COUNT > 0) {
								((UIBFx)e).B.active = true;
						} else {
								((UIBFx)e).B.active = false;
								}
						}
				} else {
						((UIBFx)e).B.active = false;
				}
    }
    public void TOGGLE_ZOOM_conditions(System.EventArgs e)
    {
		// The step is read once and compared against five steps; Android always hides the zoom
		// buttons.
		ALL.GUI_lib.GUIStep step = GUI_CONTROLLER_Script.GetCurrentStep();
		if (step == ALL.GUI_lib.GUIStep.hot2d
			|| step == ALL.GUI_lib.GUIStep.Radiography
			|| step == ALL.GUI_lib.GUIStep.AnatomyText
			|| step == ALL.GUI_lib.GUIStep.Histology
			|| step == ALL.GUI_lib.GUIStep.perspective) {
			if (UnityEngine.Application.platform != RuntimePlatform.Android) {
				((UIBFx)e).B.active = true;
			} else {
				((UIBFx)e).B.active = false;
			}
		} else {
			((UIBFx)e).B.active = false;
		}
    }
    //
    public void TOOGLE_EXIT_conditions(System.EventArgs e)
    {
		if(BarExpanded)
		{
            // Shown only with the bar expanded and only on the Windows or macOS player, Android or
            // the Windows editor.
            if (UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer || UnityEngine.Application.platform == RuntimePlatform.OSXPlayer || UnityEngine.Application.platform == RuntimePlatform.Android || UnityEngine.Application.platform == RuntimePlatform.WindowsEditor)
            {
				((UIBFx)e).B.active = true;
			}else{
				((UIBFx)e).B.active = false;
			}

		}else{
			((UIBFx)e).B.active = false;
		}
    }
    //
	public void MakeBAR (int windowID) {
		// GUI.enabled is aligned with GUILaoyoutEnabled before any bar control is drawn, so a
		// disabled layout also disables the bar buttons.
		if (GUI.enabled != GUI_CONTROLLER_Script.GUILaoyoutEnabled) {
						GUI.enabled = GUI_CONTROLLER_Script.GUILaoyoutEnabled;
				}
				DrawBAR ();
		}
    //
    public void DrawSeparadorHorizontal(float y)
    {
    }
    //
    public void MakeEXT (int windowID) {
		// Invokes ExtensionFX with no null check, so that event must hold a handler whenever this
		// window callback runs.
		ExtensionFX (new System.EventArgs());
    }
    public void MakeEXT_IF (int windowID) {
		if (ExtensionIF != null) {
			// While the bar is expanded, the panel's controls are drawn disabled so clicks cannot
			// reach them under the widened bar. Afterwards GUI.enabled is set to true, not to the
			// value it had before.
			if(BarExpanded){
				GUI.enabled=false;
			}
			ExtensionIF.Render_InterfaceFx (new System.EventArgs ());
			if(BarExpanded){
				GUI.enabled = true;
			}
		}
    }
		public void MakeEASY_IF (int windowID) {
				if (EasyIF != null) {

						// Same disabling rule as MakeEXT_IF, applied to the easy panel.
						if (BarExpanded) {
								GUI.enabled = false;
						}

						EasyIF.Render_InterfaceFx (new System.EventArgs ());

						if (BarExpanded) {
								GUI.enabled = true;
						}
				}
    }
    //
    public void MakeCENT (int windowID) {
		// The CENT, HOTCOMP, EASY, ADDS and ERROR callbacks share one shape: align GUI.enabled
		// with GUILaoyoutEnabled, then invoke the matching event.
		if(GUI.enabled != GUI_CONTROLLER_Script.GUILaoyoutEnabled)
		{
			GUI.enabled = GUI_CONTROLLER_Script.GUILaoyoutEnabled;
		}
		CentralFX (new System.EventArgs ());
    }
    //
    public void MakeHOTCOMP (int windowID) {
	if (GUI.enabled != GUI_CONTROLLER_Script.GUILaoyoutEnabled) {
						GUI.enabled = GUI_CONTROLLER_Script.GUILaoyoutEnabled;
				}
				HotCompFX (new System.EventArgs());
    }
	//
    public void MakeEASY (int windowID) {
			if (GUI.enabled != GUI_CONTROLLER_Script.GUILaoyoutEnabled) {
					GUI.enabled = GUI_CONTROLLER_Script.GUILaoyoutEnabled;
			}
			EasyFX (new System.EventArgs ());
    }
    //
		public void MakeADDS (int windowID) {
		if(GUI.enabled != GUI_CONTROLLER_Script.GUILaoyoutEnabled)
		{
					GUI.enabled = GUI_CONTROLLER_Script.GUILaoyoutEnabled;
				}
				AddsFX (new System.EventArgs ());
    }
	//
    public void MakeERROR (int windowID) {
		if (GUI.enabled != GUI_CONTROLLER_Script.GUILaoyoutEnabled) {
						GUI.enabled = GUI_CONTROLLER_Script.GUILaoyoutEnabled;
				}
		ErrorFX (new System.EventArgs());
		}
    //
    public void DrawBAR()
    {
		// The outer rectangle is 25 px wider than the bar and the active rectangle matches the bar
		// width. The inner content height is the larger of the last measured final_h and the
		// screen height, so a short button list never scrolls.
		DH_Bar.RECT_EXT = new Rect (0, 2, BAR_windowRectangle.width + 25, GUI_CONTROLLER_Script.ScreenHeightCorrected);
		DH_Bar.RECT_ACTIVE = DH_Bar.RECT_EXT;
		DH_Bar.RECT_ACTIVE.width = BAR_windowRectangle.width;
		DH_Bar.RECT_int=new Rect(0,0,BAR_windowRectangle.width,Mathf.Max(final_h,GUI_CONTROLLER_Script.ScreenHeightCorrected));
		DH_Bar.FxH = DrawBAR_DRAGABLEAREA;
		// DH_Bar carries DrawBAR_DRAGABLEAREA as its content callback into DraggableScrollView.
		GUI_CONTROLLER_Script.DraggableScrollView (DH_Bar);
    }
	//
	public void DrawBAR_DRAGABLEAREA (System.EventArgs e)
	{
		// Lays out rows top to bottom. A 10 px gap goes between groups only when the previous
		// non-null group showed a button, and lastGroupEmpty starts true so the first group gets
		// no gap. DrawSeparadorHorizontal draws nothing, so the gap is spacing only.
		float lastbuttYpos = 0;
		int hiddenHeight = 0;
		bool lastGroupEmpty = true;
		for (int groupIndex = 0; groupIndex < UIBar.GroupCount; groupIndex++) {
			hiddenHeight = 0;
			UIGroup uig = UIBar.UIGroups [groupIndex];
			if(uig!=null)
			{
				bool none_visible = true;
				if (!lastGroupEmpty) {
					lastbuttYpos += 5;
					DrawSeparadorHorizontal (lastbuttYpos + TinyScreen_OFFSET - 1);
					lastbuttYpos += 5;
				}
				for (int buttIndex = 0; buttIndex < uig.Count; buttIndex++) {
					UIButt butt = uig.UIbutts [buttIndex];
					// A button is drawn when it is active and either BAR_advanced is on or the
					// button is not advanced.
					if (butt.active && (BAR_advanced || !butt.advanced)) {
						none_visible = false;
						Rect r = new Rect (0, lastbuttYpos, BAR_windowRectangle.width, buttWidthHeight);
						// The row rectangle is in scrolled content space. Subtracting the scroll
						// offset moves it to screen space for the hover test against the mouse.
						Rect pos_r = new Rect (r.x, r.y - DH_Bar.ScrollV2.y, r.width, r.height);
						if (!pos_r.Contains (new Vector2 (Input.mousePosition.x * GUI_CONTROLLER_Script.ScreenWidthRel, GUI_CONTROLLER_Script.ScreenHeightCorrected - Input.mousePosition.y * GUI_CONTROLLER_Script.ScreenHeightRel))) {
							butt.Hover = false;
							// When the cursor leaves a button that was hovered and the tooltip
							// still shows that button's label, the tooltip text and its counter
							// are reset. Tooltips set by other sources are left alone.
							if (butt.Hover_LAST) {
								if (GUI_CONTROLLER_Script.ToolTipMsg == ALL.GV.TRANS.ATArr [butt.ATArr_int].val) {
									GUI_CONTROLLER_Script.ToolTipMsg = "";
									GUI_CONTROLLER_Script.ToolTipCounter = 0;
								}
							}
						}
						butt.Hover_LAST = butt.Hover;
						if (butt.enfatized) {
							GUI.DrawTexture (r, EnfaticeBG);
						}
						// Clicks are ignored while the drag helper reports dragging from the last
						// frame, so releasing a scroll drag over a button does not press it.
						if (!DH_Bar.LAST_dragging) {
							if (GUI.Button (r, "", ALL.GV.STYLE.TRANSPARENT_BUTTON)) {
								butt.TryClick (new UIBFx (butt));
								// After a click, a non-empty CatCode on the button's STATEr
								// collapses the bar. The camera location is then refreshed and
								// every button's conditions run again.
								if (butt.STATEr.CatCode != "") {
									BarExpanded = false;
								}
								MouseOrbit.RefreshCamLocation ();
								CheckVisibilities ();
							}
						}
						// The icon is inset by padding on each side. The label is drawn only while
						// the bar is expanded, as a button whose return value is ignored.
						GUI.DrawTexture (new Rect (padding, lastbuttYpos + padding, buttWidthHeight - padding * 2, buttWidthHeight - padding * 2), butt.normal);
						if(BarExpanded){
							GUI.Button (new Rect (padding + buttWidthHeight, lastbuttYpos + padding, BAR_windowRectangle.width - (buttWidthHeight) - padding*2, (buttWidthHeight - padding*2)),ALL.GV.TRANS.ATArr[butt.ATArr_int].val, ALL.GV.STYLE.EXT_MASK);
						}
						lastbuttYpos += buttWidthHeight;
						if (butt.separador) {
							DrawSeparadorHorizontal (-1 + lastbuttYpos);
						}
					} else if (!butt.accordion) {
						lastbuttYpos += buttWidthHeight;
						if (none_visible) {
							hiddenHeight += buttWidthHeight;
						}
					}
				}
				if (none_visible) {
					lastbuttYpos -= hiddenHeight;
				}
				lastGroupEmpty = none_visible;
			}
		}
		// final_h feeds the next DrawBAR and maxdrag. For example, with 800 px of screen and 920
		// px of rows, maxdrag is -120.
		final_h = lastbuttYpos;
		maxdrag = GUI_CONTROLLER_Script.ScreenHeightCorrected - final_h;
		if (showDragIndicator)
		{
			// The drag hint is drawn only when the content is taller than the viewport, centred
			// near the bottom edge. After the first nonzero scroll acceleration it never returns.
			if (DH_Bar.RECT_int.height > DH_Bar.RECT_EXT.height)
			{
				GUI.DrawTexture(new Rect(DH_Bar.RECT_int.width/2-16,DH_Bar.RECT_EXT.height-32,32,32),DragIndicator);
			}
		}
		if (DH_Bar.Aceleration.y != 0) {
			showDragIndicator = false;
		}
	}
	//
	public void Set_ExtensionInterface(ALL.GUI_lib.InterfaceWindow IF){
		// The outgoing panel gets its closing callback only when a different panel, or null,
		// replaces it. Setting the same panel again does not close it.
		if (ExtensionIF != null) {
			if (ExtensionIF != IF) {
				ExtensionIF.Launch_OnClosingFx (new System.EventArgs ());
			}
		}
		// Assigning before CheckVisibilities matters, because the TIMELINE check compares EasyIF
		// and ENFATIZE_ISOLATED reads ExtensionIF. The flash queue is also cleared and GUI focus
		// dropped on every change.
		ExtensionIF = IF;
		if (IF != null) {
			ExtensionIF.menu.CheckConditions();
		}
		CheckVisibilities ();
		GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.Clear();
		GUI_CONTROLLER_Script.unfocus = true;
	}
	//
	public void Set_EasyInterface(ALL.GUI_lib.InterfaceWindow IF){
		// Mirrors Set_ExtensionInterface for the easy panel, with the same closing rule and the
		// same order of steps.
		if (EasyIF != null) {
			if (EasyIF != IF) {
				EasyIF.Launch_OnClosingFx (new System.EventArgs ());
			}
		}
		EasyIF = IF;
		if (IF != null) {
			EasyIF.menu.CheckConditions();
		}
		CheckVisibilities ();
		GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.Clear ();
		GUI_CONTROLLER_Script.unfocus = true;
	}
	//
    public ALL.GUI_lib.InterfaceWindow Get_ExtensionIF()
    {
		return ExtensionIF;
    } 
    public ALL.GUI_lib.InterfaceWindow Get_EasyIF()
    {
		return EasyIF;
    } 
    //
    public void SetCentralFX(FxHandler FXH)
    {
		// Assignment already replaces the invocation list, so the null step first changes nothing.
		// Every setter also reruns the visibility pass.
		if(CentralFX!=null){CentralFX=null;}
		CentralFX=FXH;
		CheckVisibilities();
    }
    public FxHandler GetCentralFX()
    {
		return CentralFX;
    }
    public void SetHotCompFX(FxHandler FXH)
    {
		if(HotCompFX!=null){HotCompFX=null;}
		HotCompFX=FXH;
		CheckVisibilities();
    }
    public FxHandler GetHotCompFX()
    {
		return HotCompFX;
    }
    //
    public void SetEasyFX(FxHandler FXH)
    {
		if(EasyFX!=null){EasyFX=null;}
		EasyFX=FXH;
		CheckVisibilities();
    }
    public FxHandler GetEasyFX()
    {
		return EasyFX;
    }
    //
    public void SetAddsFX(FxHandler FXH)
    {
		// Every change of ads content, including closing it with NOTHING_ADDS, resets AddTime and
		// vibrates, provided the ads script exists.
		if (GUI_CONTROLLER_Script.GUI_ADDS_Script != null) {
				GUI_CONTROLLER_Script.GUI_ADDS_Script.AddTime = 0;
				GUI_CONTROLLER_Script.Vibrate ();
		}
		if (AddsFX != null) {AddsFX = null;}
		AddsFX=FXH;
		CheckVisibilities();
    }
    public FxHandler GetAddsFX()
    {
		return AddsFX;
    }
    public void SetErrorFX(FxHandler FXH)
    {
		if(ErrorFX!=null){ErrorFX=null;}
		ErrorFX=FXH;
		CheckVisibilities();
    }
    public FxHandler GetErrorFX()
    {
		return ErrorFX;
    }
    //
    public void NOTHING_CENT(System.EventArgs e)
    {
		// Each NOTHING_* handler shrinks its window to zero size and moves x to Screen.width, off
		// the right edge. Mouse tests against that rectangle then fail.
		CENT_windowRectangle.width = 0;
		CENT_windowRectangle.height = 0;
		CENT_windowRectangle.x = Screen.width;
    }
    public void NOTHING_HOTCOMP(System.EventArgs e)
    {
		HOTCOMP_windowRectangle.width = 0;
		HOTCOMP_windowRectangle.height = 0;
		HOTCOMP_windowRectangle.x = Screen.width;
    }
    public void NOTHING_EASY(System.EventArgs e)
    {
		EASY_windowRectangle.width = 0;
		EASY_windowRectangle.height = 0;
		EASY_windowRectangle.x = Screen.width;
    }
    public void NOTHING_ADDS(System.EventArgs e)
    {
		ADDS_windowRectangle.width = 0;
		ADDS_windowRectangle.height = 0;
		ADDS_windowRectangle.x = Screen.width;
    }
    public void NOTHING_ERROR(System.EventArgs e)
    {
		ERROR_windowRectangle.width = 0;
		ERROR_windowRectangle.height = 0;
		ERROR_windowRectangle.x = Screen.width;
    }
    //
    public void DESENFATIZE(System.EventArgs e)
    {
		UIBar.DesenfaticeBar ();
    }
	//
    public void ENFATIZE_ISOLATED(System.EventArgs e)
    {
		ENFATIZE_ISOLATED(((UIBFx)e).B);
    }
    public void ENFATIZE_ISOLATED(UIButt B)
    {
		// Clears every button's emphasis and then emphasizes only this one, and only if an
		// extension panel is open at the time of the call. When it runs after a toggle that closed
		// the panel, no button stays emphasized.
		UIBar.DesenfaticeBar ();
		if (Get_ExtensionIF () != null) {
			B.enfatized = true;
		}
    }
	//
    public void SetCENTOnCenterFX (Vector2 NewCenter)
	{
		// Builds a 120 x 200 box centred on the point. With rel factors of 1, a corrected height
		// of 800 and a centre of (400, 300), the box gets x = 340 and y = 800 - 300 - 100 = 400.
		CentralFX_center=NewCenter;
		CENT_windowRectangle.width = 120;
		CENT_windowRectangle.height = 200;
		CENT_windowRectangle.x = (CentralFX_center.x*GUI_CONTROLLER_Script.ScreenWidthRel)-CENT_windowRectangle.width/2;
		CENT_windowRectangle.y = GUI_CONTROLLER_Script.ScreenHeightCorrected-(CentralFX_center.y * GUI_CONTROLLER_Script.ScreenHeightRel)-CENT_windowRectangle.height/2;
	}
	//
    public void CENT_SuperTools(System.EventArgs e)
    {
		// The popup is re-centred on every draw before its contents are built.
		SetCENTOnCenterFX (CentralFX_center);
		GUI_CONTROLLER_Script.GUI_TOOLS_Script.MakeCENTRALCONTENTS (CENT_windowRectangle);
		if (!CENT_windowRectangle.Contains (new Vector2 (Input.mousePosition.x * GUI_CONTROLLER_Script.ScreenWidthRel, GUI_CONTROLLER_Script.ScreenHeightCorrected - Input.mousePosition.y * GUI_CONTROLLER_Script.ScreenHeightRel))) {
					// The popup closes when a press or hold (any MouseStep other than none or up)
					// happens outside it; a simple release outside keeps it open.
					if(ALL.GV.STAGEs.main.ACT.AA.MouseStep!=ALL.AA_lib.mouseStep.none && ALL.GV.STAGEs.main.ACT.AA.MouseStep!=ALL.AA_lib.mouseStep.up){
						Debug.Log("CLOTHER FX");
						GUI_CONTROLLER_Script.GUI_BAR_Script.SetCentralFX (GUI_CONTROLLER_Script.GUI_BAR_Script.NOTHING_CENT);
						GUI_CONTROLLER_Script.unfocus=true;
					}
		}
    }
	//
    public void HOTCOMP_Main(System.EventArgs e)
    {
		// x is in corrected pixels, while the width is compSize divided by ScreenWidthRel.
		HOTCOMP_windowRectangle.x = GUI_CONTROLLER_Script.ScreenWidthCorrected - GUI_CONTROLLER_Script.GUI_HOTCOMP_Script.compSize;
		HOTCOMP_windowRectangle.width = GUI_CONTROLLER_Script.GUI_HOTCOMP_Script.compSize/GUI_CONTROLLER_Script.ScreenWidthRel; 
		if (GUI_CONTROLLER_Script.GUI_HOTCOMP_Script.expanded) {
			// When expanded, the height is (containers + 2) * (compSize + 5). With 3 containers
			// and compSize 40 that is 5 * 45 = 225, capped at the screen height and anchored to
			// the bottom edge.
			HOTCOMP_windowRectangle.height = (GUI_CONTROLLER_Script.GUI_HOTCOMP_Script.hotcompsPag.contenedores_COUNT + 2) * (GUI_CONTROLLER_Script.GUI_HOTCOMP_Script.compSize + 5);
		} else {
			HOTCOMP_windowRectangle.height =  GUI_CONTROLLER_Script.GUI_HOTCOMP_Script.compSize;
		}
		HOTCOMP_windowRectangle.height = Mathf.Min(HOTCOMP_windowRectangle.height, GUI_CONTROLLER_Script.ScreenHeightCorrected);
		HOTCOMP_windowRectangle.y = GUI_CONTROLLER_Script.ScreenHeightCorrected-HOTCOMP_windowRectangle.height;
		GUI_CONTROLLER_Script.GUI_HOTCOMP_Script.MakeCONTENTS (HOTCOMP_windowRectangle);
    }
    //
    public void ADDS_main(System.EventArgs e)
    {
		// The content box is 400 x 260, or 340 tall for the Supporter type when the screen has at
		// least 340 px. It is centred on screen, so 1024 x 768 gives x = 312 and y = 254 for the
		// 260 case. The ads window itself covers the whole screen.
		GUI_CONTROLLER_Script.GUI_ADDS_Script.AddCentralArea.width = 400;
		GUI_CONTROLLER_Script.GUI_ADDS_Script.AddCentralArea.height = 260;
		if (GUI_CONTROLLER_Script.GUI_ADDS_Script.CurrentAddType == GUI_ADDS.AddType.Supporter) {
			if (GUI_CONTROLLER_Script.ScreenHeightCorrected >= 340) {
				GUI_CONTROLLER_Script.GUI_ADDS_Script.AddCentralArea.height = 340;
			}
		}
		GUI_CONTROLLER_Script.GUI_ADDS_Script.AddCentralArea.x = GUI_CONTROLLER_Script.ScreenWidthCorrected / 2 - GUI_CONTROLLER_Script.GUI_ADDS_Script.AddCentralArea.width / 2;
		GUI_CONTROLLER_Script.GUI_ADDS_Script.AddCentralArea.y = GUI_CONTROLLER_Script.ScreenHeightCorrected / 2 - GUI_CONTROLLER_Script.GUI_ADDS_Script.AddCentralArea.height / 2;
		ADDS_windowRectangle.x = 0;
		ADDS_windowRectangle.y = 0;
		ADDS_windowRectangle.width = GUI_CONTROLLER_Script.ScreenWidthCorrected;
		ADDS_windowRectangle.height = GUI_CONTROLLER_Script.ScreenHeightCorrected;
		GUI_CONTROLLER_Script.GUI_ADDS_Script.MakeCONTENTS (GUI_CONTROLLER_Script.GUI_ADDS_Script.AddCentralArea);
    }
    //
    public void ERROR_Main(System.EventArgs e)
    {
		// The error window extends 2 px past each screen edge so no border or gap shows.
		ERROR_windowRectangle.x = -2;
		ERROR_windowRectangle.y = -2;
		ERROR_windowRectangle.width = GUI_CONTROLLER_Script.ScreenWidthCorrected+4;
		ERROR_windowRectangle.height = GUI_CONTROLLER_Script.ScreenHeightCorrected+4;
		GUI_CONTROLLER_Script.GUI_ERROR_Script.MakeCONTENTS (ERROR_windowRectangle);
    }
    //
    public void SHOW_CLOSEBUTT_CENT()
    {
	// Coordinates are relative to the CENT window, placing a 20 px close button near its top-right
	// corner.
	if (GUI.Button (new Rect (CENT_windowRectangle.width - 25, 2, 20, 20), GUI_CONTROLLER_Script.GG.gui_closebutt, GUI_CONTROLLER_Script.TransparentBut)) {
			SetCentralFX (NOTHING_CENT);
		}
    }
    public void SHOW_CLOSEBUTT_ADDS()
    {
	if (GUI.Button (new Rect (ADDS_windowRectangle.width - 25, 2, 20, 20), GUI_CONTROLLER_Script.GG.gui_closebutt, GUI_CONTROLLER_Script.TransparentBut)) {
				// Setting the ad type back to undefined stops MakeGUI from opening the ads window
				// and makes the ads area stop counting as hovered.
				GUI_CONTROLLER_Script.GUI_ADDS_Script.CurrentAddType = GUI_ADDS.AddType.undefined;
				SetAddsFX (NOTHING_ADDS);
		}
    }
    //
    public void Ignore(System.EventArgs e)
    {
    }
	//
    public void TOOGLE_GUI_HEADER(System.EventArgs e)
    {
		GUI_FX.GUI_EXTENSION_FX_play (ALL.AA_lib.mouseTool.button);
		if (GUI_CONTROLLER_Script.GUI_HEADER) {
			GUI_CONTROLLER_Script.GUI_HEADER = false;
		} else {
			GUI_CONTROLLER_Script.GUI_HEADER = true;
		}
    }
    public void TOOGLE_GUI_OPCIONES(System.EventArgs e)
    {
		GUI_FX.GUI_EXTENSION_FX_play (ALL.AA_lib.mouseTool.button);

				// The panel toggles follow one rule: clicking again while the bar is collapsed
				// closes a panel that is already open, while with the bar expanded the click
				// always (re)opens it.
				if (Get_ExtensionIF () == GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_OPCIONES && !BarExpanded) {
						Set_ExtensionInterface (null);
				} else {
						GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface (GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_OPCIONES);
				}
    }
	//
		public void TOOGLE_GUI_SHOWMENU (System.EventArgs e) {
				// Flips BarExpanded and reruns conditions, so SHOWMENU, TUTORIAL, OPTIONS and EXIT
				// swap visibility at once, while MakeGUI animates the width over the following
				// frames.
				Debug.Log ("Expandir Barra Lateral" + BarExpanded);
				if (BarExpanded) {
						BarExpanded = false;
		} else {
						BarExpanded = true;
				}
				CheckVisibilities ();
		}

		public void TOOGLE_GUI_PERFORMANCE (System.EventArgs e) {
				// Resets the flash queue and its timer before posting, so the warning shows at
				// once instead of waiting behind older messages.
				GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.Clear ();
				GUI_CONTROLLER_Script.GUI_FLASH_Script.SpaceTime_Counter = 0;
				GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.AddMsg (new FlashMsg ("invertir flechas de inercia" + ALL.GV.TRANS.ATArr[480].val, 15, flashtype.warning, 0, 0.5f));
		}
    //
		public void TOOGLE_GUI_TUTORIAL (System.EventArgs e) {
				if (Get_ExtensionIF () == GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_TUTORIAL && !BarExpanded) {
						Set_ExtensionInterface (null);
				} else {
						Set_ExtensionInterface (GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_TUTORIAL);
				}
		}

    //
    public void TOOGLE_GUI_LIBRARY(System.EventArgs e)
    {
		GUI_FX.GUI_EXTENSION_FX_play (ALL.AA_lib.mouseTool.button);
				if (Get_ExtensionIF () == GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_LIBRARY && !BarExpanded) {
						Set_ExtensionInterface (null);
				} else {
						Set_ExtensionInterface (GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_LIBRARY);
				}
    }
    public void TOOGLE_GUI_BOOK(System.EventArgs e)
    {
		GUI_FX.GUI_EXTENSION_FX_play (ALL.AA_lib.mouseTool.button);

				if (Get_ExtensionIF () == GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_BOOK && !BarExpanded) {
						Set_ExtensionInterface (null);
				} else {
						Set_ExtensionInterface (GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_BOOK);
				}
    }
    public void TOOGLE_GUI_PAGE(System.EventArgs e)
    {
				if (Get_ExtensionIF () == GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_PAGE && !BarExpanded) {
						Set_ExtensionInterface (null);
				} else {
						Set_ExtensionInterface (GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_PAGE);
				}
    }
    public void TOOGLE_GUI_PERSONAL(System.EventArgs e)
    {
		GUI_FX.GUI_EXTENSION_FX_play (ALL.AA_lib.mouseTool.button);

				if (Get_ExtensionIF () == GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_PERSONAL && !BarExpanded) {
						Set_ExtensionInterface (null);
				} else {
						Set_ExtensionInterface (GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_PERSONAL);
				}
    }
    public void TOOGLE_GUI_SELFBOOK(System.EventArgs e)
    {
		GUI_FX.GUI_EXTENSION_FX_play (ALL.AA_lib.mouseTool.button);
				((UIBFx)e).B.active = false;
				GUI_CONTROLLER_Script.GUI_ATLAS_Script.Load_my_Scheme ();
		}
    //
		public void TOOGLE_GUI_PUZZLE (System.EventArgs e) {
				if (Get_ExtensionIF () == GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_PUZZLE && !BarExpanded) {
						Set_ExtensionInterface (null);
				} else {
						// Opening the panel also clears emphasis and the easy panel, queues a
						// MultiTASK, and starts the folder load coroutine with the stage's
						// shortcut folder ID.
						GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface (GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_PUZZLE);
						DESENFATIZE (new System.EventArgs ());
						Set_EasyInterface (null);
						ALL.GV.TASKS.Add (new ALL.TASK_lib.MultiTASK ("GUI_Warnings" + ALL.GV.TASKS.MultiTASKS_index, 1));
						StartCoroutine (GUI_FOLDERS_Script.Load_ShortCuts_SCHEME_FOLDER (ALL.GV.STAGEs.main.FOLDERs.ShortCuts_SCHEME_FOLDER_ID, true));
						// The introductory flash message is posted only on the first opening
						// during this component's lifetime.
						if (firstShortcutsLoad) {
								GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.AddMsg (new FlashMsg (ALL.GV.TRANS.ATArr[542].val, 15, flashtype.inf, 0, 0.5f));
								firstShortcutsLoad = false;
						}
						GUI_CONTROLLER_Script.GUI_SHORTCUTS_Script.compact = false;
						GUI_CONTROLLER_Script.GUI_SHORTCUTS_Script.forzarChequeoDeDistancia = true;
						GUI_CONTROLLER_Script.GUI_SHORTCUTS_Script.ResetFusionatedFolder ();
				}
	}

		public void TOOGLE_GUI_CREATIONS (System.EventArgs e) {
				if (Get_ExtensionIF () == GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_CREATIONS && !BarExpanded) {
						Set_ExtensionInterface (null);
				} else {
						GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface (GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_CREATIONS);
				}
		}
    public void TOOGLE_GUI_TIMELINE(System.EventArgs e)
    {
	// Works like the other toggles but acts on the easy panel instead of the extension panel.
	if (Get_EasyIF () == GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_TIMELINE_easy && !BarExpanded) {
			Set_EasyInterface (null);
		} else {
			GUI_CONTROLLER_Script.GUI_BAR_Script.Set_EasyInterface (GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_TIMELINE_easy);
		}
    }
    public void TOOGLE_GUI_HISTOLOGY(System.EventArgs e)
    {
		if (Get_ExtensionIF () == GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_HISTOLOGY && !BarExpanded) {
			Set_ExtensionInterface (null);
		} else {
			GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface (GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_HISTOLOGY);
		}
    }
    //
    public void ZOOM_MORE(System.EventArgs e)
    {
	if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.perspective) {
			// In the perspective step, the table viewer zoom is scaled by 1.1 per click; ZOOM_LESS
			// divides by the same factor. Other steps pass 0.95 here and 1.05 in ZOOM_LESS to
			// CambiarZoom.
			GUI_CONTROLLER_Script.GUI_TABLEVIEWER_Script.zoom *= 1.1f;
		} else {
			GUICONTROLZOOM_Script.CambiarZoom (0.95f, 10);
		}
    }
    public void ZOOM_LESS(System.EventArgs e)
    {
	if (GUI_CONTROLLER_Script.GetCurrentStep () == ALL.GUI_lib.GUIStep.perspective) {
			GUI_CONTROLLER_Script.GUI_TABLEVIEWER_Script.zoom /= 1.1f;
		} else {
			GUICONTROLZOOM_Script.CambiarZoom (1.05f, 10);
		}
    }
	//
    public void Close_ToolsWindow(System.EventArgs e)
    {
	GUI_CONTROLLER_Script.GUI_TOOLS = false;
    }
    //
    public void CAMBIAR_ViewMODE(System.EventArgs e)
    {
	GUI_ViewMODE_Script.CHANGE_VIewMODE ();
    }
    //
    public void STATER_LESS(System.EventArgs e)
    {
	GUISTATER_Script.Retroceder ();
    }
    public void STATER_MORE(System.EventArgs e)
    {
	GUISTATER_Script.Avanzar ();
    }
    public void ClickOnTrialTime(System.EventArgs e)
    {
	GUI_ALARM_Script.OpenStore ("");
    }
    //
    public void Open_LOGIN(System.EventArgs e)
    {
		// The step is switched to login first, so the visibility pass inside
		// Set_ExtensionInterface already sees a step other than hot2d and hides the buttons that
		// require hot2d. The login module fields are then reset to the plain login view.
		GUI_CONTROLLER_Script.SetCurrentStep(ALL.GUI_lib.GUIStep.login);
			GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface(GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_LOGIN);
			GUI_CONTROLLER_Script.GUI_BAR_Script.CheckVisibilities ();
			GUI_CONTROLLER_Script.GUI_LOGIN_Script.Login_TASK = ALL.Login_TASK.login;
			GUI_CONTROLLER_Script.GUI_LOGIN_Script.ENTER_PRESSED = false;
			GUI_CONTROLLER_Script.GUI_LOGIN_Script.LOG_tempPass = "";
		GUI_CONTROLLER_Script.GUI_LOGIN_Script.SHOW_LOGIN_Module = true;
		GUI_CONTROLLER_Script.GUI_LOGIN_Script.SHOW_DEMO_Module = false;
		GUI_CONTROLLER_Script.GUI_LOGIN_Script.SHOW_REG_Module = false;
    }
    //
    public void OpenSTORE(System.EventArgs e)
    {
	GUI_ALARM_Script.OpenStore ("");
    }
    public void SCREENSHOT(System.EventArgs e)
    {
	GUI_CONTROLLER_Script.GUI_SCREENSHOT_Script.SCREENSHOT ();
    }
	//
    public void REFRESHSPEED(System.EventArgs e)
    {
	// Reads SPEED_Counter from this GameObject and shows the average speed divided by 1000 and
	// rounded. For example, 153600 becomes 154.
	SPEED_Counter sc = (SPEED_Counter)this.GetComponent(typeof(SPEED_Counter));
		GUI_CONTROLLER_Script.ToolTipMsg=ALL.GUI_lib.FormatParagrah(sc.TRANS_SlowSpeed+" (kB/s="+Mathf.Round(ALL.GV.ENLACER.AverageSpeed/1000f)+")", ALL.GV.GUIs.ToolTipWrap);
	}
	//
    public void EXIT(System.EventArgs e)
    {
		// Application.Quit has no effect in the Unity editor; it closes only built players.
		UnityEngine.Application.Quit();
    }
    public IEnumerator WaitingForExitCorr()
    {
	// Flushes the flash queue, posts the exit warning, then steps exitWarningStep through 1, 2 and
	// back to 0 over about 5.3 s.
	exitWarningStep = 1;
	GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.Clear ();
	GUI_CONTROLLER_Script.GUI_FLASH_Script.SpaceTime_Counter = 0;
	GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.AddMsg (new FlashMsg (ALL.GV.TRANS.ATArr[80].val,5,flashtype.warning,0,0.5f));
	yield return new WaitForSeconds (0.3f);
	exitWarningStep = 2;
	yield return new WaitForSeconds (5);
	exitWarningStep = 0;
    }
    //

    internal static Color Ⴀ(Color color, float hue, int key1, int key2) {
        return COLOR_lib.setear_Hue(color, hue);
    }
}
