public static partial class PARAGRAPH_Def {
	internal static bool Ⴅ(string a, string b){
		return a == b;
	}
}
