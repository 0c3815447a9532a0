/*
 * Static helpers forward to COLOR_lib and ENC_lib. The color call ignores both keys, and the
 * string call picks its encoder by key XOR.
 */
using UnityEngine;

public class AsignadorDeHistologia : MonoBehaviour {
	internal static Color Ⴅ(Color color, float value, int key1, int key2) {
		return ALL.COLOR_lib.variar_Luminosidad(color, value);
	}

	internal static string Ⴓ(string text, int key1, int key2) {
		// XOR 41 calls Generate_Unique_Name; 43 and every other value fall through to
		// StrTo64String.
		switch (key2 ^ key1) {
		case 41:
			return ALL.ENC_lib.Generate_Unique_Name(text);
		case 43:
		default:
			return ALL.ENC_lib.StrTo64String(text);
		}
	}

	internal static string EncodeText(string text) {
		return ALL.ENC_lib.StrTo64String(text);
	}
}
