/*
 * Receives each finished download from the shared ENLACER state, turns its bytes into text and
 * routes it to a handler according to the response's <Inst> element; the handler builds a resource
 * and registers it with GV.RESOURCES. ProcessingFX is the entry point: any error flag goes to
 * Procesar_Error, which either retries, runs the lost-connection flow or gives up, while good data
 * goes to the Procesar_Bytes coroutine. Procesar_Bytes can Base64-decode the data, checks for
 * plain XML, reads the instruction, writes a disk cache for some types and dispatches. Both the
 * error path and the normal path end by removing the pending entry with EliminarPPdelalista.
 * Sub-packages are split into new pending entries. The lost-connection coroutines share
 * GV.ENLACER.Connection, LostOnDP and Reconnecting so that only one download owns the reconnect.
 */
using System;
using System.Xml;
using System.IO;
using System.IO.Compression;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using ALL;
using System.Linq;

using UnityEngine;

using ATLAS_PendienteDeProcesamiento = ALL.ENLACER_lib.ATLAS_PendienteDeProcesamiento;
using DESCARGA_PENDIENTE = ALL.ENLACER_lib.DESCARGA_PENDIENTE;
using ATLAS_Instruction = ALL.ENLACER_lib.ATLAS_Instruction;
using ARCHIVO_DESCARGANDOSE = ALL.ENLACER_lib.ARCHIVO_DESCARGANDOSE;
using ResourceInf = ALL.ENLACER_lib.ResourceInf;
using SourceServer = ALL.ENLACER_lib.SourceServer;
using TASK_ITEM = ALL.TASK_lib.TASK_ITEM;

/// <summary>
/// Unity component that deserializes server responses; Awake registers it as
/// GV.ENLACER.DownloaderMH, so the rest of the downloader reaches it through that field.
/// </summary>
public class Deserializador_Script : MonoBehaviour {

	/// <summary>
	/// Used for every byte/string conversion here (response prefix, full text, cache files). It is
	/// never created in this class, so it has to be assigned before the first response is
	/// processed.
	/// </summary>
	public UTF8Encoding textConverter;
	
	/// <summary>
	/// Set true while a lost-connection dialog is active (Show_SSW_Sub) and back to false once
	/// Show_SSW_Restaurar sees the connection is no longer LOST.
	/// </summary>
	public bool STOPGAME; // limita mostrar carteles

	/// <summary>
	/// Widens the inspected response prefix from 20 to 20000 bytes and logs it; Procesar_Error also
	/// logs the error text when this is on.
	/// </summary>
	public bool DebugResponse;

	public bool DisableCacheOnEditor; // No se escribe la caché en el editor, para no ensuciar con archivos locales.

	/// <summary>
	/// Inspector toggle read by Update; it dumps the list once and then clears itself.
	/// </summary>
	public bool LogDescargasPendientes; // LogDescargasPendientes. Imprime la lista de items a descargar.

	// "Conexion perdida"
	public Texture2D ConnectionError;
	
	// Ponemos la referencia al GUI aquí por conveniencia, ya que no hay instancias del GUI sin instancias del Downloader
	public MonoBehaviour GUI_CONTROLLER_MH;

	/// <summary>
	/// Holds the download that Show_SSW_Restaurar is restoring.
	/// </summary>
	DESCARGA_PENDIENTE Reconnecting = null; // "Necesitamos reconectar"

	/// <summary>
	/// Turns on RAM-delta logging inside Procesar_Bytes; Procesar_Bytes clears it at the end, so
	/// one tick covers one processed response.
	/// </summary>
	public bool ShowMembool; // Mostrar console_log de rendimiento memoria y info de paquetes.
	/// <summary>
	/// Time.frameCount at the moment Procesar_Bytes finished its random delay and began decoding.
	/// </summary>
	public int LastFrameProcessed;

	/// <summary>
	/// Set by OpenDonations on Android before the store call is made.
	/// </summary>
	public string donationsku;

	RESOURCES_Script GVscript;

	/// <summary>
	/// Sixty-five characters: the 64 Base64 digits plus the '=' padding; IsBase64Char tests
	/// membership linearly.
	/// </summary>
	char[] base64Chars = { 
		'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P',
		'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z',
		'a', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'i', 'j', 'k', 'l', 'm', 'n', 'o', 'p',
		'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y', 'z',
		'0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
		'+', '/', '='
	};

	// Mensajes del servidor que marcan la tarea con error.
	static readonly string[] CodigosDeError = {
		"SRV_ERR_01", "SRV_ERR_02", "SRV_ERR_03", "SRV_ERR_04", "SRV_ERR_05", "SRV_ERR_06",
		"SRV_ERR_07", "SRV_ERR_08", "SRV_ERR_09", "SRV_ERR_10", "SRV_ERR_11", "SRV_ERR_12",
		"SRV_ERR_13", "SRV_ERR_14", "SRV_ERR_15", "SRV_ERR_16", "SRV_ERR_17", "SRV_ERR_18",
		"SRV_ERR_19", "SRV_ERR_20", "SRV_ERR_21", "SRV_ERR_22", "SRV_ERR_23", "SRV_ERR_24",
		"SRV_ERR_25", "SRV_ERR_26", "SRV_ERR_27", "SRV_ERR_28", "SRV_ERR_29", "SRV_ERR_30"
	};
	
	/// <summary>
	/// Requires a GameObject named "GV_System" carrying RESOURCES_Script in the scene, otherwise
	/// GVscript is null and the two StartCoroutine calls throw.
	/// </summary>
	public void Awake(){
		GVscript = (RESOURCES_Script)GameObject.Find("GV_System").GetComponent(typeof(RESOURCES_Script));
		StartCoroutine(GVscript.CreateComunicationTypes_Retrasado());
		StartCoroutine(GVscript.LOAD_OFICIAL_TEXTURES_Retrasado());

		// Stores this component and the ProcessingFX callback in ENLACER, so finished downloads
		// are delivered to this instance.
		GV.ENLACER.DownloaderMH = this; // Necesitamos una referencia hacia el componente Deserializador_Script desde ENLACER
		
		GV.ENLACER.SetProcessingFX( this.ProcessingFX ); //delegado para SetProcessing Fx
	}
	
	public void Update(){
			// Clearing the flag first makes the dump happen once per toggle instead of every
			// frame.
			if(LogDescargasPendientes){
				LogDescargasPendientes = false;
				// Skips empty slots and slots whose instruction is NULL; LogError is used so the
				// listing stands out in the console.
				for(int i = 0; i < GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY.Length; i++) if( GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i] != null) if( GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].Instruction != ATLAS_Instruction.NULL) Debug.LogError(i +": " +GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].Instruction + ": " + GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[i].RI.ITEM_ID);
			}
	}

	////
	////  Entra aqui cuando finaliza una descarga
	////
	public void ProcessingFX(System.EventArgs e){
		
		// The event must be a PP_arg; any other EventArgs makes this cast throw.
		ATLAS_PendienteDeProcesamiento PP = ((PP_arg) e).PP;

				// Control de errores.
				if (PP.Data.ONLINE_ERROR) {
						// Online, offline and format errors are handled the same way; only data
						// with none of the three flags is decoded.
						Procesar_Error (PP);
				} else if (PP.Data.OFFLINE_ERROR) {
						Procesar_Error (PP);
				} else if (PP.Data.FORMAT_ERROR) {
						Procesar_Error (PP);
				} else {
						// Decoding runs as a coroutine so it can spread work over frames; this
						// call returns before the response is processed.
						StartCoroutine (Procesar_Bytes (PP));
				}

		}
	
	
	//// Eliminar un procesamiento_pendiente desordenando la lista.
	public void EliminarPPdelalista(ATLAS_PendienteDeProcesamiento PP ){
		// Swap-remove in O(1): with 5 entries, removing index 1 copies entry 4 into slot 1, fixes
		// its ArrayPos to 1, nulls slot 4 and leaves the count at 4. List order is not kept, so
		// callers must locate entries through ArrayPos. PP must still be in the list and the count
		// must be at least 1.
		int index = PP.ArrayPos; // Por desordenada que este la lista...
		ALL.GV.ENLACER.Procesamientos_Pendientes [index] = ALL.GV.ENLACER.Procesamientos_Pendientes[ ALL.GV.ENLACER.ProcessingPendientes - 1 ]; // Movemos el ultimo de la lista a la casilla libre.
		// When PP is itself the last entry, it is copied onto itself, gets its own index again,
		// and is then cleared by the next line.
		ALL.GV.ENLACER.Procesamientos_Pendientes [index].ArrayPos = index; // Avisar de su nueva posición
		ALL.GV.ENLACER.Procesamientos_Pendientes [ ALL.GV.ENLACER.ProcessingPendientes - 1 ] = null; // Liberamos la casilla.
		ALL.GV.ENLACER.ProcessingPendientes --; // Hay uno menos en procesamiento
	}
		
	
	//// "Intentar Descarga de nuevo", aumentando los intentos y la lanzamos de nuevo...
	public IEnumerator Intentar_Descarga_de_nuevo(DESCARGA_PENDIENTE DescargaPendiente){
		
		// One-second pause before relaunching, so a failing server is not hit again in the same
		// frame.
		yield return new WaitForSeconds(1);
		
		// Extra logging only on a repeated attempt against the EnlacerService source; the download
		// is relaunched either way.
		if( DescargaPendiente.RI.SourceServer == SourceServer.EnlacerService && DescargaPendiente.intentos >= 1){
			UnityEngine.Debug.LogWarning("Intentar Descarga de nuevo: " + DescargaPendiente.ServerUrl());
			GUI_BOOK.PreparationItem.Ⴅ(DescargaPendiente.ServerUrl(), 634, 564);
			yield return StartCoroutine(DragHelper.Ⴈ(this, 321, 337));
			UnityEngine.Debug.LogWarning("[" + DescargaPendiente.ServerUrl() + " vs " + GV.ENLACER.assetsserver + " ]");
		}
		
		// The attempt count drives Procesar_Error's choice between a quick retry, the warning
		// dialog and giving up.
		DescargaPendiente.intentos += 1;
		DescargaPendiente.Reconnecting = true; // Descarga lanzada para Reanudar la conexion con el servidor, después del error.
		
		// Restarts the whole download-and-decrypt pipeline, so the new response comes back through
		// ProcessingFX.
		ENLACER_lib.DOWNLOAD_And_DECRYPT_XML(DescargaPendiente);

	}
	
	//// Gestionar los errores de este procesamiento pendiente.
	public void Procesar_Error(ATLAS_PendienteDeProcesamiento PP){

			// Reads the attempt count and the download before anything else so they survive the
			// rest of the handling.
			int intentos = PP.Data.DP.intentos;
			DESCARGA_PENDIENTE Backup = PP.Data.DP;
			PP.Data.DP = Backup;
			PP.Data.DP.intentos = intentos;
			// Flags the connection as lost and names this download as its owner; Show_SSW_Sub
			// relies on LostOnDP matching to take over the warning flow.
			GV.ENLACER.Connection = GV_packs.ConnectioState.LOST;
			GV.ENLACER.LostOnDP = Backup;

			if(DebugResponse) Debug.LogError("[doc.LoadXML] Deserializador_Script.Procesar_Errores...." + PP.Data.error_message);
			
			// With intentos 0 or 1, the download is retried after one second without any dialog.
			// With 2 up to IntentosDescargaEnCasoError, the warning flow runs. Above that limit,
			// the task is failed.
			if(PP.Data.DP.intentos > 1){
				
				// Errores graves o muchos intentos de errores simples.
				if(PP.Data.DP.intentos > GV.ENLACER.IntentosDescargaEnCasoError){
					
					// The task item may be null; the error flag and message are set only when
					// there is one.
					if(PP.Data.DP.TI != null){
						PP.Data.DP.TI.error = true;
						PP.Data.DP.TI.server_msg = PP.Data.error_message;
					}
					// Stops every coroutine on this component, including other Procesar_Bytes runs
					// and pending retries, before showing the final message.
					StopAllCoroutines();
					Show_SCE("Connection lost");
					Debug.LogError("Connection lost");
				}
				else{
					Debug.Log("[Conexion Perdida: " + PP.Data.DP.intentos + "] " + PP.Data.DP.RI.ITEM_ID);
					// Passes Backup, the same object just stored in LostOnDP, so Show_SSW_Sub
					// takes ownership at once instead of waiting.
					Show_SSW(Backup, PP.Data.error_message);
				}
			}
			else{
				Debug.Log("[Reintento descarga: " + PP.Data.DP.intentos + "] " + PP.Data.DP.RI.ITEM_ID);
				StartCoroutine(Intentar_Descarga_de_nuevo(Backup));
			}

			// Runs on every branch, so the failed entry leaves the processing list even while it
			// is being retried.
			EliminarPPdelalista(PP);
		}
	
	// "SSW: SERVER SITUATION WARMING" Mensaje de error "Conexion perdida"
	// Si llegamos a ese caso de error, automaticamente programamos la DP para reconexión...
	public void Show_SSW(DESCARGA_PENDIENTE DP, string error_msg){
		// Wrapper that lets non-coroutine code start the lost-connection sequence.
		StartCoroutine(this.Show_SSW_Sub(DP, error_msg));
	}
	
	
	//// Mensaje de error mientras no se reconecta.
	public IEnumerator Show_SSW_CrearInterfaz(int Wait, DESCARGA_PENDIENTE DP, string error_msg){
		
		// Republishes the error message once per second until another part of the program sets
		// GV.ENLACER.Reconnecting to true; Show_SSW_Sub clears it just before this runs.
		while (ALL.GV.ENLACER.Reconnecting == false){
			// The error text appears twice in the message body.
			ERROR_arg errarg_1 = new ERROR_arg(false, "[SSW] 1", "A connection error occurred.\n" + error_msg + "\n" + error_msg + "\nRetrying, please wait.", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
			ALL.GV.ENLACER.Launch_ErrorFX(errarg_1);
			yield return new WaitForSeconds(1);
		}

		// Sent once, after the loop exits, to replace the retrying message.
		ERROR_arg errarg_2 = new ERROR_arg(false, "[SSW] 2", "Service enabled.", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		ALL.GV.ENLACER.Launch_ErrorFX(errarg_2);
	}
	
	//// Restaurar el punto de raiz del acceso al servidor.
	public IEnumerator Show_SSW_Restaurar(DESCARGA_PENDIENTE DP){
		
		// Polls every frame until the connection state changes from LOST to any other value, then
		// unfreezes the game and closes the error panel.
		this.Reconnecting = DP; //DP es el estatico de conexión perdida.

		// Esperar a que se recupere la conexión
		while (GV.ENLACER.Connection == GV_packs.ConnectioState.LOST) yield return new WaitForEndOfFrame();

		STOPGAME = false;
		GV.ENLACER.Close_ErrorFX();
	}

	//// Gestión de la conexión perdida para una descarga.
	public IEnumerator Show_SSW_Sub(DESCARGA_PENDIENTE DP, string error_msg){

		// Stays true only if this download did not have to wait for another one that owns the lost
		// connection.
		bool PrimerAviso = true;

		// Otra descarga ya está gestionando la conexión perdida
		while (GV.ENLACER.Connection == GV_packs.ConnectioState.LOST && GV.ENLACER.LostOnDP != DP){
			PrimerAviso = false;
			yield return new WaitForEndOfFrame();
		}

		// Claims the outage for this download and clears Reconnecting so the dialog loop starts
		// fresh.
		GV.ENLACER.Connection = GV_packs.ConnectioState.LOST;
		GV.ENLACER.LostOnDP = DP;
		STOPGAME = true;
		GV.ENLACER.Reconnecting = false;

		// Only the first notice shows the dialog. The retry below starts only after the dialog
		// loop ends, which needs Reconnecting to become true elsewhere.
		if (PrimerAviso) yield return StartCoroutine(Show_SSW_CrearInterfaz(DP.intentos * 60, DP, error_msg));

		// The retry runs in parallel while Show_SSW_Restaurar waits for the state to leave LOST.
		StartCoroutine(Intentar_Descarga_de_nuevo(DP));
		yield return StartCoroutine(Show_SSW_Restaurar(DP));
	}
		
	
	//// "Connection lost"
	public void Show_SCE(String ConnectionError_msg){

		// Fixed text; the ConnectionError_msg argument is not included in the message.
		ERROR_arg errarg = new ERROR_arg(false,"Connection lost", "Unavailable conexion to the server.", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

		ALL.GV.ENLACER.Launch_ErrorFX(errarg);
	}
	
	
	/// <summary>
	/// True when the payload already starts with '&lt;', so Procesar_Bytes treats it as plain XML
	/// and skips the conversion call.
	/// </summary>
	private bool AlredyDecrypted( ATLAS_PendienteDeProcesamiento PP){

		return AlredyDecrypted_SUBFUNCTION( PP.Data.bytes );
	}

	/// <summary>
	/// Linear scan over base64Chars; '=' counts as valid.
	/// </summary>
	public bool IsBase64Char(char c) {
		foreach (char validChar in base64Chars) {
			if (c == validChar) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rejects null or empty strings and lengths not divisible by 4; the pattern then allows only
	/// Base64 digits with at most two trailing '='. "abcd" passes, "abc" fails the length test,
	/// "ab=c" fails the pattern.
	/// </summary>
	public bool IsBase64String(string s) {
		if (string.IsNullOrEmpty(s))
			return false;
		if (s.Length % 4 != 0)
			return false;
		return Regex.IsMatch(s, @"^[a-zA-Z0-9\+/]*={0,2}$", RegexOptions.None);
	}
	
	// El XML siempre empieza por "<"
	private bool AlredyDecrypted_SUBFUNCTION(byte[] bytes){
		
		// An empty array returns false, so an empty payload is sent to the conversion path.
		if(bytes.Length  > 0 && bytes[0] == 60)	return true;
		else 									return false;// 60 = ASCII "<" 		
	}


	// ||||| --------------   Limitaciones de procesamiento ---------------| |||||
	
	// -- > La función devuelve true si hay que esperar
	public bool PauseProcessing(ATLAS_PendienteDeProcesamiento PP, bool FORZAR){
		
		// MESH, REMOTE_RESOURCE and PAG responses count as expendable and yield to other work.
		bool Prescindible = false;
		if (PP.Data.DP.Instruction == ATLAS_Instruction.MESH
		    || PP.Data.DP.Instruction == ATLAS_Instruction.REMOTE_RESOURCE
		    || PP.Data.DP.Instruction == ATLAS_Instruction.PAG) {
			Prescindible = true;
		}

		bool timeover;
		// An expendable item waits while another response is being decoded or while any download
		// is active. Otherwise it still waits when Random.value exceeds 0.25, about three calls in
		// four, which spreads these items over many frames.
		if (Prescindible && (ALL.GV.ENLACER.ProcesandoBytes || ALL.GV.ENLACER.Descargas_Actuales > 0 || UnityEngine.Random.value > 0.25f)) {
			timeover = true;
		} else if (ALL.GV.ENLACER.Descargas_Actuales <= 0 || ALL.GV.ENLACER.DownloadWhileProcessing) {
			timeover = false;
		} else {
			timeover = true;
		}
		
		// Bucle de espera
		if(timeover){
			// pausedTime accumulates real seconds spent waiting and is zeroed as soon as the item
			// may proceed.
			PP.pausedTime += Time.deltaTime;
			return true;
		}
		PP.pausedTime = 0; // reset
		return false;
	}


	// Esta función es la que inicia el proceso de deserialización para todos los tipos.
	public IEnumerator Procesar_Bytes(ATLAS_PendienteDeProcesamiento PP){
		
		// Decodes one finished response and dispatches it. The order is: optional delay, Base64
		// check, plain-or-converted text, read <Inst>, optional DOM parse, handler, cleanup.
		if (ShowMembool) ALL.MEM_lib.DebugDeltaRam("[ddd]");

		// Retardo aleatorio para repartir el procesamiento entre frames.
		float FramesEspera = 0f;
		// Low-priority items wait a random 0 to 20 frames. A value of 7.3 waits 8 frames, because
		// i runs 0 through 7 while i < 7.3.
		if (PP.Data.DP.RI.NotImportant
		    || PP.Data.DP.Instruction == ATLAS_Instruction.PAG
		    || PP.Data.DP.Instruction == ATLAS_Instruction.MESH
		    || PP.Data.DP.Instruction == ATLAS_Instruction.REMOTE_RESOURCE) {
			FramesEspera = UnityEngine.Random.value * 20f;
		}
		for (int i = 0; i < FramesEspera; i++) {
			yield return new WaitForEndOfFrame();
		}
		
		// Recorded after the delay, so it marks when decoding actually began.
		LastFrameProcessed = Time.frameCount;

		// PauseProcessing and Esperar_a_que_la_finalicen_las_descargas read this flag; it is
		// cleared near the end of this method.
		GV.ENLACER.ProcesandoBytes = true;
		
		// Only this many leading bytes are tested for Base64; the payload is assumed to be either
		// all Base64 or not Base64 at all.
		int DECODEBAJADO = 20;
		if (DebugResponse) {
			DECODEBAJADO = 20000;
		}

		/// ######################## VERIFICACION y DECRIPTACION ####################################
		byte[] bytes = new byte[DECODEBAJADO];
		// Copies at most DECODEBAJADO bytes so the test string stays small even for large
		// payloads.
		Array.Copy(PP.Data.bytes, 0, bytes, 0, Mathf.Min(PP.Data.bytes.Length, DECODEBAJADO));
		string str = textConverter.GetString(bytes);
		
		if (DebugResponse) {
			Debug.Log("[***Beggining of Response .... ]" + str.Substring (0, Mathf.Min (str.Length, DECODEBAJADO)) +"[.......... end]");
		}

		bool base64_str = IsBase64String (str);

		if(base64_str){
			
			// The whole payload is replaced by its decoded bytes; everything below, including the
			// cache write, sees the decoded form.
			PP.Data.bytes = Convert.FromBase64String( textConverter.GetString( PP.Data.bytes ) ); // Base64 -> ByteArray
			if (DebugResponse) {
				// Prints str, which is still the undecoded prefix read above.
				Debug.Log("[***Beggining of DECRYPTED Response .... ]" + str.Substring (0, Mathf.Min (str.Length, 2500)) +"[.......... end]");
			}
		}
		
		// Estudiar si ya se ha desencriptado
		bool AlreadyDecripted = AlredyDecrypted(PP);
		
		if (ShowMembool) ALL.MEM_lib.DebugDeltaRam("[dd1] ");
		// Data that does not start with '<' goes through PAGES_Script.Ⴀ; if that throws, the error
		// is logged and str keeps its earlier value.
		if(!AlreadyDecripted){
			try{
				str = PAGES_Script.Ⴀ(PP.Data.bytes, 472, 406);
			}
			catch(Exception ex){
				UnityEngine.Debug.LogError("No se ha podido convertir la respuesta . " + ex.ToString());
			}
		}
		else str = textConverter.GetString( PP.Data.bytes );
		
		XmlDocument doc = new XmlDocument();
		// No external resolver, so DTDs and external entities in a response are not fetched.
		doc.XmlResolver = null;

		if (ShowMembool) ALL.MEM_lib.DebugDeltaRam("[awsd] " + str.Length);
		
		//// Leemos la instrucción de la respuesta
		StringReader SR = new StringReader(str);
		string so_Inst = string.Empty; // Instruccion
		// A streaming reader finds <Inst> without building a DOM, so large MESH, texture or
		// sub-package responses are not fully parsed just to learn their type.
		XmlTextReader objReader = new XmlTextReader(SR);
		objReader.XmlResolver = null;

		try{
			// If no <Inst> element exists, ReadToFollowing fails, ReadString returns an empty
			// string, and the empty-instruction branch below handles it.
			objReader.ReadToFollowing("Inst");
			so_Inst = objReader.ReadString();
			objReader.Close();
		} finally {
			if(objReader != null)objReader.Close();
		}

		if (ShowMembool) ALL.MEM_lib.DebugDeltaRam("[Dss]");

		bool Procesar = true;
		// No instruction means an unusable response; FORMAT_ERROR is set so the download can be
		// relaunched, and no handler runs.
		if (so_Inst == string.Empty) {

			PP.Data.error_message = "Response without instruction";
			UnityEngine.Debug.LogError("[doc.LoadXML] " + PP.Data.DP.ServerUrl() + " [" + PP.Data.DP.Instruction.ToString() + "] " + str.Substring(0, Mathf.Min(100, str.Length)));

			// Error de formato para relanzar la descarga.
			PP.Data.FORMAT_ERROR = true;
			GUI_CURSOR.LastClick.Ⴄ(PP.Data, 536, 539);
			Procesar = false;

		} else if (so_Inst == "ESTRUCTURE") {

			// The first reader was consumed past <Inst>, so the structure parser gets a fresh
			// reader over the full text.
			SR = new StringReader(str);

		} else if (so_Inst != "MESH" && so_Inst != "Textura" && so_Inst != "SubPackage") {

			try{
				doc.LoadXml(str);
			}
			catch(Exception ex){
				UnityEngine.Debug.Log(ex);
				// In the editor, unparsable text is written to LastResponseError.xml beside the
				// Assets folder for inspection; the handler below still runs with an empty
				// document.
				if (Application.isEditor) {
					byte[] volcado = ALL.ENC_lib.textConverter.GetBytes(str);
					FileStream fs = new FileStream(Application.dataPath + "/../LastResponseError.xml", FileMode.Create, FileAccess.Write);
					fs.Write(volcado, 0, volcado.Length);
					fs.Close();
				}
			}
		}

		if (Procesar) {

			//// Hacia donde va...
			switch (so_Inst) {
				case "ESTRUCTURE":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.ESTRUCTURE) {
						// Only ESTRUCTURE, Textura, MESH, MOVIE, Histology, PAG, TRANSLATION and
						// LABEL responses are written to the disk cache.
						WriteDataCache(PP);
						this.Deserializar_ESTRUCTURE(SR, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "Textura":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.REMOTE_RESOURCE) {
						WriteDataCache(PP);
						// The texture keeps its own StringReader, which is separate from SR closed
						// at the end of this method.
						this.Deserializar_Textura(new StringReader(str), PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "MESH":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.MESH) {
						WriteDataCache(PP);
						this.Deserializar_Mesh(str, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "MOVIE":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.MOVIE_REQUEST) {
						WriteDataCache(PP);
						// Started as a coroutine, so the movie may still be processing when this
						// method removes the entry below.
						StartCoroutine(this.Deserializar_Movie( doc, PP) );
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "Histology":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.HISTOLOGY) {
						WriteDataCache(PP);
						this.Deserializar_Histology(doc, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "PAG":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.PAG) {
						WriteDataCache(PP);
						this.Deserializar_PAG(doc, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "TRANSLATION":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.TRANSLATION) {
						WriteDataCache(PP);
						this.Deserializar_TRANSLATION(doc, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "LABEL":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.LABEL_LIST) {
						WriteDataCache(PP);
						this.Deserializar_LABELLIST(doc, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "HashDate":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.HASHDATE) {
						this.Deserializar_HASHDATE(doc, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "ServerResponse":
					this.Deserializar_ServerRESPONSE(doc, PP);
					break;
				case "WelcomeMSG":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.WelcomeMSG) {
						this.Deserializar_WelcomeMSG(doc, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "SubPackage":
					// Sub-packages are checked against the MultiPACK flag instead of an
					// instruction, and are split from the raw string.
					if (PP.Data.DP.MultiPACK) {
						this.Deserializar_PAQUETE(str, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "MainMenu":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.MainMenu) {
						this.Deserializar_MAINMENU(doc, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "SearchedList":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.SearchedList) {
						this.Deserializar_SEARCHEDLIST(doc, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "current_services":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.current_services) {
						this.Deserializar_CURRENT_SERVICES(doc, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "next_services":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.next_services) {
						this.Deserializar_NEXT_SERVICES(doc, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "ToPLAN":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.ToPLAN) {
						this.Deserializar_CONVERT_TO_PLAN(doc, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "MyIMGgallery":
					if (PP.Data.DP.Instruction == ATLAS_Instruction.MYIMGGALLERY) {
						this.Deserializar_MYIMGGALLERY(doc, PP);
					} else this.TypeMISSMATCH(doc, PP);
					break;
				case "REMOTE_ERROR": ///   <REMOTE_ERROR>, errores remotos 404... 
					this.Deserializar_REMOTEERROR(doc, PP);
					break;
				case "VIRTUALFOLDER":
					this.Deserializar_VIRTUALFOLDER(doc, PP);
					break;
			}
		}
		
		// Drops the references to the large text and document before the method ends.
		str = string.Empty;
		doc = null;
		SR.Close();

		GV.ENLACER.ProcesandoBytes = false;

		// Logging stays on for a single response only.
		ShowMembool = false;

		// Removes the entry even when no handler ran or a type mismatch occurred.
		EliminarPPdelalista(PP);
	}


	//// Escribir la respuesta en la caché.
	public void WriteDataCache(ATLAS_PendienteDeProcesamiento PP){

		// Caching runs on Android and Windows standalone builds, and in the Windows editor unless
		// DisableCacheOnEditor is set; every other platform returns here.
		if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.WindowsPlayer) {
			if (Application.platform != RuntimePlatform.WindowsEditor) return;
			if (DisableCacheOnEditor) return;
		}

		string dirDist = string.Empty;
		if(Application.platform == RuntimePlatform.Android)		dirDist = Application.persistentDataPath;
		if(Application.platform == RuntimePlatform.WindowsPlayer)	dirDist = Application.dataPath;
		// In the editor, the cache goes in the project root, next to Assets, not inside it.
		if(Application.platform == RuntimePlatform.WindowsEditor)	dirDist = Application.dataPath.Replace("/Assets", string.Empty);

		string esc_path = string.Empty;
		string esc_version = string.Empty;
		string esc_datahash = string.Empty;
		string find_esc_fecha = string.Empty;
		DateTime DTnow = DateTime.Now;
		// Defaults to yesterday, so a missing metadata file counts as expired. A failed TryParse
		// leaves DateTime.MinValue, which is expired as well.
		DateTime esc_fecha = DTnow.AddDays(-1);
		// Files are bucketed by the first two characters of MD5ID: an MD5ID starting "ab" is
		// stored as cache/ab/<MD5ID>.item with metadata in cache/ab/<MD5ID>.DT.
		string esc_caducidad = dirDist + "/cache/" + PP.Data.DP.RI.MD5ID.Substring(0, 2) + "/";

		if (!Directory.Exists(dirDist + "/cache")) Directory.CreateDirectory(dirDist + "/cache");
		if (!Directory.Exists(esc_caducidad)) Directory.CreateDirectory(esc_caducidad);

		// Both the .item and .DT files must exist to read the stored metadata; otherwise the
		// defaults force a rewrite when CurrentVersion is non-empty.
		if (File.Exists(esc_caducidad + PP.Data.DP.RI.MD5ID + ".item") && File.Exists(esc_caducidad + PP.Data.DP.RI.MD5ID + ".DT")) {

			FileStream fs2 = File.OpenRead(esc_caducidad + PP.Data.DP.RI.MD5ID + ".DT");
			byte[] leido = new byte[fs2.Length];
			fs2.Read(leido, 0, (int)fs2.Length);
			fs2.Close();
			esc_path = textConverter.GetString(leido);

			// The .DT file is newline-separated "Key:value" lines, the format Rewrite writes.
			foreach (string linea in esc_path.Split(new char[]{ '\n' })) {
				if (linea.StartsWith("Version:")) esc_version = linea.Replace("Version:", string.Empty);
				if (linea.StartsWith("DataHash:")) esc_datahash = linea.Replace("DataHash:", string.Empty);
				if (linea.Contains("Caducidad:")) {
					find_esc_fecha = linea.Replace("Caducidad:", string.Empty);
					DateTime.TryParse(find_esc_fecha, out esc_fecha);
				}
			}
		}

		bool rewrite = false;
		// Data is rewritten if it was cached by another software version, if it has a different
		// non-empty DataHash, or if it has expired. Otherwise the existing cache is left
		// untouched.
		if (esc_version != ALL.GV.SOFTWARE.CurrentVersion) {
			// Invalidamos los datos locales de otra versión
			rewrite = true;
		} else if (PP.Data.DP.RI.DataHash != string.Empty && esc_datahash != PP.Data.DP.RI.DataHash) {
			rewrite = true;
		} else if (esc_fecha < DateTime.Now) {
			rewrite = true;
		}

		if (rewrite) {
			Rewrite(PP.Data.bytes , 
			        PP.Data.DP.RI.MD5ID , 
			        PP.Data.DP.RI.DataHash, 
			        PP.Data.DP.Instruction,
			        esc_caducidad
			);
		}
	}
	
	/// <summary>
	/// Overwrites the payload and its metadata. An exception anywhere is logged and swallowed, so
	/// caching never stops response processing.
	/// </summary>
	private void Rewrite(byte[] BytesToWrite, String MD5ID, String DataHash, ATLAS_Instruction Instruction, String FullFolder){
			
		try{
			FileStream fs = new FileStream(FullFolder + MD5ID + ".item" , FileMode.Create, FileAccess.Write);
			fs.Write(BytesToWrite, 0 ,BytesToWrite.Length);
			fs.Close();
			// Cached items expire after 60 days, and ESTRUCTURE and HISTOLOGY after 14. The date
			// is written with the current culture and read back the same way by WriteDataCache.
			string new_16_caducidad = (DateTime.Now.AddDays(60).ToString());
			if(Instruction == ATLAS_Instruction.ESTRUCTURE || Instruction == ATLAS_Instruction.HISTOLOGY){
				new_16_caducidad = (DateTime.Now.AddDays(14).ToString());
			}
			
			string write_t_13 = "Version:" + ALL.GV.SOFTWARE.CurrentVersion + 
					"\nDataHash:" + DataHash + 
					"\nCaducidad:" + new_16_caducidad;

			FileStream fs2 = new FileStream(FullFolder + MD5ID +".DT" , FileMode.Create, FileAccess.Write);
			fs2.Write(textConverter.GetBytes((write_t_13)) ,0, textConverter.GetBytes((write_t_13)).Length);
			fs2.Close();
			
		}catch(Exception ex){
			Debug.LogError(ex);
		}
	}
	
	/// Respuesta no esperada en el recipiente
	public void TypeMISSMATCH(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		// Builds diagnostic text only; the payload is passed through PAGES_Script.Ⴀ to include it
		// in the log.
		string XMLtoDAG = " " + PP.Data.DP.PATH + " <> " + PP.Data.DP.Instruction.ToString() + " '''' " + PP.Data.text + " '''' " + PAGES_Script.Ⴀ(PP.Data.bytes, 907, 965);

		Debug.Log("[TYPEMISSMATCH][<<NOT PROCESSED>>]" + PP.Data.DP.RI.ITEM_ID + " :: " + PP.Data.DP.Instruction + " " + XMLtoDAG);
		
		// The data is reset without building any resource, so the requesting task is not marked
		// ready here.
		PP.Data.Reset();
	}
	
	//// Función que se llama con motivo de "errores en el procesamiento"
	public void ComunicateERROR(string MSG, TASK_ITEM TI){

		UnityEngine.Debug.Log (MSG);

		// Sends one form-style parameter string (MSG, Credentials, Key, Language) as a TrackSheet
		// request tied to the given task item.
		ENLACER_lib.ComunicateWithSever (TI, ATLAS_Instruction.TrackSheet, new string[]{"MSG=" + MSG + "&Credentials=" + AbstractObject.ႥႨ(GV.USER.CREDS, 313, 302) + "&Key=" + ALL.ENC_lib.Base64ToUTF8("Key" + AbstractObject.ႥႨ(GV.USER.CREDS, 842, 861)) + "&Language=" + GV.USER.Language.ToString()});
	}

	/// <summary>
	/// Three overloads for three input forms, each starting the matching coroutine; Procesar_Bytes
	/// uses the string overload.
	/// </summary>
	public void Deserializar_PAQUETE(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		StartCoroutine( this.Deserializar_PAQUETE_SUBFUCNTION( doc , PP));
	}

	public void Deserializar_PAQUETE(StringReader SR, ATLAS_PendienteDeProcesamiento PP){
		StartCoroutine( this.Deserializar_PAQUETE_SUBFUCNTION_SR( SR , PP));
	}

	public void Deserializar_PAQUETE(string PaqString, ATLAS_PendienteDeProcesamiento PP){
		StartCoroutine( this.Deserializar_PAQUETE_SUBFUCNTION_Str( PaqString , PP));
	}

	/// <summary>
	/// Every child of ATLAS_SubPackage is one file. Its position i selects the metadata in
	/// DP.SubPaquetes, so the child order must match that array.
	/// </summary>
	public IEnumerator Deserializar_PAQUETE_SUBFUCNTION(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){

		XmlNode PaqNode = doc.DocumentElement.SelectSingleNode("ATLAS_SubPackage");
		int total = PaqNode.ChildNodes.Count;

		for(int i = 0; i < total; i++){

			XmlNode x = PaqNode.ChildNodes[i];
			string fileID = ALL.ENC_lib.Base64ToUTF8(x.SelectSingleNode("ID").InnerText);
			string bytes_text = string.Empty;

			// Plain Bytes text is used as it is; Bytes64 is decoded and passed through
			// ShadowCulling.Ⴗ. With neither node, bytes_text stays empty, which SubPaq_Handler
			// decodes to a zero-length array.
			if (x.SelectSingleNode("Bytes") != null) {
				bytes_text = x.SelectSingleNode("Bytes").InnerText;
			} else if (x.SelectSingleNode("Bytes64") != null) {
				bytes_text = x.SelectSingleNode("Bytes64").InnerText;
				bytes_text = ShadowCulling.Ⴗ(Convert.FromBase64String(bytes_text), 604, 587);
			}

			SubPaq_Handler(PP, i, ref fileID, ref bytes_text);
		}

		// All files are queued before the first yield, so this work finishes inside the
		// StartCoroutine call.
		PP.Data.Reset();
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Streams File/ID/Bytes elements in document order; at the end, ReadToFollowing fails, Name no
	/// longer equals "File", and the loop stops.
	/// </summary>
	public IEnumerator Deserializar_PAQUETE_SUBFUCNTION_SR(StringReader SR, ATLAS_PendienteDeProcesamiento PP){

		string fileID = string.Empty;
		string bytes_text = string.Empty;
		int i = 0;
		XmlTextReader objReader = new XmlTextReader(SR);
		objReader.XmlResolver = null;

		try{
			objReader.ReadToFollowing("File");
			while (objReader.Name == "File") {
				objReader.ReadToFollowing("ID");
				fileID = ALL.ENC_lib.Base64ToUTF8(objReader.ReadString());
				objReader.ReadToFollowing("Bytes");
				bytes_text = objReader.ReadString();
				SubPaq_Handler(PP, i, ref fileID, ref bytes_text);
				i++;
				objReader.ReadToFollowing("File");
			}
			objReader.Close();
		} finally {
			if(objReader != null) objReader.Close();
		}

		// Also closes the caller's reader, so SR cannot be reused afterwards.
		SR.Close();
		PP.Data.Reset();
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Scans the raw text with ordinal searches rather than an XML parser. Each &lt;File&gt; must
	/// contain &lt;ID&gt; followed by &lt;Bytes&gt;, and the next search starts after the current
	/// &lt;/Bytes&gt;.
	/// </summary>
	public IEnumerator Deserializar_PAQUETE_SUBFUCNTION_Str(string PaqString, ATLAS_PendienteDeProcesamiento PP){

		string fileID = string.Empty;
		string bytes_text = string.Empty;
		int pos = PaqString.IndexOf("<File>", 0, StringComparison.Ordinal);
		int i = 0;

		while (pos != -1) {
			int inicioID = PaqString.IndexOf("<ID>", pos, StringComparison.Ordinal) + "<ID>".Length;
			int finID = PaqString.IndexOf("</ID>", inicioID, StringComparison.Ordinal);
			int inicioBytes = PaqString.IndexOf("<Bytes>", finID, StringComparison.Ordinal) + "<Bytes>".Length;
			int finBytes = PaqString.IndexOf("</Bytes>", inicioBytes, StringComparison.Ordinal);

			bytes_text = PaqString.Substring(inicioBytes, finBytes - inicioBytes);
			// CDATA markers are stripped separately: "<![CDATA[AAAA]]>" becomes "AAAA", and bare
			// text passes through unchanged.
			if (bytes_text.StartsWith("<![CDATA[")) {
				bytes_text = bytes_text.Substring("<![CDATA[".Length, bytes_text.Length - "<![CDATA[".Length);
			}
			if (bytes_text.EndsWith("]]>")) {
				bytes_text = bytes_text.Substring(0, bytes_text.Length - "]]>".Length);
			}

			fileID = ALL.ENC_lib.Base64ToUTF8(PaqString.Substring(inicioID, finID - inicioID));
			SubPaq_Handler(PP, i, ref fileID, ref bytes_text);

			pos = PaqString.IndexOf("<File>", finBytes, StringComparison.Ordinal);
			i++;
		}

		// Like the other two variants, everything runs before the single yield.
		PP.Data.Reset();
		yield return new WaitForEndOfFrame();
	}

	//// Crea el procesamiento pendiente de un elemento del subpaquete.
	public void SubPaq_Handler(ATLAS_PendienteDeProcesamiento PP, int i, ref string fileID, ref string bytes_text){

		// Without a SubPaquetes entry for index i, the new entry gets instruction NULL, an empty
		// recipient list and null RI and TI.
		ATLAS_Instruction _Instruction = ATLAS_Instruction.NULL;
		string[] recipeFinal = new string[0];
		TASK_ITEM neuroTaskItem = null;
		ResourceInf neuroRI = null;

		if (PP.Data.DP.SubPaquetes != null && PP.Data.DP.SubPaquetes[i] != null) {

			/// IDENTIFICATION
			_Instruction	= PP.Data.DP.SubPaquetes[i].Instruction;
			recipeFinal		= PP.Data.DP.SubPaquetes[i].recipiente;
			neuroRI 		= PP.Data.DP.SubPaquetes[i].RI;
			neuroTaskItem	= PP.Data.DP.SubPaquetes[i].TI;

			// fileID is only compared for logging; the metadata always comes from position i,
			// whether or not the IDs match.
			if (PP.Data.DP.SubPaquetes[i].RI.ITEM_ID == fileID) {
				if (i > 0) Debug.Log("***Origen: " + PP.Data.DP.SubPaquetes[i - 1].RI.ITEM_ID);
				Debug.Log("[SUBPAQ] " + i + " fileID: " + fileID + " ItemID: " + PP.Data.DP.SubPaquetes[i].RI.ITEM_ID);
			}
		}

		ARCHIVO_DESCARGANDOSE AD = new ARCHIVO_DESCARGANDOSE();// Nuevo dato
		AD.vacio = false;
		// Throws FormatException if bytes_text is not valid Base64; an empty string gives an empty
		// array.
		AD.bytes = Convert.FromBase64String(bytes_text);
		AD.text = "Subpaq (no siempre se muestra, solo si se procesa el subpackage!";
		
		AD.DP = new DESCARGA_PENDIENTE();
		AD.DP.Instruction = _Instruction;
		AD.DP.recipiente = recipeFinal;
		AD.DP.PATH = string.Empty;
		AD.DP.RI = neuroRI;
		// Each child inherits the parent's freeze flag, so nested sub-packages keep being frozen.
		AD.DP.FreezeUntilNeeded = PP.Data.DP.FreezeUntilNeeded; // Conservar variable de Freeze en los niveles de SubPaquetes.
		AD.DP.TI = neuroTaskItem;
		
		if(PP.Data.DP.FreezeUntilNeeded){

			// Only payloads larger than MinimumSizeToFreeze are frozen; smaller ones are queued
			// for processing right away.
			if(AD.bytes.Length > GV.ENLACER.MinimumSizeToFreeze) ENLACER_lib.Add_FreezedUntilNeeded(AD);
			else ENLACER_lib.Add_Procesamientos_Pendiente(AD); // No necesitamos freeze, ya que no esta llenando la memoria...

		} 
		else ENLACER_lib.Add_Procesamientos_Pendiente(AD);
	}
	
	public void Deserializar_MYIMGGALLERY(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		GUI_TESTCREATOR.Ⴄ(doc, PP, 486, 486);
	}
	
	
	//// Carga del subítem Virtualfolder
	public void Deserializar_VIRTUALFOLDER(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){

		// Builds or refreshes the folder, registers it and hands it to the task. PP.Data.DP.TI
		// must be non-null.
		ALL.FOLDERS_lib.ATLAS_FolderOfPags virtual_node = this.Deserializar_VIRTUALFOLDER_SUBF(doc, PP);

		GV.RESOURCES.Anadir_O_Actualizar_ITEM(virtual_node, typeof (ALL.FOLDERS_lib.ATLAS_FolderOfPags));
		
		PP.Data.DP.TI.atlas_object = virtual_node;
		PP.Data.DP.TI.Set_ITEM_Ready();
	}
	
	private ALL.FOLDERS_lib.ATLAS_FolderOfPags Deserializar_VIRTUALFOLDER_SUBF(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){

		XmlNode VirtualFolder = doc.DocumentElement.SelectSingleNode("VirtualFolder");

		String Owner = doc.DocumentElement.SelectSingleNode("VirtualFolder").SelectSingleNode("Owner").InnerText;
		// True when Owner equals the value AbstractObject.ႥႨ returns for the current credentials.
		bool isLpubList = (Owner == AbstractObject.ႥႨ(GV.USER.CREDS, 817, 809));
		
		//### item contenedor
		String Msg = "LA-" + doc.DocumentElement.SelectSingleNode("VirtualFolder").SelectSingleNode("Msg").InnerText;
		// Removes a doubled prefix when the server's Msg already starts with "LA-": "LA-x" becomes
		// "LA-LA-x" and then "LA-x" again.
		Msg = Msg.Replace("LA-LA-", "LA-");
		
		ALL.FOLDERS_lib.ATLAS_FolderOfPags folder1 = new ALL.FOLDERS_lib.ATLAS_FolderOfPags(Msg, isLpubList);

	    Debug.Log("[NEW_ATLAS_FOLDER]" + folder1.ID() + " : " + Owner);

		// If a folder with the same ID is already loaded, that instance is updated in place, so
		// existing references to it see the new contents.
		ALL.FOLDERS_lib.ATLAS_FolderOfPags folder1Clone = (ALL.FOLDERS_lib.ATLAS_FolderOfPags ) GV.RESOURCES.Resources_ARRAY.Find( folder1.ID() );
		if(folder1Clone != null){ //Esta descargado actualmente...
			folder1 = folder1Clone;
		}
		folder1.InternalFoldersDownloaded = true;
		folder1.ChildNode = VirtualFolder;
		folder1.NULL = false;
		
		XmlNode subfolder_node = VirtualFolder.SelectSingleNode("./ParamList");
		folder1.FolderCount = subfolder_node.ChildNodes.Count;

		//##1 Cargar las subcarpetas
		if(folder1.Folders == null)				folder1.Folders = new ALL.FOLDERS_lib.ATLAS_FolderOfPags[0];
		// The array is allocated only when it is empty, with one spare slot; a non-empty existing
		// array is reused as it is.
		if(folder1.Folders.Length == 0)			folder1.Folders = new ALL.FOLDERS_lib.ATLAS_FolderOfPags[folder1.FolderCount + 1];
		
		if(folder1.FolderCount > 0){/// subFolders!
			
			int i = 0;
			while(i < folder1.FolderCount){
				
				XmlNode nodo = subfolder_node.ChildNodes[i];
				String NoATLAS_ID = ALL.ENC_lib.Base64ToUTF8(nodo.SelectSingleNode("ID").InnerText);
				String FullMsg = ALL.ENC_lib.Base64ToUTF8(nodo.SelectSingleNode("Msg").InnerText);
				// Each subfolder field is Base64 text. publica is true only for the exact decoded
				// text "true", and a Logo that does not parse stays 0.
				bool publica = (ALL.ENC_lib.Base64ToUTF8(nodo.SelectSingleNode("publica").InnerText) == "true");
				String Pams = ALL.ENC_lib.Base64ToUTF8(nodo.SelectSingleNode("Params").InnerText);
				int Logo = 0;
				int.TryParse(ALL.ENC_lib.Base64ToUTF8(nodo.SelectSingleNode("Logo").InnerText), out Logo);

				folder1.Folders[i] = new ALL.FOLDERS_lib.ATLAS_FolderOfPags(NoATLAS_ID, isLpubList);
				folder1.NULL = false;
				
				folder1.Folders[i].parentFolder = folder1;
				folder1.Folders[i].name.FullMsg = FullMsg;
				folder1.Folders[i].publica = publica;
				folder1.Folders[i].FolderLogo = Logo;
				folder1.Folders[i].param_parselist(Pams);
				
				GV.RESOURCES.Anadir_O_Actualizar_ITEM(folder1.Folders[i], typeof (ALL.FOLDERS_lib.ATLAS_FolderOfPags));
				
				i++;
			}
		}
		
		//##2 Cargar las paginas
		XmlNode pags_node = VirtualFolder.SelectSingleNode("Pags");
		int totalPags = pags_node.ChildNodes.Count;

		if(folder1.Pags == null)				folder1.Pags = new ALL.PAGES_lib.ATLAS_Pag[0];
		// Same allocation rule as Folders: sized to totalPags + 1 only when empty.
		if(folder1.Pags.Length == 0)  		folder1.Pags = new ALL.PAGES_lib.ATLAS_Pag[totalPags + 1];

		for(int i = 0; i < totalPags; i++){
			
			bool IsMIRROR = false;
			String PagID = ALL.ENC_lib.Base64ToUTF8(pags_node.ChildNodes[i].SelectSingleNode("ID").InnerText);
			String PagDH = ALL.ENC_lib.Base64ToUTF8(pags_node.ChildNodes[i].SelectSingleNode("DataHash").InnerText);
			
			// Reuses a loaded page with the same ID, so only its ID, DataHash and mirror flag are
			// overwritten.
			folder1.Pags[i] = (ALL.PAGES_lib.ATLAS_Pag) GV.RESOURCES.Resources_ARRAY.Find(PagID);
			if( folder1.Pags[i] == null ){
				folder1.Pags[i] = new ALL.PAGES_lib.ATLAS_Pag();
			}
			
			folder1.Pags[i].SetID(PagID);
			folder1.Pags[i].DataHash = PagDH;
			folder1.Pags[i].IsMIRROR = IsMIRROR;
		}

		return folder1;
	}
	
	//Pagina de error remoto proveniente del servidor...
	public void Deserializar_REMOTEERROR(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		// Every listed child of Response must be present, otherwise SelectSingleNode returns null
		// and InnerText throws. v2_AskConsoleLog counts as true only for "1".
		XmlNode Req_Node = doc.DocumentElement.SelectSingleNode("Response");
		string SourceItemID = Req_Node.SelectSingleNode("Source").InnerText;
		string ERID = Req_Node.SelectSingleNode("ID").InnerText;
		string errtype = Req_Node.SelectSingleNode("Type").InnerText;
		bool AskConsoleLog = (Req_Node.SelectSingleNode("v2_AskConsoleLog").InnerText == "1");
		string Errmsg = Req_Node.SelectSingleNode("error").InnerText;
		string ERInst = Req_Node.SelectSingleNode("v2_Instruccion").InnerText;
		string ERDat = Req_Node.SelectSingleNode("v2_Data").InnerText;
		string ERExtra = Req_Node.SelectSingleNode("v2_Extra").InnerText;
		
		ALL.GUI_lib.ERROR.ERROR_data remoto = new ALL.GUI_lib.ERROR.ERROR_data (SourceItemID, ERID, AskConsoleLog, true, errtype, string.Empty, AskConsoleLog, Errmsg, ERInst, ERDat, ERExtra);
		(( ALL.ATLAS_OBJECT ) remoto).SetID("REMOTE_ERROR");
		
		// Marks the task failed and records a pending recipient under "REMOTE_ERROR".
		// PP.Data.DP.TI must not be null.
		PP.Data.DP.TI.error = true;
		PP.Data.DP.TI.server_msg = SourceItemID + " : " + ERID;
		GV.RESOURCES.RECIPIENTES_PENDIENTES.anadir_RECIPIENTE_PENDIENTE(PP.Data.DP.TI, "REMOTE_ERROR", new string[0]);
		
		// The error item always uses the fixed ID "REMOTE_ERROR".
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(remoto, typeof(ALL.GUI_lib.ERROR.ERROR_data));
		PP.Data.Reset();
	}
	
	//// Carga del subítem
	public void Deserializar_WelcomeMSG(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		// Stores the whole parsed document under the fixed ID "WelcomeMSG"; the same pattern
		// follows for MainMenu, SearchedList, current_services, next_services and ToPLAN.
		ATLAS_XmlDocument item = new ATLAS_XmlDocument(); item.SetID("WelcomeMSG");
		item.doc = doc;
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(item, typeof(ATLAS_XmlDocument));
		PP.Data.DP.TI.Set_ITEM_Ready();
		PP.Data.Reset();
	}
	
	//// Carga del subítem
	public void Deserializar_MAINMENU(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		ATLAS_XmlDocument item = new ATLAS_XmlDocument(); item.SetID("MainMenu");
		item.doc = doc;
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(item, typeof(ATLAS_XmlDocument));
		PP.Data.DP.TI.Set_ITEM_Ready();
		PP.Data.Reset();
	}
	
	//CARGAR LA LISTA de paginas que nos ha devuelto la busqueda...
	public void Deserializar_SEARCHEDLIST(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		ATLAS_XmlDocument item = new ATLAS_XmlDocument(); item.SetID("SearchedList");
		item.doc = doc;
		// Unlike the neighbouring handlers, SearchedList also attaches the item to the task, so
		// the requester can read the result directly.
		PP.Data.DP.TI.atlas_object = item;
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(item, typeof(ATLAS_XmlDocument));
		PP.Data.DP.TI.Set_ITEM_Ready();
		PP.Data.Reset();
	}
	
	//// Carga del subítem
	public void Deserializar_CURRENT_SERVICES(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		ATLAS_XmlDocument item = new ATLAS_XmlDocument(); item.SetID("current_services");
		item.doc = doc;
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(item, typeof(ATLAS_XmlDocument));
		PP.Data.DP.TI.Set_ITEM_Ready();
		PP.Data.Reset();
	}
	
	//// Carga del subítem
	public void Deserializar_NEXT_SERVICES(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		ATLAS_XmlDocument item = new ATLAS_XmlDocument(); item.SetID("next_services");
		item.doc = doc;
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(item, typeof(ATLAS_XmlDocument));
		PP.Data.DP.TI.Set_ITEM_Ready();
		PP.Data.Reset();
	}
	
	//// Convertir en plan...
	public void Deserializar_CONVERT_TO_PLAN(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		ATLAS_XmlDocument item = new ATLAS_XmlDocument(); item.SetID("ToPLAN");
		item.doc = doc;
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(item, typeof(ATLAS_XmlDocument));
		PP.Data.DP.TI.Set_ITEM_Ready();
		PP.Data.Reset();
	}
	
	//// Para descargar imagenes subidas...
	public void Deserializar_DownloadUploadedIMG(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		ALL.TEXTURES_lib.ATLAS_Texture item = GUI_HOTCOMP.Ⴄ(doc, PP, 746, 710);
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(item, typeof(ALL.TEXTURES_lib.ATLAS_Texture));
		PP.Data.Reset();
	}
	
	//// Carga del subítem
	public void Deserializar_HASHDATE(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		ALL.ENLACER_lib.HashDate atlas_hashdate = GUI_ERROR.Ⴈ(doc, PP, 275, 336);
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(atlas_hashdate, typeof(ALL.ENLACER_lib.HashDate));
	}
	
	//// Carga del subítem
	public void Deserializar_LABELLIST(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		ALL.LABELS_lib.ATLAS_LabelList atlas_labellist = ScreenShot_Script.Ⴓ(doc, PP, 692, 652);
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(atlas_labellist, typeof(ALL.LABELS_lib.ATLAS_LabelList));
	}
	
	//// Carga del subítem
	public void Deserializar_TRANSLATION(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		
		ALL.TRANS_lib.ATLAS_Translation atlas_translation = GUI_TUTORIAL.Ⴍ(doc, PP, 1018, 968);
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(atlas_translation, typeof(ALL.TRANS_lib.ATLAS_Translation));
	}
	
	/// ATLAS_Instruction: ESTRUCTURE
	public void Deserializar_ESTRUCTURE(StringReader SR, ATLAS_PendienteDeProcesamiento PP){
		
		ALL.ESTRUCTURES_lib.ATLAS_Estructure item = new ALL.ESTRUCTURES_lib.ATLAS_Estructure(PP.Data.DP.RI.ITEM_ID);
		
		item.Deserializar_ESTRUCTURE_SUBFUNCTION_SR(SR);
		
		PP.Data.DP.TI.atlas_object = item;
		
		PP.Data.Reset();
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(item, typeof(ESTRUCTURES_lib.ATLAS_Estructure));
	}
	
	/// ATLAS_Instruction: Textura
	public void Deserializar_Textura(StringReader SR, ATLAS_PendienteDeProcesamiento PP){

		ALL.TEXTURES_lib.ATLAS_Texture item = new ALL.TEXTURES_lib.ATLAS_Texture(PP.Data.DP.RI.ITEM_ID);
		item.SR = SR;
		
		// Item Ready!
		PP.Data.DP.TI.atlas_object = item;

		// The texture keeps SR for later reading, so resetting PP.Data does not affect it.
		PP.Data.Reset(); // reset.
			
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(item, typeof(ALL.TEXTURES_lib.ATLAS_Texture));
	}

	public void Deserializar_Histology(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		ALL.HISTOLOGYS_lib.ATLAS_Histology atlas_Histology = FlashMsg.Ⴐ(doc, PP, 927, 937);
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(atlas_Histology, typeof(ALL.HISTOLOGYS_lib.ATLAS_Histology));
	}
	
	//// Aqui la base de datos recibe un ITEM_FULL_MESH
	public void Deserializar_Mesh(string Str, ATLAS_PendienteDeProcesamiento PP){
		
		ALL.MESHES_lib.ATLAS_Mesh item = new ALL.MESHES_lib.ATLAS_Mesh(PP.Data.DP.RI.ITEM_ID);
		// The mesh keeps the whole raw text; no XML parsing happens here.
		item.Str = Str;
		
		PP.Data.DP.TI.atlas_object = item;
		
		PP.Data.Reset();
		
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(item, typeof(ALL.MESHES_lib.ATLAS_Mesh));
	}

	public IEnumerator Deserializar_Movie(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		
		container c = new container();
		// Waits for GUI_MODALWINDOW.Ⴅ to fill the container, then registers c.obj.
		yield return StartCoroutine(GUI_MODALWINDOW.Ⴅ(doc, PP, c, 467, 400));
		
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(c.obj, typeof(ALL.MOVIES_lib.ATLAS_Movie));

		Debug.Log("[MOVIE] procesado");
	}

	//// Respuesta genérica del servidor con un mensaje de estado.
	public void Deserializar_ServerRESPONSE(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){

		// Reads ServerResponse/Msg; ResourceID is optional and stays empty when absent.
		string server_msg = doc.DocumentElement.SelectSingleNode("ServerResponse").SelectSingleNode("Msg").InnerText;
		string resource_id = string.Empty;
		if (doc.DocumentElement.SelectSingleNode("ServerResponse").SelectSingleNode("ResourceID") != null) {
			resource_id = doc.DocumentElement.SelectSingleNode("ServerResponse").SelectSingleNode("ResourceID").InnerText;
		}

		TASK_ITEM ti = PP.Data.DP.TI;
		// With no requesting task, a temporary TASK_ITEM absorbs the status fields so the checks
		// below still run; only a real task is marked ready.
		if (ti == null) ti = new TASK_ITEM(string.Empty, string.Empty);
		ti.server_msg = server_msg;
		ti.resource_id = resource_id;

		Debug.Log("[ServerResponse] " + server_msg);

		// ITEM_ERROR, ITEM_NOT_FOUND, ITEM_DELETED, ITEM_UNAVAILABLE, the SRV_ERR codes and
		// SESSION_EXPIRED mark the task failed. The three not-found style statuses also record the
		// item as unfound. SERVER_NOTICE and any other message only log.
		if (server_msg == "ITEM_ERROR") {
			ti.error = true;
			Debug.LogError(ti.resource_id);
		}
		if (server_msg == "ITEM_NOT_FOUND") {
			ti.error = true;
			Debug.LogWarning("[ITEM_NOT_FOUND] " + PP.Data.DP.Instruction.ToString() + " -> " + PP.Data.DP.recipiente + " : " + PP.Data.DP.RI.ITEM_ID);
			GV.RESOURCES.Anadir_UNFOUND_ITEM(PP.Data.DP.RI.ITEM_ID, PP.Data.DP.Instruction, ti.server_msg);
		}
		if (server_msg == "ITEM_DELETED") {
			ti.error = true;
			GV.RESOURCES.Anadir_UNFOUND_ITEM(PP.Data.DP.RI.ITEM_ID, PP.Data.DP.Instruction, ti.server_msg);
		}
		if (server_msg == "ITEM_UNAVAILABLE") {
			ti.error = true;
			GV.RESOURCES.Anadir_UNFOUND_ITEM(PP.Data.DP.RI.ITEM_ID, PP.Data.DP.Instruction, ti.server_msg);
		}
		if (Array.IndexOf(CodigosDeError, server_msg) >= 0) {
			ti.error = true;
		}
		if (server_msg == "SERVER_NOTICE") {
			Debug.Log("[ServerResponse] notice");
		}
		if (server_msg == "SESSION_EXPIRED") {
			ti.error = true;
			Debug.Log("[ServerResponse] session expired");
		}

		if (PP.Data.DP.TI != null) PP.Data.DP.TI.Set_ITEM_Ready();
		PP.Data.Reset();
	}

	#region [Estado servidor]
	public IEnumerator Esperar_a_que_la_finalicen_las_descargas(){
		// Returns once nothing is downloading, queued, pending processing or decoding. Each check
		// is followed by a wait of three end-of-frame yields.
		while(GV.ENLACER.Descargas_Actuales > 0 || GV.ENLACER.descargas_pendientes > 0 || GV.ENLACER.ProcessingPendientes > 0 || GV.ENLACER.ProcesandoBytes){
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
		}
	}
	#endregion
	
	//// Carga de una página
	public void Deserializar_PAG(XmlDocument doc, ATLAS_PendienteDeProcesamiento PP){
		
		ALL.PAGES_lib.ATLAS_Pag atlas_pag = GUI_MODALWINDOW.Ⴀ(doc, PP, 900, 900);
		
		GV.RESOURCES.Anadir_O_Actualizar_ITEM(atlas_pag, typeof(ALL.PAGES_lib.ATLAS_Pag));
	}
	
	public void OpenStore(string finalpath){

		// storeurl and finalpath are joined with a single "/".
		Application.OpenURL(ALL.GV.ENLACER.storeurl + "/" + finalpath);
	}

	public void OpenDonations(string sku){
		// On Android, the SKU is kept in donationsku before the call; other platforms open the
		// donations web page instead.
		if (Application.platform == RuntimePlatform.Android) {
			donationsku = sku;
			MovieTexture.Ⴍ(sku, 816, 869);
		} else	{
			OpenDonations_WEB();
		}
	}
	
	public void OpenDonations_WEB(){
		Application.OpenURL(GV.ENLACER.donationsurl);
	}
	
	/// <summary>
	/// Ignores both key arguments and concatenates the values; string.Concat treats null elements
	/// as empty.
	/// </summary>
	internal static string Ⴅ(object[] values, int key1, int key2){
		return string.Concat(values);
	}

	/// <summary>
	/// String equality with ==; two nulls compare equal.
	/// </summary>
	internal static bool Ⴅ(string a, string b){
		return a == b;
	}

	/// <summary>
	/// Throws if credentials is null, since IsDemo is called on it directly.
	/// </summary>
	internal static bool Ⴐ(Credentials credentials, int key1, int key2){
		return credentials.IsDemo();
	}

	/// <summary>
	/// Forwards the three flags to TOOLS_lib.Restaurar_estructuras; the key arguments are ignored.
	/// </summary>
	internal static void Ⴗ(bool plano, bool esferico, bool color, int key1, int key2){
		TOOLS_lib.Restaurar_estructuras(plano, esferico, color);
	}

	// sin credenciales: nadie ha iniciado sesion
	public static bool IsEmptyCreds(Credentials CREDS){
		// Null credentials and credentials that are not logged in both count as empty.
		return CREDS == null || !CREDS.IsLogged();
	}

	/// <summary>
	/// Same result as IsEmptyCreds.
	/// </summary>
	public static bool NoCredentials(Credentials CREDS){
		return IsEmptyCreds(CREDS);
	}
}
