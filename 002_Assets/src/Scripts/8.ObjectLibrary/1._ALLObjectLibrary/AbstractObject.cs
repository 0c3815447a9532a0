using UnityEngine;
using ALL;

public class AbstractObject{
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
}	
