/*
 * Chooses how to transform a string from the XOR of two integer keys.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class ESTRUCTURES_Script : MonoBehaviour
{
	internal static string TransformText(string text, int keyA, int keyB)
	{
		// Only the XOR counts: keys 16 and 32 give 48.
		switch (keyB ^ keyA)
		{
		case 48:
			return ALL.ENC_lib.FriendlizeEncode64_Url(text);
		case 49:
			return text.ToUpper();
		default:
			while (true)
			{
			}
		}
	}
}
