using System;
using System.Collections;
using System.Collections.Generic;
using ALL;
using static ALL.TASK_lib;
using UnityEngine;
using static ALL.FOLDERS_lib;
using static ALL.ENLACER_lib;
using System.Text;
using System.Xml;
using static ALL.PAGES_lib;
using static ALL.GUI_lib;

public partial class FOLDERS_Script : MonoBehaviour 
{
	public BOOK_Item BookBeingOpen = null;
	public MultiTASK ShortCuts_MT = null;

	private LABELS_Script.Ⴃ rd;

	#region :: MONOBEHAVIOUR ::

	public void Awake () 
	{
		rd.Ⴀ 		= Camera.main.GetComponent<AccionActual>();
		rd.Ⴈ 		= Camera.main.GetComponent<MouseOrbit>();
		rd.Ⴐ 		= Camera.main.GetComponent<STATER_Script>();
		rd.xd 		= GameObject.Find("_MAIN_CONTROLER_").GetComponent<Deserializador_Script>();
		rd.ႨႤ 		= GameObject.Find("_MAIN_CONTROLER_").GetComponent<LOADER_Script>();
		rd.Ⴅ 		= Camera.main.GetComponent<TEST_Script>();
		rd.Ⴓ 		= Camera.main.GetComponent<ControlZoom>();
		rd.Ⴄ 		= Camera.main.GetComponent<PosicionDelPlano>();
		rd.Ⴗ 		= GameObject.Find("HOME_CONTROLLER").GetComponent<HOME_Script>();
		rd.Ⴍ 		= GameObject.Find("_MAIN_CONTROLER_").GetComponent<HISTOLOGYS_Script>();
		rd.Ⴜ 		= GameObject.Find("_MAIN_CONTROLER_").GetComponent<ESTRUCTURES_Script>();
		rd.ႨႠ 		= GameObject.Find("_MAIN_CONTROLER_").GetComponent<MESHES_Script>();
		rd.ႨႨ 		= GameObject.Find("_MAIN_CONTROLER_").GetComponent<LABELS_Script>();
		rd.ႨႰ 		= GameObject.Find("_MAIN_CONTROLER_").GetComponent<TRANSLATIONS_Script>();
		rd.ႨႣ 		= GameObject.Find("GUI_CONTROL_PAGES").GetComponent<PAGES_Script>();
		rd.ႨႥ 		= Camera.main.GetComponent<ViewMODE_Script>();
		rd.ႨႳ 		= GameObject.Find("_MAIN_CONTROLER_").GetComponent<GUI_CONTROLLER>();
	}


	#endregion

	#region :: LOAD_FOLDERS_MAIN ::

	public IEnumerator LOAD_PAGS ( )
	{
		yield return new WaitForEndOfFrame();
	}


	public IEnumerator Load_FOLDER_In_selectedFOLDER_CORR ( MultiTASK MT , LoadFolderMode LFM , LoadFolderDestiny LFD , ATLAS_FolderOfPags AS )
	{
		rd.ႨႳ.GUI_BOOK_Script.BP_ShowOpenButt = false;

		Debug.Log("------> **WELCOME** LOADING "+AS.name.TransMsg+" <--------");


		yield return new WaitForEndOfFrame();

		if ( LFD == LoadFolderDestiny.SelectedFolder ) GV.STAGEs.main.FOLDERs.selectedFOLDER = AS;
		if ( LFD == LoadFolderDestiny.SelecteShortCutsFolder ) GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER = AS;

		if ( LFD == LoadFolderDestiny.SelectedFolder ) GV.STAGEs.main.FOLDERs.Current_Scheme_ID = AS.ID();



		rd.ႨႳ.GUI_BOOK_Script.ResetAtlasView();
		Translate_folderNAMES(AS);

		

		AS.Refresh_ChildFolders_LogoTxTs( rd.ႨႳ.GUI_BOOK_Script.GUI_FOLDERthumbs );
		GV.PAGs.selectedPAG.Check_IsInSelectedFolder(AS);
		AS.CountFolders();
		AS.CountPags();

		AS.prepared = rd.ႨႳ.GUI_BOOK_Script.CheckIfFolderHasBeenPreparedBefore(AS);

		if ( LFD ==  LoadFolderDestiny.SelectedFolder )
		{
			rd.ႨႳ.GUI_ATLAS_Script.SHOW_selectedFOLDER = true;
			rd.ႨႳ.GUI_ATLAS_Script.SHOW_MAINMENU = false;
		}

		
		rd.ႨႳ.GUI_BAR_Script.Set_ExtensionInterface(rd.ႨႳ.GUI_EXTENSION_Script.IF_EXT_BOOK);
		rd.ႨႳ.GUI_BAR_Script.ENFATIZE_ISOLATED(rd.ႨႳ.GUI_BAR_Script.UIBar.Find_UIBUtt_byID("BOOK_BAR_BACK_BUTT"));

		rd.ႨႳ.GUI_BAR_Script.CheckVisibilities();
		rd.ႨႳ.GUI_BOOK_Script.DH_Book.ScrollV2 = Vector2.zero;

		if ( LFM ==  LoadFolderMode.Download_VF_ForSavingPag ) 
		{
			rd.ႨႳ.SetCurrentStep( GUIStep.WaitingForSchemeSchemeLOADED);
			
		}else
		{
			rd.ႨႳ.SetCurrentStep( GUIStep.WaitingForSchemeLoad);
		}

		Debug.Log("1");

		if ( LFM ==  LoadFolderMode.Download_VF_PAGS ) 
		{
			Debug.Log("2");

			Debug.Log("DESCARGANDO PAGS DE: "+AS.name.TransMsg );
			Descargar_Pags_From_Folder ( AS , MT);

			while ( MT.percent < 1)
			{
				yield return new WaitForEndOfFrame();
			}
		}

		Debug.Log("3");
		if ( LFD ==  LoadFolderDestiny.SelectedFolder )
		{
			if ( rd.ႨႷ == 0 ) 
			{
				rd.ႨႳ.GUI_BOOK_Script.BP_ShowOpenButt = true;
			}
		}
	

		rd.ႨႷ ++;
		yield return new WaitForEndOfFrame();


		

		if ( LFD ==  LoadFolderDestiny.SelecteShortCutsFolder )
		{
			rd.ႨႳ.SetCurrentStep(GUIStep.WaitingForSchemeLoad);
		}
	
	}



	public IEnumerator PrepareBookAfterFolderLoaded ( MultiTASK MT )
	{
		while ( MT.percent < 1 ) yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		StartCoroutine (rd.ႨႳ.GUI_BOOK_Script.PrepareBook(DataPreparation.Preload , 0.1f) );
	}




	public void Comprobar_Schemes_ARRAY ( ATLAS_Pag AP)
	{
		int bar = 0;
		ATLAS_OBJECT B;

		foreach ( ATLAS_OBJECT xx in GV.RESOURCES.Resources_ARRAY.objs)
		{
			B = xx;

			if ( B == null ) break;

			if ( B.type == typeof(ATLAS_FolderOfPags) )
			{

				
				ATLAS_FolderOfPags AF = (ATLAS_FolderOfPags) GV.RESOURCES.Resources_ARRAY.objs[bar];
				
				if ( AF.NULL == false )
				{
					if ( AF.Pags != null || AF.Folders != null ) AF.Comprobar_Folder ( AP , false );
				}

			}


			bar++;
			
		}

		GV.STAGEs.main.FOLDERs.selectedFOLDER.Comprobar_Folder(AP , true);
	}



    public ATLAS_FolderOfPags FindFolderByPath(string path)
    {
        string[] pathARR = path.Split("\\".ToCharArray());

		Debug.Log( pathARR[0] );




        ATLAS_FolderOfPags AF = (ATLAS_FolderOfPags) GV.RESOURCES.Resources_ARRAY.Select_byID ( pathARR[0] );
		
		UTF8Encoding encoding = new UTF8Encoding();
	
        for ( int i=1; i< pathARR.Length; i++)
        {

			ATLAS_FolderOfPags AFront;
			AFront = AF.FindSubFolderByID( PosicionDelPlano.Ⴐ(encoding, GUI_TUTORIAL.Ⴄ(pathARR[i], 32, 31), 33, 86) );

			if ( AFront != null ){
				AF = AFront;
			}else{
				Debug.Log("Error finding folder!!");
				break;
			}

		
        }

		if ( AF == null ) Debug.Log("FOLDER ERROR!!!!!");

        return AF;

    }


	public ATLAS_FolderOfPags FindScheme ( string SchemeID) 
	{
		return (ATLAS_FolderOfPags) GV.RESOURCES.Resources_ARRAY.Select_byID ( SchemeID );
	}


	#endregion

	#region :: LoADERS ::

	public void Load_BOOK( TASK_ITEM TI , LoadFolderMode LFM , BOOK_Item BI , string Recipiente , bool forzarDescarga )
	{
		BookBeingOpen = BI;
		StartCoroutine(Load_BOOK_SUB ( TI , LFM , BI , Recipiente , forzarDescarga));

	}




	public IEnumerator Load_BOOK_SUB( TASK_ITEM TI , LoadFolderMode LFM , BOOK_Item BI , string Recipiente , bool forzarDescarga )
	{
		TASK_ITEM subTI;

		Debug.Log ("SELECTED BOOK: "+BI.ID());

		rd.ႨႳ.SetCurrentStep ( GUIStep.WaitingForSchemeLoad);
		rd.ႨႳ.GUI_BAR_Script.CheckVisibilities();


		if ( BI.root_folder_id == string.Empty )
		{
			SPEED_Counter.Ⴅ(TI , ATLAS_Instruction.CLOUD_GETBOOKROOT , new string[] { BI.ID() } , 699 , 759 );

			while ( TI.ready == false )
			{
				yield return new WaitForEndOfFrame();
			}

			if ( TI.error == false ) BI.root_folder_id = TI.atlas_object.ID();
		}else{
			TI.Set_ITEM_Ready();
		}


		if (BI.root_folder_id != string.Empty ) 
		{
			Debug.Log( GUI_CURSOR.LastClick.Ⴍ(226834103, 1) + BI.root_folder_id );

			subTI = TI.rootTASK.Add_ITEM( new TASK_ITEM( BI.root_folder_id + GUI_CURSOR.Ⴓ(1717595585, 7) + TI.rootTASK.Count , BI.root_folder_id ) );

			Load_FOLDER( subTI , LFM , subTI.ITEM_ID , Recipiente , forzarDescarga );
		}else{
			Debug.LogError("ERROR! ROOT_FOLDER NOT FOUND!" );
			rd.ႨႳ.SetCurrentStep( GUIStep.ListaDegalerias);
			rd.ႨႳ.GUI_BAR_Script.CheckVisibilities();
		}
	}




	public void Load_SearchITEMS ( TASK_ITEM TI , string palabra , string Recipiente , bool forzarDescarga )
	{
		StartCoroutine(Load_SearchITEMS_SUB( TI , palabra , Recipiente , forzarDescarga ));
	}

	public IEnumerator Load_SearchITEMS_SUB ( TASK_ITEM TI , string palabra , string Recipiente , bool forzarDescarga )
	{
		ATLAS_FolderOfPags resultFolder;

		rd.ႨႳ.SetCurrentStep ( GUIStep.WaitingForSchemeLoad );
		rd.ႨႳ.GUI_BAR_Script.CheckVisibilities();

		palabra = GUI_TOOLTIP.Ⴈ(palabra, 287, 324);
		SPEED_Counter.Ⴅ(TI , ATLAS_Instruction.CLOUD_SEARCH , new string[] { palabra } , 91 , 23 );

		while ( TI.ready == false )
		{
			yield return new WaitForEndOfFrame();
		}

		resultFolder = null;
		if ( TI.error == false ) resultFolder = (ATLAS_FolderOfPags) TI.atlas_object;

		rd.ႨႳ.SetCurrentStep ( GUIStep.ListaDegalerias );
		rd.ႨႳ.GUI_BAR_Script.CheckVisibilities();

		if ( resultFolder != null )
		{
			yield return StartCoroutine( Load_FOLDER_In_selectedFOLDER_CORR ( TI.rootTASK , LoadFolderMode.Download_VF_PAGS , LoadFolderDestiny.SelectedFolder , resultFolder ));
		}
	}

	public void Load_FOLDER ( TASK_ITEM TI , LoadFolderMode LFM , string indexedID , string Recipiente  )
	{
		Load_FOLDER( TI , LFM , indexedID , Recipiente , false );
	}

	public void Load_FOLDER ( TASK_ITEM TI , LoadFolderMode LFM , string indexedID , string Recipiente , bool forzarDescarga )
	{
		StartCoroutine(Load_FOLDER_SUBFUNCTION( TI ,  LFM , indexedID , Recipiente , forzarDescarga ) );
	}

	public IEnumerator Load_FOLDER_SUBFUNCTION(  TASK_ITEM TI , LoadFolderMode LFM , string indexedID , string Recipiente , bool forzarDescarga)
	{
		Debug.Log("LOADING FOLDER"+LFM);

		rd.ႨႳ.SetCurrentStep ( GUIStep.WaitingForSchemeLoad );
		rd.ႨႳ.GUI_BAR_Script.CheckVisibilities();

		TI.ITEM_ID = indexedID;

		
		rd.ႨႳ.GUI_ATLAS_Script.WaitingForSchemeSchemeLOADED = true;
		

		
		// LOADING FROM FOLDER
		if ( forzarDescarga == false ) 
		{
			ATLAS_OBJECT myFolder = GV.RESOURCES.Resources_ARRAY.Select_byID ( indexedID );

			if ( myFolder == null )
			{
				DownloadVirtualFolder( TI , indexedID );
			}else{
				Debug.Log("DOWNLOADED FROM INTERNAL RESOURCES:"+indexedID );
				TI.atlas_object = myFolder;
				TI.Set_ITEM_Ready();
			}
		}else{
			DownloadVirtualFolder( TI , indexedID );
		}



		ATLAS_FolderOfPags AF;
		yield return new WaitForEndOfFrame();

		while ( TI.rootTASK.percent < 1f ) // se suspende hasta que se complete la carga
		{
			yield return new WaitForEndOfFrame();
		}
		


		if ( TI.error == false ) // SUCCESFULL DOWNLOAD!!
		{


			AF = (ATLAS_FolderOfPags) TI.atlas_object;
            char separatorChar = '⁝';

			string[] idSAVED = Recipiente.Split(separatorChar);

			Debug.Log("FOLDER:"+AF.ID()+" -> SELECTEDID:"+idSAVED[0] );


            if ( idSAVED[0] == GUI_CURSOR.LastClick.Ⴍ(226833473, 0) || idSAVED[0] == CameraProjecter_Script.Ⴅ(875872870, 0) ) // SAVING SCHEME
			{
				Debug.Log("OPENING SCHEME "+AF.ID());
			
				StartCoroutine( Load_FOLDER_In_selectedFOLDER_CORR ( TI.rootTASK ,LFM , LoadFolderDestiny.SelectedFolder , AF ));

				rd.Ⴗ.New_visited( AF.ID() );

				rd.ႨႳ.GUI_ATLAS_Script.SHOW_selectedFOLDER = true;
				rd.ႨႳ.GUI_ATLAS_Script.SHOW_MAINMENU = false;
					
			}else if ( idSAVED[0] == "SHORTCUTS" ){
				Debug.Log("LOADING SHORTCUTS");
				StartCoroutine( Load_FOLDER_In_selectedFOLDER_CORR ( TI.rootTASK , LFM ,LoadFolderDestiny.SelectedFolder , AF ));
				

			} else if ( idSAVED[0] == "PAG_SHORTCUTS" )
			{
				Debug.Log("SHORTCUTS");
				
				// CARGANDO SHORTCUTS SCHEME

				GV.STAGEs.main.FOLDERs.ShortCuts_SCHEME = AF;
				
				GV.STAGEs.main.FOLDERs.ShorCuts_Listos = true;				
				rd.ႨႳ.GUI_SHORTCUTS_Script.CountITEMS();



				rd.ႨႳ.GUI_BAR_Script.CheckVisibilities();

			}else
			{
				Debug.LogError( CameraProjecter_Script.Ⴅ(875873982, 5) + AF.ID() );
			}
			
		}else{ // ERROR DOWNLOADING
			Debug.LogError ("ERROR CANNOT FIND ATLAS FOLDER OR PAG "+ indexedID );

			if ( rd.ႨႳ.GUI_ATLAS_Script.SchemeViewer_EditMode == false ) rd.ႨႳ.GUI_ADDS_Script.Intersticial_Random(1);
			
			if ( rd.ႨႳ.GetCurrentStep() ==  GUIStep.WaitingForSchemeSchemeLOADED ) rd.ႨႳ.SetCurrentStep ( GUIStep.WaitingForSchemeLoad);
			if ( rd.ႨႳ.GetCurrentStep() ==  GUIStep.WaitingForPagScheme ) rd.ႨႳ.SetCurrentStep ( GUIStep.WaitingForSchemeLoad);
			

			rd.ႨႳ.SetCurrentStep ( GUIStep.WaitingForSchemeLoad );

			rd.ႨႳ.GUI_ATLAS_Script.WaitingForSchemeSchemeLOADED = false;
		}


	}
	#endregion


	#region :: SHORTCUTS ::

	public IEnumerator Load_ShortCuts_SCHEME_FOLDER ( string Folder_Name , bool DownloadPages  )
	{
		ShortCuts_MT = (new MultiTASK("LOADING SHORTCUTS PAG: '"+Folder_Name+"' ID: "+UnityEngine.Random.value , 1 ) ).Translate(false);

        TASK_ITEM TI = ShortCuts_MT.Add_ITEM(new TASK_ITEM("LOADING_FROM_SCHEME_FOLDER"));

		ShortCuts_MT.Set_ITEM_Ready(TI);

		if ( GV.STAGEs.main.FOLDERs.ShorCuts_Listos == false )
		{
			Debug.Log( AbstractObject.Ⴀ(440420815, 0) );

			TI = ShortCuts_MT.Add_ITEM(new TASK_ITEM( WELCOME_Script.Ⴄ(597902056, 6) , MouseOrbit.Ⴗ(1197316183, 4) ));

			DownloadVirtualFolder( TI , PayPalExpressCheckOut.Ⴅ(155857937, 8));

			while ( ShortCuts_MT.percent < 1 ) 	yield return new WaitForEndOfFrame();


			GV.STAGEs.main.FOLDERs.ShortCuts_SCHEME = (ATLAS_FolderOfPags) TI.atlas_object;

			GV.STAGEs.main.FOLDERs.ShorCuts_Listos = true;

			rd.ႨႳ.GUI_SHORTCUTS_Script.CountITEMS();
			rd.ႨႳ.GUI_BAR_Script.CheckVisibilities();

			while ( ShortCuts_MT.percent < 1 ) 	yield return new WaitForEndOfFrame();
		}



		String[] complete_folder_id = Folder_Name.Split(GUI_MODALWINDOW.Ⴃ(AbstractObject.Ⴓ(153644464, 0), 0, 775, 802));


		GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER = new ATLAS_FolderOfPags ( string.Empty , false );
		GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags = new ATLAS_Pag[0];
		GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER_ITEMSCOUNT = 0;


		if ( Folder_Name != string.Empty )
		{
			GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER = GV.STAGEs.main.FOLDERs.ShortCuts_SCHEME;

			ATLAS_FolderOfPags TargetFolder = GV.STAGEs.main.FOLDERs.ShortCuts_SCHEME;

			int contFolderID = 0;
			foreach ( string SUB_FolderID in complete_folder_id )
			{
	            if ( TargetFolder != null )
	            {
	                Debug.Log("------- > FOLDER: "+SUB_FolderID+" -> "+TargetFolder.name+AbstractObject.Ⴓ(153643491, 0)+TargetFolder.ID()+" DOWN:"+TargetFolder.InternalFoldersDownloaded );
	                TargetFolder = Select_Folder_From_Folder_By_NAME ( TargetFolder , SUB_FolderID );	

					if ( TargetFolder != null )
					{
		                Debug.Log("------- > Found: "+TargetFolder.name+AbstractObject.Ⴓ(153643495, 4)+TargetFolder.ID()+" DOWN:"+TargetFolder.InternalFoldersDownloaded);

			            if (TargetFolder.InternalFoldersDownloaded == false) 
						{
							TASK_ITEM subTI2 = ShortCuts_MT.Add_ITEM( new TASK_ITEM ( "DOWNLOADING FOLDER:"+ShortCuts_MT.Count ) );

							Debug.LogWarning(Time.frameCount+" SUBFOLDER COUNT "+contFolderID+" ->"+TargetFolder.ID()+" DOWNLOADED: "+TargetFolder.InternalFoldersDownloaded );

							DownloadVirtualFolder( subTI2 , TargetFolder.ID() );

							while ( subTI2.ready == false ) yield return new WaitForEndOfFrame();

							Debug.LogWarning( Time.frameCount + WELCOME_Script.Ⴄ(597902071, 1) + TargetFolder.ID() );
						}
					}
	            }


				contFolderID ++;

			}


			GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER = TargetFolder;



			if ( DownloadPages ==  true )
			{
				Debug.Log("DOUNLOADING SHORTCUTS2");
				CheckShortcutsOrDownload ( ShortCuts_MT );
			}
		}

		yield return new WaitForEndOfFrame();



		rd.ႨႳ.GUI_SHORTCUTS_Script.CountITEMS();



		rd.ႨႳ.GUI_BAR_Script.CheckVisibilities();

	}




	public void CheckShortcutsOrDownload ( MultiTASK MT ) 
	{
	    StartCoroutine(CheckShortcutsOrDownload_SUB(MT));
	}

	private IEnumerator CheckShortcutsOrDownload_SUB ( MultiTASK MT ) 
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		TASK_ITEM TI = MT.Add_ITEM ( new TASK_ITEM("CHARGING") ).Set_ITEM_Ready();
		

		if ( GV.STAGEs.main.FOLDERs.ShortCuts_SCHEME_FOLDER_ID != string.Empty ) 
		if ( GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER != null )
		if ( GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags != null )
		{

			Debug.Log(GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.name.FullMsg+" - "+GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags );

			Descargar_Pags_From_Folder ( GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER , MT);

		}

		while ( MT.percent < 1 ) yield return new WaitForEndOfFrame();
		
		if ( GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER != null )
		if ( GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags != null )
		{
			// cambiar iconos por textos
			int cont= 0;
			for ( cont = 0 ; cont < GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags.Length ; cont ++ )
			{
				if ( GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags[cont] != null )
				rd.ႨႣ.Translate_contenedores_of_pag ( GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Pags[cont] );
				
			}
			
			if ( GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Folders != null )
			{
				cont = 0;
				foreach ( ATLAS_FolderOfPags AF2 in GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Folders )
				{
					GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Refresh_ChildFolders_LogoTxTs( rd.ႨႳ.GUI_BOOK_Script.GUI_FOLDERthumbs );
					Translate_folderNAMES( GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER );

					cont ++;
				}
			}
		}
	}

	public ATLAS_FolderOfPags Select_Folder_From_Folder_By_NAME ( ATLAS_FolderOfPags RootFolder , string Folder_Name )
	{

		foreach (ATLAS_FolderOfPags AF in RootFolder.Folders)
		{

			if ( AF == null ) break;

			if ( AF.name.FullMsg == string.Empty ) break;

			if ( AF.name.FullMsg == Folder_Name ) 
			return AF;
			
		}

		return null;
	}







	#region :: SELECTING FOLDER ::


	public void SelectingFolder ( ATLAS_FolderOfPags Folder )
	{
		StartCoroutine(SelectingFolder_SUBFUNCTION(Folder));
	}





	public void DownloadVirtualFolder( TASK_ITEM TI , string id )
	{
		ShaderLibrary.Ⴈ( TI , ATLAS_Instruction.CLOUD_GETMAINMENU_XML , new string[] { id } , id , new string[] { CameraProjecter_Script.Ⴅ(875872269, 2) , id } , 224 , 197 );
	}




	public IEnumerator SelectingFolder_SUBFUNCTION ( ATLAS_FolderOfPags Folder )
	{
		MultiTASK MT;

		TASK_ITEM TI;

		
		GUIStep LastGUIStep;

		MT = (new MultiTASK("LOADING FOLDER: '"+Folder.ID()+"' ID: "+UnityEngine.Random.value , 1 ) ).Translate(false);





		TI = MT.Add_ITEM(new TASK_ITEM(OrientarPlano.Ⴃ(773426419, 2)));


		TI.Set_ITEM_Ready();

		LastGUIStep = rd.ႨႳ.GetCurrentStep();
		rd.ႨႳ.SetCurrentStep( GUIStep.WaitingForSchemeLoad);

		
		if ( Folder.InternalFoldersDownloaded == false ) // some internal information its missed

		{


			TASK_ITEM TI2 = MT.Add_ITEM( new TASK_ITEM( Folder.ID() ) );
			DownloadVirtualFolder( TI2 , Folder.ID() );

			while ( MT.percent < 1 ) 
			{
				yield return new WaitForEndOfFrame();
			}

			if ( TI2.error == false )
			{
				TI2.Set_ITEM_Ready();

				

				if ( rd.ႨႳ.GetCurrentStep() == GUIStep.WaitingForSchemeSchemeLOADED)
				{
					yield return StartCoroutine ( Load_FOLDER_In_selectedFOLDER_CORR( MT ,LoadFolderMode.Download_VF , LoadFolderDestiny.SelectedFolder , Folder )) ;

				}else
				{
					yield return StartCoroutine ( Load_FOLDER_In_selectedFOLDER_CORR( MT ,LoadFolderMode.Download_VF_PAGS , LoadFolderDestiny.SelectedFolder , Folder )) ;
				}

				while ( MT.percent < 1 ) 
				{
					yield return new WaitForEndOfFrame();
				}

				ComprobarIconos_From_Folder ( GV.STAGEs.main.FOLDERs.selectedFOLDER , MT );
			}
		
		}else
		{
			if ( Folder.InternalPagsDownloaded == false )
			{
				Descargar_Pags_From_Folder ( Folder , MT );

				while ( MT.percent < 1 ) 
				{
					yield return new WaitForEndOfFrame();
				}

				ComprobarIconos_From_Folder ( GV.STAGEs.main.FOLDERs.selectedFOLDER , MT );
			}

			GV.STAGEs.main.FOLDERs.selectedFOLDER = Folder;
			GV.STAGEs.main.FOLDERs.selectedFOLDER.Refresh_ChildFolders_LogoTxTs( rd.ႨႳ.GUI_BOOK_Script.GUI_FOLDERthumbs );
			GV.PAGs.selectedPAG.Check_IsInSelectedFolder( GV.STAGEs.main.FOLDERs.selectedFOLDER );
			Translate_folderNAMES( GV.STAGEs.main.FOLDERs.selectedFOLDER );

			Folder.CountFolders();
			Folder.CountPags();
		}


		rd.ႨႳ.GUI_BOOK_Script.DH_Book.ScrollV2 = Vector2.zero;

		rd.ႨႳ.SetCurrentStep( LastGUIStep );
		
	}


	#endregion

	public void ComprobarIconos_From_Folder ( ATLAS_FolderOfPags Folder , MultiTASK MT)
	{
		foreach ( ATLAS_Pag AP in Folder.Pags )
		{
			rd.ႨႣ.ComprobarIconos_DePagina ( AP );
		}
	}



	public void Descargar_Pags_From_Folder ( ATLAS_FolderOfPags Folder , MultiTASK MT)
	{
		if ( Folder.name.FullMsg == string.Empty && rd.ႨႳ.GUI_BAR_Script.Get_ExtensionIF() == rd.ႨႳ.GUI_EXTENSION_Script.IF_EXT_PUZZLE )
		{
			Debug.LogWarning("FOLDER SIN NOMBRE!!"); // Esto no debería pasar!!
		}
		else
		{

			foreach ( ATLAS_Pag AP in Folder.Pags )
			{
				
				if ( AP == null ) continue;

				if ( AP.NULL ) continue;

				// IMPORTANTE LA DESCARGA DE LA MINIATURA WEB!!!!
				if ( AP.preview_IMG == null )
				{

					TASK_ITEM TI = MT.Add_ITEM ( new TASK_ITEM ("IE_GUI"+AP.ID()+"_PAG_"+MT.Count ,AP.ID()));

                    string ent = AP.DataHash;
                    if ( ent == string.Empty )
                    {
                        ent = GUI_TABLEVIEWER.Ⴀ(AP.ID(), 657, 711);
                    }

					string[] MandatoryCondition = new string[] { CameraProjecter_Script.Ⴅ(875872271, 0) , Folder.ID() };

					ResourceInf CE = new ResourceInf ( AP.ID() ,  ent , false , SourceServer.ATLAS );

					GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR ( TI , CE , MandatoryCondition ,  ATLAS_Instruction.CLOUD_GETJPG );

				}
			}
			
		}

		Folder.InternalPagsDownloaded = true;
    }

    public void Translate_folderNAMES ( ATLAS_FolderOfPags SelectedAF )
    {

        string IDRANDOM = "Translate_folderNAMES"+UnityEngine.Random.value;

        MultiTASK MT = (new MultiTASK(IDRANDOM, 1)).Translate(false);

        foreach (ATLAS_FolderOfPags AF in SelectedAF.Folders)
        {
			if ( AF == null ) break;

			if ( AF.NULL ) break;

            TASK_ITEM TI = MT.Add_ITEM(new TASK_ITEM(OrientarPlano.Ⴃ(773426417, 0)));
            ViewMODE_Script.Ⴄ(TI, ref AF.name.TransMsg, new string[] { WELCOME_Script.Ⴄ(597901397, 3) , AF.ID() }, 83, 66);
        }
		
    }

    #endregion







    #region :: EDITOR MODE :: 

		public IEnumerator Solicitar_Crear_Folder ( ATLAS_FolderOfPags parent)
		{
			string Script;
			string title;
			string IDRANDOM;

			rd.ႨႳ.GUI_ATLAS_Script.WaitingForSchemeSchemeSAVED = true;
			rd.ႨႳ.SetCurrentStep ( GUIStep.WaitingForSchemeSchemeSAVED );


			Script = GUI_LOGIN.Ⴃ(parent.ID(), AbstractObject.Ⴓ(153643477, 7), string.Empty, 768, 804);

			Debug.LogWarning(Script);

			title = GV.TRANS.ATArr[183].val;

			

			IDRANDOM = "Update_name_script"+GV.TASKS.MultiTASKS_index;

			MultiTASK MT = (new MultiTASK(IDRANDOM, 1)).Translate(false);

			TASK_ITEM TI;


			TI = MT.Add_ITEM(new TASK_ITEM("ASKING FOR NEW FOLDER ID->CLOUD"));

			Debug.Log("CLOUD UPDATE NAME FOLDER INITTED!" );

			
			SPEED_Counter.Ⴅ(TI ,  ATLAS_Instruction.CLOUD_ADDFOLDERBACK , new string[] { Script , title } ,  367  , 291  );

			
			while ( MT.percent < 1 ) 	yield return new WaitForEndOfFrame();


			if ( TI.error == false ) // FOLDER ADDED SUCCESFULY!
			{
				
				ATLAS_FolderOfPags NewFolder = new ATLAS_FolderOfPags ( TI.resource_id , true );
				NewFolder.NULL = false;

				NewFolder.name.FullMsg = title;
				NewFolder.FolderLogo = 0;
				NewFolder.FolderLogoTxT = rd.ႨႳ.GUI_BOOK_Script.GUI_FOLDERthumbs.GetThumbTexture ( NewFolder.FolderLogo );
				
				NewFolder.parentFolder = parent;

				
				NewFolder.Pags = new ATLAS_Pag[100];
				NewFolder.Folders = new ATLAS_FolderOfPags[20];

				GV.STAGEs.main.FOLDERs.selectedFOLDER.Anadir_FOLDER ( NewFolder );

				GV.RESOURCES.Anadir_O_Actualizar_ITEM ( NewFolder , typeof(ATLAS_FolderOfPags)  );


				Translate_folderNAMES(GV.STAGEs.main.FOLDERs.selectedFOLDER);
			}else
			{
				Debug.Log("CLOUD UPDATE NAME FOLDER ERROR!!!" );
			}


			rd.ႨႳ.GUI_ATLAS_Script.WaitingForSchemeSchemeSAVED = false;
			rd.ႨႳ.SetCurrentStep( GUIStep.WaitingForSchemeLoad );
			
		}


		public IEnumerator Solicitar_Update_Folder ( ATLAS_FolderOfPags folder)
		{
			string title;
			string Logo;
			string Publica;
			string MAKELIST;
			string IDRANDOM;

			rd.ႨႳ.SetCurrentStep ( GUIStep.WaitingForSchemeSchemeSAVED );


			title = folder.name.FullMsg;
			Logo = folder.FolderLogo.ToString();
			Publica = folder.publica.ToString();
			MAKELIST = folder.param_makelist();

			Debug.Log("FOLDER UPDATE: "+folder.ID() );

			IDRANDOM = "Update_folder"+GV.TASKS.MultiTASKS_index;

			MultiTASK MT = (new MultiTASK(IDRANDOM, 1)).Translate(false);

			TASK_ITEM TI;

			TI = MT.Add_ITEM( new TASK_ITEM ("ASKING FOR NEW FOLDER ID->CLOUD") );

			Debug.Log("CLOUD UPDATE FOLDER NAME INITTED!" );

			
			SPEED_Counter.Ⴅ(TI ,  ATLAS_Instruction.CLOUD_EDITFOLDER , new string[] { folder.ID() , title , Logo , Publica , MAKELIST } ,  881  , 829);


			while ( MT.percent < 1 ) 	yield return new WaitForEndOfFrame();


			if ( TI.error == false )
			{
				
				Debug.Log("CLOUD FOLDER SAVED!!!" );

				GV.RESOURCES.Anadir_O_Actualizar_ITEM ( folder , typeof(ATLAS_FolderOfPags)  );

				Translate_folderNAMES(GV.STAGEs.main.FOLDERs.selectedFOLDER);
			}else
			{
				Debug.LogWarning("CLOUD FOLDER ERROR!!!" );
			}


			rd.ႨႳ.SetCurrentStep( GUIStep.WaitingForSchemeLoad );
			
		}



		public IEnumerator Solicitar_Borrar_Folder ( ATLAS_FolderOfPags folder)
		{
			string IDRANDOM;

			bool THERE_ARE_REAL_FOLDERS = false;
			bool THERE_ARE_REAL_PAGS = false;

			rd.ႨႳ.GUI_ATLAS_Script.WaitingForSchemeSchemeSAVED = true;
			rd.ႨႳ.SetCurrentStep ( GUIStep.WaitingForSchemeSchemeSAVED );


			Debug.Log("EDITING FOLDER: "+folder.name.TransMsg+ " ->"+folder.NULL+ " ->"+folder.ID() + " ->"+folder.InternalFoldersDownloaded + " ->"+folder.InternalPagsDownloaded  );

			IDRANDOM = "Update_folder"+GV.TASKS.MultiTASKS_index;

			MultiTASK MT = (new MultiTASK(IDRANDOM, 1)).Translate(false);

			TASK_ITEM TI;

		    TI = MT.Add_ITEM( new TASK_ITEM ("Before_delete") );

			Debug.Log("DELETING FOLDER: "+folder.ID() );

			DownloadVirtualFolder( TI , folder.ID() );

			while ( MT.percent < 1 ) 
			{
				yield return new WaitForEndOfFrame();
			}

			if ( TI.error == false )
			{
				
				// COMPROBACIÓN DE QUE LOS FOLDER Y PARENT ESTÁN OK:

				if ( ( (ATLAS_FolderOfPags)TI.atlas_object ).Folders.Length > 0 ) 
				{
					if ( ((ATLAS_FolderOfPags)TI.atlas_object ).Folders[0] != null ) 
					{
						if ( ((ATLAS_FolderOfPags)TI.atlas_object ).Folders[0].name.FullMsg != string.Empty ) THERE_ARE_REAL_FOLDERS = true;
					}
				}

				if ( ( (ATLAS_FolderOfPags)TI.atlas_object ).Pags.Length > 0 ) 
				{
					if ( ((ATLAS_FolderOfPags)TI.atlas_object ).Pags[0] != null ) 
					{
						if ( ((ATLAS_FolderOfPags)TI.atlas_object ).Pags[0].NULL == false ) THERE_ARE_REAL_PAGS = true;
					}
				}

				if ( THERE_ARE_REAL_FOLDERS == false && THERE_ARE_REAL_PAGS == false ) // SE PUEDE BORRAR
				{

					Debug.Log("SAVING: "+ GV.STAGEs.main.FOLDERs.selectedFOLDER.ID() );
					TI = MT.Add_ITEM( new TASK_ITEM ("After_delete") );
			
			    	SPEED_Counter.Ⴅ(TI ,  ATLAS_Instruction.CLOUD_DELETEFOLDER , new string[] { folder.ID() } ,  734  , 658  );


					while ( MT.percent < 1 ) 	yield return new WaitForEndOfFrame();


					if ( TI.error == false )
					{
						Debug.Log("CLOUD FOLDER DELETED" );
						
						folder.parentFolder.Borrar_FOLDER_From_Folder(folder);
						
					}else
					{
						Debug.LogWarning("CLOUD FOLDER ERROR!!!" );
					}

				}
				else {
					rd.ႨႳ.GUI_FLASH_Script.FH.Clear();
					rd.ႨႳ.GUI_FLASH_Script.FH.AddMsg( new FlashMsg ( PayPalExpressCheckOut.Ⴅ(155858792, 6), 5f , flashtype.error));
				}


				Translate_folderNAMES(GV.STAGEs.main.FOLDERs.selectedFOLDER);
			}else
			{
				Debug.Log("CLOUD FOLDER DELETE ERROR!!!" );
			}


			rd.ႨႳ.GUI_ATLAS_Script.WaitingForSchemeSchemeSAVED = false;
			rd.ႨႳ.SetCurrentStep( GUIStep.WaitingForSchemeLoad );
			
		}


	#endregion

	internal static string Ⴅ ( string text , int key1 , int key2 )
	{
		return ALL.ENC_lib.EncryptAndConverToBase64(text);
	}

	internal static void CollectGarbage ( )
	{
		System.GC.Collect();
	}

	internal static void FreeGCAndAssets ( )
	{
		ALL.MEM_lib.FreeGC_and_Assets();
	}

	internal static string Ⴐ ( XmlNode node , int key1 , int key2 )
	{
		return node.InnerText;
	}

	internal static string GetFinalTranslation ( ALL.TRANS_lib.ATLAS_Translation translation , ref string text )
	{
		return ALL.TRANS_lib.GetFinalTranslation(translation, ref text);
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct SceneScripts
	{
		internal MouseOrbit mouseOrbit;
		internal STATER_Script stater;
		internal TEST_Script test;
		internal PAGES_Script pages;
		internal TEXTURES_Script textures;
		internal HISTOLOGYS_Script histologys;
		internal MESHES_Script meshes;
		internal LABELS_Script labels;
		internal BackCulling backCulling;
		internal ShadowCulling shadowCulling;
		internal Batching batching;
		internal ViewMODE_Script viewMode;
		internal GUI_CONTROLLER guiController;
		internal OrientarPlano orientarPlano;
		internal OrientarBisturi orientarBisturi;
		internal PosicionDelPlano posicionDelPlano;
		internal int counter1;
		internal int counter2;
		internal int counter3;
	}
}
