// llaves guardadas de la cuenta (acceso web, "_FORGOT" en LOADER_Script)
public static class PageView_Ext_Class
{
	public static string SaveKEYS = string.Empty;
}
