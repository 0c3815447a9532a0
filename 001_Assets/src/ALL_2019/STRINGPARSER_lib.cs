namespace ALL
{
    public static partial class STRINGPARSER_lib
    {
        internal static string Ⴗ(string text, int key1, int key2)
        {
            return text.Trim();
        }
    }
}
