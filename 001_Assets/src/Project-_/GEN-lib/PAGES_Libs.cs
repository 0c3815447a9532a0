/*
 * Keeps an ATLAS page's list of composition containers in step with its XML document: it builds
 * the containers from XML, finds them by ID, removes or swaps them, and turns the stored document
 * into an encrypted Base64 string. DeserializeDoc takes a document from outside, keeps a clone in
 * the shared doc field and fills contenedores from it, while
 * Deserializar_Composiciones_a_partir_del_DOC rebuilds contenedores from that stored doc. Each
 * child of the list node holds one container: its ID, subtitle, description, layout and an
 * optional composition document, stored either as text or as Base64 of CLZF2-compressed bytes. The
 * array contenedores and contenedores_COUNT are the shared state that the other methods read.
 */
using System;
using UnityEngine;
using System.Xml;
using System.Text;

namespace ALL
{
    public partial class PAGES_lib
    {

        public partial class ATLAS_Pag : ATLAS_OBJECT
        {
            /// <summary>
            /// Removes a container by shifting every later entry one slot left. Example with a
            /// count of 4 and Composition_ITEM 1: slot 1 takes slot 2, slot 2 takes slot 3, and
            /// slot 3 gets a new blank container.
            /// </summary>
            public void Borrar_Composicion(int Composition_ITEM)
            {
                contenedores[Composition_ITEM] = new ATLAS_CompContainer();
                for (int a = Composition_ITEM; a < contenedores_COUNT - 1; a++) contenedores[a] = contenedores[a + 1];
                // The last used slot now holds a copy of its left neighbour, so it is reset to a
                // fresh container before the count is recomputed.
                contenedores[contenedores_COUNT - 1] = new ATLAS_CompContainer();
                Refresh_contenedores_COUNT();
            }

            /// <summary>
            /// Linear search by ID that returns null when no container matches.
            /// </summary>
            public ATLAS_CompContainer FindContainerByID(String ID)
            {
                ATLAS_CompContainer aux = null;
                for (int i = 0; i < contenedores.Length; i++)
                {
                    aux = contenedores[i];
                    // A null entry or one flagged NULL ends the search, so matching containers
                    // placed after such a gap are never found.
                    if (aux == null) break;
                    if (aux.NULL) break;
                    if (aux.ID() == ID) return aux;
                }
                return null;
            }

            /// <summary>
            /// Converts the stored document to a string with ENLACER_lib and hands it to ENC_lib,
            /// which encrypts it and returns Base64.
            /// </summary>
            public String SerializeDocToB64()
            {
                String xd = ENLACER_lib.DocToString(this.doc);
                String enc = ENC_lib.EncryptAndConverToBase64(xd);
                return enc;
            }

            /// <summary>
            /// Optional header values (author, tags, anticopy) are set only when their nodes exist.
            /// The title node and the list node must exist, or InnerText and ChildNodes are read
            /// through null.
            /// </summary>
            public void DeserializeDoc(XmlDocument doc)
            {
                if (doc.DocumentElement.SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473855, 4)).SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669494, 5)) != null)
                    autor.FullMsg = doc.DocumentElement.SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473849, 2)).SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669499, 8)).InnerText;

                if (doc.DocumentElement.SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473855, 4)).SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669485, 6)) != null)
                    tags = doc.DocumentElement.SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473851, 0)).SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669482, 1)).InnerText;

                // anticopy is only ever set to true here; a missing node or any other text leaves
                // its earlier value unchanged.
                if (doc.DocumentElement.SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473855, 4)).SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871417, 1)) != null)
                    if (doc.DocumentElement.SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473843, 8)).SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871420, 4)).InnerText == LOG_lib.Ⴈ(1800802518, 3)) anticopy = true;

                titulo.FullMsg = doc.DocumentElement.SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473851, 0)).SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473699, 2)).InnerText;

                // A clone is stored, so later changes to the caller's document do not reach this
                // page's doc.
                this.doc = (XmlDocument)doc.Clone();

                XmlNode thiang = doc.DocumentElement.SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669476, 8));

                // The array is sized to exactly the number of child nodes, so each child fills one
                // slot and no blank slots are left at the end.
                contenedores_COUNT = thiang.ChildNodes.Count;

                contenedores = new ATLAS_CompContainer[contenedores_COUNT];

                if (thiang != null)
                {
                    for (int a = 0; a < thiang.ChildNodes.Count; a++)
                    {
                        // New containers are marked not NULL, so FindContainerByID does not stop
                        // at them.
                        contenedores[a] = new ATLAS_CompContainer();
                        contenedores[a].NULL = false;

                        if (thiang.ChildNodes[a].SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871711, 8)) != null)
                        {
                            contenedores[a].SetID(thiang.ChildNodes[a].SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871698, 5)).InnerText);
                            // When the first ID read equals a marker value from GV_packs.STAGEs
                            // and a second node is present, that node's text replaces the ID.
                            if (contenedores[a].ID() == GV_packs.STAGEs.Ⴃ(2129456486, 2) && thiang.ChildNodes[a].SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871760, 7)) != null)
                                contenedores[a].SetID(thiang.ChildNodes[a].SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871760, 7)).InnerText);
                        }

                        if (thiang.ChildNodes[a].SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871395, 4)) != null) contenedores[a].subtitle.FullMsg = thiang.ChildNodes[a].SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871392, 7)).InnerText;

                        if (thiang.ChildNodes[a].SelectSingleNode(COLOR_lib.HSLColor.Ⴗ(1665846241, 1)) != null) contenedores[a].descripcion.FullMsg = thiang.ChildNodes[a].SelectSingleNode(COLOR_lib.HSLColor.Ⴗ(1665846240, 0)).InnerText;

                        if (thiang.ChildNodes[a].SelectSingleNode(LOG_lib.Ⴈ(1800804170, 1)) != null) contenedores[a].ContainerLAYOUT = parseContainerLAYOUT(thiang.ChildNodes[a].SelectSingleNode(LOG_lib.Ⴈ(1800804163, 8)).InnerText);

                        if (thiang.ChildNodes[a].SelectSingleNode(ATLAS_CompContainer.Ⴍ(1775347320, 8)) != null) contenedores[a].afterLoad = parseAfterLoad(thiang.ChildNodes[a].SelectSingleNode(ATLAS_CompContainer.Ⴍ(1775347315, 3)).InnerText);

                        // docu starts at the same marker value tested below, so a child with
                        // neither payload node gets an empty ATLAS_CompositionXML.
                        String docu = GV_packs.STAGEs.Ⴃ(2129456480, 4);

                        // The first payload form takes precedence: Base64 text holding
                        // CLZF2-compressed bytes, decoded with ENC_lib.textConverter. Otherwise
                        // the composition XML is read as plain inner text.
                        if (thiang.ChildNodes[a].SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871446, 4)) != null)
                        {
                            String xd = thiang.ChildNodes[a].SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871450, 8)).InnerText;

                            // Text that is not valid Base64 makes FromBase64String throw a
                            // FormatException, which stops the whole load partway through.
                            Byte[] arrete = System.Convert.FromBase64String(xd);

                            Byte[] mierda = ENC_lib.CLZF2.Decompress(arrete);

                            docu = ENC_lib.textConverter.GetString(mierda);
                        }
                        else if (thiang.ChildNodes[a].SelectSingleNode(ATLAS_XmlDocument.Ⴍ(403474716, 2)) != null)
                        {
                            docu = thiang.ChildNodes[a].SelectSingleNode(ATLAS_XmlDocument.Ⴍ(403474715, 5)).InnerText;
                        }

                        if (docu != GV_packs.STAGEs.Ⴃ(2129456480, 4))
                        {
                            XmlDocument docu2 = new XmlDocument();
                            // With no resolver, LoadXml does not fetch external resources such as
                            // DTDs referenced by the embedded composition.
                            docu2.XmlResolver = null;
                            docu2.LoadXml(docu);
                            contenedores[a].comp = DESERIALIZER_lib.Deserializar_COMP(docu2);

                        }
                        else
                        {
                            contenedores[a].comp = new ATLAS_CompositionXML();
                        }
                    }
                }

                // The title is read a second time after all containers are built and overwrites
                // the value set earlier.
                titulo.FullMsg = doc.DocumentElement.SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473852, 7)).SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473697, 0)).InnerText;
            }

            /// <summary>
            /// Rebuilds contenedores from the doc field, which must already be set, for example by
            /// DeserializeDoc. Unlike DeserializeDoc, it expects every child to have ID, subtitle
            /// and description nodes, and it gives layout a default value.
            /// </summary>
            public void Deserializar_Composiciones_a_partir_del_DOC()
            {
                XmlDocument xdoc = doc;

                contenedores_COUNT = xdoc.DocumentElement.SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669484, 0)).ChildNodes.Count;

                contenedores = new ATLAS_CompContainer[contenedores_COUNT];

                // Each pass looks up the list node again from the document element for every field
                // it reads.
                for (int a = 0; a < contenedores_COUNT; a++)
                {
                    contenedores[a] = new ATLAS_CompContainer();
                    contenedores[a].NULL = false;

                    contenedores[a].SetID(xdoc.DocumentElement.SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669487, 3)).ChildNodes[a].SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871696, 7)).InnerText);
                    contenedores[a].subtitle.FullMsg = xdoc.DocumentElement.SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669476, 8)).ChildNodes[a].SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871392, 7)).InnerText;
                    contenedores[a].descripcion.FullMsg = xdoc.DocumentElement.SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669486, 2)).ChildNodes[a].SelectSingleNode(COLOR_lib.HSLColor.Ⴗ(1665846243, 3)).InnerText;

                    // Children without a layout node get Imagen_Subtitle_Texto.
                    if (xdoc.DocumentElement.SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669482, 6)).ChildNodes[a].SelectSingleNode(LOG_lib.Ⴈ(1800804170, 1)) != null)
                        contenedores[a].ContainerLAYOUT = parseContainerLAYOUT(xdoc.DocumentElement.SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669484, 0)).ChildNodes[a].SelectSingleNode(LOG_lib.Ⴈ(1800804175, 4)).InnerText);
                    else
                        contenedores[a].ContainerLAYOUT = PAGES_lib.ContainerLAYOUT.Imagen_Subtitle_Texto;

                    String docu = GV_packs.STAGEs.Ⴃ(2129456487, 3);

                    if (xdoc.DocumentElement.SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669486, 2)).ChildNodes[a].SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871443, 1)) != null)
                    {
                        String xd = xdoc.DocumentElement.SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669485, 1)).ChildNodes[a].SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871442, 0)).InnerText;

                        Byte[] arrete = System.Convert.FromBase64String(xd);

                        Byte[] mierda = ENC_lib.CLZF2.Decompress(arrete);

                        // Here the decompressed bytes are decoded as UTF-8 directly instead of
                        // through ENC_lib.textConverter.
                        docu = new UTF8Encoding().GetString(mierda);
                    }
                    else if (xdoc.DocumentElement.SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669482, 6)).ChildNodes[a].SelectSingleNode(ATLAS_XmlDocument.Ⴍ(403474714, 4)) != null)
                    {
                        docu = xdoc.DocumentElement.SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669476, 8)).ChildNodes[a].SelectSingleNode(ATLAS_XmlDocument.Ⴍ(403474713, 7)).InnerText;
                    }

                    // Unless docu equals this marker, it is parsed as XML, and malformed text
                    // throws from LoadXml.
                    if (docu != GV_packs.STAGEs.Ⴃ(2129456484, 0))
                    {
                        XmlDocument docu2 = new XmlDocument();
                        docu2.XmlResolver = null;
                        docu2.LoadXml(docu);
                        contenedores[a].comp = DESERIALIZER_lib.Deserializar_COMP(docu2);
                    }
                    else
                    {
                        contenedores[a].comp = new ATLAS_CompositionXML();
                    }
                }
            }

            /// <summary>
            /// Swaps two slots in place, without changing the count; an index outside the array
            /// throws IndexOutOfRangeException.
            /// </summary>
            public void Intercambiar_Composiciones(int Composition_A, int Composition_B)
            {
                ATLAS_CompContainer compA = contenedores[Composition_A];
                ATLAS_CompContainer compB = contenedores[Composition_B];
                contenedores[Composition_A] = compB;
                contenedores[Composition_B] = compA;
            }

            /// <summary>
            /// Returns true for every page, whatever its containers hold.
            /// </summary>
            public bool CheckCompactView()
            {
                return true;
            }
        }

    }

}
