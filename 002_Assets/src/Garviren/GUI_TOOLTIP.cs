using UnityEngine;

public partial class GUI_TOOLTIP : MonoBehaviour
{
    internal static string Ⴄ(string text, int startIndex, int length, int key1, int key2)
    {
        return text.Substring(startIndex, length);
    }

    internal static string Ⴈ(string text, int key1, int key2)
    {
        return text.ToLower();
    }
}
