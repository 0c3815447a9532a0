using System.Collections;
using UnityEngine;

public static partial class TestForms {
	internal static IEnumerator Ⴅ(string text){
		return text.GetEnumerator();
	}

	internal static bool Ⴅ(){
		return Application.isWebPlayer;
	}

	internal static bool Ⴐ(){
		return Application.isEditor;
	}
}
