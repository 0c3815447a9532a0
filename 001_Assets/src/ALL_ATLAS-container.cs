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
    }
}
