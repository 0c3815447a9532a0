/*
 * Shows queued flash notices one at a time as a small GUI window. Messages go into the FlashHelper
 * queue, Update picks the next one, TranslateMsg fetches its text through a task, and Update then
 * walks it through fade-in, display time, fade-out and a pause before the next message.
 * MakeFLASH_window sizes and places the window, sets alpha through CalculateAlpha and draws the
 * content via Cargar_FLASH_Window. CurrentMsg is the state shared by Update, the coroutine, the
 * drawing code and the button click. Awake must run first, since it creates the queue, the style
 * references and the controller cache.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ALL;

public class GUI_FLASH : MonoBehaviour {


	public FlashHelper FH;
	public FlashMsg CurrentMsg;
	/// <summary>
	/// Seconds of pause between one message ending and the next starting; SpaceTime_Counter counts
	/// down from this value.
	/// </summary>
	public float SpaceTime;
	public float SpaceTime_Counter;

	public Texture2D TX_inf;
	public Texture2D TX_warning;
	public Texture2D TX_error;



	/// <summary>
	/// Drawing state reused across GUI passes: one GUIContent whose text and image are overwritten
	/// on each draw, a tint whose alpha carries the fade, and a measuring style built on first use.
	/// </summary>
	private struct FlashCache
	{
	    internal GUI_CONTROLLER Controller;
	    internal GUIContent Content;
	    internal Color Tint;
	    internal GUIStyle Style;
	}

	private FlashCache cache;
	
	
	/// <summary>
	/// Sets a one-second gap and a one-second wait before the first message, plus the reusable
	/// content and a white tint.
	/// </summary>
	public GUI_FLASH(){
		SpaceTime = 1f;
		SpaceTime_Counter = 1f;
	   
	    GUIContent content;
	    content = new GUIContent();
	    cache.Content = content;
	    Color color;
	    color = Color.white;
	    cache.Tint = color;
	}
	
	
	public void Awake(){
	    GUI_CONTROLLER gUI_CONTROLLER;
	    // RefreshFlashMsg and the drawing code reach the controller through this cached component
	    // from the same GameObject.
	    gUI_CONTROLLER = (GUI_CONTROLLER)base.GetComponent(typeof(GUI_CONTROLLER));
	    cache.Controller = gUI_CONTROLLER;
		LABELS = new LABELS_REFS();
		FH = new FlashHelper();
		FH.Initialize(50);
		
		CurrentMsg = new FlashMsg();
	}
	
	
	public void Generate_Random_Instruction(){
		
		int number, rnd_max;
		rnd_max = 13; 
		// Random.value lies in 0..1 inclusive, so number runs from 0 to 12, and is 13 only when it
		// returns exactly 1. For example, 0.5 * 13 = 6.5 truncates to 6, which queues entry 507
		// for 8 seconds.
		number = (int)(UnityEngine.Random.value * rnd_max);
		switch (number) {
		case 0:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[501].val, 6f, flashtype.inf));
			break;
		case 1:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[502].val, 4f, flashtype.inf));
			break;
		case 2:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[503].val, 4f, flashtype.inf));
			break;
		case 3:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[504].val, 4f, flashtype.inf));
			break;
		case 4:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[505].val, 4f, flashtype.inf));
			break;
		case 5:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[506].val, 4f, flashtype.inf));
			break;
		case 6:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[507].val, 8f, flashtype.inf));
			break;
		case 7:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[508].val, 6f, flashtype.inf));
			break;
		case 8:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[509].val, 6f, flashtype.inf));
			break;
		case 9:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[510].val, 4f, flashtype.inf));
			break;
		case 10:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[511].val, 7f, flashtype.inf));
			break;
		case 11:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[512].val, 7f, flashtype.inf));
			break;
		case 12:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[513].val, 5f, flashtype.inf));
			break;
		case 13:
			FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[514].val, 6f, flashtype.inf));
			break;
		}
	}
	
	
	
	
	public void Update(){
		// Nothing advances, including the gap countdown, while the queue is empty.
		if (FH.count > 0) {
			if (SpaceTime_Counter > 0){
				SpaceTime_Counter -= Time.deltaTime;
			}else{
				if (CurrentMsg == null) {
					CurrentMsg = FH.FindNext ();  
					
					if (CurrentMsg != null) {
						StartCoroutine (TranslateMsg ());
					}
				}else{
					
					// A finished message is replaced by one with empty text, so after the gap this
					// branch fetches the next queued message.
					if (CurrentMsg.msg_translated == String.Empty) {
						CurrentMsg = FH.FindNext ();  
						
						if (CurrentMsg != null) {
							StartCoroutine (TranslateMsg ());
						}
					}else{
						
						// The message waits here, before its fade-in, until the coroutine marks
						// its text ready.
						if (!CurrentMsg.ready) return;
						
						if (CurrentMsg.fadingIN) {
							CurrentMsg.fadingIN_t += Time.deltaTime;
							// For example, with a 0.5 s length and 0.1 s frames, t reaches 0.6 on
							// the sixth frame. That gives a percent of 1.2, which ends the fade-in
							// and is clamped to 1.
							CurrentMsg.fadingIN_percent = CurrentMsg.fadingIN_t/CurrentMsg.fadingIN_length;
							
							if (CurrentMsg.fadingIN_percent > 1f){
								CurrentMsg.fadingIN = false;
								CurrentMsg.fadingIN_percent = Mathf.Clamp01(CurrentMsg.fadingIN_percent);
							}
							
						}else{
							
							if (CurrentMsg.fadingOUT) {
								CurrentMsg.fadingOUT_t -= Time.deltaTime;
								// fadingOUT_t counts down, so the percent falls toward 0. Once it
								// turns negative it is clamped to 0, the message leaves the queue
								// and the gap restarts.
								CurrentMsg.fadingOUT_percent = CurrentMsg.fadingOUT_t/CurrentMsg.fadingOUT_length;
								
								if (CurrentMsg.fadingOUT_percent < 0){
									CurrentMsg.fadingOUT_percent = Mathf.Clamp01(CurrentMsg.fadingOUT_percent);
									CurrentMsg.fadingOUT = false;
									
									FH.DelMsg(CurrentMsg);
									
									CurrentMsg = new FlashMsg(String.Empty, 0f);
									
									SpaceTime_Counter = SpaceTime;
								}
							}else{
								
								// A click in Cargar_FLASH_Window sets remaining to -1, so fade-out
								// begins on the next frame of this display phase.
								CurrentMsg.remaining -= Time.deltaTime;
								
								if (CurrentMsg.remaining < 0){
									CurrentMsg.fadingOUT = true;
								}
							}
						}
					}
				}
			}
		}
	}
	
	
	
	
	
	public IEnumerator TranslateMsg() {
	
		
		// The source text is copied in first so that Update sees non-empty text and waits on ready
		// instead of skipping to the next message.
		CurrentMsg.msg_translated = CurrentMsg.msg;
		string md5 = CurrentMsg.md5_id;
		string[] parameters = new string[]{"md5_id",md5};
		
		ALL.TASK_lib.MultiTASK multiTASK;
		multiTASK = GV.TASKS.Add(new ALL.TASK_lib.MultiTASK("Flash msg translation " + GV.TASKS.MultiTASKS_index,3));
		
		
		ALL.TASK_lib.TASK_ITEM tsk_item;
		tsk_item = multiTASK.Add_ITEM(new ALL.TASK_lib.TASK_ITEM("Translation..."));
		
		GV.ViewMODE.Get_InfoMSG_Transl(tsk_item,ref CurrentMsg.msg_translated,parameters);


		// Polls once per frame until the task reports done. Both outcomes set ready and so release
		// Update; on error the text becomes a fixed notice.
		while (!tsk_item.ready) {
			yield return new WaitForEndOfFrame();
		}
		
		if (tsk_item.error) {
			CurrentMsg.msg_translated = "Internet Failure";
			CurrentMsg.ready = true;
			yield break;
		}
		
		CurrentMsg.ready = true;
	}


	public void RefreshFlashMsg(string msg_translated, float totalduration){
		// Uses the default fade lengths from GV.FLASHMSG.
		RefreshFlashMsg(msg_translated, totalduration, ALL.GV.FLASHMSG.FadeIN, ALL.GV.FLASHMSG.FadeOUT);
	}

	public void RefreshFlashMsg(string msg_translated, float totalduration, float fadeIN, float fadeOUT){

	  // Works through the controller's GUI_FLASH_Script reference. It drops everything queued and
	  // leaves one top-positioned message.
	  cache.Controller.GUI_FLASH_Script.FH.Clear();
	  cache.Controller.GUI_FLASH_Script.CurrentMsg = new FlashMsg();
	  FlashMsg flashMsg;
	  flashMsg = new FlashMsg(msg_translated, totalduration, flashtype.undefined, flashpos.top, fadeIN, fadeOUT,
	      null);
	  cache.Controller.GUI_FLASH_Script.FH.AddMsg(flashMsg);

	  // A negative counter lets the next Update take the new message with no pause.
	  cache.Controller.GUI_FLASH_Script.SpaceTime_Counter = -1f; //Decrese Time between messages to zero

	}

	/// <summary>
	/// True only when the queue is non-empty and CurrentMsg exists with its text ready; otherwise
	/// MakeFLASH_window draws nothing.
	/// </summary>
	public bool IsAFHReady(){

			if (FH.count > 0) {

				if (CurrentMsg != null) {
					if (CurrentMsg.ready) {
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
	
	
	
	
	public void MakeFLASH_window (ref Rect WindowRectangle, ref int WindowId){


			if (IsAFHReady()) {
				CalculateAlpha(CurrentMsg);

				WindowRectangle.width = 440.0f;
				WindowRectangle.height = 50.0f;

				
				if (cache.Style == null){
					GUIStyle gUIStyle;
					gUIStyle = new GUIStyle(LABELS.GLOBAL.STYLES.AREA_REF_STYLE);
					cache.Style = gUIStyle;
				}

				CalculateAlpha(CurrentMsg);
				
				cache.Content.text = CurrentMsg.msg_translated;

				// Width is the text width plus 40, capped at 430; text 200 wide gives 240. Height
				// is measured at that width less 10, plus 15.
				WindowRectangle.width = Mathf.Min(WindowRectangle.width - 10f, cache.Style.CalcSize(cache.Content).x + 40f);
				WindowRectangle.height = cache.Style.CalcHeight(cache.Content, WindowRectangle.width - 10f) + 15f;
				
				// Centered on the corrected screen width, shifted 20 to the right.
				WindowRectangle.x = cache.Controller.ScreenWidthCorrected/2 - (WindowRectangle.width)/2 + 20;
				
				switch (CurrentMsg.flashpos) {
					// Each position adds the product of the fade-in and fade-out fractions to its
					// base y.
					case flashpos.top : WindowRectangle.y = - 2f + CurrentMsg.fadingIN_percent * CurrentMsg.fadingOUT_percent; break;
					case flashpos.center :
					case flashpos.undefined : WindowRectangle.y = cache.Controller.MainArea.height/2  - (WindowRectangle.height)/2 + CurrentMsg.fadingIN_percent * CurrentMsg.fadingOUT_percent; break;
					case flashpos.bottom : WindowRectangle.y = cache.Controller.MainArea.height-WindowRectangle.height + CurrentMsg.fadingIN_percent * CurrentMsg.fadingOUT_percent; break;
				}
				
				
				
				WindowRectangle = GUI.Window(WindowId, WindowRectangle, Cargar_FLASH_Window, string.Empty, LABELS.GLOBAL.STYLES.FLASH_STYLE);
				
				GUI.BringWindowToFront (WindowId);
				// Resets the tint so the fade alpha does not carry over to GUI drawn afterwards.
				GUI.color = Color.white;
			}
	}
	
	
	public void Cargar_FLASH_Window(int windowID){
		
		// The message's own texture is the default; the info, warning and error types swap in the
		// matching icon.
		cache.Content.image = CurrentMsg.TX;
		if (CurrentMsg.flashtype == flashtype.inf) {
			cache.Content.image = TX_inf;
		}
		if (CurrentMsg.flashtype == flashtype.warning) {
			cache.Content.image = TX_warning;
		}
		if (CurrentMsg.flashtype == flashtype.error) {
			cache.Content.image = TX_error;
		}


		// The button fills the bar's flash rectangle less margins, using the same style that was
		// used for measuring.
		if (GUI.Button(new Rect (5, 10, cache.Controller.GUI_BAR_Script.FLASH_windowRectangle.width-10, cache.Controller.GUI_BAR_Script.FLASH_windowRectangle.height-15), cache.Content, LABELS.GLOBAL.STYLES.AREA_REF_STYLE)) {
			CurrentMsg.remaining = -1;
		}
		
		GUI.color = Color.white;
	}
	
	
	/// <summary>
	/// During fade-in or fade-out, the alpha follows that phase's fraction, and it is 1 otherwise.
	/// Setting GUI.color tints everything drawn after this call.
	/// </summary>
	public void CalculateAlpha(FlashMsg FM){
		if (FM.fadingIN){
			cache.Tint.a = FM.fadingIN_percent;
		}else{
			if (FM.fadingOUT){
				cache.Tint.a = FM.fadingOUT_percent;
			}else{
				cache.Tint.a = 1;
			}
		}

		GUI.color = cache.Tint;
	  
	}

	/// <summary>
	/// Returns a and b concatenated.
	/// </summary>
	internal static string Ⴀ(object a, object b, int key1, int key2){
		return string.Concat(a, b);
	}

	/// <summary>
	/// Passes id to obj.SetID.
	/// </summary>
	internal static void Ⴍ(ATLAS_OBJECT obj, string id, int key1, int key2){
		obj.SetID(id);
	}

	// LABELS.GLOBAL.STYLES: los estilos globales (GV.STYLE) con que se dibujan los avisos
	private LABELS_REFS LABELS;

	private class LABELS_REFS {
		/// <summary>
		/// GLOBAL_REFS reads GV.STYLE when Awake constructs LABELS_REFS.
		/// </summary>
		internal GLOBAL_REFS GLOBAL = new GLOBAL_REFS();
	}

	private class GLOBAL_REFS {
		internal GV_packs.STYLE STYLES = GV.STYLE;
	}

	// Los scripts que atienden cada tipo de recurso (HOME_Script los busca en Awake)
	public struct HANDLER_NODES {
		public TRANSLATIONS_Script TRANS_NODE;
		public TEXTURES_Script TEXTURE_NODE;
		public HISTOLOGYS_Script HISTO_NODE;
		public ESTRUCTURES_Script ESTRUCTURES_NODE;
		public MESHES_Script MESHES_NODE;
		public LABELS_Script LABELS_NODE;
		public PAGES_Script PAGES_NODE;
		public FOLDERS_Script FOLDERS_NODE;
		public GUI_CONTROLLER GUI_CONTROLLER_NODE;
		public LOADER_Script LOADER_NODE;
		public Deserializador_Script DESERIALIZADOR_NODE;
	}
}
