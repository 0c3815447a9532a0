// separador de las opciones web que la página envía a WELCOME_Script.Setear_WEBOPTIONS ("d|m|a|url|pag|pag")
public static class Tags
{
	public const string dateseparator = "|";
}
