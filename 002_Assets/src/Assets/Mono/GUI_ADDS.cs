/*
 * Runs an in-game promotional panel. SelectAdd uses random draws against GV.GUIs thresholds and
 * the user's counters to choose one panel kind: register prompt, share, supporter/donation or
 * rating. It then installs ADDS_main as the bar's ads handler. MakeCONTENTS draws the window frame
 * and hands a draggable scroll area to Make_DragableArea, which draws the panel for
 * CurrentAddType. CloseADD resets the panel and supporter state and puts NOTHING_ADDS back on the
 * bar. AddTime grows at most once per frame, because Update clears contentsDrawn and the first
 * MakeCONTENTS call of the frame sets it; the supporter wait countdown is measured against
 * AddTime.
 */
using System;
using ALL;
using LitJson;
using UnityEngine;
using Object = System.Object;

public class GUI_ADDS : MonoBehaviour
{
    /// <summary>
    /// Picks which block of Make_DragableArea draws; undefined means no panel. SelectAdd sets it,
    /// and CloseADD clears it through guiController.GUI_ADDS_Script.
    /// </summary>
    public GUI_ADDS.AddType CurrentAddType;
    public Rect AddCentralArea = new Rect(0, 0, 0, 0);

    public string AddChoices_H1 = string.Empty;
    public string AddChoices_text = string.Empty;
    /// <summary>
    /// Buttons for the Choice panel; null entries are skipped and take no layout slot.
    /// </summary>
    public AddChoice[] AddChoices = new AddChoice[0];
    public DonateWith DonationTool;
    public float DonationAMT;
    public string DonationSKU = string.Empty;
    /// <summary>
    /// CreateDonationButts reads indexes 0, 1 and 2, so this needs at least three entries before
    /// the donation buttons are shown.
    /// </summary>
    public DonateItem[] DonateArray = new DonateItem[0];
    /// <summary>
    /// The guest wait in seconds of AddTime is MinForceWait clamped to [MinForceWait,
    /// MaxForceWait]: Min 5 and Max 10 give 5, while Min 12 and Max 10 give 10.
    /// </summary>
    public float MinForceWait;
    public float MaxForceWait;
    public DragHelper DH_adds;
    /// <summary>
    /// Seconds the panel has been drawn, added once per frame in MakeCONTENTS. CloseADD does not
    /// reset it, so the supporter wait uses differences from Supporter_waitingstart.
    /// </summary>
    public float AddTime;

    /// <summary>
    /// When true, MakeCONTENTS draws no close button and ignores Escape. The supporter panel and
    /// the donation method selector set it while they are showing.
    /// </summary>
    public bool Disable_AddClose;

    public GUIStyle AddBackground;
    public AddController AC = new AddController();

    public bool RATED;
    public bool ShowAfterRating;
    public GUIStyle ShowAfterRating_RatingAdvice;
    public GUIStyle ShowAfterRating_DonationAdvice;
    /// <summary>
    /// Holds realtimeSinceStartup from the last time Rating was chosen. The large negative start
    /// lets the first 600-second gap check in SelectAdd pass.
    /// </summary>
    public float LastShowedRating = -999999.0f;
    public Texture2D DonateButt;
    public Texture2D Don1;
    public Texture2D Don2;
    public Texture2D Don3;
    public bool ShowDonExplanation;
    public GUIStyle ShowDonExplanationButton;
    public GUIStyle ShowDonExplanationStyle;
    public GUIStyle DonSelector;
    public GUIStyle DonateButton;
    public GUIStyle RatingButton;
    public GUIStyle RemindMeLater;
    public Texture2D RatingStar;
    public Texture2D GooglePlay;
    public Texture2D Coworking;
    public GUIStyle Supporter_Button1;
    public GUIStyle Supporter_Button2;
    public GUIStyle Supporter_Label;
    public Texture2D Supporter_TX_guest;
    public Texture2D Supporter_TX_supporter;
    public float Supporter_waitingstart;
    public bool Supporter_showwaiting;
    public bool Supporter_showdonationbutts;

    private GUI_CONTROLLER guiController;
    private Deserializador_Script deserializador;
    private PayPalExpressCheckOut payPal;
    /// <summary>
    /// Per-frame guard: Update zeroes it, and MakeCONTENTS adds deltaTime only while it is zero, so
    /// several OnGUI passes in one frame add time once.
    /// </summary>
    private float contentsDrawn;
    /// <summary>
    /// Incremented once per CloseADD call.
    /// </summary>
    private int cuenta = 1;
    private GUIContent addContent;

    /// <summary>
    /// Finds both helpers by exact scene object names. If either object is missing, GameObject.Find
    /// returns null and the GetComponent call throws.
    /// </summary>
    public void Awake()
    {
        guiController = GetComponent<GUI_CONTROLLER>();
        deserializador = (Deserializador_Script) GameObject.Find("3DText_DESERIALIZADOR").GetComponent(typeof(Deserializador_Script));
        payPal = (PayPalExpressCheckOut) GameObject.Find("PayPalExpressCheckout (PayPalExpressCheckout)").GetComponent(typeof(PayPalExpressCheckOut));

        this.DH_adds = new DragHelper();
        // Only the presence of the "RATED" key matters here, not its value.
        RATED = PlayerPrefs.HasKey("RATED");
    }

    public void Update()
    {
        contentsDrawn = 0f;
    }

    /// <summary>
    /// Writes the "adblocked" marker key only if it is absent and saves prefs. It then sets the
    /// global DISABLE_ADDS flag, which SelectAdd checks before choosing Share or Supporter, and
    /// closes the current panel.
    /// </summary>
    public void PermanentDisableAdds()
    {
        bool flag = PlayerPrefs.HasKey("adblocked");
        if (!flag)
        {
            PlayerPrefs.SetString("adblocked", string.Empty);
            PlayerPrefs.Save();
        }
        ALL.GV.GUIs.DISABLE_ADDS = true;
        this.CloseADD();
    }

    /// <summary>
    /// Draws the panel window inside WindowRect. Content goes through DH_adds and
    /// DraggableScrollView into Make_DragableArea, followed by the optional loading bar and the
    /// close control.
    /// </summary>
    public void MakeCONTENTS(Rect WindowRect)
    {
        if (contentsDrawn == 0f)
        {
            contentsDrawn += 1f;
            this.AddTime += Time.deltaTime;
        }

        float num = 2f;
        float num2 = Mathf.Max(0f, num - Mathf.Floor(this.AddTime));

        GUI.BeginGroup(WindowRect);
        // The background stops 25 px above the bottom, which leaves the strip where the 20 px
        // loading bar can appear.
        GUI.Box(new Rect(0f, 0f, WindowRect.width, WindowRect.height - 25f), string.Empty, this.AddBackground);
        this.DH_adds.RECT_EXT = new Rect(0f, 0f, WindowRect.width, WindowRect.height);
        this.DH_adds.RECT_int = new Rect(0f, 0f, this.DH_adds.RECT_EXT.width, this.DH_adds.RECT_EXT.height);
        // RECT_EXT and RECT_int are local to the group. RECT_ACTIVE is moved by WindowRect's
        // position into the parent's coordinates and is 20 px narrower on the right.
        this.DH_adds.RECT_ACTIVE = new Rect(WindowRect.x + this.DH_adds.RECT_EXT.x, WindowRect.y + this.DH_adds.RECT_EXT.y, this.DH_adds.RECT_EXT.width - 20f, this.DH_adds.RECT_EXT.height);
        // Make_DragableArea becomes the draw callback of the scroll helper, so panel content is
        // drawn inside the draggable area.
        this.DH_adds.FxH = this.Make_DragableArea;
        guiController.DraggableScrollView(this.DH_adds);

        bool flag2 = false;
        bool flag3 = guiController.GetCurrentStep() != GUI_lib.GUIStep.MainMenu;
        // The loading bar appears only on the main menu while LoadingComp_MT.percent is below 1.
        if (!flag3)
        {
            bool flag4 = guiController.GUI_MODALWINDOW_Script.LoadingComp_MT.percent < 1f;
            bool flag5 = flag4;
            if (flag5)
            {
                GUI.BeginGroup(new Rect(0f, WindowRect.height - 20f, WindowRect.width, 20f));
                guiController.GUI_MODALWINDOW_Script.CreateLoadingBar(new Rect(0f, 0f, WindowRect.width, 20f));
                GUI.EndGroup();
                flag2 = true;
            }
        }

        // Boton para cerrar sin disable
        bool flag6 = !this.Disable_AddClose;
        // Both the button and Escape close the panel. Escape counts only while ListenESC is true,
        // and CloseADD sets ListenESC back to false.
        if (flag6)
        {
            bool flag7 = GUI.Button(new Rect(WindowRect.width - 26f, 2f, 24f, 24f), guiController.GG.gui_closebutt, guiController.TransparentBut);
            if (flag7)
            {
                this.CloseADD();
            }
            else
            {
                bool listen = Input.GetKeyUp(KeyCode.Escape) && guiController.GUI_KEYBOARD_Script.ListenESC;
                if (listen)
                {
                    this.CloseADD();
                }
            }
        }
        GUI.EndGroup();
    }

    /// <summary>
    /// Clears the supporter and donation sub-state so the next supporter panel opens on its
    /// two-button choice, then restores the bar's empty ads handler. AddTime is kept.
    /// </summary>
    public void CloseADD()
    {
        this.Disable_AddClose = false;
        this.Supporter_showdonationbutts = false;
        this.Supporter_showwaiting = false;
        this.Supporter_waitingstart = 0f;
        this.ShowDonExplanation = false;
        this.DonationTool = DonateWith.undefined;
        guiController.GUI_ADDS_Script.CurrentAddType = GUI_ADDS.AddType.undefined;
        guiController.GUI_BAR_Script.SetAddsFX(new FxHandler(guiController.GUI_BAR_Script.NOTHING_ADDS));
        guiController.GUI_KEYBOARD_Script.ListenESC = false;
        cuenta = cuenta + 1;
    }
    /// <summary>
    /// i picks which of three probability thresholds applies. For example, a threshold of 0.25
    /// passes about a quarter of the time. Any other value of i does nothing.
    /// </summary>
    public void Intersticial_Random(int i){
        float seed = UnityEngine.Random.value;
        if(i == 1 && seed < GV.GUIs.show_ADDS_Intersticial1){
            Intersticial();
        } else if (i == 2 && seed < GV.GUIs.show_ADDS_Intersticial2){
            Intersticial();
        } else if (i == 3 && seed < GV.GUIs.show_ADDS_Intersticial3){
            Intersticial();
        }
    }

    public void Intersticial()
    {
    }

    /// <summary>
    /// Chooses at most one panel through an if/else chain. Each branch draws a fresh Random.value,
    /// so later options depend on earlier ones failing. If the register branch fails 80% of the
    /// time and show_ADDS_Sharing is 0.5, Share is picked about 40% of the time.
    /// </summary>
    public void SelectAdd()
    {
        this.CurrentAddType = GUI_ADDS.AddType.undefined;
        // No panel is chosen until total completions reach show_ADDS_MINCOMPS and at least one
        // completion happened this session.
        if (GV.USER.CompCount >= GV.GUIs.show_ADDS_MINCOMPS)
        {
            if (GV.USER.CompCount_thissession >= 1)
            {
                if (UnityEngine.Random.value < GV.GUIs.show_ADDS_Register
                    && Deserializador_Script.Ⴐ(GV.USER.CREDS, 170, 145)
                    && GV.GUIs.show_RegisterForm)
                {
                    this.CurrentAddType = GUI_ADDS.AddType.DeseasRegistrarte;
                }
                else if (UnityEngine.Random.value < GV.GUIs.show_ADDS_Sharing && !GV.GUIs.DISABLE_ADDS)
                {
                    this.CurrentAddType = GUI_ADDS.AddType.Share;
                }
                else if (UnityEngine.Random.value < GV.GUIs.show_ADDS_Donation
                    && Deserializador_Script.Ⴐ(GV.USER.CREDS, 487, 476)
                    && !GV.GUIs.DISABLE_ADDS)
                {
                    this.CurrentAddType = GUI_ADDS.AddType.Supporter;
                }
                else if (GV.GUIs.show_InAppRating)
                {
                    if (GV.USER.LoginCount >= 2 || Time.realtimeSinceStartup > 300.0f)
                    {
                        if (Time.realtimeSinceStartup - 600.0f > this.LastShowedRating)
                        {
                            if (UnityEngine.Random.value < 0.1f)
                            {
                                if (!this.RATED)
                                {
                                    if (Application.platform == RuntimePlatform.Android)
                                    {
                                        this.LastShowedRating = Time.realtimeSinceStartup;
                                        this.CurrentAddType = GUI_ADDS.AddType.Rating;
                                    }
                                    else if (Application.platform == RuntimePlatform.WindowsEditor)
                                    {
                                        this.LastShowedRating = Time.realtimeSinceStartup;
                                        this.CurrentAddType = GUI_ADDS.AddType.Rating;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // The bar handler changes only when a type was chosen; otherwise the bar is left as it
        // was.
        bool flag6 = this.CurrentAddType != GUI_ADDS.AddType.undefined;
        if (flag6)
        {
            guiController.GUI_BAR_Script.SetAddsFX(new FxHandler(guiController.GUI_BAR_Script.ADDS_main));
        }
    }

    /// <summary>
    /// Draws the body for CurrentAddType. Each type has its own block checked in turn, and buttons
    /// act in the same GUI pass they are clicked.
    /// </summary>
    public void Make_DragableArea(EventArgs e)
    {
        bool flag = this.CurrentAddType == GUI_ADDS.AddType.Rating;
        if (flag)
        {
            bool showAfterRating = this.ShowAfterRating;
            if (!showAfterRating)
            {
                // Five 64 px star buttons are centred on width/2 at offsets -2.5, -1.5, -0.5, +0.5
                // and +1.5 button widths. With width 400 they start at x 40, 104, 168, 232 and
                // 296.
                GUI.Label(new Rect(40f, 20f, this.DH_adds.RECT_int.width - 80f, 32f), GV.TRANS.ATArr[470].val, "STYLEADDH1");
                float num = 64f;
                GUI.Label(new Rect(40f, 170f, this.DH_adds.RECT_int.width - 80f, 32f), GV.TRANS.ATArr[473].val);
                // Because || short-circuits, a click on an earlier button skips drawing the later
                // buttons in the same expression for that event.
                bool flag2 = GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f - num - num - num / 2f, 80f, num, num), "☆", this.RatingButton)
                    || GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f - num - num / 2f, 80f, num, num), "☆ ☆", this.RatingButton)
                    || GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f - num / 2f, 80f, num, num), "☆☆☆", this.RatingButton);
                // One to three stars store PRO_LEFT 0 and close the panel. Four or five stars
                // store PRO_LEFT 5, open the store page and switch to the thank-you view.
                if (flag2)
                {
                    this.RATED = true;
                    PlayerPrefs.SetInt("PRO_LEFT", 0);
                    this.CloseADD();
                }
                bool flag5 = GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f + num / 2f, 80f, num, num), "☆☆☆☆", this.RatingButton)
                    || GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f + num + num / 2f, 80f, num, num), "☆☆☆☆☆", this.RatingButton);
                if (flag5)
                {
                    this.RATED = true;
                    PlayerPrefs.SetInt("PRO_LEFT", 5);
                    Application.OpenURL("market://details?id=com.example.fabimal");
                    this.ShowAfterRating = true;
                }
            }
            else
            {
                // Thank-you view: the five star images are drawn as buttons whose clicks are
                // ignored. Only the store button below does anything, and it reopens the same
                // store page.
                float num_2 = 40f;
                GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f - num_2 - num_2 - num_2 / 2f, 30f, num_2, num_2), this.RatingStar, guiController.TransparentBut);
                GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f - num_2 - num_2 / 2f, 30f, num_2, num_2), this.RatingStar, guiController.TransparentBut);
                GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f - num_2 / 2f, 30f, num_2, num_2), this.RatingStar, guiController.TransparentBut);
                GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f + num_2 / 2f, 30f, num_2, num_2), this.RatingStar, guiController.TransparentBut);
                GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f + num_2 + num_2 / 2f, 30f, num_2, num_2), this.RatingStar, guiController.TransparentBut);
                GUI.Label(new Rect(40f, 80f, this.DH_adds.RECT_int.width - 80f, 40f), GV.TRANS.ATArr[472].val, this.ShowAfterRating_RatingAdvice);
                bool flag6 = GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f - 48f, 130f, 96f, 96f), this.GooglePlay);
                if (flag6)
                {
                    Application.OpenURL("market://details?id=com.example.fabimal");
                }
            }
            // Rating keeps the normal close button and Escape.
            this.Disable_AddClose = false;
        }
        bool flag7 = this.CurrentAddType == GUI_ADDS.AddType.DeseasRegistrarte;
        if (flag7)
        {
            GUI.Label(new Rect(10f, 20f, this.DH_adds.RECT_int.width - 20f, 30f), GV.TRANS.ATArr[440].val, "STYLEADDH1");
            this.addContent = new GUIContent(GUI_MODALWINDOW.Ⴍ("GUI_ADDS", GV.TRANS.ATArr[442].val, 778, 881), guiController.GG.gui_login);
            bool flag8 = GUI.Button(new Rect(10f, 60f, this.DH_adds.RECT_int.width - 20f, 50f), this.addContent);
            if (flag8)
            {
                this.CloseADD();
                guiController.GUI_BAR_Script.Open_LOGIN(new EventArgs());
            }
            this.addContent = new GUIContent(GUI_MODALWINDOW.Ⴍ("GUI_ADDS", GV.TRANS.ATArr[443].val, 472, 419), guiController.GG.gui_cart);
            bool flag9 = GUI.Button(new Rect(10f, 120f, this.DH_adds.RECT_int.width - 20f, 50f), this.addContent, "MENU_BUT_inapp");
            if (flag9)
            {
                // The store button re-enables closing and opens the store with an empty argument,
                // while the panel stays up.
                this.Disable_AddClose = false;
                deserializador.OpenStore(string.Empty);
            }
            GUI.Label(new Rect(10f, 180f, this.DH_adds.RECT_int.width - 20f, 60f), GV.TRANS.ATArr[441].val);
        }
        bool flag10 = this.CurrentAddType == GUI_ADDS.AddType.Share;
        if (flag10)
        {
            // The share panel is drawn by the social script in the same interior rect.
            guiController.GUI_SOCIAL_Script.MakeCONTENTs(this.DH_adds.RECT_int);
        }

        bool flag11 = this.CurrentAddType == GUI_ADDS.AddType.Supporter;
        if (flag11)
        {
            // Set on every draw while supporter is active, so the outer close button stays hidden
            // and the panel closes only through the guest path or the donation flow.
            this.Disable_AddClose = true;
            bool flag12 = this.Supporter_showdonationbutts;
            if (flag12)
            {
                GUI.Label(new Rect(20f, 20f, this.DH_adds.RECT_int.width - 40f, 32f), GV.TRANS.ATArr[450].val, "STYLEADDH1");
                CreateDonationButts();
                // This close button leaves the donation view and returns to the two-button choice;
                // it does not close the panel.
                bool flag21 = GUI.Button(new Rect(this.DH_adds.RECT_EXT.width - 26f, 2f, 24f, 24f), guiController.GG.gui_closebutt, guiController.TransparentBut);
                if (flag21)
                {
                    this.Supporter_showdonationbutts = false;
                }
                else
                {
                    bool listen = Input.GetKeyUp(KeyCode.Escape) && guiController.GUI_KEYBOARD_Script.ListenESC;
                    if (listen)
                    {
                        this.Supporter_showdonationbutts = false;
                    }
                }
            }
            else
            {
                // The guest button has three states. The first press starts the wait. While
                // waiting it shows the seconds left, rounded. After the wait, a press closes the
                // panel. For example, with a 5 s wait started at AddTime 12.0, the label shows 2
                // at 14.6, and after 17.0 a press closes.
                bool flag14 = false;
                bool flag13 = this.Supporter_showwaiting;
                if (flag13)
                {
                    float num2 = this.AddTime - this.Supporter_waitingstart;
                    float num_3 = Mathf.Clamp(this.MinForceWait, this.MinForceWait, this.MaxForceWait);
                    if (num2 > num_3)
                    {
                        this.addContent = new GUIContent(GUI_TOOLS.Ⴗ(GV.TRANS.ATArr[492].val, "$ADDV2$", GV.TRANS.ATArr[454].val, 643, 654), this.Supporter_TX_guest);
                        flag14 = true;
                    }
                    else
                    {
                        this.addContent = new GUIContent(GV.TRANS.ATArr[491].val + "$ADDV2$" + Mathf.Round(num_3 - num2) + " "
                        + GV.TRANS.ATArr[454].val, this.Supporter_TX_guest);
                    }
                }
                else
                {
                    this.addContent = new GUIContent(GV.TRANS.ATArr[490].val, this.Supporter_TX_guest);
                }
                bool flag15 = GUI.Button(new Rect(5f, 5f, this.DH_adds.RECT_EXT.width / 2f - 10f, this.DH_adds.RECT_EXT.height - 35f), this.addContent, this.Supporter_Button1);
                if (flag15)
                {
                    if (!this.Supporter_showwaiting)
                    {
                        this.Supporter_showwaiting = true;
                        this.Supporter_waitingstart = this.AddTime;
                    }
                    else if (flag14 || Application.isEditor)
                    {
                        this.CloseADD();
                    }
                }
                this.addContent = new GUIContent(GV.TRANS.ATArr[493].val, this.Supporter_TX_supporter);
                bool flag19 = GUI.Button(new Rect(5f + this.DH_adds.RECT_EXT.width / 2f, 5f, this.DH_adds.RECT_EXT.width / 2f - 10f, this.DH_adds.RECT_EXT.height - 35f), this.addContent, this.Supporter_Button2);
                // Choosing to support cancels any guest wait and switches to the donation buttons.
                if (flag19)
                {
                    this.Supporter_showwaiting = false;
                    this.Supporter_showdonationbutts = true;
                }
            }
        }
        // Choice entries are laid out side by side from x = 15 + slot * width/2, each width/2 - 30
        // wide. With width 400 the first two start at x 15 and 215, each 170 wide.
        bool flag22 = this.CurrentAddType == GUI_ADDS.AddType.Choice;
        if (flag22)
        {
            GUI.Label(new Rect(10f, 20f, this.DH_adds.RECT_int.width - 20f, 30f), this.AddChoices_H1, "STYLEADDH1");
            GUI.Label(new Rect(10f, 60f, this.DH_adds.RECT_int.width - 20f, 60f), this.AddChoices_text);
            float num3 = 0f;
            foreach (AddChoice addChoice in this.AddChoices)
            {
                bool flag24 = addChoice != null;
                if (flag24)
                {
                    bool flag25 = GUI.Button(new Rect(15f + num3 * this.DH_adds.RECT_int.width / 2f, 140f, this.DH_adds.RECT_int.width / 2f - 30f, 80f), addChoice.text);
                    if (flag25)
                    {
                        addChoice.Launch_Fx();
                    }
                    num3 += 1f;
                }
            }
        }
    }

    /// <summary>
    /// Draws three 128 px donation buttons at width/2 - 192, width/2 - 64 and width/2 + 64 (x 8,
    /// 136 and 264 for width 400). A press stores that item's amount and SKU and opens the method
    /// selector.
    /// </summary>
    public void CreateDonationButts()
    {
        GUIContent content = new GUIContent();
        content.image = this.Don1;
        content.text = GUI_MODALWINDOW.Ⴍ("$ADDV2$", this.DonateArray[0].custom_amt, 641, 762);
        bool flag = GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f - 64f - 128f, 60f, 128f, 128f), content, this.DonateButton);
        if (flag)
        {
            this.Disable_AddClose = false;
            this.DonationAMT = this.DonateArray[0].amt;
            this.DonationSKU = this.DonateArray[0].sku;
            this.DonationTool = DonateWith.selector;
        }
        content.image = this.Don2;
        content.text = GUI_MODALWINDOW.Ⴍ("$ADDV2$", this.DonateArray[1].custom_amt, 713, 690);
        bool flag2 = GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f - 64f, 60f, 128f, 128f), content, this.DonateButton);
        if (flag2)
        {
            this.Disable_AddClose = false;
            this.DonationAMT = this.DonateArray[1].amt;
            this.DonationSKU = this.DonateArray[1].sku;
            this.DonationTool = DonateWith.selector;
        }
        content.image = this.Don3;
        content.text = GUI_MODALWINDOW.Ⴍ("$ADDV2$", this.DonateArray[2].custom_amt, 328, 307);
        bool flag3 = GUI.Button(new Rect(this.DH_adds.RECT_int.width / 2f + 64f, 60f, 128f, 128f), content, this.DonateButton);
        if (flag3)
        {
            this.Disable_AddClose = false;
            this.DonationAMT = this.DonateArray[2].amt;
            this.DonationSKU = this.DonateArray[2].sku;
            this.DonationTool = DonateWith.selector;
        }
        // Screens under 340 corrected height get a short explanation button instead of the tall
        // one. Both pick the middle donation item.
        bool flag4 = guiController.ScreenHeightCorrected < 340;
        if (flag4)
        {
            bool flag6 = GUI.Button(new Rect(10f, 190f, this.DH_adds.RECT_int.width - 20f, 40f), GV.TRANS.ATArr[451].val, this.ShowDonExplanationButton);
            if (flag6)
            {
                this.Disable_AddClose = false;
                this.DonationAMT = this.DonateArray[1].amt;
                this.DonationSKU = this.DonateArray[1].sku;
                this.DonationTool = DonateWith.selector;
            }
        }
        else
        {
            bool flag5 = GUI.Button(new Rect(10f, 170f, this.DH_adds.RECT_int.width - 20f, 140f), GV.TRANS.ATArr[452].val, this.ShowDonExplanationStyle);
            if (flag5)
            {
                this.Disable_AddClose = false;
                this.DonationAMT = this.DonateArray[1].amt;
                this.DonationSKU = this.DonateArray[1].sku;
                this.DonationTool = DonateWith.selector;
            }
        }
        // Method selector. flag12 picks the checkout branch without a click on a web player, or on
        // Android when the wallet option is off. flag16 picks the wallet branch without a click on
        // Android when the checkout option is off.
        bool flag7 = this.DonationTool == DonateWith.selector;
        if (flag7)
        {
            this.Disable_AddClose = true;
            bool isWebPlayer = Application.isWebPlayer;
            bool isAndroid = Application.platform == RuntimePlatform.Android;
            bool flag12 = isWebPlayer || (isAndroid && !GV.GUIs.donmethod_GoogleWallet);
            bool flag16 = isAndroid && !GV.GUIs.donmethod_Paypal;
            bool flag10 = GV.GUIs.donmethod_GoogleWallet;
            if (flag10)
            {
                // When flag16 is true the button is not drawn, because || short-circuits, and the
                // wallet donation starts with the stored SKU.
                bool flag22 = flag16 || GUI.Button(new Rect(20f, this.DH_adds.RECT_int.height / 2f - 30f - 60f, this.DH_adds.RECT_int.width - 40f, 60f), GV.TRANS.ATArr[460].val, this.DonSelector);
                if (flag22)
                {
                    this.DonationTool = DonateWith.GoogleWallet;
                    deserializador.OpenDonations(this.DonationSKU);
                }
            }
            bool flag23 = GV.GUIs.donmethod_Paypal;
            if (flag23)
            {
                bool flag25 = flag12 || GUI.Button(new Rect(20f, this.DH_adds.RECT_int.height / 2f - 30f + 10f, this.DH_adds.RECT_int.width - 40f, 60f), GV.TRANS.ATArr[459].val, this.DonSelector);
                if (flag25)
                {
                    // On a web player the tool stays at selector and the web donation page is
                    // opened. Otherwise the stored amount is copied to the payPal component and
                    // its checkout coroutine starts.
                    if (isWebPlayer)
                    {
                        this.DonationTool = DonateWith.selector;
                        deserializador.OpenDonations_WEB();
                    }
                    else
                    {
                        this.DonationTool = DonateWith.PayPal;
                        payPal.AMT = this.DonationAMT;
                        // The coroutine runs on this MonoBehaviour, so Unity stops it if this
                        // component's GameObject is deactivated or destroyed.
                        base.StartCoroutine(payPal.EXPRESSCHECKOUT());
                    }
                }
            }
            GUI.Label(new Rect(20f, this.DH_adds.RECT_int.height / 2f + 10f + 70f, this.DH_adds.RECT_int.width - 40f, 20f), GV.TRANS.ATArr[466].val, payPal.InfoLabel);
            // Remind-later or Escape sets the tool back to undefined, which hides the selector on
            // the next draw.
            bool flag30 = GUI.Button(new Rect(0f, this.DH_adds.RECT_int.height - 20f, this.DH_adds.RECT_int.width, 20f), "WELCOME_TX_remindmelater", this.RemindMeLater);
            if (flag30)
            {
                this.DonationTool = DonateWith.undefined;
            }
            else
            {
                bool listen = Input.GetKeyUp(KeyCode.Escape) && guiController.GUI_KEYBOARD_Script.ListenESC;
                if (listen)
                {
                    this.DonationTool = DonateWith.undefined;
                }
            }
        }
    }

    /// <summary>
    /// A labelled action for the Choice panel; its handler is taken in the constructor.
    /// </summary>
    [Serializable]
    public class AddChoice
    {
        public AddChoice(string text, FxHandler Fx)
        {
            this.text = text;
            this.Fx = Fx;
        }

        public event FxHandler Fx;

        /// <summary>
        /// Raises Fx with a new EventArgs only when a handler is attached; with none it does
        /// nothing.
        /// </summary>
        public void Launch_Fx()
        {
            bool flag = this.Fx != null;
            if (flag)
            {
                this.Fx(new EventArgs());
            }
        }

        public string text;
    }

    /// <summary>
    /// A donation option with its store SKU, numeric amount and a display string built from the
    /// amount in the constructor.
    /// </summary>
    public class DonateItem
    {
        public DonateItem(string sku, float amt)
        {
            this.sku = sku;
            this.amt = amt;
            this.custom_amt = GUI_LOGIN.Ⴅ("FORMA", amt, "Forma_Interrogacion", 708, 643);
        }
        public string sku = string.Empty;
        public float amt;

        public string custom_amt = string.Empty;
    }

    /// <summary>
    /// Tracks how many times an ad has been shown and when: adDisplayed increments TimesDisplayed
    /// and stamps Time.time.
    /// </summary>
    public class AddController
    {

        public void adHidden() {

        }
        public void adDisplayed() {
            this.TimesDisplayed ++;
            this.lastAddTime = UnityEngine.Time.time;        
        }

        public int TimesDisplayed;
        /// <summary>
        /// A large negative start means any elapsed-time comparison against it reads as long ago
        /// until the first display.
        /// </summary>
        public float lastAddTime = -999999;
    }

    /// <summary>
    /// Make_DragableArea has blocks only for Rating, DeseasRegistrarte, Share, Supporter and
    /// Choice. Any other value draws only the frame.
    /// </summary>
    public enum AddType
    {
        undefined,
        Choice,
        DeseasRegistrarte,
        Supporter,
        VentajasPRO,
        Share,
        ItemSelling,
        Rating,
        AdReady,
    }

    public enum DonateAMT
    {
        undefined,
        two,
        five,
        ten,
        fifteen
    }

    /// <summary>
    /// undefined hides the donation method selector, selector shows it, and GoogleWallet or PayPal
    /// is set when that method's donation starts.
    /// </summary>
    public enum DonateWith
    {
        undefined,
        selector,
        GoogleWallet,
        PayPal,
        WebPP
    }
}
