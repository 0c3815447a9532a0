using ALL;

public static class GUI_TabView {
	// palabra con sus traducciones: nombre y descripción de un libro del menú principal
	public class LANG_WORD : TRANS_lib.TransHelper {
		public LANG_WORD(string text) : base(text) {
		}
	}
}
