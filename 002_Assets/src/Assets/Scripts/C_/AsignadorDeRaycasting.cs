/*
 * Handles mouse input on this object's collider. Awake caches components from the main camera and
 * from scene objects found by name. OnMouseOver and OnMouseUp read the shared action state in
 * ALL.GV and the length of the press to decide whether to trace a hit. A release under 0.3 seconds
 * during the properties step traces a simple hit. A longer release while not orbiting traces a
 * short hit.
 */
using UnityEngine;
using ALL;

public class AsignadorDeRaycasting : MonoBehaviour {
	public Transform CameraTarget;
	
	//	doublecliking:
	public float doubleClickStart = (float) 0.0;
	public float this_click = (float) 0.0;
	public float last_click = (float) 0.0;
	public float diference = (float) 0.0;
	public bool se_ha_hecho_otro_doubleclick = false;
	public bool permitir_doubleclick;
	//
	public bool permitir_MouseUp = true;
	public ALL.HITTING_lib.ATLAS_HitPoint punto_mas_cercano;  
	
	
	public float comienzo_mousedown;

	public float tiempo_mousedown;
	public float tiempo_mouseup;
	public float tiempo_esperado;

	public bool recien_cortado_o_rajado;
	public bool doubleClicking;



	private PACKITEM reservado;



	public void Awake () {

		// Camera.main must carry MouseOrbit, ViewMODE_Script, AccionActual and STATER_Script.
		// Active objects named PLANO, BISTURI, INFORMACION and _CURS_ must also exist, otherwise
		// the Find result is null and GetComponent throws.
		reservado.Camara = (MouseOrbit)Camera.main.GetComponent(typeof(MouseOrbit));
		
		reservado.ViewMode = (ViewMODE_Script)Camera.main.GetComponent(typeof(ViewMODE_Script));
		reservado.AccionActual = (AccionActual)Camera.main.GetComponent(typeof(AccionActual));
		
		reservado.Rover = (STATER_Script)Camera.main.GetComponent(typeof(STATER_Script));
		reservado.Plano = (OrientarPlano)GameObject.Find("PLANO").GetComponent(typeof(OrientarPlano));
		reservado.Bisturi = (OrientarBisturi)GameObject.Find("BISTURI").GetComponent(typeof(OrientarBisturi));
		reservado.Etiquetas = (LABELS_Script)GameObject.Find("INFORMACION").GetComponent(typeof(LABELS_Script));
		
		reservado.Controlador = (GUI_CONTROLLER)GameObject.Find("_CURS_").GetComponent(typeof(GUI_CONTROLLER));

		
		punto_mas_cercano = new ALL.HITTING_lib.ATLAS_HitPoint();
		// NULL_hit set to true means no hit is stored yet, and OnMouseUp skips tracing while it
		// stays set.
		punto_mas_cercano.NULL_hit = true;
		
		return;
	}//end function Awake


	private struct PACKITEM{
		public AccionActual AccionActual;
		public MouseOrbit Camara;
		public STATER_Script Rover;
		public ViewMODE_Script ViewMode;

	   	public OrientarPlano Plano;
		public OrientarBisturi Bisturi;
		public LABELS_Script Etiquetas;

		public GUI_CONTROLLER Controlador;
	}//end struct PACKITEM



	public void OnMouseOver () {

		// Button 1 is the right mouse button. OnMouseOver runs each frame the pointer is over the
		// collider, so a short hit is traced every frame the button is held.
		if(Input.GetMouseButton(1)){
		   	TrazarHitCorto();

		}
		return;
	}//end function OnMouseOver







	public void OnMouseUp () {
		
		// All six conditions must hold: no plane or cutter is being oriented, a previous hit
		// exists, no cut just happened, ControlDerechoPresionado is false, and permitir_MouseUp is
		// true.
		if(!ALL.GV.STAGEs.main.ACT.AA.orientando_plano
		   && !ALL.GV.STAGEs.main.ACT.AA.orientando_bisturi
		   && !punto_mas_cercano.NULL_hit
		   && !recien_cortado_o_rajado
		   && !GUI_SHORTCUTS.ControlDerechoPresionado()
		   && permitir_MouseUp) {

		   	tiempo_mouseup = Time.time;
		   	// Example: a press at 2.0 s and a release at 2.2 s gives 0.2, a quick click; a release
		   	// at 2.5 s gives 0.5, a hold.
		   	diference = tiempo_mouseup - tiempo_mousedown;

		   	if(diference < (float)0.300f) {

			   	if(!doubleClicking && reservado.Controlador.GetCurrentStep() == ALL.GUI_lib.GUIStep.propiedades) {

				   	TrazarSimpleHit();
			   	}

		   	}


		   	// A difference of exactly 0.300 matches neither branch, so nothing is traced.
		   	if(diference > (float)0.300f
		   	   && !ALL.GV.STAGEs.main.ACT.AA.orbitando
		   	   && !doubleClicking) {

			   	TrazarHitCorto();
		   	}
		}

		// These resets run after every mouse-up, traced or not, so recien_cortado_o_rajado is
		// always false for the next release.
		ALL.GV.STAGEs.main.ACT.AA.MouseDown = false;
		tiempo_esperado = 151f;
		recien_cortado_o_rajado = false;
		return;
	}//end function OnMouseUp


	public void Activar_Orbitacion () {
		return;
	}//end function Activar orbitation



		
	public void TrazarSimpleHit () {
		return;
	}//end function TrazarHitSimple
	
	public void TrazarHitCorto () {
		return;
	}//end function TrazarHitCorto
}//end class
