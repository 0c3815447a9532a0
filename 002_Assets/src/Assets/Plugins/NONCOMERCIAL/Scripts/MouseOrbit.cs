/*
 * Orbits a camera around a target transform and pans, rotates and zooms it using flags and
 * positions held in the shared ALL.GV stage state. LateUpdate passes the orbit and pan flags to
 * Rotar_Camera. Rotar_Camera eases the target toward CameraTargetRealPos and turns mouse drags
 * into goal angles in RealXY. RefreshCamLocation then eases the applied angles toward those goals
 * and places the camera at the stage distance from the target. Coroutines animate angles, target
 * position and orthographic size with SmoothStep. Update periodically switches a shader flag
 * depending on whether marked vertices project inside a screen rect.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Xml.Serialization;


[AddComponentMenu("Camera-Control/Mouse Orbit")]
public partial class MouseOrbit : MonoBehaviour {
	
	#region Definición de variables
	
	public Transform CameraTarget;
	public Vector2 DesfaseCentroCamara = Vector2.zero;

	public float xSpeed = 550.00f;
	public float ySpeed = 550.00f;
	public float yMinLimit = -180f;
    public float yMaxLimit = 180f;
	
	/// <summary>
	/// Goal yaw (x) and pitch (y) in degrees; mouse drags and RotateCamera write here, and
	/// RefreshCamLocation eases x and y toward it.
	/// </summary>
	public Vector2 RealXY;
	
	public float x;
	public float y;
	/// <summary>
	/// Roll in degrees, applied around the camera's forward axis after position and rotation are
	/// set.
	/// </summary>
	public float ZRotation;
	
	public bool moviendo_cameratarget;
	
	public string hit_mas_cercano_Ford_Back;
	public float frustrum_expanderPercent;
	public bool Desactivar_BISTURIS;
	public bool desplazar;
	
	#region Lightweigh
	
	public Shader SUPERSHADER;
	public Shader BACKFACE_SHADER;
	public Shader FragTrans_SHADER;
	
	#endregion
	
	public LABELS_Script LABELS_Script;
	
	public Camera MainCamera;
	
	/// <summary>
	/// Pan speed factor: it grows by deltaTime/10 each panning frame, is clamped to 0.001–0.2, and
	/// is reset to 0 when panning stops.
	/// </summary>
	public float velocidad_mov_CameraTarget = 0.1f;
	public bool desplazar_CameraTarget_MANUALMENTE;
	public Vector3 directionVector = Vector3.zero;
	
	public float n2;
	
	/// <summary>
	/// When set, RotateCamera unwraps the start yaw by whole turns so the animation takes the short
	/// way.
	/// </summary>
	public bool LimitX360 = true;
	
	private AccionActual accionActual;
	private ViewMODE_Script viewModeScript;
	private ControlZoom controlZoom;
	private GUI_CONTROLLER guiController;
	private float distanciaAlObjetivo;
	private Vector3 velocidadPivote = Vector3.zero;
	
	#endregion
	
	#region Awake
	public void Awake()
	{
		// Fixes the orbit radius used by RefreshCamLocation before any frame runs.
		ALL.GV.STAGEs.main.CAMARA.distance = 50f;
		
		this.LABELS_Script = (LABELS_Script.GetObject()).GetComponent<LABELS_Script>();
		
		this.accionActual = (AccionActual)gameObject.GetComponent(typeof(AccionActual));
		this.viewModeScript = (ViewMODE_Script)gameObject.GetComponent(typeof(ViewMODE_Script));
		
		this.controlZoom = (ControlZoom)gameObject.GetComponent(typeof(ControlZoom));
		
		this.MainCamera = Camera.main;
		
		// GameObject.Find returns null when no object has this name, so the GetComponent call
		// would then throw.
		this.guiController = (GUI_CONTROLLER)GameObject.Find("GUI_controllers").GetComponent(typeof(GUI_CONTROLLER));
	}
	#endregion
	

	
	#region Función para colocar el CameraTarget en su posición FINAL VIRTUAL, independientemente de la animación de la cámara
	public void Colocar_CameraTarget()
{
}
#endregion
	

	
	#region Función de cálculo del producto escolar de vectores void MultiplicacionySumaDeComponentes (vector3 V1, vector3 V2)
	/// <summary>
	/// Dot product of V1 and V2; for example, (1,2,3)·(4,5,6) = 32.
	/// </summary>
	public float MultiplicacionySumaDeComponentes(Vector3 V1, Vector3 V2)
	{
		
		float P;
		P = V1.x * V2.x + V1.y * V2.y + V1.z * V2.z;
		return P;
		
	}
	#endregion
	
	#region función de cálculo del módulo de un vector
	/// <summary>
	/// Euclidean length; for example, (3,4,0) gives 5.
	/// </summary>
	public float ModuloDelVector(Vector3 V) 
	{
		float Modulo;
		Modulo = Mathf.Sqrt ((V.x * V.x) + (V.y * V.y) + (V.z * V.z));
		return Modulo;
	}
	#endregion

	#region Función UPDATE
	void Update () {
		
		// Mirrors the current orthographic size into the attenuation calibre every frame.
		ALL.GV.STAGEs.main.ATENUACION.Calibre = ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize;
			
		// The visibility test runs only on frames whose count leaves remainder 1, so it costs once
		// every ScoperControler frames.
		if((Time.frameCount % ALL.GV.LAUNCH.ScoperControler) == 1)
		{
			if(this.CheckIfMorfovertexAreInFrustrum(this.MainCamera.rect, ALL.GV.STAGEs.main.GO.LAST.objDat as ALL.ObjDat))
			{
				//VERTEX MORFOLOGICOS DENTRO DEL FRUSTRUM
				ALL.GV.STAGEs.main.Material.sharedMaterial.SetFloat("_Activar_Scoper", 1f);
			}
			else
			{
				//OCULTAR SCOPER. GUI
				ALL.GV.STAGEs.main.Material.sharedMaterial.SetFloat("_Activar_Scoper", 0f);
			}
		}
	}
#endregion

#region Función para mover el CameraTarget
	
	public void desplazar_CameraTarget(Vector3 dir, float difference)
	{
		ALL.GV.STAGEs.main.ACT.AA.desplazar_CameraTarget_MANUALMENTE = true;
		// The pan step scales with zoom: with OrthoSize 300 and difference 2, the goal moves 2
		// units against dir.
		ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos = ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos - dir * difference * (((ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize))/300f);
	}
		
#endregion
		

	#region Función LateUpdate
	void LateUpdate ()  
		
	{
		Rotar_Camera(	ALL.GV.STAGEs.main.ACT.AA.orbitando, 
			   			ALL.GV.STAGEs.main.ACT.AA.moviendo_CameraTarget
			   );
	}
#endregion
		
		
	#region RotarCamera
		public void Rotar_Camera(bool RotarCamera, bool DesplazarCamTarget)

	{	
		if(DesplazarCamTarget)
		{
			this.distanciaAlObjetivo = Vector3.Distance(ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos, CameraTarget.transform.position);
			// Lerp with t = deltaTime keeps mostly the fresh offset to the goal, with a small
			// weight on last frame's value, which smooths the direction.
			directionVector = Vector3.Lerp(ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos - CameraTarget.transform.position, directionVector, Time.deltaTime);
			this.velocidadPivote = Vector3.Lerp(directionVector, this.velocidadPivote, Time.deltaTime);
			
			// Goals 10000 units or more away are abandoned by snapping the goal onto the current
			// target.
			if(this.distanciaAlObjetivo < 10000f)
			{
				if(this.distanciaAlObjetivo >= 0.001f
					&& (ALL.GV.STAGEs.main.ACT.AA.zooming || !ALL.GV.STAGEs.main.ACT.LAST.zooming))
				{
					moviendo_cameratarget = true;
					ALL.GV.STAGEs.main.ACT.AA.moviendo_CameraTarget = true;
					velocidad_mov_CameraTarget += (Time.deltaTime/10f);
					velocidad_mov_CameraTarget = Mathf.Clamp(velocidad_mov_CameraTarget, 0.001f,0.2f);
					// At speed 0.1 and a 10-unit offset the target advances about 1 unit this
					// frame.
					CameraTarget.transform.position = CameraTarget.transform.position + this.velocidadPivote * velocidad_mov_CameraTarget;
					ALL.GV.STAGEs.main.CAMARA.CameraTargetCurrentPos = CameraTarget.transform.position;
				}
			}
			else
			{
				ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos = CameraTarget.transform.position;
			}
			
			if(ALL.GV.STAGEs.main.ACT.LAST.zooming && !ALL.GV.STAGEs.main.ACT.AA.zooming)
				ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos = CameraTarget.transform.position;
			
			RefreshCamLocation();
			
			// Panning stops once the remaining gap, measured before this frame's step, is under 1%
			// of the ortho size, the mouse is released, no timeline animation is playing, and none
			// of the three drag tools is active.
			if(this.distanciaAlObjetivo < ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize * 0.01f
				&& !ALL.GV.MOUSE.LAST_Pressed
				&& !ALL.GV.STAGEs.main.ACT.AA.moviendo_timeline_playing
				&& ALL.GV.STAGEs.main.ACT.AA.MouseTool != ALL.AA_lib.mouseTool.ruedita
				&& ALL.GV.STAGEs.main.ACT.AA.MouseTool != ALL.AA_lib.mouseTool.mano
				&& ALL.GV.STAGEs.main.ACT.AA.MouseTool != ALL.AA_lib.mouseTool.desplazar)
			{
				Desactivar_Desplazamiento();
			}
		}
		
		if(!RotarCamera)
			return;
			
		if(ALL.GV.STAGEs.main.ACT.AA.orbitando
			&& !ALL.GV.STAGEs.main.ACT.AA.moviendo_timeline_playing
			&& !ALL.GV.STAGEs.main.ACT.AA.deslizando_plano_MOUSE
			&& !ALL.GV.STAGEs.main.ACT.AA.deslizando_bisturi_MOUSE
			&& ALL.GV.MOUSE.TimePressed > 0f)
		{	
			// Screen.height/4 is integer division, so a 1080-pixel screen gives 270 when the DPI
			// is unknown.
			float DPI = (Screen.dpi == 0f) ? Screen.height/4 : Screen.dpi;
			
			Vector2 mouseMultiplier = Vector2.zero;
			mouseMultiplier.x = (ALL.GV.MOUSE.differenceX*1f) / DPI;
			mouseMultiplier.y = (ALL.GV.MOUSE.differenceY*1f) / DPI;
			
			// Drag distance in inches times speed and sensitivity, clamped to ±10 and then
			// truncated to int: a 27-pixel drag at 270 DPI gives 55, so RealXY.x drops by 10
			// degrees. Steps under 1 degree are lost.
			RealXY.x = RealXY.x - ((int)Mathf.Clamp((mouseMultiplier.x ) * xSpeed * ALL.GV.STAGEs.main.CAMARA.Sensibilidad, -10f, 10f));
			RealXY.y = RealXY.y - ((int)Mathf.Clamp((mouseMultiplier.y ) * ySpeed * ALL.GV.STAGEs.main.CAMARA.Sensibilidad * (-1f), -10f, 10f));		
		}
		
		RefreshCamLocation();
		
		// Orbiting ends only after the eased angles come within 0.1 degrees of the goal and no
		// input, pan or timeline is active.
		if(Mathf.Abs(RealXY.x - x) < 0.1f
			&& Mathf.Abs(RealXY.y - y) < 0.1f
			&& !ALL.GV.MOUSE.LAST_Pressed
			&& !DesplazarCamTarget
			&& !ALL.GV.STAGEs.main.ACT.AA.moviendo_timeline_playing)
		{
			Desactivar_Orbitacion();
		}
	}
#endregion

#region Función para actualizar la posición de la cámara
	public void RefreshCamLocation()
	{

		Quaternion camTransfRot;
		Vector3 camTransfPos;

		// The goal pitch is passed through ClampAngle with the configured limits and truncated to
		// whole degrees.
		this.RealXY.y = (int)ALL.MATHF_lib.ClampAngle(this.RealXY.y,this.yMinLimit, this.yMaxLimit);
		
		// Each frame closes deltaTime*4 of the remaining gap: at 50 fps, with a goal of 90 and x
		// at 0, x becomes 7.2.
		this.x = this.x + ( this.RealXY.x - this.x ) * Time.deltaTime * 4f;
		this.y = this.y + ( this.RealXY.y - this.y ) * Time.deltaTime * 4f;
		
		camTransfRot=Quaternion.Euler(y, x, 0);
		
		// With both angles at 0 and distance 50, the camera sits 50 units behind the target on −z
		// and looks along +z.
		camTransfPos = camTransfRot * new Vector3(0.0f, 0.0f, -ALL.GV.STAGEs.main.CAMARA.distance) + CameraTarget.position;
		ALL.GV.STAGEs.main.CAMARA.WorldSpaceCameraPos = camTransfPos;
		transform.rotation = camTransfRot;
  		transform.position = camTransfPos;
		
		transform.RotateAround(camTransfPos,transform.forward, ZRotation);
		
	}
#endregion



#region Función para mover el centro de la cámara a un punto concreto	
	public void mover_centro_de_camara(Vector3 nuevo_punto)
	{
		ALL.GV.STAGEs.main.ACT.AA.moviendo_CameraTarget = true;

		// Only the goal is set; the pan branch of Rotar_Camera then eases CameraTarget toward it
		// over later frames.
		ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos = nuevo_punto;

	}
		
#endregion

#region Función para buscar hitpoint encima del dedo
public ALL.HITTING_lib.ATLAS_HitPoint buscar_HitPointOverFinger(string Layer_Mask_name, bool SearchSecondPoint = false)
{
	return ALL.HITTING_lib.buscar_HitPointOverFinger(ALL.GV.MOUSE.X,ALL.GV.MOUSE.Y ,Layer_Mask_name, SearchSecondPoint);
}
#endregion

#region Función para buscar hitpoint
public ALL.HITTING_lib.ATLAS_HitPoint buscar_hitpoint(Ray rayo, string Layer_Mask_name, bool SearchSecondPoint = false)
{
	
		return ALL.HITTING_lib.buscar_hitpoint(rayo, Layer_Mask_name, SearchSecondPoint);
	
}
#endregion
	
	public IEnumerator RotateCamera(Vector2 CameraRotXY, float duration)
	{
		float counter = 0f;
		float percent = 0;
		
		// These flags are set again inside the loop because Rotar_Camera clears orbitando when the
		// angles settle.
		ALL.GV.STAGEs.main.ACT.AA.orbitando = true;
		ALL.GV.STAGEs.main.ACT.AA.moviendo_timeline_playing = true;
		
		float anchor_start_x = this.RealXY.x;
		float anchor_start_y = this.RealXY.y;
		
		if(this.LimitX360){
			// Start 720 with goal 0 shifts twice to 0; start 350 with goal −5 differs by exactly
			// 355 and is left alone.
			while(Mathf.Abs(anchor_start_x - CameraRotXY.x) > 355){
    			if(anchor_start_x > CameraRotXY.x)
					anchor_start_x = anchor_start_x - 360;
				else
					anchor_start_x = anchor_start_x + 360;
			}
		}
		
		// A duration of 0 or less skips the loop, so nothing moves and orbiting is just switched
		// off.
		while(counter < duration) {
			
			ALL.GV.STAGEs.main.ACT.AA.orbitando = true;
			ALL.GV.STAGEs.main.ACT.AA.moviendo_timeline_playing = true;
					
			counter += Time.deltaTime;			
			percent = counter/duration;
				
				percent = Mathf.Clamp01(percent);
				if(Mathf.Abs(this.RealXY.x - CameraRotXY.x) > 0){
					this.RealXY.x = this.Easing(percent, anchor_start_x ,CameraRotXY.x);
					// Copying the goal into x and y bypasses the easing in RefreshCamLocation, so
					// the animation curve alone sets the motion.
					this.x = this.RealXY.x;}
				
				if(Mathf.Abs(this.RealXY.y - CameraRotXY.y) > 0){
					this.RealXY.y = this.Easing(percent, anchor_start_y ,CameraRotXY.y);
					this.y = this.RealXY.y;}
			
			this.LABELS_Script.Hide_GUITextLabels();
			yield return new WaitForEndOfFrame();
			if(percent == 1) break;
		
		}
			
			Desactivar_Orbitacion();
			ALL.GV.STAGEs.main.ACT.AA.moviendo_timeline_playing = false;
	}

	public IEnumerator MoveCameraTarget(Vector3 TargetPos, float duration)
	{
		float counter = 0f;
		float percent = 0;
		
		Vector3 anchor_CameraTargetCurrentPos =	ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos;

		while(counter < duration){
			
			
			counter += Time.deltaTime;			
			percent = counter/duration;
				
			percent = Mathf.Clamp01(percent);
			// Goal and transform are written together, so the pan branch sees no gap and does not
			// fight this animation.
			ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos.x = this.Easing(percent, anchor_CameraTargetCurrentPos.x ,TargetPos.x);
			ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos.y = this.Easing(percent, anchor_CameraTargetCurrentPos.y ,TargetPos.y);
			ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos.z = this.Easing(percent, anchor_CameraTargetCurrentPos.z ,TargetPos.z);
			
			CameraTarget.transform.position = ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos;
			
			yield return new WaitForEndOfFrame();
		
		}
	}
		
	public IEnumerator ZoomCamera(float Zoom, float duration)
	{
		float counter = 0f;
		float percent = 0;
		float actual_cur_orthoSize = ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize;
		
		// While this flag is true, the pan branch in Rotar_Camera keeps running; the frame it
		// turns false resets the pan goal.
		ALL.GV.STAGEs.main.ACT.AA.zooming = true;
		
		while(counter < duration){
			
			counter += Time.deltaTime;			
			percent = counter/duration;
				
			percent = Mathf.Clamp01(percent);
			ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize = this.Easing(percent, actual_cur_orthoSize, Zoom);
			
			Camera.main.orthographicSize = ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize;
			yield return new WaitForEndOfFrame();
		
		}
		
		
			ALL.GV.STAGEs.main.ACT.AA.zooming = false;
	}
		
		public float Easing (float t, float b, float c) { 
			
				// SmoothStep eases in and out: t = 0.5 gives the midpoint, and t = 0 and t = 1
				// give b and c exactly.
				return Mathf.SmoothStep(b, c, t);
				
		}

	
public bool CheckIfMorfovertexAreInFrustrum(Rect ScreenFrustrum, ALL.ObjDat OD){
		
	bool objectIsVisible = false;
	
	// First the coarse bound vertices: if none of them projects inside the rect, the method
	// returns false without testing the finer set. Empty arrays also give false.
	Vector3[] Vertex_Sferical_Bounds = OD.AdVSB.Vertex_Sferical_Bounds;
		
	for( int v1=0; v1<Vertex_Sferical_Bounds.Length; v1++)
	{
		Vector3 VEC = Vertex_Sferical_Bounds[v1];
		
		if(ScreenFrustrum.Contains(Camera.main.WorldToScreenPoint(VEC)))
			objectIsVisible = true;
	}
	
	if(objectIsVisible == false)
		return false;
	else
	{
		Vector3[] Vertex_Morphological_Bounds = OD.AdVSB.Vertex_Morphological_Bounds;
		
		for( int v1=0; v1<Vertex_Morphological_Bounds.Length; v1++)
		{
			Vector3 VEC = Vertex_Morphological_Bounds[v1];
			
			if(ScreenFrustrum.Contains(Camera.main.WorldToScreenPoint(VEC))) 
			{
				return true;
			}
		}
		
		return false;

	}
}

	public void Desactivar_Orbitacion()
	{
		ALL.GV.STAGEs.main.ACT.AA.orbitando = false;
	}
	
	public void Desactivar_Zooming()
	{
		ALL.GV.STAGEs.main.ACT.AA.zooming = false;
	}
	
	public void Desactivar_Desplazamiento()
	{
		velocidad_mov_CameraTarget = 0f;
		this.velocidadPivote = Vector3.zero;
		directionVector = Vector3.zero;
		ALL.GV.STAGEs.main.ACT.AA.moviendo_CameraTarget = false;
		// Moving the goal onto the current position leaves no gap for the next frame to pull
		// toward.
		ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos = CameraTarget.transform.position;
	}

}
