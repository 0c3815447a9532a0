using UnityEngine;
using System.Collections;

// El bisturi esferico: lo mismo que OrientarPlano hace con el plano de corte, con una esfera.
// Primer click (orientando_bisturi_step 1): el centro E1 sobre la estructura bajo el raton.
// Mientras se arrastra (step 2) GUI_CURSOR dibuja el circulo y deja su diametro en pantalla en TamanoEr.
// Segundo click: el radio Er sale de ese circulo y se corta.
public class OrientarBisturi : MonoBehaviour {
	public Vector3 E1SP = Vector3.zero;
	public float TamanoEr;
	public PosicionDelBisturi PosicionDelBisturi_Script;

	struct referencias
	{
		public BackCulling backculling;
		public GUI_CONTROLLER gui_c;
	}

	referencias Meshesreferencias;

	public void Awake () {
		PosicionDelBisturi_Script = (PosicionDelBisturi)GameObject.Find("_BisturiPos").GetComponent(typeof(PosicionDelBisturi));
		Meshesreferencias.backculling = (BackCulling)Camera.main.GetComponent(typeof(BackCulling));
		Meshesreferencias.gui_c = (GUI_CONTROLLER)GameObject.Find("GUI_CONTROLLER").GetComponent(typeof(GUI_CONTROLLER));
	}

	public void Desplazar (float delta)
	{
		PosicionDelBisturi_Script.solo_desplazar = true;
		PosicionDelBisturi_Script.movimiento = delta;
		PosicionDelBisturi_Script.actualizar_bisturi_en_los_objetos = true;
		PosicionDelBisturi_Script.enabled = true;
	}

	public void OnMouseDown ()
	{
		Cortar();
	}

	public void Cortar ()
	{
		if (ALL.GV.STAGEs.main.ACT.AA.MouseTool != ALL.AA_lib.mouseTool.sphere
			&& ALL.GV.STAGEs.main.ACT.AA.MouseTool != ALL.AA_lib.mouseTool.BISTURI) {
			return;
		}

		if (ALL.GV.STAGEs.main.ACT.AA.orientando_bisturi_step == 1) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			ALL.HITTING_lib.ATLAS_HitPoint hp = ALL.HITTING_lib.buscar_hitpoint(ray, "Bisturi", false);
			if (!hp.NULL_hit) {
				E1SP = Input.mousePosition;
				TamanoEr = 0;
				Rajar();
				PosicionDelBisturi_Script.E1 = hp.RaycastHit.point;
				PosicionDelBisturi_Script.Er = 0;
				ALL.GV.STAGEs.main.ACT.AA.orientando_bisturi_step = 2;
			}
		}
		else
		{
			PosicionDelBisturi_Script.Er = Radio_en_el_mundo();
			FinalizarEsferico();
		}
	}

	// Empieza un corte esferico: los objetos dejan de ocultarse por su cara trasera mientras tanto
	public void Rajar ()
	{
		ALL.GV.STAGEs.main.ACT.AA.orientando_bisturi = true;
		Meshesreferencias.backculling.Desactivar_los_cull();
	}

	// Aplica a los objetos el bisturi de E1 y Er
	public void FinalizarEsferico ()
	{
		ALL.GV.STAGEs.main.ACT.AA.orientando_bisturi = false;
		ALL.GV.STAGEs.main.ACT.AA.orientando_bisturi_step = 1;

		PosicionDelBisturi_Script.solo_desplazar = false;
		PosicionDelBisturi_Script.actualizar_bisturi_en_los_objetos = true;
		PosicionDelBisturi_Script.enabled = true;

		StartCoroutine(actualizar_tras_el_click());
	}

	public IEnumerator actualizar_tras_el_click() {
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();

		Meshesreferencias.backculling.listo_para_backculling = true;
		Meshesreferencias.gui_c.GUI_BAR_Script.CheckVisibilities();
	}

	// El radio del circulo dibujado (la mitad de TamanoEr, en pixeles) llevado a la distancia del centro
	float Radio_en_el_mundo ()
	{
		float z = Camera.main.WorldToScreenPoint(PosicionDelBisturi_Script.E1).z;
		Vector3 centro = Camera.main.ScreenToWorldPoint(new Vector3(E1SP.x, E1SP.y, z));
		Vector3 borde = Camera.main.ScreenToWorldPoint(new Vector3(E1SP.x + TamanoEr / 2f, E1SP.y, z));
		return Vector3.Distance(centro, borde);
	}
}
