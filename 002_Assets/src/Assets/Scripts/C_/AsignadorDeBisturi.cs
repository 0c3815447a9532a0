/*
 * Routes a color adjustment by the XOR of two keys: 38 sets luminosity, and any other result
 * varies saturation.
 */
using UnityEngine;
using ALL;

public class AsignadorDeBisturi : MonoBehaviour {
	internal static Color Ⴅ(Color color, float value, int key1, int key2) {
		switch (key2 ^ key1) {
		case 38:
			return COLOR_lib.setear_Luminosidad(color, value);
		case 39:
		default:
			return COLOR_lib.variar_Saturacion(color, value);
		}
	}
}
