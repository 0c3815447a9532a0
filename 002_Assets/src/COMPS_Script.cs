using System;
using System.Collections;
using System.Xml;
using UnityEngine;
using ALL;
using static ALL.PAGES_lib;
using static ALL.TASK_lib;
using GUIStep = ALL.GUI_lib.GUIStep;
using InterfaceWindow = ALL.GUI_lib.InterfaceWindow;
using ATLAS_Instruction = ALL.ENLACER_lib.ATLAS_Instruction;

// Composiciones: las carga en el escenario 3-D (estructuras, histologías, etiquetas, cámara, vista, test,
// línea de tiempo) y guarda lo que hay en el escenario como composición nueva de una página.
// Los documentos los escriben las funciones de PAGES_lib.PAGCREATION y los lee DESERIALIZER_lib.Deserializar_COMP.
public partial class COMPS_Script : MonoBehaviour
{
	internal static string Ⴐ(XmlDocument doc, int key1, int key2)
	{
		return doc.OuterXml;
	}

	private GUI_CONTROLLER GUI_CONTROLLER_Script;
	private MouseOrbit MouseOrbit_Script;
	private ViewMODE_Script ViewMODE_Script;
	private TEST_Script TEST_Script;
	private LABELS_Script LABELS_Script;
	private FOLDERS_Script FOLDERS_Script;
	private LOADER_Script LOADER_Script;

	// la composición que hay en el escenario
	private ATLAS_CompositionXML CompEnEscena;

	public void Awake()
	{
		GUI_CONTROLLER_Script = (GUI_CONTROLLER)GameObject.Find("GUI_CONTROLLER").GetComponent(typeof(GUI_CONTROLLER));
		MouseOrbit_Script = (MouseOrbit)Camera.main.GetComponent(typeof(MouseOrbit));
		ViewMODE_Script = (ViewMODE_Script)Camera.main.GetComponent(typeof(ViewMODE_Script));
		TEST_Script = (TEST_Script)Camera.main.GetComponent(typeof(TEST_Script));
		LABELS_Script = (LABELS_Script)GameObject.Find("ATLAS_LABELS").GetComponent(typeof(LABELS_Script));
		FOLDERS_Script = (FOLDERS_Script)GameObject.Find("FOLDERS_controller").GetComponent(typeof(FOLDERS_Script));
		LOADER_Script = (LOADER_Script)GameObject.Find("LOADER").GetComponent(typeof(LOADER_Script));
	}

	// "pulse cualquier tecla": entrar con los datos del panel de login
	public void PressAnyKey()
	{
		LOADER_Script.StartCoroutine(LOADER_Script.LetsPlay());
	}

	#region CARGAR

	public IEnumerator Cargar_Composicion(ATLAS_CompositionXML comp, string origen, string extra, AfterLoad afterLoad)
	{
		if (comp == null || comp.doc == null) yield break; // contenedor de solo texto

		Debug.Log("COMPS_Script: " + origen + " carga la composicion " + comp.ID() + " " + extra);
		XmlElement raiz = comp.doc.DocumentElement;
		XmlNode info = raiz[OPC_OBJECT.COMPOSICION_HEAD];
		GUI_BAR BAR = GUI_CONTROLLER_Script.GUI_BAR_Script;
		InterfaceWindow panelAnterior = BAR.Get_ExtensionIF();

		if (comp.IsTable)
		{
			Abrir_Tabla(comp, raiz);
			yield break;
		}

		GUI_CONTROLLER_Script.SetCurrentStep(GUIStep.Loading);
		BAR.Set_ExtensionInterface(GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_LOADINGCOMP);
		Vaciar_Escenario();
		yield return new WaitForEndOfFrame(); // los objetos destruidos se van al final del frame

		CompEnEscena = comp;
		GV.STAGEs.main.StageType = comp.StageType;
		GV.STAGEs.main.anticopy = info != null && info[OPC_OBJECT.COMPOSICION_Anticopy] != null
			&& info[OPC_OBJECT.COMPOSICION_Anticopy].InnerText == bool.TrueString;

		MultiTASK MT = TASK_lib.Anadir_MultiTASK(new MultiTASK("COMP_" + comp.ID() + "_" + GV.TASKS.MultiTASKS_index, 1));
		TASK_ITEM inicio = MT.Add_ITEM(new TASK_ITEM("COMP_" + comp.ID()));
		TASK_ITEM[] tareas;
		ObjDat[] estructuras = Pedir_Recursos(MT, raiz, true, out tareas);
		Cargar_Imagen2D(MT, raiz);
		inicio.Set_ITEM_Ready();

		Colocar_Camara(raiz);
		Colocar_Vista(raiz);
		Cargar_TimeLine(raiz["TimeAsset"]);

		while (MT.percent < 1f) yield return new WaitForEndOfFrame();

		// las estructuras que no se encontraron no se quedan a medio cargar
		for (int i = 0; i < estructuras.Length; i++)
		{
			if (tareas[i].error) estructuras[i].Destroy(true);
		}

		// las etiquetas, cuando ya están las estructuras a las que se anclan
		if (raiz["Labels"] != null)
		{
			foreach (XmlNode L in raiz["Labels"].ChildNodes)
			{
				LABELS_Script.Deserializar_LABEL_from_DOC(MT.Add_ITEM(new TASK_ITEM("label_" + MT.Count)), L, true);
			}
		}
		LABELS_Script.Recontar_Labels();

		XmlNode test = raiz["TestConfig"];
		if (test != null)
		{
			TEST_Script.Test_MODE = (ALL.Test_MODE)Enum.Parse(typeof(ALL.Test_MODE), test["Test_MODE"].InnerText);
			TEST_Script.Creator = test["Creator"].InnerText;
		}

		GUI_CONTROLLER_Script.SetCurrentStep(afterLoad == AfterLoad.ShortCut ? GUIStep.LOADING_MOVE : GUIStep.Layer3_QA);
		if ((test != null && test["TestActivo"].InnerText == bool.TrueString) || afterLoad == AfterLoad.TEST)
			Empezar_Test();
		else
			Despues_De_Cargar(comp, afterLoad, panelAnterior);
	}

	// lo que se hace al terminar de cargar (ATLAS_CompContainer.afterLoad)
	void Despues_De_Cargar(ATLAS_CompositionXML comp, AfterLoad afterLoad, InterfaceWindow panelAnterior)
	{
		GUI_EXTENSION EXT = GUI_CONTROLLER_Script.GUI_EXTENSION_Script;
		GUI_BAR BAR = GUI_CONTROLLER_Script.GUI_BAR_Script;
		switch (afterLoad)
		{
			case AfterLoad.timeline:
				if (GV.STAGEs.main.TIMELINE.KeyCount > 0)
				{
					BAR.Set_ExtensionInterface(EXT.IF_EXT_TIMELINE_easy);
					GV.STAGEs.main.TIMELINE.Playing = true;
				}
				else BAR.Set_ExtensionInterface(EXT.IF_EXT_PAGE);
				break;
			case AfterLoad.puzzle:
			case AfterLoad.ShortCut:
				BAR.Set_ExtensionInterface(EXT.IF_EXT_PUZZLE);
				if (comp.ShortCuts_SCHEME_FOLDER_ID != string.Empty)
				{
					GV.STAGEs.main.FOLDERs.ShortCuts_SCHEME_FOLDER_ID = comp.ShortCuts_SCHEME_FOLDER_ID;
					StartCoroutine(FOLDERS_Script.Load_ShortCuts_SCHEME_FOLDER(comp.ShortCuts_SCHEME_FOLDER_ID, true));
				}
				break;
			case AfterLoad.hotcomp:
				BAR.Set_ExtensionInterface(EXT.IF_EXT_CREATIONS);
				break;
			case AfterLoad.slider:
				BAR.Set_ExtensionInterface(EXT.IF_EXT_DESLIZADOR);
				break;
			case AfterLoad.ROTATE:
				BAR.Set_ExtensionInterface(EXT.IF_EXT_PAGE);
				StartCoroutine(MouseOrbit_Script.RotateCamera(new Vector2(MouseOrbit_Script.x + 360f, MouseOrbit_Script.y), 10f));
				break;
			case AfterLoad.ZOOM:
				BAR.Set_ExtensionInterface(EXT.IF_EXT_PAGE);
				StartCoroutine(MouseOrbit_Script.ZoomCamera(GV.STAGEs.main.CAMARA.CurrentOrthoSize * 0.5f, 2f));
				break;
			case AfterLoad.doc_load:
				BAR.Set_ExtensionInterface(panelAnterior);
				break;
			default:
				BAR.Set_ExtensionInterface(EXT.IF_EXT_PAGE);
				break;
		}
	}

	// quita del escenario lo que había: estructuras, etiquetas, línea de tiempo y test
	void Vaciar_Escenario()
	{
		foreach (ObjDat OD in GV.STAGEs.main.GOs.InPlay.Get_objs()) OD.Destroy(true);
		foreach (ObjDat OD in GV.STAGEs.main.GOs.InLoading.Get_objs()) OD.Destroy(true);
		foreach (ObjDat OD in GV.STAGEs.main.GOs.Inactive.Get_objs())
		{
			GV.STAGEs.main.GOs.Inactive.Remove(OD);
			OD.Destroy(true);
		}
		LABELS_Script.Resetar_Labels();
		GV.STAGEs.main.TIMELINE.timekeys = new TIMELINE_lib.TimeKey[1];
		GV.STAGEs.main.TIMELINE.KeyCount = 0;
		GV.STAGEs.main.TIMELINE.CurrK_index = 0;
		GV.STAGEs.main.TIMELINE.Playing = false;
		TEST_Script.TestActivo = false;
	}

	// pide las estructuras (ESTRUCTURES/O) y las histologías (Histologys/H) de la composición;
	// con crearObjetos, cada estructura tiene ya su objeto en el escenario, que TRANSFORMER_Script completa al llegar
	ObjDat[] Pedir_Recursos(MultiTASK MT, XmlElement raiz, bool crearObjetos, out TASK_ITEM[] tareas)
	{
		XmlNode ESTRUCTURES = raiz["ESTRUCTURES"];
		ObjDat[] objetos = new ObjDat[ESTRUCTURES == null ? 0 : ESTRUCTURES.ChildNodes.Count];
		tareas = new TASK_ITEM[objetos.Length];
		for (int i = 0; i < objetos.Length; i++)
		{
			XmlNode O = ESTRUCTURES.ChildNodes[i];
			string ID = O["ID_"].InnerText;
			if (crearObjetos) objetos[i] = Crear_Estructura(ID, O);
			tareas[i] = MT.Add_ITEM(new TASK_ITEM("ESTRUCTURE_" + ID, ID));
			GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(tareas[i], ID, new string[] { crearObjetos ? ID : "NONE" }, ATLAS_Instruction.ESTRUCTURE);
		}

		if (raiz["Histologys"] != null)
		{
			foreach (XmlNode H in raiz["Histologys"].ChildNodes)
			{
				string ID = H["ID"].InnerText;
				HISTOLOGYS_lib.HISTOLOGY tejido = HISTOLOGYS_lib.HistologyName2Number(H["T"].InnerText);
				if (ID == string.Empty || tejido == HISTOLOGYS_lib.HISTOLOGY.UNDEFINED) continue;
				// TRANSFORMER_Script la pone en GV.HISTOLOGYS.GAME_HISTOLOGYS en el índice del recipiente
				string indice = HISTOLOGYS_lib.Tejido2GameHistNumber(tejido).ToString();
				TASK_ITEM TI = MT.Add_ITEM(new TASK_ITEM("HISTOLOGY_" + ID, ID));
				GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(TI, ID, new string[] { crearObjetos ? indice : "NONE" }, ATLAS_Instruction.HISTOLOGY);
			}
		}
		return objetos;
	}

	// objeto de una estructura, con su posición, cortes, color y texturas de la composición (ESTRUCTURES/O)
	ObjDat Crear_Estructura(string ID, XmlNode O)
	{
		GameObject GO = new GameObject(ID);
		AsignadorDeInformacion asignador = GO.AddComponent<AsignadorDeInformacion>();
		ObjDat OD = new ObjDat();
		OD.informacion.SetID(ID);
		OD.transform = GO.transform;
		asignador.ObjDat = OD;
		asignador.informacion = OD.informacion;
		asignador.RegidorDelPlano_NAME = "_PlanoPos";
		asignador.RegidorDelBisturi_NAME = "_BisturiPos";
		asignador.OverlayColor = Color.grey;

		string[] v;
		if (O["PRS"] != null)
		{
			v = Partes(O["PRS"]);
			GO.transform.position = new Vector3(float.Parse(v[0]), float.Parse(v[1]), float.Parse(v[2]));
			GO.transform.rotation = new Quaternion(float.Parse(v[3]), float.Parse(v[4]), float.Parse(v[5]), float.Parse(v[6]));
			GO.transform.localScale = new Vector3(float.Parse(v[7]), float.Parse(v[8]), float.Parse(v[9]));
		}
		if (O["BP"] != null)
		{
			v = Partes(O["BP"]);
			asignador.PlanoActivo = true;
			asignador.FormulaDelPlano_SinOFFSET = new Vector4(float.Parse(v[0]), float.Parse(v[1]), float.Parse(v[2]), float.Parse(v[3]));
			asignador.PlanoOFFSET = float.Parse(v[4]);
			asignador.Positividad = v[5] == bool.TrueString;
		}
		if (O["E"] != null)
		{
			v = Partes(O["E"]);
			asignador.BisturiActivo = true;
			asignador.E1 = new Vector3(float.Parse(v[0]), float.Parse(v[1]), float.Parse(v[2]));
			asignador.Er = float.Parse(v[3]);
			asignador.EsfericoOFFSET = float.Parse(v[4]);
		}
		if (O["OC"] != null)
		{
			v = Partes(O["OC"]);
			asignador.OverlayColor = new Color(float.Parse(v[0]), float.Parse(v[1]), float.Parse(v[2]), float.Parse(v[3]));
		}
		asignador.Selected = O["S"] != null && O["S"].InnerText == bool.TrueString;
		if (O["MainTxt_2nd_ID"] != null) OD.AdH.MainTxt_2nd_ID = O["MainTxt_2nd_ID"].InnerText;
		if (O["BumpMap_2nd_ID"] != null) OD.AdH.BumpMap_2nd_ID = O["BumpMap_2nd_ID"].InnerText;
		if (O["AlphaTxt_2nd_ID"] != null) OD.AdH.AlphaTxt_2nd_ID = O["AlphaTxt_2nd_ID"].InnerText;
		if (O["OM"] != null) OD.AdH._OpacityMode = (HISTOLOGYS_lib.OpacityMode)Enum.Parse(typeof(HISTOLOGYS_lib.OpacityMode), O["OM"].InnerText);

		GV.STAGEs.main.GOs.InLoading.Add(OD);
		return OD;
	}

	static string[] Partes(XmlNode n)
	{
		return n.InnerText.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
	}

	static Vector3 LeerVector3(XmlNode n)
	{
		return new Vector3(float.Parse(n["x"].InnerText), float.Parse(n["y"].InnerText), float.Parse(n["z"].InnerText));
	}

	// imagen de una composición 2-D (IMG2D): un plano que TRANSFORMER_Script viste con la textura
	void Cargar_Imagen2D(MultiTASK MT, XmlElement raiz)
	{
		if (raiz["IMG2D"] == null) return;
		string texID = raiz["IMG2D"].InnerText;
		GameObject plano = GameObject.CreatePrimitive(PrimitiveType.Plane);
		plano.name = "IMG_0";
		plano.renderer.enabled = false;
		ObjDat OD = new ObjDat();
		OD.informacion.SetID(texID);
		OD.SOType = SceneObjectType.image2D;
		OD.IMG2D_ID = texID;
		OD.transform = plano.transform;
		OD.renderer = plano.renderer;
		OD.meshFilter = (MeshFilter)plano.GetComponent(typeof(MeshFilter));
		OD.collider = plano.transform.collider;
		OD.material = plano.renderer.material;
		GV.STAGEs.main.GOs.InLoading.Add(OD);
		TASK_ITEM TI = MT.Add_ITEM(new TASK_ITEM("IMG2D_" + texID, texID));
		GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(TI, texID, new string[] { "IMG2D", texID }, ATLAS_Instruction.REMOTE_RESOURCE);
	}

	// punto al que mira la cámara (CameraTarget/POS)
	public Vector3 Extract_CameraTarget_FromDoc(XmlDocument doc)
	{
		if (doc == null) return Vector3.zero;
		XmlNode camara = doc.DocumentElement[OPC_OBJECT.CONTAINER_CameraBoardPOS];
		if (camara == null || camara[OPC_OBJECT.CONTAINER_ELEMENT_CAM_POS] == null) return Vector3.zero;
		return LeerVector3(camara[OPC_OBJECT.CONTAINER_ELEMENT_CAM_POS]);
	}

	void Colocar_Camara(XmlElement raiz)
	{
		XmlNode orbit = raiz["Orbitacion"] == null ? null : raiz["Orbitacion"]["Orbit"];
		if (orbit != null)
		{
			MouseOrbit_Script.x = MouseOrbit_Script.RealXY.x = float.Parse(orbit["x"].InnerText);
			MouseOrbit_Script.y = MouseOrbit_Script.RealXY.y = float.Parse(orbit["y"].InnerText);
			GV.STAGEs.main.CAMARA.distance = float.Parse(orbit["Distance"].InnerText);
			GV.STAGEs.main.CAMARA.CurrentOrthoSize = float.Parse(orbit["OrtographicSize"].InnerText);
		}
		if (raiz[OPC_OBJECT.CONTAINER_CameraBoardPOS] != null)
			MouseOrbit_Script.mover_centro_de_camara(Extract_CameraTarget_FromDoc(raiz.OwnerDocument));
		GV.STAGEs.main.ACT.AA.orbitando = true;
		MouseOrbit_Script.RefreshCamLocation();
	}

	// modo de vista y color de fondo (ViewOptions)
	void Colocar_Vista(XmlElement raiz)
	{
		XmlNode vista = raiz["ViewOptions"];
		if (vista == null) return;
		ViewMODE_Script.SETEAR_VIewMODE((ViewMODE)int.Parse(vista["ViewMODE"].InnerText));
		string[] c = vista["BGColor"].InnerText.Replace("RGBA(", string.Empty).Replace(")", string.Empty).Split(',');
		GV.STAGEs.main.CAMARA.backgroundColor = new Color(float.Parse(c[0]), float.Parse(c[1]), float.Parse(c[2]), float.Parse(c[3]));
	}

	// claves de la línea de tiempo (TimeAsset/TimeKey)
	void Cargar_TimeLine(XmlNode TimeAsset)
	{
		if (TimeAsset == null) return;
		GV.STAGEs.main.TIMELINE.timekeys = new TIMELINE_lib.TimeKey[TimeAsset.ChildNodes.Count + 1];
		foreach (XmlNode K in TimeAsset.ChildNodes)
		{
			TIMELINE_lib.TimeKey Key = new TIMELINE_lib.TimeKey();
			Key.NULL = false;
			Key.KeyIndex = GV.STAGEs.main.TIMELINE.KeyCount;
			Key.msg.FullMsg = K["Msg"].InnerText;
			Key.KeyTime = float.Parse(K["KeyTime"].InnerText);
			Key.FreezeOnPos = float.Parse(K["FreezeOnPos"].InnerText);
			Key.CameraPos = LeerVector3(K["Camera"]);
			Key.CameraRotXY = new Vector2(float.Parse(K["CameraRotXY"]["x"].InnerText), float.Parse(K["CameraRotXY"]["y"].InnerText));
			Key.TargetPos = LeerVector3(K["TargetPos"]);
			Key.Zoom = float.Parse(K["Zoom"].InnerText);
			Key.Indicator = (TimeIndicatorType)Enum.Parse(typeof(TimeIndicatorType), K["Indicator"].InnerText);
			Key.IndicatorAngle = float.Parse(K["IndicatorAngle"].InnerText);
			Key.IndicatorSize = float.Parse(K["IndicatorSize"].InnerText);
			foreach (XmlNode M in K["Mods"].ChildNodes)
			{
				TIMELINE_lib.ModType tipo = (TIMELINE_lib.ModType)Enum.Parse(typeof(TIMELINE_lib.ModType), M["modtype"].InnerText);
				TIMELINE_lib.ModInf MI;
				if (tipo == TIMELINE_lib.ModType.hide)
				{
					TIMELINE_lib.ModInf_hide oculta = new TIMELINE_lib.ModInf_hide();
					oculta.TargetEstructure_ID = M["TargetEstructure_ID"].InnerText;
					MI = oculta;
				}
				else if (tipo == TIMELINE_lib.ModType.flash) MI = new TIMELINE_lib.ModInf_flash();
				else if (tipo == TIMELINE_lib.ModType.flashblack) MI = new TIMELINE_lib.ModInf_flashblack();
				else MI = new TIMELINE_lib.ModInf();
				MI.modtype = tipo;
				Key.mods.Add_Mod(MI);
			}
			GV.STAGEs.main.TIMELINE.timekeys[GV.STAGEs.main.TIMELINE.KeyCount] = Key;
			GV.STAGEs.main.TIMELINE.KeyCount++;
		}
	}

	// test de la composición: se pregunta por sus etiquetas (TEST_Script)
	void Empezar_Test()
	{
		TEST_Script.TestActivo = true;
		TEST_Script.Usable_Test_MODE = TEST_Script.Test_MODE == ALL.Test_MODE.Test_MODE_FindWord ? ALL.Test_MODE.Test_MODE_FindWord : ALL.Test_MODE.Test_MODE_FindPoint;
		TEST_Script.TotalLabels = GV.STAGEs.main.LABELs.LabelsCOUNT;
		TEST_Script.AnsweredLabels = 0;
		TEST_Script.AnsweredCorrect = 0;
		TEST_Script.InvalidLabels = 0;
		TEST_Script.CurrentLabelIndex = -1;
		TEST_Script.CamX = (int)MouseOrbit_Script.x;
		TEST_Script.CamY = (int)MouseOrbit_Script.y;
		TEST_Script.CameraTarget_Position = GV.STAGEs.main.CAMARA.CameraTargetRealPos;
		TEST_Script.CameraTarget_Position_SAVED = GV.STAGEs.main.CAMARA.CameraTargetRealPos;
		TEST_Script.Zoom = GV.STAGEs.main.CAMARA.CurrentOrthoSize;
		TEST_Script.selectedLL = GV.STAGEs.main.LABELs.selectedLL;

		// lo contrario de GUI_CONTROLLER.FinalizarTest
		if (GV.STAGEs.main.StageType == ATLAS_StageTypes.Map) GV.STAGEs.main.StageType = ATLAS_StageTypes.SchemeTest;
		if (GV.STAGEs.main.StageType == ATLAS_StageTypes.Picture) GV.STAGEs.main.StageType = ATLAS_StageTypes.PictureTest;
		if (GV.STAGEs.main.StageType == ATLAS_StageTypes.ImgEditor) GV.STAGEs.main.StageType = ATLAS_StageTypes.ImgEditorTest;

		GUI_CONTROLLER_Script.SetCurrentStep(GUIStep.Layer5_TEST);
		GUI_EXTENSION EXT = GUI_CONTROLLER_Script.GUI_EXTENSION_Script;
		GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface(
			TEST_Script.Usable_Test_MODE == ALL.Test_MODE.Test_MODE_FindWord ? EXT.IF_EXT_TEST_FindWord : EXT.IF_EXT_TEST_FindPoint);
		StartCoroutine(TEST_Script.Reset_CameraView_And_Find_Next_LabelIndex());
	}

	// composición de tabla: se abre en el visor de tablas; al cerrarlo se vuelve a la composición del escenario
	void Abrir_Tabla(ATLAS_CompositionXML comp, XmlElement raiz)
	{
		GUI_TABLEVIEWER TV = GUI_CONTROLLER_Script.GUI_TABLEVIEWER_Script;
		XmlNode tabla = raiz[OPC_OBJECT.CONTAINER_TYPE_TABLE_FULL];
		if (tabla != null)
		{
			XmlDocument tablaDoc = new XmlDocument();
			tablaDoc.XmlResolver = null;
			tablaDoc.LoadXml(ENC_lib.Base64ToUTF8(tabla.InnerText));
			TV.GetCurrentTable().LoadDoc(tablaDoc);
		}
		ATLAS_CompContainer vuelta = null;
		if (CompEnEscena != null)
		{
			vuelta = new ATLAS_CompContainer();
			vuelta.comp = CompEnEscena;
		}
		TV.BackToComp.contenedores[0] = vuelta;
		TV.CompIndex = -1;
		if (GV.PAGs.selectedPAG != null && GV.PAGs.selectedPAG.contenedores != null)
			TV.CompIndex = Array.FindIndex(GV.PAGs.selectedPAG.contenedores, AC => AC != null && AC.comp == comp);
		TV.EditingTable = false;
		GV.STAGEs.main.StageType = ATLAS_StageTypes.TABLE;
		GUI_CONTROLLER_Script.SetCurrentStep(GUIStep.TABLE_VIEWER);
		GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface(GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_TABLEVIEWER);
	}

	// descarga sin mostrarlos los recursos de una composición (estructuras con sus mallas, histologías)
	public IEnumerator Download_Composition_HIDDEN(XmlDocument doc)
	{
		MultiTASK MT = TASK_lib.Anadir_MultiTASK(new MultiTASK("COMP_HIDDEN_" + GV.TASKS.MultiTASKS_index, 1));
		TASK_ITEM inicio = MT.Add_ITEM(new TASK_ITEM("COMP_HIDDEN"));
		TASK_ITEM[] tareas;
		Pedir_Recursos(MT, doc.DocumentElement, false, out tareas);
		inicio.Set_ITEM_Ready();
		while (MT.percent < 1f) yield return new WaitForEndOfFrame();

		XmlNode ESTRUCTURES = doc.DocumentElement["ESTRUCTURES"];
		if (ESTRUCTURES == null) yield break;
		foreach (XmlNode O in ESTRUCTURES.ChildNodes)
		{
			ESTRUCTURES_lib.ATLAS_Estructure AE = GV.RESOURCES.Resources_ARRAY.Find(O["ID_"].InnerText) as ESTRUCTURES_lib.ATLAS_Estructure;
			if (AE == null || AE.mesh_ID == string.Empty) continue;
			GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(MT.Add_ITEM(new TASK_ITEM("MESH_" + AE.mesh_ID, AE.mesh_ID)), AE.mesh_ID, new string[] { string.Empty }, ATLAS_Instruction.MESH);
		}
		while (MT.percent < 1f) yield return new WaitForEndOfFrame();
	}

	// icono de la composición en las páginas cuando no trae miniatura
	public void CheckComp_ICON(ATLAS_CompositionXML comp)
	{
		if (comp == null || comp.preview_IMG != null) return;
		if (comp.IsTable) comp.preview_IMG = GUI_CONTROLLER_Script.GG.gui_table;
		else if (comp.doc != null) comp.preview_IMG = GUI_CONTROLLER_Script.GG.gui_logo;
	}

	#endregion

	#region GUARDAR

	// guarda lo que hay en el escenario como composición de la página: nueva, o en lugar de la del contenedor indice
	public IEnumerator CopiarStageToDoc_y_Anadir_Composicion(ATLAS_Pag pag, ATLAS_StageTypes StageType, int indice = -1)
	{
		GV.STAGEs.main.ACT.AA.creando_composicion = true;
		yield return new WaitForEndOfFrame(); // la escena ya dibujada, para la miniatura

		// "guardar la composición/imagen abierta": el tipo es el del escenario
		if (StageType == ATLAS_StageTypes.Guardar_Composición_abierta_y_añadirla_como_documento
			|| StageType == ATLAS_StageTypes.Guardar_Imagen_abierta_y_añadirla_como_documento)
			StageType = GV.STAGEs.main.StageType;

		string compID = ENC_lib.Generate_Unique_Name("COMP");
		XmlDocument doc = Nuevo_DocDeComposicion(compID, Capturar_Miniatura(), StageType);
		XmlElement raiz = doc.DocumentElement;
		XmlNode info = raiz[OPC_OBJECT.COMPOSICION_HEAD];

		raiz.AppendChild(PAGCREATION.Add_CameraTargetDeComposicion(doc, GV.STAGEs.main.CAMARA.CameraTargetRealPos));
		raiz.AppendChild(PAGCREATION.Add_CameraOrbitacionDeComposicion(doc, (int)MouseOrbit_Script.x, (int)MouseOrbit_Script.y, GV.STAGEs.main.CAMARA.distance, GV.STAGEs.main.CAMARA.CurrentOrthoSize));
		raiz.AppendChild(PAGCREATION.Add_ViewMODEDeComposicion(doc, GV.STAGEs.main.VIEW.VIEWMODE, GV.STAGEs.main.CAMARA.backgroundColor));
		raiz.AppendChild(PAGCREATION.Add_TestOptionsDeComposicion(doc, TEST_Script.TestActivo, TEST_Script.Test_MODE, TEST_Script.Creator));
		if (TEST_Script.TestActivo) info.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_Test));

		if (GV.STAGEs.main.FOLDERs.ShortCuts_SCHEME_FOLDER_ID != string.Empty)
			raiz.AppendChild(PAGCREATION.Add_ShortCuts_SCHEME_FOLDER(doc, GV.STAGEs.main.FOLDERs.ShortCuts_SCHEME_FOLDER_ID));

		if (GV.STAGEs.main.TIMELINE.KeyCount > 0)
		{
			raiz.AppendChild(PAGCREATION.AddTimeLineDeComposicion(doc, GV.STAGEs.main.TIMELINE.timekeys, 0));
			info.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_TimeLined));
		}

		raiz.AppendChild(PAGCREATION.Add_EstructuresDeComposicion(doc));
		if (Array.TrueForAll(GV.STAGEs.main.GOs.InPlay.Get_objs(), OD => OD.AdVSB.Vertex_Morphological_Bounds != null))
			raiz.AppendChild(PAGCREATION.Add_BoundPointsDeComposicion(doc));
		raiz.AppendChild(PAGCREATION.Add_HistologysInSceneDeComposicion(doc, true));

		if (GV.STAGEs.main.LABELs.LabelsCOUNT > 0)
		{
			raiz.AppendChild(PAGCREATION.AddLabelsDeComposicion(doc, GV.STAGEs.main.LABELs.selectedLL));
			info.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_IsMultilabel));
		}

		if (StageType == ATLAS_StageTypes.TABLE)
		{
			raiz.AppendChild(PAGCREATION.Add_TableInformation(doc, GUI_CONTROLLER_Script.GUI_TABLEVIEWER_Script.GetCurrentTable()));
			info.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_IsTable));
		}

		Anadir_Composicion(pag, doc, indice);
		GV.STAGEs.main.ACT.AA.creando_composicion = false;
	}

	// composición 2-D con una imagen de la galería, añadida a la página seleccionada
	public IEnumerator Create2DSceneDoc(Texture2D textura, string texID)
	{
		GV.STAGEs.main.ACT.AA.creando_composicion = true;
		yield return new WaitForEndOfFrame();

		XmlDocument doc = Nuevo_DocDeComposicion(ENC_lib.Generate_Unique_Name("COMP"), Convert.ToBase64String(textura.EncodeToPNG()), ATLAS_StageTypes.Picture);
		doc.DocumentElement.AppendChild(doc.CreateElement("IMG2D"));
		doc.DocumentElement.LastChild.AppendChild(doc.CreateTextNode(texID));

		Anadir_Composicion(GV.PAGs.selectedPAG, doc, -1);
		GV.STAGEs.main.ACT.AA.creando_composicion = false;
		// vuelta a donde se abrió la galería
		GUI_CONTROLLER_Script.SetCurrentStep(GUI_CONTROLLER_Script.GUI_IMGCREATOR_Script.OnCancelGUIStep);
		GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface(GUI_CONTROLLER_Script.GUI_IMGCREATOR_Script.OnCancelIF);
	}

	// documento de composición con su encabezado (INFO) y su identificador en el esquema (Comp/UID__SCHEME_XML_ID)
	XmlDocument Nuevo_DocDeComposicion(string compID, string miniatura, ATLAS_StageTypes StageType)
	{
		XmlDocument doc = new XmlDocument();
		doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
		doc.AppendChild(doc.CreateElement("COMPOSICION"));
		doc.DocumentElement.AppendChild(PAGCREATION.Add_EncabezadoDeComposicion(doc, GV.STAGEs.main.anticopy, compID, miniatura, StageType, string.Empty, 0f));
		doc.DocumentElement.AppendChild(doc.CreateElement("Comp"));
		doc.DocumentElement.LastChild.AppendChild(doc.CreateElement("UID__SCHEME_XML_ID"));
		doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateTextNode(compID));
		return doc;
	}

	// miniatura: el centro de la pantalla, en PNG y base64
	string Capturar_Miniatura()
	{
		int lado = Mathf.Min(128, Mathf.Min(Screen.width, Screen.height));
		Texture2D miniatura = new Texture2D(lado, lado);
		miniatura.ReadPixels(new Rect((Screen.width - lado) / 2, (Screen.height - lado) / 2, lado, lado), 0, 0);
		miniatura.Apply();
		return Convert.ToBase64String(miniatura.EncodeToPNG());
	}

	// la composición leída del documento va al contenedor indice o a un contenedor nuevo (el primer hueco)
	void Anadir_Composicion(ATLAS_Pag pag, XmlDocument doc, int indice)
	{
		XmlNode info = doc.DocumentElement[OPC_OBJECT.COMPOSICION_HEAD];
		info[OPC_OBJECT.CONTAINER_DataSize].InnerText = doc.OuterXml.Length.ToString();
		ATLAS_CompositionXML comp = DESERIALIZER_lib.Deserializar_COMP(doc);

		ATLAS_CompContainer AC;
		if (indice >= 0 && indice < pag.contenedores.Length && pag.contenedores[indice] != null && !pag.contenedores[indice].NULL)
		{
			AC = pag.contenedores[indice];
		}
		else
		{
			int hueco = Array.FindIndex(pag.contenedores, C => C == null || C.NULL);
			if (hueco < 0)
			{
				hueco = pag.contenedores.Length;
				MEM_lib.Grow_Builtin(ref pag.contenedores);
			}
			AC = new ATLAS_CompContainer();
			AC.SetID(ENC_lib.Generate_Unique_Name("AC"));
			pag.contenedores[hueco] = AC;
		}
		AC.comp = comp;
		AC.anticopy = GV.STAGEs.main.anticopy;
		pag.Refresh_contenedores_COUNT();
		pag.NotModified = false;
		pag.NeverModified = false;
	}

	#endregion
}
