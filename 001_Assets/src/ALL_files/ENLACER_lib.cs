/*
 * Chooses a working asset server and keeps shared download and processing bookkeeping in the
 * global GV.ENLACER state, alongside small XML, date, enum-name and platform-folder helpers.
 * ChooseAssetServer is a coroutine: it parses the server list, downloads a JSON test record,
 * copies each server's remote update date and resets its local update errors when that date
 * changed, then probes the servers in order and selects the first one that passes. The server
 * error counters it reads are also raised by AddErrorToAssetserver, so failures reported elsewhere
 * push a server out of later selections. The slot helpers reuse free array entries and grow their
 * arrays through MEM_lib.Grow_Builtin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using UnityEngine;
using System.Net;

namespace ALL
{
    public static partial class ENLACER_lib
    {
        static float Last_DownloadTime = 0;

        /// <summary>
        /// Resolves the name through Dns.GetHostEntry and returns only the first entry of the
        /// address list as text, which may be IPv4 or IPv6 depending on resolver order.
        /// </summary>
        public static string gethostbyname(string URL)
        {
            IPHostEntry hostinfo;
            hostinfo = Dns.GetHostEntry(URL);
            return ((IPAddress)(hostinfo.AddressList[0])).ToString();
        }

        /// <summary>
        /// Does an exact, case-sensitive domain match only; it ignores activo and the error
        /// counters, so a listed but disabled server still returns true.
        /// </summary>
        public static bool IsAssetServerActive(string PreferedAsseServer)
        {
            for (int i = 0; i < GV.ENLACER.assetsserver_array.Length; i++)
            {
                if (GV.ENLACER.assetsserver_array[i].domain == PreferedAsseServer)
                {
                    return (true);
                }
            }
            return (false);
        }


        /// <summary>
        /// Must run through MB.StartCoroutine; each nested yield waits for the inner coroutine, so
        /// the test download finishes before any server is evaluated.
        /// </summary>
        public static IEnumerator ChooseAssetServer(MonoBehaviour MB)
        {
            // Starting at int.MaxValue lets the first eligible server pass the strict less-than
            // test on local_update_errors.
            int bestErrCount = int.MaxValue;
            // The list must be parsed first, because both loops below walk assetsserver_array.
            ENLACER.ParseAssetServerList(GV.ENLACER.MonoResources_ROOT_URL + GV.ENLACER.AssetsServersListFile);
            dbg.Log("Buscando Server con errorcount: " + bestErrCount);
            foreach (var item in GV.ENLACER.assetsserver_array)
            {
                Cpntainer_lib.dbg.Log("Candidate Assets Server : " + item.domain + " errors count : " + item.errors + " Active" + item.activo);
            }

            // The test URL is the resources root, then the services directory, then the directory
            // extracted from the RSP name mapped to TestAssetServer.
            string URL_TEST_SERVER = GV.ENLACER.MonoResources_ROOT_URL + GV.ENLACER.DIR_SERVICES + container.ExtractDir(GV.ENLACER.TypeToRSP(typeof(TestAssetServer)));
            Cpntainer_lib.dbg.Log("request:" + URL_TEST_SERVER + " ...");
            RequestData TestReq = new RequestData();
            TestReq.ExternalCustomURL = URL_TEST_SERVER;
            TestReq.quieroDescargaForzosa = true;
            yield return (MB.StartCoroutine(GV.ENLACER.RequestANewDownloadFORCE(TestReq)));
            // With no data the coroutine stops here, leaving currentAssetServerIndex and all
            // counters unchanged.
            if (TestReq.RecipienteDescargado.data == null)
            {
                yield break;
            }
            Cpntainer_lib.dbg.Log("AssetServer Results ... Descarga ATLAS Tamaño : " + TestReq.RecipienteDescargado.data.Length);
            // UAT_LastUpdate is read with the same index as assetsserver_array, so the JSON must
            // hold at least as many entries as there are servers.
            TestAssetServer MyTestResults = LitJson.JsonMapper.ToObject<TestAssetServer>(System.Text.Encoding.UTF8.GetString(TestReq.RecipienteDescargado.data));

            
            for (int i = 0; i < GV.ENLACER.assetsserver_array.Length; i++)
            {
                Cpntainer_lib.dbg.Log("UPDATE " + i);
                AssetServer NODE = GV.ENLACER.assetsserver_array[i];
                
                Cpntainer_lib.dbg.Log("UPDATE " + i + "(" + NODE.domain + ")" + " ... LOCAL UPDATE ERRORS : " + NODE.local_update_errors + " remote date update : " + NODE.last_update + " local update date " + MyTestResults.UAT_LastUpdate[i]);
                
                // A changed date counts as a server update: if the stored date is "A" and the
                // record says "B", last_update becomes "B" and local_update_errors goes back to 0.
                if (NODE.last_update != MyTestResults.UAT_LastUpdate[i])
                {
                    NODE.last_update = MyTestResults.UAT_LastUpdate[i];
                    Cpntainer_lib.dbg.Log("UPDATE DATE " + NODE.last_update + " suponiendo que se ha actualizado, error reset:" + NODE.local_update_errors);
                    NODE.local_update_errors=0; //hemos detectado actualización, resetea los errores causados por no actualización
                }

            }
            

            for (int i = 0; i < GV.ENLACER.assetsserver_array.Length; i++)
            {
                AssetServer NODE = GV.ENLACER.assetsserver_array[i];
                Cpntainer_lib.dbg.Log("1.- Evaluar :" + NODE + " Err count:" + NODE.local_update_errors + " con el mejor err:" + bestErrCount);
                
                
                // A server is eligible only when it is active, its errors are within
                // maxtolerablesERRORES, and its local_update_errors are both below the best so far
                // and within MAXIMUM_LAST_UPDATE_ERROR_TOLERATED; with a tolerance of 3, a server
                // with 2 local errors, 0 errors and activo true qualifies.
                if (NODE.local_update_errors < bestErrCount && NODE.local_update_errors <=GV.ENLACER.MAXIMUM_LAST_UPDATE_ERROR_TOLERATED && NODE.errors<= GV.ENLACER.maxtolerablesERRORES && NODE.activo)
                {
                    // Any domain not matched below keeps the loopback address for the liveness
                    // check.
                    string myIp = "127.0.0.1";
                            
                    Cpntainer_lib.dbg.Log("1.-Server " + NODE + " Revisado con el mejor err:" + NODE.local_update_errors + " last UPDATE:"+ NODE.last_update);
                    if (NODE.domain == UNIVERSAL_MOM.Timer("150"))
                    {
                        myIp = GV.ENLACER.gethostbyname("www.assets-primary.example");
                    }
                    else if (NODE.domain == UNIVERSAL_MOM.Timer("35"))
                    {
                        myIp = GV.ENLACER.gethostbyname("www.assets-secondary.example");
                    }
                    else if (NODE.domain =="127.0.0.1")
                    {
                        myIp = "127.0.0.1";
                    }

                    // Only a host that answers the liveness check gets the probe request;
                    // otherwise the server is charged 5 errors and the loop moves on to the next
                    // one.
                    if (GV.ENLACER.IsHostAlive(myIp))
                    {
                        // The outcome is read back from GV.ENLACER.RQ.Req, the request manager's
                        // current request, so nothing else may replace it between sending and the
                        // check below.
                        yield return (MB.StartCoroutine(GV.ENLACER.RQ.CreateAndSendRequest(new RequestData("http://" + NODE.domain + UNIVERSAL_MOM.Timer_Hide("3221190260"), RequestData.ipfsresource, ManagerRequest.RequestType.texture))));
                        if (GV.ENLACER.RQ.Req.UWR_error)
                        {
                            // A failed probe costs 10 errors, and the break ends the whole search,
                            // so later servers are not tried in this run.
                            GV.ENLACER.assetsserver_array[i].errors+=10;//escucha errores de request
                            Cpntainer_lib.dbg.LogWarning("Location Unreachaeble workaround fail for server " + NODE);
                            break;
                        }
                        else
                        {
                            bestErrCount = NODE.errors;
                            // Re-confirming the server that is already current changes nothing and
                            // writes no switch log entry.
                            if (GV.ENLACER.currentAssetServerIndex != i)
                            {
                                GV.LOG.Add(LOG_lib.OEM_Log.AssetsServerChanged("Switched to Asset Server to " + GV.ENLACER.assetsserver_array[i]));
                                Cpntainer_lib.dbg.Log("    =======>>>> Nuevo SERVIDOR SELECCIONADOR (" + GV.ENLACER.assetsserver_array[i] + ")");
                                GV.ENLACER.currentAssetServerIndex = i;
                            }

                            break; //salimos de la función y dejamos que el script cliente se ponga a trabajar con el asset seleccionado
                        }
                    }
                    else
                    {
                        // After enough such penalties errors exceeds maxtolerablesERRORES and the
                        // server fails the eligibility test on later runs.
                        GV.ENLACER.assetsserver_array[i].errors+=5;//suele ser falta de red (aunque tambien podria ser un fallo temporal de las DNS)
                    }

                }
                else if (NODE.activo == false)
                {
                    // The remaining branches only log; because inactivity is tested first, an
                    // inactive server that also has too many errors is reported as inactive.
                    Cpntainer_lib.dbg.Log(NODE + " TIENE EL SERVER DESACTIVADO!! ============================================================"); 
                }
                else if (NODE.errors > GV.ENLACER.maxtolerablesERRORES)
                {
                        Cpntainer_lib.dbg.Log(NODE + " El numero de errores es superior a lo permitido. ConUN ERRCOUNT:" + NODE.errors); 
                        
                }
                else
                {
                    // Reached by active servers within the error limit that fail only the
                    // local_update_errors tests.
                    Cpntainer_lib.dbg.Log(NODE + " No hizo falta entrar - no previa carga + " + NODE.errors + " - "); //el precargado previo es el asignado y usado en el inicio 
                }

            }

        }

        /// <summary>
        /// Increments errors on every entry whose domain matches, so duplicate entries are each
        /// charged; an unknown domain changes nothing.
        /// </summary>
        public static void AddErrorToAssetserver(string domain)
        {

            for (int i = 0; i < GV.ENLACER.assetsserver_array.Length; i++)
            {
                if (GV.ENLACER.assetsserver_array[i].domain == domain)
                {
                    GV.ENLACER.assetsserver_array[i].errors++;
                    Debug.LogWarning(GV.TIMELINE.Translate(TIMELINE_lib.OEM_Timeline.rn_error, 30) + " Añadiendo ERROR AL ASSETSERVER " + domain + " errores:" + GV.ENLACER.assetsserver_array[i].errors);
                }
            }

        }

        /// <summary>
        /// Serialises the entire document through an XmlTextWriter writing into a StringWriter and
        /// returns the accumulated text.
        /// </summary>
        public static string DocToString(XmlDocument doc)
        {
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
            doc.WriteTo(xmlTextWriter);
            string ret = stringWriter.ToString();
            return (ret);

        }
        /// <summary>
        /// WriteContentTo writes only the children, not the node's own tags, so for
        /// &lt;a&gt;&lt;b/&gt;&lt;/a&gt; the result holds just the b element.
        /// </summary>
        public static string NodeToString(XmlNode node)
        {
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
            node.WriteContentTo(xmlTextWriter);
            string ret = stringWriter.ToString();
            return (ret);

        }


        /// <summary>
        /// Returns true only while the current date from GV.SOFTWARE.Time() is earlier than the
        /// day, month and year in HD, comparing year first, then month, then day; with HD day 10 in
        /// the current month and year, day 9 gives true and day 10 or later gives false.
        /// </summary>
        public static bool CheckHashDate_LaberintFunction(ENLACER_lib.HashDate HD)
        {
            DateTime currentTime = GV.SOFTWARE.Time();
            int day = currentTime.Day;
            int month = currentTime.Month;
            int year = currentTime.Year;
            bool doUpdate;

            if (year >= HD.ano)
            {
                if (year == HD.ano)
                {
                    if (month >= HD.mes)
                    {
                        if (month == HD.mes)
                        {
                            if (day >= HD.dia)
                            {
                                doUpdate = false;
                            }
                            else
                            {
                                doUpdate = true;
                            }

                        }
                        else
                        {
                            doUpdate = false;
                        }
                    }
                    else
                    {
                        doUpdate = true;
                    }
                }
                else
                {
                    doUpdate = false;
                }
            }
            else
            {
                doUpdate = true;
            }

            // Both dates and versions are logged only in the false case.
            if (doUpdate == false)
            {
                Debug.Log(GV.TIMELINE.Translate(TIMELINE_lib.OEM_Timeline.rn_error, 13) + "dia:" + HD.dia + " mes:" + HD.mes + " ano:" + HD.ano + " version:" + HD.version);
                Debug.Log(" - s:dia:" + day + " mes:" + month + " ano:" + year + " version:" + GV.SOFTWARE.CurrentVersion);
            }
            return (doUpdate);
        }
        

        /// <summary>
        /// Takes the first slot that is null or marked vacio, replacing it with a fresh object that
        /// holds DP; returns null only if the scan finds no free slot.
        /// </summary>
        public static ARCHIVO_DESCARGANDOSE Anadir_DESCARGA_EN_CURSO(DESCARGA_PENDIENTE DP)
        {
            for (int i = 0; i < GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY.Length; i++)
            {
                if (GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY[i] == null)
                {
                    GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY[i] = new ENLACER_lib.ARCHIVO_DESCARGANDOSE();
                }
                if (GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY[i].vacio == true)
                {
                    GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY[i] = new ENLACER_lib.ARCHIVO_DESCARGANDOSE();
                    GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY[i].vacio = false;
                    GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY[i].DP = DP;
                    // Filling the last slot grows the array at once, so the next call finds room;
                    // with length 4, filling index 3 triggers the growth.
                    if (i >= GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY.Length - 1)
                    {
                        //se ha ocupado el último hueco, no queda espacio
                        Debug.LogWarning(GV.TIMELINE.Translate(TIMELINE_lib.OEM_RN.download, 2)+"AMPLIANDO ARRAY POR OVERFLOW");
                        MEM_lib.Grow_Builtin(ref GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY); //ampliar el array
                    }
                    return (GV.ENLACER.ARCHIVOS_DESCARGANDOSE_ARRAY[i]);
                }
            }
            Debug.Log(GV.TIMELINE.Translate(TIMELINE_lib.OEM_RN.download, 8));
            return (null);  //alcanza el final
        }
        

        /// <summary>
        /// Compares the given name with each enum member's ToString, case-sensitively; an unknown
        /// name is logged and mapped to undefined.
        /// </summary>
        public static ATLAS_Instruction InstructionNameToNumber(string InstructionName)
        {
            foreach (ATLAS_Instruction Instruction in Enum.GetValues(typeof(ATLAS_Instruction)))
            {
                if(InstructionName == Instruction.ToString())
                {
                    return(Instruction);
                }
            }
            Debug.Log(GV.SCR.Translate(SCRIPT_RN.obsolete,1));
            return(ATLAS_Instruction.undefined);
        }
        

        public static PAGES_lib.ATLAS_StageTypes StageToNumber(string StageName)
        {
            // One translated field name is remapped to "SplashScreen" before the enum search.
            if(StageName==GV.LAZY.Translate(LazyFinder.LAZY_RN.Field,1))
            {
                StageName="SplashScreen";
            }

            foreach (PAGES_lib.ATLAS_StageTypes Stagicle in Enum.GetValues(typeof(PAGES_lib.ATLAS_StageTypes)))
            {
                if (StageName == Stagicle.ToString())
                {
                    return (Stagicle);
                }
            }
            Debug.Log(GV.TIMELINE.Translate(TIMELINE_lib.OEM_Timeline.rn_error, 8));
            return (PAGES_lib.ATLAS_StageTypes.undefined);
        }
    
        public static void Add_Procesamientos_Pendiente(ARCHIVO_DESCARGANDOSE Data)
        {
            // Growth happens while two slots of slack remain; with length 8 and 6 pending entries,
            // 6 + 2 >= 8 triggers it.
            if (GV.ENLACER.ProcessingPendientes + 2 >= GV.ENLACER.Procesamientos_Pendientes.Length)
            {
                Debug.LogWarning(GV.ENLACER.Translate(ENLACER_RN.rn_proces,0));
                MEM_lib.Grow_Builtin(ref GV.ENLACER.Procesamientos_Pendientes);
            }
            for (int i = 0; i < GV.ENLACER.Procesamientos_Pendientes.Length; i++)
            {
                if (GV.ENLACER.Procesamientos_Pendientes[i] == null)
                {
                    GV.ENLACER.Procesamientos_Pendientes[i] = new ATLAS_PendienteDeProcesamiento();
                }
                // The first entry not waiting is replaced, counted in both counters, given its own
                // index in ArrayPos and handed straight to Launch_ProcessingFX; if none is free
                // the method returns without counting anything.
                if (GV.ENLACER.Procesamientos_Pendientes[i].esperando==false)
                {
                    GV.ENLACER.Procesamientos_Pendientes[i] = new ATLAS_PendienteDeProcesamiento();
                    GV.ENLACER.Procesamientos_Pendientes[i].Data = Data;
                    GV.ENLACER.Procesamientos_Pendientes[i].esperando =true;
                    GV.ENLACER.Procesamientos_Pendientes[i].ArrayPos=i;
                    GV.ENLACER.ProcessingPendientes++;
                    GV.ENLACER.MaxProcessingPendientes++;
                    GV.ENLACER.Launch_ProcessingFX(new PP_arg(GV.ENLACER.Procesamientos_Pendientes[i]));//procesa inmediatamente, no usa el modo lento
                    return;
                }
            }
            
        }

        /// <summary>
        /// Works like Add_Procesamientos_Pendiente with the same two-slot growth rule, but only
        /// parks the entry: it sets no ArrayPos and launches nothing, and returns the stored entry,
        /// or null if no slot was free.
        /// </summary>
        public static ATLAS_PendienteDeProcesamiento Add_FreezedUntilNeeded(ARCHIVO_DESCARGANDOSE Data)
        {
            if (GV.ENLACER.Freezed + 2 >= GV.ENLACER.FreezedUntilNeeded.Length)
            {
                Debug.LogWarning(COLOR_lib.ATLAS_Color.Translate(ATLAS_RN.content, 5));
                MEM_lib.Grow_Builtin(ref GV.ENLACER.FreezedUntilNeeded);
            }
            for (int i = 0; i < GV.ENLACER.FreezedUntilNeeded.Length; i++)
            {
                if (GV.ENLACER.FreezedUntilNeeded[i] == null)
                {
                    GV.ENLACER.FreezedUntilNeeded[i] = new ATLAS_PendienteDeProcesamiento();
                }
                if (GV.ENLACER.FreezedUntilNeeded[i].esperando == false)
                {
                    GV.ENLACER.FreezedUntilNeeded[i] = new ATLAS_PendienteDeProcesamiento();
                    GV.ENLACER.FreezedUntilNeeded[i].Data = Data;

                    GV.ENLACER.FreezedUntilNeeded[i].esperando = true;
                    GV.ENLACER.Freezed++;

                    return(GV.ENLACER.FreezedUntilNeeded[i]);
                }
            }
            return(null);
            
        }

        /// <summary>
        /// Routes the dbg.Log calls in this class to the shared GV.LOG console.
        /// </summary>
        static LOG_lib.DebugConsole dbg { get { return GV.LOG; } }

        // carpeta de los assetbundles de cada plataforma en el servidor
        public static string GetPlatformFolder(RuntimePlatform platform)
        {
            // Every platform not listed, such as IPhonePlayer or LinuxPlayer, falls through to the
            // "Windows" folder.
            switch (platform)
            {
                case RuntimePlatform.Android: return "Android";
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.OSXPlayer: return "OSX";
                case RuntimePlatform.OSXWebPlayer:
                case RuntimePlatform.WindowsWebPlayer: return "WebPlayer";
                default: return "Windows";
            }
        }
    }//END CLASS
}//END NAMESPACE
