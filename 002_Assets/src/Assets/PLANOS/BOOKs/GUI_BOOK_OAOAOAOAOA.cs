/*
 * Runs several GUI_BOOK coroutines as nested IEnumerator classes that share one scheme: an integer
 * state field is 0 on the first MoveNext, a positive value when resuming after a yielded
 * WaitForEndOfFrame, and -1 once finished. One coroutine waits until the mouse has been idle for
 * half a second, adding Time.deltaTime to the owner's TimeWithoutInteraction. The folder, move and
 * upload coroutines each set the owner's current GUIStep, start a MultiTASK, and poll its percent
 * or its item's ready flag once per frame. They then update the folder and page objects on the
 * GUI_BOOK and choose the step to show next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GUI_BOOK : MonoBehaviour
{
    private sealed partial class cz : IEnumerator<object>, IEnumerator, IDisposable
    {
        /// <summary>
        /// Each call copies the state and sets it to -1 before doing any work, so an exception
        /// inside the step leaves the iterator finished. State 0 is the first call and 1 is a
        /// resume; any other value, including -1 after Dispose, returns false.
        /// </summary>
        public bool MoveNext()
        {
            uint resumeState = (uint) this.ajk;
            this.ajk = -1;
            switch (resumeState)
            {
                case 0:
                    this.UpdateTimeWithoutInteraction();
                    break;

                case 1:
                    break;

                default:
                    return false;
            }
            // With steady 0.1 s frames the counter reads 0.2 after the first call, because it is
            // updated twice then. It reaches 0.5 on the fourth call, and the fifth call finishes.
            if (this.ajm.TimeWithoutInteraction < 0.5)
            {
                this.UpdateTimeWithoutInteraction();
                this.ajl = new WaitForEndOfFrame();
                this.ajk = 1;
                return true;
            }
            this.ajk = -1;
            return false;
        }

        /// <summary>
        /// The counter grows only when both the AA and LAST mouse steps count as still and both
        /// parado flags are true. Any other case sets it back to zero, so the half-second wait
        /// starts over.
        /// </summary>
        private void UpdateTimeWithoutInteraction()
        {
            if (IsStillStep(ALL.GV.STAGEs.main.ACT.AA.MouseStep)
                && IsStillStep(ALL.GV.STAGEs.main.ACT.LAST.MouseStep)
                && ALL.GV.STAGEs.main.ACT.AA.parado
                && ALL.GV.STAGEs.main.ACT.LAST.parado)
            {
                this.ajm.TimeWithoutInteraction += Time.deltaTime;
            }
            else
            {
                this.ajm.TimeWithoutInteraction = 0f;
            }
        }

        /// <summary>
        /// NONE and SINGLE count as still; every other mouseStep value counts as interaction.
        /// </summary>
        private static bool IsStillStep(ALL.AA_lib.mouseStep step)
        {
            return step == ALL.AA_lib.mouseStep.NONE || step == ALL.AA_lib.mouseStep.SINGLE;
        }

        /// <summary>
        /// With the state at -1, any later MoveNext takes the default branch and returns false.
        /// </summary>
        public void Dispose()
        {
            this.ajk = -1;
        }

        public void Reset()
        {
            // Reset is not supported, so running the coroutine again needs a new instance.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ajk holds the resume state, ajl the object last yielded, and ajm the GUI_BOOK whose
        /// TimeWithoutInteraction is updated.
        /// </summary>
        internal int ajk;
        internal object ajl;
        internal GUI_BOOK ajm;

        object IEnumerator<object>.Current
        {
            get { return this.ajl; }
        }

        object IEnumerator.Current
        {
            get { return this.ajl; }
        }
    }

    /// <summary>
    /// Opens newAF as the owner's backup folder. It first downloads the folder's virtual contents
    /// when needed, with the GUI step set to DOWNLOADs_COMMUNITY during the wait.
    /// </summary>
    private sealed class CreateFolderIterator : IEnumerator<object>, IEnumerator, IDisposable
    {
        /// <summary>
        /// Saved in state 0 and restored at the end, so the step after the coroutine matches the
        /// one before it.
        /// </summary>
        internal ALL.GUI_lib.GUIStep previousStep;
        internal ALL.FOLDERS_lib.ATLAS_FolderOfPags newAF;
        internal ALL.TASK_lib.MultiTASK downloadTask;
        internal ALL.TASK_lib.TASK_ITEM downloadItem;
        internal int state;
        internal object current;
        internal ALL.FOLDERS_lib.ATLAS_FolderOfPags newAFArgument;
        internal GUI_BOOK owner;

        public CreateFolderIterator()
        {
        }

        object IEnumerator<object>.Current
        {
            get { return this.current; }
        }

        object IEnumerator.Current
        {
            get { return this.current; }
        }

        public bool MoveNext()
        {
            uint resumeState = (uint) this.state;
            this.state = -1;
            bool waiting = false;
            switch (resumeState)
            {
                case 0:
                    this.previousStep = this.owner.Ⴄ.Ⴜ.GetCurrentStep();
                    this.owner.Ⴄ.Ⴜ.SetCurrentStep(ALL.GUI_lib.GUIStep.DOWNLOADs_COMMUNITY);
                    // A download starts when the internal folders are not yet downloaded, or when
                    // the second check returns true. Otherwise waiting stays false and the
                    // coroutine finishes within this same call, without yielding.
                    if (!this.newAF.InternalFoldersDownloaded || PayPalExpressCheckOut.Ⴈ(ALL.GV.STAGEs.main.FOLDERs.Current_Scheme_ID, GUI_MODALWINDOW.Ⴍ(AbstractObject.Ⴓ(153643753, 6), AbstractObject.ႥႨ(ALL.GV.USER.CREDS, 1003, 1020), 266, 369), 376, 360))
                    {
                        this.downloadTask = AbstractObject.ႥႤ(new ALL.TASK_lib.MultiTASK(Deserializador_Script.Ⴅ(new object[] { MouseOrbit.Ⴗ(1197316577, 5), IeBLENDER_Script.Ⴗ(this.newAF, 993, 999), GUI_CURSOR.Ⴓ(1717595598, 8), ALL.GV.TASKS.MultiTASKS_index }, 86, 98), 1), 615, 618);
                        // The task holds a single item, which is passed to DownloadVirtualFolder;
                        // the loop below polls downloadTask.percent until it reaches 1.
                        this.downloadItem = this.downloadTask.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(IeBLENDER_Script.Ⴗ(this.newAF, 663, 657)));
                        this.owner.Ⴄ.Ⴅ.DownloadVirtualFolder(this.downloadItem, IeBLENDER_Script.Ⴗ(this.newAF, 398, 392));
                        waiting = true;
                    }
                    break;

                case 1:
                    waiting = true;
                    break;

                default:
                    return false;
            }
            // The && short-circuits, so downloadTask is read only when this run started a
            // download.
            if (waiting && this.downloadTask.percent < 1f)
            {
                this.current = new WaitForEndOfFrame();
                this.state = 1;
                return true;
            }
            // The folder is stored on the owner before the path refresh, the selection check and
            // the thumbnail refresh. The previous GUI step comes back only after all of these.
            this.owner.BackUp_newFolder = this.newAF;
            this.owner.Refresh_BackUp_newFolder_PATH();
            this.owner.BackUp.Check_IsInSelectedFolder(this.owner.BackUp_newFolder);
            this.owner.BackUp_newFolder.Refresh_ChildFolders_LogoTxTs(this.owner.GUI_FOLDERthumbs);
            this.owner.Ⴄ.Ⴜ.SetCurrentStep(this.previousStep);
            this.state = -1;
            return false;
        }

        public void Dispose()
        {
            this.state = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Moves page AP from lastFolder to newFolder. It sends a CREATE_TORUS instruction; on success
    /// it updates both folder objects, reloads newFolder's virtual contents and returns to HOME.
    /// </summary>
    private sealed class MovePageIterator : IEnumerator<object>, IEnumerator, IDisposable
    {
        internal ALL.PAGES_lib.ATLAS_Pag AP;
        internal ALL.TASK_lib.MultiTASK moveTask;
        internal ALL.TASK_lib.TASK_ITEM moveItem;
        internal ALL.FOLDERS_lib.ATLAS_FolderOfPags newFolder;
        internal string newFolderKey;
        internal string pageKey;
        internal ALL.FOLDERS_lib.ATLAS_FolderOfPags lastFolder;
        internal ALL.TASK_lib.TASK_ITEM downloadItem;
        internal int state;
        internal object current;
        internal ALL.PAGES_lib.ATLAS_Pag APArgument;
        internal ALL.FOLDERS_lib.ATLAS_FolderOfPags newFolderArgument;
        internal ALL.FOLDERS_lib.ATLAS_FolderOfPags lastFolderArgument;
        internal GUI_BOOK owner;

        public MovePageIterator()
        {
        }

        object IEnumerator<object>.Current
        {
            get { return this.current; }
        }

        object IEnumerator.Current
        {
            get { return this.current; }
        }

        public bool MoveNext()
        {
            uint resumeState = (uint) this.state;
            this.state = -1;
            switch (resumeState)
            {
                case 0:
                    this.owner.Ⴄ.Ⴜ.SetCurrentStep(ALL.GUI_lib.GUIStep.UPLOADs_COMMUNITY);
                    // UnityEngine.Random.value is one of the arguments used to build the task, so
                    // two moves of the same page pass different values.
                    this.moveTask = AbstractObject.ႥႤ(new ALL.TASK_lib.MultiTASK(Deserializador_Script.Ⴅ(new object[] { OrientarPlano.Ⴃ(773424666, 0), IeBLENDER_Script.Ⴗ(this.AP, 746, 748), OrientarPlano.Ⴃ(773426293, 4), UnityEngine.Random.value }, 91, 111), 1), 709, 712);
                    this.moveItem = this.moveTask.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(OrientarPlano.Ⴃ(773426422, 7), IeBLENDER_Script.Ⴗ(this.AP, 230, 224)));
                    this.newFolderKey = IeBLENDER_Script.Ⴗ(this.newFolder, 72, 78);
                    this.pageKey = IeBLENDER_Script.Ⴗ(this.AP, 734, 728);
                    // The instruction's string array carries the page key first and the new folder
                    // key second.
                    GUI_BOOK.PreparationItem.Ⴍ(this.moveItem, ALL.ENLACER_lib.ATLAS_Instruction.CREATE_TORUS, new string[] { this.pageKey, this.newFolderKey }, IeBLENDER_Script.Ⴗ(this.AP, 546, 548), 301, 267);
                    break;

                case 1:
                    break;

                // State 2 resumes directly in WaitForDownload and skips the percent check and the
                // folder edits below. Without it, the page would be added and removed again on
                // every frame.
                case 2:
                    return this.WaitForDownload();

                default:
                    return false;
            }
            if (this.moveTask.percent < 1f)
            {
                this.current = new WaitForEndOfFrame();
                this.state = 1;
                return true;
            }
            // On error the coroutine ends without editing either folder or changing the GUI step,
            // which is left at UPLOADs_COMMUNITY as set above.
            if (this.moveItem.error)
            {
                this.state = -1;
                return false;
            }
            // The page is added to the new folder before it is removed from the old one, so
            // between the two calls it appears in both rather than in neither.
            this.newFolder.Anadir_PAG(this.AP);
            this.lastFolder.Borrar_PAG_From_Folder(this.AP);
            this.downloadItem = this.moveTask.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(CameraProjecter_Script.Ⴅ(875874161, 0)));
            // The download is started on moveItem, and WaitForDownload polls moveItem.ready.
            this.owner.Ⴄ.Ⴅ.DownloadVirtualFolder(this.moveItem, IeBLENDER_Script.Ⴗ(this.newFolder, 748, 746));
            return this.WaitForDownload();
        }

        /// <summary>
        /// Called from the first pass and from state 2. It yields once per frame until moveItem is
        /// ready, then refreshes newFolder's thumbnails and sets the step to HOME.
        /// </summary>
        private bool WaitForDownload()
        {
            if (!this.moveItem.ready)
            {
                this.current = new WaitForEndOfFrame();
                this.state = 2;
                return true;
            }
            this.newFolder.Refresh_ChildFolders_LogoTxTs(this.owner.GUI_FOLDERthumbs);
            this.owner.Ⴄ.Ⴜ.SetCurrentStep(ALL.GUI_lib.GUIStep.HOME);
            this.state = -1;
            return false;
        }

        public void Dispose()
        {
            this.state = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Uploads a copy of page AP into OnFolder and rebuilds it as a new page carrying the server's
    /// resource id, then opens it in the atlas controls.
    /// </summary>
    private sealed class UploadPageIterator : IEnumerator<object>, IEnumerator, IDisposable
    {
        internal ALL.PAGES_lib.ATLAS_Pag AP;
        internal string docPath;
        internal string docContent64;
        internal ALL.TASK_lib.MultiTASK uploadTask;
        internal ALL.TASK_lib.TASK_ITEM uploadItem;
        internal ALL.FOLDERS_lib.ATLAS_FolderOfPags OnFolder;
        internal string uploadKey;
        internal string titleText;
        internal string tagsText;
        internal string resourceId;
        internal ALL.PAGES_lib.ATLAS_Pag uploadedPage;
        internal ALL.TASK_lib.TASK_ITEM openPageItem;
        internal UIButt pageButton;
        internal int state;
        internal object current;
        internal ALL.PAGES_lib.ATLAS_Pag APArgument;
        internal ALL.FOLDERS_lib.ATLAS_FolderOfPags OnFolderArgument;
        internal GUI_BOOK owner;

        public UploadPageIterator()
        {
        }

        object IEnumerator<object>.Current
        {
            get { return this.current; }
        }

        object IEnumerator.Current
        {
            get { return this.current; }
        }

        public bool MoveNext()
        {
            uint resumeState = (uint) this.state;
            this.state = -1;
            switch (resumeState)
            {
                case 0:
                    // The AP field is replaced by CopiarPAG's result, and every later step works
                    // on that result.
                    this.AP = this.AP.CopiarPAG();
                    // Stops with nothing to upload when the page has no containers or when the
                    // credentials check returns true. This happens before any GUI step change, so
                    // there is nothing to restore.
                    if (this.AP.contenedores_COUNT <= 0 || Deserializador_Script.Ⴐ(ALL.GV.USER.CREDS, 231, 220))
                        return false;
                    this.owner.Ⴄ.Ⴜ.SetCurrentStep(ALL.GUI_lib.GUIStep.UPLOADs_COMMUNITY);
                    this.docPath = AsignadorDeHistologia.Ⴓ(AbstractObject.Ⴀ(440419845, 6), 396, 421);
                    ((ALL.ATLAS_OBJECT) this.AP).doc = ALL.PAGES_lib.PAGCREATION.CreatePagDoc(this.AP, this.docPath);
                    this.docContent64 = this.AP.SerializeDocToB64();
                    this.owner.BACKUP_Create(IeBLENDER_Script.Ⴗ(this.AP, 255, 249), this.docContent64);
                    this.uploadTask = AbstractObject.ႥႤ(new ALL.TASK_lib.MultiTASK(GUI_FLASH.Ⴀ(PayPalExpressCheckOut.Ⴅ(155858895, 3), ALL.GV.TASKS.MultiTASKS_index, 259, 273), 1), 358, 363);
                    this.uploadItem = this.uploadTask.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(OrientarPlano.Ⴃ(773426417, 0)));
                    this.uploadKey = GUI_LOGIN.Ⴃ(IeBLENDER_Script.Ⴗ(this.OnFolder, 470, 464), AbstractObject.Ⴓ(153643476, 6), string.Empty, 405, 433);
                    this.titleText = AsignadorDeHistologia.Ⴓ(this.AP.titulo.FullMsg, 807, 780);
                    this.tagsText = AsignadorDeHistologia.Ⴓ(((ALL.ATLAS_OBJECT) this.AP).tags, 387, 424);
                    Debug.LogWarning(GUI_MODALWINDOW.Ⴍ(OrientarPlano.Ⴃ(773424659, 4), this.uploadKey, 457, 434));
                    // UPLOAD_TORUS receives four strings in this order: the Base64 document, the
                    // key built from OnFolder, the title and the tags.
                    SPEED_Counter.Ⴅ(this.uploadItem, ALL.ENLACER_lib.ATLAS_Instruction.UPLOAD_TORUS, new string[] { this.docContent64, this.uploadKey, this.titleText, this.tagsText }, 485, 425);
                    break;

                case 1:
                    break;

                default:
                    return false;
            }
            if (this.uploadTask.percent < 1f)
            {
                this.current = new WaitForEndOfFrame();
                this.state = 1;
                return true;
            }
            // On failure it logs the server message and shows an error; no page is created or
            // added to OnFolder.
            if (this.uploadItem.error)
            {
                Debug.LogError(GUI_CURSOR.Ⴓ(1717594902, 5) + this.uploadItem.server_msg);
                this.owner.Ⴄ.Ⴜ.ErrorMSG(OrientarPlano.Ⴃ(773426988, 3), MouseOrbit.Ⴗ(1197316566, 1), string.Empty);
                this.state = -1;
                return false;
            }
            Debug.Log(PayPalExpressCheckOut.Ⴅ(155858909, 4));
            // On success the page is rebuilt with CreatePagFromParameters from the returned
            // resource_id plus AP's anticopy, doc, author, tags, title and description. This new
            // object, not AP, is added to OnFolder and selected.
            this.resourceId = this.uploadItem.resource_id;
            this.uploadedPage = ALL.PAGES_lib.PAGCREATION.CreatePagFromParameters(this.AP.anticopy, this.resourceId, ((ALL.ATLAS_OBJECT) this.AP).doc, this.AP.autor.FullMsg, ((ALL.ATLAS_OBJECT) this.AP).tags, this.AP.titulo.FullMsg, this.AP.descripcion);
            this.owner.Ⴄ.Ⴍ.ComprobarIconos_DePagina(this.uploadedPage);
            this.owner.Ⴄ.Ⴍ.Add_NEW_Pag(this.uploadedPage, this.OnFolder);
            // The item for the new page is added to the upload item's root task, not to uploadTask
            // directly.
            this.openPageItem = this.uploadItem.rootTASK.Add_ITEM(new ALL.TASK_lib.TASK_ITEM(GUI_MODALWINDOW.Ⴍ(IeBLENDER_Script.Ⴗ(this.uploadedPage, 791, 785), WELCOME_Script.Ⴄ(597902829, 8), 513, 634)));
            ViewMODE_Script.Ⴄ(this.openPageItem, ref this.uploadedPage.titulo.TransMsg, new string[] { MouseOrbit.Ⴗ(1197317494, 0), IeBLENDER_Script.Ⴗ(this.uploadedPage, 493, 491) }, 488, 505);
            // Switches to CONTROLS_ATLAS, highlights the bar button found by ID on its own, and
            // shows the page extension interface before refreshing the bar's visibilities.
            this.owner.Ⴄ.Ⴜ.SetCurrentStep(ALL.GUI_lib.GUIStep.CONTROLS_ATLAS);
            this.pageButton = this.owner.Ⴄ.Ⴜ.GUI_BAR_Script.UIBar.Find_UIBUtt_byID(OrientarPlano.Ⴃ(773426631, 4));
            this.owner.Ⴄ.Ⴜ.GUI_BAR_Script.ENFATIZE_ISOLATED(this.pageButton);
            this.owner.Ⴄ.Ⴜ.GUI_BAR_Script.Set_ExtensionInterface(this.owner.Ⴄ.Ⴜ.GUI_EXTENSION_Script.IF_EXT_PAGE);
            this.owner.Ⴄ.Ⴜ.GUI_BAR_Script.CheckVisibilities();
            // The page is marked unmodified and the save wizard flag is cleared just after the
            // upload. The id is then set to the server's resource id, and selecting the page comes
            // last.
            this.uploadedPage.NotModified = true;
            this.owner.Ⴄ.Ⴜ.GUI_INFORMACION_Script.GUIATLAS_SaveWizard = false;
            ((ALL.ATLAS_OBJECT) this.uploadedPage).SetID(this.resourceId);
            this.owner.Ⴄ.Ⴍ.SeleccionarPagina(this.uploadedPage);
            this.state = -1;
            return false;
        }

        public void Dispose()
        {
            this.state = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }

    private sealed partial class dd : IEnumerator<object>, IEnumerator, IDisposable
    {
        internal ALL.PAGES_lib.ATLAS_Pag AP;
        internal string akv;
        internal string akw;
        internal string akx;
        internal string aky;
        internal ALL.TASK_lib.MultiTASK akz;
        internal ALL.TASK_lib.TASK_ITEM ala;
        internal ALL.PAGES_lib.ATLAS_Pag alb;
        internal UIButt alc;
        internal ALL.TASK_lib.TASK_ITEM ald;
        internal int ale;
        internal object alf;
        internal ALL.PAGES_lib.ATLAS_Pag alg;
        internal GUI_BOOK alh;

        public dd()
        {
        }

        object IEnumerator<object>.Current
        {
            get { return this.alf; }
        }

        object IEnumerator.Current
        {
            get { return this.alf; }
        }

        /// <summary>
        /// Every call sets ale to -1 and returns false, so a coroutine running this class ends on
        /// its first step without yielding, and its fields are not read here.
        /// </summary>
        public bool MoveNext()
        {
            this.ale = -1;
            return false;
        }

        public void Dispose()
        {
            this.ale = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
