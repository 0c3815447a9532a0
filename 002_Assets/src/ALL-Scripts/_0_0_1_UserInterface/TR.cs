// identificadores de las tareas de arranque y texto de un GUI sin traducir (LOADER_Script)
public static class TR
{
	public const string TASKmsg_WebOptions = "WebOptions";		// LOADER_Script.Setear_WEBOPTIONS la da por lista
	public const string TASKmsg_WelcomeMsg = "WelcomeMsg";
	public const string NOTR = "NOTR";
}
