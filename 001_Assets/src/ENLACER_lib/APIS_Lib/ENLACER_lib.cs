/*
 * Keeps two shared registries in GV.ENLACER, one of pending downloads and one of loaded asset
 * bundles. New entries go into the first free slot, and the array is grown with
 * MEM_lib.Grow_Builtin once its count comes within two of its length. Before a pending download is
 * stored or handed to AddToSimilarPACKAGE, it gets its communicating type, and it gets a server
 * from Choose_Server when none was set. The bundle lookup and unload routines work on the same
 * bundle array and count, and the queue helpers scan GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY for
 * entries not marked vacio.
 */
using UnityEngine;
namespace ALL
{
    
    
    public static partial class ENLACER_lib
    {
        
        /// <summary>
        /// Uses the first slot that is null or whose entry is not esperando, and only that one
        /// slot. If every slot is waiting, nothing is added, but the growth check at the end still
        /// runs.
        /// </summary>
        public static void Anadir_Descarga_Pendiente(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction, string[] ParamFieldsValues, ENLACER_lib.ResourceInf RI, string[] recipiente, bool MultiPACK, ENLACER_lib.SubPaquete[] Subpaquetes, bool FreezeUntilNeeded)
        {
            int i = 0;
            ENLACER_lib.ComunicatingType ct;
            ENLACER_lib.DESCARGA_PENDIENTE pendiente;
            bool condicion;
            for (i = 0; (i < GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY.Length); i++)
            {
                condicion = (GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i] == null);
                if (condicion)
                {
                    // A null slot gets a default entry here so that esperando can be read on the
                    // next line without a null dereference.
                    GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i] = new ENLACER_lib.DESCARGA_PENDIENTE();
                }
                condicion = GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].esperando;
                if (!(condicion))
                {
                    // The slot is reset before the branch. When the request is packaged instead,
                    // the slot keeps this default entry and is not counted.
                    GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i] = new ENLACER_lib.DESCARGA_PENDIENTE();
                    ct = GV.ENLACER.FindCT(Instruction);
                    condicion = (RI.SourceServer == ENLACER_lib.SourceServer.undefiend);
                    // A server already set by the caller is kept. Only undefiend triggers
                    // Choose_Server, keyed by the resource's ITEM_ID.
                    RI.SourceServer = (condicion ? ENLACER_lib.Choose_Server(ct, RI.ITEM_ID) : RI.SourceServer);
                    pendiente = new ENLACER_lib.DESCARGA_PENDIENTE(TI, ParamFieldsValues, RI, recipiente, 0, Instruction, ct, MultiPACK, Subpaquetes, FreezeUntilNeeded);
                    condicion = ct.empaquetar;
                    if (condicion)
                    {
                        // Packaged requests go to AddToSimilarPACKAGE and do not occupy this slot,
                        // so descargas_pendientes counts only requests stored directly.
                        ENLACER_lib.AddToSimilarPACKAGE(pendiente);
                    }
                    else
                    {
                        GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i] = pendiente;
                        GV.ENLACER.descargas_pendientes++;
                    }
                    break;
                }
            }
            // Growth runs when count + 2 is not below the length. For example, with length 10 and
            // 8 pending, 8 + 2 < 10 is false, so the array grows before it can fill.
            condicion = (GV.ENLACER.descargas_pendientes + 2 < GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY.Length);
            if (!(condicion))
            {
                MEM_lib.Grow_Builtin<ENLACER_lib.DESCARGA_PENDIENTE>(ref GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY);
            }
        }
        
        /// <summary>
        /// Places the bundle in the first null slot, or replaces an existing entry whose hash
        /// passes the check below. Assetbundle_Count rises in both cases, even when an entry is
        /// overwritten rather than a new slot filled.
        /// </summary>
        public static void Anadir_AssetBundle(ENLACER_lib.ATLAS_Assetbundle_loaded2 AB)
        {
            int i = 0;
            bool condicion;
            for (i = 0; (i < GV.ENLACER.ASSETBUNDLES_ARRAY.Length); i++)
            {
                condicion = (GV.ENLACER.ASSETBUNDLES_ARRAY[i] == null);
                if (condicion)
                {
                    GV.ENLACER.ASSETBUNDLES_ARRAY[i] = AB;
                    GV.ENLACER.Assetbundle_Count++;
                    break;
                }
                else
                {
                    condicion = !ASIGNADORES_lib.Ⴐ(GV.ENLACER.ASSETBUNDLES_ARRAY[i].hash, GV_packs.STAGEs.Ⴃ(2129456487, 3), 420, 388);
                    if (!(condicion))
                    {
                        GV.ENLACER.ASSETBUNDLES_ARRAY[i] = AB;
                        GV.ENLACER.Assetbundle_Count++;
                        break;
                    }
                }
            }
            // Uses the same two-slot margin as the pending-download array, and logs a warning
            // before growing.
            condicion = (GV.ENLACER.Assetbundle_Count + 2 < GV.ENLACER.ASSETBUNDLES_ARRAY.Length);
            if (!(condicion))
            {
                UnityEngine.Debug.LogWarning(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775346802, 6));
                MEM_lib.Grow_Builtin<ENLACER_lib.ATLAS_Assetbundle_loaded2>(ref GV.ENLACER.ASSETBUNDLES_ARRAY);
            }
        }
        
        /// <summary>
        /// Returns the first entry whose hash passes the check against the given hash, or null. The
        /// scan stops at the first null slot, so entries after a gap are never searched.
        /// </summary>
        public static ENLACER_lib.ATLAS_Assetbundle_loaded2 Find_AssetBundle(string hash)
        {
            int i = 0;
            ENLACER_lib.ATLAS_Assetbundle_loaded2 encontrado = null;
            bool condicion;
            for (i = 0; (i < GV.ENLACER.ASSETBUNDLES_ARRAY.Length); i++)
            {
                condicion = (GV.ENLACER.ASSETBUNDLES_ARRAY[i] == null);
                if (condicion)
                {
                    break;
                }
                condicion = !ASIGNADORES_lib.Ⴐ(GV.ENLACER.ASSETBUNDLES_ARRAY[i].hash, hash, 724, 756);
                if (!(condicion))
                {
                    condicion = (GV.ENLACER.ASSETBUNDLES_ARRAY[i].AM == null);
                    // An error is logged when a match already has AM or AMovie attached. The match
                    // is still returned afterwards.
                    if (!(condicion))
                    {
                        UnityEngine.Debug.LogError(GV_packs.STATEs.Ⴄ(GV_packs.STAGEs.Ⴃ(2129456516, 3), GV.ENLACER.ASSETBUNDLES_ARRAY[i].AM.ID(), 887, 854));
                    }
                    condicion = (GV.ENLACER.ASSETBUNDLES_ARRAY[i].AMovie == null);
                    if (!(condicion))
                    {
                        UnityEngine.Debug.LogError(GV_packs.STATEs.Ⴄ(GV_packs.STAGEs.Ⴃ(2129456512, 7), GV.ENLACER.ASSETBUNDLES_ARRAY[i].AMovie.ID(), 586, 619));
                    }
                    encontrado = GV.ENLACER.ASSETBUNDLES_ARRAY[i];
                    break;
                }
            }
            return encontrado;
        }
        
        /// <summary>
        /// Unloads each stored bundle whose hash passes the check and whose AssetBundle is not
        /// null. Unload(true) also destroys objects loaded from that bundle.
        /// </summary>
        public static void UnloadAll_AssetBundles()
        {
            int i = 0;
            bool condicion;
            for (i = 0; (i < GV.ENLACER.ASSETBUNDLES_ARRAY.Length); i++)
            {
                condicion = (GV.ENLACER.ASSETBUNDLES_ARRAY[i] == null);
                if (!(condicion))
                {
                    condicion = !IEFFECTS_lib.Ⴀ(GV.ENLACER.ASSETBUNDLES_ARRAY[i].hash, GV_packs.STAGEs.Ⴃ(2129456485, 1), 500, 474);
                    if (!(condicion))
                    {
                        condicion = !(GV.ENLACER.ASSETBUNDLES_ARRAY[i].AssetBundle != null);
                        if (!(condicion))
                        {
                            GV.ENLACER.ASSETBUNDLES_ARRAY[i].AssetBundle.Unload(true);
                            // The entry stays in the array with a replaced hash instead of being
                            // set to null. Find_AssetBundle therefore keeps scanning past it, and
                            // Anadir_AssetBundle will only reuse the slot if the new hash passes
                            // its own check.
                            GV.ENLACER.ASSETBUNDLES_ARRAY[i].hash = GV_packs.STAGEs.Ⴃ(2129456484, 0);
                            GV.ENLACER.Assetbundle_Count -= 1;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Defaults to mainserver, so a null CT or any use_assetserver value other than always or
        /// onlyifnotmine returns mainserver.
        /// </summary>
        public static ENLACER_lib.SourceServer Choose_Server(ENLACER_lib.ComunicatingType CT, string file)
        {
            ENLACER_lib.SourceServer servidor = ENLACER_lib.SourceServer.mainserver;
            bool condicion;
            condicion = (CT != null);
            if (condicion)
            {
                condicion = (CT.use_assetserver == ENLACER_lib.UseAssetServer.always);
                if (condicion)
                {
                    servidor = ENLACER_lib.SourceServer.assetserver;
                }
                else
                {
                    condicion = (CT.use_assetserver == ENLACER_lib.UseAssetServer.onlyifnotmine);
                    if (condicion)
                    {
                        // Under onlyifnotmine, the asset server is chosen only when the check on
                        // the file name, against a string built from the current user, returns
                        // false.
                        condicion = !GV_packs.ATENUACION.Ⴃ(file, PP_arg.Ⴍ(ATLAS_XmlDocument.Ⴍ(403475763, 4), GV.USER.CREDS.GetUser(), ATLAS_XmlDocument.Ⴍ(403475767, 0), 703, 703), 955, 1008);
                        if (condicion)
                        {
                            servidor = ENLACER_lib.SourceServer.assetserver;
                        }
                        // The log runs for every onlyifnotmine decision, whichever server was
                        // chosen.
                        UnityEngine.Debug.Log(TIMELINE_lib.ModInf_flash.Ⴈ(GUI_lib.BOOK_Item.Ⴄ(1898871182, 5), file, LOG_lib.Ⴈ(1800803179, 0), GV_packs.RAYCAST.Ⴅ(servidor, 2, 55), 306, 366));
                    }
                }
            }
            return servidor;
        }
        
        /// <summary>
        /// Returns true unless some non-null entry has vacio false. Null slots are skipped, and an
        /// empty array counts as an empty queue.
        /// </summary>
        public static bool Comprobar_COLA_DE_DESCARGAS_VACIA()
        {
            bool vacia = true;
            ENLACER_lib.ARCHIVO_DESCARGANDOSE archivo;
            ENLACER_lib.ARCHIVO_DESCARGANDOSE[] archivos;
            int i = 0;
            bool condicion;
            archivos = GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY;
            for (i = 0; (i < archivos.Length); i++)
            {
                archivo = archivos[i];
                condicion = (archivo == null);
                if (condicion)
                {
                    continue;
                }
                condicion = archivo.vacio;
                if (!(condicion))
                {
                    vacia = false;
                    break;
                }
            }
            return vacia;
        }
        
        /// <summary>
        /// Logs the instruction and item ID of every non-empty entry. Unlike
        /// Comprobar_COLA_DE_DESCARGAS_VACIA, it does not stop at the first one found.
        /// </summary>
        public static void Log_ColaDeDescargads()
        {
            ENLACER_lib.ARCHIVO_DESCARGANDOSE archivo = null;
            ENLACER_lib.ARCHIVO_DESCARGANDOSE[] archivos;
            int i = 0;
            bool condicion;
            archivos = GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY;
            for (i = 0; (i < archivos.Length); i++)
            {
                archivo = archivos[i];
                condicion = (archivo == null);
                if (condicion)
                {
                    continue;
                }
                condicion = archivo.vacio;
                if (!(condicion))
                {
                    UnityEngine.Debug.Log(SHAPES_lib.Convexhull.Ⴗ(new object[] {
                            ATLAS_XmlDocument.Ⴍ(403475500, 0),
                            archivo.DP.Instruction,
                            LOG_lib.Ⴈ(1800803179, 0),
                            archivo.DP.RI.ITEM_ID}, 114, 17));
                }
            }
        }
        
        public static bool Comprobar_Si_se_esta_descargando_actualmente(ENLACER_lib.ResourceInf RI)
        {
            // Builds a throwaway task using ITEM_ID for both constructor arguments and marks it
            // ready, then delegates to the two-argument overload with it.
            TASK_lib.TASK_ITEM tarea = new TASK_lib.TASK_ITEM(RI.ITEM_ID, RI.ITEM_ID);
            bool resultado;
            tarea.ready = true;
            resultado = Comprobar_Si_se_esta_descargando_actualmente(RI, tarea);
            return resultado;
        }
    }
}
