/*
 * Prepares a game object to show a 2D image as a 3D plane. Awake finds a texture component in the
 * scene, and the coroutine Cargar_Funciones_Basicas, run with a MultiTASK, adds render, raycast
 * and collider components, gives the object a grey transparent material and fills the
 * AsignadorDeInformacion's ObjDat with these references. It registers a task for the image and
 * asks the resource manager for it, then waits each frame until the task is ready; it then removes
 * the helper plane and this component, and destroys the object data if the task failed.
 */
using UnityEngine;
using System.Collections;
using ALL;
using static ALL.ESTRUCTURES_lib;
using static ALL.ENLACER_lib;
using static ALL.TASK_lib;

public class IMGStarter : MonoBehaviour
{
	public ATLAS_Estructure informacion;
	public HISTOLOGYS_lib.HISTOLOGY Tejido;
	public bool Reducir_001;

	public bool Activar;

	private TEXTURES_Script _Textures_TMP;

	public void Awake(){
	
		// GameObject.Find returns null when no object has this exact name, and the GetComponent
		// call would then throw, so that object must exist before Awake runs.
		TEXTURES_Script textura_TMP=(TEXTURES_Script)GameObject.Find ("--------ETIQUETAS_TEJIDO_NEPHRON_HUMANO-------").GetComponent(typeof(TEXTURES_Script));
		_Textures_TMP = textura_TMP;
	}
	public void Update(){
		
		if (Activar){
			Activar=false;
		}
	}

	public void Cargar_coroutine(){
	}

	public IEnumerator Cargar_Funciones_Basicas(MultiTASK MT){
		// An AsignadorDeInformacion must already be on this object, since its ObjDat receives
		// every reference set below.
		AsignadorDeInformacion AD = gameObject.GetComponent(typeof(AsignadorDeInformacion)) as AsignadorDeInformacion;
		//--- ACTIVACIÓN DE COMPONENTES MESH PARA FUNCIONES 3D
		if (gameObject.GetComponent(typeof(MeshRenderer))==null)gameObject.AddComponent(typeof(MeshRenderer)); 
		if (gameObject.GetComponent(typeof(MeshFilter))==null)gameObject.AddComponent(typeof(MeshFilter)); 
		//---- ACTIVACIÓN DEL COMPONENTE PARA RAYCASTING 
		gameObject.layer=9;
		AsignadorDeRaycasting ADR = gameObject.AddComponent(typeof(AsignadorDeRaycasting)) as AsignadorDeRaycasting; 
		ADR.CameraTarget = GameObject.Find ("----CAMARA_MODELO_TEJIDO_NEPHRON_HUMANO----").transform;
		//MATERIAL
		gameObject.renderer.material=new Material(Shader.Find("Transparent/Diffuse"));
		gameObject.renderer.material.SetColor("_Color",new Color(0.7f,0.7f,0.7f));
		
		//DEFINIR OBJETO EN CASO DE CREACION
		AD.ObjDat.transform = gameObject.transform;
		AD.ObjDat.renderer = gameObject.renderer;
		AD.ObjDat.meshFilter = transform.GetComponent(typeof(MeshFilter)) as MeshFilter;
		AD.ObjDat.collider = transform.collider;
		AD.ObjDat.material = gameObject.renderer.material;
		
		//OCULTAR MODELO
		GameObject CUBE_TMP = (GameObject) GameObject.CreatePrimitive(PrimitiveType.Plane);
		// The renderer is hidden, so the object stays invisible while its image loads.
		AD.ObjDat.renderer.enabled = false;
		MeshFilter MESHTMP = (MeshFilter) CUBE_TMP.GetComponent(typeof(MeshFilter));
		// The plane primitive only lends its mesh, and the same mesh goes to the MeshCollider, so
		// rays hit the shape that is drawn.
		AD.ObjDat.meshFilter.sharedMesh = MESHTMP.mesh;
		MeshCollider MESHCOLTMP = (MeshCollider) transform.gameObject.AddComponent(typeof(MeshCollider));
		MESHCOLTMP.sharedMesh = MESHTMP.mesh;
		AD.ObjDat.collider = MESHCOLTMP;
		
		TASK_ITEM Task_Mesh_TMP = MT.Add_ITEM(new TASK_ITEM(GUI_FLASH.Ⴀ(AD.ObjDat.IMG2D_ID,MT.Count,122,104),AD.ObjDat.IMG2D_ID));
		
		if (GUI_IMGCREATOR.Ⴃ(AD.ObjDat.IMG2D_ID,string.Empty,59,23)){
			ATLAS_Instruction Instru = ATLAS_Instruction.Texture;
			GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(Task_Mesh_TMP,AD.ObjDat.IMG2D_ID,new string[]{
				"file:///",
				AD.ObjDat.IMG2D_ID,
				".xml"
			},Instru);
		}else{
			yield break;
		}
		
		while(Task_Mesh_TMP.ready==false) yield return new WaitForEndOfFrame();
		//DESTRUIR MODELO MONTADOR
		Destroy(CUBE_TMP);
		// Destroy takes effect at the end of the frame, so the error check below still runs.
		Destroy(this.GetComponent(typeof(IMGStarter)));
		if (Task_Mesh_TMP.error==true){
			AD.ObjDat.Destroy(true);
		}

	}

	internal static COLOR_lib.HSLColor Convertir_HSL(Color val,int clave1,int clave2){
		while ((clave2^clave1)!=2){
		}
		return COLOR_lib.RGB2HSL(val);
	}
	internal static void Ⴍ(HISTOLOGYS_lib.ATLAS_Histology[] Capa,ObjDat[] objs,int index,int compare){
		// The scene check runs only when compare XOR index is 79, for example index 0 with compare
		// 79.
		if ((compare^index)==79){
			HISTOLOGYS_lib.CHECK_HISTOLOGYS_IN_ESCENE(Capa,objs);
			}
		}

	internal static COLOR_lib.HSLColor RGB2HSL(Color val){
		return COLOR_lib.RGB2HSL(val);
	}
	
}
