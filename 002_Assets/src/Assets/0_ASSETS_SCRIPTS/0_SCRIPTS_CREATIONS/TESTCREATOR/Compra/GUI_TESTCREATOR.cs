/*
 * Draws a three-step IMGUI window that fills in the TEST_Script component on the main camera from
 * the current stage, then saves the stage as a document. Awake caches the collaborating components
 * once. After that, the caller invokes MakeTESTCREATOR_window during its GUI pass, GUI.Window
 * calls back into Cargar_TESTCREATOR_Window, and that callback hands the stored rectangle to
 * MakeCONTENTS. PASO picks the step that is drawn. Step 0 starts or cancels, step 1 removes labels
 * whose anchor is hidden and copies the camera and label list into TEST_Script, and step 2 picks a
 * Test_MODE and, on OK, starts the save coroutine. The label scans read the shared
 * GV.STAGEs.main.LABELs.selectedLL.
 */
using UnityEngine;
using ALL;


public class GUI_TESTCREATOR : MonoBehaviour
{

	public Texture2D gui_NEXT;
	public Texture2D gui_PREV;
	public Texture2D gui_OK;

	/// <summary>
	/// Count of labels whose anchor point is not visible, recomputed by CheckDeletableLabels. It
	/// can lag the real state by up to ten frames.
	/// </summary>
	public int DeletableLabels;
	/// <summary>
	/// Current step of the window: 0, 1 and 2 draw content, CambiarPaso keeps it within 0..3, and
	/// the OK button sets it to -1.
	/// </summary>
	public int PASO;

	struct Components
	{
		public GUI_CONTROLLER GUI_COMPONENT;
		public AccionActual ACCION_COMPONENT;
		public MouseOrbit MOUSEORBIT_COMPONENT;
		public Deserializador_Script Deserializador_COMPONENT;
		public ControlZoom ZOOM_COMPONENT;
		public TEST_Script TEST_COMPONENT;
		public LABELS_Script LABELS_COMPONENT;
		public PAGES_Script PAGES_COMPONENT;
		public COMPS_Script COMPS_COMPONENT;
	}
	Components A_data;

	/// <summary>
	/// Stores the window's position and size between calls, because GUI.Window returns the
	/// rectangle each time it is drawn.
	/// </summary>
	public Rect TESTCREATOR_windowRectangle = new Rect(400, 200, 200, 200);
	/// <summary>
	/// IMGUI window ID, which has to differ from every other GUI.Window ID used in the same GUI
	/// pass.
	/// </summary>
	public int window_number = 17;

	/// <summary>
	/// Looks up each component by type name and casts it. The main camera and the four named
	/// manager objects must exist at this point, because GameObject.Find returns null for a missing
	/// name and the chained GetComponent call then throws.
	/// </summary>
	public void Awake()
	{
		A_data.GUI_COMPONENT = (GUI_CONTROLLER)this.GetComponent("GUI_CONTROLLER");
		A_data.ACCION_COMPONENT = (AccionActual)Camera.main.GetComponent("AccionActual");
		A_data.MOUSEORBIT_COMPONENT = (MouseOrbit)Camera.main.GetComponent("MouseOrbit");
		A_data.Deserializador_COMPONENT = (Deserializador_Script)GameObject.Find("DOCUMENT_MANAGER").GetComponent("Deserializador_Script");
		A_data.ZOOM_COMPONENT = (ControlZoom)Camera.main.GetComponent("ControlZoom");
		A_data.TEST_COMPONENT = (TEST_Script)Camera.main.GetComponent("TEST_Script");
		A_data.LABELS_COMPONENT = (LABELS_Script)GameObject.Find("LABELS_MANAGER").GetComponent("LABELS_Script");
		A_data.PAGES_COMPONENT = (PAGES_Script)GameObject.Find("PAGES_MANAGER").GetComponent("PAGES_Script");
		A_data.COMPS_COMPONENT = (COMPS_Script)GameObject.Find("COMPS_MANAGER").GetComponent("COMPS_Script");
	}

	/// <summary>
	/// Has to be called from a GUI pass. Assigning the result keeps the window's rectangle up to
	/// date.
	/// </summary>
	public void MakeTESTCREATOR_window()
	{
		TESTCREATOR_windowRectangle = GUI.Window(window_number, TESTCREATOR_windowRectangle, Cargar_TESTCREATOR_Window, "");
	}

	public void Cargar_TESTCREATOR_Window(int windowID)
	{
		MakeCONTENTS(TESTCREATOR_windowRectangle);
	}


	public void MakeCONTENTS(Rect WindowRect)
	{

		// Refreshes DeletableLabels only on frames 1, 11, 21 and so on, so the label scan does not
		// run on every GUI event.
		if(Time.frameCount%10 == 1)
		{
			CheckDeletableLabels();
		}

		if(PASO==0)
		{
			A_data.GUI_COMPONENT.GUI_LABELS=true;

			// When no test is active, the NEXT button appears only if the stage has at least one
			// label.
			if(A_data.TEST_COMPONENT.TestActivo==false)
			{
				GUI.Label(new Rect(10, 20, WindowRect.width-20, 120), GV.TRANS.ATArr[370].val);

				if(GV.STAGEs.main.LABELs.LabelsCOUNT>0)
				{
					if(GUI.Button(new Rect(WindowRect.width-42, WindowRect.height-42, 32, 32), gui_NEXT))
					{
						CambiarPaso (1);
					}
				}

			}else
			{
				// When a test is already active, it can be switched off only if
				// USER_DEMO_lib.Is_User_Anonymous returns true for the registered user ID and the
				// test's Creator; otherwise only a label is shown.
				if(USER_DEMO_lib.Is_User_Anonymous(GV.USER.CREDS.IDRegistrado, A_data.TEST_COMPONENT.Creator))
				{
					if(GUI.Button(new Rect(10, 20, WindowRect.width-20, 120), GV.TRANS.ATArr[371].val))
					{
						A_data.TEST_COMPONENT.TestActivo = false;
						A_data.TEST_COMPONENT.Test_MODE = Test_MODE.OFF;
					}
				}else
				{
					GUI.Label(new Rect(10, 20, WindowRect.width-20, 120), GV.TRANS.ATArr[372].val);
				}
			}

			// Steps 0 and 1 keep the camera-moving mouse tool active, so the user can frame the
			// view that step 1 will capture.
			if(GV.STAGEs.main.ACT.AA.MouseTool != AA_lib.mouseTool.MOVECAM)
			{
				AA_lib.Set_MouseTool(AA_lib.mouseTool.MOVECAM);
			}

			// Leaves the creator and returns the GUI to the REQUEST_DATA step with the page
			// extension interface, then clears the mouse tool.
			if(GUI.Button(new Rect (10, WindowRect.height -42 ,32,32), gui_PREV))
			{
				A_data.GUI_COMPONENT.GUI_BAR_Script.Set_ExtensionInterface(A_data.GUI_COMPONENT.GUI_EXTENSION_Script.IF_EXT_PAGE);

				A_data.GUI_COMPONENT.SetCurrentStep(GUI_lib.GUIStep.REQUEST_DATA);
				A_data.GUI_COMPONENT.GUI_BAR_Script.CheckVisibilities();
				AA_lib.Set_MouseTool(AA_lib.mouseTool.NONE);
			}
		}

		if(PASO==1)
		{
			A_data.GUI_COMPONENT.GUI_LABELS=true;
			GUI.Label(new Rect(10, 20, WindowRect.width-20, 60), GV.TRANS.ATArr[373].val);


			// The delete box appears while any label has a hidden anchor. NEXT is offered only
			// once that count reaches 0 and labels remain.
			if(DeletableLabels>0)
			{
				GUI.Box(new Rect(10, 80, WindowRect.width-20, 72), "");
				GUI.Label(new Rect(10, 80, WindowRect.width-20, 40), string.Format(GV.TRANS.ATArr[374].val, $"{DeletableLabels}"));

				// Starts one delayed-delete coroutine per hidden-anchor label. The count stays
				// stale until the next sampled frame.
				GUIContent BUTT_CONTENS = new GUIContent(GV.TRANS.ATArr[375].val, gui_OK);
				if(GUI.Button(new Rect(10, 120, WindowRect.width-20, 32), BUTT_CONTENS))
				{
					eliminar_Labels_Deleteables();
				}
			}

			if(DeletableLabels==0)
			{
				if (GV.STAGEs.main.LABELs.LabelsCOUNT > 0)
				{
					if(GUI.Button(new Rect (WindowRect.width-42, WindowRect.height-42 ,32,32), gui_NEXT))
					{
						// Advances to step 2 and captures the camera view into TEST_Script.
						// MOUSEORBIT x and y are truncated by the int cast, so 37.8 is stored as
						// 37. The target position is stored twice, and the zoom and selected label
						// list are also kept.
						CambiarPaso(1);
						A_data.TEST_COMPONENT.CamX = (int)A_data.MOUSEORBIT_COMPONENT.x;
						A_data.TEST_COMPONENT.CamY = (int)A_data.MOUSEORBIT_COMPONENT.y;
						A_data.TEST_COMPONENT.CameraTarget_Position = GV.STAGEs.main.CAMARA.CameraTargetRealPos;
						A_data.TEST_COMPONENT.CameraTarget_Position_SAVED = GV.STAGEs.main.CAMARA.CameraTargetRealPos;
						A_data.TEST_COMPONENT.Zoom = GV.STAGEs.main.CAMARA.CurrentOrthoSize;
						A_data.TEST_COMPONENT.selectedLL = GV.STAGEs.main.LABELs.selectedLL;
						A_data.TEST_COMPONENT.TestActivo = true;
					}
				}
			}

			if(GUI.Button(new Rect (10, WindowRect.height-42 ,32,32), gui_PREV))
			{
				CambiarPaso (-1);
			}

			if(GV.STAGEs.main.ACT.AA.MouseTool != AA_lib.mouseTool.MOVECAM)
			{
				AA_lib.Set_MouseTool(AA_lib.mouseTool.MOVECAM);
			}
		}

		if(PASO==2)
		{
			// Every draw of step 2 writes the captured camera values back and disables the mouse
			// tool, so the view stays fixed while a mode is chosen.
			AA_lib.Set_MouseTool(AA_lib.mouseTool.NONE);
			A_data.MOUSEORBIT_COMPONENT.x = A_data.TEST_COMPONENT.CamX;
			A_data.MOUSEORBIT_COMPONENT.y = A_data.TEST_COMPONENT.CamY;
			A_data.MOUSEORBIT_COMPONENT.RealXY.x = A_data.TEST_COMPONENT.CamX;
			A_data.MOUSEORBIT_COMPONENT.RealXY.y = A_data.TEST_COMPONENT.CamY;
			GV.STAGEs.main.CAMARA.CurrentOrthoSize = A_data.TEST_COMPONENT.Zoom;
			GV.STAGEs.main.CAMARA.CameraTargetRealPos = A_data.TEST_COMPONENT.CameraTarget_Position;

			GUI.Label(new Rect(10, 20, WindowRect.width-20, 40), GV.TRANS.ATArr[376].val);

			if(GUI.Button(new Rect (10, 50, WindowRect.width-20, 30), GV.TRANS.ATArr[377].val))
			{
				A_data.TEST_COMPONENT.Test_MODE = Test_MODE.MODIFICAR_ALTURA;
			}

			if(GUI.Button(new Rect (10, 80, WindowRect.width-20, 30), GV.TRANS.ATArr[378].val))
			{
				A_data.TEST_COMPONENT.Test_MODE = Test_MODE.MODIFICAR_ANGULO;
			}

			if(GUI.Button(new Rect (10, 110, WindowRect.width-20, 30), GV.TRANS.ATArr[379].val))
			{
				A_data.TEST_COMPONENT.Test_MODE = Test_MODE.MODIFICAR_PORCENTAJE;
			}


			if(A_data.TEST_COMPONENT.Test_MODE == Test_MODE.MODIFICAR_ALTURA)
			{
				GUI.Label(new Rect(60, WindowRect.height-42, WindowRect.width-100, 32), GV.TRANS.ATArr[377].val, "AMATISTA12");
			}

			if(A_data.TEST_COMPONENT.Test_MODE == Test_MODE.MODIFICAR_ANGULO)
			{
				GUI.Label(new Rect(60, WindowRect.height-42, WindowRect.width-100, 32), GV.TRANS.ATArr[378].val, "AMATISTA11");
			}

			if(A_data.TEST_COMPONENT.Test_MODE == Test_MODE.MODIFICAR_PORCENTAJE)
			{
				GUI.Label(new Rect(60, WindowRect.height-42, WindowRect.width-100, 32), GV.TRANS.ATArr[379].val, "AMATISTA6");
			}

			if(GUI.Button(new Rect (10, WindowRect.height-42 ,32,32), gui_PREV))
			{
				CambiarPaso (-1);
				A_data.TEST_COMPONENT.TestActivo = false;
			}

			// OK is shown only after one of the three modes has been picked.
			if(A_data.TEST_COMPONENT.Test_MODE != Test_MODE.OFF)
			{
				if(GUI.Button(new Rect(WindowRect.width-42, WindowRect.height-42, 32, 32), gui_OK, A_data.GUI_COMPONENT.TransparentBut))
				{
					// Restores the captured view and label list before copying the stage into a
					// document. Only the Composicion and Imagen stage types start a save
					// coroutine.
					A_data.MOUSEORBIT_COMPONENT.x = A_data.TEST_COMPONENT.CamX;
					A_data.MOUSEORBIT_COMPONENT.y = A_data.TEST_COMPONENT.CamY;
					GV.STAGEs.main.CAMARA.CameraTargetRealPos = A_data.TEST_COMPONENT.CameraTarget_Position;
					GV.STAGEs.main.CAMARA.CurrentOrthoSize = A_data.TEST_COMPONENT.Zoom;
					GV.STAGEs.main.LABELs.selectedLL = A_data.TEST_COMPONENT.selectedLL;

					if(GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.Composicion)
					{
						StartCoroutine(A_data.COMPS_COMPONENT.CopiarStageToDoc_y_Anadir_Composicion(GV.PAGs.selectedPAG, PAGES_lib.ATLAS_StageTypes.Guardar_Composición_abierta_y_añadirla_como_documento));
					}

					if(GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.Imagen)
					{
						StartCoroutine(A_data.COMPS_COMPONENT.CopiarStageToDoc_y_Anadir_Composicion(GV.PAGs.selectedPAG, PAGES_lib.ATLAS_StageTypes.Guardar_Imagen_abierta_y_añadirla_como_documento));
					}

					// A value of -1 matches none of the step branches, so the window draws nothing
					// until ResetTEST sets PASO back to 0.
					PASO = -1;
					AA_lib.Set_MouseTool(AA_lib.mouseTool.NONE);
				}
			}
		}
	}


	public void CheckDeletableLabels()
	{
		DeletableLabels = 0;
		int a = 0;

		// Walks the selected label list from index 0 and stops at the first null entry or at index
		// Length-2. Every label in that range whose anchor is not visible adds 1 to the count.
		while(a < GV.STAGEs.main.LABELs.selectedLL.Labels.Length - 1)
		{
			if(GV.STAGEs.main.LABELs.selectedLL.Labels[a] == null)
			{
				break;
			}

			if(GV.STAGEs.main.LABELs.selectedLL.Labels[a].Su_PuntoDeAnclaje_esta_visible == false)
			{
				DeletableLabels++;
			}

			a++;
		}

	}

	/// <summary>
	/// Moves by the given delta and clamps to 0..3; for example, PASO 0 with -1 gives -1, which is
	/// clamped back to 0.
	/// </summary>
	public void CambiarPaso(int direccion)
	{
		PASO = PASO + direccion;
		PASO = Mathf.Clamp(PASO, 0, 3);
	}


	public void eliminar_Labels_Deleteables()
	{
		int a = 0;

		// Scans the same range as CheckDeletableLabels, so it deletes exactly the labels counted
		// there.
		while(a < GV.STAGEs.main.LABELs.selectedLL.Labels.Length - 1)
		{
			if(GV.STAGEs.main.LABELs.selectedLL.Labels[a] == null)
			{
				break;
			}

			if(GV.STAGEs.main.LABELs.selectedLL.Labels[a].Su_PuntoDeAnclaje_esta_visible == false)
			{
				base.StartCoroutine(A_data.LABELS_COMPONENT.Borrar_Label_By_Hash_retrasado(GV.STAGEs.main.LABELs.selectedLL.Labels[a]));
			}

			a++;
		}
	}


	/// <summary>
	/// Returns the window to step 0 and marks the test inactive.
	/// </summary>
	public void ResetTEST()
	{
		this.PASO = 0;
		A_data.TEST_COMPONENT.TestActivo = false;
	}

	internal struct CreatorData
	{
		internal GUI_CONTROLLER GUI_COMPONENT;
		internal Deserializador_Script Deserializador_COMPONENT;
		internal RESOURCES_Script RESOURCES_COMPONENT;
		internal LOADER_Script LOADER_COMPONENT;
		internal WELCOME_Script WELCOME_COMPONENT;
		internal bool doble_paso_confirmado;
		internal Vector2 delta_mouse_on_first_step;
	}

	/// <summary>
	/// Forwards doc and PP to DESERIALIZER_lib.Deserializar_MYIMGGALLERY_SUBFUNCTION.
	/// </summary>
	internal static void Ⴄ(System.Xml.XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP, int key1, int key2)
	{
		DESERIALIZER_lib.Deserializar_MYIMGGALLERY_SUBFUNCTION(doc, PP);
	}

	/// <summary>
	/// Returns the label that DESERIALIZER_lib.Deserializar_LABEL_from_DOC_SUBFUNCTION builds from
	/// node.
	/// </summary>
	internal static LABELS_lib.ATLAS_Labels Ⴅ(System.Xml.XmlNode node, int key1, int key2)
	{
		return DESERIALIZER_lib.Deserializar_LABEL_from_DOC_SUBFUNCTION(node);
	}
}
