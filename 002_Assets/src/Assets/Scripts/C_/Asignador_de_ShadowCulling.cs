/*
 * Static wrappers forward a mouse tool to AA_lib.Set_MouseTool; cambiar_herramienta first casts an
 * int to mouseTool.
 */
using UnityEngine;
using ALL;

public class Asignador_de_ShadowCulling : MonoBehaviour {
	internal static void Set_MouseTool(AA_lib.mouseTool tool, int key1, int key2) {
		AA_lib.Set_MouseTool(tool);
	}

	internal static void cambiar_herramienta(int tool) {
		AA_lib.Set_MouseTool((AA_lib.mouseTool)tool);
	}
}
