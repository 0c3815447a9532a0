// avisos de LOADER_Script
public static class WA
{
	public const string STR_GraphLVL = "Graphics shader level";
}
