/*
 * Runs a repeating "baliza" check-in with the server and reacts to the reply. StartTimer launches
 * the TIME_MANAGER coroutine. It waits a growing interval, then holds until CheckBusy reports the
 * game idle, and on its 120-second pass sends one request through SPEED_lib and polls that task
 * item each frame until it is ready. EvaluarBaliza then reads the reply text and changes shared
 * GUI state: the social button tooltip, a social extension screen, a registration prompt, or a
 * multiple-users warning. CheckBusy and EvaluarBaliza use the components that Awake caches, so
 * Awake must run first.
 */
using UnityEngine;
using System.Collections;
using ALL;


public partial class TIMER_Script : MonoBehaviour
{

	/// <summary>
	/// True while TIME_MANAGER is holding for the game to become idle, and false while it counts
	/// the interval or handles a reply.
	/// </summary>
	public bool paused;
	/// <summary>
	/// Counts "BALIZA OUT" replies. It is reset to 0 by a "BYE" reply.
	/// </summary>
	public int MultipleUsersAdvice;
	public int MAX_MultipleUsersAdvices = 3;
	public int BalizasRECIEVED;
	public int CurrentUSED_TIME;
    public string LAST_RESPUESTA = string.Empty;
    public string LAST_TOOLTIP = string.Empty;

	GUI_CONTROLLER guiController;
	LOADER_Script loader;
	bool appPaused;
	Deserializador_Script deserializador;

	AccionActual accionActual;
	MouseOrbit mouseOrbit;


    /// <summary>
    /// Starting value passed to TIME_MANAGER by StartTimer. The coroutine gets a copy, so later
    /// changes only affect timers started afterwards.
    /// </summary>
    int balizaInterval = 30;




    /// <summary>
    /// Each object is looked up by its scene name, so it must exist when Awake runs.
    /// GameObject.Find returns null otherwise, and the GetComponent call would then throw.
    /// </summary>
    public void Awake(){
        this.guiController = (GUI_CONTROLLER) GameObject.Find("GUI_CONTROLLER").GetComponent(typeof(GUI_CONTROLLER));
        this.loader = (LOADER_Script) GameObject.Find("LOADER_MANAGER").GetComponent(typeof(LOADER_Script));
        this.accionActual = (AccionActual) Camera.main.GetComponent(typeof(AccionActual));
        this.mouseOrbit = (MouseOrbit) Camera.main.GetComponent(typeof(MouseOrbit));
        this.deserializador= (Deserializador_Script)GameObject.Find("Deserializador").GetComponent(typeof(Deserializador_Script));
    }





    //BALIZA
    public void StartTimer()
    {
        StartCoroutine(TIME_MANAGER(this.balizaInterval));
    }

    public IEnumerator TIME_MANAGER(int BalizaINTERVALseconds)
    {
        // One task list serves the whole life of the coroutine. Each request adds an item to it,
        // and DoNotDelete keeps the list.
        TASK_lib.MultiTASK Tasks = AbstractObject.ႥႤ(new TASK_lib.MultiTASK("Task" + UnityEngine.Random.value, 1), 363, 358);
        Tasks.DoNotDelete = true;

        while (true)
        {
            // The interval grows by 30 s each pass and is capped at 300. Starting from 30, the
            // waits are 60, 90, 120, 150 and so on, so the 120 branch below runs on the third pass
            // of a fresh timer.
            BalizaINTERVALseconds = BalizaINTERVALseconds + 30;
            BalizaINTERVALseconds = Mathf.Min(300, BalizaINTERVALseconds);

            yield return new WaitForSeconds(BalizaINTERVALseconds);
            this.paused = true;
            
            float tb = 0;
            // Leaves only when CheckBusy is false and tb has reached 1. tb grows by one frame's
            // deltaTime per three frames and drops back to 0 whenever AA.parado is false, so at a
            // steady frame rate this needs about three seconds of uninterrupted stillness.
            while (true)
            {
                //Esperar a que el manager se desocupe
                if(!this.CheckBusy() && tb >= 1)
                {
                    break;
                }

                if(GV.STAGEs.main.ACT.AA.parado)
                {
                    tb = tb + Time.deltaTime;
                }
                else
                {
                    tb = 0;
                }

                yield return new WaitForEndOfFrame();
                yield return new WaitForEndOfFrame();
                yield return new WaitForEndOfFrame();

            }

            this.paused = false;
            // Adds only the nominal interval, not the time spent waiting for idle.
            this.CurrentUSED_TIME = this.CurrentUSED_TIME + BalizaINTERVALseconds;

            if(BalizaINTERVALseconds == 120)
            {
                Debug.Log(BalizaINTERVALseconds);
                //Mandar la baliza json
                TASK_lib.TASK_ITEM Task = Tasks.Add_ITEM(new TASK_lib.TASK_ITEM(Tasks.Count.ToString()));
                
                SendBaliza(BalizaINTERVALseconds.ToString(), Task);
                
                // Polls the task item once per frame until the request finishes, so a reply is
                // evaluated before the next interval starts.
                while (true)
                {
                    if(Task.ready)
                    {
                        break;
                    }
                    yield return new WaitForEndOfFrame();
                }
                EvaluarBaliza(Task);
            }
        }
    }

    /// <summary>
    /// Reports busy during pending or active downloads, byte processing, app pause, STOPGAME, a
    /// connection attempt, the listed GUI steps, or any ad state other than AdReady. TIME_MANAGER
    /// and LaunchSocialExtension both wait on it.
    /// </summary>
    public bool CheckBusy()
    {
        if(GV.ENLACER.descargas_pendientes >0){return true;}
        if(GV.ENLACER.Descargas_Actuales >0){return true;}
        if(GV.ENLACER.ProcesandoBytes){return true;}
        if(this.appPaused){return true;}
        if(this.deserializador.STOPGAME){return true;}
        if(GV.ENLACER.Connection == GV_packs.ConnectioState.Connecting){return true;}
        if(this.guiController.GetCurrentStep() == GUI_lib.GUIStep.IabOverlay){return true;}
        if(this.guiController.GetCurrentStep() == GUI_lib.GUIStep.Message){return true;}
        if(this.guiController.GetCurrentStep() == GUI_lib.GUIStep.Extenssion){return true;}
        if(this.guiController.GetCurrentStep() == GUI_lib.GUIStep.SS_overlay){return true;}
        if(this.guiController.GUI_ADDS_Script.CurrentAddType != GUI_ADDS.AddType.AdReady){return true;}
        return false;
    }



    public void SendBaliza(string BalizaTime, TASK_lib.TASK_ITEM TI)
    {
        Debug.LogWarning("BALIZA CORRIENDO");
        
        // The request carries the interval text and the session's SID.
        SPEED_lib.Launch_TASK(TI, ENLACER_lib.ATLAS_Instruction.BALIZA, new string[]{BalizaTime, GV.ENLACER.SID.ToString()});



    }


    public void EvaluarBaliza(TASK_lib.TASK_ITEM TI)
    {
        // Incremented before the checks, so a value of 1 below means this is the first reply.
        this.BalizasRECIEVED++;

        string Respuesta = TI.server_msg;



        // A failed request only calls Show_SCE and leaves LAST_RESPUESTA unchanged.
        if(TI.error)
        {
            deserializador.Show_SCE(string.Empty);
        }
        else
        {
            LAST_RESPUESTA = Respuesta;
            
            UIButt socialButt = this.guiController.GUI_BAR_Script.UIBar.Find_UIBUtt_byID("SOCIAL_STATE");
            
            // The branches are tested in order with Contains, so a reply holding both "NOTIF" and
            // "BYE" takes only the NOTIF branch. "BALIZA OUT" must match the whole reply exactly.
            if(Respuesta.Contains("NOTIF"))
            {
                Debug.Log(Respuesta);

                // Later checks overwrite earlier ones, so a reply containing "MSG_2" and "MSG_5"
                // yields "TIP_5". With no match, the previous tooltip is kept.
                if(Respuesta.Contains("MSG_1")){LAST_TOOLTIP = "TIP_1";}
                if(Respuesta.Contains("MSG_2")){LAST_TOOLTIP = "TIP_2";}
                if(Respuesta.Contains("MSG_3")){LAST_TOOLTIP = "TIP_3";}
                if(Respuesta.Contains("MSG_4")){LAST_TOOLTIP = "TIP_4";}
                if(Respuesta.Contains("MSG_5")){LAST_TOOLTIP = "TIP_5";}
                if(Respuesta.Contains("MSG_6")){LAST_TOOLTIP = "TIP_6";}
                if(Respuesta.Contains("MSG_7")){LAST_TOOLTIP = "TIP_7";}
                if(Respuesta.Contains("MSG_8")){LAST_TOOLTIP = "TIP_8";}
                if(Respuesta.Contains("MSG_9")){LAST_TOOLTIP = "TIP_9";}

                // The tooltip key is placed in the shared translation slot and converted in place
                // for the user's language before the button label takes it.
                GV.TRANS.ATArr[1].val = LAST_TOOLTIP;
                LABELS_Script.Ⴈ(ref GV.TRANS.ATArr[1].val, GV.USER.Language, 835, 849);

                socialButt.name = GV.TRANS.ATArr[1].val;
                socialButt.active = true;
            }
            else if(Respuesta.Contains("SOCIAL_EXT"))
            {
                Debug.LogWarning("SOCIAL EXTENSION");
                StartCoroutine(LaunchSocialExtension());
            }
            else if(Respuesta.Contains("REGISTRO"))
            {
                this.guiController.GUI_ADDS_Script.CurrentAddType = GUI_ADDS.AddType.DeseasRegistrarte;
                this.guiController.GUI_ADDS_Script.Disable_AddClose = true;
                this.guiController.GUI_BAR_Script.SetAddsFX(new FxHandler(this.guiController.GUI_BAR_Script.ADDS_main));
                this.guiController.GUI_LOGIN_Script.Disable_LoginBackButton = true;
            }
            else if(Respuesta.Contains("BYE"))
            {
                Debug.Log("baliza colecta byebye");
                socialButt.active = false;
                this.MultipleUsersAdvice = 0;
            }
            else if (Respuesta == "BALIZA OUT")
            {
                this.MultipleUsersAdvice = this.MultipleUsersAdvice + 1;
                this.balizaInterval = 30;

                // The warning shows once the count reaches MAX_MultipleUsersAdvices (3 by
                // default), or immediately when the first reply is "BALIZA OUT".
                if(this.MultipleUsersAdvice >=this.MAX_MultipleUsersAdvices || this.BalizasRECIEVED == 1)
                {
                    this.guiController.ErrorMSG(false, "BALIZA", "MULTIPLES USUARIOS", string.Empty);
                }
            }
        }
    }



    public IEnumerator LaunchSocialExtension()
    {
        // GUI layout stays off from here until one second after the extension screen is set.
        guiController.GUILaoyoutEnabled = false;

        for (int e = 0; e < 2; e++)
        {
            yield return new WaitForEndOfFrame();
        }

        // Waits for the SS overlay to close, then for CheckBusy to clear, plus one more frame.
        while (guiController.GetCurrentStep() == GUI_lib.GUIStep.SS_overlay)
        {
            yield return new WaitForEndOfFrame();
        }

        while (this.CheckBusy())
        {
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();

        // Saves the current step and extension interface before switching, so the social screen
        // can restore them.
        guiController.GUI_SOCIAL_Script.ReturnToGS = guiController.GetCurrentStep();
        guiController.GUI_SOCIAL_Script.ReturnToExtensionFX = guiController.GUI_BAR_Script.Get_ExtensionIF();


        guiController.SetCurrentStep(GUI_lib.GUIStep.Extenssion);
        guiController.GUI_BAR_Script.CheckVisibilities();
        guiController.GUI_BAR_Script.Set_ExtensionInterface(guiController.GUI_EXTENSION_Script.IF_EXT_SOCIALEXTENSION);


        yield return new WaitForSeconds(1);
        this.guiController.GUILaoyoutEnabled = true;
    }


    /// <summary>
    /// Waits 15 seconds, then opens the store with an empty argument.
    /// </summary>
    public IEnumerator OpenStoreDelay()
    {
        yield return new WaitForSeconds(15);
        this.deserializador.OpenStore(string.Empty);
    }




    /// <summary>
    /// Unity calls this on pause and resume. The flag makes CheckBusy report busy while the app is
    /// paused.
    /// </summary>
    public void OnApplicationPause(bool pauseStatus)
    {
        this.appPaused = pauseStatus;
    }
}
