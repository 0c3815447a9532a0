public static partial class RESPONSE_Script {
	internal static string Ⴄ(string a, string b, string c){
		return string.Concat(a, b, c);
	}
}
