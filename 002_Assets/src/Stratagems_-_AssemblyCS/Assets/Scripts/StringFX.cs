using System;
using ALL;

public static class StringFX
{
	//base64 cifrado (ENC_lib) -> texto, con la clave dada
	public static string FX(this string b64, string key)
	{
		return ENC_lib.desencriptar(Convert.FromBase64String(b64), key);
	}
}
