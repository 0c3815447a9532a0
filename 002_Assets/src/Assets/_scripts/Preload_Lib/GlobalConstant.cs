using UnityEngine;

public static partial class GlobalConstant {
	internal static string Ⴗ(string a, string b, string c){
		return string.Concat(a, b, c);
	}

	internal static void Ⴗ(string functionName, string a, string b, int c){
		Application.ExternalCall(functionName, a, b, c);
	}
}
