using System.Xml.Serialization;


using UnityEngine;

namespace ALL
{
    public class container
    {
        public bool         ready;
        public ATLAS_OBJECT obj;

        public container()
        {
            ready = false;
            obj   = null;
        }

        internal static System.Type Ⴈ(System.RuntimeTypeHandle handle, int key1, int key2)
        {
            return System.Type.GetTypeFromHandle(handle);
        }

        // ruta del servicio bajo DIR_SERVICES a partir de su nombre RSP (los puntos del nombre son carpetas)
        public static string ExtractDir(string RSP)
        {
            return RSP.Replace('.', '/');
        }
    }
}
