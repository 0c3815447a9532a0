/*
 * Caches a GUI_CONTROLLER from the scene on Awake, then StartGUITranslations resets the global
 * translation store, registers a task item with the MultiTASK, has the controller deserialize the
 * translation pack and build the tutorial, and marks the item ready. Awake must run before
 * StartGUITranslations, which reads controllerRef.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using ALL;

public partial class TRANSLATIONS_Script : MonoBehaviour
{
	#region ATRIBUTOS


	public bool TranslationQuerried;
	[StructLayout (LayoutKind.Auto)]
	internal struct SceneRefs
	{
		internal bool isReady;
		internal MouseOrbit mouseOrbit;
		internal ControlZoom controlZoom;
		internal AccionActual accionActual;
		internal LABELS_Script labels;
		internal HISTOLOGYS_Script histologys;
		internal GUI_CONTROLLER guiController;
		internal LOADER_Script loader;
		internal Illumination_Script illumination;
		internal Light sceneLight;
		internal Camera sceneCamera;
	}
	
	private LOADER_Script.PACKITEM.Ⴄ controllerRef;
	#endregion
	
	
	#region MONOBEHARVIOUR
	
	public void Awake ()
	{
		TRANSLATIONS_Script self;
		GUI_CONTROLLER component;
		self						= this;
		// If GameObject.Find finds no object it returns null, and GetComponent then throws.
		component					= ((GUI_CONTROLLER)(GameObject.Find (GUI_CURSOR.Ⴓ (1717595579, 2)).GetComponent (typeof (GUI_CONTROLLER))));
		self.controllerRef.Ⴈ		= component;
	}
	#endregion
	
	public void StartGUITranslations (ALL.TASK_lib.MultiTASK MT)
	{
		ALL.TASK_lib.TASK_ITEM _new;
		Debug.Log (AbstractObject.Ⴓ (153644130, 3));
		GENERATE_GUI_TRANSLATIONS (MT);
		_new = MT.Add_ITEM (new ALL.TASK_lib.TASK_ITEM (OrientarPlano.Ⴃ (773426421, 4)));
		controllerRef.Ⴈ.DeserializeTRANSPACK ();
		controllerRef.Ⴈ.GUI_TUTORIAL_Script.CrearTutorial ();
		// The item is marked ready only after deserialization and tutorial creation have both
		// returned.
		_new.Set_ITEM_Ready ();
		TranslationQuerried = true;
	}
	
	public static void GENERATE_GUI_TRANSLATIONS (ALL.TASK_lib.MultiTASK MT)
	{
		// Any previous entries are discarded and room is made for 1000 translations.
		GV.TRANS.count = 0;
		GV.TRANS.ATArr = new ALL.TRANS_lib.ATLAS_Translation[1000];
	}
	
	internal static Color Ⴐ (Color color, float hueShift, int key, int check)
	{
		return ALL.COLOR_lib.variar_Hue (color, hueShift);
	}
}
