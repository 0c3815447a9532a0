/*
 * Draws a narrow shortcuts window that lists the subfolders of the selected shortcuts folder as
 * square buttons inside a draggable scroll view, and runs what happens when a folder or a shortcut
 * is picked. Picking a folder clears the selection and rebuilds it through the shared MultiTASK,
 * waiting until its percent reaches 1 after each stage. It then merges the downloaded-stage
 * containers of every page into one cached page sorted by camera distance, flags the nearby ones
 * and may switch to compact view. State is shared through GV.STAGEs.main.FOLDERs and the
 * FusionatedFolder cache. MakeCONTENTS must run on each GUI pass, because it resets the counters
 * that Make_DragablArea adds up.
 */
using UnityEngine;
using System.Collections;
using ALL;
using static ALL.FOLDERS_lib;
using static ALL.PAGES_lib;
using System.Collections.Generic;
using static ALL.TASK_lib;
using static ALL.GUI_lib;
public class GUI_SHORTCUTS : MonoBehaviour
{
	/// <summary>
	/// Default window is 60 x 490 at (75, 40); Awake derives THUMBS_rect_external from it, and
	/// MakeSHORTCUTS_bar2 always draws into it.
	/// </summary>
	public Rect SHORTCUTS_windowRectangle = new Rect (75, 40, 60f, 490f);
	public int window_number = 11;
	public int limite_de_columnas = 1;
	
	public Texture2D gui_circlebutt;
	public Texture2D papel2;
	public Texture2D gui_ANADIR;
	public Texture2D gui_RESTAR;
	
	public string TRANS_add = "";
	public string TRANS_substract = "";
	
	
	/// <summary>
	/// One-shot trigger: Update starts DownloadAllPuzzles once when this is true and clears it in
	/// the same frame.
	/// </summary>
	public bool DownloadAllShortcuts;
	
	/// <summary>
	/// Only x is used, as the index of the page whose containers DownloadAllPuzzles loads; it
	/// advances after each page that has a preview image.
	/// </summary>
	public Vector2 PagComp = Vector2.zero;
	
	/// <summary>
	/// When true, MakeCONTENTS draws only a single toggle button; CheckCompactView can set it but
	/// never clears it.
	/// </summary>
	public bool compact = false;
	/// <summary>
	/// When false, CheckearCercania returns at once and ShortCuts_nearby flags are left as they
	/// are.
	/// </summary>
	public bool onlynearby = true;
	
	//NEW GUI
	ALL.ESTRUCTURES_lib.SimetricLoad simetria;
	
	public int maxColumna = 1;
	/// <summary>
	/// Side in pixels of each square item button, and the width of the inner scroll rect.
	/// </summary>
	public int AnchoAlto = 96;
	public Rect THUMBS_rect_external;
	public Rect THUMBS_rect;
	public Vector2 THUMBS_pos = Vector2.zero;
	public Texture2D gui_pag;
	/// <summary>
	/// Carries the rects and the draw callback to DraggableScrollView; its LAST_dragging flag is
	/// read so a press that ended a drag does not count as a click.
	/// </summary>
	public DragHelper DH = new DragHelper();
	public GUIStyle itemStyle;
	public GUIStyle itemStyle_add;
	public GUIStyle itemStyle_remove;
	
	/// <summary>
	/// One-shot gate: CheckearCercania only runs when this is set and clears it when it finishes.
	/// </summary>
	public bool forzarChequeoDeDistancia;
	
	public string Fusionated_OriginalFolderID;
	/// <summary>
	/// Cached single-page folder built by Fusionate_and_Short; null means the next call rebuilds
	/// it.
	/// </summary>
	ALL.FOLDERS_lib.ATLAS_FolderOfPags FusionatedFolder;
	public ALL.PAGES_lib.ATLAS_Pag FusionatedPAG;
	
	/// <summary>
	/// Checked at the end of ClickOnItem(folder); a value of 0 there shows a warning flash.
	/// </summary>
	public int ShortCutsInScreen = 0;
	/// <summary>
	/// Item count from the previous draw pass; CheckWindowSize2 sizes the inner rect from it before
	/// the current pass recounts.
	/// </summary>
	public int LAST_ITEMSCOUNT;
	
	GUI_CONTROLLER GUI_CONTROLLER_Script;
	GUI_INFORMACION GUI_INFORMACION_Script;
	AccionActual AccionActual_Script;
	ControlZoom ControlZoom_Script;
	MouseOrbit MouseOrbit_Script;
	Deserializador_Script Deserializador_Script;
	FOLDERS_Script FOLDERS_Script;
	PAGES_Script PAGES_Script;
	COMPS_Script COMPS_Script;
	
	/// <summary>
	/// Row index and extra pixel offset, added up per item in Make_DragablArea and reset by
	/// MakeCONTENTS on each pass.
	/// </summary>
	int THUMBS_posY;
	int THUMBS_offsetY;
	Rect itemRect;
	/// <summary>
	/// Keeps ClickOnItem(container) from running twice at once; it is cleared only after the
	/// method's last frame.
	/// </summary>
	bool clickInProgress;
	
	
	public void Awake()
	{
		// References come from this GameObject, the main camera and three named scene objects; if
		// a name is not found, GameObject.Find returns null and GetComponent throws.
		GUI_CONTROLLER		c_GUI_CONTROLLER 	= (GUI_CONTROLLER)this.GetComponent(typeof(GUI_CONTROLLER));
		GUI_INFORMACION		c_GUI_INFORMACION 	= (GUI_INFORMACION)this.GetComponent(typeof(GUI_INFORMACION));
		
		AccionActual		c_AccionActual 		= (AccionActual)Camera.main.GetComponent(typeof(AccionActual));
		ControlZoom			c_ControlZoom 		= (ControlZoom)Camera.main.GetComponent(typeof(ControlZoom));
		MouseOrbit			c_MouseOrbit 		= (MouseOrbit)Camera.main.GetComponent(typeof(MouseOrbit));
		Deserializador_Script		c_Deserializador_Script 	= (Deserializador_Script)GameObject.Find("ARCHIVERS_SERIALIZER").GetComponent(typeof(Deserializador_Script));
		FOLDERS_Script		c_FOLDERS_Script 	= (FOLDERS_Script)GameObject.Find("FOLDERS_controller").GetComponent(typeof(FOLDERS_Script));
		PAGES_Script		c_PAGES_Script 		= (PAGES_Script)GameObject.Find("PAGES_controller").GetComponent(typeof(PAGES_Script));
		COMPS_Script		c_COMPS_Script 		= (COMPS_Script)GameObject.Find("COMPS_controller").GetComponent(typeof(COMPS_Script));
		
		this.GUI_CONTROLLER_Script = c_GUI_CONTROLLER;
		this.GUI_INFORMACION_Script = c_GUI_INFORMACION;
		this.AccionActual_Script = c_AccionActual;
		this.ControlZoom_Script = c_ControlZoom;
		this.MouseOrbit_Script = c_MouseOrbit;
		this.Deserializador_Script = c_Deserializador_Script;
		this.FOLDERS_Script = c_FOLDERS_Script;
		this.PAGES_Script = c_PAGES_Script;
		this.COMPS_Script = c_COMPS_Script;
		// Inner rect starts AnchoAlto wide and 40 high; CheckWindowSize2 later sets its height
		// from the item count.
		THUMBS_rect = new Rect(0, 0, AnchoAlto, 40);
		// Leaves 40 px above and below: with the default window this is y 40, height 490 - 80 =
		// 410.
		THUMBS_rect_external = new Rect(0, 40f, SHORTCUTS_windowRectangle.width, SHORTCUTS_windowRectangle.height - 80);
	}
	
	public void Update()
	{
		if (DownloadAllShortcuts)
		{
			StartCoroutine(DownloadAllPuzzles());
			DownloadAllShortcuts = false;
		}
	}
	
	public IEnumerator DownloadAllPuzzles()
	{
		// Zeroes the three GV.GUIs.show_ADDS_* values before the loads start.
		GV.GUIs.show_ADDS_Donation = 0f;
		GV.GUIs.show_ADDS_Register = 0f;
		GV.GUIs.show_ADDS_Sharing = 0f;

		ALL.PAGES_lib.ATLAS_Pag[] paginas = GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags;

		foreach (ALL.PAGES_lib.ATLAS_Pag page in paginas)
		{
			// Pages that are null or have no preview image are skipped and do not advance
			// PagComp.x.
			if (page == null)
				continue;

			if (page.preview_IMG == null)
				continue;
			
			// Containers are read from Pags[(int)PagComp.x], the index advanced once per page that
			// passed the checks above, not from the loop variable.
			ALL.PAGES_lib.ATLAS_CompContainer[] contenedores = GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags[(int)PagComp.x].contenedores;
			
			foreach (ALL.PAGES_lib.ATLAS_CompContainer cc in contenedores)
			{
				// Loads each composition in turn: waits for the Cargar_Composicion coroutine to
				// end, then one extra end of frame.
				yield return StartCoroutine (COMPS_Script.Cargar_Composicion(cc.comp, AssetLabel.COMP, "COMMUNICATIONS_Script" + (int)simetria + " 430", AfterLoad.ShortCut));

				yield return new WaitForEndOfFrame();
			}

			PagComp.x++;
		}
	}
	
	//NEW GUI
	
	public void CheckWindowSize2(Rect WindowRect)
	{
		if (compact)
			return;
		
		// Uses the counters from the previous pass, because MakeCONTENTS resets them only after
		// this call: with 3 items, AnchoAlto 96 and offset 3*10 + 20 = 50, the height is 3*96 + 50
		// = 338.
		THUMBS_rect.height = LAST_ITEMSCOUNT * AnchoAlto + THUMBS_offsetY;
		THUMBS_rect.width = AnchoAlto;
	}
	
	
	/// <summary>
	/// Signature matches Unity's GUI.WindowFunction; windowID is ignored.
	/// </summary>
	public void MakeSHORTCUTS_bar2(int windowID)
	{
		MakeCONTENTS (SHORTCUTS_windowRectangle);

	}
	
	public void MakeCONTENTS(Rect WindowRect)
	{
		//keep views in frame
		CheckWindowSize2 (WindowRect);
		// Reset on every pass; Make_DragablArea adds one per drawn folder slot.
		ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER_ITEMSCOUNT = 0;
		
		// In compact mode the one button turns compact off, and the method returns before any
		// layout or loading checks.
		if (compact)
		{
			//btn main to compact 
			if (UnityEngine.GUI.Button(new Rect(10f, 10f, 40f, 40f), GUI_CONTROLLER_Script.GUI_TOOLS_Script.TX_Puzzle))
				compact = !compact;
			return;
		}
		
		THUMBS_offsetY = 0;
		maxColumna = 1;
		THUMBS_posY = 0;
		
		// Shows the spinner and returns while the shortcuts are not ready; once ready, it still
		// shows the spinner until the task's percent reaches 1.
		if (!ALL.GV.STAGEs.main.FOLDERs.ShorCuts_Listos)
		{
			ShowConnecting(WindowRect);
			return;
		}
		
		if (FOLDERS_Script.ShortCuts_MT.percent < 1f)
		{
			ShowConnecting(WindowRect);
		}
		else if (ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER != null &&
			(ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Folders != null || ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags != null))
		{
			// Outer view is inset 5 px left and 20 px from the top, and 25 px shorter than the
			// window; the active rect is the same area in screen space, made 30 px narrower.
			DH.RECT_EXT = new Rect(5, 20, WindowRect.width, WindowRect.height - 20 - 5);
			DH.RECT_int = THUMBS_rect;
			DH.RECT_ACTIVE = new Rect(WindowRect.x + DH.RECT_EXT.x, WindowRect.y + DH.RECT_EXT.y, DH.RECT_EXT.width -30, DH.RECT_EXT.height);
			
			// Make_DragablArea is handed to DraggableScrollView as the content callback for this
			// pass.
			DH.FxH = Make_DragablArea;
			GUI_CONTROLLER_Script.DraggableScrollView(DH);
		}
	}
	
	public void ShowConnecting(Rect WindowRect)
	{
		// 20 px timer, centred horizontally (left edge at width/2 - 10), 40 px from the top.
		GUI_CONTROLLER_Script.CreateTimer(new Rect(WindowRect.width/2 - 10, 40f, 20f, 20f));
	}
	
	//CONTROL OF ROUTE AND NEARBY
	public void CheckearCercania()
	{
		if (!onlynearby)
			return;
		
		if (!forzarChequeoDeDistancia)
			return;
		
		// Unforced, so an existing cached fusion is reused and only re-sorted.
		Fusionate_and_Short(GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER, false);
		
		ATLAS_Pag[] paginas = FusionatedFolder.Pags;
		
		foreach (ATLAS_Pag page in paginas)
		{		
			// The break statements stop at the first null or NULL page or container, so later
			// slots in the arrays are never checked.
			if (page == null)
				break;
			
			if (page.NULL)
				break;
			
			//search contenedores
			if (page.contenedores == null) //folder VIRTUAL espera desc
				break;
			
			ATLAS_CompContainer[] CCs = page.contenedores;
			
			foreach (ATLAS_CompContainer AC in CCs)
			{
				if (AC == null)
					break;
				
				if (AC.NULL)
					break;
				
				if (AC.comp.StageType != ATLAS_StageTypes.DownloadedStages)
					continue;
				
				// Cleared first, then set if any random bound point lies within 0.85 x the current
				// ortho size of the camera target: with ortho size 100 the radius is 85.
				AC.comp.ShortCuts_nearby = false;
				
				if (AC.comp.BoundPoints_Random.Length > 0)
				{
					Vector3[] puntos = AC.comp.BoundPoints_Random;
					
					foreach (Vector3 punto in puntos)
					{
						if (Vector3.Distance(punto, GV.STAGEs.main.CAMARA.CameraTargetCurrentPos) < GV.STAGEs.main.CAMARA.CurrentOrthoSize * 0.85f)
						{
							AC.comp.ShortCuts_nearby = true;
							break;
						}
					}
				}
			}
		}
		
		forzarChequeoDeDistancia = false;
	}
	
	
	//NEW
	public ALL.FOLDERS_lib.ATLAS_FolderOfPags GetFusionatedFolder()
	{
		return FusionatedFolder;
	}
	public void ResetFusionatedFolder()
	{
		FusionatedFolder = null;
	}
	
	/// <summary>
	/// Rebuilds only when AF is non-null and there is no cache or forzar is true. Sorting by camera
	/// distance runs on every call, even when the cache is reused.
	/// </summary>
	public void Fusionate_and_Short(ALL.FOLDERS_lib.ATLAS_FolderOfPags AF, bool forzar)
	{
		if (AF != null && (FusionatedFolder == null || forzar))
		{
			Debug.Log("Fusionate_and_Short");
			// First pass counts the qualifying containers so the merged array has exactly that
			// size. The second pass must use the same break and continue rules, or n would run
			// past the array.
			int pagCC = 0;
			ATLAS_Pag[] paginas = AF.Pags;
			
			foreach (ATLAS_Pag page in paginas)
			{
				if (page == null)
					break;
				
				if (page.NULL)
					break;
				
				//search contenedores
				if (page.contenedores == null) //folder VIRTUAL espera desc
					break;
				
				ATLAS_CompContainer[] CCs = page.contenedores;
				foreach (ATLAS_CompContainer AC in CCs)
				{
					if (AC == null)
						break;
					
					if (AC.NULL)
						break;
					
					if (AC.comp.StageType != ATLAS_StageTypes.DownloadedStages)
						continue;
					
					pagCC++;
				}
			}
			
			FusionatedPAG = new ALL.PAGES_lib.ATLAS_Pag();
			FusionatedPAG.name = new SerializableLanguageDictionary("FusionatedPAG");
			FusionatedPAG.contenedores = new ALL.PAGES_lib.ATLAS_CompContainer[pagCC];
			FusionatedPAG.contenedores_COUNT = pagCC;
			
			int n = 0;
			
			foreach (ATLAS_Pag page in paginas)
			{
				if (page == null)
					break;
				
				if (page.NULL)
					break;
				
				if (page.contenedores == null)
					break;
				
				ATLAS_CompContainer[] CCs = page.contenedores;
				foreach (ATLAS_CompContainer AC in CCs)
				{
					if (AC == null)
						break;
					
					if (AC.NULL)
						break;
					
					if (AC.comp.StageType != ATLAS_StageTypes.DownloadedStages)
						continue;
					
					FusionatedPAG.contenedores[n] = AC;
					n++;
				}
			}
			
			//hacer la pag fusionada
			FusionatedFolder = new ALL.FOLDERS_lib.ATLAS_FolderOfPags("PicturePuzzles", false);
			FusionatedFolder.Pags = new ATLAS_Pag[1];
			FusionatedFolder.PagCount = 1;
			FusionatedFolder.Pags[0] = FusionatedPAG;
		}
		
		// Only happens when AF was null and no fusion was cached, so there is nothing to sort.
		if (FusionatedFolder == null)
			return;
		
		foreach (ATLAS_Pag page in FusionatedFolder.Pags)
		{
			if (page == null)
				break;
			
			if (page.NULL)
				break;
			
			//search contenedores
			if (page.contenedores == null) //folder VIRTUAL espera desc
				break;
			
			ATLAS_CompContainer[] CCs = page.contenedores;
			
			foreach (ATLAS_CompContainer item in CCs)
			{
				ATLAS_CompContainer AC = item;
				
				if (AC == null)
					break;
				
				if (AC.NULL)
					break;
				
				if (AC.comp.StageType != ATLAS_StageTypes.DownloadedStages)
					continue;
				
				//precalcular ShortCuts_CameraCenter y limpiar root
				
				if (AC.comp.ShortCuts_CameraCenter == Vector3.zero)
                    AC.comp.ShortCuts_CameraCenter = COMPS_Script.Extract_CameraTarget_FromDoc(AC.comp.doc);
				
				AC.shortcuts_distancetocamera = Vector3.Distance(AC.comp.ShortCuts_CameraCenter, GV.STAGEs.main.CAMARA.WorldSpaceCameraPos);
			}
			
			// Nulls go to the end, and the arguments are compared in reverse, so the farthest
			// comes first: distances 5, 20, 12 sort to 20, 12, 5.
			System.Array.Sort(page.contenedores, delegate(ATLAS_CompContainer AC1, ATLAS_CompContainer AC2)
			{
				if (AC1 == null)
					return 1;
				else if (AC2 == null)
					return -1;
				else
					return AC2.shortcuts_distancetocamera.CompareTo(AC1.shortcuts_distancetocamera);
			});
		}
	}
	


	public void Make_DragablArea(System.EventArgs e)
	{
		// Draws only once the task is complete, but LAST_ITEMSCOUNT is copied on every call.
		if (FOLDERS_Script.ShortCuts_MT.percent >= 1f)
		{
			GUIContent content = new GUIContent();

			//CURRENT FOLDER
			ALL.FOLDERS_lib.ATLAS_FolderOfPags FP = ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER;

			// When the selection is not the scheme root, its parent's subfolders are listed, so
			// the selected folder is shown among its siblings.
			if (FP.name.TransMsg != ALL.GV.STAGEs.main.FOLDERs.ShortCuts_SCHEME_FOLDER_ID)
				FP = FP.parentFolder;

			if (FP != null && FP.Folders != null)
			{
				foreach (ALL.FOLDERS_lib.ATLAS_FolderOfPags folder in FP.Folders)
				{
					if (folder == null)
						continue;

					if (folder.NULL)
						continue;

					// Items stack vertically with 10 px more per row: the third item (row 2) sits
					// at 2*96 + 20 = 212.
					itemRect = new Rect(0, THUMBS_posY * AnchoAlto + THUMBS_offsetY, AnchoAlto, AnchoAlto);
					
					// With x always 0, this test passes while ScrollV2.x is above -RECT_EXT.width
					// and at most 2*AnchoAlto.
					if (itemRect.x >= DH.ScrollV2.x - AnchoAlto*2 && itemRect.x < DH.ScrollV2.x + DH.RECT_EXT.width)
					{

						content.image = folder.FolderLogoTxT;
						content.text = folder.name.TransMsg;
						
						if (UnityEngine.GUI.Button(itemRect, content, itemStyle))
						{
							// A click is acted on only if the press did not end a drag and
							// ACT.LAST.parado is true.
							if (!DH.LAST_dragging)
							{
								if (ALL.GV.STAGEs.main.ACT.LAST.parado)
									StartCoroutine(ClickOnItem(folder));
							}
						}
					}
					
					// Counters advance for every listed folder, drawn or not, so the next pass's
					// height also covers off-screen items.
					THUMBS_offsetY += 10;
					THUMBS_posY += 1;
					ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER_ITEMSCOUNT += 1;
				}
			}
			
			// Adds 20 px of trailing space to the height used by the next pass.
			THUMBS_offsetY += 20;
		}
		
		LAST_ITEMSCOUNT = ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER_ITEMSCOUNT;
	}
	
	public IEnumerator ClickOnItem(ALL.FOLDERS_lib.ATLAS_FolderOfPags AF)
	{
		// With the selection null, MakeCONTENTS draws no list, and the wait further down holds
		// until a folder is selected again.
		GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER = null;
		FusionatedFolder = null;//reset
		
		GUI_CONTROLLER_Script.SetCurrentStep(GUIStep.REC_SHORTCUTS);

        GUI_CONTROLLER_Script.GUI_CURSOR_Script.IgnoreUntilNext = true;

        // A fresh MultiTASK replaces the shared one; its first item is marked ready at once.
        FOLDERS_Script.ShortCuts_MT = new MultiTASK("SHORTCUTS MAIN MT / " + GV.TASKS.MultiTASKS_index, 0);

		ALL.TASK_lib.TASK_ITEM VirtualFolderDonwload_TASKITEM = FOLDERS_Script.ShortCuts_MT.Add_ITEM (new ALL.TASK_lib.TASK_ITEM("CHECK CHARGE " + FOLDERS_Script.ShortCuts_MT.Count, System.String.Empty));
		
		VirtualFolderDonwload_TASKITEM.Set_ITEM_Ready();
		
		// Subfolders not yet downloaded get their own download task, which is waited out before
		// the pages load.
		if (AF.InternalFoldersDownloaded == false)
		{
			Debug.Log("NOT InternalFoldersDownloaded!!!");
			ATLAS_FolderOfPags AFR = AF;
			
			TASK_ITEM MySub = FOLDERS_Script.ShortCuts_MT.Add_ITEM (new TASK_ITEM("DOWNLOAD FOLDER " + FOLDERS_Script.ShortCuts_MT.Count));
			FOLDERS_Script.DownloadVirtualFolder(MySub, AFR.ID());

			while (FOLDERS_Script.ShortCuts_MT.percent < 1)
			{
				yield return new WaitForEndOfFrame();
			}
			
			Debug.Log("for SelecKEEEEEEEDDDDdanish2");
		}
		
		GUI_CONTROLLER_Script.SetCurrentStep(GUIStep.LOADING_MOVE);//for comp animations
		StartCoroutine(FOLDERS_Script.Load_FOLDER_In_selectedFOLDER_CORR(FOLDERS_Script.ShortCuts_MT, LoadFolderMode.Download_VF_PAGS, LoadFolderDestiny.SelecteShortCutsFolder, AF));
		
		// Each stage waits until the shared task reaches 100% before the next starts.
		while (FOLDERS_Script.ShortCuts_MT.percent < 1)
		{
			yield return new WaitForEndOfFrame();
		}

		FOLDERS_Script.CheckShortcutsOrDownload (FOLDERS_Script.ShortCuts_MT);
		
		while (FOLDERS_Script.ShortCuts_MT.percent < 1)
		{
			yield return new WaitForEndOfFrame();
		}
		
		// Continues only once the GUI step has left REC_SHORTCUTS and a folder is selected.
		while (GUI_CONTROLLER_Script.GetCurrentStep() == GUIStep.REC_SHORTCUTS || GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER == null)
		{
			yield return new WaitForEndOfFrame();
		}
		
		UnityEngine.Debug.Log("Centrando Cam  - en Comp " + GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.PagCount); 
		
		yield return new WaitForEndOfFrame();

		// Forced, so the cache is rebuilt from the newly selected folder.
		Fusionate_and_Short (GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER, true);

		UnityEngine.Debug.Log("Centrando Cam  - en Comp " + FusionatedPAG.contenedores_COUNT); 
		
		yield return new WaitForEndOfFrame();

		forzarChequeoDeDistancia = true;
		
		CheckearCercania();
		
		UnityEngine.Debug.Log("FIN Fusionado"); 
		
		yield return new WaitForEndOfFrame();
		
		CheckCompactView();
		
		yield return new WaitForEndOfFrame();
		
		yield return new WaitForEndOfFrame();
		
		// Shows the translated warning at index 544 when no shortcut is counted on screen.
		if (ShortCutsInScreen == 0)
		{
			UnityEngine.Debug.Log("ShortCutsInScreen: " + ShortCutsInScreen);
			GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.Clear();
			GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.AddMsg(new FlashMsg(ALL.GV.TRANS.ATArr[544].val, 60f, flashtype.warning, flashpos.center, 0f, 0f, null));
		}
	}
	/// <summary>
	/// Returns the container whose shortcut rectangle, padded by 10 px on each side, contains the
	/// mouse. The first hit is kept unless a later hit has a smaller positive camera distance and
	/// its projected camera centre lies within 10% of screen width of the mouse (192 px on a 1920
	/// px screen). Returns null when nothing is hit.
	/// </summary>
	public ATLAS_CompContainer FindNearestShortcutOnClick()
	{
		ATLAS_CompContainer gc = null;
		int cant = 0;
		Vector3 cam = Vector3.zero;
		Rect recArea = new Rect();
		
		foreach (ALL.PAGES_lib.ATLAS_Pag page in GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags)
		{
			if (page == null)
				break;
			
			if (page.NULL)
				break;
			
			//search containers
			if (page.contenedores == null) //folder VIRTUAL espera desc
				break;
			
			ATLAS_CompContainer[] CCs = page.contenedores;
			
			foreach (ALL.PAGES_lib.ATLAS_CompContainer AC in CCs)
			{
				if (AC == null)
					break;
				
				if (AC.NULL)
					break;
				
				// The rectangle test uses current_Screen_InvY, while the projected-point test
				// below uses current_Screen.
				recArea.x = AC.shortcuts_rectangle.x - 10;
				recArea.y = AC.shortcuts_rectangle.y - 10;
				recArea.width = AC.shortcuts_rectangle.width + 20;
				recArea.height = AC.shortcuts_rectangle.height + 20;
				
				if (recArea.Contains(GV.MOUSE.current_Screen_InvY))
				{
					cant++;
					cam += AC.comp.ShortCuts_CameraCenter;
					
					if (gc == null)
					{
						gc = AC;
					}
					
					if (AC.shortcuts_distancetocamera < gc.shortcuts_distancetocamera)
					{
						if (AC.shortcuts_distancetocamera > 0)
						{
							float GC = UnityEngine.Vector3.Distance(GV.MOUSE.current_Screen, UnityEngine.Camera.main.WorldToScreenPoint(AC.comp.ShortCuts_CameraCenter));
							if (GC < UnityEngine.Screen.width * 0.1f)
							{
								gc = AC;
							}
						}
					}
				}
			}
		}
		
		
		return gc;
	}
	
	public IEnumerator ClickOnItem(ATLAS_CompContainer AC)
	{
		// Exits with no effect for a null container, a click already in progress, or any GUI step
		// other than LOADING_MOVE.
		if (AC == null)
			yield break;
		
		if (clickInProgress)
			yield break;
		
		if (GUI_CONTROLLER_Script.GetCurrentStep() != GUIStep.LOADING_MOVE)
			yield break;
		
		clickInProgress = true;
		
		// A press held longer than 1 loads the composition at once. A short press takes two
		// clicks: the first shows the subtitle message and centres the camera, and the second
		// waits for the mouse to be released before loading.
		if (GV.MOUSE.TimePressed > 1)
			AC.next_shortcuts_STATE = "#1";
		else
			AC.next_shortcuts_STATE = "#2";
		
		if (AC.next_shortcuts_STATE == "#1")
		{
			AC.next_shortcuts_STATE = "#1 ok";
			StartCoroutine (COMPS_Script.Cargar_Composicion(AC.comp, AssetLabel.COMP, "COMMUNICATIONS_Script" + (int)simetria + " 531", AfterLoad.ShortCut));
		}
		else if (AC.next_shortcuts_STATE == "#2")
		{
			if (AC.shortcuts_waiting2ndclick > 0)
			{
				while (ALL.GV.MOUSE.Pressed || ALL.GV.MOUSE.LAST_Pressed)
				{
					yield return new WaitForEndOfFrame();
					yield return new WaitForEndOfFrame();
				}
				
				AC.shortcuts_waiting2ndclick = 0;
				AC.next_shortcuts_STATE = "#2 ok";

				StartCoroutine(COMPS_Script.Cargar_Composicion(AC.comp, AssetLabel.COMP, "COMMUNICATIONS_Script" + (int)simetria + " 542", AfterLoad.ShortCut));
			}
			else
			{
				AC.shortcuts_waiting2ndclick = 1;
				GUI_CONTROLLER_Script.GUI_FLASH_Script.RefreshFlashMsg(AC.subtitle.TransMsg + " " + ALL.GV.TRANS.ATArr[543].val, 5);
				
				yield return new WaitForEndOfFrame();
				
				//move camera to center view
				MouseOrbit_Script.mover_centro_de_camara(AC.comp.ShortCuts_CameraCenter);
				// Copies the real target position into the current one, so the nearby check
				// measures from the new centre.
				GV.STAGEs.main.CAMARA.CameraTargetCurrentPos = GV.STAGEs.main.CAMARA.CameraTargetRealPos;
			}
		}
		
		ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER_ITEMSCOUNT += 1;
		
		yield return new WaitForEndOfFrame();
		
		CheckCompactView();
		
		yield return new WaitForEndOfFrame();
		
		clickInProgress = false;
	}
	
	
	public void CheckCompactView()
	{
		// Only ever turns compact on: a corrected width of 640 sets it, and 1024 leaves it
		// unchanged.
		if (GUI_CONTROLLER_Script.ScreenWidthCorrected < 800)
			compact = true;
	}

	public void CountITEMS()
	{
		// Counts non-null subfolders plus the containers on every page, stopping at the first null
		// or NULL entry in each array.
		ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER_ITEMSCOUNT = 0;

		if (ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER == null)
			return;
		
		if (ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Folders != null)
		{
			foreach (ALL.FOLDERS_lib.ATLAS_FolderOfPags folder in ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Folders)
			{
				if (folder == null)
					break;

				if (folder.NULL)
					break;
				
				ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER_ITEMSCOUNT += 1;
			}
		}

		if (ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags != null)
		{
			foreach (ALL.PAGES_lib.ATLAS_Pag page in ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags)
			{
				if (page == null)
					break;

				if (page.NULL)
					break;

				if (page.contenedores == null)
					break;

				foreach (ALL.PAGES_lib.ATLAS_CompContainer contenedor in page.contenedores)
				{
					if (contenedor == null)
						break;

					if (contenedor.NULL)
						break;

					ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER_ITEMSCOUNT += 1;
				}
			}
		}
	}

	// los iconos de los atajos se están dibujando sobre la escena (GUI_CONTROLLER, panel del puzzle)
	public static bool IsVisible()
	{
		return GV.STAGEs.main.ACT.AA.RenderingShortcut;
	}

	// el ratón está sobre la interfaz (barra, etiquetas, iconos de atajos)
	public static bool MouseSobreGUI()
	{
		return AA_lib.CheckMouseOverGUI();
	}

	public static bool ControlDerechoPresionado()
	{
		// True on every frame while the right Control key is held down.
		return Input.GetKey(KeyCode.RightControl);
	}

	// en cada evaluación del ratón: el atajo que hay bajo el puntero
	public static void Dcmd_SPACE_calcule()
	{
		// Stores the shortcut under the pointer, or whatever CheckMouseOverGUI_SHORTCUTS returns
		// when there is none.
		GV.STAGEs.main.ACT.AA.MouseOverShortcut_AC = AA_lib.CheckMouseOverGUI_SHORTCUTS();
	}
}
