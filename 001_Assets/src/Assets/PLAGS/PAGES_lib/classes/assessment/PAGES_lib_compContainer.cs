/*
 * Holds one composition entry shown on a page panel: its composition data, translated subtitle and
 * description, layout choice, panel rectangles and the state of its shortcut icon over the scene.
 * CalcHeight reads the layout together with the image and description rectangles to give the
 * entry's height in the panel. Two static helpers wrap MemoryStream.ToArray and a substring
 * StringBuilder.Append.
 */
using System.IO;
using System.Text;

using Ionic.Zlib;
using UnityEngine;

namespace ALL
{
    public partial class PAGES_lib
    {
        public partial class ATLAS_CompContainer : ATLAS_OBJECT
        {
            internal static byte[] StreamToArray(MemoryStream stream)
            {
                return stream.ToArray();
            }

            internal static StringBuilder AppendRange(StringBuilder builder, string value, int startIndex, int count)
            {
                // Returns the same builder so calls can chain; startIndex plus count must stay
                // within value's length.
                return builder.Append(value, startIndex, count);
            }

            // la composición que contiene y sus textos en la página
            public ATLAS_CompositionXML comp = new ATLAS_CompositionXML();
            public TRANS_lib.TransHelper subtitle = new TRANS_lib.TransHelper();
            public TRANS_lib.TransHelper descripcion = new TRANS_lib.TransHelper();
            public ContainerLAYOUT ContainerLAYOUT = ContainerLAYOUT.SCHEME_TEXT_PARAL;
            public AfterLoad afterLoad = AfterLoad.nothing;
            public bool anticopy = false;

            // rectángulos del panel de la página (GUI_INFORMACION)
            public Rect rect;
            /// <summary>
            /// With this default the image's bottom edge is 0 + 96 = 96.
            /// </summary>
            public Rect rect_img = new Rect(2f, 0f, 96f, 96f);
            public Rect rect_subtitle;
            public Rect rect_descripcion;

            // icono del atajo sobre la escena (GUI_CONTROLLER, GUI_SHORTCUTS)
            public Rect shortcuts_rectangle;
            /// <summary>
            /// Alpha starts at zero, so the icon begins fully transparent.
            /// </summary>
            public Color shortcuts_alpha = new Color(1f, 1f, 1f, 0f);
            public bool shortcuts_rendered = false;
            public float shortcuts_distancetocamera = 0f;
            public float shortcuts_waiting2ndclick = 0f;
            public string next_shortcuts_STATE = string.Empty;

            // alto del contenedor en el panel: la miniatura y/o el texto tal como se midió al dibujarlo
            public float CalcHeight()
            {
                float alto = 0f;
                // With SCHEME_TEXT_PARAL, an image bottom of 96 and a description at y 10 with
                // height 120, the result is max(96, 130) = 130; SCHEME_EMPTY counts only the
                // image, TEXT only the description, and any other layout gives 0.
                if (ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL || ContainerLAYOUT == ContainerLAYOUT.SCHEME_EMPTY)
                    alto = rect_img.y + rect_img.height;
                if (ContainerLAYOUT == ContainerLAYOUT.SCHEME_TEXT_PARAL || ContainerLAYOUT == ContainerLAYOUT.TEXT)
                    alto = Mathf.Max(alto, rect_descripcion.y + rect_descripcion.height);
                return alto;
            }
        }
    }
}
