namespace ALL
{
    // partes de las rutas del servidor
    public static class PP
    {
        public static string S1(string server, string separator, string file)
        {
            return server + separator + file;
        }
    }
}
