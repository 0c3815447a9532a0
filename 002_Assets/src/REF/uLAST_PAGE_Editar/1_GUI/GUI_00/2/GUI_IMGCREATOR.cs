/*
 * Runs an image gallery window with upload and delete actions. MakeCONTENTs draws the window, and
 * Make_Gallery lists uploaded ATLAS_Texture resources as clickable thumbnails that pass the picked
 * texture to OnSelectFX. New images arrive as bytes from a web-page callback, a URL download or an
 * editor texture. Parse_BytesToTexture scales them and UploadTexture JPG-encodes and publishes
 * them. While UploadingIMG or WaitingForGalleryDOWNLOADED is true, the gallery and its buttons are
 * hidden. Server requests go through MultiTASK items that coroutines poll once per frame until
 * they report ready or reach full progress.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.Collections.Generic;
using static ALL.ENLACER_lib;
using static ALL.TEXTURES_lib;
using ALL;
using static ALL.GUI_lib;
using static ALL.TASK_lib;
using static ALL.IMG_lib;



/// <summary>
/// Other scripts on the same GameObject and on fixed scene objects are looked up once in Awake and
/// used by every later call.
/// </summary>
public class GUI_IMGCREATOR : MonoBehaviour {
	#region "object events"
	public event FxHandler OnSelectFX;
	
	#endregion
	/* =============================================================================
	 * vars
	 * ============================================================================= */
	public Rect IMGCREATOR_windowRectangle = new Rect(400,200,600,600);
	public int window_number = 19;
	
	/// <summary>
	/// Set true for the duration of the server publish in UploadTexture; MakeCONTENTs hides the
	/// gallery meanwhile.
	/// </summary>
	public bool UploadingIMG;
	
	public bool FromSERVER;
	public bool FromWEB;
	public bool FromMYGALLERY;
	public int UploadMODE;
	public string FromAT_ID;
	
	public bool show_FromSERVER_NEXT;
	public bool show_FromGALLERY_NEXT;
	
	public Texture2D gui_NEXT;
	public Texture2D gui_PREV;
	
	public Vector2 GalleryViewVector = Vector2.zero;
	public string selectedID = string.Empty;
	public Texture2D selectedTXT;
	
	public string IMGFILE = string.Empty;
	public string IMGURL = string.Empty;
	
	/// <summary>
	/// True while Solicitar_NuevoPACK_SUB waits for its task to reach full progress.
	/// </summary>
	public bool WaitingForGalleryDOWNLOADED;
	
	/// <summary>
	/// Where ESC or the back button returns; both are supplied by Load_GalleryInterface.
	/// </summary>
	public ALL.GUI_lib.InterfaceWindow 	OnCancelIF;
	public ALL.GUI_lib.GUIStep 			OnCancelGUIStep;
			
	public string 			UploadedID;
	public Texture2D		UploadedTXT;
	
	public Texture2D 		TXT_to_Upload;
	public bool 			HighQuality;
	
	/// <summary>
	/// Starts at -1 so the first Load_GalleryInterface call requests a pack; the request raises it
	/// and each confirmed delete click lowers it.
	/// </summary>
	public int 				pack = -1;
	
	GUI_CONTROLLER 			GUIC;
	HOME_Script 			HOME;
	Deserializador_Script 	Deserializador;
	TEXTURES_Script 		TEXTURES;
	ControlZoom 			CZOOM;
	TEST_Script 			xc;
	LABELS_Script 			LABELS;
	PAGES_Script 			PAGES;
	COMPS_Script 			COMPS;

	/* =============================================================================
	 * 
	 * ============================================================================= */	
	void Awake() {
		// Each Find and GetComponent runs once here; if a named object is absent, Find returns
		// null and the GetComponent call throws.
		GUIC					= (GUI_CONTROLLER)	this.GetComponent(typeof(GUI_CONTROLLER));
		HOME 					= (HOME_Script)	 	GameObject.Find("CAM_IMG").GetComponent(typeof(HOME_Script));
		Deserializador			= (Deserializador_Script)	GameObject.Find("LS").GetComponent(typeof(Deserializador_Script));
		CZOOM					= (ControlZoom)		Camera.main.GetComponent(typeof(ControlZoom));
		xc						= (TEST_Script)		Camera.main.GetComponent(typeof(TEST_Script));
		LABELS 					= (LABELS_Script)	GameObject.Find("PANEL_ATLAS_TOOLS").GetComponent(typeof(LABELS_Script));
		PAGES					= (PAGES_Script)	GameObject.Find("PAGES").GetComponent(typeof(PAGES_Script));	
		COMPS					= (COMPS_Script)	GameObject.Find("PANEL_ATLAS_TOOLS").GetComponent(typeof(COMPS_Script));	
		TEXTURES 				= (TEXTURES_Script) GameObject.Find ("PAGES").GetComponent (typeof(TEXTURES_Script));
		GUI_CURSOR_Script		= (GUI_CURSOR)		this.GetComponent(typeof(GUI_CURSOR));
	}
	
	/* =============================================================================
	 * 
	 * ============================================================================= */
	
	public void Make_IMGCREATOR_window () {
		IMGCREATOR_windowRectangle = GUI.Window (window_number, IMGCREATOR_windowRectangle, Cargar_IMGCREATOR_Window, string.Empty);
	}
	
	public void Cargar_IMGCREATOR_Window (int windowID) {
		MakeCONTENTs(IMGCREATOR_windowRectangle);
	}

	public void MakeCONTENTs (Rect WindowRect) {
			
		// ESC counts only while ListenESC is set, and clearing it stops the same key from being
		// handled again.
		if (GUI.Button(new Rect(10,10,32,32), GUIC.GG.gui_prev, GUIC.TransparentBut) || (Input.GetKeyUp (KeyCode.Escape)==true && GUIC.GUI_KEYBOARD_Script.ListenESC)) {
			GUIC.GUI_KEYBOARD_Script.ListenESC = false;
			GUIC.SetCurrentStep(OnCancelGUIStep);
			GUIC.GUI_BAR_Script.Set_ExtensionInterface(OnCancelIF);
		}
		GUI.Label (new Rect(45,20,WindowRect.width-150,30), GV.TRANS.ATArr [390].val, "GUI_DialogApariencia");
		
		// Hiding the controls during a pack request or upload keeps a second request or upload
		// from starting before the first finishes.
		if (!WaitingForGalleryDOWNLOADED && !UploadingIMG) {
			if (GUI.Button(new Rect(WindowRect.width-150,20,100,30), GV.TRANS.ATArr [398].val)) {
				UploadFILE_IMG_externalcall();
			}
			HighQuality = GUI.Toggle(new Rect(WindowRect.width-180,20,30,30), HighQuality, string.Empty);
			if (GUI.Button (new Rect(WindowRect.width-40,20,30,30), GUIC.GG.gui_Refresh)) {
				Solicitar_NuevoPACK();
			}		
	
			Make_Gallery (new Rect(10,70,WindowRect.width-20,WindowRect.height-90));
		}
	}
	
	public void SetOnSelectFX (FxHandler FXH) {
		OnSelectFX = FXH;
	}
		
	/// <summary>
	/// Stores the return target and the selection handler on the instance GUIC points to, then
	/// switches to this window. A pack is requested only on first use.
	/// </summary>
	public void Load_GalleryInterface (InterfaceWindow OnCancelIF, GUIStep OnCancelGUIStep, FxHandler SetOnSelectFX) {
		GUIC.GUI_IMGCREATOR_Script.OnCancelIF = OnCancelIF;
		GUIC.GUI_IMGCREATOR_Script.OnCancelGUIStep = OnCancelGUIStep;
		GUIC.GUI_IMGCREATOR_Script.SetOnSelectFX(SetOnSelectFX);
		GUIC.SetCurrentStep(GUIStep.STEP_IMGCREATOR);
		GUIC.GUI_BAR_Script.Set_ExtensionInterface(GUIC.GUI_EXTENSION_Script.IF_EXT_IMGCREATOR);
		if (GUIC.GUI_IMGCREATOR_Script.pack==-1) {
			GUIC.GUI_IMGCREATOR_Script.Solicitar_NuevoPACK();
		}
	}
			
	public void Make_Gallery (Rect Area) {
		// The first pass counts only uploaded textures that are loaded, to size the scroll
		// content.
		int MAXDOCS = 0;
		for (int tg = 0; tg < GV.RESOURCES.Resources_ARRAY.objs.Length; tg++) {
			// A null or NULL-flagged slot is treated as the end of the resource list, so later
			// slots are never read.
			if (GV.RESOURCES.Resources_ARRAY.objs[tg]==null || GV.RESOURCES.Resources_ARRAY.objs[tg].NULL) {
				break;
			}
			if (GV.RESOURCES.Resources_ARRAY.objs[tg].type == typeof(ATLAS_Texture)) {
				ATLAS_Texture AT = (ATLAS_Texture)GV.RESOURCES.Resources_ARRAY.objs[tg];
				if (AT.FromUploadedIMG) {
					if (AT.texture != null) {
						MAXDOCS++;
					}
				}
			}
		}
		
		GUIStyle BoxStyle = new GUIStyle("Box_Style_But");
		BoxStyle.padding = new RectOffset(5,5,5,5);
		BoxStyle.margin = new RectOffset(5,5,5,5);
		float fotowidth = 100;
		float fotoheight = 140;
		
		// With Area width 580: (580-20)/100 = 5.6, floored to 5 columns.
		int colum = Mathf.FloorToInt((Area.width-20)/fotowidth);
		// MAXDOCS/colum divides integers before the cast: 12 items in 5 columns gives 2, plus 1
		// makes 3 rows, so the content is 420 high.
		int rows = Mathf.CeilToInt((float)(MAXDOCS/colum))+1;
		GalleryViewVector = GUI.BeginScrollView(Area, GalleryViewVector, new Rect(0,0, colum*fotowidth, rows*fotoheight));
		int num = 0;
		int i = 0;
		int j = 0;
		for (int t = 0; t < GV.RESOURCES.Resources_ARRAY.objs.Length; t+=1) {
			if (GV.RESOURCES.Resources_ARRAY.objs[t]==null || GV.RESOURCES.Resources_ARRAY.objs[t].NULL) {
				break;
			}
			if (GV.RESOURCES.Resources_ARRAY.objs[t].type == typeof(ATLAS_Texture)) {
				ATLAS_Texture AT = (ATLAS_Texture)GV.RESOURCES.Resources_ARRAY.objs[t];
				if (AT.FromUploadedIMG) {
					if (AT.texture != null) {
						// Only thumbnails whose offset fotowidth*num lies between scroll x minus
						// one thumbnail and scroll x plus the area width are drawn. num, i and j
						// advance only for drawn ones.
						if ((fotowidth*num)<(GalleryViewVector.x+Area.width )) {
							if ((fotowidth*num)>(GalleryViewVector.x-fotowidth)) {
								if (GUI.Button(new Rect(0+fotowidth*i,0+fotoheight*j,fotowidth,fotowidth),AT.texture, BoxStyle)) {
									OnSelectFX(new AO_arg(AT));
								}
								// Deletion takes two clicks. The first arms a 10-second countdown,
								// and a click on the highlighted trash button before it expires
								// sends the delete.
								if (AT.prepared_for_deletion_counter <= 0) {
									if (GUI.Button(new Rect(0+fotowidth*i+75,fotowidth+fotoheight*j,20,20), GUIC.GG.gui_trash)) { 
										AT.prepared_for_deletion_counter = 10;
									}
								} else {
									// The countdown drops by the frame time on every gallery draw
									// until it reaches zero and the normal button returns.
									AT.prepared_for_deletion_counter -= Time.deltaTime;
									if (GUI.Button(new Rect(0+fotowidth*i+75,fotowidth+fotoheight*j,20,20), GUIC.GG.gui_trash, "Box_globe_Style")) {
										Debug.Log (GV.TRANS.ATArr[405].val);
										pack--;
										StartCoroutine(Solicitar_BORRARIMGREFERENCE(AT));
									}
								}
								num++;
								i++;
								if (i >= colum) {
									i = 0;
									j++;
								}
							}
						}
					}
				}
			}
		}
		GUI.EndScrollView();
	}
	
	/* =============================================================================
	 * 
	 * ============================================================================= */
	public void Solicitar_NuevoPACK () {
		StartCoroutine(Solicitar_NuevoPACK_SUB());
	}
	
	public IEnumerator Solicitar_NuevoPACK_SUB () {
    	// The task name joins the language year and the current task index, and the task holds one
    	// item.
    	ALL.TASK_lib.MultiTASK mtask = new ALL.TASK_lib.MultiTASK(ALL.GV.LANG.YEAR +" "+ ALL.GV.TASKS.MultiTASKS_index, 1);
    	ALL.TASK_lib.TASK_ITEM CheckPackNum = mtask.Add_ITEM (new ALL.TASK_lib.TASK_ITEM("Check pack Num..."));
    	// The count rises before the request is sent, so the first call moves pack from -1 to 0.
    	GUIC.GUI_IMGCREATOR_Script.pack++;
		CheckPackNum.Add_INSTRUCTION(ALL.ENLACER_lib.ATLAS_Instruction.IMGCREATOR_Request_NuevoPACK_NUM, GV.VE.AD.Username);
		
		GUIC.GUI_IMGCREATOR_Script.WaitingForGalleryDOWNLOADED = true;	
		while (mtask.percent<1f) {
			// Progress is logged on about one frame in twenty.
			if (UnityEngine.Random.value<0.05f) {
				mtask.Log();
			}
			yield return new WaitForEndOfFrame();
		}	
		GUIC.GUI_IMGCREATOR_Script.WaitingForGalleryDOWNLOADED = false;	
	}
	
	public void AT_To_COMPOSITION(System.EventArgs e) {
		AO_arg argo = (AO_arg)e;
		
		selectedTXT = ((ATLAS_Texture)argo.AO).texture;
		selectedID = ((ATLAS_Texture)argo.AO).texID;
		StartCoroutine(COMPS.Create2DSceneDoc(selectedTXT, selectedID));
		// The coroutine already holds the texture and ID as arguments, so clearing the fields here
		// leaves the new document unaffected.
		selectedTXT = new Texture2D(1,1);
		selectedID = string.Empty;
	}
	
	public void AT_To_BookPreview(System.EventArgs e) {
		AO_arg argo = (AO_arg)e;
		Debug.Log ((argo.AO).GetType().Name);
		ATLAS_Texture AT = (ATLAS_Texture)argo.AO;
		
		// Only images of at most 128 pixels on each side become the preview. A larger one shows a
		// 6-second error flash and changes nothing.
		if (AT.texture.width>128 || AT.texture.height>128) {
			GUIC.GUI_FLASH_Script.FH.Clear();
			GUIC.GUI_FLASH_Script.FH.AddMsg(new FlashMsg(string.Empty, 6f, flashtype.error));
			return;
		}
		
		HOME.Self_Module.ITEMS[0].previewimg_id = AT.texID;
		HOME.Self_Module.ITEMS[0].previewIMG = AT.texture;
		GUIC.SetCurrentStep(GUIStep.STEP_AWRITER);
		GUIC.GUI_BAR_Script.Set_ExtensionInterface(GUIC.GUI_EXTENSION_Script.IF_EXT_APARIENCIA);
	}
	
	/* =============================================================================
	 * 
	 * ============================================================================= */
	public IEnumerator Solicitar_BORRARIMGREFERENCE (ATLAS_Texture AT) {
		ALL.TASK_lib.MultiTASK mtask = new ALL.TASK_lib.MultiTASK(ALL.GV.LANG.YEAR +" "+ ALL.GV.TASKS.MultiTASKS_index, 1);
    	ALL.TASK_lib.TASK_ITEM DeleteTask = mtask.Add_ITEM (new ALL.TASK_lib.TASK_ITEM("Del Task IMGCREATOR..."));
    	
    	DeleteTask.Add_INSTRUCTION(ALL.ENLACER_lib.ATLAS_Instruction.IMGCREATOR_Request_DelReference, AT.texID);

		// The coroutine polls once per frame until the server task reports ready, whether it
		// succeeded or not.
		while (DeleteTask.ready!=true) {
			yield return new WaitForEndOfFrame();
		}
		
		// On success the texture loses its uploaded flag, so both gallery passes skip it from then
		// on.
		if (DeleteTask.error==false){
			AT.FromUploadedIMG=false;
			Debug.Log ("deleted "+AT.texID); // EXITO DE BORRADO
		} else {
			Debug.Log ("NOT deleted");
		}
	}
	
	/* =============================================================================
	 * 
	 * ============================================================================= */
	public IEnumerator CheckHTTPIMG(string IMGURL) {
		
		// A token from the translation table in the URL is replaced with "jpg" before the download
		// starts.
		IMGURL = IMGURL.Replace(ALL.GV.TRANS.TVArr[383].val,"jpg");
					
		WWW wwwW = new WWW(IMGURL);
				
		yield return wwwW;
		yield return new WaitForEndOfFrame();
		
		Parse_BytesToTexture(wwwW.bytes);
	}
	
	/* =============================================================================
	 * 
	 * ============================================================================= */
	
	public void UploadFILE_IMG_externalcall () {
		// In the web player the page script is called by name and answers through
		// Process_UploadFILE_IMG. The editor uploads TXT_to_Upload directly, and other platforms
		// show an error.
		if (Application.isWebPlayer) {
			Debug.Log ("externalcall "+ ALL.GV.TRANS.TVArr[251].val);
			Application.ExternalCall(ALL.GV.TRANS.GTArr[289].val,ALL.GV.TRANS.GTArr[287].val);
		} else if (Application.isEditor) {
			if (TXT_to_Upload!=null) {
				StartCoroutine(UploadTexture(TXT_to_Upload));
			} else {
				Debug.LogError (ALL.GV.TRANS.GTArr[274].val);
			}
		} else {
			GUIC.ErrorMSG(string.Empty, string.Empty, string.Empty);
		}
	} // EXTERNAL
	
	public void Process_UploadFILE_IMG (string data) { // EXTERNAL
		char cret = ALL.GV.TRANS.GTArr[271].val[0];
		// The data is split on a separator character from the translation table, and the second
		// field is decoded from base64 as image bytes.
		string[] tdatos = data.Split(new char[]{cret});
		
		Parse_BytesToTexture(System.Convert.FromBase64String(tdatos[1]));
	}
	
	public void Parse_BytesToTexture(byte[] bytes) {
		bool fail = false;
		float iniwidt = 1024;
		
			try {
				TXT_to_Upload = new Texture2D(1,1);
				TXT_to_Upload.LoadImage(bytes);
				Debug.Log (TXT_to_Upload.width+" "+ ALL.GV.TRANS.TVArr[167].val+" "+TXT_to_Upload.height);
					
				// A height-to-width ratio under 1 means landscape, and dividing by it widens the
				// target. For 2000x1000 the ratio is 0.5, so 1024 becomes 2048.
				if (((float)TXT_to_Upload.height)*1f/((float)TXT_to_Upload.width)*1f < 1f) { //.Landscape
					iniwidt /= ((float)TXT_to_Upload.height)*1f/((float)TXT_to_Upload.width)*1f;
				}
				// The width is clamped to 512..2048 and never exceeds the source width. For
				// 800x1200 portrait, 1024 stays 1024, then becomes 800 with height 1200.
				iniwidt = Mathf.Clamp(iniwidt,512,2048);
				iniwidt = Mathf.Min(iniwidt,(float)TXT_to_Upload.width);
					
				// The height is the chosen width times the original aspect ratio, truncated to
				// int, so 2048 wide at ratio 0.5 gives 1024.
				TXT_to_Upload = GUI_CURSOR_Script.TextureResize(TXT_to_Upload,(int)iniwidt,(int) (iniwidt*(((float)TXT_to_Upload.height)*1f/((float)TXT_to_Upload.width)*1f)),1);
			} catch (Exception e) {
				Debug.LogError (e);
				fail = true;
			}
			if (fail==false) {
				StartCoroutine(UploadTexture(TXT_to_Upload));
			}
	}
	
	public IEnumerator UploadTexture (Texture2D TXT_to_Upload) {
		// JPG quality is 100 with HighQuality checked and 25 otherwise, and the same value is
		// stored as SerializeQuality.
		JPGEncoder encoder = new JPGEncoder(TXT_to_Upload, HighQuality ? 100 : 25);
		while (!encoder.isDone) {
			yield return 0;
		}
		
		byte[] pic_bytes = encoder.GetBytes();
		// The random-value ID is temporary. On success it is replaced by the resource_id the
		// server returns.
		ATLAS_Texture AT = new ATLAS_Texture(string.Empty + UnityEngine.Random.value);
		AT.NULL = false;
		AT.textureTipe = TextureTipe.Normal;
		AT.FromUploadedIMG = true;
		AT.texture = new Texture2D(0,0);
		AT.texture.LoadImage(pic_bytes);
		AT.SerializeQuality = HighQuality ? 100 : 25;
		AT.RefreshDoc();
		string ImgData = System.Convert.ToBase64String(pic_bytes);
		// The texture document XML is URL-escaped and sent with the base64 image bytes in one
		// publish instruction.
		string DocData = WWW.EscapeURL(AT.doc.OuterXml);
		
		UploadingIMG = true;
    	ALL.TASK_lib.MultiTASK mtask = new ALL.TASK_lib.MultiTASK(ALL.GV.LANG.YEAR +" "+ ALL.GV.TASKS.MultiTASKS_index, 1);
    	ALL.TASK_lib.TASK_ITEM CheckPackNum = mtask.Add_ITEM (new ALL.TASK_lib.TASK_ITEM("Uploading Image..."));
    	CheckPackNum.Add_INSTRUCTION(ALL.ENLACER_lib.ATLAS_Instruction.Publish_ATIMG_Request, ImgData, DocData);
    	while (CheckPackNum.ready!=true) {
			yield return new WaitForEndOfFrame();
		}
		UploadingIMG = false;
		
		if (CheckPackNum.error==false) {
			// The texture joins the shared resources only after a confirmed publish, and only then
			// does it appear in the gallery.
			AT.texID = CheckPackNum.resource_id;
			GV.RESOURCES.Anadir_O_Actualizar_ITEM(AT, typeof(ATLAS_Texture));
		} else {
			Debug.LogError (CheckPackNum.server_msg);
			GUIC.ErrorMSG(string.Empty, string.Empty, string.Empty);
		}
	}

	internal static bool Ⴃ(string a, string b, int key1, int key2) {
		return a != b;
	}

	GUI_CURSOR 				GUI_CURSOR_Script;
}
