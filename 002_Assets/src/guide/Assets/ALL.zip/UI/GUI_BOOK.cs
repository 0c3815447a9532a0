/*
 * Prepares the pages of the currently selected folder in the background as Unity coroutines.
 * CheckPreparation walks the folder's pages and hands each to PreparePag, letting several run at
 * once before waiting on one. PreparePag works in two phases on a page's DataPrepared state: first
 * it gathers structures and images into one MultiTASK, then, when structures are asked for, it
 * loads each structure's meshes, textures and translated name into a second MultiTASK. Both phases
 * publish progress in DataPrepared_Percent and pause through CheckInteraction between frames.
 * ComparePreparationItems is a sort comparer for PreparationItem values.
 */
#region USINGs
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using static ALL.PAGES_lib;
using static ALL.FOLDERS_lib;
using static ALL.ESTRUCTURES_lib;
using static ALL.TASK_lib;
using static ALL.ENLACER_lib;
#endregion


public partial class GUI_BOOK : MonoBehaviour
{

#region SUBs/FUNs


IEnumerator CheckPreparation(ALL.PAGES_lib.DataPreparation DPrep)
{
	// Setting preparing to false elsewhere stops the page loop below at its next step.
	preparing = true;
	
	ALL.FOLDERS_lib.ATLAS_FolderOfPags fop = ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER;
	
	int cnt = 0;
	ALL.PAGES_lib.ATLAS_Pag[] pags = fop.Pags;
	for(int a=0; a < pags.Length; a++)
	{
	   ALL.PAGES_lib.ATLAS_Pag p = pags[a];
	   
	   // Each page waits here until the bar reports the book extension, so pages are only prepared
	   // while that extension is active.
	   while(Ⴄ.Ⴜ.GUI_BAR_Script.Get_ExtensionIF() != Ⴄ.Ⴜ.GUI_EXTENSION_Script.IF_EXT_BOOK)
	        yield return new WaitForEndOfFrame();
	   
	   // Stops if the user has selected a different folder meanwhile, since fop would then be
	   // stale.
	   if(fop != ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER || !preparing)
	        break;
	   
	   cnt ++;
	   // Pages are started without waiting until cnt reaches Ⴄ.ႠႰ; that page is awaited, then the
	   // counter restarts. For example, if Ⴄ.ႠႰ were 3, pages 1 and 2 start freely, page 3 is
	   // awaited, and page 4 starts a new round.
	   if(cnt < Ⴄ.ႠႰ)
	   {
	        StartCoroutine(PreparePag(p, DPrep));
	   }
	   else
	   {
	        yield return StartCoroutine(PreparePag(p, DPrep));
	        
	        //Limpio los GUI[]
	        for(int b = 0; b < Ⴄ.ႣႼ.Length; b++)
	            Ⴄ.ႣႼ[b] = String.Empty;
	        
	        cnt = 0;
	   }
	}
	
	yield return new WaitForEndOfFrame();
}
IEnumerator PreparePag(ALL.PAGES_lib.ATLAS_Pag AP, ALL.PAGES_lib.DataPreparation DPrep)
{
  ALL.TASK_lib.MultiTASK mts;
  mts = new ALL.TASK_lib.MultiTASK("MultiTASKS "+ALL.GV.TASKS.MultiTASKS_index, 1);
  
  //<<<<<<<<<<-----------------------PREPARAMOS PAG
  if(AP!=null && ((AP.DataPrepared==DataPreparation.None && DPrep==DataPreparation.PreparingPag) || (AP.DataPrepared==DataPreparation.PagPrepared && DPrep==DataPreparation.PreparingStructures)))
  {
    AP.DataPrepared = DataPreparation.PreparingPag;
    yield return StartCoroutine(CheckInteraction());
    
    // Added and marked ready at once, so mts holds at least one ready item even when no container
    // or image adds any.
    ALL.TASK_lib.TASK_ITEM waiting = mts.Add_ITEM(new ALL.TASK_lib.TASK_ITEM("Waiting"));
    waiting.Set_ITEM_Ready();

    ALL.PAGES_lib.ATLAS_CompContainer[] cpc = AP.contenedores;
    for(int a=0; a < cpc.Length; a++)
    {
      ALL.PAGES_lib.ATLAS_CompContainer cp = cpc[a];
      if(cp==null) continue;
      // Only Model and Scene components carry the "estructuras" XML that is read below; other
      // containers are skipped.
      if(cp.comp.StageType!=ALL.PAGES_lib.ATLAS_StageTypes.Model && cp.comp.StageType!=ALL.PAGES_lib.ATLAS_StageTypes.Scene) continue;
      
      int num_structures = ((ALL.ATLAS_OBJECT)cp.comp).doc.DocumentElement["estructuras"].ChildNodes.Count;
      
      //HISTOLOGYS: necesitamos primero todos los ESTRUCTURES para hacer un promedio de HISTOLOGYS
      XmlNode ESTRUCTs = ((ALL.ATLAS_OBJECT)cp.comp).doc.DocumentElement["estructuras"]; 
      XmlNode E = null;
      
      for (int cnt = 0; cnt < num_structures; cnt++)
      {
        E = ESTRUCTs.ChildNodes[cnt]; 
        
        AddStructureToPreparation(E["name_ID"].InnerText);
      }
      
      Ⴄ.ႣႠ.Extract_HISTOLOGYS(((ALL.ATLAS_OBJECT)cp.comp).doc, mts, "histology");    
    }

    //imagenes necesarias para esta PAG
    for(int a=0; a < Ⴄ.ႣႼ.Length; a++)
    {
      // Null and empty entries of Ⴄ.ႣႼ are skipped; every other entry becomes an image request
      // from the remote server.
      if(Ⴄ.ႣႼ[a]==null) continue;
      
      if(Ⴄ.ႣႼ[a] != String.Empty)
      {
        ALL.TASK_lib.TASK_ITEM item = mts.Add_ITEM(new ALL.TASK_lib.TASK_ITEM("HISTOLOG: "+mts.Count, Ⴄ.ႣႼ[a]));
        ALL.ENLACER_lib.ResourceInf rit = new ALL.ENLACER_lib.ResourceInf(Ⴄ.ႣႼ[a], String.Empty, false, ALL.ENLACER_lib.SourceServer.Remote);
        rit.NotImportant=true; Debug.LogWarning(rit.NotImportant);
        
        ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(item, rit, new string[]{""}, ALL.ENLACER_lib.ATLAS_Instruction.Image);
      } 
    }
    
    while(mts.percent < 1f)
    {
      // Page-phase progress is scaled to 0..20, leaving the rest of the 0..100 range for the
      // structure phase.
      AP.DataPrepared_Percent = Mathf.Ceil(mts.percent*20f);  
      yield return new WaitForEndOfFrame();
      yield return StartCoroutine(CheckInteraction());
    }
    AP.DataPrepared_Percent = Mathf.Ceil(mts.percent*20f);
    AP.DataPrepared = DataPreparation.PagPrepared;
  }

  //<<<<<<<<<<-----------------------PREPARAMOS ESTRUCTURES
  
  if(AP==null) 
   yield break;
  // Stops after the page phase unless structures were requested, so a PreparingPag call ends with
  // the page at PagPrepared.
  if(AP.DataPrepared!=DataPreparation.PagPrepared || DPrep!=DataPreparation.PreparingStructures) 
   yield break;

  AP.DataPrepared = DataPreparation.PreparingStructures;
  yield return new WaitForEndOfFrame();
  
  MultiTASK mts_childs;
  mts_childs = new ALL.TASK_lib.MultiTASK("MultiTASKS_childs "+ALL.GV.TASKS.MultiTASKS_index, 1);
  TASK_ITEM item_childs = mts_childs.Add_ITEM(new TASK_ITEM("MultiTASKS_creating_items"));
  item_childs.Set_ITEM_Ready();
  
  foreach(ALL.TASK_lib.TASK_ITEM task in mts.tasks)
  {  
    if(task == null)
      continue;
    
	if(task.atlas_object == null)
      continue;
	
	if(String.IsNullOrEmpty(task.atlas_object.MicroID))
      continue;
	
    // An exact type match, so subclasses of ATLAS_Estructure are skipped too.
    if(task.atlas_object.GetType() != typeof(ALL.ESTRUCTURES_lib.ATLAS_Estructure))
      continue;
    
    ALL.ESTRUCTURES_lib.ATLAS_Estructure E = (ALL.ESTRUCTURES_lib.ATLAS_Estructure)task.atlas_object;
    
    // Each non-empty resource id of the structure gets its own sub-task, requested from the local
    // server by the sub-task's ITEM_ID.
    if(!String.IsNullOrEmpty(E.mesh_ID))
    {
      ALL.TASK_lib.TASK_ITEM subTask = mts_childs.Add_ITEM(new ALL.TASK_lib.TASK_ITEM("MESH: "+mts_childs.Count, E.mesh_ID));
      
      ALL.ENLACER_lib.ResourceInf rit = new ALL.ENLACER_lib.ResourceInf(subTask.ITEM_ID, String.Empty, false, ALL.ENLACER_lib.SourceServer.Local);
      
      ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(subTask, rit, new string[]{""}, ALL.ENLACER_lib.ATLAS_Instruction.Mesh);
    }
    if(!String.IsNullOrEmpty(E.MainTxt_ID))
    {
      ALL.TASK_lib.TASK_ITEM subTask = mts_childs.Add_ITEM(new ALL.TASK_lib.TASK_ITEM("TEXTURE: "+mts_childs.Count, E.MainTxt_ID));
      
      ALL.ENLACER_lib.ResourceInf rit = new ALL.ENLACER_lib.ResourceInf(subTask.ITEM_ID, String.Empty, false, ALL.ENLACER_lib.SourceServer.Local);
      
      ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(subTask, rit, new string[]{""}, ALL.ENLACER_lib.ATLAS_Instruction.Texture);
    }
    if(!String.IsNullOrEmpty(E.BumpMap_ID))
    {
      ALL.TASK_lib.TASK_ITEM subTask = mts_childs.Add_ITEM(new ALL.TASK_lib.TASK_ITEM("TEXTURE: "+mts_childs.Count, E.BumpMap_ID));
      
      ALL.ENLACER_lib.ResourceInf rit = new ALL.ENLACER_lib.ResourceInf(subTask.ITEM_ID, String.Empty, false, ALL.ENLACER_lib.SourceServer.Local);
      
      ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(subTask, rit, new string[]{""}, ALL.ENLACER_lib.ATLAS_Instruction.Texture);

    }
    if(!String.IsNullOrEmpty(E.AlphaTxt_ID))
    {
      ALL.TASK_lib.TASK_ITEM subTask = mts_childs.Add_ITEM(new ALL.TASK_lib.TASK_ITEM("TEXTURE: "+mts_childs.Count, E.AlphaTxt_ID));
      
      ALL.ENLACER_lib.ResourceInf rit = new ALL.ENLACER_lib.ResourceInf(subTask.ITEM_ID, String.Empty, false, ALL.ENLACER_lib.SourceServer.Local);
      
      ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(subTask, rit, new string[]{""}, ALL.ENLACER_lib.ATLAS_Instruction.Texture);

    }
    if(!String.IsNullOrEmpty(E.nameTRANSLATED))
    {
      ALL.TASK_lib.TASK_ITEM subTask = mts_childs.Add_ITEM(new ALL.TASK_lib.TASK_ITEM("TEXT: "+mts_childs.Count));//BASE64 strings no lo usamos como ITEM_ID porque pueden ser muy largos para el directorio
      
      // The translated name is rewritten in place through ref.
      ALL.TRANS_lib.parseTRANSLATION(subTask, ref E.nameTRANSLATED, new string[]{""});
    }
  } 
  
  while(mts_childs.percent < 1f)
  {
    // Adds the structure phase on top of the page phase. For example, mts at 1 and mts_childs at
    // 0.5 give 20 + 40 = 60.
    AP.DataPrepared_Percent = Mathf.Ceil(mts.percent*20f + mts_childs.percent*80f);
    yield return new WaitForEndOfFrame();
    yield return StartCoroutine(CheckInteraction());
  }
  
  Debug.LogWarning("Pag not preparedddddddddddddddddd");
  AP.DataPrepared = DataPreparation.Prepared;
}

/// <summary>
/// Sorts by count in ascending order and places null entries after non-null ones. For example,
/// counts 3, 1 and a null entry sort to 1, 3, null.
/// </summary>
static int ComparePreparationItems(PreparationItem pi1, PreparationItem pi2)
{
  if(pi1==null)
    return 1;
  if(pi2==null)
    return -1;
  return pi1.count.CompareTo(pi2.count);
}
#endregion
}
