namespace ALL
{
    public static class GM
    {
        public static class StateController
        {
            // une dos claves en una: ENC_lib la usa como clave AES (16+16 caracteres) y como texto para el MD5 de los nombres de campo
            public static string compositeStatusString(string a, string b)
            {
                return a + b;
            }
        }
    }
}
