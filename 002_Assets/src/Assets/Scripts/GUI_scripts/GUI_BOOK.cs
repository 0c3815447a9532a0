/*
 * Coroutines that preload a folder's pages. The scan walks every HOTSPOT or GIF container's XML
 * and collects referenced resource ids into the PIs array. StartPreparation then requests each id
 * that is not local as a download task under one MultiTASK. In forced mode, it also requests the
 * mesh, textures and translation of every structure that was loaded. It reports progress through
 * BP_PERCENT, and the BP_preparing flag stops a second run from starting while one is active.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using ALL;
using static ALL.PAGES_lib;
using static ALL.FOLDERS_lib;
using static ALL.TASK_lib;
using static ALL.ESTRUCTURES_lib;
using static ALL.ENLACER_lib;



public partial class GUI_BOOK : MonoBehaviour {

	
	
	public IEnumerator StartPreparation(DataPreparation DPrep,ATLAS_FolderOfPags ff){
		Debug.Log ("Prepare>>" + DPrep.ToString ());
		// A second call made while a run is active ends here at once, so the run already in
		// progress keeps sole control of PIs and the flags.
		if (BP_preparing)
			yield break;
		preparing = true;
		BP_preparing = true;
		BP_PERCENT = 0;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		string Debug_str = "";
		// The scan reads the currently selected folder, not the ff argument, and it must finish
		// before PIs is read below.
		yield return StartCoroutine (ExtractPreparableItems(ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER));
		MultiTASK MT = GV.TASKS.Create_and_Add_MultiTASK("Preparing...", 1);
		TASK_ITEM TI;
		
			
			{
				TI = MT.Add_ITEM(new TASK_ITEM("LoadPREPARABLEs" )); TI.Set_ITEM_Ready();
				
				{
					float percentil = 0;
					float med = Mathf.Floor(0);
					// With percentil at 0, the threshold is always 0. For example, a max count of
					// 7 gives floor(7 × 0) = 0, so every non-null item passes the count test.
					med = Mathf.FloorToInt(ExtractMaxCount(PIs) * percentil );
					
					foreach(PreparationItem pi in PIs){
						// Scanning stops at the first empty slot instead of skipping it, so it
						// relies on the sort leaving all filled slots before any null ones.
						if(pi == null) break;
						if(pi.count >= med){
							if( !GV.ENLACEs.RURL.isLOCAL_RESOURCE(pi.id,"","imgc") ){
								ResourceInf RI = new ResourceInf(pi.id,"",false,SourceServer.SERVER);
								RI.NotImportant = true;
								TASK_ITEM sub_TI2 = MT.Add_ITEM(new TASK_ITEM("Loading IMG:<color=#000000ff>" + pi.id + "</color>-pos-"+MT.Count,pi.id));
								// The task is stored on the item so the forced pass can later read
								// the object that this download produced.
								pi.TI = sub_TI2;
								GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR( sub_TI2, RI, new string[]{""},pi.Ins);
							}
						}
					}
				}
				
				
				while(MT.percent < 1) {
					yield return new WaitForEndOfFrame();
					// This first wait fills BP_PERCENT from 0 to 0.25 only.
					BP_PERCENT = MT.percent * 0.25f;
				}
				
			}
			
			yield return new WaitForEndOfFrame();
			
			// This pass only runs for items whose image task produced an ATLAS_Estructure. Each of
			// its ids that is not stored locally gets its own task, read from BUNDLES.
			if(DPrep == DataPreparation.FORCE_PRELOADABLE){
				foreach(PreparationItem pi in PIs){
					if(pi == null) break;
					if(pi.TI != null)
						if(pi.TI.atlas_object != null)
							if(pi.TI.atlas_object.GetType() == typeof(ATLAS_Estructure)){
								ATLAS_Estructure AE = (ATLAS_Estructure) pi.TI.atlas_object;
								
								if(AE.mesh_ID != null)
									if( !GV.ENLACEs.RURL.isLOCAL_RESOURCE(AE.mesh_ID,"","imgc")){

										TASK_ITEM sub_TI = MT.Add_ITEM(new TASK_ITEM("LOAD MESH:-pos-"+MT.Count,AE.mesh_ID));
										ResourceInf RI = new ResourceInf(sub_TI.ITEM_ID,"",false,SourceServer.BUNDLES);
										RI.NotImportant = true;
										GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(sub_TI,RI,new string[]{""},ATLAS_Instruction.MESH);
									}
								
								if(AE.MainTxt_ID != null)
									if( !GV.ENLACEs.RURL.isLOCAL_RESOURCE(AE.MainTxt_ID,"","imgc") ){
										TASK_ITEM sub_TI = MT.Add_ITEM(new TASK_ITEM("LOAD MainTXT:-pos-"+MT.Count,AE.MainTxt_ID));
										ResourceInf RI = new ResourceInf(sub_TI.ITEM_ID,"",false,SourceServer.BUNDLES);
										RI.NotImportant = true;
										GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(sub_TI,RI,new string[]{""},ATLAS_Instruction.SAMPLE);
									}
								
								
								if(AE.BumpMap_ID != null)
									if( !GV.ENLACEs.RURL.isLOCAL_RESOURCE(AE.BumpMap_ID,"","imgc") ){
										TASK_ITEM sub_TI = MT.Add_ITEM(new TASK_ITEM("LOAD BUMP:-pos-"+MT.Count,AE.BumpMap_ID));
										ResourceInf RI = new ResourceInf(sub_TI.ITEM_ID,"",false,SourceServer.BUNDLES);
										RI.NotImportant = true;
										GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(sub_TI,RI,new string[]{""},ATLAS_Instruction.SAMPLE);
									}
								
								
								if(AE.AlphaTxt_ID != null)
									if( !GV.ENLACEs.RURL.isLOCAL_RESOURCE(AE.AlphaTxt_ID,"","imgc") ){
										TASK_ITEM sub_TI = MT.Add_ITEM(new TASK_ITEM("LOAD ALPHA:-pos-"+MT.Count,AE.AlphaTxt_ID));
										ResourceInf RI = new ResourceInf(sub_TI.ITEM_ID,"",false,SourceServer.BUNDLES);
										RI.NotImportant = true;
										GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(sub_TI,RI,new string[]{""},ATLAS_Instruction.SAMPLE);
									}
								
								
								if(AE.Translation_ID != null)
									if( !GV.ENLACEs.RURL.isLOCAL_RESOURCE(AE.Translation_ID,"","imgc") ){
										TASK_ITEM sub_TI = MT.Add_ITEM(new TASK_ITEM("LOAD Translation:-pos-"+MT.Count));
										
										// Translated text is written straight into the structure's
										// nameTRANSLATED field through ref.
										ALL.GV.LABELS.ExtractText(sub_TI,ref AE.nameTRANSLATED,new string[]{""},true,true);
									}
								
							}
				}
				
			}
			
			while(MT.percent < 1) {
				yield return new WaitForEndOfFrame();
				// This wait sets BP_PERCENT to the raw MultiTASK percent, so the reported value
				// can jump past 0.25.
				BP_PERCENT = MT.percent;
			}
			
		
		preparing = false;
		BP_preparing = false; 
		if(DPrep == DataPreparation.FORCE_PRELOADABLE) {
			GV.STAGEs.main.FOLDERs.selectedFOLDER.prepared = true;
			// The web player does not record the preparation time. Elsewhere, any old value under
			// the folder's key is replaced with the current time.
			if(!Application.isWebPlayer) {
				
				string prepKey = "prepCLICK>" + GV.STAGEs.main.FOLDERs.selectedFOLDER.ToString();
				
				if(PlayerPrefs.HasKey(prepKey))
					PlayerPrefs.DeleteKey(prepKey);
				
				PlayerPrefs.SetString(prepKey, System.DateTime.Now.ToString());
				PlayerPrefs.Save();
			}
		}
		
		
		
		Debug.Log (Debug_str);
		// The book view is only opened and its flash message only shown when the GUI is still on
		// the connection step.
		if(GU.main.GetCurrentStep() == ALL.GUI_lib.GUIStep.CONNECTION){
			
			GU.main.SetCurrentStep(ALL.GUI_lib.GUIStep.BOOK);
			GU.main.GUI_BAR_Script.CheckVisibilities();
			GU.main.GUI_FLASH_Script.FH.Clear();
			GU.main.GUI_FLASH_Script.SpaceTime_Counter  = 0;
			GU.main.GUI_FLASH_Script.FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[571].val,30,flashtype.inf));
		}
		GU.main.GUI_ADDS_Script.Intersticial();
	}
	
	
	/// <summary>
	/// Sorts the passed array in place with PreparationItem.Comparer, which reorders the caller's
	/// PIs. It returns the count of whichever item the comparer puts first, or 0 if the array is
	/// empty or that slot is null.
	/// </summary>
	public float ExtractMaxCount(PreparationItem[] PI){
		Array.Sort (PI, PreparationItem.Comparer);
		if(PI.Length == 0 || PI[0] == null)
			return 0;
		return (float)PI [0].count;

	}
	
	
	IEnumerator ExtractPreparableItems(ATLAS_FolderOfPags FolderToPrepare){
		
		preparing = true;
		// The array has a fixed 400 slots, and unused slots stay null.
		PIs = new PreparationItem[400];
		
		int mod = 0;
		
		foreach( ATLAS_Pag pag in FolderToPrepare.Pags ) {
			if(pag == null) continue;
			
			// Every page gets marked PRELOADABLE before its containers are checked, including
			// pages with no matching containers.
			pag.DataPrepared = DataPreparation.PRELOADABLE;
			foreach(ATLAS_CompContainer CC in pag.contenedores) {
				if(CC == null) continue;
				
				if(CC.comp.StageType != ATLAS_StageTypes.HOTSPOT && CC.comp.StageType != ATLAS_StageTypes.GIF)
					continue;
				// Each child of node "0" is taken as a timing entry, and the text of its child "2"
				// is queued as an image list.
				int max_timing = GV.XML.GetNode(GV.XML.GetNode(CC.comp.doc),"0").ChildNodes.Count;
				XmlNode AllHists = GV.XML.GetNode(GV.XML.GetNode(CC.comp.doc),"0");
				XmlNode HistToLoad = null;
				for(int j = 0; j < max_timing ; j++){
					HistToLoad = AllHists.ChildNodes[j];
					Add_PreparationItem(GV.XML.GetNode(HistToLoad,"2").InnerText, ATLAS_Instruction.IMGLIST);
				}
				
				XmlNode AllSources = GV.XML.GetNode(GV.XML.GetNode(CC.comp.doc),"0");
				for(int k = 0; k < AllSources.ChildNodes.Count; k++) {
					XmlNode SourceNode = AllSources.ChildNodes[k];
					string source = "";
					
					// The same children are read again as sources, checked in the order av, snd,
					// img. If none of these is present, an empty string is still queued.
					if( GV.XML.GetNode(SourceNode,"av") != null )
						source = GV.XML.GetNode(SourceNode,"av").InnerText;
					else if( GV.XML.GetNode(SourceNode,"snd") != null )
						source = GV.XML.GetNode(SourceNode,"snd").InnerText;
					else if( GV.XML.GetNode(SourceNode,"img") != null )
						source = SourceNode.SelectSingleNode("img").InnerText;
					
					Add_PreparationItem(source, ATLAS_Instruction.IMG);
				}
				
				// The coroutine yields once for every ten matching containers to spread the XML
				// work across frames.
				if(++mod % 10 == 0) 
					yield return new WaitForEndOfFrame();
			}
			
		}
		
		// Sorting here lets StartPreparation walk the items in comparer order and stop at the
		// first null.
		Array.Sort (PIs, PreparationItem.Comparer);
		
		yield return new WaitForEndOfFrame();
	}
}
