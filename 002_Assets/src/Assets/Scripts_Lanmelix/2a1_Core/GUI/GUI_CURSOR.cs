/*
 * Turns each frame's mouse or touch state into tool changes, camera moves and selection actions,
 * and draws the matching cursor icons. Update runs EVALUATE every frame, which branches on the
 * mouse step held in GV.STAGEs.main.ACT.AA and reads the active mouse tool from the same place.
 * Create_Cursor and Create_TimedCursor use GUI drawing calls, so they only work inside an OnGUI
 * pass. Awake must run first: it caches every collaborating script into the private struct `ame`,
 * and all other methods reach them through it. The four-entry LastClicks history and the
 * IgnoreUntilNext flag carry state from one click to the next.
 */
using UnityEngine;
using System.Collections;

using ALL;

public partial class GUI_CURSOR : MonoBehaviour
{
	/// <summary>
	/// Small dot drawn under every icon cursor and as the pointer while sizing the sphere tool.
	/// </summary>
	public Texture2D gui_circlebutt;
	public Texture2D Line_Plano;
	public Texture2D Circle_Bisturi;

	public Texture2D gui_verticalUPDOWN;
	public Texture2D gui_orbitando;
	public Texture2D gui_etiquetabutt;
	public Texture2D gui_etiquetabutt_newpoint;
	public Texture2D gui_bisturi_plano;
	public Texture2D gui_bisturi_plano2;
	public Texture2D gui_bisturi_esferico;
	public Texture2D gui_brush;
	public Texture2D gui_autolabel_pre;

	/// <summary>
	/// Ten frames of the press-and-hold timer, picked by Create_TimedCursor from how long the
	/// button has been held.
	/// </summary>
	public Texture2D mouseTimer_0;
	public Texture2D mouseTimer_1;
	public Texture2D mouseTimer_2;
	public Texture2D mouseTimer_3;
	public Texture2D mouseTimer_4;
	public Texture2D mouseTimer_5;
	public Texture2D mouseTimer_6;
	public Texture2D mouseTimer_7;
	public Texture2D mouseTimer_8;
	public Texture2D mouseTimer_9;

	/// <summary>
	/// Rebuilt on every Create_TimedCursor call, even when no frame is drawn afterwards.
	/// </summary>
	public Rect mouseTimer_Rect;
	/// <summary>
	/// Base unit for every press-duration threshold in this class: 8 steps (0.6 s) splits short
	/// clicks from long ones, and 80 steps (6 s) ends the long-click range.
	/// </summary>
	public float mouseTimer_step = 0.075f;

	public bool UnPressed;
	/// <summary>
	/// Set when a press starts over a GUI window and cleared by the next release, so that press
	/// can't start orbiting, show the controls advice or act as a click on the scene.
	/// </summary>
	public bool IgnoreUntilNext;

	/// <summary>
	/// Tool that was active when a press on empty space switched to orbit or pan, restored when
	/// that press is released; it keeps whatever the last such press stored.
	/// </summary>
	AA_lib.mouseTool AfterOrbitationTool;

	public partial class LastClick
	{
		/// <summary>
		/// Time.time at construction; TrazarSimpleHit treats two clicks less than 1.0 s apart as
		/// one sequence.
		/// </summary>
		public float time;
		public Vector2 ScreenPoint = Vector2.zero; 
		public ObjDat OD;

		/// <summary>
		/// Snapshots the current time and screen position of the mouse; OD is null for clicks that
		/// hit nothing.
		/// </summary>
		public LastClick(ObjDat OD)
		{
			this.time = Time.time;
			this.ScreenPoint = GV.MOUSE.current_Screen;
			this.OD = OD;
		}

		/// <summary>
		/// Hands the download record to ENLACER_lib.Add_Procesamientos_Pendiente; the key arguments
		/// are not read.
		/// </summary>
		internal static void Ⴄ(ENLACER_lib.ARCHIVO_DESCARGANDOSE data, int key1, int key2)
		{
			ENLACER_lib.Add_Procesamientos_Pendiente(data);
		}

		/// <summary>
		/// Returns every value of the given enum type through System.Enum.GetValues.
		/// </summary>
		internal static System.Array Ⴅ(System.Type type, int key1, int key2)
		{
			return System.Enum.GetValues(type);
		}
	}

	/// <summary>
	/// Camera.main must exist, and so must scene objects named "AREAS_Controller" and "PLANO".
	/// GameObject.Find returns null for a missing name, so the GetComponent call after it throws.
	/// </summary>
	public void Awake()
	{
		ame.GUI_CONTROLLER_Script = this.GetComponent<GUI_CONTROLLER>();
		ame.GUI_TIMELINE_Script = this.GetComponent<GUI_TIMELINE>();
		ame.GUI_TOOLS_Script = this.GetComponent<GUI_TOOLS>();
		ame.GUI_TESTCREATOR_Script = this.GetComponent<GUI_TESTCREATOR>();

		ame.ACT = Camera.main.GetComponent<AccionActual> ();
		ame.STATER_Script = Camera.main.GetComponent<STATER_Script> ();
		ame.TEST_Script = Camera.main.GetComponent<TEST_Script> ();
		ame.PAGES_Script = GameObject.Find ("AREAS_Controller").GetComponent<PAGES_Script> ();
		ame.COMPS_Script = GameObject.Find ("AREAS_Controller").GetComponent<COMPS_Script> ();
		ame.ViewMODE_Script = Camera.main.GetComponent<ViewMODE_Script> ();
		ame.LABELS_Script = GameObject.Find ("AREAS_Controller").GetComponent<LABELS_Script> ();

		ame.OrientarPlano_Script = GameObject.Find ("PLANO").GetComponent<OrientarPlano> ();
		ame.OrientarBisturi_Script = GameObject.Find ("PLANO").GetComponent<OrientarBisturi> ();
		ame.MouseOrbit_Script = Camera.main.GetComponent<MouseOrbit> ();

		ame.ControlZoom_Script = Camera.main.GetComponent<ControlZoom>();

		// Four placeholder clicks with null OD, so the history can index [3] from the very first
		// click. Their times are all the Awake time, so early clicks can't chain with them after
		// one second.
		ame.LastClicks  = new LastClick[]{ new LastClick(null) , new LastClick(null) , new LastClick(null) , new LastClick(null) };
	}

	public void Show_TimedCursor()
	{
		ame.Show_TimedCursor = true;
	}
	public void HIDE_TimedCursor()
	{
		ame.Show_TimedCursor = false; 
	}

	/// <summary>
	/// Draws the hold timer next to the pointer while a press is held on the Home step and no test
	/// is running.
	/// </summary>
	public void Create_TimedCursor()
	{
		if(ame.TEST_Script.TestActivo)return;
		if(!ame.Show_TimedCursor)return;
		if(ame.GUI_CONTROLLER_Script.GetCurrentStep() != GUI_lib.GUIStep.Home)return;

		Screen.showCursor = true;
		
		// Dividing by the width ratio here and multiplying the position by it below keeps the
		// 64-unit icon centred on the pointer once the GUI matrix scales it.
		mouseTimer_Rect.width  = 64.0f / ame.GUI_CONTROLLER_Script.ScreenWidthRel;
		mouseTimer_Rect.height = 64.0f / ame.GUI_CONTROLLER_Script.ScreenHeightRel;
		
		mouseTimer_Rect.x = (GV.MOUSE.current_ScreenX * ame.GUI_CONTROLLER_Script.ScreenWidthRel) - (mouseTimer_Rect.width / 2.0f);
		// Mouse Y grows upward but GUI Y grows downward, so the position is subtracted from the
		// corrected screen height.
		mouseTimer_Rect.y = ame.GUI_CONTROLLER_Script.ScreenHeightCorrected - (GV.MOUSE.current_ScreenY * ame.GUI_CONTROLLER_Script.ScreenHeightRel) - (mouseTimer_Rect.height / 2.0f);
		
		// These checks use the previous frame's step and tool (LAST), not the current ones.
		if(GV.STAGEs.main.ACT.LAST.MouseStep != AA_lib.mouseStep.Rotating)return;
		if(GV.STAGEs.main.ACT.LAST.MouseTool == AA_lib.mouseTool.moving_line)return;
		if(GV.STAGEs.main.ACT.LAST.MouseTool == AA_lib.mouseTool.conecting_line)return;
		if(GV.MOUSE.TimePressed == 0.0f)return;
		// With the default step of 0.075 s, frame 0 shows below 0.375 s, frames 1–7 step up until
		// 0.6 s (the short/long click split), frame 8 lasts until 6 s, and frame 9 shows beyond 6
		// s only while still pressed.
		if(GV.MOUSE.TimePressed < mouseTimer_step * 5.0f)
			GUI.DrawTexture(mouseTimer_Rect, mouseTimer_0);
		else if(GV.MOUSE.TimePressed < mouseTimer_step * 5.5f)
			GUI.DrawTexture(mouseTimer_Rect, mouseTimer_1);
		else if(GV.MOUSE.TimePressed < mouseTimer_step * 6.0f)
			GUI.DrawTexture(mouseTimer_Rect, mouseTimer_2);
		else if(GV.MOUSE.TimePressed < mouseTimer_step * 6.3f)
			GUI.DrawTexture(mouseTimer_Rect, mouseTimer_3);
		else if(GV.MOUSE.TimePressed < mouseTimer_step * 6.8f)
			GUI.DrawTexture(mouseTimer_Rect, mouseTimer_4);
		else if(GV.MOUSE.TimePressed < mouseTimer_step * 7.2f)
			GUI.DrawTexture(mouseTimer_Rect, mouseTimer_5);
		else if(GV.MOUSE.TimePressed < mouseTimer_step * 7.6f)
			GUI.DrawTexture(mouseTimer_Rect, mouseTimer_6);
		else if(GV.MOUSE.TimePressed < mouseTimer_step * 8.0f)
			GUI.DrawTexture(mouseTimer_Rect, mouseTimer_7);
		else if(GV.MOUSE.TimePressed < mouseTimer_step * 80.0f)
			GUI.DrawTexture(mouseTimer_Rect, mouseTimer_8);
		else if(GV.MOUSE.TimePressed > mouseTimer_step * 80.0f)
		{
			if(GV.MOUSE.Pressed)
				GUI.DrawTexture(mouseTimer_Rect, mouseTimer_9);
		}
	}
	
	/// <summary>
	/// Picks the cursor for the active mouse tool. Most icon tools fall back to the system cursor
	/// while the mouse is over a GUI window and otherwise draw their icon with DrawCursor.
	/// </summary>
	public void Create_Cursor()
	{

		GUI.depth = 0;
		
		// Raw Input coordinates with Y up, used by the two drag previews, which switch to the
		// unscaled GUI matrix.
		Vector2 m = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		Vector2 o;
		float angulo,d;
		
		
		//manejar cursores de cámara
		if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.none)
		{
			Screen.showCursor = true;
		}
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.camera_orbit)
		{
			Screen.showCursor = false;
			DrawCursor(32.0f,gui_orbitando);
		}
		//manejar-cursor-etiquetas____________________________
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.conecting_line)
		{
			Screen.showCursor = false;
			DrawCursor(32.0f,gui_etiquetabutt);
		}
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.moving_line)
		{
			Screen.showCursor = false;
			DrawCursor(32.0f,gui_etiquetabutt_newpoint);
		}
		//_____________________________________________________
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.scope_orientation)
		{
			if(GV.STAGEs.main.ACT.AA.orientando_plano_step == 1)
			{
				Screen.showCursor = false;
				DrawCursor(32.0f,gui_bisturi_plano);
			}
			else if(GV.STAGEs.main.ACT.AA.orientando_plano_step == 2)
			{
				// Second step of plane orientation: draws a cut line through the plane origin,
				// rotated to face the mouse.
				o = new Vector2(ame.OrientarPlano_Script.origenSP.x,ame.OrientarPlano_Script.origenSP.y);

				// The previews work in raw screen pixels, so the scaled GUI matrix is swapped out
				// here and restored afterwards.
				GUI.matrix = ame.GUI_CONTROLLER_Script.OriginalMatrix;
				
				//calcular-ángulo
				angulo = Vector2.Angle(new Vector2(1,0),o - m);
				// Vector2.Angle only returns 0–180 degrees, so the angle is mirrored to 360 minus
				// itself when the mouse is below the origin, giving a full turn.
				if(m.y < o.y)
					angulo = 360 - angulo;
				
				
				//matriz-de-rotación
				GUIUtility.RotateAroundPivot (angulo, new Vector2(o.x , Screen.height - o.y));
				
				//dibujar-plano_de_corte
				d = (Vector2.Distance (o,m) * 2.0f);
				// d is twice the origin-to-mouse distance, and the rect starts d/2 left of the
				// origin, so the line reaches as far past the origin as the mouse is on the other
				// side.
				GUI.DrawTexture(new Rect(o.x - d / 2.0f , (Screen.height - o.y), d, 3.0f),Line_Plano, ScaleMode.StretchToFill, true, 100.0f);
				
				GUI.DrawTexture(new Rect(o.x - d / 2.0f - 10.0f , (Screen.height - o.y) - 16 , 32, 32),gui_bisturi_plano2, ScaleMode.StretchToFill, true, 1.0f);
				
				//volver-a-la-normalidad
				GUIUtility.RotateAroundPivot (angulo * -1.0f, new Vector2(o.x , Screen.height - o.y));
				
				GUI.matrix = ame.GUI_CONTROLLER_Script.CorrectedMatrix;
			}
		}
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.sphere)
		{
			if(GV.STAGEs.main.ACT.AA.orientando_bisturi_step == 1)
			{
				Screen.showCursor = false;
				DrawCursor(32.0f,gui_bisturi_esferico);
			}
			else if(GV.STAGEs.main.ACT.AA.orientando_bisturi_step == 2)
			{
				// Second step of the sphere tool: draws a circle centred on E1SP whose size
				// follows the mouse.
				GUI.matrix = ame.GUI_CONTROLLER_Script.OriginalMatrix;

				GUI.DrawTexture(new Rect(m.x-5.0f , (Screen.height - m.y)-5f, 10.0f, 10.0f),gui_circlebutt, ScaleMode.StretchToFill, true, 1.0f);

				o = new Vector2(ame.OrientarBisturi_Script.E1SP.x,ame.OrientarBisturi_Script.E1SP.y);

				//calcular-ángulo
				angulo = Vector2.Angle(new Vector2(1,0),o - m);
				if(m.y < o.y)
					angulo = 360 - angulo;
				
				
				//matriz-de-rotación
				GUIUtility.RotateAroundPivot (angulo, new Vector2(o.x , Screen.height - o.y));
				
				//dibujar-circulo_de_corte
				d = (Vector2.Distance (o,m) * 1.8f);
				// d is 1.8 times the centre-to-mouse distance and is also stored in TamanoEr. For
				// example, the mouse 100 px from the centre gives a 180 px circle.
				ame.OrientarBisturi_Script.TamanoEr = d;
				GUI.DrawTexture(new Rect(o.x - d / 2f , (Screen.height - o.y)- d / 2f, d, d),Circle_Bisturi, ScaleMode.StretchToFill, true, 1.0f);
				
				//volver-a-la-normalidad
				GUIUtility.RotateAroundPivot (angulo * -1.0f, new Vector2(o.x , Screen.height - o.y));
				
				GUI.matrix = ame.GUI_CONTROLLER_Script.CorrectedMatrix;
			}
		}
		//manejar cursor de deslizar corte central
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.sliding_plane)
		{
			if(AA_lib.CheckMouseOverGUI_WINDOW())
			{
				Screen.showCursor = true;
			}
			else
			{
				Screen.showCursor = false;
				DrawCursor(32.0f,ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.DeslizarPlano);
			}
		}
		//manejar cursor de color
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.colorize)
		{
			if(AA_lib.CheckMouseOverGUI_WINDOW())
			{
				Screen.showCursor = true;
			}
			else
			{
				Screen.showCursor = false;
				DrawCursor(32.0f,ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.TX_SetColor);
			}
		}
		//manejar cursor de descolorar
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.descolorize)
		{
			if(AA_lib.CheckMouseOverGUI_WINDOW())
			{
				Screen.showCursor = true;
			}
			else
			{
				Screen.showCursor = false;
				DrawCursor(32.0f,ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.TX_trash);
			}
		}
		//manejar cursor de destruir
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.destruir)
		{
			if(AA_lib.CheckMouseOverGUI_WINDOW())
			{
				Screen.showCursor = true;
			}
			else
			{
				Screen.showCursor = false;
				DrawCursor(32.0f,ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.TX_destruir);
			}
		}
		//manejar cursor de pan
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.panning)
		{
			if(AA_lib.CheckMouseOverGUI_WINDOW())
			{
				Screen.showCursor = true;
			}
			else
			{
				Screen.showCursor = false;
				DrawCursor(32.0f,ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.TX_panning);
			}
		}
		//manejar cursor de corte
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.cutting)
		{
			if(AA_lib.CheckMouseOverGUI_WINDOW())
			{
				Screen.showCursor = true;
			}
			else
			{
				Screen.showCursor = false;
				DrawCursor(32.0f,ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.TX_trash);
			}
		}
		//manejar cursor de seleccion
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.seleccionar)
		{
			if(AA_lib.CheckMouseOverGUI_WINDOW())
			{
				Screen.showCursor = true;
			}
			else
			{
				Screen.showCursor = false;
				DrawCursor(32.0f,ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.TX_Seleccion_CircleSeleccion);
			}
		}
		//manejar cursor de invertir
		else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.invert)
		{
			if(AA_lib.CheckMouseOverGUI_WINDOW())
			{
				Screen.showCursor = true;
			}
			else
			{
				Screen.showCursor = false;
				DrawCursor(32.0f,ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.TX_invertir);
			}
		}
	}
	
	/// <summary>
	/// Draws the icon with its bottom-right corner at the pointer, because the offset is the full
	/// size.
	/// </summary>
	public void DrawCursor(float size, Texture2D TX)
	{
		DrawCursor(size , TX , 1.0f , string.Empty);
	}
	
	public void DrawCursor(float size, Texture2D TX, float desfasepercent, string msg)
	{
		// The offset is size × desfasepercent, so 1.0 puts the icon up-left of the pointer and 0.5
		// would centre it. The mouse position is scaled by the screen ratios to reach GUI
		// coordinates.
		GUI.DrawTexture(    new Rect(    GV.MOUSE.current_Screen.x * ame.GUI_CONTROLLER_Script.ScreenWidthRel - (size * desfasepercent),
		                                 GV.MOUSE.current_Screen_InvY.y * ame.GUI_CONTROLLER_Script.ScreenHeightRel - (size * desfasepercent), 
		                                 size,
		                                 size),
		                    TX,ScaleMode.StretchToFill, true, 1.0f);
		
		
		// A 6 px dot centred exactly on the pointer marks the real hotspot under the offset icon.
		GUI.DrawTexture(    new Rect(    GV.MOUSE.current_Screen.x * ame.GUI_CONTROLLER_Script.ScreenWidthRel - 3.0f,
		                                 GV.MOUSE.current_Screen_InvY.y * ame.GUI_CONTROLLER_Script.ScreenHeightRel - 3.0f, 
		                                 6.0f,
		                                 6.0f),
		                    gui_circlebutt,ScaleMode.StretchToFill, true, 1.0f);
	}
	
	// Update is called once per frame
	public void Update ()
	{
		EVALUATE();
	}

	//===========================================================================================================================================================
	//===========================================================================================================================================================
	//===========================================================================================================================================================


	public void EVALUATE ()
	{
		// Refreshes the mouse pressed state before anything below reads Pressed or LAST_Pressed.
		GV.MOUSE.CheckPressed();
		ame.GUI_CONTROLLER_Script.GUI_BAR_Script.EvaluateMouseOver();

		HITTING_lib.ATLAS_HitPoint mc;
		float ds;

		// Runs before the step branches, whatever the mouse step is.
		GUI_SHORTCUTS.Dcmd_SPACE_calcule(); 
		// Stops timeline playback only on the frame a press begins (pressed now, not pressed last
		// frame).
		if((GV.STAGEs.main.TIMELINE.Playing || ame.GUI_CONTROLLER_Script.GUI_TIMELINE_Script.showIndicator)
		   && !GV.MOUSE.LAST_Pressed && GV.MOUSE.Pressed)
		{
			ame.GUI_CONTROLLER_Script.GUI_TIMELINE_Script.StopMovie();
		}

		// Start of a press: the hold timer is reset, and then the press either targets a GUI
		// window, starts plane orientation, arms the timed cursor over geometry, or switches to
		// orbit or pan over empty space.
		if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.starting)
		{
			GV.MOUSE.TimePressed = 0.0f;
			if(GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW)
			{
				IgnoreUntilNext = true;
			}
			else if(!GV.STAGEs.main.ACT.AA.MouseOverLabel && !GV.STAGEs.main.ACT.AA.MouseOverShortcut)
			{
				if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.scope_orientation)
				{
					GV.STAGEs.main.ACT.AA.orientando_plano_step = 1;
					// Cortar is also called again from the release block below while this tool is
					// active.
					ame.OrientarPlano_Script.Cortar();
				}
				else
				{
					// The hit under the finger is stored as CentralHitPoint, and other GUI_TOOLS
					// code may read it.
					ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CentralHitPoint = ame.MouseOrbit_Script.buscar_HitPointOverFinger(CP_Behaviours.camera_floor_layer_mask, true);
					if(!ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CentralHitPoint.NULL_hit)
					{
						Show_TimedCursor();
					}
					else
					{
						AfterOrbitationTool = GV.STAGEs.main.ACT.AA.MouseTool;
						// Inside the camera's screen frustum an empty press orbits, and outside it
						// pans. AfterOrbitationTool keeps the tool to restore when this press is
						// released.
						if(GV.STAGEs.main.CAMARA.ScreenFrustrum.Contains(GV.MOUSE.current_Screen_InvY))
						{
							AA_lib.Set_MouseTool(AA_lib.mouseTool.camera_orbit);
						}
						else
						{
							AA_lib.Set_MouseTool(AA_lib.mouseTool.panning);
						}
					}
				}
			}
		}
		else if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.advice)
		{
			ControlsAdvice(true);
		}
		else if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.pinching)
		{
			// Zoom is applied only when the previous frame was also pinching, so the first pinch
			// frame doesn't use a distance difference measured against a non-pinch state.
			if(GV.STAGEs.main.ACT.LAST.MouseStep == AA_lib.mouseStep.pinching)
			{
				// The change in finger distance is scaled against the screen diagonal. On
				// 1920×1080 (diagonal ≈ 2203 px), a 100 px change gives 1 + 3 × 0.045 ≈ 1.136. A
				// 200 px change gives ≈ 1.27, clamped to 1.2. A 400 px change gives ≈ 1.54, which
				// is outside 0.5–1.5, so it resets to 1.0.
				ds = 1.0f + 3.0f * (GV.MOUSE.difference_TwoFingersDistance / Mathf.Sqrt(Mathf.Pow(Screen.width, 2.0f) + Mathf.Pow(Screen.height, 2.0f)));
				if(ds < 0.5f || ds > 1.5f)
				{
					ds = 1.0f;
				}
				ds = Mathf.Clamp(ds, 0.8f, 1.2f);

				if(ame.GUI_CONTROLLER_Script.GetCurrentStep() == GUI_lib.GUIStep.Home
				   || ame.GUI_CONTROLLER_Script.GetCurrentStep() == GUI_lib.GUIStep.Test
				   || ame.GUI_CONTROLLER_Script.GetCurrentStep() == GUI_lib.GUIStep.TestCreator)
				{
					ame.ControlZoom_Script.CambiarZoom(ds, 0);
				}
				else if(ame.GUI_CONTROLLER_Script.GetCurrentStep() == GUI_lib.GUIStep.TableViewer)
				{
					// The table viewer divides its zoom, while the 3D steps pass ds to
					// CambiarZoom.
					ame.GUI_CONTROLLER_Script.GUI_TABLEVIEWER_Script.zoom /= ds;
				}
			}
		}
		else if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.Orbital_pre)
		{
			// Drag has begun: the hold timer is hidden. Only tool-less or label-line presses that
			// started and continued outside GUI windows become orbit or pan.
			HIDE_TimedCursor();
			if(!IgnoreUntilNext
			   && !GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW
			   && !GV.STAGEs.main.ACT.LAST.MouseOverGUI_WINDOW
			   && (GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.none
			       || GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.conecting_line
			       || GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.moving_line))
			{
				if(GV.STAGEs.main.CAMARA.ScreenFrustrum.Contains(GV.MOUSE.current_Screen_InvY))
				{
					AA_lib.Set_MouseTool(AA_lib.mouseTool.camera_orbit);
				}
				else
				{
					AA_lib.Set_MouseTool(AA_lib.mouseTool.panning);
				}
			}
		}
		else if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.cancelled)
		{
			// Both a cancelled press and a release over the GUI drop the active tool.
			AA_lib.Set_MouseTool(AA_lib.mouseTool.none);
		}
		else if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.released_gui)
		{
			AA_lib.Set_MouseTool(AA_lib.mouseTool.none);
			if(!IgnoreUntilNext
			   && !GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW
			   && !GV.STAGEs.main.ACT.LAST.MouseOverGUI_WINDOW)
			{
				ControlsAdvice(true);
			}
		}
		else if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.released)
		{
			// Plain click release: plays a click sound outside tests, then sorts the press by
			// duration. The release that follows a press started over the GUI is consumed without
			// acting.
			if(ame.GUI_CONTROLLER_Script.GetCurrentStep() != GUI_lib.GUIStep.Test)
			{
				GV.SOUND.PlaySound(ame.GUI_CONTROLLER_Script.sx_click);
			}

			if(IgnoreUntilNext)
			{
				IgnoreUntilNext = false;
			}
			else if(!GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW)
			{
				// Releasing during plane orientation ends it and drops back to no tool.
				if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.scope_orientation)
				{
					GV.STAGEs.main.ACT.AA.orientando_plano_step = 1;
					AA_lib.Set_MouseTool(AA_lib.mouseTool.none);
				}
				//click corto
				else if(GV.MOUSE.TimePressed < mouseTimer_step * 8.0f)
				{
					if(GV.STAGEs.main.ACT.LAST.MouseOverLabel || GV.STAGEs.main.ACT.AA.MouseOverLabel)
					{
						if(ame.GUI_CONTROLLER_Script.GetCurrentStep() == GUI_lib.GUIStep.Home
						   || (ame.GUI_CONTROLLER_Script.GetCurrentStep() == GUI_lib.GUIStep.Test
						       && ame.TEST_Script.Usable_Test_MODE == Test_MODE.practice))
						{
							Debug.Log("CheckTouch_LABELS tap");
							GUI_lib.GTB.CheckTouch_LABELS(GV.MOUSE.current_Screen, GUI_lib.GTB.GTB_interaction.Tap);
						}
					}
					else if(!GV.STAGEs.main.ACT.LAST.MouseOverShortcut && !GV.STAGEs.main.ACT.AA.MouseOverShortcut)
					{
						// Shifts the click history one slot older before recording the new click
						// in slot 0. The oldest entry is dropped.
						ame.LastClicks[3] = ame.LastClicks[2];
						ame.LastClicks[2] = ame.LastClicks[1];
						ame.LastClicks[1] = ame.LastClicks[0];
						ame.LastClicks[0] = new LastClick(null);

						mc = ame.MouseOrbit_Script.buscar_HitPointOverFinger(CP_Behaviours.camera_floor_layer_mask, true);
						if(!mc.NULL_hit)
						{
							ame.LastClicks[0] = new LastClick(mc.ATLAS_ObjDataKeeper.ObjDat);
							TrazarSimpleHit(mc);
						}
						else if(ame.LastClicks[0].time - ame.LastClicks[1].time < 1.0f
						        && ame.LastClicks[0].OD == ame.LastClicks[1].OD)
						{
							AsignadorDeInformacion.DoubleClick_Empty();
						}
					}
				}
				//click largo
				else if(GV.MOUSE.TimePressed > mouseTimer_step * 8.0f && GV.MOUSE.TimePressed < mouseTimer_step * 80.0f)
				{
					if(GV.STAGEs.main.ACT.LAST.MouseOverLabel || GV.STAGEs.main.ACT.AA.MouseOverLabel)
					{
						if(ame.GUI_CONTROLLER_Script.GetCurrentStep() == GUI_lib.GUIStep.Home
						   || (ame.GUI_CONTROLLER_Script.GetCurrentStep() == GUI_lib.GUIStep.TestCreator
						       && ame.GUI_CONTROLLER_Script.GUI_TESTCREATOR_Script.PASO <= 1))
						{
							Debug.Log("CheckTouch_LABELS long");
							GUI_lib.GTB.CheckTouch_LABELS(GV.MOUSE.current_Screen, GUI_lib.GTB.GTB_interaction.LongPress);
						}
					}
					else if(!GV.STAGEs.main.ACT.LAST.MouseOverShortcut && !GV.STAGEs.main.ACT.AA.MouseOverShortcut)
					{
						mc = ame.MouseOrbit_Script.buscar_HitPointOverFinger(CP_Behaviours.camera_floor_layer_mask, true);
						if(!mc.NULL_hit)
						{
							TrazarHitCorto(mc);
						}
					}
				}
			}

			// Each plain release clears the timed cursor and the circle-selection and sliding
			// flags, whichever branch ran above.
			HIDE_TimedCursor();
			GV.STAGEs.main.ACT.AA.CircleSeleccion = false;
			GV.STAGEs.main.ACT.AA.deslizando_plano_MOUSE = false;
			GV.STAGEs.main.ACT.AA.deslizando_bisturi_MOUSE = false;
		}
		else if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.released_drag
		        || GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.released_pinch
		        || GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.released_long)
		{
			// Drag, pinch and long releases only clear IgnoreUntilNext and perform no click
			// action.
			IgnoreUntilNext = false;
		}

		//_________________________________
		if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.starting
		   || GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.released_orbit
		   || GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.released_pan)
		{
			if(GV.STAGEs.main.ACT.AA.zooming)
			{
				ame.MouseOrbit_Script.Desactivar_Zooming();
			}
			if(GV.STAGEs.main.ACT.AA.moviendo_CameraTarget)
			{
				ame.MouseOrbit_Script.Desactivar_Desplazamiento();
			}
			if(GV.STAGEs.main.ACT.AA.orbitando)
			{
				ame.MouseOrbit_Script.Desactivar_Orbitacion();
			}
		}

		if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.pinching)
		{
			if(GV.STAGEs.main.ACT.AA.orbitando)
			{
				ame.MouseOrbit_Script.Desactivar_Orbitacion();
			}
			// The tool is set directly to zoom, without going through AA_lib.Set_MouseTool.
			GV.STAGEs.main.ACT.AA.MouseTool = AA_lib.mouseTool.zoom;
		}

		if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.moving
		   && GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.sliding_plane)
		{
			ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CheckDeslizadorCentral();
		}

		if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.hovering
		   && GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.sliding_plane)
		{
			ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CheckDeslizadorCentral();
		}

		// During a drag, the active tool does its per-frame work. Orbiting starts only once, when
		// it isn't already active.
		if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.Orbital_pre)
		{
			if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.colorize)
			{
				ame.GUI_CONTROLLER_Script.GUI_KEYBOARD_Script.ColorizeUnderMouse();
			}
			else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.descolorize)
			{
				ame.GUI_CONTROLLER_Script.GUI_KEYBOARD_Script.DescolorizeUnderMouse();
			}
			else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.destruir)
			{
				ame.GUI_CONTROLLER_Script.GUI_KEYBOARD_Script.DestruirUnderMouse();
			}
			else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.panning)
			{
				Pan();
			}
			else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.cutting)
			{
				ame.GUI_CONTROLLER_Script.GUI_KEYBOARD_Script.DescortarUnderMouse();
			}
			else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.sliding_plane)
			{
				ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CheckDeslizadorCentral();
			}
			else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.seleccionar)
			{
				ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.GROW_CIRCLE_SELECTION();
			}
			else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.invert)
			{
				ame.GUI_CONTROLLER_Script.GUI_KEYBOARD_Script.SeleccionarUnderMouse();
			}
			else if(!IgnoreUntilNext
			        && GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.camera_orbit
			        && !GV.STAGEs.main.ACT.AA.orbitando)
			{
				Activar_Orbitacion();
			}
		}

		//quitar-herramienta
		if(GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.released
		   || GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.released_drag
		   || GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.released_pinch
		   || GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.released_hold
		   || GV.STAGEs.main.ACT.AA.MouseStep == AA_lib.mouseStep.released_long)
		{
			if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.scope_orientation)
			{
				ame.OrientarPlano_Script.Cortar();
			}
			else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.sliding_plane)
			{
				ame.ACT.Check_SCOPES(true);
				AA_lib.Set_MouseTool(AA_lib.mouseTool.none);
			}
			else if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.camera_orbit)
			{
				// A saved tool of camera_orbit becomes none, so releasing an orbit can't leave the
				// orbit tool stuck on.
				if(AfterOrbitationTool == AA_lib.mouseTool.camera_orbit)
				{
					AfterOrbitationTool = AA_lib.mouseTool.none;
				}
				AA_lib.Set_MouseTool(AfterOrbitationTool);
			}
			else if(GV.STAGEs.main.ACT.AA.MouseTool != AA_lib.mouseTool.conecting_line
			        && GV.STAGEs.main.ACT.AA.MouseTool != AA_lib.mouseTool.moving_line)
			{
				AA_lib.Set_MouseTool(AA_lib.mouseTool.none);
			}
		}
	}
	
	/// <summary>
	/// Moves the camera target against the drag in proportion to the view size. Screen width and
	/// height cancel out, so the shift is 1.25 × difference × CurrentOrthoSize / dpi. For example,
	/// dpi 96, ortho size 10 and an 8 px drag give about 1.04 units.
	/// </summary>
	public void Pan()
	{
		GV.STAGEs.main.ACT.AA.MouseTool = AA_lib.mouseTool.panning;

		Vector3 vVel = Vector3.zero;
		float Maxdpistd;
		// When Screen.dpi reports 0, a quarter of the screen height (integer division) stands in
		// as the pixels-per-inch divisor.
		if(Screen.dpi == 0)
		{
			Maxdpistd = Screen.height / 4;
		}
		else
		{
			Maxdpistd = Screen.dpi;
		}
		
		Vector2 deltaCursor =  Vector2.zero;

		deltaCursor.x =  (GV.MOUSE.differenceX) * Screen.width / Maxdpistd;
		deltaCursor.y =  (GV.MOUSE.differenceY) * Screen.height / Maxdpistd;
		
		// An axis whose frame delta is 300 px or more is ignored, so a jump in the pointer doesn't
		// throw the camera.
		if(Mathf.Abs(GV.MOUSE.differenceX) < 300.0f)
		{
			vVel += Camera.main.transform.right.normalized * (0.25f * deltaCursor.x)* (GV.STAGEs.main.CAMARA.CurrentOrthoSize /Screen.width);
		}
		
		if(Mathf.Abs(GV.MOUSE.differenceY) < 300.0f)
		{
			vVel += Camera.main.transform.up.normalized * (0.25f * deltaCursor.y) * (GV.STAGEs.main.CAMARA.CurrentOrthoSize / Screen.height);
		}
		
		ame.MouseOrbit_Script.mover_centro_de_camara (GV.STAGEs.main.CAMARA.CameraTargetRealPos + (vVel * 5.0f) );
		// The current and real target positions are set equal, so the camera target moves to the
		// new position without lag.
		GV.STAGEs.main.CAMARA.CameraTargetCurrentPos = GV.STAGEs.main.CAMARA.CameraTargetRealPos;
	}
	
	public void Activar_Orbitacion()
	{
		Debug.Log("Activar_Orbitacion()");
		StartCoroutine(Activar_Orbitacion_Sub());
	}
	/// <summary>
	/// Waits two end-of-frame points before turning orbiting on, so the frame that triggered it
	/// finishes first. Orbiting is enabled only on free and place stages.
	/// </summary>
	public IEnumerator Activar_Orbitacion_Sub()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		if(GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.free
		   || GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.place)
		{
			GV.STAGEs.main.ACT.AA.orbitando = true;
		}
	}
	
	public void DesplazarXY()
	{
		Debug.Log("DesplazarXY()");
		StartCoroutine(DesplazarXY_Sub());
	}
	
	/// <summary>
	/// Sets moviendo_CameraTarget at once, then pans every frame while the button stays pressed on
	/// a free, place, test or tutorial stage.
	/// </summary>
	public IEnumerator DesplazarXY_Sub()
	{
		GV.STAGEs.main.ACT.AA.moviendo_CameraTarget = true;
		
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		while(GV.MOUSE.Pressed
		      && (GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.free
		          || GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.place
		          || GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.test
		          || GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.tutorial))
		{
			// Per frame, the shift is ortho size × clamp(delta, ±15) × 5 / screen size. For
			// example, ortho 10, width 1000 and a 20 px delta clamped to 15 give 0.75 units along
			// camera right.
			GV.STAGEs.main.CAMARA.CameraTargetRealPos 
				+= GV.STAGEs.main.CAMARA.CurrentOrthoSize * Camera.main.transform.right * Mathf.Clamp(GV.MOUSE.differenceX,-15.0f,15.0f) * (5.0f/Screen.width);
			
			GV.STAGEs.main.CAMARA.CameraTargetRealPos 
				+= GV.STAGEs.main.CAMARA.CurrentOrthoSize * Camera.main.transform.up * Mathf.Clamp(GV.MOUSE.differenceY,-15.0f,15.0f) * (5.0f/Screen.height);
			
			GV.STAGEs.main.CAMARA.CameraTargetCurrentPos = GV.STAGEs.main.CAMARA.CameraTargetRealPos;
			ame.MouseOrbit_Script.mover_centro_de_camara (GV.STAGEs.main.CAMARA.CameraTargetRealPos);
			
			yield return new WaitForEndOfFrame();
		}

		// After the drag ends, the target is snapped to the surface straight ahead of the camera
		// if the ray hits the floor layers.
		Ray TheRay = new Ray(Camera.main.transform.position,Camera.main.transform.forward);
		HITTING_lib.ATLAS_HitPoint hp = ame.MouseOrbit_Script.buscar_hitpoint (TheRay, CP_Behaviours.camera_floor_layer_mask, false);
		
		if(!hp.NULL_hit)
		{
			GV.STAGEs.main.CAMARA.CameraTargetRealPos = hp.RaycastHit.point;
		}
	}
	
	/// <summary>
	/// Handles a short click that hit an object. It looks back through the four-click history to
	/// tell a single click from a double, triple or quadruple click on the same object.
	/// </summary>
	public void TrazarSimpleHit(HITTING_lib.ATLAS_HitPoint punto_mas_cercano)
	{
		Debug.Log("TRAZAR_SIMPLE");
		ame.GUI_CONTROLLER_Script.ToolTipMsg = string.Empty;

		if(punto_mas_cercano.NULL_hit)return;

		// Two clicks chain when they are under 1 s apart, on the same ObjDat and within 20 px. For
		// example, clicks at 10.0, 10.4 and 10.7 s on one spot chain 0–1 and 1–2. If click 3 is
		// older than a second, this is the triple-click branch.
		if(ame.LastClicks[0].time - ame.LastClicks[1].time < 1.0f
		   && ame.LastClicks[0].OD == ame.LastClicks[1].OD
		   && Vector2.Distance(ame.LastClicks[0].ScreenPoint, ame.LastClicks[1].ScreenPoint) < 20.0f)
		{
			if(ame.LastClicks[1].time - ame.LastClicks[2].time < 1.0f
			   && ame.LastClicks[1].OD == ame.LastClicks[2].OD
			   && Vector2.Distance(ame.LastClicks[1].ScreenPoint, ame.LastClicks[2].ScreenPoint) < 20.0f)
			{
				if(ame.LastClicks[2].time - ame.LastClicks[3].time < 1.0f
				   && ame.LastClicks[2].OD == ame.LastClicks[3].OD
				   && Vector2.Distance(ame.LastClicks[2].ScreenPoint, ame.LastClicks[3].ScreenPoint) < 20.0f)
				{
					// Four chained clicks select related objects and refresh the speed counter.
					// Three toggle the object's selection and select its related objects. Two only
					// toggle its selection. Without CentralAdvanced, each of these shows the
					// controls advice instead.
					if(ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CentralAdvanced)
					{
						GUI_TIMELINE.SelectRelated(punto_mas_cercano.ATLAS_ObjDataKeeper.ObjDat);
						SPEED_Counter.Refresh();
					}
					else
					{
						ControlsAdvice(false);
					}
				}
				else if(ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CentralAdvanced)
				{
					punto_mas_cercano.ATLAS_ObjDataKeeper.ObjDat.AdH.ToogleSelect();
					GUI_TIMELINE.SelectRelated(punto_mas_cercano.ATLAS_ObjDataKeeper.ObjDat);
				}
				else
				{
					ControlsAdvice(false);
				}
			}
			else if(ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CentralAdvanced)
			{
				punto_mas_cercano.ATLAS_ObjDataKeeper.ObjDat.AdH.ToogleSelect();
			}
			else
			{
				ControlsAdvice(false);
			}
		}
		else
		{
			// A single click flashes the object once at least three objects are in play, shows its
			// translated name for 4 s on free stages, and recentres the camera on the hit point.
			if(GV.STAGEs.main.GOs.InPlay.n_counter >= 3)
			{
				punto_mas_cercano.ATLAS_ObjDataKeeper.ObjDat.AdH.Flash(this);
			}

			if(GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.free)
			{
				ame.GUI_CONTROLLER_Script.GUI_FLASH_Script.RefreshFlashMsg(punto_mas_cercano.ATLAS_ObjDataKeeper.ObjDat.informacion.nameTRANSLATED, 4.0f);
			}

			ame.MouseOrbit_Script.mover_centro_de_camara(punto_mas_cercano.RaycastHit.point);
		}
	}
	
	/// <summary>
	/// Shows the controls message from translation entry 580. A forced call always shows it. An
	/// unforced call shows it only if it is the first ControlsAdvice call of the session and the
	/// "secure_level_3" preference isn't stored yet.
	/// </summary>
	public void ControlsAdvice(bool forzar)
	{
		// Forced calls also count, so after any forced call an unforced one no longer shows the
		// message.
		ame.ControlsMsgChecker++;

		if(forzar || (ame.ControlsMsgChecker == 1 && !PlayerPrefs.HasKey("secure_level_3")))
		{
			ame.GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.Clear();
			ame.GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.AddMsg(new FlashMsg(GV.TRANS.ATArr[580].val, 60.0f, flashtype.undefined, flashpos.center,0.0f,0.0f,ame.GUI_CONTROLLER_Script.GUI_TUTORIAL_Script.TX_keyboard)); 
		}

		// The first unforced call stores the preference key, so unforced calls never show the
		// message again in later sessions.
		if(!forzar && !PlayerPrefs.HasKey("secure_level_3"))
		{
			PlayerPrefs.SetString("secure_level_3", string.Empty);
			PlayerPrefs.Save();
		}
	}
		
	/// <summary>
	/// Handles a long click on an object on free and test stages when HidenObjectsAlert returns
	/// false. It places a label, adds a label point or colours the object, depending on the tool.
	/// </summary>
	public void TrazarHitCorto(HITTING_lib.ATLAS_HitPoint punto_mas_cercano)
	{
		if(!ame.GUI_CONTROLLER_Script.GUI_TIMELINE_Script.HidenObjectsAlert(new System.EventArgs())
		   && (GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.free
		       || GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.test))
		{
			AsignadorDeInformacion AsignadorDeInformacion_Script = (AsignadorDeInformacion)punto_mas_cercano.AsignadorDeInformacion;

			if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.conecting_line)
			{
				Debug.Log("__TRAZAR_CORTO-tag___");
				ame.LABELS_Script.SetearLabel(punto_mas_cercano);
			}
			if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.moving_line)
			{
				Debug.Log("aaa");
				ame.LABELS_Script.Anadir_Punto_al_multiple_surfaceBackface_POINTARRAY(GV.STAGEs.main.LABELs.selectedLabel,punto_mas_cercano);
			}
			if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.colorize)
			{
				AsignadorDeInformacion_Script.ObjDat.AdH.Set_OverlayColor(GV.STAGEs.main.ACT.CurrentColor);
			}

			// Without a tool, the central menu opens on the Home step: panel 0 on free stages and
			// panel 110 on test stages.
			if(GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.none
			   || GV.STAGEs.main.ACT.AA.MouseTool == AA_lib.mouseTool.camera_orbit)
			{
				if(GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.free)
				{
					if(ame.GUI_CONTROLLER_Script.GetCurrentStep() == GUI_lib.GUIStep.Home)
					{
						ShowCentralMenu(punto_mas_cercano, 0);
					}
				}
				else if(GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.test)
				{
					if(ame.GUI_CONTROLLER_Script.GetCurrentStep() == GUI_lib.GUIStep.Home)
					{
						Debug.Log("TRAZAR_CORTO 2___");
						ShowCentralMenu(punto_mas_cercano, 110);
					}
				}
			}
		}
		
		// Set whatever the stage or tool, so AccionActual is asked to create a runtime state after
		// every long click.
		ame.ACT.CrearStateRuntime = true;
		ame.ACT.CrearStateRuntime_counter = 0;
	}
	
	
	/// <summary>
	/// Marks the central GUI as under the mouse so other code treats the pointer as over it, then
	/// anchors the menu effects at the clicked point's screen position.
	/// </summary>
	public void ShowCentralMenu(HITTING_lib.ATLAS_HitPoint punto_mas_cercano,int panel)
	{
		GV.STAGEs.main.ACT.AA.MouseOverGUI_CENT = true;
		ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CentralMenu = panel;
		ame.GUI_CONTROLLER_Script.GUI_TOOLS_Script.CentralHitPoint = punto_mas_cercano;
		// WorldToScreenPoint returns a Vector3, and the cast to Vector2 drops its depth.
		ame.GUI_CONTROLLER_Script.GUI_BAR_Script.SetCENTOnCenterFX((Vector2)Camera.main.WorldToScreenPoint(punto_mas_cercano.RaycastHit.point));
		ame.GUI_CONTROLLER_Script.GUI_BAR_Script.SetCentralFX(new FxHandler(ame.GUI_CONTROLLER_Script.GUI_BAR_Script.CENT_SuperTools));
	}
	
	
	public void TrazarMegaClick(HITTING_lib.ATLAS_HitPoint punto_mas_cercano)
	{
	}

	// Referencias del cursor (Awake) y su estado
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct CursorRefs
	{
		internal AccionActual ACT;
		internal STATER_Script STATER_Script;
		internal TEST_Script TEST_Script;
		internal ViewMODE_Script ViewMODE_Script;
		internal LABELS_Script LABELS_Script;
		internal PAGES_Script PAGES_Script;
		internal COMPS_Script COMPS_Script;
		internal OrientarPlano OrientarPlano_Script;
		internal OrientarBisturi OrientarBisturi_Script;
		internal GUI_CONTROLLER GUI_CONTROLLER_Script;
		internal GUI_TIMELINE GUI_TIMELINE_Script;
		internal GUI_TOOLS GUI_TOOLS_Script;
		internal GUI_TESTCREATOR GUI_TESTCREATOR_Script;
		internal MouseOrbit MouseOrbit_Script;
		internal ControlZoom ControlZoom_Script;
		internal LastClick[] LastClicks;
		internal bool Show_TimedCursor;
		internal int ControlsMsgChecker;
	}

	/// <summary>
	/// All access goes through this one field, so the assignments in Awake change the stored struct
	/// itself rather than a copy.
	/// </summary>
	private CursorRefs ame;

	// Rectangulo del item que se esta dibujando en las rejillas de GUI_BOOK
	public Rect ItemArea;

	// Copia de la textura con otro tamano; filtro 0: pixel mas cercano, si no bilineal
	public Texture2D TextureResize(Texture2D source, int width, int height, int filtro)
	{
		// Creates a new texture, which the caller owns; the source is never changed. Reading
		// pixels requires the source texture to be readable.
		Texture2D result = new Texture2D(width, height);
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				// Sampling uses pixel centres in 0–1 space. For example, shrinking a 4-px-wide
				// source to 2 px reads source columns 1 and 3 with nearest filtering.
				float u = (x + 0.5f) / width;
				float v = (y + 0.5f) / height;
				if (filtro == 0)
					result.SetPixel(x, y, source.GetPixel((int)(u * source.width), (int)(v * source.height)));
				else
					result.SetPixel(x, y, source.GetPixelBilinear(u, v));
			}
		}
		// Apply uploads the SetPixel changes to the GPU. Without it, the returned texture would
		// not show the new pixels when drawn.
		result.Apply();
		return result;
	}
}
