public static class Matcher
{
	public static bool Coincidencia(string a, string b)
	{
		return string.Equals(a, b);
	}
}
