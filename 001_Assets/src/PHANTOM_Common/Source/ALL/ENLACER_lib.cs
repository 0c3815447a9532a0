/*
 * Manages a queue of pending server downloads kept in the shared GV.ENLACER state. Requests enter
 * through the ComunicateWithSever overload chain, which fills in default arguments and passes
 * everything to Anadir_Descarga_Pendiente. ComenzarDescargasPendiente starts queued downloads one
 * at a time, gated by connection state, a frame gap and a concurrency limit, and removes each
 * started entry by moving the last entry into its slot. Empaquetar_Agrupado instead bundles
 * compatible pending downloads into one package of sub-packages, and runs again while packages
 * come out full. Reorganizar_Cola_Freezed moves one waiting frozen item into an earlier free slot,
 * and XmlDocument_To_String turns XML into text through helpers.
 */
using UnityEngine;
using System.Xml;

namespace ALL
{
    public static partial class ENLACER_lib
    {

        /// <summary>
        /// Finds the highest-indexed waiting item in FreezedUntilNeeded and moves it into the
        /// lowest null slot below it, leaving its old slot null; at most one item moves per call.
        /// </summary>
        public static void Reorganizar_Cola_Freezed()
        {
            
            ENLACER_lib.ATLAS_PendienteDeProcesamiento ItemFreezed = null;

            int FreezedItemIndex = 0;

            // The scan runs from Freezed + 20 down to index 1, so an item at index 0 is never
            // picked and the method then returns at the index check below.
            int i = (GV.ENLACER.Freezed + 20);
            bool hayFreezed;

            while (i > 0)
            {

                hayFreezed = ((GV.ENLACER.FreezedUntilNeeded[i] != null));
                if (hayFreezed)
                {

                    // The assignment stores the item's esperando flag; only a non-null item that
                    // is still waiting is chosen, and the first such item from the top wins.
                    if (hayFreezed = (GV.ENLACER.FreezedUntilNeeded[i].esperando))
                    {
                        ItemFreezed = GV.ENLACER.FreezedUntilNeeded[i];
                        FreezedItemIndex = i;
                        break;
                    }
                }
                i--;

            }



            // FreezedItemIndex stays 0 when no waiting item was found, so nothing moves.
            if (((FreezedItemIndex <= 0)))
            {
                return;
            }

            // Example: Freezed = 0, a waiting item at 7 and slots 0 to 2 filled but 3 null; the
            // loop skips 0 to 2 and moves the item from 7 to 3.
            for (i = 0; (i < Mathf.Min(GV.ENLACER.Freezed + 20, (GV.ENLACER.FreezedUntilNeeded.Length))); i++)
            {
                // Reaching the item's own index means every slot below it is occupied, so it stays
                // where it is.
                if ((i == FreezedItemIndex))
                {
                    return;
                }

                if (((GV.ENLACER.FreezedUntilNeeded[i] != null)))
                {
                    continue;
                }

                GV.ENLACER.FreezedUntilNeeded[FreezedItemIndex] = null;
                GV.ENLACER.FreezedUntilNeeded[i] = ItemFreezed;
                return;
            }

        }


        /// <summary>
        /// Builds an XmlTextWriter over a StringWriter, has a helper write the document into it,
        /// and returns the string another helper derives from the StringWriter.
        /// </summary>
        public static string XmlDocument_To_String(XmlDocument doc)
        {
            var sw = new System.IO.StringWriter();
            XmlTextWriter xw = new XmlTextWriter((System.IO.TextWriter) sw);
            TEXTURES_lib.ATLAS_Texture.Ⴄ(doc, xw, 204, 170);

            return GV_packs.RAYCAST.Ⴅ(sw, 114, 71);

        }

        /// <summary>
        /// Each shorter overload supplies defaults and calls a longer one, ending in the overload
        /// that takes a ResourceInf and queues the request.
        /// </summary>
        public static void ComunicateWithSever(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction)
        {
            ComunicateWithSever(TI, Instruction, new string[0]);
        }

        public static void ComunicateWithSever(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction, string[] ParamFieldsValues)
        {
            // The default file name comes from a helper call rather than a literal.
            ComunicateWithSever(TI, Instruction, ParamFieldsValues, GV_packs.STAGEs.Ⴃ(2129456481, (5)));
        }

        public static void ComunicateWithSever(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction, string[] ParamFieldsValues, string fileName)
        {
            // Both the hash and the recipients get defaults here; the recipients default to an
            // empty array.
            ComunicateWithSever(TI, Instruction, ParamFieldsValues, fileName, GV_packs.STAGEs.Ⴃ(2129456492,8), new string[0]);
        }

        public static void ComunicateWithSever(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction, string[] ParamFieldsValues, string fileName, string DataHash)
        {
            ComunicateWithSever(TI, Instruction, ParamFieldsValues, fileName, DataHash, new string[0]);
        }



        public static void ComunicateWithSever(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction, string[] ParamFieldsValues, string fileName, string[] Recipiente)
        {

            ComunicateWithSever(TI, Instruction, ParamFieldsValues, fileName, GV_packs.STAGEs.Ⴃ(2129456485, 1), Recipiente);
        }

        public static void ComunicateWithSever(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction, string[] ParamFieldsValues, string fileName, string DataHash, string[] Recipiente)
        {
            // Wraps file name and hash in a ResourceInf with SourceServer.undefiend and queues it
            // as a single, non-multipack, non-frozen request.
            ComunicateWithSever(TI, Instruction, ParamFieldsValues, new ResourceInf(fileName, DataHash, true, ENLACER_lib.SourceServer.undefiend), Recipiente, false, null, false);
        }

        public static void ComunicateWithSever(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction, string[] ParamFieldsValues, string fileName, string DataHash, string[] Recipiente, ENLACER_lib.SourceServer packaging_server)
        {

            ComunicateWithSever(TI, Instruction, ParamFieldsValues, new ResourceInf(fileName, DataHash, true, packaging_server), Recipiente, false, null, false);
        }

        public static void ComunicateWithSever(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction, string[] ParamFieldsValues, string fileName, string DataHash, string[] Recipiente, ENLACER_lib.SourceServer packaging_server, bool MultiPACK, ENLACER_lib.SubPaquete[] Subpaquetes)
        {

            ComunicateWithSever(TI, Instruction, ParamFieldsValues, new ResourceInf(fileName, DataHash, true, packaging_server), Recipiente, MultiPACK, Subpaquetes, false);
        }


        public static void ComunicateWithSever(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction, string[] ParamFieldsValues, ENLACER_lib.ResourceInf RI, string[] Recipiente, bool MultiPACK, ENLACER_lib.SubPaquete[] Subpaquetes, bool FreezeUntilNeeded)
        {

            // No network work happens here; the request only joins the pending list that
            // ComenzarDescargasPendiente and Empaquetar_Agrupado consume.
            Anadir_Descarga_Pendiente(TI, Instruction, ParamFieldsValues, RI, Recipiente, MultiPACK, Subpaquetes, FreezeUntilNeeded);

        }

 
        //---------------------------------------------------------------------------

        public static void ComenzarDescargasPendiente()
        {
            // Minimum frame gap between two runs that start downloads.
            const float MinFramesBetweenDownloads = 5;
            
            int i;
            ENLACER_lib.DESCARGA_PENDIENTE DescPend;

            if (((GV.ENLACER.descargas_pendientes < 0)))
            {
                return;
            }

            if (((GV.ENLACER.Connection != GV_packs.ConnectioState.Ready)))
            {
                return;
            }


            // Example: Last_DownloadTime = 100; at frame 105 the gap is 5, not above 5, so it
            // returns; at frame 106 it proceeds.
            if (((UnityEngine.Time.frameCount - Last_DownloadTime) <= MinFramesBetweenDownloads))
            {
                return;
            }

            // Recorded before the loop, so even a run that starts nothing blocks the next 5
            // frames.
            Last_DownloadTime = UnityEngine.Time.frameCount;

            for (i = 0; (i < GV.ENLACER.descargas_pendientes); i++)
            {
                // A null slot or an entry no longer waiting ends the whole run rather than being
                // skipped.
                if (((GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i] == null)))
                {
                    return;
                }
                if (((false == GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].esperando)))
                {
                    return;
                }

                // The check is strict, so with a limit of 3 a download still starts while 3 are
                // active.
                if (GV.ENLACER.Descargas_Actuales > GV.ENLACER.MaximasDescargasSimultaneas)
                {
                    return;
                }

                DescPend = GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i];
                // Starts the transfer for this entry; its removal from the array follows.
                DOWNLOAD_And_DECRYPT_XML(DescPend);

                if (((GV.ENLACER.descargas_pendientes <= 0)))
                {
                    GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i] = null;
                }
                else
                {
                    // Removes the started entry by moving the last pending entry into its slot.
                    // Example: count 4, i = 0, so slot 0 takes slot 3, slot 3 becomes null and the
                    // count drops to 3.
                    GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i] = GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[GV.ENLACER.descargas_pendientes - 1];
                    GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[GV.ENLACER.descargas_pendientes - 1] = null;
                }
                // The index is reset after each start; the loop's increment then moves it to 1
                // before the next check against the reduced count.
                i = 0;
                GV.ENLACER.descargas_pendientes--;
            }
        }

        //---------------------------------------------------------------------------


        public static void DOWNLOAD_And_DECRYPT_XML(ENLACER_lib.DESCARGA_PENDIENTE DP)
        {
            // The helper object is not kept; its constructor, given the entry and DownloaderMH, is
            // the only effect here.
            ENLACER_lib.DOWNLOAD_HELPER WWW_H = new DOWNLOAD_HELPER(DP, GV.ENLACER.DownloaderMH);
        }


        public static void Empaquetar_Descargas()
        {
            Empaquetar_Agrupado();
        }

        public static void Re_empaquetar()
        {

            // Packing starts again from the pending array as it now stands.
            Empaquetar_Descargas();

        }


        /// <summary>
        /// Collects pending single downloads that share one request type and one source server into
        /// Subpaquetes, at most DescargasPorPaquete of them, and repeats while a package fills up.
        /// </summary>
        public static void Empaquetar_Agrupado()
        {
            int PaqueteIndex = 0;
            ENLACER_lib.SourceServer SS = ENLACER_lib.SourceServer.undefiend;
            ENLACER_lib.RequestType RT = ENLACER_lib.RequestType.undefined;
            // Capacity of one package; PaqueteIndex counts the filled slots.
            ENLACER_lib.SubPaquete[] Subpaquetes = new ENLACER_lib.SubPaquete[GV.ENLACER.DescargasPorPaquete];
            Debug.Log(GUI_lib.BOOK_Item.Ⴄ(1898870815, 5));


            // List of instruction types to pack, in order; the first undefined entry marks its
            // end.
            ENLACER_lib.ATLAS_Instruction[] binary_list = new ENLACER_lib.ATLAS_Instruction[100];
            for (int i = (0); (i < (binary_list.Length)); i++)
            {
                binary_list[i] = ENLACER_lib.ATLAS_Instruction.undefined;
            }

            ENLACER_lib.DESCARGA_PENDIENTE[] DESCARGAS_PENDIENTES = GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY;
            ENLACER_lib.DESCARGA_PENDIENTE DescPend;

            for (int i = (0); (i < (DESCARGAS_PENDIENTES.Length)); i++)
            {

                DescPend = DESCARGAS_PENDIENTES[i];
                if (((DescPend == null)))
                {
                    continue;
                }

                if (((DescPend).MultiPACK))
                {
                    continue;
                }

                if (DescPend.CT == null)
                {
                    continue;
                }




                // Only entries flagged empaquetar are used to fix RT and SS and list instruction
                // types. The first such entry sets RT and SS, and later entries with another type
                // or server are skipped. Example: GET mesh on server X, then GET_CACHEABLE, then
                // GET texture on X gives RT = GET, SS = X and types mesh, texture.
                if (((DescPend.CT.empaquetar)))
                {

                    if (RT != ENLACER_lib.RequestType.undefined)
                    {
                        if ((RT != DescPend.CT.requestType))
                        {
                            continue;
                        }
                    }

                    if (SS != ENLACER_lib.SourceServer.undefiend)
                    {
                        if ((SS != DescPend.RI.SourceServer))
                        {
                            continue;
                        }
                    }

                    SS = (DescPend.RI.SourceServer);
                    RT = (DescPend.CT.requestType);

                    AddInstructionTipe(ref binary_list, DescPend.Instruction);
                }
            }


            int n_MESH = 0;
            int n_TEXTURES = 0;

            for (int i = (0); (i < (binary_list.Length)); i++)
            {
                if ((binary_list[i] == ENLACER_lib.ATLAS_Instruction.undefined))
                {
                    break;
                }

                DESCARGAS_PENDIENTES = GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY;

                for (int u = (0); (u < (DESCARGAS_PENDIENTES.Length)); u++)
                {
                    DescPend = DESCARGAS_PENDIENTES[u];

                    // The second pass fills the package by instruction type in list order; an
                    // entry must still be waiting and match RT, SS and the current type, and must
                    // not be multipack.
                    if ((DescPend != null)
                        && (DescPend.esperando)
                        && (false == DescPend.MultiPACK)
                        && (DescPend.CT != null)
                        && (RT == DescPend.CT.requestType)
                        && (SS == DescPend.RI.SourceServer)
                        && (DescPend.Instruction == binary_list[i])
                        && (PaqueteIndex < Subpaquetes.Length))
                    {
                        string ITEM_ID = DescPend.RI.ITEM_ID;

                        // If the item ID matches any of four helper checks, an error is logged,
                        // but the item is still packed.
                        if ((GV_packs.ATENUACION.Ⴃ(ITEM_ID, ATLAS_XmlDocument.Ⴍ(403475469, 6), 113, 58))
                            || (GV_packs.ATENUACION.Ⴃ(ITEM_ID, GV_packs.STAGEs.Ⴃ(2129456215, 8), 184, 243))
                            || (GV_packs.ATENUACION.Ⴃ(ITEM_ID, TIMELINE_lib.ModInf_hide.Ⴄ(1109587102, 8), 837, 782))
                            || (GV_packs.ATENUACION.Ⴃ(ITEM_ID, Ionic.Zlib.SharedUtils.Ⴈ(220643307, 7), 869, 814)))
                        {
                            Debug.LogError(PP_arg.Ⴍ(LOG_lib.Ⴈ(1800802962, 5), ITEM_ID, COLOR_lib.RGB_HSL_parser.Ⴃ(1429668420, 5), 717, 717));
                        }

                        if (((DescPend).Instruction == ENLACER_lib.ATLAS_Instruction.DownloadMESH))
                        {
                            n_MESH++;
                        }

                        if (((DescPend).Instruction == ENLACER_lib.ATLAS_Instruction.DownloadTEXTURE))
                        {
                            n_TEXTURES++;
                        }

                        // Each packed entry becomes a sub-package, the pending count drops and the
                        // entry object is reset in place, so its array slot is not nulled.
                        Subpaquetes[PaqueteIndex] = new ENLACER_lib.SubPaquete(DescPend.RI, DescPend.Instruction, DescPend.recipiente, DescPend.TI);
                        GV.ENLACER.descargas_pendientes--;
                        DescPend.Reset();
                        PaqueteIndex++;
                    }

                    // Stops the inner scan as soon as the package is full.
                    if ((PaqueteIndex == GV.ENLACER.DescargasPorPaquete))
                    {
                        break;
                    }

                    // On Android the scan for the current type stops once more than 20 meshes and
                    // textures have been packed.
                    if (((n_MESH + n_TEXTURES) > 20) && (Application.platform == RuntimePlatform.Android))
                    {
                        break;
                    }
                }

                // Without PaqueteMULTITYPE only the first instruction type in the list is packed.
                if (false == GV.ENLACER.PaqueteMULTITYPE)
                {
                    break;
                }
            }


            // Nothing matched, so no package is built and the method does not repeat.
            if (((PaqueteIndex <= 0)))
            {
                return;
            }

            string final_file_text = GenerarListadoDeSubpaquetes(Subpaquetes);

            ENLACER_lib.ATLAS_Instruction MultiInstruction = ENLACER_lib.ATLAS_Instruction.MultiPACK;
            // Cacheable requests use the MultiPACK_CACHEABLE instruction; all others use
            // MultiPACK.
            if (((RT == ENLACER_lib.RequestType.GET_CACHEABLE)))
            {
                MultiInstruction = ENLACER_lib.ATLAS_Instruction.MultiPACK_CACHEABLE;
            }

            // An MD5 of a freshly generated unique name.
            string md5 = ENC_lib.Md5Sum(ENC_lib.Generate_Unique_Name(Ionic.Zlib.SharedUtils.Ⴈ(220643116, 3)));

            // Runs after the packed entries have been reset.
            Accordion_DescargasPendientes();

            // A package with free slots means fewer entries matched than it could hold, so packing
            // ends; a full package may leave more matches, so packing repeats.
            if ((PaqueteIndex < GV.ENLACER.DescargasPorPaquete))
            {
                return;
            }

            Re_empaquetar();

        }


    }

}
