// Prefijo del nombre del objeto de la escena que ControlZoom escala como CameraTarget (CHAPTER.musical+11 = "PLANO11"), como BOOK.musical
public static class CHAPTER
{
	public const string musical = "PLANO";
}
