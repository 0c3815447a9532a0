// Estado del cargador de modificaciones (mods) del ATLAS: mientras hay un mod activo, los paneles muestran menos controles
public static class MODDING_LOADER_Script {

	public static bool MD_IS_ACTIVE = false;

}
