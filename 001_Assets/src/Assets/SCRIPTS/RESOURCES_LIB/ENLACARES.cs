/*
 * Holds the shared networking state for resource downloading: server settings, social links, fixed
 * 100-slot arrays for pending downloads, processing and loaded asset bundles, connection status
 * and three notification callbacks. Its methods mostly delegate, sending instructions through
 * ENLACER_lib.ComunicateWithSever and forced downloads through the ManagerRequest held in RQ. The
 * static ParseAssetServerList works on the asset server array of GV.ENLACER, not on an instance of
 * its own.
 */
using System;
using System.Collections;
using UnityEngine;

namespace ALL
{
	public class ENLACER
	{
		// ---------------- servidores ----------------
		public string phpMainUrl = string.Empty;
		public string assetsserver = string.Empty;
		public ENLACER_lib.AssetServer[] assetsserver_array = new ENLACER_lib.AssetServer[0];
		public int currentAssetServerIndex = -1;
		public int maxtolerablesERRORES = 10;
		public int MAXIMUM_LAST_UPDATE_ERROR_TOLERATED = 3;
		public string MonoResources_ROOT_URL = string.Empty;
		public string AssetsServersListFile = string.Empty;
		public string DIR_SERVICES = string.Empty;
		public ManagerRequest RQ = new ManagerRequest();

		public string storeurl = string.Empty;
		public string donationsurl = string.Empty;
		public string SocialUrl_Facebook = string.Empty;
		public string SocialUrl_Twitter = string.Empty;
		public string SocialUrl_Google = string.Empty;

		/// <summary>
		/// Next's upper bound is exclusive, so the id falls in 1..int.MaxValue-1, and it is drawn
		/// once when the instance is built.
		/// </summary>
		public int SID = new System.Random().Next(1, int.MaxValue);	// identificador de esta sesión
		public bool EncryptionDisabled = false;

		// ---------------- instrucciones: RESOURCES_Script.CreateComunicationTypes ----------------
		public ENLACER_lib.ComunicatingType[] CTs = new ENLACER_lib.ComunicatingType[0];

		// ---------------- cola de descargas ----------------
		public ENLACER_lib.DESCARGA_PENDIENTE[] DESCARGAS_PENDIENTES_ARRAY = new ENLACER_lib.DESCARGA_PENDIENTE[100];
		public int descargas_pendientes = 0;
		public int MaxPendientes = 0;
		public ENLACER_lib.ARCHIVO_DESCARGANDOSE[] ARCHIVOS_DESCARGANDOSE_ARRAY = new ENLACER_lib.ARCHIVO_DESCARGANDOSE[100];
		public int Descargas_Actuales = 0;
		public int MaximasDescargasSimultaneas = 1000;
		public int DescargasPorPaquete = 50;
		public bool PaqueteMULTITYPE = false;
		public bool DownloadWhileProcessing = false;
		public bool ForzarAUTODOWNLOAD = false;
		public float BytesToDownload = 0f;
		public float AverageSpeed = 0f;
		public float Minimum_Bytes_per_Second = 10000f;
		public int IntentosDescargaEnCasoError = 3;
		public MonoBehaviour DownloaderMH;	// Deserializador_Script: lanza las corrutinas de descarga

		// ---------------- procesamiento de lo descargado ----------------
		public ENLACER_lib.ATLAS_PendienteDeProcesamiento[] Procesamientos_Pendientes = new ENLACER_lib.ATLAS_PendienteDeProcesamiento[100];
		public int ProcessingPendientes = 0;
		public int MaxProcessingPendientes = 0;
		public bool ProcesandoBytes = false;
		public ENLACER_lib.ATLAS_PendienteDeProcesamiento[] FreezedUntilNeeded = new ENLACER_lib.ATLAS_PendienteDeProcesamiento[100];
		public int Freezed = 0;
		public int MinimumSizeToFreeze = 100000;	// bytes
		public ENLACER_lib.ATLAS_Assetbundle_loaded2[] ASSETBUNDLES_ARRAY = new ENLACER_lib.ATLAS_Assetbundle_loaded2[100];
		public int Assetbundle_Count = 0;
		public string[] ATLAS_AssetsToPrepare = new string[100];

		// ---------------- conexión ----------------
		public GV_packs.ConnectioState Connection = GV_packs.ConnectioState.Ready;
		public ENLACER_lib.DESCARGA_PENDIENTE LostOnDP;	// la descarga que perdió la conexión
		public bool Reconnecting = false;

		// ---------------- avisos (GUI_CONTROLLER, Deserializador_Script) ----------------
		public event FxHandler ErrorFX;
		/// <summary>
		/// Assigning replaces any handler set earlier instead of adding to it; the two other
		/// setters behave the same way.
		/// </summary>
		public void SetErrorFX(FxHandler FXH)
		{
			ErrorFX = FXH;
		}
		/// <summary>
		/// Does nothing while no handler is set.
		/// </summary>
		public void Launch_ErrorFX(EventArgs e)
		{
			if (ErrorFX != null) ErrorFX(e);
		}

		public event FxHandler ErrorFX_close;
		public void SetErrorFX_close(FxHandler FXH)
		{
			ErrorFX_close = FXH;
		}
		public void Close_ErrorFX()
		{
			if (ErrorFX_close != null) ErrorFX_close(EventArgs.Empty);
		}

		public event FxHandler ProcessingFX;
		public void SetProcessingFX(FxHandler FXH)
		{
			ProcessingFX = FXH;
		}
		public void Launch_ProcessingFX(EventArgs e)
		{
			if (ProcessingFX != null) ProcessingFX(e);
		}

		// ---------------- funciones ----------------
		public string Mainserver()
		{
			return phpMainUrl;
		}

		/// <summary>
		/// Linear scan that returns the first entry whose Instruction matches and skips null slots.
		/// A miss logs an error and returns null, so callers must check the result.
		/// </summary>
		public ENLACER_lib.ComunicatingType FindCT(ENLACER_lib.ATLAS_Instruction Instruction)
		{
			for (int i = 0; i < CTs.Length; i++)
			{
				if (CTs[i] == null) continue;
				if (CTs[i].Instruction == Instruction) return CTs[i];
			}
			Debug.LogError("ComunicatingType not defined for: " + Instruction.ToString());
			return null;
		}

		public void Solicitar(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction, string[] ParamFieldsValues)
		{
			ENLACER_lib.ComunicateWithSever(TI, Instruction, ParamFieldsValues);
		}

		public IEnumerator RequestANewDownloadFORCE(RequestData Req)
		{
			return RQ.CreateAndSendRequest(Req);
		}

		public string gethostbyname(string URL)
		{
			return ENLACER_lib.gethostbyname(URL);
		}

		/// <summary>
		/// Sends one ping with a 3000 ms timeout. Any status other than Success, or any exception
		/// such as an unresolvable host, yields false.
		/// </summary>
		public bool IsHostAlive(string IP)
		{
			try
			{
				return new System.Net.NetworkInformation.Ping().Send(IP, 3000).Status == System.Net.NetworkInformation.IPStatus.Success;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the short type name without its namespace, e.g. System.String gives String.
		/// </summary>
		public string TypeToRSP(Type T)
		{
			return T.Name;
		}

		/// <summary>
		/// The result is RN's ToString text, a space, then n.
		/// </summary>
		public string Translate(ENLACER_RN RN, int n)
		{
			return RN.ToString() + " " + n;
		}

		// La lista de servidores de recursos: un dominio por linea, seguido de " 0" si el servidor esta desactivado.
		// Los servidores ya conocidos conservan sus errores.
		public static void ParseAssetServerList(string URL)
		{
			string list;
			try
			{
				// A file URI is read from disk, and any other scheme goes through a blocking HTTP
				// GET. Any failure logs a warning and leaves the current array unchanged.
				Uri uri = new Uri(URL);
				if (uri.IsFile) list = System.IO.File.ReadAllText(uri.LocalPath);
				else using (var http = new System.Net.Http.HttpClient()) list = http.GetStringAsync(uri).Result;
			}
			catch (Exception e)
			{
				Debug.LogWarning("Asset servers list not read: " + URL + " " + e.Message);
				return;
			}
			var servers = new System.Collections.Generic.List<ENLACER_lib.AssetServer>();
			foreach (string line in list.Split('\n'))
			{
				// Trimming strips a trailing \r before the space split. Blank lines give an empty
				// first part and are skipped.
				string[] parts = line.Trim().Split(' ');
				if (parts[0] == string.Empty) continue;
				ENLACER_lib.AssetServer server = null;
				// Matching by domain reuses the existing object and keeps its state. If the old
				// array holds a domain twice, the later one wins. Servers missing from the new
				// list are dropped.
				foreach (ENLACER_lib.AssetServer known in GV.ENLACER.assetsserver_array)
				{
					if (known != null && known.domain == parts[0]) server = known;
				}
				if (server == null) server = new ENLACER_lib.AssetServer(parts[0]);
				// Only a last token of 0 disables a server: srv1 is active, srv1 1 is active, srv1
				// 0 is inactive, and srv1 followed by two spaces and 0 still ends in 0.
				server.activo = parts.Length < 2 || parts[parts.Length - 1] != "0";
				servers.Add(server);
			}
			// The whole array is replaced at once, in the list's order.
			GV.ENLACER.assetsserver_array = servers.ToArray();
		}
	}
}
