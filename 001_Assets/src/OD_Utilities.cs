namespace ALL
{
    public static class OD_Utilities
    {
        // dos nombres iguales, sin distinguir mayusculas
        public static bool Compare(string a, string b)
        {
            return string.Equals(a, b, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
