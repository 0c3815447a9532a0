/*
 * Holds one object's settings for a cutting plane, a spherical cutter, an overlay color and
 * selection. Cargar_ObjectStarter copies these onto a newly added ObjectStarter, then hands that
 * starter a MultiTASK to load its basic functions. Two static entry points call
 * TOOLS_lib.Deseleccionar_Todo.
 */
using UnityEngine;
using ALL;

public class AsignadorDeInformacion : MonoBehaviour {
	public ESTRUCTURES_lib.ATLAS_Estructure informacion;

	public string RegidorDelBisturi_NAME;
	public bool BisturiActivo;
	public Vector3 E1;
	public float Er;
	public float EsfericoOFFSET;
	public string RegidorDelPlano_NAME;
	public bool PlanoActivo;
	public Vector4 FormulaDelPlano_SinOFFSET;
	public float PlanoOFFSET;
	public bool Positividad;
	public Color OverlayColor;
	public bool Selected;
	public bool InvertirSimetria;
	public bool CastShadows;
	public AbstractObject AbstractObject;
	public ObjDat ObjDat;
	public bool Activar;

	public void Cargar_ObjectStarter(TASK_lib.MultiTASK MT){
		gameObject.AddComponent<ObjectStarter>();
		// AddComponent already returns the new component. GetComponent returns the first
		// ObjectStarter on the object, so this is the new one only if none was attached before.
		var OS = this.transform.GetComponent<ObjectStarter>();

		OS.mesh_ID = informacion.mesh_ID;

		// The starter gets a fresh structure built from this object's ID. Only mesh_ID and
		// histology are copied into it, so other fields keep their constructor values.
		OS.informacion = new ESTRUCTURES_lib.ATLAS_Estructure(this.informacion.ID());
		OS.informacion.mesh_ID = informacion.mesh_ID;
		OS.OverlayColor = OverlayColor;
		OS.Selected = Selected;
		OS.informacion.histology = informacion.histology;
		
		OS.Plano = RegidorDelPlano_NAME;
		OS.FormulaDelPlano_SinOFFSET = FormulaDelPlano_SinOFFSET;
		OS.PlanoOFFSET = PlanoOFFSET;
		
		OS.Positividad = Positividad;
		OS.PlanoActivo = PlanoActivo;
		OS.Bisturi = RegidorDelBisturi_NAME;
		
		OS.E1 = E1;
		OS.Er = Er;
		OS.BisturiOFFSET = EsfericoOFFSET;
		OS.BisturiActivo = BisturiActivo;
		
		// Runs last so the starter already holds every field copied above.
		OS.Cargar_Funciones_Basicas(MT);

	}


	
	public void Update () {

	}

	/// <summary>
	/// Both keys are ignored.
	/// </summary>
	internal static void Ⴃ(int key1, int key2) {
		TOOLS_lib.Deseleccionar_Todo();
	}

	// Doble click en el vacio: deselecciona todo
	public static void DoubleClick_Empty() {
		TOOLS_lib.Deseleccionar_Todo();
	}
}
