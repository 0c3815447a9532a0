/*
 * Two coroutines of the partial GUI_BOOK handle saving a page. SavePag_CORR builds and
 * Base64-serializes the page document, backs it up locally and sends it through a one-item
 * MultiTASK, polling each frame until it finishes. On success it stores a copy in resources, moves
 * the GUI to the result step and queues a title upload. PrepareSaveFolder_CORR first sets
 * ReemplazarPagina and BackUp, loads the target folder's data, then records BackUp_newFolder and
 * checks the page against it.
 */
using UnityEngine;

using System.Collections;

using ALL;
using static ALL.GUI_lib;
using static ALL.PAGES_lib;
using static ALL.TASK_lib;

public partial class GUI_BOOK: MonoBehaviour
{
  private IEnumerator SavePag_CORR(ATLAS_Pag AP)
  {
    this.Managers.GUI.SetCurrentStep(GUIStep.GUARDAR);
    string pagID = IeBLENDER_Script.GetID(AP);
    string title = AsignadorDeHistologia.EncodeText(AP.titulo.FullMsg);
    string tags = AsignadorDeHistologia.EncodeText(((ATLAS_OBJECT)AP).tags);
    ((ATLAS_OBJECT)AP).doc = PAGCREATION.CreatePagDoc(AP, pagID);
    string docB64 = AP.SerializeDocToB64();
    // The backup is written before the request, so a local copy exists even when the server call
    // fails.
    this.BACKUP_Create(IeBLENDER_Script.GetID(AP), docB64);
    // The random suffix gives repeated saves of the same page distinct task names.
    MultiTASK multiTask = AbstractObject.StartTask(new MultiTASK("Atlas/Books/" + pagID + "/" + UnityEngine.Random.value, 1));
    TASK_ITEM permissionsItem = multiTask.Add_ITEM(new TASK_ITEM("PERMISSIONS", pagID));
    // The argument order is document, page ID, encoded title, encoded tags.
    PreparationItem.Prepare(permissionsItem, ALL.ENLACER_lib.ATLAS_Instruction.BOOK_AUTHORISED, new string[] {docB64, pagID, title, tags}, pagID);
    while (multiTask.percent < 1f) {
      yield return new WaitForEndOfFrame();
    }
    // On error the coroutine stops here, so the page is never added to resources or selected.
    if (permissionsItem.error) {
      Debug.LogError("DEVELOPER LOG (400): Can't connect with the server. We are working to fix the problem as soon as possible." + permissionsItem.server_msg);
      this.Managers.GUI.ErrorMSG("400", "¡Something went wrong!", string.Empty);
      yield break;
    }
    Debug.Log("saving_page_path");
    // Later changes go to a copy, and the preview image is cleared only on that copy, so AP keeps
    // its own.
    ATLAS_Pag savedPag = AP.CopiarPAG();
    savedPag.preview_IMG = null;
    this.Managers.Pages.ComprobarIconos_DePagina(savedPag);
    ALL.GV.RESOURCES.Anadir_O_Actualizar_ITEM((ATLAS_OBJECT)savedPag, typeof(ATLAS_Pag));
    this.Managers.GUI.SetCurrentStep(GUIStep.RESULT);
    UIButt pagButton = this.Managers.GUI.GUI_BAR_Script.UIBar.Find_UIBUtt_byID("information");
    this.Managers.GUI.GUI_BAR_Script.ENFATIZE_ISOLATED(pagButton);
    this.Managers.GUI.GUI_BAR_Script.Set_ExtensionInterface(this.Managers.GUI.GUI_EXTENSION_Script.IF_EXT_PAGE);
    this.Managers.GUI.GUI_BAR_Script.CheckVisibilities();
    savedPag.NotModified = true;
    this.Managers.GUI.GUI_INFORMACION_Script.GUIATLAS_SaveWizard = false;
    this.Managers.Pages.SeleccionarPagina(savedPag);
    // The title upload item hangs off the same root task as the permissions item.
    TASK_ITEM modifiedItem = permissionsItem.rootTASK.Add_ITEM(new TASK_ITEM(IeBLENDER_Script.GetID(savedPag) + "(Pag Modified)"));
    ViewMODE_Script.PrepareTransMsgUpload(modifiedItem, ref savedPag.titulo.TransMsg, new string[] {"", IeBLENDER_Script.GetID(savedPag)});
    this.Managers.Folders.Comprobar_Schemes_ARRAY(savedPag);
  }

  private IEnumerator PrepareSaveFolder_CORR()
  {
    // Without credentials it exits before any GUI or backup state changes.
    if (Deserializador_Script.NoCredentials(ALL.GV.USER.CREDS)) {
      yield break;
    }
    this.ReemplazarPagina = true;
    this.Managers.GUI.SetCurrentStep(GUIStep.AWAITING);
    this.Managers.GUI.GUI_BAR_Script.CheckVisibilities();
    UIButt bookButton = this.Managers.GUI.GUI_BAR_Script.UIBar.Find_UIBUtt_byID("book_open");
    this.Managers.GUI.GUI_BAR_Script.ENFATIZE_ISOLATED(bookButton);
    this.Managers.GUI.GUI_BAR_Script.Set_ExtensionInterface(this.Managers.GUI.GUI_EXTENSION_Script.IF_EXT_BOOK);
    this.BackUp = ALL.GV.PAGs.selectedPAG;
    // The owner loads through a nested coroutine into the selected folder. Otherwise the first
    // item of the own module is loaded as a book and polled frame by frame.
    if (ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER.IamPropietaryOfFolder) {
      MultiTASK mainTask = AbstractObject.StartTask(new MultiTASK("HistoMain" + AbstractObject.GetUserID(ALL.GV.USER.CREDS) + "#" + ALL.GV.TASKS.MultiTASKS_index, 3));
      yield return StartCoroutine(this.Managers.Folders.Load_FOLDER_In_selectedFOLDER_CORR(mainTask, LoadFolderMode.Download_VF_ForSavingPag, LoadFolderDestiny.SelectedFolder, ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER));
    } else {
      Debug.Log("DEVELOPER LOG (100): Async Loading Done for! ");
      MultiTASK folderTask = AbstractObject.StartTask(new MultiTASK("HistoFolder" + AbstractObject.GetUserID(ALL.GV.USER.CREDS) + "_" + ALL.GV.TASKS.MultiTASKS_index, 3));
      TASK_ITEM moduleItem = folderTask.Add_ITEM(new TASK_ITEM("MODULE", IeBLENDER_Script.GetID(this.Managers.Modules.Self_Module.ITEMS[0])));
      this.Managers.Folders.Load_BOOK(moduleItem, LoadFolderMode.Download_VF_ForSavingPag, this.Managers.Modules.Self_Module.ITEMS[0], "MODULE_ITEMS", true);
      while (folderTask.percent < 1f) {
        yield return new WaitForEndOfFrame();
      }
    }
    // This is read after loading completes, so it holds the folder selected at that point.
    this.BackUp_newFolder = ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER;
    this.Refresh_BackUp_newFolder_PATH();
    this.BackUp.Check_IsInSelectedFolder(this.BackUp_newFolder);
  }
}
