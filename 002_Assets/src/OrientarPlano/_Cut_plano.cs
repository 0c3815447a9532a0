/*
 * Lets the user orient a cutting plane with two clicks and then slide it. With the plane tool, the
 * first click raycasts into the scene, anchors the plane at the clicked screen point and moves to
 * step 2. In step 2, Update rebuilds the plane's basis each frame from the anchor and the cursor
 * and hands it to PosicionDelPlano. The next click returns to step 1 and, through a coroutine,
 * finishes culling and GUI visibility. CheckManualMovement slides the placed plane by drag or
 * wheel. Awake must run first, since every path uses the references it caches.
 */
using UnityEngine;
using System.Collections;

public partial class OrientarPlano : MonoBehaviour {
	public GUISkin customSkin;
	public bool cortar_solo_seleccion = true;
	public Texture2D Line_Plano;
	public Vector3 origen;
	public Vector3 origenSP= Vector3.zero;
	public Vector3 finaliz= Vector3.zero;
	public Vector3 finalizSP= Vector3.zero;
	public Camera camara;
	public Transform plano_a_rotar;
	public LayerMask MyLayerMask;
	public Quaternion Rotacion_que_debe_tener;
	
	/// <summary>
	/// Components cached once in Awake, plus the sliding timer and flag shared by
	/// CheckManualMovement and Desplazar.
	/// </summary>
	struct referencias
	{
		public PosicionDelPlano Posicioner;
		public MouseOrbit mouseOrbit;
		public AccionActual AA;
		public ControlZoom CTRL_ZOOM;
		public GUI_CONTROLLER gui_c;
		public BackCulling backculling;
		
		public float tiempo_sostenido;
		public bool deslizando_plano;
	}
	
	referencias Meshesreferencias;
	// Use this for initialization
	public void Awake () {
		plano_a_rotar = GameObject.Find("Plano_a_rotar").transform;
		
		Meshesreferencias.Posicioner = (PosicionDelPlano)GameObject.Find("Plano_Visible").GetComponent(typeof(PosicionDelPlano));
		Meshesreferencias.AA = (AccionActual)Camera.main.GetComponent(typeof(AccionActual));
		Meshesreferencias.CTRL_ZOOM = (ControlZoom)Camera.main.GetComponent(typeof(ControlZoom));
		Meshesreferencias.backculling = (BackCulling)Camera.main.GetComponent(typeof(BackCulling));
		Meshesreferencias.mouseOrbit = (MouseOrbit)Camera.main.GetComponent(typeof(MouseOrbit));
		Meshesreferencias.gui_c = (GUI_CONTROLLER)GameObject.Find("GUI_CONTROLLER").GetComponent(typeof(GUI_CONTROLLER));
	}
	
	public void CheckManualMovement ()
	{
		// Slides only while ALT sliding is both active and listened for, or while mouse sliding is
		// active.
		if ((ALL.GV.STAGEs.main.ACT.AA.deslizando_plano_ALT && ALL.GV.STAGEs.main.ACT.AA.deslizando_plano_ESCUCHAR_ALT) || ALL.GV.STAGEs.main.ACT.AA.deslizando_plano_MOUSE) {
			float Output = ALL.GV.MOUSE.differenceY;
			if (Output != 0){		
				// The drag step scales with the orthographic size and is rounded to two decimals:
				// Output 1 with size 5 gives 3*1*5*0.002*100 = 3, so a step of 0.03.
				Desplazar(Mathf.Round((3) * Output * ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize* 0.002f*100)/100);
			} else if (ALL.GV.STAGEs.main.ACT.AA.MOUSEWHEEL != 0) {

				Meshesreferencias.tiempo_sostenido = 0;
				Meshesreferencias.deslizando_plano = true;
				// Each wheel unit moves the oscillation centre by 10.
				Meshesreferencias.Posicioner.centro_de_oscilacion += ALL.GV.STAGEs.main.ACT.AA.MOUSEWHEEL*10;
				Meshesreferencias.Posicioner.actualizar_plano_en_los_objetos = true;
				Meshesreferencias.Posicioner.enabled = true;
			} else if (Meshesreferencias.deslizando_plano) {
				Meshesreferencias.tiempo_sostenido += Time.deltaTime;
				if (Meshesreferencias.tiempo_sostenido > 0.2f) {
					
					Meshesreferencias.backculling.Forzar_RefreshBackculling();
					Meshesreferencias.tiempo_sostenido = 0;
					Meshesreferencias.deslizando_plano = false;
				}
			}
		}
	}
	
	public void Desplazar (float delta)
	{
		Meshesreferencias.tiempo_sostenido = 0;
		Meshesreferencias.deslizando_plano = true;
		// Requests a pure translation by delta, and re-enables PosicionDelPlano so it applies it.
		Meshesreferencias.Posicioner.solo_desplazar = true;
		Meshesreferencias.Posicioner.movimiento = delta;
		Meshesreferencias.Posicioner.actualizar_plano_en_los_objetos = true;
		Meshesreferencias.Posicioner.enabled = true;
	}
	
	public void Update () {	
		if (ALL.GV.STAGEs.main.ACT.AA.orientando_plano_step==2)
		{		
			Meshesreferencias.Posicioner.enabled = true;
			
			finalizSP = new Vector3 (Screen.width - Input.mousePosition.x,Screen.height - Input.mousePosition.y,0)+ (new Vector3 (origenSP.x, origenSP.y, 0) - new Vector3 ((Screen.width/2),(Screen.height/2),0));
			
			Vector3 CoordVector0;
			Vector3 CoordVector2;
			Vector3 CoordVector1;
			
			if (origenSP.x - Input.mousePosition.x == 0) {
				finalizSP = finalizSP + new Vector3 (1, 0, 0);
			}
			
			// Anchor: the world point under the first click, at the camera's working distance.
			CoordVector0 = Camera.main.ScreenToWorldPoint (new Vector3 (origenSP.x, origenSP.y, ALL.GV.STAGEs.main.CAMARA.distance));
			
			// In-plane axis from the cursor's world point to the anchor; if the cursor sits on the
			// anchor this is zero, and so are Vright and Vup.
			CoordVector1 = CoordVector0 - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, ALL.GV.STAGEs.main.CAMARA.distance));
			
			// Depth axis along the view ray through the anchor, so the plane contains the line of
			// sight.
			CoordVector2 = Camera.main.ScreenToWorldPoint (new Vector3 (origenSP.x, origenSP.y, ALL.GV.STAGEs.main.CAMARA.distance + 10)) - Camera.main.ScreenToWorldPoint (new Vector3 (origenSP.x, origenSP.y, ALL.GV.STAGEs.main.CAMARA.distance));
			CoordVector1	= CoordVector1.normalized;
			
			CoordVector2 = CoordVector2.normalized;
			
			// The plane normal is the negated cross product of the two axes.
			Vector3	CoordVector3 = - 1 * Vector3.Cross (CoordVector1, CoordVector2).normalized;
					
			Meshesreferencias.Posicioner.Origin = CoordVector0;
			Meshesreferencias.Posicioner.Vright = CoordVector1.normalized;
			Meshesreferencias.Posicioner.Vforward =  CoordVector2.normalized;
			Meshesreferencias.Posicioner.Vup = CoordVector3.normalized;
		}
	}
	
	public void OnMouseDown ()
	{
		Cortar();
	}
	
	public void Cortar ()
	{
		if (ALL.GV.STAGEs.main.ACT.AA.MouseTool != ALL.AA_lib.mouseTool.cortar_plano) {
			return;
		}
		
		if (!GUI_SHORTCUTS.MouseSobreGUI()) {
			// Enables this component so Update runs during step 2.
			enabled= true;
			if (ALL.GV.STAGEs.main.ACT.AA.orientando_plano_step == 1) {
				
				origenSP = Input.mousePosition;
				Ray ray = Camera.main.ScreenPointToRay (origenSP);
				RaycastHit hit;
				// Casts from the camera position along the click's ray, up to 10000 units, against
				// MyLayerMask only; a miss leaves the step at 1.
				if (Physics.Raycast (Camera.main.transform.position, ray.direction, out hit, 10000f, MyLayerMask)) {
					plano_a_rotar.renderer.enabled = false;
					Meshesreferencias.Posicioner.enabled = true;

					origen = hit.point;					
					ALL.GV.STAGEs.main.ACT.AA.orientando_plano_step = 2;
					
					// Resets oscillation and movement so the new plane starts at the anchor with
					// no leftover slide.
					Meshesreferencias.Posicioner.centro_de_oscilacion = 0;
					Meshesreferencias.Posicioner.cm_de_oscilacion = 0;
					
					Meshesreferencias.Posicioner.Sensibilidad = 8;
					
					Meshesreferencias.Posicioner.movimiento = 0;
					plano_a_rotar.renderer.enabled=true;

					plano_a_rotar.position = Camera.main.ScreenToWorldPoint( new Vector3 (origenSP.x, origenSP.y, ALL.GV.STAGEs.main.CAMARA.distance));
					// The preview faces along the camera's right axis, with the camera's up as its
					// up.
					plano_a_rotar.rotation = Quaternion.LookRotation(Camera.main.transform.right, Camera.main.transform.up);
				}
			}
			else
			{
				// Any click outside step 1 fixes the plane and returns to step 1 for the next cut.
				Meshesreferencias.backculling.Desactivar_los_cull();
				
				ALL.GV.STAGEs.main.ACT.AA.orientando_plano_step = 1;
				
				Asignador_de_ShadowCulling.cambiar_herramienta (0);
				Meshesreferencias.Posicioner.actualizar_plano_en_los_objetos = true;
				
				StartCoroutine(actualizar_tras_el_click());
				plano_a_rotar.renderer.enabled= false;
			}
		}
	}
	
	/// <summary>
	/// Waits for one frame end before enabling PosicionDelPlano, then for another before allowing
	/// backculling and refreshing GUI visibility.
	/// </summary>
	public IEnumerator actualizar_tras_el_click() {
		yield return new WaitForEndOfFrame ();

		Meshesreferencias.Posicioner.enabled= true;
		yield return new WaitForEndOfFrame ();

		Meshesreferencias.backculling.listo_para_backculling = true;
		Meshesreferencias.gui_c.GUI_BAR_Script.CheckVisibilities();
	}
}
