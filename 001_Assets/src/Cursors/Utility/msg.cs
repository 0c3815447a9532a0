public static partial class GV_packs {
	public partial class msg {
		// Rótulos de los dos botones de GUI_TABLEVIEWER que guardan la tabla editada:
		// en la composición que se editaba, o como composición nueva de la página
		public string msg6 = "COMP";
		public string msg7 = "PAG";
	}
}
