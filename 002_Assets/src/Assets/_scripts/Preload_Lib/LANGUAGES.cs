// valores del formulario de la cuenta por su clave (acceso web, "_FORGOT" en LOADER_Script);
// son los mismos que WELCOME_Script.LoginInfo lleva en "_CONNECT"
public static class LANGUAGES
{
	public static string getKeyValue(int key)
	{
		switch (key)
		{
			case 1539920582: return "ALL4D";				// &app=
			case 1587373201: return "0";					// &store=
			case 608449585: return "B1";					// &plan=
			case 23290288: return "1";						// &group=
			case 195244403: return "E1";					// &wifi=
			case 1570956951: return "0";					// &time=
			case 58241925: return "1";						// &volume=
			case 23483421: return "com.example.product";	// &product=
			case 583717388: return "1";						// &login=
			case 1999874600: return "3G";					// &versions=
			default: return string.Empty;
		}
	}
}
