/*
 * Turns per-frame keyboard, wheel and mouse input into camera pans, orbit steps, zoom, object
 * selection, deletion, colouring and mouse-tool changes. Awake caches component references into
 * Refs from this object, the main camera, "Canvas" and "GRID", and every other method relies on
 * those references. Update handles the camera and editing shortcuts against the shared stage state
 * in GV.STAGEs.main, then calls evaluar_TECLAS last. evaluar_TECLAS writes the Shift, Ctrl, Escape
 * and wheel flags into ACT.AA and switches tools by comparing them with ACT.LAST. The *UnderMouse
 * helpers each act once on the object hit by a named finger ray, and Create_CameraTargetCircle
 * draws with GUI calls.
 */
using UnityEngine;
using ALL;

public class GUI_KEYBOARD : MonoBehaviour
{
	/// <summary>
	/// Page up/down gates; ReactivarPagUpDown sets both back to true 0.2 s after it is started, and
	/// nothing in this class clears them.
	/// </summary>
	public bool premitirPagUp= true;
	public bool premitirPagDown = true;
	
	public OrientarPlano OrientarPlano_Script;
	/// <summary>
	/// Set back to true by evaluar_TECLAS only on a frame where Escape reads released after being
	/// pressed in ACT.LAST, and only once ListenESC_counter has reached 5.
	/// </summary>
	public bool ListenESC = true;
	
	/// <summary>
	/// Counts evaluar_TECLAS calls from 0 up to 5; after a reset, five calls pass before the Escape
	/// check runs again on the sixth.
	/// </summary>
	public int ListenESC_counter = 0;	
	
	/// <summary>
	/// Mouse screen position recorded when holding Shift switches Puntero to Corte_Corto.
	/// </summary>
	public Vector2 Shift_StartPoint =  Vector2.zero;
	
	/// <summary>
	/// Tells SeleccionarUnderMouse whether to select (true) or deselect (false) the object it hits.
	/// </summary>
	public bool SeleccionarUnderMouseAction = false;
	
	/// <summary>
	/// Holds the cached component references plus per-frame flags (Borrando, Coloreando) and circle
	/// position and size; it is filled in Awake, so the other methods need Awake to have run first.
	/// </summary>
	private SPEED_Counter.ScriptRefs Refs;
	
	/// <summary>
	/// GameObject.Find returns null when no object has that name, so a scene without "Canvas" or
	/// "GRID", or without a camera tagged MainCamera, makes these lookups throw.
	/// </summary>
	public void Awake()
	{
		this.Refs.GUI_CONTROLLER_Script=(GUI_CONTROLLER)	GetComponent< GUI_CONTROLLER >() ;	
		this.Refs.GUI_TOOLS_Script=(GUI_TOOLS)	GetComponent< GUI_TOOLS >() ;
		this.Refs.GUI_TESTCREATOR_Script=(GUI_TESTCREATOR)	GetComponent< GUI_TESTCREATOR >() ;
		
		this.Refs.MouseOrbit_Script=(MouseOrbit)	Camera.main.GetComponent< MouseOrbit >();
		this.Refs.AccionActual_Script=(AccionActual)	Camera.main.GetComponent< AccionActual >() ;
		this.Refs.Test_Script=(TEST_Script)	Camera.main.GetComponent< TEST_Script >() ;
		this.Refs.Stater_Script=(STATER_Script)	Camera.main.GetComponent< STATER_Script >() ;
		this.Refs.ControlZoom_Script=(ControlZoom)	Camera.main.GetComponent< ControlZoom >() ;
		this.Refs.ViewMode_Script=(ViewMODE_Script)	Camera.main.GetComponent< ViewMODE_Script >() ;
		this.Refs.Labels_Script=(LABELS_Script)GameObject.Find("Canvas").GetComponent<LABELS_Script>();
		this.Refs.Pages_Script=(PAGES_Script)GameObject.Find("Canvas").GetComponent<PAGES_Script>(); 
		this.Refs.Folders_Script=(FOLDERS_Script)GameObject.Find("Canvas").GetComponent<FOLDERS_Script>();

			
		OrientarPlano_Script = (OrientarPlano) GameObject.Find("GRID").GetComponent<OrientarPlano>()  ;
	}
	
	
	/// <summary>
	/// Coroutine; it has an effect only when started with StartCoroutine.
	/// </summary>
	public System.Collections.IEnumerator ReactivarPagUpDown()
	{
			
		yield return new WaitForSeconds(0.2F);
		this.premitirPagUp = true;
		this.premitirPagDown = true;
	
	}
	public void Update()
	{
		//PULSAR TECLAS                
		float scrollmov_Sensitivity = 0.05F;
		
			
		// The 0.05 threshold is a dead zone. The pan step is CurrentOrthoSize * deltaTime along
		// camera up, so it grows with zoom: ortho size 10 at deltaTime 0.02 moves 0.2 units in one
		// frame.
		if (Input.GetAxis("Mouse ScrollWheel") > scrollmov_Sensitivity)
		{       
			{
				this.Refs.MouseOrbit_Script.mover_centro_de_camara(ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos + ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize * Time.deltaTime * Camera.main.transform.up);
				
			}
			// Copies the real target position into the current one, so both hold the same value
			// after the pan.
			ALL.GV.STAGEs.main.CAMARA.CameraTargetCurrentPos = ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos;
		}
		else if (Input.GetAxis("Mouse ScrollWheel") < scrollmov_Sensitivity * -1)
		{
			{
				
				this.Refs.MouseOrbit_Script.mover_centro_de_camara(ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos + ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize * Time.deltaTime * Camera.main.transform.up * -1);

			}
			
			ALL.GV.STAGEs.main.CAMARA.CameraTargetCurrentPos = ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos;
		}
		
		// Same pan as the wheel, driven by the Horizontal axis along camera right.
		if (Input.GetAxis("Horizontal") > scrollmov_Sensitivity)
		{       
			
			{
				this.Refs.MouseOrbit_Script.mover_centro_de_camara(ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos + ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize * Time.deltaTime * Camera.main.transform.right);
			}
			ALL.GV.STAGEs.main.CAMARA.CameraTargetCurrentPos = ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos;
		}
		else if (Input.GetAxis("Horizontal") < scrollmov_Sensitivity * -1)
		{
			{	
				
				this.Refs.MouseOrbit_Script.mover_centro_de_camara(ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos + ALL.GV.STAGEs.main.CAMARA.CurrentOrthoSize * Time.deltaTime * Camera.main.transform.right * -1);
			}
			
			ALL.GV.STAGEs.main.CAMARA.CameraTargetCurrentPos = ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos;
		}
		
		// The Vertical axis orbits rather than pans: RealXY.x changes by 4 every frame the axis is
		// held, which is 240 per second at 60 fps. It is then mirrored into x before
		// RefreshCamLocation.
		if (Input.GetAxis("Vertical") > scrollmov_Sensitivity)
		{    
			{
				this.Refs.MouseOrbit_Script.RealXY.x += 4F;
				this.Refs.MouseOrbit_Script.x = this.Refs.MouseOrbit_Script.RealXY.x;
				this.Refs.MouseOrbit_Script.RefreshCamLocation();
			}
		}
		else if (Input.GetAxis("Vertical") < scrollmov_Sensitivity * -1)
		{
			{
				this.Refs.MouseOrbit_Script.RealXY.x -= 4F;
				this.Refs.MouseOrbit_Script.x = this.Refs.MouseOrbit_Script.RealXY.x;
				this.Refs.MouseOrbit_Script.RefreshCamLocation();
			}		
			
		}
		
//PULSAR RATON
		if (!ALL.GV.STAGEs.main.ACT.LAST.MouseOverGUI_WINDOW)
		{
			if (Input.GetAxis("Mouse Y") != 0)
			{
				this.Refs.ControlZoom_Script.CambiarZoom(Mathf.Sign(Input.GetAxis("Mouse Y")) / 10 + 1, 0);		
			}
			else if (Input.GetAxis("OnlyPlus") != 0)
			{
				this.Refs.ControlZoom_Script.CambiarZoom(Mathf.Sign(Input.GetAxis("OnlyPlus")) * Time.deltaTime + 1, 0);		
			}
		}
		
		
		// Checked every 10th frame only, so holding T steps NextLang about 6 times a second at 60
		// fps.
		if (Time.frameCount % 10 == 0)
		{                    
			
			if ((Input.GetKey((KeyCode.T))))
			{   
				this.Refs.GUI_CONTROLLER_Script.GUI_TRANSEDITOR_Script.NextLang(); 
			}
		}
		
		if (Input.GetKey(KeyCode.F6))
		{    
			// Toggles every 20th frame, so holding F6 keeps flipping CentralAdvanced.
			if (Time.frameCount % 20 == 0)
				this.Refs.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CentralAdvanced = !this.Refs.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CentralAdvanced;   
		}
		
		// Every 5th frame a coin flip picks a side. An object counts as left only if no bound
		// vertex has x > 0, so bounds at x = -2 and 0 count as left. Objects on the chosen side
		// have their selection toggled, and the loop stops at the first null entry.
		if (Input.GetKey(KeyCode.F3))
		{    
			if (Time.frameCount % 5 == 0)
			{
				bool Lado = Random.value < 0.5F;
				ALL.ObjDat[] objs = GV.STAGEs.main.GOs.InPlay.Get_objs();
				
				for (int i = 0; i < objs.Length; i++)
				{
					ALL.ObjDat obj = objs[i];
					bool izquierda = true;
					
					if (obj == null)
						break;
					
					Vector3[] bounds = obj.AdVSB.Vertex_Morphological_Bounds;
					for (int j = 0; j < bounds.Length; j++)
					{
						if (bounds[j].x > 0)
						{
							izquierda = false;
							break;
						}
					}
					
					if (izquierda == Lado)
					{
						if (obj.AdH._selected)
							obj.AdH.Deselect();
						else
							obj.AdH.Select();
					}
				}
			}
		}
		
		if (this.Refs.GUI_CONTROLLER_Script.GetCurrentStep() == GUI_lib.GUIStep.Test)
		{
			// Re-sets Mover_Objetos on every frame L is held.
			if (Input.GetKey(KeyCode.L))
				Asignador_de_ShadowCulling.Set_MouseTool(AA_lib.mouseTool.Mover_Objetos, 976, 1000);
			
			// Key release fires once per press, so each press flips the bar exactly once before
			// its visibilities are recomputed.
			if (Input.GetKeyUp(KeyCode.Menu) || Input.GetKeyUp(KeyCode.Home))
			{
				this.Refs.GUI_CONTROLLER_Script.GUI_BAR_Script.BarExpanded = !this.Refs.GUI_CONTROLLER_Script.GUI_BAR_Script.BarExpanded;
				
				this.Refs.GUI_CONTROLLER_Script.GUI_BAR_Script.CheckVisibilities();
			}
		}
		
		// The editing shortcuts below need the Test step, PASO <= 1 and a testcreator stage.
		if (this.Refs.GUI_CONTROLLER_Script.GetCurrentStep() == GUI_lib.GUIStep.Test)
		{
			if (this.Refs.GUI_TESTCREATOR_Script.PASO <= 1)
			{
				if (GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.testcreator)
				{ 
					
					
					if (GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.Idle)
					{ 
						// Super tools open only while the mouse is idle and either off the GUI or
						// over its central area.
						if (!GV.STAGEs.main.ACT.AA.MouseOverGUI || GV.STAGEs.main.ACT.AA.MouseOverGUI_CENT)
						{
							//ACTIVAR SUPERTOOLS DESDE TECLADO
							bool Selected = false;
							// Keys 1 to 4 map to menus 10 to 40. Later checks overwrite earlier
							// ones, so holding 1 and 3 gives 30.
							int sto = 0;
							
							if (Input.GetKey(KeyCode.Alpha1))
							{
								sto = 10;
								Selected = true;	
							}
							if (Input.GetKey(KeyCode.Alpha2))
							{
								sto = 20;
								Selected = true;	
							}
							if (Input.GetKey(KeyCode.Alpha3))
							{
								sto = 30;
								Selected = true;	
							}
							if (Input.GetKey(KeyCode.Alpha4))
							{
								sto = 40;
								Selected = true;	
							}
							
							if (Selected)
							{
								ALL.HITTING_lib.ATLAS_HitPoint supertool_HP;
								string camerafinger = TEST_Script.camerafinger;
								supertool_HP = this.Refs.MouseOrbit_Script.buscar_HitPointOverFinger(camerafinger, true);
								
								// Without a hit under camerafinger nothing opens. On a hit, the
								// menu id and hit point go to GUI_TOOLS and the effect is centred
								// on the hit's screen position.
								if (!supertool_HP.NULL_hit)
								{											
									
									this.Refs.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CentralMenu = sto;
									this.Refs.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CentralHitPoint = supertool_HP;
									
									this.Refs.GUI_CONTROLLER_Script.GUI_BAR_Script.CentralFX_center = Camera.main.WorldToScreenPoint(supertool_HP.RaycastHit.point);	
									this.Refs.GUI_CONTROLLER_Script.GUI_BAR_Script.SetCentralFX(new FxHandler(this.Refs.GUI_CONTROLLER_Script.GUI_BAR_Script.CENT_SuperTools));
								}
							}
							
						}
					}
					
					// Cleared every frame so that only a frame with the key held sets it again.
					this.Refs.Borrando = false;
					if (Input.GetKey(KeyCode.Delete) || Input.GetKey(KeyCode.Backspace) || Input.GetKey(KeyCode.Clear))
					{
						// With nothing selected, the object under destroyfinger is removed from
						// GOs and then destroyed, one object per held frame. With a selection, all
						// selected objects are deleted instead and Borrando stays false.
						if (GV.STAGEs.main.GOs.InPlay.n_selected == 0)
						{
							string destroyfinger = TEST_Script.destroyfinger;
							ALL.HITTING_lib.ATLAS_HitPoint ATLAS_HP_destroyfinger = this.Refs.MouseOrbit_Script.buscar_HitPointOverFinger(destroyfinger, false);
							
							if (!ATLAS_HP_destroyfinger.NULL_hit)
							{
								ALL.GV.STAGEs.main.GOs.RemoveFromGOs(ATLAS_HP_destroyfinger.ATLAS_ObjDataKeeper.ObjDat);
								
								GUI_HOTCOMP.DestruirObjeto(ATLAS_HP_destroyfinger.ATLAS_ObjDataKeeper.ObjDat, 412, 394);
							}
							this.Refs.Borrando = true;
						}
						else
						{
							GUI_EXTENSION.BorrarSeleccionados(840, 819);
						}
					}
					
					this.Refs.Coloreando = false;
					// Paints the object under camerafinger with CurrentColor on every frame P is
					// held.
					if (Input.GetKey(KeyCode.P))
					{
						string camerafinger = TEST_Script.camerafinger;
						ALL.HITTING_lib.ATLAS_HitPoint ATLAS_HP_colorfinger = this.Refs.MouseOrbit_Script.buscar_HitPointOverFinger(camerafinger, false);
						
						if (!ATLAS_HP_colorfinger.NULL_hit)
							ATLAS_HP_colorfinger.ATLAS_ObjDataKeeper.ObjDat.AdH.Set_OverlayColor(GV.STAGEs.main.ACT.CurrentColor);
						
						this.Refs.Coloreando = true;
					}
					
					// Starts the delayed update-and-save-state coroutine on the frame the flag
					// turns from true to false, so one burst of deletions or colouring produces
					// one state.
					if (this.Refs.LAST_Borrando && !this.Refs.Borrando)
					{
						Debug.Log("Objetos borrados: actualizando estado");
						StartCoroutine(this.Refs.AccionActual_Script.Actualizar_ObjectsInPlay_Retrasado_y_crear_STATE());
					}
					
					if (this.Refs.LAST_Coloreando && !this.Refs.Coloreando)
					{
						Debug.Log("Objetos coloreados: actualizando estado");
						StartCoroutine(this.Refs.AccionActual_Script.Actualizar_ObjectsInPlay_Retrasado_y_crear_STATE());
					}
					
					// Keeps this frame's value so the next frame can detect the release.
					this.Refs.LAST_Coloreando = this.Refs.Coloreando;
				}                
				
			}
		}
		
		// Runs after all the other Update handling.
		evaluar_TECLAS();
	}
	
	public void evaluar_TECLAS()
	{
		// Shift is read as held, while Ctrl and Escape are true only on their release frame; the
		// wheel value is stored raw.
		ALL.GV.STAGEs.main.ACT.AA.SHIFTPRESSED = Input.GetButton("Shift");
		ALL.GV.STAGEs.main.ACT.AA.CTRLPRESSED = Input.GetButtonUp("Ctrl");
		ALL.GV.STAGEs.main.ACT.AA.EscapePRESSED = Input.GetButtonUp("Escape");
		ALL.GV.STAGEs.main.ACT.AA.MOUSEWHEEL = Input.GetAxis("Mouse ScrollWheel");
		
		if (ListenESC_counter < 5)
		{
			ListenESC_counter++;
		}
		else if (!ALL.GV.STAGEs.main.ACT.AA.EscapePRESSED && ALL.GV.STAGEs.main.ACT.LAST.EscapePRESSED)
		{
			ListenESC = true;
			ListenESC_counter = 0;
		}
		
		if (this.Refs.GUI_TESTCREATOR_Script.PASO <= 1)
		{
			if (GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.testcreator)
			{
				// While Shift is held, Puntero becomes Corte_Corto; the start point and DP vectors
				// are reset only on that first frame, because the tool has changed by the next
				// one. Mover_Objetos becomes its Shift variant.
				if (ALL.GV.STAGEs.main.ACT.AA.SHIFTPRESSED)
				{
					if (ALL.GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.Puntero)
					{
						Shift_StartPoint = ALL.GV.MOUSE.current_Screen;
						this.Refs.GUI_CONTROLLER_Script.GUI_TOOLS_Script.DP_directionVector = 0F;
						this.Refs.GUI_CONTROLLER_Script.GUI_TOOLS_Script.DP_currentVector = 0F;
						Asignador_de_ShadowCulling.Set_MouseTool(AA_lib.mouseTool.Corte_Corto, 812, 788);
					}
					else if (ALL.GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.Mover_Objetos)
					{
						Asignador_de_ShadowCulling.Set_MouseTool(AA_lib.mouseTool.Mover_Objetos_Shift, 897, 953);
					}
				}
				else if (ALL.GV.STAGEs.main.ACT.LAST.SHIFTPRESSED)
				{
					if (ALL.GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.Corte_Corto)
						Asignador_de_ShadowCulling.Set_MouseTool(AA_lib.mouseTool.Puntero, 870, 862);
					
					if (ALL.GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.Mover_Objetos_Shift)
						Asignador_de_ShadowCulling.Set_MouseTool(AA_lib.mouseTool.Mover_Objetos, 483, 475);
				}
				
				// A Ctrl release turns Puntero into Puntero2; nothing here switches it back.
				if (ALL.GV.STAGEs.main.ACT.AA.CTRLPRESSED)
				{
					if (ALL.GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.Puntero)
						ALL.GV.STAGEs.main.ACT.AA.MouseTool = AA_lib.mouseTool.Puntero2;
				}
			}
		}
		
		//PULSAR Escape
		if (ALL.GV.STAGEs.main.ACT.LAST.EscapePRESSED)
			AA_lib.Set_MouseTool(AA_lib.mouseTool.Puntero);
	}
	
	/// <summary>
	/// Besides painting the hit object, sets Refs.Coloreando, the flag Update watches for a
	/// true-to-false change before saving state.
	/// </summary>
	public void ColorizeUnderMouse()
	{
		//colorize
		string camerafinger = TEST_Script.camerafinger;
		ALL.HITTING_lib.ATLAS_HitPoint ATLAS_HP_camerafinger = this.Refs.MouseOrbit_Script.buscar_HitPointOverFinger(camerafinger, false);                                          
		
		if (!ATLAS_HP_camerafinger.NULL_hit)
			ATLAS_HP_camerafinger.ATLAS_ObjDataKeeper.ObjDat.AdH.Set_OverlayColor(GV.STAGEs.main.ACT.CurrentColor);
		
		this.Refs.Coloreando = true;
		
	}
	
	/// <summary>
	/// Aims with LAST_camerafinger, so it resets to grey the object under the previous finger ray.
	/// </summary>
	public void DescolorizeUnderMouse()
	{
		
		string LAST_camerafinger = TEST_Script.LAST_camerafinger;
		ALL.HITTING_lib.ATLAS_HitPoint ATLAS_HP_LAST_cameraFinger = this.Refs.MouseOrbit_Script.buscar_HitPointOverFinger(LAST_camerafinger, false);                                         
		
		if (!ATLAS_HP_LAST_cameraFinger.NULL_hit)
			ATLAS_HP_LAST_cameraFinger.ATLAS_ObjDataKeeper.ObjDat.AdH.Set_OverlayColor(Color.grey);
	}
	
	/// <summary>
	/// Unlike the Delete-key path in Update, this calls only GUI_HOTCOMP.DestruirObjeto, with no
	/// RemoveFromGOs call before it.
	/// </summary>
	public void DestruirUnderMouse()
	{
		
		string destroyfinger = TEST_Script.destroyfinger;
		HITTING_lib.ATLAS_HitPoint ATLAS_HP_destroyfinger = this.Refs.MouseOrbit_Script.buscar_HitPointOverFinger(destroyfinger, false);                                              
		
		if (!ATLAS_HP_destroyfinger.NULL_hit)
			GUI_HOTCOMP.DestruirObjeto(ATLAS_HP_destroyfinger.ATLAS_ObjDataKeeper.ObjDat, 940, 954);
		
	}
	
	/// <summary>
	/// Turns off the cut on both AdP and AdE of the hit object.
	/// </summary>
	public void DescortarUnderMouse()
	{
		
		string filocortefinger = TEST_Script.filocortefinger;
		ALL.HITTING_lib.ATLAS_HitPoint ATLAS_HP_filoCortefinger = this.Refs.MouseOrbit_Script.buscar_HitPointOverFinger(filocortefinger, false);                                    
		
		if (!ATLAS_HP_filoCortefinger.NULL_hit)
		{                
			ATLAS_HP_filoCortefinger.ATLAS_ObjDataKeeper.ObjDat.AdP.DesactivarCorte();
			ATLAS_HP_filoCortefinger.ATLAS_ObjDataKeeper.ObjDat.AdE.DesactivarCorte();
		}
	}
	
	public void SeleccionarUnderMouse()
	{
		
		string centerfinger = TEST_Script.centerfinger;
		ALL.HITTING_lib.ATLAS_HitPoint ATLAS_HP_centerfinger = this.Refs.MouseOrbit_Script.buscar_HitPointOverFinger(centerfinger, false);                                           
		
		// Logs the action flag on every hit before selecting or deselecting.
		if (!ATLAS_HP_centerfinger.NULL_hit)
		{
			
			Debug.Log(this.SeleccionarUnderMouseAction);
			
			if (this.SeleccionarUnderMouseAction)
				ATLAS_HP_centerfinger.ATLAS_ObjDataKeeper.ObjDat.AdH.Select();    
			else
				ATLAS_HP_centerfinger.ATLAS_ObjDataKeeper.ObjDat.AdH.Deselect();        
			
			
		}
	}
	
	
	/// <summary>
	/// Application.Quit has no effect in the Unity editor.
	/// </summary>
	public void Requested_Exit_YES(System.EventArgs e)
	{
		Debug.Log("Exit");
		Application.Quit();	 
	}
	
	/// <summary>
	/// Declining the exit request only resets CurrentAddType to undefined.
	/// </summary>
	public void Requested_Exit_NO(System.EventArgs e)
	{
		this.Refs.GUI_CONTROLLER_Script.GUI_ADDS_Script.CurrentAddType = GUI_ADDS.AddType.undefined;
	}
	
	
	
	
	/// <summary>
	/// Uses GUI.DrawTexture, so it draws only when called during OnGUI. The target's world position
	/// is converted to screen space once per call.
	/// </summary>
	public void Create_CameraTargetCircle()
	{
		this.Refs.CircleScreenPos = Camera.main.WorldToScreenPoint(this.Refs.MouseOrbit_Script.CameraTarget.position);//le llamo cämara pq el circulo simboliza la orientaciÃ³n de la camara!
		if (this.Refs.GUI_CONTROLLER_Script.GUI_CAMERATARGETCIRCLE)
		{
			if (this.Refs.GUI_CONTROLLER_Script.GUI_MODALWINDOW_Script.Modal_TASK == GUI_lib.Modal_TASK.SetCamera)
			{
				if (this.Refs.GUI_CONTROLLER_Script.GUI_LAST_WRONGANWERSINDICATOR)
				{
					// The pulsing size is 5·sin(6t)+10, which swings between 5 and 15 pixels about
					// once every 1.05 s; the rectangle is centred by subtracting half the size.
					this.Refs.CircleSize = (5.0F * Mathf.Sin(Time.time * 6.0F) + 10.0F) ;
					
					GUI.DrawTexture
						(new Rect(this.Refs.CircleScreenPos.x - this.Refs.CircleSize / 2, this.Refs.CircleScreenPos.y - this.Refs.CircleSize / 2, this.Refs.CircleSize, this.Refs.CircleSize), this.Refs.GUI_CONTROLLER_Script.GG.gui_circlebutt, ScaleMode.StretchToFill, true, 1F);	
					if (ALL.GV.STAGEs.main.ACT.AA.parado)
					{
						// Each call moves the orbit angles and target 1% toward the TEST_Script
						// values. The (int) cast truncates, so 100 toward 200 gives 101, but 100
						// toward 150 gives 100.5, which is stored as 100.
						this.Refs.MouseOrbit_Script.RealXY.x = (int) Mathf.Lerp(this.Refs.MouseOrbit_Script.RealXY.x, this.Refs.Test_Script.CamX, 0.01F);
						this.Refs.MouseOrbit_Script.RealXY.y = (int) Mathf.Lerp(this.Refs.MouseOrbit_Script.RealXY.y, this.Refs.Test_Script.CamY, 0.01F);
						GV.STAGEs.main.CAMARA.CameraTargetRealPos = Vector3.Lerp(GV.STAGEs.main.CAMARA.CameraTargetRealPos, this.Refs.Test_Script.CameraTarget_Position, 0.01f);
						this.Refs.MouseOrbit_Script.CameraTarget.position = Vector3.Lerp(this.Refs.MouseOrbit_Script.CameraTarget.position, this.Refs.Test_Script.CameraTarget_Position, 0.01f);
						
						
						this.Refs.MouseOrbit_Script.Rotar_Camera(true,true);
					}
				}
				
			}
			
			// The marker is 6×6 pixels while the camera target is being moved and 2×2 otherwise,
			// centred either way.
			if (ALL.GV.STAGEs.main.ACT.AA.moviendo_CameraTarget)
			{
				GUI.DrawTexture(new Rect(this.Refs.CircleScreenPos.x - 3, this.Refs.CircleScreenPos.y - 3, 6, 6), this.Refs.GUI_CONTROLLER_Script.GG.gui_closebutt, ScaleMode.StretchToFill, true, 1F);   
			}
			else
			{
				GUI.DrawTexture(new Rect(this.Refs.CircleScreenPos.x - 1, this.Refs.CircleScreenPos.y - 1, 2, 2), this.Refs.GUI_CONTROLLER_Script.GG.gui_closebutt, ScaleMode.StretchToFill, true, 1F);              
			}
			
		}
	}
}
