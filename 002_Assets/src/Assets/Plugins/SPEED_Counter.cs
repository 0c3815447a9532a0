/*
 * Static entry points forward calls to the ALL libraries: three run only when the XOR of two
 * integer keys matches a constant, one forwards a server call directly, and Refresh repaints the
 * selection of objects in play.
 */
using UnityEngine;
using System.Runtime.InteropServices;

using ALL;

public class SPEED_Counter : MonoBehaviour
{

	public string TRANS_SlowSpeed = "";

	[StructLayout(LayoutKind.Auto)]
	internal struct ScriptRefs
	{
		internal MouseOrbit MouseOrbit_Script;
		internal TEST_Script Test_Script;
		internal STATER_Script Stater_Script;
		internal ControlZoom ControlZoom_Script;
		internal AccionActual AccionActual_Script;
		internal ViewMODE_Script ViewMode_Script;
		internal LABELS_Script Labels_Script;
		internal PAGES_Script Pages_Script;
		internal FOLDERS_Script Folders_Script;
		internal GUI_CONTROLLER GUI_CONTROLLER_Script;
		internal GUI_TOOLS GUI_TOOLS_Script;
		internal GUI_TESTCREATOR GUI_TESTCREATOR_Script;
		internal Vector3 CircleScreenPos;
		internal float CircleSize;
		internal bool Coloreando;
		internal bool LAST_Coloreando;
		internal bool Borrando;
		internal bool LAST_Borrando;
	}

	/// <summary>
	/// Calls ComunicateWithSever only when key1 XOR key2 is 76, for example 70 and 10; any other
	/// pair loops forever and never returns.
	/// </summary>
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
	/// <summary>
	/// Same key check with 98, for example 96 and 2, before inverting the selected structures.
	/// </summary>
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
	/// <summary>
	/// Returns the backup page only when the keys XOR to 17, for example 16 and 1.
	/// </summary>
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

	internal static void Print_Completion(ALL.TASK_lib.TASK_ITEM item, ALL.ENLACER_lib.ATLAS_Instruction instruction, string[] args)
	{
		ALL.ENLACER_lib.ComunicateWithSever(item, instruction, args);
	}

	// Vuelve a pintar la seleccion de todos los objetos en juego
	public static void Refresh()
	{
		ALL.ObjDat[] objs = GV.STAGEs.main.GOs.InPlay.Get_objs();
		for (int i = 0; i < objs.Length; i++)
		{
			// The first null ends the loop, so entries after it are not refreshed.
			if (objs[i] == null) break;
			objs[i].AdH.RefreshSelect();
		}
	}
}
