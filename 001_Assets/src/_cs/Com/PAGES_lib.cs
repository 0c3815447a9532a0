/*
 * Builds detached XmlNode fragments that describe a composition: camera orbit values, view mode
 * and background colour, test options, a multilabel flag, a shortcut scheme folder id and the full
 * timeline of keys with their mods. Each method only creates nodes from the given XmlDocument and
 * returns the root, so the caller must append it where it belongs. Every builder nests values by
 * repeatedly appending to LastChild, which always points at the element just added. Because of
 * this, the order of the AppendChild calls decides which parent each value lands under.
 */
using System.Xml;

using ALL;

using UnityEngine;


namespace ALL
{
    public partial class PAGES_lib
    {
        public static partial class PAGCREATION
        {
            /// <summary>
            /// Returns one element holding a single wrapper child. The four value elements (x, y,
            /// Distance and a fourth one that holds OrtographicSize) all go under that wrapper, not
            /// under the returned node, because each append targets Node.LastChild.
            /// </summary>
            public static XmlNode Add_CameraOrbitacionDeComposicion(XmlDocument doc, int x, int y, float distance, float OrtographicSize)
            {
                XmlNode Node = doc.CreateElement(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669837, 4));
                Node.AppendChild(doc.CreateElement(LOG_lib.Ⴈ(1800803993, 4)));
                // Node.LastChild is the wrapper element just appended at the previous line, so the
                // x element becomes its child and LastChild.LastChild then reaches x to attach its
                // text.
                Node.LastChild.AppendChild(doc.CreateElement("x"));
                Node.LastChild.LastChild.AppendChild(doc.CreateTextNode(x.ToString()));

                Node.LastChild.AppendChild(doc.CreateElement(LOG_lib.Ⴈ(1800803974, 7)));
                Node.LastChild.LastChild.AppendChild(doc.CreateTextNode(y.ToString()));

                Node.LastChild.AppendChild(doc.CreateElement("Distance"));
                Node.LastChild.LastChild.AppendChild(doc.CreateTextNode(distance.ToString()));

                Node.LastChild.AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871490, 0)));
                Node.LastChild.LastChild.AppendChild(doc.CreateTextNode(OrtographicSize.ToString()));

                return Node;
            }

            /// <summary>
            /// VM is written as its integer value, for example 2 rather than the enum name, while
            /// BGColor is written as Unity's Color.ToString text in a single element, not as
            /// separate channels.
            /// </summary>
            public static XmlNode Add_ViewMODEDeComposicion(XmlDocument doc, ViewMODE VM, Color BGColor)
            {
                XmlNode Node = doc.CreateElement(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347663, 2));
                Node.AppendChild(doc.CreateElement("ViewMODE"));
                Node.LastChild.AppendChild(doc.CreateTextNode(((int)VM).ToString()));
                Node.AppendChild(doc.CreateElement(TIMELINE_lib.ModInf_hide.Ⴄ(1109587918, 5)));
                Node.LastChild.AppendChild(doc.CreateTextNode(BGColor.ToString()));
                return Node;
            }

            /// <summary>
            /// TestActivo is written as the bool's text, "True" or "False", and Test_MODE as its
            /// enum name. Creator becomes a text node as given, so a null or empty string yields an
            /// empty element.
            /// </summary>
            public static XmlNode Add_TestOptionsDeComposicion(XmlDocument doc, bool TestActivo, Test_MODE Test_MODE, string Creator)
            {
                XmlNode Node = doc.CreateElement(GV_packs.STAGEs.Ⴃ(2129455460, 0));
                Node.AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871536, 0)));
                Node.LastChild.AppendChild(doc.CreateTextNode(TestActivo.ToString()));

                Node.AppendChild(doc.CreateElement(ATLAS_XmlDocument.Ⴍ(403474821, 4)));
                Node.LastChild.AppendChild(doc.CreateTextNode(Test_MODE.ToString()));
                Node.AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871545, 4)));
                Node.LastChild.AppendChild(doc.CreateTextNode(Creator));
                return Node;
            }

            /// <summary>
            /// The element has no children and no text, so only its presence is written to the
            /// output.
            /// </summary>
            public static XmlNode Add_IsMultilabel(XmlDocument doc)
            {
                XmlNode Node = doc.CreateElement(LOG_lib.Ⴈ(1800802371, 5));
                return Node;
            }

            /// <summary>
            /// The id is stored as text directly inside the element, with no wrapper child, unlike
            /// the other builders.
            /// </summary>
            public static XmlNode Add_ShortCuts_SCHEME_FOLDER(System.Xml.XmlDocument doc, string ShortCuts_SCHEME_FOLDER_ID)
            {
                XmlNode Node = doc.CreateElement(GV_packs.GUIs.Ⴄ(1537473979, 3));
                Node.AppendChild(doc.CreateTextNode(ShortCuts_SCHEME_FOLDER_ID));
                return Node;
            }



            /// <summary>
            /// Serializes the keys of GV.STAGEs.main.TIMELINE, not the tks array passed in, into a
            /// TimeAsset element with one TimeKey child per key.
            /// </summary>
            public static XmlNode AddTimeLineDeComposicion(XmlDocument doc, TIMELINE_lib.TimeKey[] tks, int StartKey)
            {

                XmlNode TMLNodeObject = doc.CreateElement("TimeAsset");

                // Scanning stops at the first null key or key flagged NULL, even if KeyCount is
                // larger. For example, with KeyCount 5 and key 2 null, only keys 0 and 1 are
                // written.
                for (int i = 0; i < GV.STAGEs.main.TIMELINE.KeyCount; i++)
                {
                    TIMELINE_lib.TimeKey Key = GV.STAGEs.main.TIMELINE.timekeys[i];

                    if (Key == null)
                    {
                        break;
                    }

                    if (Key.NULL)
                    {
                        break;
                    }


                    // From here TMLNodeObject.LastChild is this new TimeKey, so every following
                    // single-LastChild append adds a direct child of the key.
                    TMLNodeObject.AppendChild(doc.CreateElement("TimeKey"));

                    TMLNodeObject.LastChild.AppendChild(doc.CreateElement("Msg"));
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.msg.FullMsg));

                    TMLNodeObject.LastChild.AppendChild(doc.CreateElement("KeyTime"));
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.KeyTime.ToString()));

                    TMLNodeObject.LastChild.AppendChild(doc.CreateElement("FreezeOnPos"));
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.FreezeOnPos.ToString()));

                    TMLNodeObject.LastChild.AppendChild(doc.CreateElement("Camera"));

                    // These three elements go under Camera, the TimeKey's last child, and hold
                    // CameraPos x, y and z.
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateElement(COLOR_lib.HSLColor.Ⴗ(1665845798, 2)));
                    TMLNodeObject.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.CameraPos.x.ToString()));
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateElement(LOG_lib.Ⴈ(1800803970, 3)));
                    TMLNodeObject.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.CameraPos.y.ToString()));
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateElement(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347661, 4)));
                    TMLNodeObject.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.CameraPos.z.ToString()));

                    // This element is appended to the TimeKey, so it becomes a sibling of Camera,
                    // not a child of it. The two rotation values below are then nested inside it.
                    TMLNodeObject.LastChild.AppendChild(doc.CreateElement(GV_packs.STAGEs.Ⴃ(2129455466, 3)));
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateElement("x"));
                    TMLNodeObject.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.CameraRotXY.x.ToString()));

                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateElement("y"));
                    TMLNodeObject.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.CameraRotXY.y.ToString()));



                    // TargetPos is another direct child of the TimeKey, with its own x, y and z
                    // children.
                    TMLNodeObject.LastChild.AppendChild(doc.CreateElement("TargetPos"));

                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateElement("x"));
                    TMLNodeObject.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.TargetPos.x.ToString()));
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateElement("y"));
                    TMLNodeObject.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.TargetPos.y.ToString()));
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateElement("z"));
                    TMLNodeObject.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.TargetPos.z.ToString()));

                    TMLNodeObject.LastChild.AppendChild(doc.CreateElement(ATLAS_XmlDocument.Ⴍ(403474943, 2)));
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.Zoom.ToString()));

                    TMLNodeObject.LastChild.AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898872081, 7)));
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.Indicator.ToString()));

                    TMLNodeObject.LastChild.AppendChild(doc.CreateElement("IndicatorAngle"));
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.IndicatorAngle.ToString()));

                    TMLNodeObject.LastChild.AppendChild(doc.CreateElement("IndicatorSize"));
                    TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateTextNode(Key.IndicatorSize.ToString()));



                    // Mods must stay the TimeKey's last child during the loop below, because each
                    // ModInf is added through LastChild.LastChild, which is the path TimeKey →
                    // Mods.
                    TMLNodeObject.LastChild.AppendChild(doc.CreateElement("Mods"));

                    TIMELINE_lib.ModInf[] MIS = Key.mods.Get_Mods();

                    // Like the key loop, this stops at the first null entry returned by Get_Mods,
                    // so any mods after a null are not written.
                    for (int j = 0; j < MIS.Length; j++)
                    {
                        TIMELINE_lib.ModInf MI = MIS[j];
                        if (MI == null)
                        {
                            break;
                        }

                        TMLNodeObject.LastChild.LastChild.AppendChild(doc.CreateElement("ModInf"));

                        TMLNodeObject.LastChild.LastChild.LastChild.AppendChild(doc.CreateElement("modtype"));
                        TMLNodeObject.LastChild.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(MI.modtype.ToString()));

                        // Only hide mods carry an extra field. The cast relies on modtype being
                        // hide, which implies a ModInf_hide instance. Other mod types write just
                        // their modtype name.
                        if (MI.modtype == TIMELINE_lib.ModType.hide)
                        {
                            TMLNodeObject.LastChild.LastChild.LastChild.AppendChild(doc.CreateElement("TargetEstructure_ID"));
                            TMLNodeObject.LastChild.LastChild.LastChild.LastChild.AppendChild(doc.CreateTextNode(((TIMELINE_lib.ModInf_hide)MI).TargetEstructure_ID));
                        }
                    }
                }



                return TMLNodeObject;
            }
        }
    }
}
