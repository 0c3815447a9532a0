/*****************************************************************************************************
 * ********************************      OBJDAT     ***********************************
 * **************************************************************************************************/
using UnityEngine;
using System;
using Object = UnityEngine.Object;


namespace ALL
{
    /// <summary>
    /// Holds public fields only, grouped as the section comments show; nothing in this class reads
    /// or changes them.
    /// </summary>
    public class ObjectLoadingParameters
    {
        // Bisturi Info -------------------------------------
        public bool BisturiActivo;
        public Vector3 E1;
        public float Er;
        public float EsfericoOFFSET;
        /// <summary>
        /// The initializer runs again for every new instance, calling GV_packs.STAGEs.Ⴃ each time.
        /// </summary>
        public string RegidorDelBisturi_NAME = GV_packs.STAGEs.Ⴃ(2129456480, 4);


        // Plano Info -------------------------------------
        public string RegidorDelPlano_NAME;
        public bool PlanoActivo;
        public Vector4 FormulaDelPlano_SinOFFSET;
        public float PlanoOFFSET;
        public bool Positividad;

        // Overlays ---------------------------
        public Color OverlayColor;
        public bool Selected;

        /// <summary>
        /// Picks the operation from key1 XOR key2. With key1 5 and key2 37 the result is 32, so
        /// ("abcdef", 1, 2) returns "bc". Any other result calls Remove, which gives "adef". Both
        /// throw ArgumentOutOfRangeException when the range lies outside text.
        /// </summary>
        internal static string Ⴀ(string text, int startIndex, int length, int key1, int key2)
        {
            switch (key2 ^ key1)
            {
            case 32:
                return text.Substring(startIndex, length);
            case 33:
            default:
                return text.Remove(startIndex, length);
            }
        }
    }
}
