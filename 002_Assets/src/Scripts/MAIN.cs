/*
 * Captures the view to image files and turns the camera around the scene in steps. Other code sets
 * TakeSS or TakeROT, and the next Update acts on it: TakeSS drops the previous capture textures
 * and frees memory, and TakeROT starts SaveROT, which steps the orbit camera around a full turn.
 * TakeRT_SS hides the GUI and labels, copies a render texture through two texture round trips, and
 * encodes the result. It then hands the JPEG bytes to the editor file system, the web page or the
 * Windows player, and restores the GUI. Awake must run first, because every coroutine uses the
 * references it looks up.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.IO;
using System.Xml;
using static ALL.IMG_lib;
using static ALL.IEFFECTS_lib;
using System;
using static ALL.ENLACER_lib;
using static ALL.LABELS_lib;
using ALL;
using System.Collections.Generic;
public class ScreenShot_Script : MonoBehaviour {
	//variables del script
	public bool TakeSS;
	public bool TakeROT;
	public Texture2D result;
	public bool CreateMAPS;
	public GUITexture LOGO;
	public GUITexture LOGO_LabelMark_Center;
	public bool processing;
	/// <summary>
	/// Number of camera steps in SaveROT. Each step turns by 360/ROTcount truncated to whole
	/// degrees, so 36 gives 10 and 7 gives 51, which is 357 in total. At zero or below the loop
	/// does not run.
	/// </summary>
	public int ROTcount=36;
	public int RT_sizeMultiplier=3;
	
	//referencias del editor
	public RenderTexture myRT;
	/// <summary>
	/// Width and height of the region TakeRT_SS reads from the bottom-left of the given render
	/// texture, and of the textures it creates, so they should fit within that render texture.
	/// </summary>
	public int W;
	public int H;
	public Texture2D myTexture2D;
	public Texture2D myTexture2DB;
	public Texture2D myTexture2DC;
	//referencias al resto de scripts
	class Refs {
		public AccionActual AcAc;
		public MouseOrbit Mouse;
		public ViewMODE_Script ContZoom;
		public LABELS_Script LABS;
		public GUI_CONTROLLER GUI;
	}
	Refs RefS=new Refs();
	void Awake(){
		LOGO=GameObject.Find("LOGO").GetComponent<GUITexture>();
		LOGO_LabelMark_Center=GameObject.Find("LabelMark_Center").GetComponent<GUITexture>();
		RefS.AcAc		=Camera.main.GetComponent<AccionActual>();
		RefS.Mouse		=Camera.main.GetComponent<MouseOrbit>();
		RefS.ContZoom	=Camera.main.GetComponent<ViewMODE_Script>();
		RefS.LABS		=GameObject.Find("Projector").GetComponent<LABELS_Script>();
		RefS.GUI		=GameObject.Find("GUI_ELEMENTS").GetComponent<GUI_CONTROLLER>();
	}
	void Update () {
		// Only resets capture state: clears the flag so it runs once, drops the three texture
		// references so they can be unloaded, and then asks Unity and the folder script to reclaim
		// memory.
		if(TakeSS){
			processing=true;
			TakeSS=false;
			result=null;
			myTexture2D=null;
			myTexture2DB=null;
			myTexture2DC=null;
			Resources.UnloadUnusedAssets();
			FOLDERS_Script.CollectGarbage();
		}//STOP IF OFF

		if(TakeROT){
			processing=true;
			TakeROT=false;
			// SaveROT runs over many frames, so the cleanup below only covers what is already
			// unreferenced.
			StartCoroutine(SaveROT());
			//Send Memory Garbage to Trash Can
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}//STOP IF OFF
	}
	
	public void EasySS(){StartCoroutine(EasySS_COR());}
	public IEnumerator EasySS_COR(){
		// Builds the notice from translation entry 430 and the persistent data path, and shows it
		// for three seconds.
		string info=GUI_LOGIN.Ⴃ(ALL.GV.TRANS.ATArr[430].val, GUI_CURSOR.LastClick.Ⴍ(226833878,1), Application.persistentDataPath , 245, 209);
		RefS.GUI.GUI_FLASH_Script.RefreshFlashMsg(info,3f);
		// Waits as long as the notice is shown, plus two frame ends, so that a later Update picks
		// up the flag.
		yield return new WaitForSeconds(3);
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		TakeSS=true;
		yield return 0;
	}
	public IEnumerator SaveROT(){
		RT_sizeMultiplier=1;
		for(float i=0;i<ROTcount;i++){
			yield return new WaitForEndOfFrame();
			// Advances the horizontal orbit value by one truncated step, and RefreshCamLocation
			// then moves the camera to it.
			RefS.Mouse.RealXY.x=RefS.Mouse.RealXY.x+(int)(360f/ROTcount);
			RefS.Mouse.RefreshCamLocation();
			yield return new WaitForEndOfFrame();
			//y poco mas...
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
		}
	}
	public IEnumerator TakeRT_SS(RenderTexture RT,string name,IeBlenderParams[] IeBLENDERS,bool ToJPEG){//FUNCION PRINCIPAL DE CAPTURA DE FOTOGRAMAS
		// Turned off before the first frame end so the frame read below has no GUI or labels. The
		// end of the coroutine turns them back on.
		RefS.GUI.RenderGUI=false;
		RefS.GUI.GUI_LABELS=false;
		RefS.LABS.Hide_GUITextLabels();
		yield return new WaitForEndOfFrame();
		myTexture2D=new Texture2D(W,H, TextureFormat.ARGB32, false);
		// ReadPixels copies from the active render texture, so RT must be made active first. Apply
		// uploads the copy.
		RenderTexture.active=RT;
		myTexture2D.ReadPixels(new Rect(0,0,W,H),0,0);
		myTexture2D.Apply();
		yield return new WaitForEndOfFrame();
		// The round trip through a new render texture and a second texture yields myTexture2DB,
		// which is the copy that gets encoded.
		myRT=new RenderTexture(W,H,24,RenderTextureFormat.ARGB32);
		Graphics.Blit(myTexture2D,myRT);
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		FOLDERS_Script.FreeGCAndAssets();
		yield return new WaitForEndOfFrame();
		myTexture2DB=new Texture2D(W,H, TextureFormat.ARGB32, false);
		RenderTexture.active=myRT;
		myTexture2DB.ReadPixels(new Rect(0,0,W,H),0,0,false);
		myTexture2DB.Apply();
		yield return new WaitForEndOfFrame();
		// Swapping in 1x1 objects drops the full-size ones before memory is reclaimed.
		myRT=new RenderTexture(1,1,24,RenderTextureFormat.ARGB32);
		myTexture2D=new Texture2D(1,1, TextureFormat.ARGB32, false);
		yield return new WaitForEndOfFrame();
		FOLDERS_Script.FreeGCAndAssets();
		yield return new WaitForEndOfFrame();
		byte[] bytes=null;
		byte[] bytesJPG=null;
		string URI="";
		JPGEncoder encoder;
		if(ToJPEG){
			Debug.Log(Deserializador_Script.Ⴅ(new object[]{GUI_CURSOR.Ⴓ(1717595316, 1), myTexture2DB.name, AbstractObject.Ⴓ(153644363, 1), myTexture2DB.width, GUI_CURSOR.Ⴓ(1717595317, 4), myTexture2DB.height}, 107, 95));
			// Encodes at quality 100. The encoder works across frames, so the coroutine polls
			// isDone once per frame.
			encoder = new JPGEncoder(myTexture2DB, 100f);
			while (!encoder.isDone) {yield return null;}
			bytesJPG = encoder.GetBytes();
			URI="JPG";
		}else{
			Debug.Log(Deserializador_Script.Ⴅ(new object[]{CameraProjecter_Script.Ⴅ(875873169, 8), myTexture2DB.name, AbstractObject.Ⴓ(153644366, 4), myTexture2DB.width, GUI_CURSOR.Ⴓ(1717595314, 3), myTexture2DB.height}, 157, 169));
			yield return new WaitForEndOfFrame();
			bytes=myTexture2DB.EncodeToPNG();
			URI=WELCOME_Script.Ⴄ(597902885, 2);
		}
		// Only JPEG bytes are written, in the editor, to a file under the project's _repo_ folder
		// whose name includes a part derived from Random.value.
		if(Application.isEditor){
			if(bytesJPG!=null){
				name=UnityEngine.Application.dataPath+"/_repo_/"+name+GUI_CURSOR.Ⴓ(1717595589, 3)+GUI_TOOLTIP.Ⴄ(GUI_TABLEVIEWER.Ⴀ(UnityEngine.Random.value.ToString(), 1022, 936), 0, 5, 82, 79)+URI;
				name=GUI_LOGIN.Ⴃ(name, AbstractObject.Ⴀ(440422226, 2), GUI_CURSOR.Ⴓ(1717595231, 6), 513, 549);
				Debug.Log(name);
				using (FileStream fs = new FileStream(name, FileMode.Create)){
					fs.Write(bytesJPG, 0, bytesJPG.Length);
				}//close
			}
		}//SCREENSHOTS
		Debug.Log(Deserializador_Script.Ⴅ(new object[]{TEST_Script.Ⴗ(474964272, 8), Application.isWebPlayer, AbstractObject.Ⴓ(153644362, 0), bytesJPG!=null ? bytesJPG.Length : 0}, 601, 621));
		// In a web player, the string made from the JPEG bytes goes to the page's handleSer
		// JavaScript function.
		if (Application.isWebPlayer) {
			//process External to Extract SC from Javascript
			if(bytesJPG!=null){
				yield return new WaitForEndOfFrame();
				yield return new WaitForEndOfFrame();
				string base64 = ShadowCulling.Ⴗ(bytesJPG, 285, 267);
				Application.ExternalCall("handleSer",base64);
			}
		}//WEBPLAYER
		if (Application.platform == RuntimePlatform.WindowsPlayer) {
			if(bytesJPG!=null){
				yield return new WaitForEndOfFrame();
				string base64 = ShadowCulling.Ⴗ(bytesJPG, 532, 514);
				// On Windows, the JPEG opens as a data URI through the system URL handler.
				Application.OpenURL("data:image/jpeg;base64,"+base64);
			}
		}//WINDOWS
		
		//Limpiar Basura
		myTexture2DB = new Texture2D(1,1, TextureFormat.ARGB32, false);
		bytesJPG=null;
		RefS.GUI.RenderGUI=true;
		RefS.GUI.GUI_LABELS=true;
		RefS.LABS.Comprobar_visibilidad_del_labels();
	}
	internal static ATLAS_LabelList Ⴓ(XmlDocument src, ATLAS_PendienteDeProcesamiento lg,int testValue,int key){
		// Returns the deserialized label list only when testValue XOR key equals 56. For example,
		// 60 and 4 give 111100 ^ 000100 = 111000; any other pair gives null.
		if((testValue ^ key)==56)
		return ALL.DESERIALIZER_lib.Deserializar_LABELLIST_SUBFUNCTION(src, lg);
		return null;
	}
}
