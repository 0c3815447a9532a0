// Prefijos de los nombres de objetos de la escena que buscan ControlDeOrbitacion y ControlZoom (BOOK.musical+13 = "PLANO13")
public static class BOOK
{
	public const string musical = "PLANO";
	public const string GameObjects = "GUI_CONTROLLER";
}
