public static partial class Global {
	internal static int Ⴐ(string text){
		return int.Parse(text);
	}
}
