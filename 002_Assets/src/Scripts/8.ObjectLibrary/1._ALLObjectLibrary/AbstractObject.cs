/*
 * Holds, for one scene object, references to its transform, renderer, mesh, collider, material,
 * data keeper and per-object assigner components. Static helpers pass a MultiTASK on to
 * TASK_lib.Anadir_MultiTASK and read a user string from Credentials.
 */
using UnityEngine;
using ALL;

public partial class AbstractObject{
	public ObjDat ObjDat;
	public string name="";
	
	public Transform transform;
	public Renderer renderer;
	public MeshFilter meshFilter;
	public Mesh mesh;
	public int vertices_Length,triangles_Length;
	public MeshCollider collider;		
	public Material material;         
	public ATLAS_ObjDataKeeper ATLAS_ObjDataKeeper;	
	
	public AsignadorDeInformacion AsignadorDeInformacion_Script;	
	public Component AsignadorDeNiebla;
	public AsignadorDeHistologia AsignadorDeHistologia_Script;
	public Asignador_VertexSphericalBounds Asignador_VertexSphericalBounds;
	public Asignador_de_BackCulling AsignadorDeBackCulling_Script;
	public Asignador_de_ShadowCulling AsignadorDeShadowCulling_Script;
	public AsignadorDePlano AsignadorDePlano_Script;
	public AsignadorDeBisturi AsignadorDeEsferico_Script;
	public Asignador_de_Atenuacion AsignadorDeAtenuacion_Script;
	public AsignadorDeViewMODE AsignadorDeViewMODE_Script;

	/// <summary>
	/// Ignores both keys and returns whatever TASK_lib.Anadir_MultiTASK returns, the same as
	/// StartTask.
	/// </summary>
	internal static TASK_lib.MultiTASK ႥႤ(TASK_lib.MultiTASK task, int key1, int key2){
		return TASK_lib.Anadir_MultiTASK(task);
	}

	internal static string ႥႨ(Credentials credentials, int key1, int key2){
		// The keys choose a field only through their XOR. For example, key1=5 and key2=18 give 23,
		// which returns GetUser. Any other result, 24 included, returns GetId.
		switch (key2 ^ key1){
		case 23:
			return credentials.GetUser();
		case 24:
		default:
			return credentials.GetId();
		}
	}

	internal static TASK_lib.MultiTASK StartTask(TASK_lib.MultiTASK task){
		return TASK_lib.Anadir_MultiTASK(task);
	}

	/// <summary>
	/// Takes no keys, so it always returns GetId.
	/// </summary>
	internal static string GetUserID(Credentials credentials){
		return credentials.GetId();
	}

	internal struct ႥႷ{
		internal MouseOrbit Ⴀ;
		internal AccionActual Ⴄ;
	}
}	
