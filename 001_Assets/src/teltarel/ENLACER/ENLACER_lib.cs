/*
 * Inspects HTTP response headers and tracks how long an in-progress download has waited, flagging
 * a timeout error on the download record once that wait reaches a limit. tiempo_esperado
 * accumulates across calls, so the timeout only fires when Check_WWW_Process_SUBFUNCTION is called
 * repeatedly with the same record.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ALL
{
public static partial class ENLACER_lib
{
    public partial class DOWNLOAD_HELPER
    {

        /// <summary>
        /// Returns on the first header whose value passes the check, prefixed with "image/jpeg#";
        /// otherwise it logs every header and returns a fixed string.
        /// </summary>
        public string GetHTTPHeader(Dictionary<string, string> responseHeaders)
        {

            foreach (var item in responseHeaders)
            {
                if (GV_packs.ATENUACION.Ⴃ(item.Value, "image/jpeg", 389, 462))
                {
                    return "image/jpeg#" + item.Value; //Web format 
                }

            }

            // Reached only when no header matched.
            foreach (var item in responseHeaders)
            {
                Debug.Log(item.Key + "\" : \"" + item.Value);
            }

            return GV_packs.STAGEs.Ⴃ(2129456397, 0);

        }


        public static bool Check_WWW_Process_SUBFUNCTION(ARCHIVO_DESCARGANDOSE AD)
        {

            bool isDownloading = false;

            float timelimit;
            float wtime = 0;

            // Returns false when percent is 1 or more, or when vacio is set; otherwise it reports
            // downloading.
            if (AD.percent < 1)
            {
                if (AD.vacio)
                {
                    return isDownloading;
                }

                isDownloading = true;
                // The increment is split among the active downloads (counted as at least 1) and
                // capped at 0.05; e.g. deltaTime 0.1 with 4 downloads adds 0.025.
                AD.tiempo_esperado += Mathf.Min(0.05f, Time.deltaTime / (Mathf.Max(GV.ENLACER.Descargas_Actuales, 1)));
            }
            else
            {
                return isDownloading;
            }

            wtime = 1;
            if (AD.DP.MultiPACK)
            {
                wtime = AD.DP.SubPaquetes.Length;
            }

            if ((AD.DP.Instruction == ATLAS_Instruction.DirectDOWNLOAD))
            { //Direct Download
                timelimit = 2000;
            }

            float baseSize = 0;
            float webdimExtraRate = 0;
            if (AD.DP.MultiPACK)
            {
                baseSize = (5 * (1 + GV.ENLACER.Descargas_Actuales));

                // With estimated size 1000, minimum rate 100 and 1 active download, this gives 20
                // + 10 = 30, which the 60 floor then raises.
                timelimit = ((AD.EstimatedPaqSize * 2f) / GV.ENLACER.Minimum_Bytes_per_Second + baseSize);
            }
            else
            {
                baseSize = 5 * (1 + GV.ENLACER.Descargas_Actuales);

                timelimit = baseSize;
            }

            timelimit += webdimExtraRate;
            timelimit = Mathf.Max(timelimit, 60f);



            // A positive MaxWait replaces the computed limit, bypassing the 60 floor.
            if (AD.DP.CT.MaxWait > 0)
            {
                timelimit = AD.DP.CT.MaxWait;
            }

            // The error flags are set, but the method still returns true.
            if (AD.tiempo_esperado >= timelimit)
            {
                AD.ONLINE_ERROR = true;
                AD.error_timelimit = true;
                AD.error_message = PAGES_lib.ATLAS_CompContainer.Ⴍ(1775346931, 3);
            }

            return isDownloading;
        }

        /// <summary>
        /// Pairs a field name with its value.
        /// </summary>
        public class WWWField
        {
            public string field = GV_packs.STAGEs.Ⴃ(2129456482, 6);
            public string valor = GV_packs.STAGEs.Ⴃ(2129456483, 7);

            public WWWField(string field, string valor)
            {
                this.field = field;
                this.valor = valor;
            }
        }
    }
}
}
