public static partial class GV_packs {
	// Estado de la conexión con el servidor (GV.ENLACER.Connection).
	// Las versiones del código llaman al mismo estado con nombres distintos: son el mismo valor.
	public enum ConnectioState {
		Ready,					// conectado: ENLACER_lib.ComenzarDescargasPendiente lanza las descargas
		Connecting,
		Lost,					// la última respuesta falló: las descargas esperan a la reconexión
		LOST = Lost,
		Offline = Lost,
		Disconnected = Lost,
		Looting = Ready
	}
}
