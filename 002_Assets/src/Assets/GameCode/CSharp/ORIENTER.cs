// Texto del aviso de FPSecond cuando su objeto no lleva GUIText (ORIENTER.musical+13), como BOOK.musical
public static class ORIENTER
{
	public const string musical = "FPSecond: el objeto no tiene GUIText, aviso ";
}
