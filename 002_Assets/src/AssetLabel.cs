// Etiquetas del origen de una carga de composición (COMPS_Script.Cargar_Composicion)
public static class AssetLabel
{
	public const string COMP = "COMP";
}
