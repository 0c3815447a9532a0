namespace ALL
{
    // nombres de los servidores de recursos, por su número
    public static class UNIVERSAL_MOM
    {
        public static string Timer(string id)
        {
            switch (id)
            {
                case "150": return "www.assets-primary.example";
                case "35": return "www.assets-secondary.example";
                default: return string.Empty;
            }
        }

        // rutas de los servicios de un servidor de recursos
        public static string Timer_Hide(string id)
        {
            switch (id)
            {
                case "3221190260": return "/siteinfo/speedtest.bin";
                default: return string.Empty;
            }
        }
    }
}
