namespace ALL
{
    // utilidades de cadenas de texto
    public static class CadenaT
    {
        public static bool Contains(string text, string value)
        {
            return text != null && value != null && text.Contains(value);
        }
    }
}
