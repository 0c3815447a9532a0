namespace ALL
{
    // nombres de campos que el programa envia
    public static class PROGRAM_vars
    {
        public const string A046 = "nocache";    // valor al azar de la prueba de velocidad
    }
}
