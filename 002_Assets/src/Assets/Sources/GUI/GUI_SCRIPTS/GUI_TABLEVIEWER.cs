/*
 * Shows a table either as a read-only viewer or as an in-place editor inside a draggable scroll
 * area, and hands edits back to the page document. MakeCONTENTs runs each GUI pass and draws the
 * toolbar for the current mode. It then configures DH and has GUI_CONTROLLER run
 * Make_DragableArea_TABLE inside the scroll view. That callback chooses the desktop or mobile
 * layout, and both layouts rebuild CurrentTable.h from scratch. The toolbar buttons switch
 * EditingTable, copy the stage into the selected page, or go back to a saved composition, and
 * TranslateTable sends every title, note and cell text through a MultiTASK.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GUI_TABLEVIEWER : MonoBehaviour {

	/// <summary>
	/// Its contenedores[0] holds the composition that Return reloads; Awake builds a one-slot array
	/// whose element starts null, and while it is null Return only closes.
	/// </summary>
	public ALL.PAGES_lib.ATLAS_Pag BackToComp;

	/// <summary>
	/// Switches MakeCONTENTs between the apply buttons and the back/edit toolbar, and makes
	/// Make_DragableArea_TABLE always use the desktop editor layout.
	/// </summary>
	public bool EditingTable;

	/// <summary>
	/// When zero or above, an extra apply button passes this index along with the page to
	/// CopiarStageToDoc_y_Anadir_Composicion.
	/// </summary>
	public int CompIndex;

	GUI_CONTROLLER GUI_CONTROLLER_Script;

	COMPS_Script Comps_Script;

	/// <summary>
	/// Toggled by the trash button in the editor; while set, the resize and add controls are hidden
	/// and delete/move buttons appear on columns after the first and on every row.
	/// </summary>
	bool DeleteMode;

	/// <summary>
	/// Scales the scroll content width and the row height passed to showInterface, so at zoom 2 a
	/// 780 px wide area becomes 1520 px of content (780*2-40).
	/// </summary>
	public float zoom = 1.0F;

	public DragHelper DH = new DragHelper();

	ALL.TABLE_lib.ATLAS_Table CurrentTable;

	/// <summary>
	/// Refreshed from the user's language on every viewer frame and passed through to
	/// showInterface.
	/// </summary>
	public SystemLanguage Lang = SystemLanguage.Unknown;

	//-------------------------------------------
	// Awake
	// ------------------------------------------
	public void Awake () {

		// INICIALIZA REFERENCIA AL SCRIPT GUI_CONTROLLER.CS
		GUI_CONTROLLER_Script = (GUI_CONTROLLER)GetComponent(typeof(GUI_CONTROLLER));
		
		// INICIALIZA REFERENCIA AL SCRIPT COMPS_SCRIPT.CS
		Comps_Script = (COMPS_Script)GameObject.Find("COMPONENTES").GetComponent(typeof(COMPS_Script));

		// The GameObject named COMPONENTES must exist in the scene, or the Find above yields null
		// and the GetComponent call throws during Awake.
		BackToComp = new ALL.PAGES_lib.ATLAS_Pag();
		BackToComp.contenedores = new ALL.PAGES_lib.ATLAS_CompContainer[1];

		NewTable();
	}


	public void NewTable () {
		// Replaces the table with a fresh 200x200 one, so CurrentTable exists before the first GUI
		// pass reads CurrentTable.h.
		CurrentTable = new ALL.TABLE_lib.ATLAS_Table( new Rect( 0f, 0f, 0f, 0f ), new Rect( 0f, 0f, 200f, 200f ), 200 );
	}

	public ALL.TABLE_lib.ATLAS_Table GetCurrentTable () {
		return CurrentTable;
	}


	/// <summary>
	/// Leaves edit mode, returns the GUI to IDLE with the page extension bar, then reloads the
	/// saved composition or animation through a coroutine tagged TABLE_RETURN; any other stage
	/// type, or an empty slot, only takes the Return_SOLOCERRAR path.
	/// </summary>
	public void Return () {
		
		EditingTable = false;

		GUI_CONTROLLER GC = GUI_CONTROLLER_Script;

		// vuelve a mostrar las componentes que hubiera activas
		GC.SetCurrentStep( ALL.GUI_lib.GUIStep.IDLE );
		GC.GUI_BAR_Script.Set_ExtensionInterface( GC.GUI_EXTENSION_Script.IF_EXT_PAGE );
		
		// comprueba si hay composicion activa que mostrar
		if(BackToComp.contenedores[0] != null) {
			ALL.PAGES_lib.ATLAS_StageTypes type = BackToComp.contenedores[0].comp.StageType;

			if( type == ALL.PAGES_lib.ATLAS_StageTypes.COMPOSITION || type == ALL.PAGES_lib.ATLAS_StageTypes.ANIMATION )
				StartCoroutine( Comps_Script.Cargar_Composicion( BackToComp.contenedores[0].comp, "TABLE_RETURN", string.Empty, ALL.PAGES_lib.AfterLoad.NOTHING ) );
			else
				Return_SOLOCERRAR();
		}
		else
			Return_SOLOCERRAR();
	}

	public void Return_SOLOCERRAR () {
	}


	public void MakeCONTENTs ( Rect WindowRect ) {

		if( EditingTable ) { 	// Editing Table ---------------------------------------

			if(CompIndex >= 0) { // comp mode
				// apply comp editing
				if( GUI.Button( new Rect(50, 10, 40, 24), GUI_CONTROLLER_Script.GUI_INFORMACION_Script.gui_copystage, GUI_CONTROLLER_Script.TransparentBut ) ) {
					// The flag is cleared before the copy coroutine starts, so the next frame is
					// already drawn in viewer mode.
					EditingTable = false;

					StartCoroutine( Comps_Script.CopiarStageToDoc_y_Anadir_Composicion( ALL.GV.PAGs.selectedPAG, ALL.PAGES_lib.ATLAS_StageTypes.TABLE, CompIndex ) );

					// cierra stage
					ALL.GV.STAGEs.main.StageType = ALL.PAGES_lib.ATLAS_StageTypes.INFORMATION;
					// Both flags are cleared so the selected page counts as changed after the
					// table is copied into it.
					ALL.GV.PAGs.selectedPAG.NotModified = false;
					ALL.GV.PAGs.selectedPAG.NeverModified = false;
				}
	
				GUI.Label( new Rect(50, 34, 40, 10), ALL.GV.msg.msg6, GUI_CONTROLLER_Script.TransparentBut );
			}

			// page create/edit

			// apply stage editing
			if( GUI.Button( new Rect(10, 10, 40, 24), GUI_CONTROLLER_Script.GUI_INFORMACION_Script.gui_copystage, GUI_CONTROLLER_Script.TransparentBut ) ) {
				EditingTable = false;
				// Same as the button above but without an index, so the table is added to the page
				// instead of being tied to CompIndex.
				StartCoroutine( Comps_Script.CopiarStageToDoc_y_Anadir_Composicion( ALL.GV.PAGs.selectedPAG,  ALL.PAGES_lib.ATLAS_StageTypes.TABLE ) );

				// cierra stage
				ALL.GV.STAGEs.main.StageType = ALL.PAGES_lib.ATLAS_StageTypes.INFORMATION;
				ALL.GV.PAGs.selectedPAG.NotModified = false;
				ALL.GV.PAGs.selectedPAG.NeverModified = false;
			}

			GUI.Label( new Rect(10, 34, 40, 10), ALL.GV.msg.msg7, GUI_CONTROLLER_Script.TransparentBut );

		}
		else { 					// Not Editing Table ---------------------------------------

			Lang = ALL.GV.USER.Language;

			// cancel button or 'ESC' key
			if( GUI.Button( new Rect(10, 10, 32, 32), GUI_CONTROLLER_Script.GG.gui_prev, GUI_CONTROLLER_Script.TransparentBut )
			    || ( Input.GetKeyUp( KeyCode.Escape ) && GUI_CONTROLLER_Script.GUI_KEYBOARD_Script.ListenESC ) ) {
				// ListenESC is cleared before Return so a single Escape key-up triggers only one
				// return, until the keyboard script listens again.
				GUI_CONTROLLER_Script.GUI_KEYBOARD_Script.ListenESC = false;
				Return();
			}

			// With the anti-copy lock on, only a lock icon is drawn; guests and read-only users
			// get neither the icon path nor an edit button.
			if( ALL.GV.STAGEs.main.anticopy ) // anti-copy lock
				GUI.DrawTexture( new Rect(WindowRect.width - 10 - 32, 10, 32, 32), GUI_CONTROLLER_Script.GG.gui_anticopy_closed );
				
			else if( !ALL.GV.USER.CREDS.IsGuest() && !ALL.GV.STAGEs.main.anticopy && !ALL.GV.USER.CREDS.IsReadOnly() ) {
				// edit button
				if( GUI.Button( new Rect(60, 10, 32, 32), GUI_CONTROLLER_Script.GG.gui_editbutt, GUI_CONTROLLER_Script.TransparentBut ) ) {
					EditingTable = true;
				}
				
			}
		}

		// trabaja la DH
		DH.RECT_EXT = new Rect( 10, 50, WindowRect.width-20, WindowRect.height-65 );
		// The content height is CurrentTable.h as left by the previous frame's layout, because
		// drawTable and drawTable_MOBILE only rebuild it while the scroll view draws. For an
		// 800x600 window at zoom 1, RECT_EXT is (10,50,780,535) and the content is 740 wide.
		DH.RECT_int = new Rect( 0,0, DH.RECT_EXT.width*zoom - 40, CurrentTable.h );
		// RECT_ACTIVE is the same area in screen space, offset by the window position and trimmed
		// by 40 px in width and 20 px in height.
		DH.RECT_ACTIVE = new Rect( WindowRect.x+DH.RECT_EXT.x, WindowRect.y+DH.RECT_EXT.y, DH.RECT_EXT.width-40, DH.RECT_EXT.height-20 );
		DH.FxH = new ALL.FxHandler( Make_DragableArea_TABLE );

		GUI_CONTROLLER_Script.DraggableScrollView( DH );


		// constantes
		Make_HotCOMPSColumn(WindowRect);
	}

	public void Make_HotCOMPSColumn ( Rect WindowRect ) {

	}

	/// <summary>
	/// Called back from the scroll view with the content width; the mobile layout is used only when
	/// viewing on a corrected screen width below 1000, and editing always uses the desktop editor.
	/// </summary>
	public void Make_DragableArea_TABLE ( EventArgs e ) {
		GUI_CONTROLLER GC = GUI_CONTROLLER_Script;

		if(EditingTable) {
			showInterface( EditingTable, (int)DH.RECT_int.width, (int)(60*zoom), Lang );
		}
		else if( GC.ScreenWidthCorrected < 1000 ) {
			showInterface_MOBILE((int)DH.RECT_int.width);
		}
		else {
			showInterface( EditingTable, (int)DH.RECT_int.width, (int)(60*zoom), Lang );
		}
		
	}


	// guarda las modificaciones de la tabla en un MultiTASK
	public void TranslateTable( ALL.TASK_lib.MultiTASK MT ) {
		ALL.TASK_lib.TASK_ITEM task;

		// titulo
		task = MT.Add_ITEM( new ALL.TASK_lib.TASK_ITEM( "DECODE Md5Sum title" ) );
		task.ViewMODE( ref CurrentTable.Title.TransMsg, new string[] { "get title", "encod base 64" } );

		// notas
		task = MT.Add_ITEM( new ALL.TASK_lib.TASK_ITEM( "DECODE lower" ) );
		task.ViewMODE( ref CurrentTable.Annotations.TransMsg, new string[] { "get tr", "encod base 64" } );

		// TH
		for( int c=0; c < CurrentTable.th.Count; c++ ) {
			task = MT.Add_ITEM( new ALL.TASK_lib.TASK_ITEM( "th "+ c ) );

			// The header text goes through a local that is passed by reference and then written
			// back, so whatever ViewMODE assigns lands in the header.
			string TransMsg = CurrentTable.th[c].TransMsg;
			task.ViewMODE( ref TransMsg, new string[] { "get th", "th ", c.ToString() } );
			CurrentTable.th[c].TransMsg = TransMsg;
		}

		// TR
		for( int r=0; r < CurrentTable.tr.Count; r++ ) {
			List<ALL.TRANS_lib.TransHelper> Trow = CurrentTable.tr[r];
			
			for( int c=0; c < Trow.Count; c++ ) {
				task = MT.Add_ITEM( new ALL.TASK_lib.TASK_ITEM( "DECODE Md5Sum tr row"+ r +" col"+ c ) );

				string TransMsg = Trow[c].TransMsg;
				// The string array tells ViewMODE which cell it is, for example tr, 2, 1 for row
				// 2, column 1.
				task.ViewMODE( ref TransMsg, new string[] { "get tr", "tr ", r.ToString(), c.ToString() } );
				Trow[c].TransMsg = TransMsg;
			}
		}
	}


	// interfaz de la tabla
	public void showInterface( bool editable, int width, int RowH, SystemLanguage Lang ) {
		// Hidden tables draw nothing and leave CurrentTable.h as it was.
		if( !CurrentTable.isVisible ) {
			return;
		}

		// al entrar en una tabla se crean los GUIstyle desde el skin de unity	
		if( CurrentTable.GUI_TABLE_title == null ) {
			CurrentTable.GUI_TABLE_title	= new GUIStyle( "t_title" );
			CurrentTable.GUI_TABLE_title_EDITABLE		= new GUIStyle( "t_title_editor" );

			CurrentTable.GUI_TABLE_Th	= new GUIStyle( "t_th" );
			CurrentTable.GUI_TABLE_Th_EDITABLE		= new GUIStyle( "t_th_editor" );

			CurrentTable.GUI_TABLE_Tr	= new GUIStyle( "t_tr" );
			CurrentTable.GUI_TABLE_Tr_EDITABLE		= new GUIStyle( "t_tr_editor" );
			CurrentTable.GUI_TABLE_editubtt	= new GUIStyle( "editbutt" );

			CurrentTable.transparentbutt	= new GUIStyle( "editbutt" );
		}

		// The table takes the scroll content width; drawTable multiplies it by each cols fraction
		// to get column widths.
		CurrentTable.w = (float)width;

		// The area height is the h from the previous layout pass; drawTable overwrites h while
		// drawing.
		GUILayout.BeginArea( new Rect( CurrentTable.sizeInner.x, CurrentTable.sizeInner.y, CurrentTable.w, CurrentTable.h ) );
			
			drawTable( editable, Lang );

		GUILayout.EndArea();
	}


	public void showInterface_MOBILE( int width ) {
		if( !CurrentTable.isVisible ) {
			return;
		}

		// al entrar en una tabla se crean los GUIstyle desde el skin de unity	
		if( CurrentTable.GUI_TABLE_title == null ) {
			CurrentTable.GUI_TABLE_title	= new GUIStyle( "t_title" );
			CurrentTable.GUI_TABLE_title_EDITABLE		= new GUIStyle( "t_title_editor" );

			CurrentTable.GUI_TABLE_Th	= new GUIStyle( "t_th_mobile" );
			CurrentTable.GUI_TABLE_Th_EDITABLE		= new GUIStyle( "t_th_mobile_editor" );

			CurrentTable.GUI_TABLE_Tr	= new GUIStyle( "t_tr_mobile" );
			CurrentTable.GUI_TABLE_Tr_EDITABLE		= new GUIStyle( "t_tr_mobile_editor" );
			CurrentTable.GUI_TABLE_editubtt	= new GUIStyle( "editbutt_mobile" );

			CurrentTable.transparentbutt	= new GUIStyle( "editbutt_mobile" );
		}

		CurrentTable.w = (float)width;

		GUILayout.BeginArea( new Rect( CurrentTable.sizeInner.x, CurrentTable.sizeInner.y, CurrentTable.w, CurrentTable.h ) );

			drawTable_MOBILE();

		GUILayout.EndArea();
	}

	/// <summary>
	/// Lays each row out as a vertical block instead of a grid: the first cell is a full-width
	/// heading, then each other column shows its gray header label indented 20 px and its value
	/// indented 60 px, with 30 px above every block.
	/// </summary>
	public void drawTable_MOBILE () {
		Rect rect = new Rect();
		float cx = 0;
		GUIContent content = new GUIContent();

		// master header

		CurrentTable.h = 0;
		// The shared header style is changed to left-aligned and gray here and put back to white
		// and centered afterwards, since the desktop layout uses the same style object.
		CurrentTable.GUI_TABLE_Th.alignment = TextAnchor.MiddleLeft;

		rect.x = cx;
		rect.y = CurrentTable.h;
		rect.width = CurrentTable.w;

		content.text = CurrentTable.Title.TransMsg;
		CurrentTable.RowH = CurrentTable.GUI_TABLE_title.CalcHeight( content, rect.width ) + 40;

		rect.height = CurrentTable.RowH;
		GUI.Label( rect, CurrentTable.Title.TransMsg, CurrentTable.GUI_TABLE_title );

		CurrentTable.h += CurrentTable.RowH;
		CurrentTable.RowH = 0;

		for (int row = 0; row < CurrentTable.tr.Count; row++) {
			CurrentTable.h += 30;

			// primera columna, se ve todo de un jalon, en plan header
			rect.x = 0;
			rect.y = CurrentTable.h;
			rect.width = CurrentTable.w;

			// Each row is read with th.Count columns, so every row needs at least as many cells as
			// there are headers.
			content.text = CurrentTable.tr[row] [0].TransMsg;
			CurrentTable.RowH = CurrentTable.GUI_TABLE_Th.CalcHeight( content, rect.width ) + 20;

			rect.height = CurrentTable.RowH;
			GUI.Label( rect, content.text, CurrentTable.GUI_TABLE_Th );

			CurrentTable.h += CurrentTable.RowH;
			CurrentTable.GUI_TABLE_Th.normal.textColor = Color.gray;

			// el resto, las pintamos con un indent
			for (int col = 1; col < CurrentTable.th.Count; col++) {

				// el primero va a ser el header
				rect.x = cx + 20;
				rect.y = CurrentTable.h;
				rect.width = CurrentTable.w - 20;

				content.text = CurrentTable.th[col].TransMsg;
				CurrentTable.RowH = CurrentTable.GUI_TABLE_Th.CalcHeight( content, rect.width );

				rect.height = CurrentTable.RowH;
				GUI.Label( rect, content.text, CurrentTable.GUI_TABLE_Th );

				CurrentTable.h += CurrentTable.RowH;

				// el resto, a pelo
				rect.x = cx + 60;
				rect.y = CurrentTable.h;
				rect.width = CurrentTable.w - 60;

				content.text = CurrentTable.tr[row] [col].TransMsg;
				CurrentTable.RowH = CurrentTable.GUI_TABLE_Tr.CalcHeight( content, rect.width );

				rect.height = CurrentTable.RowH;
				GUI.Label( rect, content.text, CurrentTable.GUI_TABLE_Tr );

				CurrentTable.h += CurrentTable.RowH;
			}

			CurrentTable.GUI_TABLE_Th.normal.textColor = Color.white;
		}

		CurrentTable.GUI_TABLE_Th.alignment = TextAnchor.MiddleCenter;
	}


	/// <summary>
	/// Rebuilds CurrentTable.h from zero while drawing: the title gets its text height plus 40 px,
	/// the header row takes the tallest header plus 40 px, and each body row takes the tallest cell
	/// plus 20 px. Cell widths are w times the cols fraction for that column.
	/// </summary>
	public void drawTable ( bool editable, SystemLanguage Lang ) {
		Rect rect = new Rect();
		float cx = 0;
		GUIContent content = new GUIContent();

		CurrentTable.h = 0;

		// master header
		if( editable ) {
			GUI_TRANSEDITOR geditor = GUI_CONTROLLER_Script.GUI_TRANSEDITOR_Script;

			rect.x = cx;
			rect.y = CurrentTable.h;
			rect.width = CurrentTable.w;

			content.text = CurrentTable.Title.TransMsg;
			// In the editor the title is measured and drawn through the translation editor's text
			// area, with 20 px more spacing below it than in the viewer.
			CurrentTable.RowH = geditor.TextArea_CalcHeight( CurrentTable.Title, CurrentTable.GUI_TABLE_title_EDITABLE, CurrentTable.w ) + 40;

			rect.height = CurrentTable.RowH;
			geditor.TextArea( rect, CurrentTable.Title, CurrentTable.GUI_TABLE_title_EDITABLE );

			CurrentTable.h += CurrentTable.RowH;
			CurrentTable.h += 20;
		}
		else {
			rect.x = cx;
			rect.y = CurrentTable.h;
			rect.width = CurrentTable.w;

			content.text = CurrentTable.Title.TransMsg;
			CurrentTable.RowH = CurrentTable.GUI_TABLE_title.CalcHeight( content, rect.width ) + 40;

			rect.height = CurrentTable.RowH;
			GUI.Label( rect, CurrentTable.Title.TransMsg, CurrentTable.GUI_TABLE_title );

			CurrentTable.h += CurrentTable.RowH;
			CurrentTable.RowH = 0;
		}


		// field header
		if( editable ) {
			GUI_TRANSEDITOR geditor = GUI_CONTROLLER_Script.GUI_TRANSEDITOR_Script;

			if( !DeleteMode ) {
				for (int column = 0; column < CurrentTable.th.Count; column++) {
					
					rect.x = cx;
					rect.y = CurrentTable.h;
					// Column x positions are summed in cx from the earlier widths, so each resize
					// button sits on the right or left edge of its own column.
					rect.width = CurrentTable.w * CurrentTable.cols[column];
					rect.height = CurrentTable.RowH;

					// resize dcha.
					if( column < CurrentTable.th.Count-1 ) {
						if( GUI.Button( new Rect(rect.x+rect.width-40, rect.y, 40, 40), "gui_openingrect" ) ) {
							// The right-edge button multiplies the next column by 1.02 and this
							// one by 0.98; the last column has no right button and the first has
							// no left one.
							CurrentTable.ResizeColumn( column + 1, 1.02f );
							CurrentTable.ResizeColumn( column, 0.98f );
						}
					}

					// resize izda.
					if( column > 0 ) {
						if( GUI.Button( new Rect(rect.x+5, rect.y, 40, 40), "gui_closingrect" ) ) {
							CurrentTable.ResizeColumn( column, 0.98f );
							CurrentTable.ResizeColumn( column - 1, 1.02f );
						}
					}

					cx += rect.width;
				}

				// add column
				if( GUI.Button( new Rect(CurrentTable.w-32, CurrentTable.h, 32, 32), GUI_CONTROLLER_Script.GG.gui_plus ) ) {
					CurrentTable.AddColumn();
				}
			}

			// delete mode
			if( GUI.Button( new Rect(0, CurrentTable.h, 32, 32), GUI_CONTROLLER_Script.GG.gui_trash ) ) {
				DeleteMode = !DeleteMode;
			}

			// Space for the 40 px control row is reserved before the header text areas are
			// measured and placed below it.
			CurrentTable.h += 40;

			CurrentTable.RowH = 0;
			cx = 0;

			for (int column = 0; column < CurrentTable.th.Count; column++) {
				content.text = CurrentTable.th[column].TransMsg;
				// The header row is measured in a first pass and drawn in a second, so every
				// header cell gets the same height.
				CurrentTable.RowH = Mathf.Max(CurrentTable.RowH, geditor.TextArea_CalcHeight( CurrentTable.th[column], CurrentTable.GUI_TABLE_Th_EDITABLE, CurrentTable.w * CurrentTable.cols[column] ) + 40);
			}

			for (int column = 0; column < CurrentTable.th.Count; column++) {
				rect.x = cx;
				rect.y = CurrentTable.h;
				rect.width = CurrentTable.w * CurrentTable.cols[column];
				rect.height = CurrentTable.RowH;

				// Columns after the first lose the top 20 px of their cell to the delete and move
				// buttons; the first column keeps no header text area at all while in delete mode.
				if( DeleteMode && column > 0 ) {
					// delete column
					if(GUI.Button(new Rect(rect.x+rect.width/2 -25, rect.y, 20, 20), GUI_CONTROLLER_Script.GG.gui_trash)) {
						CurrentTable.DeleteColumn( column );
					}

					// move column
					if(GUI.Button(new Rect(rect.x+rect.width/2 +5, rect.y, 20, 20), GUI_CONTROLLER_Script.GG.gui_uppcurvedarrow)) {
						CurrentTable.SwapColumns( column );
					}

					rect.y += 20;
					rect.height -= 20;
				}

				if( !DeleteMode || column > 0 ) {
					geditor.TextArea( rect, CurrentTable.th[column], CurrentTable.GUI_TABLE_Th_EDITABLE );
				}

				cx += rect.width;
			}

			CurrentTable.h += CurrentTable.RowH;
			cx = 0;
		}
		else {
			for (int column = 0; column < CurrentTable.th.Count; column++) {
				content.text = CurrentTable.th[column].TransMsg;
				CurrentTable.RowH = Mathf.Max(CurrentTable.RowH, CurrentTable.GUI_TABLE_Th.CalcHeight( content, CurrentTable.w * CurrentTable.cols[column] ) + 40);
			}

			for (int column = 0; column < CurrentTable.th.Count; column++) {
				
				// el primero va a ser el header
				rect.x = cx;
				rect.y = CurrentTable.h;
				rect.width = CurrentTable.w * CurrentTable.cols[column];

				rect.height = CurrentTable.RowH;
				GUI.Label( rect, CurrentTable.th[column].TransMsg, CurrentTable.GUI_TABLE_Th );

				cx += rect.width;
			}

			CurrentTable.h += CurrentTable.RowH;
			cx = 0;
		}


		// rows
		if( editable ) {
			GUI_TRANSEDITOR geditor = GUI_CONTROLLER_Script.GUI_TRANSEDITOR_Script;

			for (int row = 0; row < CurrentTable.tr.Count; row++) {
				for (int column = 0; column < CurrentTable.tr[row].Count; column++) {

					content.text = CurrentTable.tr[row] [column].TransMsg;
					if(column == 0)
						CurrentTable.RowH = Mathf.Max(CurrentTable.RowH, geditor.TextArea_CalcHeight( CurrentTable.tr[row] [column], CurrentTable.GUI_TABLE_Th_EDITABLE, CurrentTable.w * CurrentTable.cols[column] ) + 20);
					else
						CurrentTable.RowH = Mathf.Max(CurrentTable.RowH, geditor.TextArea_CalcHeight( CurrentTable.tr[row] [column], CurrentTable.GUI_TABLE_Tr_EDITABLE, CurrentTable.w * CurrentTable.cols[column] ) + 20);
				}
				for (int column = 0; column < CurrentTable.tr[row].Count; column++) {
					rect.x = cx;
					rect.y = CurrentTable.h;
					rect.width = CurrentTable.w * CurrentTable.cols[column];
					rect.height = CurrentTable.RowH;

					// first column is for headers
					if(column == 0) {

						// delete/move row
						if( DeleteMode ) {
							if(GUI.Button(new Rect(rect.x, rect.y, 20, 20), GUI_CONTROLLER_Script.GG.gui_trash)) {
								CurrentTable.DeleteRow( row );
							}
							if(GUI.Button(new Rect(rect.x, rect.y+20, 20, 20), GUI_CONTROLLER_Script.GG.gui_uppcurvedarrow)) {
								CurrentTable.SwapRows( row );
							}
		
							// In delete mode the first cell is shifted 20 px right and made 20 px
							// narrower, and cx is raised by the same 20 px, so the next column
							// still starts at the usual x (20 + width - 20 = width).
							cx += 20;
							rect.x += 20;
							rect.width -= 20;
						}

						geditor.TextArea( rect, CurrentTable.tr[row] [column], CurrentTable.GUI_TABLE_Th_EDITABLE );
					}
					else { 
						geditor.TextArea( rect, CurrentTable.tr[row] [column], CurrentTable.GUI_TABLE_Tr_EDITABLE );
					}

					cx += rect.width;
				}
				CurrentTable.h += CurrentTable.RowH;
				cx = 0;
			}

			// Adds 10 px before the add-row button and 40 px after it, so the scroll content also
			// covers that button.
			CurrentTable.h += 10;

			// add row button
			if( !DeleteMode ) {
				if( GUI.Button( new Rect(0, CurrentTable.h, 32, 32), GUI_CONTROLLER_Script.GG.gui_plus ) ) {
					CurrentTable.AddRow();
				}
			}

			CurrentTable.h += 40;
		}
		else {
			for (int row = 0; row < CurrentTable.tr.Count; row++) {

				// el resto, al uniso...
				for (int column = 0; column < CurrentTable.tr[row].Count; column++) {

					content.text = CurrentTable.tr[row] [column].TransMsg;
					// The first column is measured with the header style and the rest with the
					// body style, matching the styles they are drawn with below.
					if(column == 0) CurrentTable.RowH = Mathf.Max(CurrentTable.RowH, CurrentTable.GUI_TABLE_Th.CalcHeight( content, CurrentTable.w * CurrentTable.cols[column] ) + 20);
					else CurrentTable.RowH = Mathf.Max(CurrentTable.RowH, CurrentTable.GUI_TABLE_Tr.CalcHeight( content, CurrentTable.w * CurrentTable.cols[column] ) + 20);


				}
				for (int column = 0; column < CurrentTable.tr[row].Count; column++) {
					
					// el primero va a ser el header
					rect.x = cx;
					rect.y = CurrentTable.h;
					rect.width = CurrentTable.w * CurrentTable.cols[column];
					rect.height = CurrentTable.RowH;

					if(column == 0) {
						GUI.Label( rect, CurrentTable.tr[row] [column].TransMsg, CurrentTable.GUI_TABLE_Th );
					}
					else {
						GUI.Label( rect, CurrentTable.tr[row] [column].TransMsg, CurrentTable.GUI_TABLE_Tr );
					}

					cx += rect.width;
				}
				CurrentTable.h += CurrentTable.RowH;
				cx = 0;
			}
		}
	}

	internal static string Ⴀ(string text, int key1, int key2) {
		// The XOR of the two keys picks the branch: 86 returns the Md5Sum of the text, while 88
		// and every other value return the text with surrounding whitespace trimmed.
		switch (key2 ^ key1) {
		case 86:
			return ALL.ENC_lib.Md5Sum(text);
		case 88:
		default:
			return text.Trim();
		}
	}

	internal static void Ⴅ(ALL.TASK_lib.TASK_ITEM TI, ALL.ENLACER_lib.ATLAS_Instruction instruction, int key1, int key2) {
		// Forwards the task item and instruction to ComunicateWithSever.
		ALL.ENLACER_lib.ComunicateWithSever(TI, instruction);
	}

	internal static int Ⴐ(Array values, int key1, int key2) {
		// Returns the element count of the array.
		return values.Length;
	}

	internal static ALL.TASK_lib.MultiTASK Ⴗ(string ID, int key1, int key2) {
		// Returns the MultiTASK that Find_MultiTASK finds for this ID.
		return ALL.TASK_lib.Find_MultiTASK(ID);
	}

	// identificador md5 de un texto (FlashMsg.md5_id)
	public static string DoMD5( string text ) {
		// Same result as the 86 branch of Ⴀ, but with no key check.
		return ALL.ENC_lib.Md5Sum( text );
	}
}
