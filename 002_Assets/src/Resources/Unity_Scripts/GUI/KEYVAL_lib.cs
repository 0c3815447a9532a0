namespace ALL
{
    // Claves de las tareas con que GUI_ATLAS abre un libro
    public static class KEYVAL_lib
    {
        public const string TTHUMB = "thumb";
        public const string TCREDENTIALS = "creds";
        public const string CBOOK_Thumb_Def = "BOOK";
        // recipiente con que FOLDERS_Script.Load_FOLDER abre la carpeta raíz como libro
        public const string TCBOOK = "SCHEME";
        // mensaje con la descripción del libro
        public const string Fdescripcion = "%texto%";
    }
}
