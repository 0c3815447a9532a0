/*
 * Draws the editable view of the selected folder, and the window for editing one subfolder's
 * details, using Unity's immediate-mode GUI. The grid method lays out cells left to right and
 * wraps after a set number of columns. It shows a link to the parent folder when there is one, a
 * cell per page, and an add-page cell. From a fresh row it then shows a cell per subfolder and an
 * add-folder cell. Clicking a subfolder's name stores it in FolderToEdit, which the editing window
 * reads and changes. Deletions, swaps and creations are started as coroutines, not done here.
 */
using UnityEngine;

using GUI_MODAL = GUI_MODALWINDOW;
using PAG = ALL.PAGES_lib.ATLAS_Pag;

using ALL;

public partial class GUI_BOOK : MonoBehaviour
{
	/// <summary>
	/// Runs on each GUI call, so state between calls lives in the pages, folders and fields it
	/// sets. Each cell advances x1 and wraps to the next row at the column count. With 4 columns
	/// and a parent folder, three pages fill cells 1 to 3, so the add-page cell lands at row 1,
	/// column 0.
	/// </summary>
	public void Make_DragableArea_FOLDER_EDITABLE(System.EventArgs e)
	{
		int x=0;	//esto guarda la iteracion
		int x1=0;	//para poner las columnas
		int y=0;	//para poner las filas

		// The back button exists only below the root folder, and it takes the first cell.
		if(GV.STAGEs.main.FOLDERs.selectedFOLDER.parentFolder != null)
		{
			if(GUI.Button(new Rect(30f+Ⴄ.headDrawer_offset.x*x1,5+120*y,32f,32f),Ⴄ.LPI.GG.gui_prev,Ⴄ.LPI.TransparentBut))
			{
				// Every click here and below is ignored while DH_Book.LAST_dragging is set.
				if(DH_Book.LAST_dragging == false)
				{
					Ⴄ.FOLDERs.SelectingFolder(GV.STAGEs.main.FOLDERs.selectedFOLDER.parentFolder);
				}
			}
			x++;
			x1++;
			if(x1 == Ⴄ.gridDrawer_columns)
			{
				y++;
				x1=0;
			}
		}

		int p = 0;	//esto guarda el ID de la pagina

		foreach(PAGES_lib.ATLAS_Pag tPag in GV.STAGEs.main.FOLDERs.selectedFOLDER.Pags)
		{
			// The first null or empty entry ends the listing, so no page after it is drawn.
			if(tPag == null || IeBLENDER_Script.Ⴗ(tPag, 755, 757) == null || tPag.NULL)
			{
				break;
			}

			GUI.Button(new Rect(15f+Ⴄ.headDrawer_offset.x*x1,5+Ⴄ.gridDrawer_size*y,95f,95f), tPag.preview_IMG);

			if(tPag.anticopy)
			{
				GUI.DrawTexture(	new Rect(15f+Ⴄ.headDrawer_offset.x*x1,80+Ⴄ.gridDrawer_size*y,16,16),Ⴄ.LPI.GG.gui_anticopy_closed, ScaleMode.ScaleToFit, true, 1f);
			}

			// Deleting takes two clicks. The first arms a 10-second countdown. While the countdown
			// is above zero, the trash button is drawn in another style and a second click
			// requests the deletion.
			if(tPag.prepared_for_deletion_counter>0f==false)
			{
				if(GUI.Button(new Rect(15+Ⴄ.headDrawer_offset.x*x1+75,5+Ⴄ.gridDrawer_size*y+95,20,20),Ⴄ.LPI.GG.gui_trash))
				{
					if(DH_Book.LAST_dragging == false)
					{
						tPag.prepared_for_deletion_counter = 10;
					}
				}
			}
			else
			{
				// The countdown shrinks by the frame time on each call. Once it is zero or below,
				// the first branch shows again and the page must be armed anew.
				tPag.prepared_for_deletion_counter -= Time.deltaTime;
				if(GUI.Button(new Rect(15+Ⴄ.headDrawer_offset.x*x1+75,5+Ⴄ.gridDrawer_size*y+95,20,20),Ⴄ.LPI.GG.gui_trash, PayPalExpressCheckOut.Ⴅ(155858184, 8)) )
				{
					if(DH_Book.LAST_dragging == false)
					{
						StartCoroutine(Ⴄ.DB.Solicitar_Borrar_PAG_From_Folder(tPag));
					}
				}
			}

			if(GUI.Button(new Rect(15+Ⴄ.headDrawer_offset.x*x1,5+Ⴄ.gridDrawer_size*y+95,20,20),gui_movepag ))
			{
				if(DH_Book.LAST_dragging == false)
				{
					// The move begins with the current folder as both source and target, kept in
					// BackUp and these folder fields.
					Ⴄ.LPI.SetCurrentStep(GUI_lib.GUIStep.EDITING_BOOK_MOVE_FOLDER);

					//emigrar Pag a otro folder...
					BackUp = tPag;
					BackUp_lastFolder = GV.STAGEs.main.FOLDERs.selectedFOLDER;
					BackUp_newFolder= GV.STAGEs.main.FOLDERs.selectedFOLDER;
					Refresh_BackUp_newFolder_PATH();
				}
			}

			if(GUI.Button(new Rect(15+Ⴄ.headDrawer_offset.x*x1+35,5+Ⴄ.gridDrawer_size*y+95,20,20),Ⴄ.LPI.GG.gui_uppcurvedarrow ))
			{
				// The first page cannot move up. Otherwise page p is swapped with the one before
				// it, which relies on p matching the page's index in Pags.
				if(DH_Book.LAST_dragging == false && p > 0)
				{
					StartCoroutine(Ⴄ.DB.Solicitar_Swap_PAGs(GV.STAGEs.main.FOLDERs.selectedFOLDER.Pags[p],GV.STAGEs.main.FOLDERs.selectedFOLDER.Pags[p-1]));
				}
			}

			x++;
			x1++;
			if(x1 == Ⴄ.gridDrawer_columns)
			{
				y++;
				x1=0;
			}

			p++;
		}

		GUIStyle GS = new GUIStyle(Ⴄ.LPI.TransparentBut);
		GS.imagePosition=ImagePosition.ImageAbove ;
		GS.alignment = TextAnchor.MiddleCenter ;
		GS.normal.textColor = new Color(1,1,1);
		
		GUIContent GCC =new GUIContent(GUI_MODAL.Ⴍ(MouseOrbit.Ⴗ(1197317969, 7), GV.TRANS.ATArr[184].val, 542, 613), Ⴄ.LPI.GG.gui_plus) ;

		// The add-page cell opens page editing on a new, blank page in edit mode.
		if(GUI.Button(new Rect(15+Ⴄ.headDrawer_offset.x*x1,5+Ⴄ.gridDrawer_size*y,95f,95f), GCC ,GS))
		{
			if(DH_Book.LAST_dragging == false)
			{
				Ⴄ.LPI.SetCurrentStep(GUI_lib.GUIStep.EDITING_PAGE);
				Ⴄ.LPI.GUI_BAR_Script.Set_ExtensionInterface(Ⴄ.LPI.GUI_EXTENSION_Script.IF_EXT_PAGE);
				Ⴄ.LPI.GUI_BAR_Script.CheckVisibilities();
				Ⴄ.DB.SeleccionarPagina(new PAGES_lib.ATLAS_Pag());
				Ⴄ.LPI.GUI_INFORMACION_Script.Informacion_EditMode = true;
			}
		}
		x++;
		x1++;
		if(x1 == Ⴄ.gridDrawer_columns)
		{
			y++;
			x1=0;
		}

		// Starts the folders on a fresh row unless the add-page cell already ended one, in which
		// case x1 is 0. With x1 at 2, y advances by one and x1 resets.
		if(x1 != Ⴄ.gridDrawer_columns && x1 != 0)
		{
			x++;
			y++;
			x1=0;
		}
				
		p =0;
		foreach(FOLDERS_lib.ATLAS_FolderOfPags tF in GV.STAGEs.main.FOLDERs.selectedFOLDER.Folders)
		{
			if(tF == null || tF.NULL)
			{
				break;
			}

			int offsetY_useronly = 0;

			if(GUI.Button(new Rect(15+Ⴄ.headDrawer_offset.x*x1,5+Ⴄ.gridDrawer_size*y,100,80),tF.FolderLogoTxT,Ⴄ.LPI.TransparentBut) )		//esto es pa' seleccionar cuando no estas editando
			{
				if(DH_Book.LAST_dragging == false)
				{
					Ⴄ.FOLDERs.SelectingFolder(tF);
				}
			}

			if(tF.publica==false)
			{
				GUI.DrawTexture(	new Rect(15+Ⴄ.headDrawer_offset.x*x1,5+Ⴄ.gridDrawer_size*y,32,32),Ⴄ.LPI.GG.gui_anticopy_closed);
			}

			// This button skips the drag check. It switches to the folder-info step and hands the
			// folder to Make_EDITINGFOLDER through FolderToEdit.
			if(GUI.Button(new Rect(15+Ⴄ.headDrawer_offset.x*x1,5+Ⴄ.gridDrawer_size*y+105+offsetY_useronly,95,50),tF.name.TransMsg))
			{
				Ⴄ.LPI.SetCurrentStep(GUI_lib.GUIStep.EDITING_BOOK_FOLDER_INFO);
				FolderToEdit = tF;
			}

			if(GUI.Button(new Rect(15+Ⴄ.headDrawer_offset.x*x1+35,5+Ⴄ.gridDrawer_size*y+80,20,20),Ⴄ.LPI.GG.gui_uppcurvedarrow ))		//esto es para subir o bajar un folder
			{
				if(DH_Book.LAST_dragging == false && p > 0)
				{
					StartCoroutine(Ⴄ.DB.Solicitar_Swap_FOLDERs(GV.STAGEs.main.FOLDERs.selectedFOLDER.Folders[p],GV.STAGEs.main.FOLDERs.selectedFOLDER.Folders[p-1]));
				}
			}

			// Uses the same two-click countdown as pages, here for removing the folder.
			if(tF.prepared_for_deletion_counter>0==false)		//esto es para borrar un folder
			{
				if(GUI.Button(new Rect(15+Ⴄ.headDrawer_offset.x*x1+75,5+Ⴄ.gridDrawer_size*y+80,20,20),Ⴄ.LPI.GG.gui_trash))
				{
					if(DH_Book.LAST_dragging == false)
					{
						tF.prepared_for_deletion_counter = 10;
					}
				}
			}
			else
			{
				tF.prepared_for_deletion_counter -= Time.deltaTime;
				if(GUI.Button(new Rect(15+Ⴄ.headDrawer_offset.x*x1+75,5+Ⴄ.gridDrawer_size*y+80,20,20),Ⴄ.LPI.GG.gui_trash, PayPalExpressCheckOut.Ⴅ(155858183, 7)) )
				{
					if(DH_Book.LAST_dragging == false)
					{
						StartCoroutine(Ⴄ.FOLDERs.Solicitar_Borrar_Folder(tF));
					}
				}
			}

			p++;
			x++;
			x1++;

			if(x1 >= Ⴄ.gridDrawer_columns)
			{
				y++;
				x1=0;
			}
		}

		GUIStyle GSs = new GUIStyle(Ⴄ.LPI.TransparentBut);
		GSs.imagePosition=ImagePosition.ImageAbove ;
		GSs.alignment = TextAnchor.MiddleCenter ;
		GSs.normal.textColor = new Color(1,1,1);
		
		GUIContent GCCs =new GUIContent(GUI_MODAL.Ⴍ(MouseOrbit.Ⴗ(1197317973, 3), GV.TRANS.ATArr[183].val, 731, 672), Ⴄ.LPI.GG.gui_plus) ;

		// The add-folder cell requests a new subfolder inside the selected folder.
		if(GUI.Button(new Rect(15+Ⴄ.headDrawer_offset.x*x1,5+Ⴄ.gridDrawer_size*y,95f,95f), GCCs ,GSs))
		{
			if(DH_Book.LAST_dragging == false)
			{
				StartCoroutine(Ⴄ.FOLDERs.Solicitar_Crear_Folder(GV.STAGEs.main.FOLDERs.selectedFOLDER));
			}
		}
	}



	/// <summary>
	/// Needs FolderToEdit set beforehand. Edits change that object directly, and only the OK button
	/// starts the update request.
	/// </summary>
	public void Make_EDITINGFOLDER(Rect WindowRect)
	{
		if(GUI.Button(new Rect(WindowRect.width-32-5, 5, 32,32),Ⴄ.LPI.GG.gui_OK,Ⴄ.LPI.TransparentBut))
		{
			Debug.Log(PayPalExpressCheckOut.Ⴅ(155858680, 8));
			StartCoroutine(Ⴄ.FOLDERs.Solicitar_Update_Folder(FolderToEdit));
		}

		// Advances to the next thumbnail texture and stores its index, keeping FolderLogo and
		// FolderLogoTxT in step.
		if(GUI.Button(new Rect(WindowRect.width/2-50, 80, 100,100),FolderToEdit.FolderLogoTxT,Ⴄ.LPI.TransparentBut)==true)
		{
			FolderToEdit.FolderLogoTxT = GUI_FOLDERthumbs.NextTexture(FolderToEdit.FolderLogo);
			FolderToEdit.FolderLogo = GUI_FOLDERthumbs.TextureToIndex(FolderToEdit.FolderLogoTxT);
		}
		
		// The lock icon shows the current state, and a click flips publica.
		if(FolderToEdit.publica)
		{
			
			if(GUI.Button(new Rect(WindowRect.width/2-16, 50, 32,32),Ⴄ.LPI.GG.gui_anticopy_open,Ⴄ.LPI.TransparentBut)==true)
			{
				FolderToEdit.publica = false;
			}			
		}
		else
		{
			
			if(GUI.Button(new Rect(WindowRect.width/2-16, 50, 32,32),Ⴄ.LPI.GG.gui_anticopy_closed,Ⴄ.LPI.TransparentBut)==true)
			{
				FolderToEdit.publica = true;
			}			
		}

		float ypos=100;
		// param_keys and param_values are indexed together, so param_values needs at least as many
		// entries as param_keys. On every call each field strips two substrings from the typed
		// text, so neither can remain in a key or value.
		for(int p = 0; p<FolderToEdit.param_keys.Count;p++)
		{
			FolderToEdit.param_keys[p] = GUI.TextField(new Rect(WindowRect.width-200,ypos, 95,20),FolderToEdit.param_keys[p]).Replace(AbstractObject.Ⴓ(153644271, 7),string.Empty).Replace(AbstractObject.Ⴓ(153643476, 2),string.Empty);
			FolderToEdit.param_values[p] = GUI.TextField(new Rect(WindowRect.width-100,ypos, 95,20),FolderToEdit.param_values[p]).Replace(AbstractObject.Ⴓ(153644265, 1),string.Empty).Replace(AbstractObject.Ⴓ(153643473, 7),string.Empty);
			ypos+=30;
		}

		// Appends an empty key and an empty value together, keeping both lists the same length.
		if(GUI.Button(new Rect(WindowRect.width-200,ypos+10, 30,30),Ⴄ.LPI.GG.gui_plus,Ⴄ.LPI.TransparentBut)==true)
		{
			FolderToEdit.param_keys.Add(string.Empty);
			FolderToEdit.param_values.Add(string.Empty);
		}
	
		// The name is edited through the translation editor, with a language switcher placed just
		// to its left.
		Ⴄ.LPI.GUI_TRANSEDITOR_Script.TextArea(new Rect(WindowRect.width/2-50, 190, 100,50),FolderToEdit.name,GUI.skin.textArea);
		Ⴄ.LPI.GUI_TRANSEDITOR_Script.ShowLangSwitcher(new Rect(WindowRect.width/2-50-20, 190, 20,20));
	}
}
