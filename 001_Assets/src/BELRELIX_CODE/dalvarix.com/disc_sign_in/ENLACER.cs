/*
 * Describes downloads for a Unity client and times a request to an asset server. ComunicatingType
 * says how to send a request, and ResourceInf says which item to fetch and from which server.
 * DESCARGA_PENDIENTE joins these two and turns them into a URL with ServerUrl.
 * ARCHIVO_DESCARGANDOSE wraps one DESCARGA_PENDIENTE with the transfer results and feeds the
 * shared GV.ENLACER average speed, and ATLAS_PendienteDeProcesamiento wraps that in turn. The Copy
 * methods chain down these layers, and ChooseBestAssetServer writes one server's ping for
 * comparison.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static GV_packs;

namespace ALL
{
public static partial class ENLACER_lib {
  /// <summary>
  /// One part of a multi-part download, carrying its own resource, instruction, target array and
  /// task, plus a rough size used for planning.
  /// </summary>
  public class SubPaquete{
     public ResourceInf RI;
     public ATLAS_Instruction Instruction;
     public string[] recipiente;
     public TASK_lib.TASK_ITEM TI;
     public float EstimatedDownloadSizeKb;

     public SubPaquete(ResourceInf RI,
                       ATLAS_Instruction Instruction,
                       string[] recipiente,
                       TASK_lib.TASK_ITEM TI){

           this.RI=RI;
           this.Instruction=Instruction;
           this.recipiente=recipiente;
           this.TI=TI;

           // Runs last so the estimate sees the instruction assigned just above.
           ComputeStimatedSizeKb();
     }

     /// <summary>
     /// Looks up a fixed size in Kb from the instruction. DownloadPAG gives 60, DownloadTEXTURE 100
     /// and DownloadMESH 250, and any other instruction keeps the default of 1.
     /// </summary>
     void ComputeStimatedSizeKb(){

           EstimatedDownloadSizeKb=1f;

           if(Instruction==ATLAS_Instruction.DownloadPAG){EstimatedDownloadSizeKb=60f;}
           if(Instruction==ATLAS_Instruction.DownloadTEXTURE){EstimatedDownloadSizeKb=100f;}
           if(Instruction==ATLAS_Instruction.DownloadMESH){EstimatedDownloadSizeKb=250f;}

     }

  }

  public partial class AssetServer{

    /// <summary>
    /// Coroutine that sets ping to the elapsed Time.time in seconds for one request, or to 9999 on
    /// failure. DoingSpeedTest stays true for the whole run, so callers can poll it until the
    /// result is ready.
    /// </summary>
    public IEnumerator ChooseBestAssetServer(){

            DoingSpeedTest=true;

            //calculamos el ping
            float t1=Time.time;

            WWWForm WWWform=new WWWForm();
            // The field holds a fresh Random.value, so the posted data differs on each call.
            WWWform.AddField(PROGRAM_vars.A046,Random.value.ToString());

            WWW www=new WWW(domain+"/"+CLAVEs.S071,WWWform);

            float CountDown=0f;
            // Waits one frame at a time and adds up frame time, giving up after 5 seconds even if
            // the request is still running.
            while(!www.isDone && CountDown<5f){
                 yield return new WaitForEndOfFrame();
                 CountDown+=Time.deltaTime;
            }

            // A timeout, a transport error, or a body without the "xxx" marker all count as
            // failure. Each gives the same 9999 ping, which ranks the server last.
            if(CountDown>=5f){
                 ping=9999f;
            }else if(www.error!=null){
                 Debug.Log(www.error);
                 ping=9999f;
            }else if(!CadenaT.Contains(www.text,"xxx")){
                 Debug.Log(www.text);
                 ping=9999f;
            }else{
                 // The ping includes the time spent waiting for frames, so it is rounded up to
                 // frame granularity.
                 ping=Time.time-t1;
                 Debug.Log(
                   domain+" "+
                   CLAVEs.S072+
                   " size: "+
                   (www.bytes.Length/1024)+
                   " Kb Ping: "+ping);
            }

            // Waits one more frame before clearing the flag.
            yield return new WaitForEndOfFrame();

            DoingSpeedTest=false;

    }

  }

    /// <summary>
    /// Identifies one downloadable item and holds flags for how it is fetched and used.
    /// SourceServerFile keeps its default of undefiend here.
    /// </summary>
    public class ResourceInf{
      public string ITEM_ID=CLAVEs.S130;
      public string MD5ID=CLAVEs.S134;
      public string DataHash=CLAVEs.S137;
      public bool ForceDownload=false;
      public bool FreezeAfterDownload=false;
      public bool NotImportant=false;
      public bool NotDeserialize_OnlyCache=false;
      public SourceServer SourceServer=SourceServer.undefiend;
      public SourceServerFile SourceServerFile=SourceServerFile.undefiend;
      public ResourceInf(string ITEM_ID,string DataHash,bool ForceDownload,SourceServer SourceServer){

        this.ITEM_ID=ITEM_ID;
        this.DataHash=DataHash;
        this.ForceDownload=ForceDownload;
        this.SourceServer=SourceServer;
        // MD5ID is always recomputed from ITEM_ID, so its field default never survives
        // construction.
        MD5ID=ENC_lib.Md5Sum(this.ITEM_ID);

      }
    }

  public class HashDate:ATLAS_OBJECT{

     /// <summary>
     /// Day, month and year plus a version string. The private setters mean only the constructor
     /// sets them.
     /// </summary>
     public int dia{ get; private set; }

     public int mes{ get; private set; }

     public int ano{ get; private set; }

     public string version{ get; private set; }

     public HashDate(int dia,int mes,int ano,string version){
       this.dia=dia;this.mes=mes;this.ano=ano;this.version=version;
     }

     // comprobación del acceso web (WELCOME_Script.PlayCHECK): botón pulsado y llaves del usuario
     public bool result=false;
     public string BUTTON="";
     public string LLAVES="";
  }

    /// <summary>
    /// A queued request that joins an item with its request description. The esperando flag marks
    /// it as waiting and intentos counts attempts.
    /// </summary>
    public class DESCARGA_PENDIENTE{
       public bool esperando=false;
       public TASK_lib.TASK_ITEM TI;
       public string[] ParamFieldsValues;
       public ResourceInf RI;
       public string PATH=CLAVEs.S131;
       public string[] recipiente;
       public int intentos=0;
       public ATLAS_Instruction Instruction;
       public ComunicatingType CT;
       public bool Reconnecting=false;
       public bool MultiPACK=false;
       public SubPaquete[] SubPaquetes;
       public bool FreezeUntilNeeded=false;

       /// <summary>
       /// Picks the server-side file key from CT.SourceServerFile and the base address from
       /// RI.SourceServer, then passes both with CLAVEs.S124 to PP.S1. Both CT and RI must be
       /// non-null.
       /// </summary>
       public string ServerUrl(){
         string r="";

              if(CT.SourceServerFile==SourceServerFile.secure){r=CLAVEs.S091;}
              else if(CT.SourceServerFile==SourceServerFile.welcome){r=CLAVEs.S088;}
              else if(CT.SourceServerFile==SourceServerFile.login){r=CLAVEs.S090;}
              else if(CT.SourceServerFile==SourceServerFile.edit){r=CLAVEs.S087;}
              else if(CT.SourceServerFile==SourceServerFile.baliza){r=CLAVEs.S097;}
              else if(CT.SourceServerFile==SourceServerFile.getdata){r=CLAVEs.S093;}
              else if(CT.SourceServerFile==SourceServerFile.virtualfolder){r=CLAVEs.S089;}
              else if(CT.SourceServerFile==SourceServerFile.menu){r=CLAVEs.S095;}
              else{
                  // An unknown file kind is only logged, and r stays empty.
                  Debug.LogError("SourceServerFile not defined for: "+CT.Instruction.ToString());
              }

              string ServerUrlRawp="";
              if(RI.SourceServer==SourceServer.mainserver){
                  ServerUrlRawp=PP.S1(GV.ENLACER.Mainserver(),CLAVEs.S124,r);
              }else if(RI.SourceServer==SourceServer.assetserver){
                  ServerUrlRawp=PP.S1(GV.ENLACER.assetsserver,CLAVEs.S124,r);
              }
              // Empty when RI.SourceServer is neither mainserver nor assetserver.
              return ServerUrlRawp;
       }

       /// <summary>
       /// Returns the object to its idle state, with empty arrays rather than null for the
       /// parameter values and target.
       /// </summary>
       public void Reset(){
         esperando=false;TI=null;
         ParamFieldsValues=new string[0];
         RI=null;PATH=CLAVEs.S131;
         recipiente=new string[0];
         intentos=0;Instruction=ATLAS_Instruction.undefined;
         Reconnecting=false;
         MultiPACK=false;SubPaquetes=null;
         FreezeUntilNeeded=false;
       }

       /// <summary>
       /// Shallow copy: the arrays, TI, RI and SubPaquetes are shared with the original, not
       /// duplicated.
       /// </summary>
       public DESCARGA_PENDIENTE Copy(){
         DESCARGA_PENDIENTE r=new DESCARGA_PENDIENTE();
         r.esperando=esperando;r.TI=TI;r.ParamFieldsValues=ParamFieldsValues;
         r.RI=RI;r.PATH=PATH;r.recipiente=recipiente;r.intentos=intentos;
         r.Instruction=Instruction;r.Reconnecting=Reconnecting;r.MultiPACK=MultiPACK;r.SubPaquetes=SubPaquetes;r.FreezeUntilNeeded=FreezeUntilNeeded;
         return r;
       }

       public DESCARGA_PENDIENTE(){}
       public DESCARGA_PENDIENTE(TASK_lib.TASK_ITEM TI,
                                 string[] ParamFieldsValues,
                                 ResourceInf RI,
                                 string[] recipiente,
                                 int intentos,
                                 ATLAS_Instruction Instruction,
                                 ComunicatingType CT,
                                 bool MultiPACK,
                                 SubPaquete[] SubPaquetes,
                                 bool FreezeUntilNeeded){
           // A request built this way starts out waiting.
           esperando=true;this.TI=TI;this.ParamFieldsValues=ParamFieldsValues;
           this.RI=RI;
           // Null becomes an empty array, so later code can loop over recipiente without a null
           // check.
           if(recipiente==null){recipiente=new string[0];}
           this.recipiente=recipiente;
           this.intentos=intentos;this.Instruction=Instruction;this.CT=CT;this.Reconnecting=Reconnecting;
           this.MultiPACK=MultiPACK;this.SubPaquetes=SubPaquetes;this.FreezeUntilNeeded=FreezeUntilNeeded;
           
       }
    }

       /// <summary>
       /// Holds the state and result of one transfer: progress, time waited, error kind, and the
       /// raw bytes or text with response headers.
       /// </summary>
       public class ARCHIVO_DESCARGANDOSE{
          public DESCARGA_PENDIENTE DP;
          public bool vacio=true;
          public float percent=0f;
          public float LAST_percent=0f;
          public float PreferedWaiting=0f;
          public float totalbytes=0f;
          public float tiempo_esperado=0f;
          public bool error;
          public bool error_timelimit;
          public string WWWerror=null;
          public string error_message;
          public bool OFFLINE_ERROR=false;
          public bool ONLINE_ERROR=false;
          public bool FORMAT_ERROR=false;
          public byte[] bytes;
          public string text;
          public Dictionary<string,string> responseHeaders;
          public float EstimatedPaqSize;

          public void Reset(){
            vacio=true;percent=0f;PreferedWaiting=0f;totalbytes=0f;
            tiempo_esperado=0f;error=false;error_timelimit=false;
            WWWerror=null;error_message=CLAVEs.S130;bytes=null;
            text=CLAVEs.S131;responseHeaders=null;OFFLINE_ERROR=false;
            ONLINE_ERROR=false;FORMAT_ERROR=false;
            // DP must already be assigned, because it is reset in place rather than replaced.
            DP.Reset();
          }

          public ARCHIVO_DESCARGANDOSE Copy(){
                 
             ARCHIVO_DESCARGANDOSE r=new ARCHIVO_DESCARGANDOSE();
             // DP is copied through its own shallow Copy, while bytes and responseHeaders are
             // shared with the original.
             r.vacio=vacio;r.DP=DP.Copy();r.percent=percent;r.PreferedWaiting=PreferedWaiting;
             r.totalbytes=totalbytes;r.tiempo_esperado=tiempo_esperado;r.error=error;
             r.error_timelimit=error_timelimit;r.WWWerror=WWWerror;r.error_message=error_message;r.bytes=bytes;
             r.text=text;r.responseHeaders=responseHeaders;r.OFFLINE_ERROR=OFFLINE_ERROR;
             r.ONLINE_ERROR=ONLINE_ERROR;r.FORMAT_ERROR=FORMAT_ERROR;
              
             return r;
          }

          /// <summary>
          /// Updates the shared GV.ENLACER.AverageSpeed in bytes per unit of tiempo_esperado, and
          /// only for payloads larger than Minimum_Bytes_per_Second. The first sample is stored as
          /// it is, and later ones are averaged half and half with the old value. For example, an
          /// old value of 100 and a new sample of 200 give 150, so older samples lose weight
          /// geometrically.
          /// </summary>
          public void CalculateDownloadSpeed(){
             if(bytes.Length>GV.ENLACER.Minimum_Bytes_per_Second){
                 if(GV.ENLACER.AverageSpeed==0f){
                    GV.ENLACER.AverageSpeed=bytes.Length/tiempo_esperado;
                 }else{
                    GV.ENLACER.AverageSpeed=(
                      GV.ENLACER.AverageSpeed+
                      ( bytes.Length/tiempo_esperado )
                    )/2f;
                 }
             }
          }

       }

public class ATLAS_Assetbundle_loaded2:ATLAS_OBJECT{
   public AssetBundle AssetBundle;
   public Mesh Mesh;
   public Texture MovieTexture;
   public MESHES_lib.ATLAS_Mesh AM;
   public MOVIES_lib.ATLAS_Movie AMovie;
   public string hash=CLAVEs.S137;
   /// <summary>
   /// True when Unity's cache holds the given value's string under version 0.
   /// </summary>
   public bool Ⴅ(object value){
      return Caching.IsVersionCached(value.ToString(), 0);
   }
   public bool Ⴓ=false; // avisos detallados de la carga del bundle
}

           /// <summary>
           /// Entry waiting for post-processing. pausedTime and ReadyToUnfreeze support holding an
           /// entry back until it is released, and ArrayPos defaults to -1.
           /// </summary>
           public class ATLAS_PendienteDeProcesamiento{
              public bool esperando=false;
              public bool ReadyToUnfreeze=false;
              public float pausedTime=0f;
              public ARCHIVO_DESCARGANDOSE Data;
              public int ArrayPos=-1;
              /// <summary>
              /// Data must be non-null, since it is copied through ARCHIVO_DESCARGANDOSE.Copy.
              /// </summary>
              public ATLAS_PendienteDeProcesamiento Copy(){
                     ATLAS_PendienteDeProcesamiento r=new ATLAS_PendienteDeProcesamiento();
                     r.esperando=esperando;r.ReadyToUnfreeze=ReadyToUnfreeze;
                     r.pausedTime=pausedTime;r.Data=Data.Copy();r.ArrayPos=ArrayPos;
                     
                     return r;
              }
           }     


  /// <summary>
  /// Describes how a request is sent: method, wait limit, credentials, packaging, asset-server use,
  /// target file kind and form field names. DESCARGA_PENDIENTE.ServerUrl reads SourceServerFile,
  /// and it uses Instruction in its error message.
  /// </summary>
  public class ComunicatingType{

              public RequestType requestType;

              public ATLAS_Instruction Instruction;

              public float MaxWait;

              public CredsType Credentials;

              public bool empaquetar;
               
              public string packaging_server;
              
              public UseAssetServer use_assetserver;
              
              public bool FreezeUntilNeeded;

              public SourceServerFile SourceServerFile=SourceServerFile.undefiend;

              public string[] ParamFields;

              public bool ParamFields_StrToPHP;

              public string[] SpecialFields;

            
           /// <summary>
           /// Stores each of the twelve arguments unchanged, with no checks or defaults. The arrays
           /// are kept by reference.
           /// </summary>
           public ComunicatingType(
                 RequestType requestType,
                 float MaxWait,
                 ATLAS_Instruction Instruction,
                 CredsType Credentials,
                 bool empaquetar,
                 string packaging_server,
                 UseAssetServer use_assetserver,
                 SourceServerFile SourceServerFile,
                 bool FreezeUntilNeeded,
                 string[] ParamFields,
                 bool ParamFields_StrToPHP,
                 string[] SpecialFields){

                        this.requestType=requestType;
                        this.MaxWait=MaxWait;
                        this.Instruction=Instruction;
                        this.Credentials=Credentials;
                        this.empaquetar=empaquetar;
                        this.packaging_server=packaging_server;
                        this.use_assetserver=use_assetserver;
                        this.SourceServerFile=SourceServerFile;
                        this.FreezeUntilNeeded=FreezeUntilNeeded;
                        this.ParamFields=ParamFields;
                        this.ParamFields_StrToPHP=ParamFields_StrToPHP;
                        this.SpecialFields=SpecialFields;

           }

        }
}

}
