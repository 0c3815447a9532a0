/*
 * Defines the atlas structure record and helpers in a static library. ATLAS_Estructure holds one
 * structure's histology, mesh, symmetry, shadow, texture and translation settings. It fills them
 * from XML in one of two ways: by node lookup on the inherited document, or by a forward-only pass
 * over a string reader. Both paths return the same instance, so calls can be chained.
 */
namespace ALL
{
    public static class ESTRUCTURES_lib
    {
        /// <summary>
        /// Returns the array's length, but only once first XOR second equals 54; for example, 48
        /// and 6 give 54, so the method returns at once.
        /// </summary>
        internal static int ArrayLength(System.Array items, int first, int second)
        {
            while ((first ^ second) != 54)
            {
            }
            return items.Length;
        }

        /// <summary>
        /// Chooses which body side a structure loads on; bodyside starts at both.
        /// </summary>
        public enum SimetricLoad : int { both, rigth, left }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct FloatValue
        {
            internal float value;
        }

        /// <summary>
        /// Every field starts from a library-supplied default, so an instance that is never
        /// deserialized still has non-null string settings.
        /// </summary>
        public class ATLAS_Estructure : ATLAS_OBJECT
        {
            public string ATLAS_Estructure_ID = GV_packs.STAGEs.Ⴃ(2129456487, 3);
            public HISTOLOGYS_lib.HISTOLOGY histology = HISTOLOGYS_lib.HISTOLOGY.UNDEFINED;
            public string mesh_ID = GV_packs.STAGEs.Ⴃ(2129456486, 2);
            public bool invertir_simetria = false;
            public SimetricLoad bodyside = SimetricLoad.both;
            public bool CastShadows = true;
            public string MainTxt_ID = GV_packs.STAGEs.Ⴃ(2129456486, 2);
            public string BumpMap_ID = GV_packs.STAGEs.Ⴃ(2129456486, 2);
            public string AlphaTxt_ID = GV_packs.STAGEs.Ⴃ(2129456481, 5);
            public string Translation_ID = GV_packs.STAGEs.Ⴃ(2129456484, 0);
            public string nameTRANSLATED = GV_packs.STAGEs.Ⴃ(2129456480, 4);

            public ATLAS_Estructure(string ID)
            {
                SetID(ID);
            }

            /// <summary>
            /// Looks up named child nodes, so their order in the document does not matter. Only the
            /// translation node is optional: if it is absent, Translation_ID keeps its default.
            /// </summary>
            public ESTRUCTURES_lib.ATLAS_Estructure Deserializar_DOC()
            {
                System.Xml.XmlNode node = PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 182, 243), COLOR_lib.RGB_HSL_parser.Ⴃ(1429668020, 8), 544, 616);

                // The histology text is converted to its enum value by name.
                histology = HISTOLOGYS_lib.HistologyName2Number(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(node, LOG_lib.Ⴈ(1800802503, 5), 722, 666), 521, 573));
                mesh_ID = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(node, COLOR_lib.RGB_HSL_parser.Ⴃ(1429667999, 6), 739, 683), 641, 693);

                invertir_simetria = false;
                // ASIGNADORES_lib.Ⴐ turns the node text into a bool by comparing it with a second
                // library string.
                invertir_simetria = ASIGNADORES_lib.Ⴐ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(node, ATLAS_XmlDocument.Ⴍ(403476254, 8), 808, 864), 863, 875), LOG_lib.Ⴈ(1800802513, 4), 595, 627);

                CastShadows = false;
                CastShadows = ASIGNADORES_lib.Ⴐ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(node, ATLAS_XmlDocument.Ⴍ(403476347, 1), 144, 216), 740, 720), LOG_lib.Ⴈ(1800802525, 8), 820, 788);

                MainTxt_ID = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(node, GV_packs.STAGEs.Ⴃ(2129456307, 0), 506, 434), 334, 378);
                BumpMap_ID = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(node, COLOR_lib.HSLColor.Ⴗ(1665845708, 3), 975, 903), 645, 689);
                // Takes the raw InnerText, unlike the other fields, which pass through
                // TRANS_lib.Ⴀ.
                AlphaTxt_ID = PAGES_lib.PAGCREATION.Ⴈ(node, GV_packs.GUIs.Ⴄ(1537473913, 7), 246, 190).InnerText;

                Translation_ID = GV_packs.STAGEs.Ⴃ(2129456480, 4);
                // The node is checked before it is read, because SelectSingleNode returns null
                // when no node matches, and .InnerText would then throw.
                if (node.SelectSingleNode(ATLAS_XmlDocument.Ⴍ(403476341, 1)) != null)
                {
                    Translation_ID = node.SelectSingleNode(ATLAS_XmlDocument.Ⴍ(403476336, 4)).InnerText;
                    Translation_ID = Translation_ID.Replace(COLOR_lib.HSLColor.Ⴗ(1665845314, 0), ATLAS_XmlDocument.Ⴍ(403475766, 1));
                }

                // The display name is simply the cleaned translation ID.
                nameTRANSLATED = Translation_ID;
                // Marks the instance as filled; the stream-based path leaves this flag unchanged.
                deserialized = true;
                return this;
            }

            /// <summary>
            /// XmlReader is forward-only, so each COLOR_lib.Ⴄ positioning call must follow the
            /// element order of the input. Reordering these steps would read values into the wrong
            /// fields.
            /// </summary>
            public ESTRUCTURES_lib.ATLAS_Estructure Deserializar_ESTRUCTURE_SUBFUNCTION_SR(System.IO.StringReader SR)
            {
                System.Xml.XmlReader reader = Ionic.Zlib.InflateCodes.Ⴅ(SR, 228, 183);
                try
                {
                    COLOR_lib.Ⴄ(reader, COLOR_lib.RGB_HSL_parser.Ⴃ(1429668027, 7), 719, 704);
                    COLOR_lib.Ⴄ(reader, LOG_lib.Ⴈ(1800802496, 2), 329, 326);
                    histology = HISTOLOGYS_lib.HistologyName2Number(HISTOLOGYS_lib.ATLAS_Histology.Ⴅ(reader, 540, 573));

                    COLOR_lib.Ⴄ(reader, COLOR_lib.RGB_HSL_parser.Ⴃ(1429667992, 1), 150, 153);
                    mesh_ID = HISTOLOGYS_lib.ATLAS_Histology.Ⴅ(reader, 125, 92);

                    COLOR_lib.Ⴄ(reader, ATLAS_XmlDocument.Ⴍ(403476241, 7), 892, 883);
                    invertir_simetria = ASIGNADORES_lib.Ⴐ(HISTOLOGYS_lib.ATLAS_Histology.Ⴅ(reader, 421, 388), LOG_lib.Ⴈ(1800802515, 6), 865, 833);

                    COLOR_lib.Ⴄ(reader, ATLAS_XmlDocument.Ⴍ(403476338, 8), 928, 943);
                    CastShadows = ASIGNADORES_lib.Ⴐ(HISTOLOGYS_lib.ATLAS_Histology.Ⴅ(reader, 126, 95), LOG_lib.Ⴈ(1800802518, 3), 988, 1020);

                    COLOR_lib.Ⴄ(reader, GV_packs.STAGEs.Ⴃ(2129456304, 3), 407, 408);
                    MainTxt_ID = HISTOLOGYS_lib.ATLAS_Histology.Ⴅ(reader, 856, 889);

                    COLOR_lib.Ⴄ(reader, COLOR_lib.HSLColor.Ⴗ(1665845710, 1), 255, 240);
                    BumpMap_ID = HISTOLOGYS_lib.ATLAS_Histology.Ⴅ(reader, 292, 261);

                    COLOR_lib.Ⴄ(reader, GV_packs.GUIs.Ⴄ(1537473912, 6), 237, 226);
                    // Reads this element's text directly with ReadString.
                    AlphaTxt_ID = reader.ReadString();

                    // The translation element is searched forward from the current position rather
                    // than positioned like the fields above.
                    reader.ReadToFollowing(ATLAS_XmlDocument.Ⴍ(403476343, 3));
                    Translation_ID = reader.ReadString();
                    Translation_ID = Translation_ID.Replace(COLOR_lib.HSLColor.Ⴗ(1665845312, 2), ATLAS_XmlDocument.Ⴍ(403475763, 4));

                    nameTRANSLATED = Translation_ID;
                    reader.Close();
                    // The string reader is closed only when reading succeeds. The finally block
                    // still disposes the XML reader if an exception interrupts reading.
                    SR.Close();
                }
                finally
                {
                    if (reader != null) ((System.IDisposable)reader).Dispose();
                }
                return this;
            }
        }
    }
}
