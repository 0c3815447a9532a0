// nombres de las MultiTASK de arranque de LOADER_Script
public static class PathLOAD
{
	public const string Sync_MTask = "TASKmsg_WebOptions";		// la que busca LOADER_Script.Setear_WEBOPTIONS
}
