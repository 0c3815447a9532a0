/*
 * Coroutines that pace downloaded files into processing and choose which asset server to use.
 * Esperar_Y_Procesar first waits on CheckInteraction, then, on Android only, hands at most one
 * download per frame to ENLACER_lib.Add_Procesamientos_Pendiente, using the static
 * ultimo_frame_enlacer shared by all helpers. Check_WWW_Process waits out a pending download and
 * then charges it a share of the frame time. SERVER_TEST starts a speed test on every configured
 * server, waits for all of them, picks one by ping and error counts, and stores that domain in
 * PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection.Emit;
using static GV_packs;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.Networking;




namespace ALL
{
    public static partial class ENLACER_lib
    {
        public partial class DOWNLOAD_HELPER
        {
            
            #region 	////////////////////////////////////////////////////////////		[INITIALIZATION]		////////////////////////////////////////////////////////////
            #endregion
            
            
            #region 	////////////////////////////////////////////////////////////		[DEPENDENCIES]		////////////////////////////////////////////////////////////
            #endregion
            
            
            #region 	////////////////////////////////////////////////////////////		[BUILTIN ]		////////////////////////////////////////////////////////////
            #endregion
            
            
            #region 	////////////////////////////////////////////////////////////		[FUNCTIONS]		////////////////////////////////////////////////////////////
            #endregion
            
            
            public IEnumerator Esperar_Y_Procesar(ARCHIVO_DESCARGANDOSE AD, MonoBehaviour MB)
            {
                // Runs the interaction wait on MB's coroutine scheduler and resumes only after it
                // has finished.
                yield return MB.StartCoroutine(CheckInteraction());
                
                // If another download was already queued in this frame, keep waiting until
                // Time.frameCount moves past the recorded frame; on any other platform this loop
                // is skipped.
                while (ultimo_frame_enlacer == Time.frameCount && UnityEngine.Application.platform == RuntimePlatform.Android)
                    { yield return new WaitForEndOfFrame(); }
                
                // The frame is recorded before queuing, so any other waiter that wakes in this
                // same frame holds off until a later frame.
                ultimo_frame_enlacer = Time.frameCount;
                ENLACER_lib.Add_Procesamientos_Pendiente(AD);
            }
            
            /// <summary>
            /// TimeWithoutInteraction grows by the frame time only while the pointer is pressdown
            /// or moving in both the current and the last frame; any other state resets it to zero.
            /// The coroutine returns once that total reaches one second, and because the field
            /// persists, a call that arrives with it already at or above one second can return at
            /// once.
            /// </summary>
            public IEnumerator CheckInteraction()
            {
                if ((GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.pressdown || GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.moving) && 
                    ( GV.STAGEs.main.ACT.LAST.MouseStep == AA_lib.mouseStep.pressdown || GV.STAGEs.main.ACT.LAST.MouseStep == AA_lib.mouseStep.moving)   )
                    { TimeWithoutInteraction += Time.deltaTime; }
                else { TimeWithoutInteraction = 0f; }
                
                while (TimeWithoutInteraction < 1d) {
                    if ((GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.pressdown || GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.moving) && 
                        ( GV.STAGEs.main.ACT.LAST.MouseStep == AA_lib.mouseStep.pressdown || GV.STAGEs.main.ACT.LAST.MouseStep == AA_lib.mouseStep.moving)   )
                        { TimeWithoutInteraction += Time.deltaTime; }
                    else { TimeWithoutInteraction = 0f; }
                    yield return new WaitForEndOfFrame();
                }
            }
            
            
            public IEnumerator Check_WWW_Process(ARCHIVO_DESCARGANDOSE AD)
            {
                // Loops while Check_WWW_Process_SUBFUNCTION returns true and no online error is
                // flagged; an error ends the wait early.
                while (Check_WWW_Process_SUBFUNCTION(AD) && !AD.ONLINE_ERROR)
                    { yield return new WaitForEndOfFrame(); }
                
                // Splits the frame time across the active downloads. For example, 0.02 s with 4
                // downloads subtracts 0.005; Mathf.Max keeps the divisor at 1 or more when the
                // count is zero.
                AD.tiempo_esperado -= Time.deltaTime / Mathf.Max(GV.ENLACER.Descargas_Actuales, 1);
            }
            
            
            #region 	////////////////////////////////////////////////////////////		[UNITY-EVENTS]		////////////////////////////////////////////////////////////
            #endregion
            
            
            #region 	////////////////////////////////////////////////////////////		[INTERFACE REQUIREMENTS]		////////////////////////////////////////////////////////////
            #endregion

            /// <summary>
            /// Static, so the one-per-frame limit holds across every DOWNLOAD_HELPER instance.
            /// </summary>
            static int ultimo_frame_enlacer = 0; // frame en que se paso la ultima descarga a procesar (una por frame en Android)
        }
        
        
        #region 	////////////////////////////////////////////////////////////		[CALLABLED - from UNITY-EVENTS or OVERRIDES]  - EVITAR		////////////////////////////////////////////////////////////
        #endregion
        
        
        public static IEnumerator SERVER_TEST(MonoBehaviour MB) {
            
            // With no servers it logs and stops, leaving assetsserver unchanged.
            if (GV.ENLACER.assetsserver_array.Length == 0) {    Debug.Log(STAGEs.Ⴃ(2129456613, 0)); yield break;   }
            
            // A single server is adopted directly, with no testing and nothing saved to
            // PlayerPrefs.
            if (GV.ENLACER.assetsserver_array.Length == 1) {      Debug.Log(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775346847, 4)); GV.ENLACER.assetsserver = GV.ENLACER.assetsserver_array[0].domain; yield break;          }
            
            
            //		//////////////////////////////////////////////////////////////////////			PRIMERO ARRANCAN TODAS LAS COMPROBACIONES DE PING - LUEGO ARRANCAN TODAS LAS COMPROBACIONES DE DESCARGA
            for (int a = 0; a < GV.ENLACER.assetsserver_array.Length; a++) { MB.StartCoroutine(GV.ENLACER.assetsserver_array[a].SPEEDTEST());          }
            
            
            // Servers are checked in order, and each must clear both its ping and speed-test
            // flags. The tests all run at once, so the total wait is roughly that of the slowest
            // server.
            for (int b = 0; b < GV.ENLACER.assetsserver_array.Length; b++)
            {
                while (GV.ENLACER.assetsserver_array[b].DoingPing == true || GV.ENLACER.assetsserver_array[b].DoingSpeedTest == true) { yield return new WaitForEndOfFrame(); }
            }
            yield return new WaitForEndOfFrame();
            
            //		//////////////////////////////////////////////////////////////////////			ELIJO LA MEJOR OPCION
            
            int mejor_int = 0;
            // The search starts from the index of the currently selected domain, or from 0 if no
            // entry matches it.
            for (int a = 0; a < GV.ENLACER.assetsserver_array.Length; a++) { if (GV.ENLACER.assetsserver_array[a].domain == GV.ENLACER.assetsserver) {   mejor_int = a;   }   }
            
            bool primera_vez_ff = false;
            // First pass: a server with a positive ping wins only if its ping and its error count
            // are both strictly lower than the current best's. Because mejor_int moves as winners
            // are found, each later server is compared with the newest winner. For example, best
            // (0.3 s, 2 errors) loses to (0.1 s, 1 error).
            for (int a = 0; a < GV.ENLACER.assetsserver_array.Length; a++) { if (GV.ENLACER.assetsserver_array[a].ping > 0f) {   if (GV.ENLACER.assetsserver_array[a].ping < GV.ENLACER.assetsserver_array[mejor_int].ping && GV.ENLACER.assetsserver_array[a].errors < GV.ENLACER.assetsserver_array[mejor_int].errors)     {   primera_vez_ff = true; mejor_int= a;    }    }   }
            
            bool segunda_vez_ff = false;
            if (primera_vez_ff == false)
            {
                // Only if the first pass found nothing: take any other domain with fewer errors
                // than the current best.
                for (int a = 0; a < GV.ENLACER.assetsserver_array.Length; a++) { if (GV.ENLACER.assetsserver_array[a].errors < GV.ENLACER.assetsserver_array[mejor_int].errors && GV.ENLACER.assetsserver_array[a].domain != GV.ENLACER.assetsserver) {   segunda_vez_ff = true; mejor_int = a;   }   }
            }
            
            if (segunda_vez_ff == false)
            {
                // Runs whenever the second pass chose nothing, including after a first-pass pick.
                // It takes the lowest ping overall, with no positive-ping check here.
                for (int a = 0; a < GV.ENLACER.assetsserver_array.Length; a++) { if (GV.ENLACER.assetsserver_array[a].ping < GV.ENLACER.assetsserver_array[mejor_int].ping) {   mejor_int = a;   }   }
            }
            
            GV.ENLACER.assetsserver = GV.ENLACER.assetsserver_array[mejor_int].domain;
            // Saving right away makes the choice persist even if the app closes before Unity's
            // automatic save.
            UnityEngine.PlayerPrefs.SetString(LOG_lib.Ⴈ(1800803197, 1), GV.ENLACER.assetsserver);
            UnityEngine.PlayerPrefs.Save();
            
            // Logs the chosen index, its ping and its domain.
            Debug.LogWarning(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775346755, 5) + mejor_int + GUI_lib.BOOK_Item.Ⴄ(1898871196, 5) + GV.ENLACER.assetsserver_array[mejor_int].ping + GUI_lib.BOOK_Item.Ⴄ(1898871174, 5) + GV.ENLACER.assetsserver_array[mejor_int].domain);
            
        }
        
        
        #region 	////////////////////////////////////////////////////////////		[SUPER CALLED]  -   calledMustUpdate = true 		////////////////////////////////////////////////////////////
        #endregion
        
        
        #region 	////////////////////////////////////////////////////////////		[boil]		////////////////////////////////////////////////////////////
        #endregion
        

    }
}
