using System;
using System.Threading;

//GUARDAR
using Ionic.Zlib;

using UnityEngine;

namespace ALL
{
    public partial class PAGES_lib
    {
        public class ATLAS_CompositionXML : ATLAS_OBJECT
        {
            public ATLAS_StageTypes StageType = ATLAS_StageTypes.undefined;
            public string
            subtitle = "subtitulo [?]",
            subtitleTRANSLATED = "subtitulo_traducido [?]",
            descripcion = "descripcion [?]",
            descripcionTRANSLATED = "descripcion [?]";

            /// <summary>
            /// arreglo de puntos donde puede salir el player de verdad. Si la lista es vacía, lo pone en cualquier lado, en Vector3.Zero.
            /// puede estar vacío y a la vez IsWhereRandom = true, seriá para jeugos de mapa, al entrar el player en esta composicion, se le da un punto donde reaparecer
            /// y en lugares ya visitados aparecerá en el mismo sitio que en su visita anterior
            /// </summary>
            public Vector3[] BoundPoints_Random = new Vector3[0] { },
            /// <summary>
            /// Arreglo de puntos que tomara el player como limites de encuadre. Si la lista esta vacía el encuadre aceptara Vector3.Zero como borde
            /// </summary>
            BoundPoints_Limits = new Vector3[0] { };

            public bool TestActivo = false, IsMultilabel = false, IsTable = false, TimeLined = false;

            public Texture2D preview_IMG;

            #region atajo a otra escena
            public string ShortCuts_SCHEME_FOLDER_ID = "";
            public Vector3 ShortCuts_CameraCenter = Vector3.zero;
            public bool ShortCuts_nearby = false;
            #endregion atajo a otra escena

            internal static bool WaitFor(WaitHandle handle)
            {
                return handle.WaitOne();
            }

            internal static string Ⴓ(byte[] data, int key1, int key2)
            {
                return Convert.ToBase64String(data);
            }
        }
    }
}
