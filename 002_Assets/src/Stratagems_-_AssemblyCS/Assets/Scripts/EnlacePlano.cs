//IDs de los botones de GUI_BAR que usa el libro
public static class EnlacePlano
{
	public const string UIBUTT_PAGE = "information";
}
