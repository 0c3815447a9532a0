using System;
using ALL;

// Utilidades de GUI_HOTCOMP
public static class Func {

	// texto comprimido con zlib y codificado en base64 (alfabeto de url); lo que no se puede descomprimir se usa tal cual
	public static string Decompress(string data) {
		string b64 = data.Replace('_', '/').Replace('-', '+');
		b64 += new string('=', (4 - b64.Length % 4) % 4);
		try {
			return Ionic.Zlib.ZlibStream.UncompressString(Convert.FromBase64String(b64));
		} catch (FormatException) {
			return data;
		} catch (Ionic.Zlib.ZlibException) {
			return data;
		}
	}

	// rehace el documento de la página con sus composiciones
	public static void SERIALIZAR(PAGES_lib.ATLAS_Pag AP) {
		AP.doc = PAGES_lib.PAGCREATION.CreatePagDoc(AP, AP.ID());
	}
}
