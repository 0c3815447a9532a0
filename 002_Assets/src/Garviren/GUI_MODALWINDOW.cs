using UnityEngine;
using System.Collections;
using System.Xml;
using ALL;

public partial class GUI_MODALWINDOW : MonoBehaviour
{
    internal static PAGES_lib.ATLAS_Pag Ⴀ(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP, int key1, int key2)
    {
        return DESERIALIZER_lib.Deserializar_PAG_SUBFUNCTION(doc, PP);
    }

    internal static char Ⴃ(string text, int index, int key1, int key2)
    {
        return text[index];
    }

    internal static IEnumerator Ⴅ(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP, container CONT, int key1, int key2)
    {
        return DESERIALIZER_lib.Deserializar_MOVIE_SUBFUNCTION(doc, PP, CONT);
    }

    internal static string Ⴍ(string a, string b, int key1, int key2)
    {
        return string.Concat(a, b);
    }
}
