/*
 * Each frame, takes resources that have finished downloading or decoding from a shared ready
 * queue, pairs each with a pending recipient entry, and installs it where that entry says it
 * belongs. Awake caches the scene's controller scripts in `yo`. Update starts one
 * Comprobar_recipientes coroutine per queued item. That coroutine fetches the matching recipient,
 * then calls TRANSFORM, which picks a handler by the item's runtime type. Each handler reads the
 * recipient string array (rp[0] selects the destination, later entries carry IDs or slot keys) to
 * update scene objects, GUI data or global tables. It then marks the item's TASK_ITEM ready
 * through Set_ITEM_Ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System;
using ALL;

/// <summary>
/// Awake resolves every dependency by GameObject path, so this component only works in a scene that
/// contains the GLOBAL hierarchy, a GUI_CONTROLLER object and a main camera.
/// </summary>
public class TRANSFORMER_Script : MonoBehaviour {

    /// <summary>
    /// Awake overwrites this with the component on GLOBAL/LOADER, replacing any Inspector value.
    /// Because the field has the same name as its type, static members of the type are reached as
    /// global::LOADER_Script.
    /// </summary>
    public LOADER_Script LOADER_Script;
    /// <summary>
    /// Awake sets this to the component found on GLOBAL/DESERIALIZER.
    /// </summary>
    public Deserializador_Script Deserializador_Script;
    /// <summary>
    /// Cargar_Mesh_en_RECIPIENTE waits while this is true and sets it back to false once a mesh and
    /// its collider are in place.
    /// </summary>
    public bool LoadingMesh = false;

    /// <summary>
    /// Holds references to other scene scripts so handlers don't repeat GameObject.Find lookups. It
    /// is filled once in Awake.
    /// </summary>
    private struct SceneScripts
    {
        internal AccionActual accionActual;
        internal GUI_CONTROLLER guiController;
        internal RESOURCES_Script resources;
        internal HOME_Script home;
        internal PAGES_Script pages;
        internal MESHES_Script meshes;
        internal TEXTURES_Script textures;
        internal LABELS_Script labels;
        internal HISTOLOGYS_Script histologys;
        internal ESTRUCTURES_Script estructures;
        internal WELCOME_Script welcome;
        internal TRANSLATIONS_Script translations;
        internal FOLDERS_Script folders;
    }

    /// <summary>
    /// Every handler reaches the GUI, pages, labels, home and welcome scripts through this. It
    /// holds null references until Awake has run.
    /// </summary>
    private SceneScripts yo;

    /// <summary>
    /// Each lookup pairs GameObject.Find with GetComponent. If a path is missing, Find returns null
    /// and the GetComponent call throws, which stops Awake before the remaining references are
    /// filled. Some scripts are read from a shared host object: HISTOLOGYS_Script from
    /// GLOBAL/TEXTURES, TRANSLATIONS_Script from GLOBAL/ESTRUCTURES and FOLDERS_Script from
    /// GLOBAL/WELCOME.
    /// </summary>
    public void Awake() {
		{
			// Camera.main is the first enabled camera tagged MainCamera; without one this line
			// throws.
			AccionActual A = (AccionActual) UnityEngine.Camera.main.GetComponent("AccionActual");
			yo.accionActual = A;
		}
		{
			GUI_CONTROLLER G = (GUI_CONTROLLER) GameObject.Find("GUI_CONTROLLER").GetComponent("GUI_CONTROLLER");
			yo.guiController = G;
		}
		{
			RESOURCES_Script R = (RESOURCES_Script) GameObject.Find("GLOBAL/RESOURCES").GetComponent("RESOURCES_Script");
			yo.resources = R;
		}
		{
			HOME_Script H = (HOME_Script) GameObject.Find("GLOBAL/HOME").GetComponent("HOME_Script");
			yo.home = H;
		}
		{
			PAGES_Script P = (PAGES_Script) GameObject.Find("GLOBAL/PAGES").GetComponent("PAGES_Script");
			yo.pages = P;
		}
		{
			MESHES_Script M = (MESHES_Script) GameObject.Find("GLOBAL/MESHES").GetComponent("MESHES_Script");
			yo.meshes = M;
		}
		{
			TEXTURES_Script T = (TEXTURES_Script) GameObject.Find("GLOBAL/TEXTURES").GetComponent("TEXTURES_Script");
			yo.textures = T;
		}
		{
			LABELS_Script L = (LABELS_Script) GameObject.Find("GLOBAL/LABELS").GetComponent("LABELS_Script");
			yo.labels = L;
		}
		{
			HISTOLOGYS_Script H = (HISTOLOGYS_Script) GameObject.Find("GLOBAL/TEXTURES").GetComponent("HISTOLOGYS_Script");
			yo.histologys = H;
		}
		{
			ESTRUCTURES_Script E = (ESTRUCTURES_Script) GameObject.Find("GLOBAL/ESTRUCTURES").GetComponent("ESTRUCTURES_Script");
			yo.estructures = E;
		}
		{
			WELCOME_Script W = (WELCOME_Script) GameObject.Find("GLOBAL/WELCOME").GetComponent("WELCOME_Script");
			yo.welcome = W;
		}
		{
			TRANSLATIONS_Script T = (TRANSLATIONS_Script) GameObject.Find("GLOBAL/ESTRUCTURES").GetComponent("TRANSLATIONS_Script");
			yo.translations = T;
		}

		{
			// Uses the typeof overload of GetComponent, which returns the same component as the
			// string overload but avoids a name lookup.
			FOLDERS_Script F = (FOLDERS_Script) GameObject.Find("GLOBAL/WELCOME").GetComponent(typeof(FOLDERS_Script));
			yo.folders = F;
		}

		LOADER_Script = (LOADER_Script) GameObject.Find("GLOBAL/LOADER").GetComponent(typeof(LOADER_Script));

		Deserializador_Script = (Deserializador_Script) GameObject.Find("GLOBAL/DESERIALIZER").GetComponent(typeof(Deserializador_Script));
    }

	/// <summary>
	/// Does nothing until at least one resource is queued and at least one recipient is pending, so
	/// ready items stay queued until something is waiting for them.
	/// </summary>
	public void Update () {
		if (ALL.GV.RESOURCES.New_Resource_Counter > 0){
			if (ALL.GV.RESOURCES.RECIPIENTES_PENDIENTES.count > 0){

				// The queue is a fixed array with its live entries packed at the front. The scan
				// stops at the first empty slot.
				for (int i=0; i  < ALL.GV.RESOURCES.Resources_ReadyToLoad.Length ; i++) {

					if (ALL.GV.RESOURCES.Resources_ReadyToLoad[i] == null){
						break;
					}
					// A slot can hold a placeholder object flagged NULL instead of a null
					// reference. Both end the scan.
					if (ALL.GV.RESOURCES.Resources_ReadyToLoad[i].NULL){
						break;
					}

					// Processing is asynchronous. The coroutine may retry over later frames, so
					// the slot can be released immediately.
					StartCoroutine(Comprobar_recipientes(ALL.GV.RESOURCES.Resources_ReadyToLoad[i]));

					// Fills the handled slot by moving in the last live entry (index counter-1),
					// then clears that last slot and shrinks the counter. Mathf.Max keeps index
					// and counter at zero or above. Example with counter 3 and slots [A,B,C]: i=0
					// starts A, C moves to slot 0, slot 2 clears, counter becomes 2. i=1 starts B,
					// which copies onto itself and is then cleared, counter becomes 1. i=2 finds
					// null and stops. C now sits behind the loop index and is handled on a later
					// frame.
					ALL.GV.RESOURCES.Resources_ReadyToLoad[i] = ALL.GV.RESOURCES.Resources_ReadyToLoad[Mathf.Max(ALL.GV.RESOURCES.New_Resource_Counter -1 , 0)];
					ALL.GV.RESOURCES.Resources_ReadyToLoad[Mathf.Max(ALL.GV.RESOURCES.New_Resource_Counter -1 , 0)] = null;
					ALL.GV.RESOURCES.New_Resource_Counter = Mathf.Max(ALL.GV.RESOURCES.New_Resource_Counter -1 , 0);
				}
			}
		}
	}

	/// <summary>
	/// Runs once per ready item. If no recipient matches yet, it repacks the pending list and
	/// restarts itself on the next frame, with no retry limit.
	/// </summary>
	public IEnumerator Comprobar_recipientes(ALL.ATLAS_OBJECT ITEM){
		
		// Lookup is by the item's ID string. A null result means no recipient is waiting for this
		// ID yet.
		ALL.RECIPIENTES_PENDIENTES_mainclass.RECIPIENTE_PENDIENTE RP_para_cargar = ALL.GV.RESOURCES.RECIPIENTES_PENDIENTES.Comprobar_recipientes(ITEM.ID());
		
		if (RP_para_cargar != null){
			// A recipient without a task item is only logged. The resource is not installed, and
			// nothing is marked ready.
			if (RP_para_cargar.TI == null){
				Debug.LogWarning(string.Concat(new object[]{"No se ha podido cargar el recurso: ", ITEM.ID(), " por el estan para cargar en el recipiente: ", RP_para_cargar.recipiente}));
			}else {
				TRANSFORM (RP_para_cargar, ITEM);
				yield return new WaitForEndOfFrame();
			}
		}else {
			// Compacts the pending recipients before the retry, so recipients registered since the
			// last check can be found.
			ALL.GV.RESOURCES.RECIPIENTES_PENDIENTES.PackReadyToTransform();
			yield return new WaitForEndOfFrame();
			StartCoroutine(Comprobar_recipientes(ITEM));
		}
	}
	
	/// <summary>
	/// Compares ITEM.type for exact equality, so subclasses of the listed types do not match. Page,
	/// mesh, histology, label-list and remote-error handlers run as coroutines across frames. The
	/// others finish before this method returns.
	/// </summary>
	public void TRANSFORM(ALL.RECIPIENTES_PENDIENTES_mainclass.RECIPIENTE_PENDIENTE RP_para_cargar ,ALL.ATLAS_OBJECT ITEM){
		if (ITEM.type == typeof(ALL.PAGES_lib.ATLAS_Pag) ){
			StartCoroutine(Cargar_PAG_en_RECIPIENTE( RP_para_cargar.TI , (ALL.PAGES_lib.ATLAS_Pag) ITEM , RP_para_cargar.recipiente));
		}else if (ITEM.type == typeof(ALL.ESTRUCTURES_lib.ATLAS_Estructure)){
			Cargar_Estructure_en_RECIPIENTE( RP_para_cargar.TI , (ALL.ESTRUCTURES_lib.ATLAS_Estructure) ITEM , RP_para_cargar.recipiente);
		}else if (ITEM.type == typeof(ALL.TRANS_lib.ATLAS_Translation)){
			Cargar_Translation_en_RECIPIENTE(RP_para_cargar.TI , (ALL.TRANS_lib.ATLAS_Translation) ITEM , RP_para_cargar.recipiente);
		}else if (ITEM.type == typeof(ALL.TEXTURES_lib.ATLAS_Texture)){
			Cargar_Textura_en_RECIPIENTE(RP_para_cargar.TI , (ALL.TEXTURES_lib.ATLAS_Texture) ITEM , RP_para_cargar.recipiente);
		}else if (ITEM.type == typeof(ALL.MOVIES_lib.ATLAS_Movie)){
			Cargar_Movie_en_RECIPIENTE( RP_para_cargar.TI , (ALL.MOVIES_lib.ATLAS_Movie) ITEM , RP_para_cargar.recipiente);
		}else if (ITEM.type == typeof(ALL.MESHES_lib.ATLAS_Mesh)){
			StartCoroutine(Cargar_Mesh_en_RECIPIENTE( RP_para_cargar.TI , (ALL.MESHES_lib.ATLAS_Mesh) ITEM , RP_para_cargar.recipiente));
		}
		else if (ITEM.type == typeof(ALL.HISTOLOGYS_lib.ATLAS_Histology)){
			StartCoroutine(Cargar_Histology_en_RECIPIENTE( RP_para_cargar.TI , (ALL.HISTOLOGYS_lib.ATLAS_Histology) ITEM , RP_para_cargar.recipiente));
		}
		else if (ITEM.type == typeof(ALL.LABELS_lib.ATLAS_LabelList)){
			StartCoroutine(Cargar_LabelList_en_RECIPIENTE( RP_para_cargar.TI , (ALL.LABELS_lib.ATLAS_LabelList) ITEM , RP_para_cargar.recipiente));
		}else if (ITEM.type == typeof(ALL.FOLDERS_lib.ATLAS_FolderOfPags)){
			Cargar_FOLDER_en_RECIPIENTE(RP_para_cargar.TI , (ALL.FOLDERS_lib.ATLAS_FolderOfPags) ITEM , RP_para_cargar.recipiente);

		}else if (ITEM.type == typeof(ALL.ATLAS_NOTFOUND)){
			Procesar_ITEM_NOTFOUND(RP_para_cargar.TI , (ALL.ATLAS_NOTFOUND) ITEM , RP_para_cargar.recipiente);
			
		}else if (ITEM.type == typeof(ALL.GUI_lib.ERROR.ERROR_data)){
			StartCoroutine(Procesar_REMOTEERROR(RP_para_cargar.TI , (ALL.GUI_lib.ERROR.ERROR_data) ITEM , RP_para_cargar.recipiente));
			
		}else {
			// For an unlisted type no handler runs, so the recipient's task item is not marked
			// ready here.
			Debug.LogError("no se ha podido asignar el recipiente a: "+ITEM.ID()+"  con tipo "+ITEM.type);
		}
	}
	
	/// <summary>
	/// Handles a resource the server reported as missing. It flags the task item as failed, removes
	/// placeholders that were waiting for it according to the instruction that requested it, and
	/// finally marks the item ready so the task can finish.
	/// </summary>
	public void Procesar_ITEM_NOTFOUND(ALL.TASK_lib.TASK_ITEM TI , ALL.ATLAS_NOTFOUND ANF, string[] recipiente){

		Debug.LogWarning("Tenemos un RESOURCE NOTFOUND!!!");
		
		string[] rp = recipiente;
		if (TI != null){
			TI.error = true;
			// The error flag and server message are set before any cleanup, so they remain on the
			// item after Set_ITEM_Ready runs at the end.
			TI.server_msg = OrientarPlano.DecodeString( 773424449 , 3);
		}
		
		if (ANF.Searched_Instruction == ALL.ENLACER_lib.ATLAS_Instruction.Download_for_Event){
			// InLoading.n_counter is read again on each pass, so the bound shrinks as objects are
			// removed.
			for (int i = 0 ; i < ALL.GV.STAGEs.main.GOs.InLoading.n_counter; i++){
				ALL.ObjDat o = ALL.GV.STAGEs.main.GOs.InLoading.Get_objs()[i];
				if (o == null){
					break;
				}
				if (o.informacion.ID() == ANF.ID()){
					ALL.GV.STAGEs.main.GOs.InLoading.Remove(o);
					GameObject.Destroy(o.gameObject);
					// Removal makes another entry occupy index i, so the index is stepped back to
					// examine that slot again.
					i--;
				}
			}
		}
		
		else if (ANF.Searched_Instruction == ALL.ENLACER_lib.ATLAS_Instruction.Download_for_Mesh){
			for (int i = 0 ; i < ALL.GV.STAGEs.main.GOs.InLoading.n_counter; i++){
				ALL.ObjDat o = ALL.GV.STAGEs.main.GOs.InLoading.Get_objs()[i];
				if (o == null){
					break;
				}
				if (o.informacion.ID() == ANF.ID())
				{
					ALL.GV.STAGEs.main.GOs.InLoading.Remove(o);
					GameObject.Destroy(o.gameObject);
					i--;
				}
				
				else if (o.informacion.mesh_ID == ANF.ID())
				{
					ALL.GV.STAGEs.main.GOs.InLoading.Remove(o);
					GameObject.Destroy(o.gameObject);
					i--;
				}
			}
		}
		
		else if (ANF.Searched_Instruction == ALL.ENLACER_lib.ATLAS_Instruction.Download_for_Page)
		{
			Debug.Log(CameraProjecter_Script.DecodeString( 875874302 , 8) + ANF.ID() + AbstractObject.DecodeString( 153644246 , 2) + rp[0]); 
			// Only a failed page load for one particular recipient key clears the welcome screen's
			// pending page and shows an error dialog. Other page recipients are only logged.
			if (rp[0] == OrientarPlano.DecodeString( 773424479 , 3)){
				yo.welcome.loadpag = string.Empty;
				yo.guiController.ErrorMSG( GUI_CURSOR.DecodeString( 1717594170 , 3) , AbstractObject.DecodeText( 440420029 , 2) , OrientarPlano.DecodeString( 773427007 , 0));
				
			}
		}
		
		else if (ANF.Searched_Instruction == ALL.ENLACER_lib.ATLAS_Instruction.Download_for_Miniature_Preview){
			Debug.LogError(OrientarPlano.DecodeString( 773424491 , 0));
		}

		// Runs for every instruction type, including those with no cleanup branch.
		if (TI != null){
			TI.Set_ITEM_Ready();
		}
	}
	
	/// <summary>
	/// Logs a server-side error and shows it in the GUI error dialog one frame later.
	/// </summary>
	public IEnumerator Procesar_REMOTEERROR(ALL.TASK_lib.TASK_ITEM TI , ALL.GUI_lib.ERROR.ERROR_data ED , string[] recipiente){

		Debug.LogError("[REMOTERROR] "+ED.ErrorMSG);
		// The task item is released before waiting, so task progress does not hang on the dialog.
		if (TI != null){
			TI.Set_ITEM_Ready();
		}
		
		yield return new WaitForEndOfFrame();
		
		// The first argument passed to ErrorMSG is the negation of STOPGAME. The other fields of
		// ED are forwarded unchanged.
		if (ED.STOPGAME == true){
			yo.guiController.ErrorMSG(false , ED.ErrorTITLE , ED.ErrorMSG , ED.ErrorTXT_ID , ED.link1_msg , ED.link1_url , ED.link2_msg , ED.link2_url);
		} else {
			yo.guiController.ErrorMSG(true , ED.ErrorTITLE , ED.ErrorMSG , ED.ErrorTXT_ID , ED.link1_msg , ED.link1_url , ED.link2_msg , ED.link2_url);
		}
		
	}
	
	/// <summary>
	/// Waits one frame, refreshes the page's icons, then offers the page to its folder unless rp[0]
	/// is one of two keys that are only logged. It always starts a translation of the page title as
	/// a new sub-task.
	/// </summary>
	public IEnumerator Cargar_PAG_en_RECIPIENTE(ALL.TASK_lib.TASK_ITEM TI , ALL.PAGES_lib.ATLAS_Pag AP, string[] recipiente){
		
		yield return new WaitForEndOfFrame();
		
		string[] rp = recipiente;
		yo.pages.ComprobarIconos_DePagina(AP);
		
		// rp[0] either matches a fixed key or is treated as a folder path.
		if (rp[0] == PayPalExpressCheckOut.DecodeString( 155857714 , 3)){
			Debug.Log(TEST_Script.DecodeString( 474964906 , 3));
			
		}else if (rp[0] == MouseOrbit.DecodeString( 1197317278 , 6)){
			Debug.Log(WELCOME_Script.DecodeString( 597902807 , 8));
		}

		else {
			ALL.FOLDERS_lib.ATLAS_FolderOfPags FOLDER;
			// For this key the folder is resolved from the global resource array by the ID in
			// rp[1]. Otherwise rp[0] itself is the folder path.
			if (rp[0] == CameraProjecter_Script.DecodeString( 875872267 , 4)){
				FOLDER = (ALL.FOLDERS_lib.ATLAS_FolderOfPags) global::LOADER_Script.PACKITEM.Ⴃ( ALL.GV.RESOURCES.Resources_ARRAY , rp[1] , 1022 , 963);
			} else {
				FOLDER = yo.folders.FindFolderByPath ( rp[0]);
			}
			
			// An unknown folder is skipped silently. The title translation below still runs.
			if (FOLDER != null){
                FOLDER.Comprobar_Folder(AP , false);
			}
		}
			
		// The sub-task is added to TI's root task, so TI must be non-null at this point. The
		// translation parameters pair folder_ID with the page ID.
		ALL.TASK_lib.TASK_ITEM new_TASKITEM = TI.rootTASK.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( AP.ID() + WELCOME_Script.DecodeString( 597902816 , 5) ));
		ALL.TRANS_lib.parseTRANSLATION( new_TASKITEM , ref AP.titulo.TransMsg , new string[]{"folder_ID" , AP.ID()});
		
		if (TI != null){
			TI.Set_ITEM_Ready();
		}
	}
	
	public void Cargar_FOLDER_en_RECIPIENTE(ALL.TASK_lib.TASK_ITEM TI , ALL.FOLDERS_lib.ATLAS_FolderOfPags AS, string[] recipiente){
		
		// Folders need no installation work here. The handler only logs and releases the task
		// item.
		Debug.Log("Cargar_FOLDER" + AS.ID());
		string[] rp = recipiente;
		Debug.Log("  folder id : "+ AS.ID()+"   name: "+rp[0] );
		
		if (TI != null){
			TI.Set_ITEM_Ready();
		}
	}
	
	/// <summary>
	/// The parameter named ALL hides the ALL namespace inside this method, so namespace members are
	/// written with global::ALL.
	/// </summary>
	public IEnumerator Cargar_LabelList_en_RECIPIENTE(global::ALL.TASK_lib.TASK_ITEM TI , global::ALL.LABELS_lib.ATLAS_LabelList ALL, string[] recipiente){
		
		Debug.Log(GUI_CURSOR.DecodeString( 1717594571 , 7) + ALL.ID() + "  con tipo " + recipiente);
		
		string[] rp = recipiente;
		int i;
		
		// Snapshot taken before any labels are added. It is used only to bound the loop below.
		int labels_COUNT = global::ALL.GV.STAGEs.main.LABELs.LabelsCOUNT;
		
		// Number of label nodes under the list document's Labels element.
		int LabelLL_COUNT = WELCOME_Script.Ⴍ(ALL.doc , 693 , 648)["Labels"].ChildNodes.Count;
		
		// Auto-label mode: every node in the list is added as a label in the scene.
		if (StringContains(rp[0] , MouseOrbit.DecodeString( 1197316989 , 5) , 201 , 134)
		    || rp[0] == AbstractObject.DecodeText( 440421675 , 0))
		{
			// Stops at the end of the node list or when the selected label list would overflow.
			// Example: labels_COUNT 8, Labels.Length 10 and 5 nodes gives i = 0 and 1, so only two
			// labels are added.
			for (i = 0 ; i < LabelLL_COUNT && i + labels_COUNT < global::ALL.GV.STAGEs.main.LABELs.selectedLL.Labels.Length; i++){
				
				XmlNode LabelChild = WELCOME_Script.Ⴍ(ALL.doc , 822 , 779)["Labels"].ChildNodes[i];
				
				// Keeps two slots below the maximum. Once that margin is reached, each remaining
				// node triggers the warning instead of being added.
				if (global::ALL.GV.STAGEs.main.LABELs.LabelsCOUNT >= global::ALL.GV.STAGEs.main.LABELs.Max_LabelsCOUNT - 2)
				{
					yo.labels.Warning_MaxLabelCount();
				} else {
					global::ALL.TASK_lib.TASK_ITEM NEW_TASK = TI.rootTASK.Add_ITEM(new global::ALL.TASK_lib.TASK_ITEM( "labelID_"+i )  );
					global::ALL.LABELS_lib.ATLAS_Labels A_LABEL = yo.labels.Deserializar_LABEL_from_DOC(NEW_TASK , LabelChild , true);

					// Records which label list created the label, tying it back to this list's ID.
					A_LABEL.FromAutoLabeling	= ALL.ID()			;
				}
			}
		}
		
		bool Nuevo_Label_Preview_Activado = false;
		
		// Preview mode: only the first node of Labels_Preview is considered, and only when its ID
		// element equals the list ID in rp[1].
		if (rp[0] == PayPalExpressCheckOut.DecodeString( 155858215 , 3)){
			
			i = 0;
			if (i < LabelLL_COUNT){
				
				XmlNode LabelChild = WELCOME_Script.Ⴍ(ALL.doc , 104 , 85)["Labels_Preview"].ChildNodes[i];
				
				string ID_lista = rp[1];
				if (ID_lista == LabelChild[AbstractObject.DecodeText( 440421335 , 3)].InnerText){
					
					Nuevo_Label_Preview_Activado = true;
					
					if (global::ALL.GV.STAGEs.main.LABELs.LabelsCOUNT >= global::ALL.GV.STAGEs.main.LABELs.Max_LabelsCOUNT - 2)
					{
						yo.labels.Warning_MaxLabelCount();
					} else {
						global::ALL.TASK_lib.TASK_ITEM NEW_TASK = TI.rootTASK.Add_ITEM(new global::ALL.TASK_lib.TASK_ITEM( "labelPreview"+i )  );
						global::ALL.LABELS_lib.ATLAS_Labels A_LABEL = yo.labels.Deserializar_LABEL_from_DOC(NEW_TASK , LabelChild , true);
						A_LABEL.FromAutoLabeling	= ALL.ID()		;
					}
				}
			}
			
			// If no preview label was added, waits until the action controller stops reporting
			// parado, then logs a message that depends on whether the stage is a 2D viewer.
			if (!Nuevo_Label_Preview_Activado){
				while (global::ALL.GV.STAGEs.main.ACT.AA.parado){
					yield return new WaitForEndOfFrame();
				}
				if (global::ALL.GV.STAGEs.main.StageType == global::ALL.PAGES_lib.ATLAS_StageTypes.Viewer2D){
					Debug.Log(MouseOrbit.DecodeString( 1197316968 , 0));
				} else {
					Debug.Log(WELCOME_Script.DecodeString( 597902192 , 1));
				}
			}
		}
		
		// Visibility is recomputed after any additions, in every mode.
		yo.labels.Comprobar_visibilidad_del_labels();
		
		if (TI != null){
			TI.Set_ITEM_Ready();
		}
	}
	
	/// <summary>
	/// Copies a structure's mesh, material and translation settings onto the scene object named by
	/// rp[0], then asks the object's AsignadorDeInformacion to start loading with the shared root
	/// task.
	/// </summary>
	public void Cargar_Estructure_en_RECIPIENTE(ALL.TASK_lib.TASK_ITEM TI , ALL.ESTRUCTURES_lib.ATLAS_Estructure AE, string[] recipiente){
		
		string[] rp = recipiente;
		ALL.TASK_lib.MultiTASK root_TASK = TI.rootTASK;
		
		// rp[0] is the visual ID of the target object. An empty value or one fixed key skips the
		// work, but the task item is still released.
		if (rp[0] != AbstractObject.DecodeString( 153643469 , 2) && rp[0] != string.Empty){
			
			ALL.TASK_lib.TASK_ITEM new_TASKITEM = root_TASK.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( TEST_Script.DecodeString( 474965873 , 0) + AE.ID() ));
			// The structure's display name is translated as a separate sub-task, keyed by a fixed
			// prefix and the structure ID.
			ALL.TRANS_lib.parseTRANSLATION( new_TASKITEM , ref AE.Translation_ID , new string[]{CameraProjecter_Script.DecodeString( 875874074 , 4) , AE.ID()});
			
			// Objects still loading are searched first, then objects already in play.
			ALL.ObjDat OD = ALL.GV.STAGEs.main.GOs.InLoading.FindByVisualID(rp[0]);
			if (OD == null){
				OD = ALL.GV.STAGEs.main.GOs.InPlay.FindByVisualID(rp[0]);
			}
			
			if (OD != null){
				OD.informacion.histology			= AE.histology;
				OD.informacion.mesh_ID				= AE.mesh_ID;
				OD.informacion.invertir_simetria	= AE.invertir_simetria;
				OD.informacion.CastShadows			= AE.CastShadows;
				OD.informacion.MainTxt_ID			= AE.MainTxt_ID;
				OD.informacion.BumpMap_ID			= AE.BumpMap_ID;
				OD.informacion.AlphaTxt_ID			= AE.AlphaTxt_ID;
				OD.informacion.Translation_ID		= AE.Translation_ID;
				// nameTRANSLATED starts as the translation ID and falls back to the structure's
				// own ID when that is empty.
				OD.informacion.nameTRANSLATED		= AE.Translation_ID;
				
				if (OD.informacion.nameTRANSLATED == string.Empty){
					OD.informacion.nameTRANSLATED = AE.ID();
				}
				
				// Only objects with a transform are started. Their AsignadorDeInformacion
				// component is assumed to exist.
				if (OD.transform != null){
					AsignadorDeInformacion asignador = (AsignadorDeInformacion) OD.transform.GetComponent(typeof(AsignadorDeInformacion));
					asignador.ObjDat = OD;
					asignador.Cargar_ObjectStarter(TI.rootTASK);
				}
			}
		}
		
		if (TI != null){
			TI.Set_ITEM_Ready();
		}
	}
	
	/// <summary>
	/// Delivers a texture to one or more destinations chosen by rp[0]. The destination checks are
	/// separate ifs rather than else-ifs, so every one that matches runs.
	/// </summary>
	public void Cargar_Textura_en_RECIPIENTE(ALL.TASK_lib.TASK_ITEM TI , ALL.TEXTURES_lib.ATLAS_Texture AT, string[] recipiente){
		
		string[] rp = recipiente;
		
		if (rp[0] != null){
			if (rp[0] != string.Empty){
				
				// Deserialization runs once per texture object. Later deliveries of the same
				// texture reuse the result.
				if (!AT.deserialized){
					AT.Deserializar_Textura_SUBFUNCTION_SR();
				}
				
				// Histology slot: rp[1] is the histology ID and rp[2] names the slot. This array
				// shape is built by Cargar_Histology_en_RECIPIENTE.
				if (rp[0] == GUI_CURSOR.DecodeString( 1717594138 , 4)){
					ALL.HISTOLOGYS_lib.ATLAS_Histology AH = (ALL.HISTOLOGYS_lib.ATLAS_Histology) global::LOADER_Script.PACKITEM.Ⴃ( ALL.GV.RESOURCES.Resources_ARRAY , rp[1] , 608 , 605);
					
					if (rp[2] == MouseOrbit.DecodeString( 1197316301 , 2)){
						AH.Default_MainTex = AT.texture;
					}
					if (rp[2] == CameraProjecter_Script.DecodeString( 875874215 , 4)){
						AH.Default_BumpMap_NAME = AT.ID();
						AH.Default_BumpMap = AT.texture;
						AH.Default_BumpMap_GENERACION_EN_CURSO = false;
					}
					if (rp[2] == GUI_CURSOR.DecodeString( 1717594125 , 7)){
						AH.Default_AlphaTxT_NAME = AT.ID();
						AH.Default_AlphaTxT = AT.texture;
					}
					if (rp[2] == TEST_Script.DecodeString( 474965947 , 8)){
						AH._MatCap2_NAME = AT.ID();
						AH.MatCap2 = AT.texture;
					}
					
					// After a slot changes, the histology is reapplied to every loading and
					// in-play object so existing materials pick up the new texture.
					AH.APLICAR_HISTOLOGIA_A_TODOS(ALL.GV.STAGEs.main.GOs.InLoading.Get_objs());
					AH.APLICAR_HISTOLOGIA_A_TODOS(ALL.GV.STAGEs.main.GOs.InPlay.Get_objs());
				}
				
				// Per-object slot: rp[1] is the visual ID and rp[2] the slot. Each slot accepts
				// either of two keys.
				if (rp[0] == AbstractObject.DecodeString( 153644078 , 4)){
					ALL.ObjDat OD = ALL.GV.STAGEs.main.GOs.InLoading.FindByVisualID(rp[1]);
					if (OD == null){
						OD = ALL.GV.STAGEs.main.GOs.InPlay.FindByVisualID(rp[1]);
					}
					
					if (OD != null){
						if (rp[2] == MouseOrbit.DecodeString( 1197317707 , 7) || rp[2] == GUI_CURSOR.DecodeString( 1717595634 , 8)){
							OD.AdH._MainTex = AT.texture;
							// The UV scale is reset to one, so the new texture covers the surface
							// once before the material is refreshed.
							OD.AdH._MainTex_uv = Vector2.one;
							OD.AdH.Refresh_MainTxt();
						}
						if (rp[2] == CameraProjecter_Script.DecodeString( 875872896 , 2) || rp[2] == TEST_Script.DecodeString( 474964452 , 4)){
							OD.AdH._BumpMap = AT.texture;
							OD.AdH._BumpMap_uv = Vector2.one;
							OD.AdH.Refresh_BumpMap();
						}
						if (rp[2] == GUI_CURSOR.DecodeString( 1717595524 , 6) || rp[2] == AbstractObject.DecodeString( 153644049 , 8)){
							OD.AdH._AlphaTxT = AT.texture;
							OD.AdH._AlphaTxT_uv = Vector2.one;
							OD.AdH.Refresh_AlphaTxt();
						}
					}
				}
				
				if (rp[0] == CameraProjecter_Script.DecodeString( 875872811 , 2)){
					yo.guiController.GUI_ERROR_Script.ERROR_data.ErrorTXT = AT.texture;
				}
				
				// Home module preview: the texture always goes to the first Self_Module item,
				// clamped and trilinear filtered.
				if (rp[0] == OrientarPlano.DecodeString( 773425398 , 0)){
					AT.texture.wrapMode = TextureWrapMode.Clamp;
					AT.texture.filterMode = FilterMode.Trilinear;
					yo.home.Self_Module.ITEMS[0].previewIMG = AT.texture;
				}
				
				if (rp[0] == PayPalExpressCheckOut.DecodeString( 155857847 , 8)){
					AT.texture.wrapMode = TextureWrapMode.Clamp;
					ALL.GUI_lib.BOOK_Item[] list = yo.home.Premium_Module.ITEMS;
					// Every item whose userID equals rp[1] receives the image. Null slots are
					// skipped without ending the scan.
					for (int i = 0 ; i < list.Length; i++){
						ALL.GUI_lib.BOOK_Item item = list[i];
						if (item != null){
							if (item.userID == rp[1]){
								item.previewIMG = AT.texture;
							}
						}
					}
				}
				
				if (rp[0] == GUI_CURSOR.DecodeString( 1717595861 , 4)){
					AT.texture.wrapMode = TextureWrapMode.Clamp;
					ALL.GUI_lib.BOOK_Item[] list = yo.home.Searched_Module.ITEMS;
					for (int i = 0 ; i < list.Length; i++){
						ALL.GUI_lib.BOOK_Item item = list[i];
						if (item != null){
							if (item.userID == rp[1]){
								item.previewIMG = AT.texture;
							}
						}
					}
				}
				
				// 2D viewer image: the first loading object whose IMG2D_ID equals rp[1] receives
				// the texture and moves from the loading list to the in-play list.
				if (rp[0] == AbstractObject.DecodeString( 153644154 , 3)){
					ALL.ObjDat[] objs = ALL.GV.STAGEs.main.GOs.InLoading.Get_objs();
					for (int i = 0 ; i < objs.Length; i++){
						ALL.ObjDat o = objs[i];
						if (o == null){
							break;
						}
						if (o.IMG2D_ID == rp[1]){
							Transform T = o.transform;
							o.renderer.material.SetTexture(CameraProjecter_Script.DecodeString( 875872907 , 4) , AT.texture);
							// Width is scaled to the texture's aspect ratio by dividing x by
							// height/width. Example: a 1024×512 texture with x = 1 gives 1 / 0.5 =
							// 2.
							T.localScale = new Vector3(T.localScale.x / (AT.texture.height * 1f / AT.texture.width * 1f) , T.localScale.y , T.localScale.z);
							Debug.Log(AT.texture.height + AbstractObject.DecodeString( 153644252 , 8) + AT.texture.width);
							T.parent = GameObject.Find(CameraProjecter_Script.DecodeString( 875874057 , 8)).transform;
							T.renderer.material.SetColor(MouseOrbit.DecodeString( 1197317699 , 6) , new Color(0.7f , 0.7f , 0.7f));
							T.renderer.enabled = true;
							Debug.Log(o.IMG2D_ID);
							
							// Three named objects fill the VIEWER2D IMG_PRE, IMG_0 and IMG_POST
							// slots. The PRE and POST objects are moved sideways along T.right by
							// 5 × (SCALE_0 + their own scale), one to each side of the centre
							// image.
							if (o.transform.name == GUI_CURSOR.DecodeString( 1717594145 , 8)){
								ALL.GV.STAGEs.main.VIEWER2D.IMG_PRE = AT.texture;
								ALL.GV.STAGEs.main.VIEWER2D.SCALE_PRE = T.localScale.x;
								T.position = T.position + T.right * ALL.GV.STAGEs.main.VIEWER2D.SCALE_0 * 5f + T.right * ALL.GV.STAGEs.main.VIEWER2D.SCALE_PRE * 5f;
							}
							if (o.transform.name == OrientarPlano.DecodeString( 773425206 , 5)){
								ALL.GV.STAGEs.main.VIEWER2D.IMG_0 = AT.texture;
							}
							if (o.transform.name == GUI_CURSOR.DecodeString( 1717594147 , 6)){
								ALL.GV.STAGEs.main.VIEWER2D.IMG_POST = AT.texture;
								ALL.GV.STAGEs.main.VIEWER2D.SCALE_POST = T.localScale.x;
								T.position = T.position - T.right * ALL.GV.STAGEs.main.VIEWER2D.SCALE_0 * 5f - T.right * ALL.GV.STAGEs.main.VIEWER2D.SCALE_POST * 5f;
							}
							
							// Added to InPlay before removal from InLoading. The break then stops
							// the scan, because the array was just changed.
							ALL.GV.STAGEs.main.GOs.InPlay.Add(o);
							ALL.GV.STAGEs.main.GOs.InLoading.Remove(o);
							break;
						}
					}
				}
				
				// This key only flags the texture as coming from an uploaded image.
				if (rp[0] == GUI_CURSOR.LastClick.DecodeString( 226834189 , 5)){
					AT.FromUploadedIMG = true;
				}
				
				if (rp[0] == GUI_CURSOR.DecodeString( 1717595102 , 8)){
					yo.welcome.Welcome_IMG = AT.texture;
				}
			}
		}
		
		if (TI != null){
			TI.Set_ITEM_Ready();
		}
	}
	
	/// <summary>
	/// Unlike the texture handler, this loop does not stop at the first match. Each loading object
	/// whose IMG2D_ID equals rp[1] gets the movie and its own MovieController coroutine.
	/// </summary>
	public void Cargar_Movie_en_RECIPIENTE(ALL.TASK_lib.TASK_ITEM TI , ALL.MOVIES_lib.ATLAS_Movie AM, string[] recipiente){
		
		string[] rp = recipiente;
		
		if (rp[0] != null){
			if (rp[0] != string.Empty){
				if (rp[0] == AbstractObject.DecodeString( 153644156 , 5)){
					ALL.ObjDat[] objs = ALL.GV.STAGEs.main.GOs.InLoading.Get_objs();
					for (int i = 0 ; i < objs.Length; i++){
						ALL.ObjDat o = objs[i];
						if (o == null){
							break;
						}
						if (o.IMG2D_ID == rp[1]){
							o.renderer.material.SetTexture(CameraProjecter_Script.DecodeString( 875872907 , 4) , AM.movietexture);
							// Uses the same aspect-ratio width scaling as 2D image textures.
							o.transform.localScale = new Vector3(o.transform.localScale.x / (AM.movietexture.height * 1f / AM.movietexture.width * 1f) , o.transform.localScale.y , o.transform.localScale.z);
							Debug.Log(AM.movietexture.height + AbstractObject.DecodeString( 153644245 , 1) + AM.movietexture.width);
							o.transform.renderer.material.SetColor(MouseOrbit.DecodeString( 1197317697 , 4) , new Color(0.7f , 0.7f , 0.7f));
							o.transform.renderer.enabled = true;
							StartCoroutine(MovieController(AM));
						}
					}
				}
			}
		}
		
		if (TI != null){
			TI.Set_ITEM_Ready();
		}
	}
	
	/// <summary>
	/// Plays the movie only between loading screens. It waits for the GUI to leave the Loading
	/// step, plays on loop, then stops as soon as the GUI returns to Loading.
	/// </summary>
	public IEnumerator MovieController(ALL.MOVIES_lib.ATLAS_Movie AM){
		
		while (yo.guiController.GetCurrentStep() == ALL.GUI_lib.GUIStep.Loading){
			yield return new WaitForEndOfFrame();
		}
		
		// An extra frame after leaving Loading, before playback starts.
		yield return new WaitForEndOfFrame();
		
		((MovieTexture) AM.movietexture).Play();
		((MovieTexture) AM.movietexture).loop = true;
		
		while (yo.guiController.GetCurrentStep() != ALL.GUI_lib.GUIStep.Loading){
			yield return new WaitForEndOfFrame();
		}
		
		((MovieTexture) AM.movietexture).Stop();
	}
	
	/// <summary>
	/// Installs a downloaded mesh on the GameObject named by rp[0] and registers it with the stage
	/// lists. It waits for downloads to settle first, and builds the collider on a scheduled frame.
	/// </summary>
	public IEnumerator  Cargar_Mesh_en_RECIPIENTE(ALL.TASK_lib.TASK_ITEM TI , ALL.MESHES_lib.ATLAS_Mesh AM, string[] recipiente){

		string[] rp = recipiente;
		int frames_libres = 0;

		if (rp[0]!=null){
			if (rp[0] != string.Empty){
				
				// Waits until no other mesh is loading and the downloader has been idle for five
				// frames in a row. Any activity resets the count, so at least five frames always
				// pass. Example: idle for 3 frames, then one busy frame, starts the count again
				// from 0.
				while (LoadingMesh || frames_libres < 5){
					yield return new WaitForEndOfFrame();
					
					if (ALL.GV.ENLACER.ProcesandoBytes
					    || ALL.GV.ENLACER.descargas_pendientes != 0
					    || ALL.GV.ENLACER.Descargas_Actuales != 0)
					{
						frames_libres = 0;
					} else {
						frames_libres++;
					}
				}
				
				// yield return StartCoroutine waits for deserialization to finish before the mesh
				// is used. The RAM flag is raised only when a mesh was actually decoded here.
				if (!AM.deserialized){
					yield return StartCoroutine(AM.Deserializar_MESH_SUBFUNCTION_Str());
					ALL.GV.SOFTWARE.NeedToFreemRAM = true;
				}
				
				Transform NEW_GO_TRANSFORM = null;
				
				// Retries the lookup once per frame until the target object exists.
				while (NEW_GO_TRANSFORM == null){
					NEW_GO_TRANSFORM = GameObject.Find(rp[0]).transform;
					yield return new WaitForEndOfFrame();
				}
				
				AsignadorDeInformacion asignador = (AsignadorDeInformacion) NEW_GO_TRANSFORM.GetComponent(typeof(AsignadorDeInformacion));
				asignador.ObjDat.triangles_Length = AM.vertCount;
				asignador.ObjDat.vertices_Length = AM.triCount;
				// The object is moved to the Blend layer and marked static before its mesh is
				// shown.
				asignador.ObjDat.gameObject.layer = LayerMask.NameToLayer("Blend");
				asignador.ObjDat.gameObject.isStatic = true;
				asignador.ObjDat.meshFilter.sharedMesh = AM.mesh;
				asignador.ObjDat.renderer.enabled = false;
				asignador.ObjDat.renderer.enabled = true;
				asignador.ObjDat.AdBC.disable_renderer = true;
				// Spherical bounds are computed before the scope check below, which receives the
				// same ObjDat.
				asignador.ObjDat.AdVSB.Calcular_Vertex_Spherical_Bounds();
				asignador.ObjDat.AdVSB.listo_para_calcular_P_mas_cercano = true;

				yo.accionActual.Check_SCOPE_Sub(asignador.ObjDat);

				asignador.ObjDat.AdVSB.LOAD_COMPLETED = true;

				// The collider is expected to be a MeshCollider. The cast throws if it is not.
				MeshCollider meshcoll_data = (MeshCollider) asignador.ObjDat.collider;

                meshcoll_data.convex = false;
                meshcoll_data.isTrigger = false;

                // Assigning sharedMesh to a MeshCollider builds its collision data, so this step
                // is deferred to a scheduled frame by LoadColliderOptimized.
                yield return StartCoroutine(LoadColliderOptimized(asignador.ObjDat));

				LoadingMesh = false;
				ALL.GV.STAGEs.main.GOs.InPlay.Add(asignador.ObjDat);
				// Removed and re-added after a fresh frustum test, so the object appears in
				// InFrustrum at most once and only when currently visible.
				ALL.GV.STAGEs.main.GOs.InFrustrum.Remove(asignador.ObjDat);

				asignador.ObjDat.AdVSB.Check_If_IsInFrustrum(ALL.GV.STAGEs.main.CAMARA.ScreenFrustrum , Camera.main);

				if (asignador.ObjDat.AdVSB.IsInFrustrum){
					ALL.GV.STAGEs.main.GOs.InFrustrum.Add(asignador.ObjDat);
				}
				
				// Leaves InLoading only after it is in InPlay, so at every point the object is in
				// at least one list.
				ALL.GV.STAGEs.main.GOs.InLoading.Remove(asignador.ObjDat);
				
				yield return new WaitForEndOfFrame();
			}
		}

		if (TI != null){
			TI.Set_ITEM_Ready();
		}
	}
	
	/// <summary>
	/// Spreads collider builds across frames. It proceeds only on a frame where frameCount modulo
	/// ScoperControler equals the object's RandomScope and no download or byte processing is
	/// active. Example: ScoperControler 4 and RandomScope 2 allow frames 2, 6, 10 and so on.
	/// RandomScope must lie in [0, ScoperControler) or the loop never ends, and a ScoperControler
	/// of zero throws on the modulo.
	/// </summary>
	public IEnumerator LoadColliderOptimized(ALL.ObjDat OD){
		
		while (Time.frameCount % ALL.GV.LAUNCH.ScoperControler != OD.RandomScope
		       || ALL.GV.ENLACER.descargas_pendientes > 0
		       || ALL.GV.ENLACER.ProcesandoBytes)
		{
			// While the downloader is busy, each pass waits five frames instead of one.
			if (ALL.GV.ENLACER.descargas_pendientes > 0 || ALL.GV.ENLACER.ProcesandoBytes){
				yield return new WaitForEndOfFrame();
				yield return new WaitForEndOfFrame();
				yield return new WaitForEndOfFrame();
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForEndOfFrame();
		}

		MeshCollider meshcoll_data = (MeshCollider) OD.collider;
        meshcoll_data.convex = false;
        meshcoll_data.isTrigger = false;
        // Building the collider from the mesh already on the MeshFilter is the expensive step this
        // coroutine schedules.
        meshcoll_data.sharedMesh = OD.meshFilter.sharedMesh;
    }
	
	/// <summary>
	/// Registers a histology under the numeric ID in rp[0] and requests each of its default
	/// textures that has a name. Each request carries a recipient array of [key, histology ID, slot
	/// key], which Cargar_Textura_en_RECIPIENTE later reads back.
	/// </summary>
	public IEnumerator Cargar_Histology_en_RECIPIENTE(ALL.TASK_lib.TASK_ITEM TI ,ALL.HISTOLOGYS_lib.ATLAS_Histology AH , string[] recipiente){
		
		yield return new WaitForEndOfFrame();
		
		string[] rp = recipiente;
		
		// StringContains is called before the empty check, so a null rp[0] throws here.
		if (!StringContains(rp[0] , AbstractObject.DecodeString( 153643463 , 8) , 233 , 166) && rp[0] != string.Empty){
			
			ALL.TASK_lib.TASK_ITEM NEW_TASK;
			
			// Each texture request gets its own sub-task named after the texture, so the root task
			// waits for every requested texture.
			if (AH.Default_MainTex_NAME != string.Empty){
				NEW_TASK = TI.rootTASK.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( AH.Default_MainTex_NAME , AH.Default_MainTex_NAME));
				
				ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(NEW_TASK, AH.Default_MainTex_NAME , new string[]{GUI_CURSOR.DecodeString( 1717594134 , 8), AH.ID(), MouseOrbit.DecodeString( 1197316297 , 6)} , ALL.ENLACER_lib.ATLAS_Instruction.Download_for_Histology);
			}
			if (AH.Default_BumpMap_NAME != string.Empty){
				NEW_TASK = TI.rootTASK.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( AH.Default_BumpMap_NAME , AH.Default_BumpMap_NAME));
				
				ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(NEW_TASK, AH.Default_BumpMap_NAME, new string[]{GUI_CURSOR.DecodeString( 1717594138 , 4), AH.ID(), CameraProjecter_Script.DecodeString( 875874215 , 4)} ,  ALL.ENLACER_lib.ATLAS_Instruction.Download_for_Histology);
			}
			
			if (AH.Default_AlphaTxT_NAME != string.Empty){
				NEW_TASK = TI.rootTASK.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( AH.Default_AlphaTxT_NAME , AH.Default_AlphaTxT_NAME));
				
				ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(NEW_TASK, AH.Default_AlphaTxT_NAME, new string[]{GUI_CURSOR.DecodeString( 1717594134 , 8), AH.ID(), GUI_CURSOR.DecodeString( 1717594126 , 4)} , ALL.ENLACER_lib.ATLAS_Instruction.Download_for_Histology);
			}
			
			if (AH._MatCap2_NAME  != string.Empty){
				NEW_TASK = TI.rootTASK.Add_ITEM(new ALL.TASK_lib.TASK_ITEM( AH._MatCap2_NAME , AH._MatCap2_NAME));
				
				ALL.GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(NEW_TASK, AH._MatCap2_NAME, new string[]{GUI_CURSOR.DecodeString( 1717594143 , 1), AH.ID(), TEST_Script.DecodeString( 474965943 , 4)} ,  ALL.ENLACER_lib.ATLAS_Instruction.Download_for_Histology);
			}
			
			// rp[0] must be an integer index into GAME_HISTOLOGYS. int.Parse throws on any other
			// text.
			int APPLIED_ID = int.Parse(rp[0]);
			
			ALL.GV.HISTOLOGYS.GAME_HISTOLOGYS[APPLIED_ID] = AH;
		}
		
		if (TI != null){
			TI.Set_ITEM_Ready();
		}
	}
	
	/// <summary>
	/// Writes a translation into the field chosen by rp[0]. Each branch first stores
	/// GetFinalTranslation's result in the target, then runs parseTRANSLATION on the same target
	/// with rp, in that order.
	/// </summary>
	public void Cargar_Translation_en_RECIPIENTE(ALL.TASK_lib.TASK_ITEM TI ,ALL.TRANS_lib.ATLAS_Translation AT , string[] recipiente){
		
		string[] rp = recipiente;
		
		if (rp[0] == AbstractObject.DecodeString( 153643202 , 6)){
			if (rp[1] == TEST_Script.DecodeString( 474965389 , 8)){
				// In the table viewer, rp[1] selects the title, the annotations, a header cell
				// (column in rp[2]) or a body cell (row in rp[2], column in rp[3]).
				yo.guiController.GUI_TABLEVIEWER_Script.GetCurrentTable().Title.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref yo.guiController.GUI_TABLEVIEWER_Script.GetCurrentTable().Title.TransMsg);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref yo.guiController.GUI_TABLEVIEWER_Script.GetCurrentTable().Title.TransMsg , rp);
			}
			
			if (rp[1] == TEST_Script.DecodeString( 474965340 , 7)){
				yo.guiController.GUI_TABLEVIEWER_Script.GetCurrentTable().Annotations.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref yo.guiController.GUI_TABLEVIEWER_Script.GetCurrentTable().Annotations.TransMsg);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref yo.guiController.GUI_TABLEVIEWER_Script.GetCurrentTable().Annotations.TransMsg , rp);
			}
			else if (rp[1] == AbstractObject.DecodeString( 153643319 , 2)){
				// Header and body cells are copied to a local, translated, then written back.
				int columna = int.Parse(rp[2]);
				string th_msg = yo.guiController.GUI_TABLEVIEWER_Script.GetCurrentTable().th[columna].TransMsg;
				th_msg = ALL.TRANS_lib.GetFinalTranslation(AT , ref th_msg);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref th_msg , rp);
				yo.guiController.GUI_TABLEVIEWER_Script.GetCurrentTable().th[columna].TransMsg = th_msg;
			}
			else if (rp[1] == AbstractObject.DecodeString( 153643315 , 3)){
				int fila = int.Parse(rp[2]);
				int columna = int.Parse(rp[3]);
				string tr_msg = yo.guiController.GUI_TABLEVIEWER_Script.GetCurrentTable().tr[fila][columna].TransMsg;
				tr_msg = ALL.TRANS_lib.GetFinalTranslation(AT , ref tr_msg);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref tr_msg , rp);
				yo.guiController.GUI_TABLEVIEWER_Script.GetCurrentTable().tr[fila][columna].TransMsg = tr_msg;
			}
		}
		else if (rp[0] == GUI_CURSOR.DecodeString( 1717595276 , 0)){
			yo.guiController.GUI_ERROR_Script.ERROR_data.ErrorTITLE = ALL.TRANS_lib.GetFinalTranslation(AT , ref yo.guiController.GUI_ERROR_Script.ERROR_data.ErrorTITLE);
			ALL.TRANS_lib.parseTRANSLATION(TI , ref yo.guiController.GUI_ERROR_Script.ERROR_data.ErrorTITLE , rp);
		}
		else if (rp[0] == AbstractObject.DecodeText( 440422252 , 3)){
			yo.guiController.GUI_ERROR_Script.ERROR_data.ErrorMSG = ALL.TRANS_lib.GetFinalTranslation(AT , ref yo.guiController.GUI_ERROR_Script.ERROR_data.ErrorMSG);
			ALL.TRANS_lib.parseTRANSLATION(TI , ref yo.guiController.GUI_ERROR_Script.ERROR_data.ErrorMSG , rp);
		}
		else if (rp[0] == AbstractObject.DecodeString( 153644316 , 4)){
			yo.guiController.GUI_ERROR_Script.ERROR_data.link1_msg = ALL.TRANS_lib.GetFinalTranslation(AT , ref yo.guiController.GUI_ERROR_Script.ERROR_data.link1_msg);
			ALL.TRANS_lib.parseTRANSLATION(TI , ref yo.guiController.GUI_ERROR_Script.ERROR_data.link1_msg , rp);
		}
		else if (rp[0] == MouseOrbit.DecodeString( 1197317936 , 4)){
			yo.guiController.GUI_ERROR_Script.ERROR_data.link2_msg = ALL.TRANS_lib.GetFinalTranslation(AT , ref yo.guiController.GUI_ERROR_Script.ERROR_data.link2_msg);
			ALL.TRANS_lib.parseTRANSLATION(TI , ref yo.guiController.GUI_ERROR_Script.ERROR_data.link2_msg , rp);
		}
		else if (rp[0] == WELCOME_Script.DecodeString( 597901407 , 3)){
			if (rp[1] == AbstractObject.DecodeText( 440420015 , 0)){
				yo.welcome.Welcome_TITLE = ALL.TRANS_lib.GetFinalTranslation(AT , ref yo.welcome.Welcome_TITLE);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref yo.welcome.Welcome_TITLE , rp);
			}
			if (rp[1] == GUI_CURSOR.DecodeString( 1717595077 , 6)){
				yo.welcome.Welcome_MSG = ALL.TRANS_lib.GetFinalTranslation(AT , ref yo.welcome.Welcome_MSG);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref yo.welcome.Welcome_MSG , rp);
			}
			if (rp[1] == AbstractObject.DecodeText( 440420005 , 2)){
				yo.welcome.Welcome_LINK_text = ALL.TRANS_lib.GetFinalTranslation(AT , ref yo.welcome.Welcome_LINK_text);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref yo.welcome.Welcome_LINK_text , rp);
			}
		}
		else if (rp[0] == MouseOrbit.DecodeString( 1197317495 , 1)){
			ALL.PAGES_lib.ATLAS_Pag PAG = (ALL.PAGES_lib.ATLAS_Pag) global::LOADER_Script.PACKITEM.Ⴃ( ALL.GV.RESOURCES.Resources_ARRAY , rp[1] , 865 , 860);
			if (PAG != null){
				PAG.titulo.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref PAG.titulo.TransMsg);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref PAG.titulo.TransMsg , rp);
			}
		}
		else if (rp[0] == PayPalExpressCheckOut.DecodeString( 155858258 , 2)){
			// Page title and author are updated only when rp[1] is the ID of the currently
			// selected page.
			if (rp[1] == ALL.GV.PAGs.selectedPAG.ID()){
				ALL.GV.PAGs.selectedPAG.titulo.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref ALL.GV.PAGs.selectedPAG.titulo.TransMsg);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref ALL.GV.PAGs.selectedPAG.titulo.TransMsg , rp);
			}
		}
		else if (rp[0] == GUI_CURSOR.DecodeString( 1717595698 , 4)){
			if (rp[1] == ALL.GV.PAGs.selectedPAG.ID()){
				ALL.GV.PAGs.selectedPAG.autor.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref ALL.GV.PAGs.selectedPAG.autor.TransMsg);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref ALL.GV.PAGs.selectedPAG.autor.TransMsg , rp);
			}
		}
		else if (rp[0] == CameraProjecter_Script.DecodeString( 875872614 , 0)){
			// Container text is looked up on the selected page by the ID in rp[2]. A missing
			// container throws.
			ALL.PAGES_lib.ATLAS_CompContainer contenedor = ALL.GV.PAGs.selectedPAG.FindContainerByID(rp[2]);
			contenedor.descripcion.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref contenedor.descripcion.TransMsg);
			ALL.TRANS_lib.parseTRANSLATION(TI , ref contenedor.descripcion.TransMsg , rp);
		}
		else if (rp[0] == OrientarPlano.DecodeString( 773425451 , 7)){
			ALL.PAGES_lib.ATLAS_CompContainer contenedor = ALL.GV.PAGs.selectedPAG.FindContainerByID(rp[2]);
			contenedor.subtitle.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref contenedor.subtitle.TransMsg);
			ALL.TRANS_lib.parseTRANSLATION(TI , ref contenedor.subtitle.TransMsg , rp);
		}
		else if (rp[0] == GUI_CURSOR.DecodeString( 1717596025 , 5)){
			// The selected label's text is refreshed and rewrapped before parsing.
			ALL.GV.STAGEs.main.LABELs.selectedLabel.texto.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref ALL.GV.STAGEs.main.LABELs.selectedLabel.texto.TransMsg);
			ALL.GV.STAGEs.main.LABELs.selectedLabel.RefreshAtlasLabel_In_selectedLL();
			ALL.GV.STAGEs.main.LABELs.selectedLabel.WrapText(ALL.GV.GUIs.ToolTipWrap);
			ALL.TRANS_lib.parseTRANSLATION(TI , ref ALL.GV.STAGEs.main.LABELs.selectedLabel.texto.TransMsg , rp);
		}
		else if (rp[0] == OrientarPlano.DecodeString( 773425368 , 7)){
			// rp[1] holds the label's float hash. Labels not found are skipped.
			float hash = float.Parse(rp[1]);
			ALL.LABELS_lib.ATLAS_Labels A_LABEL = yo.labels.GetLabel_By_Hash(hash);
			if (A_LABEL != null){
				A_LABEL.texto.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref A_LABEL.texto.TransMsg);
				A_LABEL.WrapText(ALL.GV.GUIs.ToolTipWrap);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref A_LABEL.texto.TransMsg , rp);
			}
		}
		else if (rp[0] == CameraProjecter_Script.DecodeString( 875874078 , 0)){
			// Only objects still loading are searched, and only the first match is renamed. No
			// parse step follows.
			ALL.ObjDat[] objs = ALL.GV.STAGEs.main.GOs.InLoading.Get_objs();
			for (int i = 0 ; i < objs.Length; i++){
				ALL.ObjDat o = objs[i];
				if (o == null){
					break;
				}
				if (o.informacion.ID() == rp[1]){
					o.informacion.nameTRANSLATED = ALL.TRANS_lib.GetFinalTranslation(AT , ref o.informacion.nameTRANSLATED);
					break;
				}
			}
		}
		else if (rp[0] == WELCOME_Script.DecodeString( 597901394 , 4)){
			// Both the selected folder and the shortcut scheme folder are searched. Each scan ends
			// at the first null or NULL-flagged entry.
			if (ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER != null){
				ALL.FOLDERS_lib.ATLAS_FolderOfPags[] folders = ALL.GV.STAGEs.main.FOLDERs.selectedFOLDER.Folders;
				for (int i = 0 ; i < folders.Length; i++){
					ALL.FOLDERS_lib.ATLAS_FolderOfPags folder = folders[i];
					if (folder == null || folder.NULL){
						break;
					}
					if (folder.ID() == rp[1]){
						folder.name.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref folder.name.TransMsg);
						ALL.TRANS_lib.parseTRANSLATION(TI , ref folder.name.TransMsg , rp);
					}
				}
			}
			if (ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER != null){
				ALL.FOLDERS_lib.ATLAS_FolderOfPags[] folders = ALL.GV.STAGEs.main.FOLDERs.Selected_ShortCuts_SCHEME_FOLDER.Folders;
				for (int i = 0 ; i < folders.Length; i++){
					ALL.FOLDERS_lib.ATLAS_FolderOfPags folder = folders[i];
					if (folder == null || folder.NULL){
						break;
					}
					if (folder.ID() == rp[1]){
						folder.name.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref folder.name.TransMsg);
						ALL.TRANS_lib.parseTRANSLATION(TI , ref folder.name.TransMsg , rp);
					}
				}
			}
		}
		else if (rp[0] == AbstractObject.DecodeText( 440421706 , 2)){
			ALL.GUI_lib.BOOK_Item[] list = yo.home.Premium_Module.ITEMS;
			for (int i = 0 ; i < list.Length; i++){
				ALL.GUI_lib.BOOK_Item item = list[i];
				// Book item scans end at the first null or empty userID, unlike the texture
				// handler, which skips nulls and keeps going.
				if (item == null || item.userID == string.Empty){
					break;
				}
				if (item.userID == rp[1]){
					item.name.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref item.name.TransMsg);
					ALL.TRANS_lib.parseTRANSLATION(TI , ref item.name.TransMsg , rp);
				}
			}
		}
		else if (rp[0] == TEST_Script.DecodeString( 474964545 , 5)){
			ALL.GUI_lib.BOOK_Item[] list = yo.home.Premium_Module.ITEMS;
			for (int i = 0 ; i < list.Length; i++){
				ALL.GUI_lib.BOOK_Item item = list[i];
				if (item == null || item.userID == string.Empty){
					break;
				}
				if (item.userID == rp[1]){
					item.descripcion.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref item.descripcion.TransMsg);
					ALL.TRANS_lib.parseTRANSLATION(TI , ref item.descripcion.TransMsg , rp);
				}
			}
		}
		else if (rp[0] == GUI_CURSOR.LastClick.DecodeString( 226833977 , 5)){
			ALL.GUI_lib.BOOK_Item[] list = yo.home.Self_Module.ITEMS;
			for (int i = 0 ; i < list.Length; i++){
				ALL.GUI_lib.BOOK_Item item = list[i];
				if (item == null || item.userID == string.Empty){
					break;
				}
				if (item.userID == rp[1]){
					item.name.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref item.name.TransMsg);
					ALL.TRANS_lib.parseTRANSLATION(TI , ref item.name.TransMsg , rp);
				}
			}
		}
		else if (rp[0] == WELCOME_Script.DecodeString( 597902558 , 6)){
			ALL.GUI_lib.BOOK_Item[] list = yo.home.Searched_Module.ITEMS;
			for (int i = 0 ; i < list.Length; i++){
				ALL.GUI_lib.BOOK_Item item = list[i];
				if (item == null || item.userID == string.Empty){
					break;
				}
				if (item.userID == rp[1]){
					item.name.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref item.name.TransMsg);
					ALL.TRANS_lib.parseTRANSLATION(TI , ref item.name.TransMsg , rp);
				}
			}
		}
		else if (rp[0] == GUI_CURSOR.DecodeString( 1717595833 , 2)){
			ALL.GUI_lib.BOOK_Item[] list = yo.home.Self_Module.ITEMS;
			for (int i = 0 ; i < list.Length; i++){
				ALL.GUI_lib.BOOK_Item item = list[i];
				if (item == null || item.userID == string.Empty){
					break;
				}
				if (item.userID == rp[1]){
					item.descripcion.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref item.descripcion.TransMsg);
					ALL.TRANS_lib.parseTRANSLATION(TI , ref item.descripcion.TransMsg , rp);
				}
			}
		}
		else if (rp[0] == CameraProjecter_Script.DecodeString( 875872649 , 8)){
			ALL.GUI_lib.BOOK_Item[] list = yo.home.Searched_Module.ITEMS;
			for (int i = 0 ; i < list.Length; i++){
				ALL.GUI_lib.BOOK_Item item = list[i];
				if (item == null || item.userID == string.Empty){
					break;
				}
				if (item.userID == rp[1]){
					item.descripcion.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref item.descripcion.TransMsg);
					ALL.TRANS_lib.parseTRANSLATION(TI , ref item.descripcion.TransMsg , rp);
				}
			}
		}
		else if (rp[0] == MouseOrbit.DecodeString( 1197316806 , 8)){
			// rp[1] names the page and rp[2] is the container index within it.
			ALL.PAGES_lib.ATLAS_Pag PAG = yo.pages.Find_Pag_by_name(rp[1]);
			ALL.PAGES_lib.ATLAS_CompContainer contenedor = PAG.contenedores[int.Parse(rp[2])];
			contenedor.subtitle.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref contenedor.subtitle.TransMsg);
			ALL.TRANS_lib.parseTRANSLATION(TI , ref contenedor.subtitle.TransMsg , rp);
		}
		else if (rp[0] == WELCOME_Script.DecodeString( 597901929 , 2)){
			// rp[1] is an index into the loader's PACKS array.
			int pack = int.Parse(rp[1]);
			LOADER_Script.PACKS[pack].ID_Translated = ALL.TRANS_lib.GetFinalTranslation(AT , ref LOADER_Script.PACKS[pack].ID_Translated);
			ALL.TRANS_lib.parseTRANSLATION(TI , ref LOADER_Script.PACKS[pack].ID_Translated , rp);
		}
		else if (rp[0] == OrientarPlano.DecodeString( 773426482 , 4)){
			FlashMsg flash = yo.guiController.GUI_FLASH_Script.FH.FindByMD5ID(rp[1]);
			if (flash != null){
				flash.msg_translated = ALL.TRANS_lib.GetFinalTranslation(AT , ref flash.msg_translated);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref flash.msg_translated , rp);
			} else {
				Debug.LogError(WELCOME_Script.DecodeString( 597901418 , 1));
			}
		}
		else if (rp[0] == MouseOrbit.DecodeString( 1197316121 , 0)){
			ALL.TIMELINE_lib.TimeKey key = ALL.GV.STAGEs.main.TIMELINE.FindByMD5ID(rp[1]);
			if (key != null){
				key.msg.TransMsg = ALL.TRANS_lib.GetFinalTranslation(AT , ref key.msg.TransMsg);
				ALL.TRANS_lib.parseTRANSLATION(TI , ref key.msg.TransMsg , rp);
			} else {
				Debug.LogError(WELCOME_Script.DecodeString( 597901428 , 5));
			}
		}
		else if (rp[0] == AbstractObject.DecodeText( 440419994 , 1)){
			// The new translation object inherits the previous entry's val, takes over that slot
			// in ATArr, and then has its val resolved.
			int APPLIED_ID = int.Parse(rp[1]);
			AT.val = ALL.GV.TRANS.ATArr[APPLIED_ID].val;
			ALL.GV.TRANS.ATArr[APPLIED_ID] = AT;
			ALL.GV.TRANS.ATArr[APPLIED_ID].val = ALL.TRANS_lib.GetFinalTranslation(AT , ref ALL.GV.TRANS.ATArr[APPLIED_ID].val);
		}
		
		// Guarded by TI.ready, so an item that is already ready is not marked a second time.
		if (TI != null){
			if (!TI.ready){
				TI.Set_ITEM_Ready();
			}
		}
	}
	
	/// <summary>
	/// Only a and b are used; c and e are ignored. The match is ordinal and case-sensitive, and a
	/// null a or b throws.
	/// </summary>
	internal static bool StringContains( string a , string b , int c , int e)
	{
		return ( a.Contains( b));
	}
	
	/// <summary>
	/// Formats a using the format string b under the current culture. c and e are ignored.
	/// </summary>
	internal static string FloatToString( ref float a , string b , int c , int e)
	{
		return ( a.ToString( b));
	}
}
