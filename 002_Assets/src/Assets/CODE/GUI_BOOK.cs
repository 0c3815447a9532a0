/*
 * Draws the book's folder browser with Unity's immediate-mode GUI. Make_FOLDER and
 * Make_FOLDER_EDITABLE size the shared DH_Book scroll handler from the selected folder's page and
 * subfolder counts, set its draw callback, and pass it to DraggableScrollView.
 * Make_DragableArea_FOLDER lays out a back tile, page tiles and folder tiles on a grid of
 * ItemsInRow columns through Draw_PAGE and Draw_FOLDER. Those two ignore clicks when
 * DH_Book.LAST_dragging is set. AddStructureToPreparation and Add_PreparationItem fill growable
 * arrays so a blank slot stays free at the end.
 */
using System;
using System.Collections;
using UnityEngine;
using ALL;
using static ALL.ENLACER_lib;
using static ALL.FOLDERS_lib;
using static ALL.GUI_lib;
using static ALL.PAGES_lib;

public partial class GUI_BOOK : MonoBehaviour
{
	public void Make_WAITING (Rect WindowRect)
	{
		this.OpeningMSG (new Rect (10, 20, 256, 128), 6.0f);
	}
	
	public void Make_FOLDER (Rect WindowRect)
	{
		// The edit button appears only for the folder's owner when Condiciones.SuperUserLevel
		// returns false for the current credentials.
		if (GV.STAGEs.main.FOLDERs.selectedFOLDER.IamPropietaryOfFolder) {
			
			if (!Condiciones.SuperUserLevel (GV.USER.CREDS)) {
				//Boton para gestionar Folder's PAGes
				if (GUI.Button (new Rect (5, 5, 32, 32), GG.gui_editbutt, TransparentBut)) {
					SetCurrentStep (GUIStep.book_editable_folder);
					GUI_BAR_Script.CheckVisibilities ();
					// Scales the scroll offset by 1.35 on entering the editable view, whose rows
					// are 5 px taller and hold extra slots.
					DH_Book.ScrollV2.y = (DH_Book.ScrollV2.y) * 1.35f;
				}
			}
		}
		
		float nFolders;
		float nPAGs;
		
		// The +1 reserves a cell for the back tile; with FolderCount 4, PagCount 5 and ItemsInRow
		// 4, both counts round up to 2 rows, so the content is 4 cells high.
		nFolders = Mathf.Ceil ((1 + GV.STAGEs.main.FOLDERs.selectedFOLDER.FolderCount) / (float)ItemsInRow);
		nPAGs = Mathf.Ceil ((0 + GV.STAGEs.main.FOLDERs.selectedFOLDER.PagCount) / (float)ItemsInRow);
		
		if (preparing) {
			GUI.Label (new Rect (45, 5, WindowRect.width - 100, 32), GV.TRANS.ATArr [195].val);
			CreateTimer (new Rect (10, 10, 24, 24));
		} else
		if (BP_ShowOpenButt) {
			
			// The open button is hidden while any download is running or bytes are still being
			// processed.
			if (GV.ENLACER.Descargas_Actuales == 0 && !GV.ENLACER.ProcesandoBytes) {
				GUIContent LBL_content = null;
				GUIStyle LBL_style = null;
				// A prepared folder gets the data-preparation icon and BP_OpenButt style;
				// otherwise the warning icon and BP_Advise style.
				if (GV.STAGEs.main.FOLDERs.selectedFOLDER.prepared) {
					LBL_content = new GUIContent (GV.TRANS.ATArr [561].val, TX_DataPreparation);
					LBL_style = BP_OpenButt;
				} else {
					LBL_content = new GUIContent (GV.TRANS.ATArr [561].val, GUI_FLASH_Script.TX_warning);
					LBL_style = BP_Advise;
				}
				
				if (GUI.Button (new Rect (WindowRect.width / 2 - 190, 0, 380, 30), LBL_content, LBL_style)) {
					SetCurrentStep (GUIStep.book_folder);
					GUI_BAR_Script.CheckVisibilities ();
				}
			}
		}
		
		
		DH_Book.RECT_EXT = new Rect (10, 40, WindowRect.width - 20, WindowRect.height - 45);
		DH_Book.RECT_int = new Rect (0, 0, WindowRect.width - 40, GUI_CELLSIZE.y * (nFolders + nPAGs));
		
		// Active area in window coordinates, 30 px narrower than the outer rect.
		DH_Book.RECT_ACTIVE = new Rect (WindowRect.x + DH_Book.RECT_EXT.x, WindowRect.y + DH_Book.RECT_EXT.y, DH_Book.RECT_EXT.width - 30, DH_Book.RECT_EXT.height);
		
		// The callback must be set before DraggableScrollView, which draws the content through it.
		DH_Book.FxH = Make_DragableArea_FOLDER;		
		
		DraggableScrollView (DH_Book);
		
		// ESC works only while GUI_KEYBOARD_Script.ListenESC is true, and the flag is cleared so
		// it fires once.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (GUI_KEYBOARD_Script.ListenESC) {
				GUI_BAR_Script.ENFATIZE_ISOLATED (GUI_BAR_Script.UIBar.Find_UIBUtt_byID ("key"));
				GUI_BAR_Script.Set_ExtensionInterface (GUI_EXTENSION_Script.IF_EXT_LIBRARY);
				GUI_KEYBOARD_Script.ListenESC = false;
			}
		}
	}
	
	public void Make_FOLDER_EDITABLE (Rect WindowRect)
	{
		//boton de cerrar la edición
		if (GUI.Button (new Rect (WindowRect.width - 32 - 5, 5, 32, 32), GG.gui_OK, TransparentBut)) {
			SetCurrentStep (GUIStep.book);
			GUI_BAR_Script.CheckVisibilities ();
		}
		
		float nFolders;
		float nPAGs;
		
		// The editable view pads each count by 3 cells and adds 5 px per row.
		nFolders = Mathf.Ceil ((3 + GV.STAGEs.main.FOLDERs.selectedFOLDER.FolderCount) / (float)ItemsInRow);
		nPAGs = Mathf.Ceil ((3 + GV.STAGEs.main.FOLDERs.selectedFOLDER.PagCount) / (float)ItemsInRow);
		
		DH_Book.RECT_EXT = new Rect (10, 40, WindowRect.width - 20, WindowRect.height - 45);
		DH_Book.RECT_int = new Rect (0, 0, WindowRect.width - 40, (GUI_CELLSIZE.y + 5) * (nFolders + nPAGs));
		
		DH_Book.RECT_ACTIVE = new Rect (WindowRect.x + DH_Book.RECT_EXT.x, WindowRect.y + DH_Book.RECT_EXT.y, DH_Book.RECT_EXT.width - 30, DH_Book.RECT_EXT.height);
		
		DH_Book.FxH = Make_DragableArea_FOLDER_EDITABLE;		
		
		DraggableScrollView (DH_Book);
	}
	
	public void AddStructureToPreparation (string AE_ID)
	{
		//locate the next blank cell
		for (int i=0; i<GV.ENLACER.ATLAS_AssetsToPrepare.Length; i++) {
			// Null and empty entries both count as free. The scan stops at the first free slot or
			// at a slot already holding AE_ID.
			if (GV.ENLACER.ATLAS_AssetsToPrepare [i] == null || Matcher.Coincidencia (GV.ENLACER.ATLAS_AssetsToPrepare [i], string.Empty)) {
				//is blank, select that one
				GV.ENLACER.ATLAS_AssetsToPrepare [i] = AE_ID;
				
				//make a new blank element
				if (i + 2 >= GV.ENLACER.ATLAS_AssetsToPrepare.Length) 
					ALL.MEM_lib.Grow_Builtin (ref GV.ENLACER.ATLAS_AssetsToPrepare);
				
				//end cycle
				break;
			}
			
			//already listed
			if (Matcher.Coincidencia (GV.ENLACER.ATLAS_AssetsToPrepare [i], AE_ID))
				break;
		}
		
	}
	
	public IEnumerator CheckInteraction ()
	{
		// Hands this component to a new cz as ajm and returns it as the enumerator.
		return new cz { ajm = this };
	}
	
	
	public void Add_PreparationItem (string AE_ID, ATLAS_Instruction Ins)
	{
		int i;
		//locate the next blank cell
		for (i=0; i<PIs.Length; i++) {
			// The first null slot receives a new item with count 0; an existing entry with the
			// same id has its count increased instead.
			if (PIs [i] == null) {
				//is blank, select that one
				PIs [i] = new PreparationItem (AE_ID, Ins, 0);
				break;
			} else {
				//we need to have only one instance of the atti
				if (Matcher.Coincidencia (PIs [i].id, AE_ID)) {
					PIs [i].count++;
					break;
				}
			}
		}
		
		//make a new blank element
		if (i + 4 >= PIs.Length) 
			ALL.MEM_lib.Grow_Builtin (ref PIs);
	}
	
	
	#region Drag handlers
	//-----------------------------------------------------------------------------
	//--DRAG HANDLER-------------------------------------------------------DRAW *---
	//-----------------------------------------------------------------------------
	public void Make_DragableArea_FOLDER (EventArgs e)
	{
		// raw is the current row and pag the column; clm is a fixed vertical offset of 0.
		float raw = 0;
		float clm = 0;
		int pag = 0;
		
		#region PRINT back button
		if (GV.STAGEs.main.FOLDERs.selectedFOLDER.parentFolder != null) {
			// The margin is split into ItemsInRow+1 gaps, and each tile gets half a gap of left
			// padding; with margin 50 and 4 columns the gap is 10, so column 1 starts at cell
			// width + 15.
			GUI_CURSOR_Script.ItemArea.x = GUI_CELLSIZE.x * pag + pag * (GUI_MARGINSIZE.x / (ItemsInRow + 1)) + (GUI_MARGINSIZE.x / (ItemsInRow + 1) / 2);
			
			GUI_CURSOR_Script.ItemArea.y = 5 + 120 * raw + clm;
			
			GUI_CURSOR_Script.ItemArea.width = 64;
			GUI_CURSOR_Script.ItemArea.height = 64;
			
			if (GUI.Button (GUI_CURSOR_Script.ItemArea, GG.gui_prev, TransparentBut)) {
				if (!DH_Book.LAST_dragging) {
					SelectingFolder (GV.STAGEs.main.FOLDERs.selectedFOLDER.parentFolder);
				}
			}
			
			// Moving past the last column wraps to column 0 of the next row.
			if (++pag == ItemsInRow) {
				raw++;
				pag = 0;
			}
		}
		#endregion
		
		//PAG PRINTING
		int PagNumber = 0;
		ATLAS_Pag[] PAGs = GV.STAGEs.main.FOLDERs.selectedFOLDER.Pags;
		
		for (int i=0; i<PAGs.Length; i++) {
			// A null, untitled or NULL page ends the list; later entries are not drawn.
			if (PAGs [i] == null || PAGs [i].titulo == null || PAGs [i].NULL)
				break;
			
			GUI_CURSOR_Script.ItemArea.x = GUI_CELLSIZE.x * pag + pag * (GUI_MARGINSIZE.x / (ItemsInRow + 1)) + (GUI_MARGINSIZE.x / (ItemsInRow + 1) / 2);
			
			GUI_CURSOR_Script.ItemArea.y = GUI_CELLSIZE.y * raw + clm;
			
			GUI_CURSOR_Script.ItemArea.width = GUI_CELLSIZE.x;
			GUI_CURSOR_Script.ItemArea.height = GUI_CELLSIZE.y;
			
			// PagNumber counts only the pages drawn and is stored on click as the selected page
			// index.
			Draw_PAGE (GUI_CURSOR_Script.ItemArea, PagNumber, PAGs [i]);
			
			if (++pag == ItemsInRow) {
				raw++;
				pag = 0;
			}
			PagNumber++;
		}
		
		
		ATLAS_FolderOfPags[] FOLDERs = GV.STAGEs.main.FOLDERs.selectedFOLDER.Folders;
		
		for (int i=0; i<FOLDERs.Length; i++) {
			if (FOLDERs [i] == null || FOLDERs [i].NULL)
				break;
			
			// Folder tiles sit 15 px further right than page tiles.
			GUI_CURSOR_Script.ItemArea.x = 15 + GUI_CELLSIZE.x * pag + pag * (GUI_MARGINSIZE.x / (ItemsInRow + 1)) + (GUI_MARGINSIZE.x / (ItemsInRow + 1) / 2);
			
			GUI_CURSOR_Script.ItemArea.y = GUI_CELLSIZE.y * raw + clm;
			
			GUI_CURSOR_Script.ItemArea.width = GUI_CELLSIZE.x;
			GUI_CURSOR_Script.ItemArea.height = GUI_CELLSIZE.y;
			
			Draw_FOLDER (GUI_CURSOR_Script.ItemArea, FOLDERs [i]);
			
			if (++pag == ItemsInRow) {
				raw++;
				pag = 0;
			}
		}
	}
	
	public void Draw_PAGE (Rect ItemArea, int PagNumber, ATLAS_Pag AP)
	{
		GUI.BeginGroup (ItemArea);
		
		GUI.Box (new Rect (0, 0, ItemArea.width, ItemArea.height), string.Empty, PagStyle);
		
		//data preparation indicator
		if (preparing) {
			CreateTimer (new Rect (ItemArea.width - 16 - 5, 5, 16, 16));
		}
		
		GUI.Label (new Rect (0, 5, 125, ItemArea.height - 10 - (95)), AP.titulo.TransMsg, WELCOME_Script.Camaleon.LBL_PagTitle);
		
		// The preview image is the button face. A click made while a drag is active, or before the
		// preview has loaded, does not open the page.
		if (GUI.Button (new Rect (18, ItemArea.height - 10 - (95), 95, 95), AP.preview_IMG)) {
			if (!DH_Book.LAST_dragging) {
				if (AP.preview_IMG == null) {
					Debug.LogError ("Making CLICK and preview image is still pending loading ");
				} else {
					// The page number is stored before SeleccionarPagina is called.
					GV.PAGs.PagNumber = PagNumber;
					Pag_Manager.SeleccionarPagina (AP);
					GUI_SHORTCUTS = false;
					GUI_BAR_Script.Set_ExtensionInterface (GUI_EXTENSION_Script.IF_EXT_PAGE);
					GUI_BAR_Script.ENFATIZE_ISOLATED (GUI_BAR_Script.UIBar.Find_UIBUtt_byID ("information"));
					
					//ads
					GUI_ADDS_Script.Intersticial_Random (2);
				}
			}
		}
		
		if (AP.anticopy)
			GUI.DrawTexture (new Rect (5, 5, 16, 16), GG.gui_anticopy_closed, ScaleMode.ScaleToFit, true, 1);
		
		GUI.EndGroup ();
	}

	
	public void Draw_FOLDER (Rect ItemArea, ATLAS_FolderOfPags AFOP)
	{
		GUI.BeginGroup (ItemArea);
		
		GUI.Label (new Rect (0, 115, 95, 40), AFOP.name.TransMsg, WELCOME_Script.Camaleon.BP_TYPE_LABEL);
		
		if (GUI.Button (new Rect (0, 10, 100, 100), AFOP.FolderLogoTxT, TransparentBut)) {
			if (!DH_Book.LAST_dragging)
				SelectingFolder (AFOP);
		}
		
		// A lock icon marks folders that are not public.
		if (!AFOP.publica)
			GUI.DrawTexture (new Rect (15, 5, 32, 32), GG.gui_anticopy_closed);
		
		GUI.EndGroup ();
	}
	#endregion
}
