/*
 * Draws the contents of an error window with the immediate-mode GUI: the window callback hands the
 * stored window rectangle to MakeCONTENTS, which centres a fixed 440x320 group and lays out a
 * title, an optional image and a message inside it. Which buttons follow depends on the connection
 * state. While offline, a reconnect button only sets GV.ENLACER.Reconnecting. Otherwise there may
 * be a back button, also fired by Escape, and up to two buttons that open web links. Awake must
 * run first, because the back button reads the GUI_CONTROLLER found there.
 */
using UnityEngine;
using ALL;
using static ALL.ENLACER_lib;
using static ALL.GUI_lib.ERROR;

public class GUI_ERROR : MonoBehaviour {

	//ERROR VARS 
	public bool ShowERROR;
	public ERROR_data ERROR_data;
	public Rect CentralArea = new Rect( 0 , 0 , 440 , 320 );
	public Rect ERROR_windowRectangle = new Rect(200, 200, 200, 200);
	public int window_number= 21;

	//INSTANCIAS
	GUI_CONTROLLER GUI_CONTROLLER_Script;
	LOADER_Script LOADER_Script;
	Deserializador_Script Deserializador_Script;

	/// <summary>
	/// GameObject.Find returns null when no object has that name, and GetComponent on that null
	/// then throws.
	/// </summary>
	void Awake(){
		GUI_CONTROLLER_Script = GetComponent<GUI_CONTROLLER>();
		Deserializador_Script = GameObject.Find("ATLAS_MANAGER").GetComponent<Deserializador_Script>() as Deserializador_Script;
		LOADER_Script = GameObject.Find("LoaderPanel").GetComponent<LOADER_Script>() as LOADER_Script;
	}
	

	/// <summary>
	/// windowID is not read; the layout always uses ERROR_windowRectangle.
	/// </summary>
	public void Cargar_ERRORWINDOW_window(int windowID) {
		
		//VENTANA GENERAL
		MakeCONTENTS(ERROR_windowRectangle);
		
	}
	
	
	public void MakeCONTENTS(Rect WindowRect){
		//DEFINIR ÁREA CENTRADA
		CentralArea.width = 440;
		CentralArea.height = 320 ;
		// With the default 200x200 window rectangle, x = 100 - 220 = -120, and y = 100 - 160 =
		// -60.
		CentralArea.x = (WindowRect.width / 2) - (CentralArea.width / 2) ;
		CentralArea.y = (WindowRect.height / 2) - (CentralArea.height / 2);
		
		//"fondo"
		GUI.BeginGroup(CentralArea);
		
		//"espacio de error"
		float error_LabelX = 0f;
		// The text starts at x 0 with width 400. When an image is drawn, x moves to 150 and the
		// width drops to 250, so the message sits to the right of the 128px image.
		float error_LabelWIDTH = CentralArea.width - 40f;
		
		//TITULO
		GUI.Label(new Rect(10, 52, error_LabelWIDTH, 20), ERROR_data.ErrorTITLE, (GUIStyle)MouseOrbit.Ⴗ(1197317949, 5));
		
		//IMAGEN
		if(ERROR_data.ErrorTXT != null){
			GUI.DrawTexture(new Rect(10, 82, 128, 128), ERROR_data.ErrorTXT as Texture, ScaleMode.StretchToFill, true, 1);
			error_LabelX = error_LabelX + 150f;
			error_LabelWIDTH = error_LabelWIDTH-150f;
		}
		
		//MENSAJE
		GUI.Label(new  Rect( error_LabelX , 82 ,error_LabelWIDTH , 230 ) , ERROR_data.ErrorMSG , (GUIStyle)CameraProjecter_Script.Ⴅ(875872860, 0));
		
		//BOTÓN RECONEXIÓN
		if(GV.ENLACER.Connection == GV_packs.ConnectioState.Offline){
			//BOTÓN RECONEXIÓN
			if(GV.ENLACER.Reconnecting == false){
				//si se agotaron los intentos no se ofrece la reconexión
				if(GV.ENLACER.LostOnDP.intentos < GV.ENLACER.IntentosDescargaEnCasoError+1){
					//BOTÓN RECONEXIÓN
					if(GUI.Button( new Rect( 10 , (CentralArea.height - 40) , (CentralArea.width - 20), 40 ) , AbstractObject.Ⴓ(153644303, 3) , (GUIStyle)GUI_CURSOR.Ⴓ(1717595328, 6))){
						// Once set, the button stops drawing, because it is only shown while
						// Reconnecting is false.
						GV.ENLACER.Reconnecting = true; 
					}
				}
			}
		}
		else {
			//BOTONES DE ERROR
			if(ERROR_data.STOPGAME == false){
				if( ERROR_data.ShowBackButton == true){
					//BOTÓN DE VOLVER
					if (GUI.Button(new Rect(0f,0f,32.0f,32.0f), GUI_CONTROLLER_Script.GG.gui_prev as Texture2D, GUI_CONTROLLER_Script.TransparentBut) || (Input.GetKeyUp(KeyCode.Escape) && GUI_CONTROLLER_Script.GUI_KEYBOARD_Script.ListenESC)){ 
						
						//EXIT ERROR
						GUI_CONTROLLER_Script.GUI_KEYBOARD_Script.ListenESC = false;
						// ListenESC is cleared first so that Escape cannot close the window again
						// until something sets it back.
						GV.ENLACER.Close_ErrorFX();
					}
				}
			}
			
			//ENLACES WEB
			//NOMBRES PARA LOS  ENLACES
			Rect link1NameRectArea= new Rect( ((CentralArea.width)/2) + 5 , (CentralArea.height - 120) , ((CentralArea.width)/2)-10 , 120 );
			// Link 2 takes the left half and link 1 the right half, each 210 wide, in the bottom
			// 120px.
			Rect link2NameRectArea= new Rect( 5 ,  (CentralArea.height - 120) ,((CentralArea.width)/2)-10 , 120 );

			//VERIFICA ESPACIO DISPONIBLE
			if( GUI_IMGCREATOR.Ⴃ( ERROR_data.link2_url , string.Empty , 778 , 806 ) ) {
				//BOTON LINK 2
				if (GUI.Button( link2NameRectArea , ERROR_data.link2_msg , (GUIStyle)GUI_CURSOR.Ⴓ(1717595333, 3))){
					Application.OpenURL( ERROR_data.link2_url );
				}
			}
			else {
				//crear espacio para titulo centrado
				link1NameRectArea.x = 5;
				// Without link 2, link 1 widens to 430, spanning nearly the whole group.
				link1NameRectArea.width = CentralArea.width - 10;
			}

			//BOTON LINK 1
			if( GUI_IMGCREATOR.Ⴃ( ERROR_data.link1_url , string.Empty , 750 , 706 ) ) {
				if (GUI.Button( link1NameRectArea , ERROR_data.link1_msg , (GUIStyle)GUI_CURSOR.Ⴓ(1717595334, 0))){
					Application.OpenURL( ERROR_data.link1_url );
				}
			}
		}
		//FIN WINDOW
		GUI.EndGroup();
		
	}

	internal static System.Type ObtenerTipo(object o){
		// A null argument throws NullReferenceException.
		return o.GetType();
	}

	internal static HashDate Ⴈ(System.Xml.XmlDocument doc, ATLAS_PendienteDeProcesamiento ATLAS_PendienteDeProcesamiento, int key1, int key2){
		// key1 and key2 are not read; the result comes straight from the deserializer helper.
		return DESERIALIZER_lib.Deserializar_HASHDATE_SUBFUNCTION(doc, ATLAS_PendienteDeProcesamiento);
	}
}
