/*
 * Holds a description text with a default value, plus a static helper that returns an object's
 * hash code.
 */
using UnityEngine;

namespace ALL
{
    public partial class PAGES_lib
    {
        public class ATLAS_Description
        {
            public string text = "texto de la decripcion";

            internal static int HashOf(object value)
            {
                return value.GetHashCode();
            }
        }
    }
}
