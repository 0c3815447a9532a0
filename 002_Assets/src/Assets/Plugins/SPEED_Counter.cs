using UnityEngine;
using System.Runtime.InteropServices;

using ALL;

public class SPEED_Counter : MonoBehaviour
{

	public string TRANS_SlowSpeed = "";

	[StructLayout(LayoutKind.Auto)]
	internal struct SceneReferences
	{
		internal MouseOrbit mouseOrbit;
		internal TEST_Script testScript;
		internal STATER_Script staterScript;
		internal ControlZoom controlZoom;
		internal AccionActual accionActual;
		internal ViewMODE_Script viewModeScript;
		internal LABELS_Script labelsScript;
		internal PAGES_Script pagesScript;
		internal FOLDERS_Script foldersScript;
		internal GUI_CONTROLLER guiController;
		internal GUI_TOOLS guiTools;
		internal GUI_TESTCREATOR guiTestCreator;
		internal Vector3 position;
		internal float value;
		internal bool flag1;
		internal bool flag2;
		internal bool flag3;
		internal bool flag4;
	}

	internal static void Ⴅ(ALL.TASK_lib.TASK_ITEM item, ALL.ENLACER_lib.ATLAS_Instruction instruction, string[] args, int key1, int key2)
	{
		switch (key2 ^ key1)
		{
			case 76:
				ALL.ENLACER_lib.ComunicateWithSever(item, instruction, args);
				break;
			default:
				while (true) { }
		}

	}
	internal static void Ⴃ(int key1, int key2)
	{
		switch (key2 ^ key1)
		{
			case 98:
				ALL.TOOLS_lib.Invertir_estructuras_Seleccionadas();
				break;
			default:
				while (true) { }
		}
	}
	internal static ALL.PAGES_lib.ATLAS_Pag Ⴀ(int key1, int key2)
	{
		switch (key2 ^ key1)
		{
			case 17:
				return ALL.PAGES_lib.RecuperarBACKUP();
			default:
				while (true) { }
		}
	}
}
