// Nombres de los objetos de la escena y textos fijos de los scripts de la camara
public static class TXT
{
	public const string PivotCutPlane = "Plano_Visible";
	public const string StageControler = "AREAS_Controller";
	public const string HierarchyControler = "AREAS_Controller";
	public const string Estructura = "ESTRUCTURES_HANDLER";
	public const string AmbientLightsControler = "HISTOLOGYS_HANDLER";
	public const string BisturiController = "PLANO";

	// Por idioma (FOLDERS_lib.SchemeLanguage: ML, ES, EN)
	public static readonly string[] INTENSITY = { "Intensity", "Intensidad", "Intensity" };
}
