// mensajes de arranque de LOADER_Script (registro y errores)
public static class ERR
{
	public const string STR_Starting_AR_Learn = "Starting AR Learn";
	public const string WTF_Device = "Device not supported";
	public const string STR_LoginCounter = "Login counter: ";
	public const string STR_CompCounter = "Compositions counter: ";
	public const string STR_CertCheck = "Certificate update check: ";
}
