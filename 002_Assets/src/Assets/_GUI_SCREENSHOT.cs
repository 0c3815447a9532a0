/*
 * Captures a screenshot on Android and passes the saved file to Java-side activity calls.
 * SCREENSHOT starts the coroutine only when no capture is running; ANDROID_Screenshot hides
 * tooltips for the capture, shows a flash message with the file path, sends a broadcast and then
 * clears the running flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using System;

public class GUI_SCREENSHOT : MonoBehaviour {
	
	public GUI_CONTROLLER GUI_CONTROLLER_Script;
	
	private bool screenshot_running;
	// Use this for initialization
	public void Awake () {
        GUI_CONTROLLER_Script= GetComponent<GUI_CONTROLLER> ();
	}
     public void SCREENSHOT(){
		 if(!screenshot_running) {
			screenshot_running=true;
			StartCoroutine(ANDROID_Screenshot());
		 }
	}
	
	public IEnumerator ANDROID_Screenshot() {  
		// Waits until rendering of the current frame finishes before hiding the tooltip and
		// requesting the capture.
		yield return new WaitForEndOfFrame();
		GUI_CONTROLLER_Script.GUI_TOOLTIP=false;
		GUI_CONTROLLER_Script.ToolTipMsg=string.Empty;
		
		AndroidJavaClass activity_orig = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

		AndroidJavaObject activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
		
		activity.Call<AndroidJavaObject>("getPermission", new object[]{activity_orig.GetStatic<string>("currentActivity")});
		
		AndroidJavaClass Uri = new AndroidJavaClass("android.net.Uri");
		
		DateTime dt= DateTime.Now;
	
		// The file name is the current date-time text with slashes, colons and spaces replaced by
		// underscores.
		string nname=dt.ToString().Replace("/","_").Replace(":","_").Replace(" ","_");
		
		Application.CaptureScreenshot(nname+".png");
		yield return new WaitForEndOfFrame();
		// The tooltip is shown again one frame after the capture is requested.
		GUI_CONTROLLER_Script.GUI_TOOLTIP=true;
		yield return new WaitForEndOfFrame();
		
		// Gives the capture a second to be written before its path is used.
		yield return new WaitForSeconds(1);
		
	
		string path= "file://"+Application.persistentDataPath+"/"+nname+".png";  
		 
		GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.Clear();
		GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.AddMsg(new FlashMsg("SAVE IMG"+path, 10f, flashtype.inf));
		
		AndroidJavaObject fileObj = Uri.CallStatic<AndroidJavaObject>("parse",path );
		
		activity.Call<AndroidJavaObject>("", new object[]{activity_orig.GetStatic<string>(""), fileObj});
		activity.Call<AndroidJavaObject>("", new object[]{""});
		
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("sendBroadcast",activity);
		
		// Clearing the flag lets the next SCREENSHOT call start a new capture.
		screenshot_running=false;
    }
	
}
