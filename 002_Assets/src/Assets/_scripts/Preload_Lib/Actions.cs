public static partial class Actions {
	internal static bool Ⴈ(bool value){
		return System.Convert.ToBoolean(value);
	}

	internal static string Ⴈ(string value){
		return System.Convert.ToString(value);
	}
}
