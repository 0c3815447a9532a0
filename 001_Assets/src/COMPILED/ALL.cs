/*
 * Groups pending downloads into multi-item packages and serializes a package's entries into a
 * compressed request string. It also defines AssetServer, which keeps a server's domain and runs
 * timed ping and speed-test coroutines against it. Every routine here works on the shared
 * GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY and its descargas_pendientes counter. AddToSimilarPACKAGE
 * fills slots in that array, and GenerarListadoDeSubpaquetes turns a package's SubPaquetes into
 * the text sent for it.
 */
using System;
using Ionic.Zlib;
using System.Collections;
using System.Collections.Generic;

using System.Text;
using UnityEngine;
using System.Security.Cryptography;


namespace ALL { 
public static partial class ENLACER_lib
{
    static UTF8Encoding textConverter = new UTF8Encoding();
   
    static WWW W3 = new WWW(string.Empty);
    
    public partial class AssetServer
    {
        /// <summary>
        /// Base address of the server: SPEEDTEST prefixes it to the request path, and GetPing
        /// resolves a rewritten form of it to a host.
        /// </summary>
        public string domain;

        public float ping;
        public bool DoingPing = false;
        public bool DoingSpeedTest = false;

        /// <summary>
        /// Reset to zero whenever SPEEDTEST finishes, whether or not the request completed.
        /// </summary>
        public int errors;
        public AssetServer(string domain)
        {
            this.domain = domain;
        }

        /// <summary>
        /// Coroutine: DoingPing stays true for its whole run, so callers can poll it to know when
        /// ping holds the new value.
        /// </summary>
        public IEnumerator GetPing()
        {
            DoingPing = true;
            Ping p = new Ping(gethostbyname(domain.Replace(COLOR_lib.RGB_HSL_parser.Ⴃ(1429668575, 6), GUI_lib.BOOK_Item.Ⴄ(1898871087, 2))));

            yield return new WaitForEndOfFrame();

            float t = 0.0f;
            // Waits at most about three seconds of frame time, then reads p.time whether or not
            // the ping finished.
            while (!p.isDone && t < 3f)
            {
                yield return new WaitForEndOfFrame();
                t += Time.deltaTime;
            }

            ping = p.time;
            DoingPing = false;
        }

        /// <summary>
        /// Coroutine that posts to the speed-test path and gives up after roughly three seconds;
        /// the response is not read here.
        /// </summary>
        public IEnumerator SPEEDTEST()
        {
            DoingSpeedTest = true;
            WWWForm f = new WWWForm();
            // One field makes the form non-empty, so the WWW request goes out as a POST.
            f.AddField("", "");

            float t = 0.0f;
            WWW w = new WWW(domain + "/siteinfo/speedtest.bin", f);

            while (!w.isDone)
            {
                t += Time.deltaTime;
                if (t > 3f) break;
                yield return new WaitForEndOfFrame();
            }
            DoingSpeedTest = false;
            errors = 0;
        }

        public bool activo = true;                   // false: la lista de servidores lo desactiva
        public int local_update_errors = 0;          // errores por no estar actualizado
        public string last_update = string.Empty;    // su ultima actualizacion, segun TestAssetServer

        public override string ToString()
        {
            return domain;
        }

    }

    /// <summary>
    /// Walks the pending-download slots by the descargas_pendientes count.
    /// </summary>
    static void Accordion_DescargasPendientes()
    {
        int actual = 0;
        for (int i = 0; i < GV.ENLACER.descargas_pendientes; i++)
        {
            if (GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[actual] == null)
            {
                // Moves the last counted entry into an empty slot and clears the last slot.
                GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[actual] = GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[GV.ENLACER.descargas_pendientes - 1];
                GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[GV.ENLACER.descargas_pendientes - 1] = null;
                i--;
                continue;
            }
            if (GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[actual].Instruction == ATLAS_Instruction.undefined)
            {
                // Entries with an undefined instruction are handled the same way as empty slots.
                GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[actual] = GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[GV.ENLACER.descargas_pendientes - 1];
                GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[GV.ENLACER.descargas_pendientes - 1] = null;
                i--;
                continue;
            }
        }

    }


    /// CONSULTA SI HAY ALGUNA TAREA QUE SEA SIMILAR, si hay lo añade a la cola, si no crea una cola nueva.

    static void AddToSimilarPACKAGE(DESCARGA_PENDIENTE DP)
    {

        bool FIND = false;

       

        for (int i = 0; i < GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY.Length; i++)
        {
            // Occupied slots are expected to be contiguous, so the first null ends the scan.
            if (GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i] == null) break;

            // A candidate package must be a waiting multi-package with the same source server,
            // NotImportant flag and request type as DP.
            if (!GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].MultiPACK) continue;
            if (!GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].esperando) continue;
            if (GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].RI.SourceServer != DP.RI.SourceServer) continue;
            if (GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].RI.NotImportant != DP.RI.NotImportant) continue;

            if ((GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].CT.requestType != DP.CT.requestType)) continue;

            // COMPRUEBA SI HAY ESPACIO LIBRE EN EL PACKAGE
            if (GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].SubPaquetes != null)
            {
                // A full package is passed over, and the search goes on to the next compatible
                // package.
                for (int paqLibre = 0; paqLibre < GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].SubPaquetes.Length; paqLibre++)
                {
                    if (GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].SubPaquetes[paqLibre] == null)
                    {
                        GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].SubPaquetes[paqLibre] = new SubPaquete(DP.RI, DP.Instruction, DP.recipiente, DP.TI);

                        FIND = true;
                        break; //ALGUNA TAREA ES COMPATIBLE
                    }

                    // A slot holding an undefined instruction counts as free and is overwritten.
                    if (GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].SubPaquetes[paqLibre].Instruction == ATLAS_Instruction.undefined)
                    {
                        GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].SubPaquetes[paqLibre] = new SubPaquete(DP.RI, DP.Instruction, DP.recipiente, DP.TI);
                        FIND = true;
                        break;
                    }


                }
            }
            else {

                // Packages without a sub-array get one of DescargasPorPaquete slots, and DP takes
                // slot 0.
                GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].SubPaquetes = new SubPaquete[GV.ENLACER.DescargasPorPaquete];

                GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].SubPaquetes[0] = new SubPaquete(DP.RI, DP.Instruction, DP.recipiente, DP.TI);
                FIND = true;
                //ALGUNA TAREA ES COMPATIBLE
            }

            if (FIND)
            {
                // DP's own request now lives inside the other package, so DP is reset.
                DP.Reset();
                break;
            }
        }

        //SI ALGUNA TAREA ES COMPATIBLE AÑADE LO QUE QUEREMOS DESCARGAR AL FINAL
        if (FIND == false) 
        { //SI NINGUNA TAREA ES COMPATIBLE SE AÑADE COMO MUEVO A LA COLA

     
            // Built before DP's fields are overwritten, so it keeps the original resource,
            // instruction, recipients and TI.
            SubPaquete firstRequest = new SubPaquete(DP.RI, DP.Instruction, DP.recipiente, DP.TI);

            DP.RI = new ResourceInf(ENC_lib.Generate_Unique_Name(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775346733, 2)), GV_packs.STAGEs.Ⴃ(2129456483, 7), true, DP.RI.SourceServer); //RENOMBRAMOS LA INFORMACIÓN DEL RECURSO
            // DP.RI was replaced on the line before, so the flag is copied back from the saved
            // first request.
            DP.RI.NotImportant = firstRequest.RI.NotImportant;
            DP.recipiente = new string[] {  };
            DP.TI = null;

            DP.MultiPACK = true;

            DP.esperando = true;
            // Reads the old DP.CT before it is replaced. A GET_CACHEABLE request becomes
            // GET_CACHEABLE_MULTI, and any other type becomes GET_UNCACHEABLE_MULTI.
            DP.Instruction = DP.CT.requestType == RequestType.GET_CACHEABLE ? ATLAS_Instruction.GET_CACHEABLE_MULTI : ATLAS_Instruction.GET_UNCACHEABLE_MULTI;

            DP.CT = GV.ENLACER.FindCT(DP.Instruction);

            DP.SubPaquetes = new SubPaquete[GV.ENLACER.DescargasPorPaquete];
            DP.SubPaquetes[0] = firstRequest;
        
            // The new package goes into the first null slot, or else the first slot whose entry is
            // not waiting, overwriting that entry. The counter rises in both cases.
            for (int i = 0; i < GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY.Length; i++)
            {
                if (GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i] == null)
                {
                    GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i] = DP;
                    GV.ENLACER.descargas_pendientes++;
                    break;
                }

                if (GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].esperando) continue;
                
                GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i] = DP;
                GV.ENLACER.descargas_pendientes++;

                break;
            }
        }
    }

    /// <summary>
    /// Returns the Base64 text of the gzipped listing. It needs at least one usable entry, because
    /// an empty listing makes Remove(0, 1) throw ArgumentOutOfRangeException.
    /// </summary>
    public static string GenerarListadoDeSubpaquetes(SubPaquete[] SubPaquetes)
    {

        string MultiPaquete = "";

        

        ATLAS_Instruction lastInstr = ATLAS_Instruction.undefined;


        for (int i = 0; true; i++)
        {
            // Stops at the end of the array, a null entry, or an entry without resource info.
            if (i >= SubPaquetes.Length || SubPaquetes[i] == null || (SubPaquetes[i].RI == null))
                break;
            if (ASIGNADORES_lib.Ⴐ(SubPaquetes[i].RI.ITEM_ID, GV_packs.STAGEs.Ⴃ(2129456485, 1), 538, 570))
                break;

            //NO UTIIZARÉ LA SERIALIZACIÓN DE OBJETOS PORQUE NO QUIERO PERDER EL CONTROL TOTAL SOBRE LA 
            //CREACIÓN DEL PAQUETE

            if (SubPaquetes[i].Instruction != lastInstr)
            {
                // A new instruction group starts only when the instruction changes. For
                // instructions X, X, Y the output is one X group with two items followed by one Y
                // group.
                MultiPaquete += ATLAS_XmlDocument.Ⴍ(403475464, 3);
                lastInstr = SubPaquetes[i].Instruction;
                MultiPaquete += lastInstr + "${";
            }

            // Each item adds ITEM_ID#DataHash#. The last item's trailing '#' is dropped after the
            // loop.
            MultiPaquete += SubPaquetes[i].RI.ITEM_ID +
                            "#" + SubPaquetes[i].RI.DataHash +
                            "#";

           
        }

        // Drops the first character of the built text.
        MultiPaquete = MultiPaquete.Remove(0, 1);
        MultiPaquete = MultiPaquete.Replace(Ionic.Zlib.SharedUtils.Ⴈ(220643123, 7), ATLAS_XmlDocument.Ⴍ(403475468, 7));

        MultiPaquete = MultiPaquete.Remove(MultiPaquete.Length - 1, 1);

        string B64Result = ENC_lib.StrToB64GZipped(MultiPaquete);

        
        return (B64Result);

    }

    /// <summary>
    /// Records FindedInstr in the first undefined slot unless an earlier slot already holds it. For
    /// [A, undefined, undefined], adding B gives [A, B, undefined], and adding A again changes
    /// nothing.
    /// </summary>
    static void AddInstructionTipe(ref ATLAS_Instruction[] InstructionsTypes, ATLAS_Instruction FindedInstr)
    {
        for (int q = 0; q < InstructionsTypes.Length; q++)
        {
            if (InstructionsTypes[q] == ATLAS_Instruction.undefined)
            {
                InstructionsTypes[q] = FindedInstr;
                break;
            }

            // A full array without a match is left unchanged.
            if (InstructionsTypes[q] == FindedInstr) break;
        }
    }

}
}
