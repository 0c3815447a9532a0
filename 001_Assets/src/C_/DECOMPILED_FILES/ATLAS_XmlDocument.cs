namespace ALL
{
	// un documento XML del servidor guardado como recurso (WelcomeMSG, MainMenu, SearchedList, servicios ...)
	public partial class ATLAS_XmlDocument : ATLAS_OBJECT
	{
	}
}
