// Constantes de HOME_Script: recipientes que TRANSFORMER_Script reconoce, nodos del menú principal
public static class CONST_LDS {
	// recipientes de las miniaturas de los libros (TRANSFORMER_Script.Cargar_Textura_en_RECIPIENTE)
	public const string HOME = "HOME";
	public const string SELF = "SELF";
	public const string SEARCHED = "SEARCHED";

	// recipientes de las traducciones de nombres y descripciones (TRANSFORMER_Script.Cargar_Translation_en_RECIPIENTE)
	public const string WH = "WH";
	public const string WHD = "WHD";
	public const string WD = "WD";
	public const string TD = "TD";
	public const string CV = "CV";

	// nombre de la tarea de traducción de cada módulo
	public const string TRANS_NAME = "_trans";

	// menú principal: se guarda con este ID (Deserializador_Script.Deserializar_MAINMENU) y sus libros cuelgan de items/list/<HOME_NODE_ID>
	public const string MAINPACKID = "MainMenu";
	public const string HOME_NODE_ID = "home";

	// separador de la lista de favoritos
	public const string INFO_ATTR_SEPS = "|";
}
