/*
 * Holds a label's scene references: Awake takes AccionActual from the main camera, and
 * GUI_CONTROLLER, LABELS_Script, GUI_MODALWINDOW and GUI_TESTCREATOR from the objects named
 * "script", "FX" and "ObjectsDirector".
 */
using UnityEngine;
using static ALL.TASK_lib;

public class AtlasLabel_OnClick_Script : MonoBehaviour{
	
		

	public GUIText GUITextLabel_Script;



		// Variables Globales
		public ALL.LABELS_lib.ATLAS_Labels AL;



		// tiempo para ayudar la doble pulsacion del click
		public float LabelHash;



		//SCRIPTMANAGERS
		public AccionActual AccionActual_Script;
	public GUI_CONTROLLER GUI_CONTROLLER_Script;

	public LABELS_Script LABELS_Script;

	private GUI_MODALWINDOW GUI_MODALWINDOW_Script;
	private GUI_TESTCREATOR GUI_TESTCREATOR_Script;




	/// <summary>
	/// If any of those objects is missing, or no camera is tagged MainCamera, Awake throws.
	/// </summary>
	public void Awake(){

		AccionActual_Script = (AccionActual)(Camera.main.GetComponent(typeof(AccionActual)));
		GUI_CONTROLLER_Script = (GUI_CONTROLLER)(GameObject.Find("script").GetComponent(typeof(GUI_CONTROLLER)));

		GUI_MODALWINDOW_Script = (GUI_MODALWINDOW)(GameObject.Find("FX").GetComponent(typeof(GUI_MODALWINDOW)));
		GUI_TESTCREATOR_Script = (GUI_TESTCREATOR)(GameObject.Find("ObjectsDirector").GetComponent(typeof(GUI_TESTCREATOR)));

		LABELS_Script = (LABELS_Script)(GameObject.Find("script").GetComponent(typeof(LABELS_Script)));
	}	//-> void Awake()

	/// <summary>
	/// Returns Unity's persistent data folder path for the application.
	/// </summary>
	internal static string Ⴓ(int key1, int key2){
		return Application.persistentDataPath;
	}
}
