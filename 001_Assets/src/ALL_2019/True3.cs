namespace ALL
{
    public static partial class True3
    {
        internal static string Ⴅ(byte[] data, int index, string format)
        {
            return string.Format(format, data, index);
        }
    }
}
