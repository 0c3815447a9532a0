// nombres de las claves de PlayerPrefs que usa LOADER_Script
public static class ATLAS_PP
{
	public const string GUIMOD = "GUIMOD";							// escala del GUI (GUI_CONTROLLER.GUIScale)
	public const string LOGINCOUNTER = "LOGINCOUNTER";				// veces que se ha arrancado
	public const string COMPCOUNTER = "COMPCOUNTER";				// composiciones abiertas
	public const string CERT_NEXTUPDATECHECK = "CERT_NEXTUPDATECHECK";
	public const string CERT_LASTUPDATE = "CERT_LASTUPDATE";
}
