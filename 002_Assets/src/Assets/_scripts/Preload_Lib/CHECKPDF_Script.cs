using System.Collections;
using ALL;

// ayudas del acceso web de LOADER_Script (LOADER_SS.cs)
public static class CHECKPDF_Script
{
	public static bool Adreno;		// la GPU tiene el fallo de Adreno (LOADER_Script.CheckAdrenoBug)

	// antes de hablar con el servidor de cuentas: esperar a que terminen las descargas en curso
	public static IEnumerator ResetServer()
	{
		while (GV.ENLACER.Descargas_Actuales > 0)
			yield return null;
	}
}
