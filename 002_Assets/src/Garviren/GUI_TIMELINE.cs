using UnityEngine;
using ALL;

public partial class GUI_TIMELINE : MonoBehaviour
{
    internal static void Ⴅ(ObjDat obj, int key1, int key2)
    {
        TOOLS_lib.InvertirSimilares(obj);
    }
}
