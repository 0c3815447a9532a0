/*
 * Static helper passes a length straight to a library creation call.
 */
using UnityEngine;

public class TEXTURES_Script : MonoBehaviour {

	public TEXTURES_Script () {
	}

	internal static void Ⴐ(int length, int key1, int key2) {
		ALL.HISTOLOGYS_lib.Create_GAME_HISTOLOGYS(length);
	}
}
