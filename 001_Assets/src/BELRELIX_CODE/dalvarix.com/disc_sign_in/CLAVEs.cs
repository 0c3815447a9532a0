namespace ALL
{
    // claves de texto del enlace con el servidor
    public static class CLAVEs
    {
        public const string S071 = "ss/speedtester.php";        // prueba de velocidad de un servidor de recursos
        public const string S072 = " speed test";                // aviso de la prueba de velocidad
        public const string S087 = "FEED/edit.php";             // SourceServerFile.edit
        public const string S088 = "FEED/welcome.php";          // SourceServerFile.welcome
        public const string S089 = "FEED/virtualfolder.php";    // SourceServerFile.virtualfolder
        public const string S090 = "ss/secureSS/login.php";     // SourceServerFile.login
        public const string S091 = "ss/secureX/enlacer.php";    // SourceServerFile.secure
        public const string S093 = "FEED/getdata.php";          // SourceServerFile.getdata
        public const string S095 = "MENUOPENFOODDIR/menu.php";  // SourceServerFile.menu
        public const string S097 = "BALIZADIR/baliza.php";      // SourceServerFile.baliza
        public const string S124 = "/";                         // entre el servidor y el archivo
        public const string S130 = "";                          // ITEM_ID vacio
        public const string S131 = "";                          // ruta / texto vacio
        public const string S134 = "";                          // MD5ID vacio
        public const string S137 = "";                          // hash vacio
    }
}
