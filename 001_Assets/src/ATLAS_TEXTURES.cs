/*
 * Converts textures between Unity Texture2D objects and base64-encoded JPEG text carried in XML.
 * RefreshDoc encodes the current texture and rebuilds the inherited doc around it with the
 * object's ID and its type number. Deserializar_Textura_SUBFUNCTION_SR goes the other way: it
 * reads XML from SR, decodes the image bytes into a platform-specific compressed texture, and maps
 * a type string to TextureTipe. The static Deserializar_Textura decodes a bare base64 string with
 * no XML or type handling.
 */
using System;
using System.Xml;
using UnityEngine;

namespace ALL
{

    public static class TEXTURES_lib
    {
        public class ATLAS_Texture : ATLAS_OBJECT
        {
            public bool protegida = false;
            public bool ignorar_al_guardar = false;

            public bool FromUploadedIMG = false;

            public bool selected = false;

            /// <summary>
            /// Passed to the JPEG encoder as the quality setting each time the texture is
            /// serialized; 100 is the default.
            /// </summary>
            public int SerializeQuality = 100;

            /// <summary>
            /// Rebuilds doc from scratch on each call, so earlier contents are discarded. The image
            /// is encoded first so IMG is ready before the tree is built.
            /// </summary>
            public void RefreshDoc()
            {
                string IMG = this.Serializar_Textura();
                doc = new XmlDocument();
                doc.LoadXml(GV_packs.STAGEs.Ⴃ(2129456843, 3));
                // Each LastChild refers to the element appended just before it, so the append
                // order here decides the nesting; reordering these lines moves text nodes into the
                // wrong elements.
                doc.DocumentElement.AppendChild(doc.CreateElement(GV_packs.GUIs.Ⴄ(1537473843, 8)));
                doc.DocumentElement.LastChild.AppendChild(doc.CreateElement(COLOR_lib.HSLColor.Ⴗ(1665845669, 3)));
                doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateTextNode(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347216, 3)));
                doc.DocumentElement.LastChild.AppendChild(doc.CreateElement(GUI_lib.BOOK_Item.Ⴄ(1898871697, 6)));
                doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateTextNode(this.ID()));
                doc.DocumentElement.AppendChild(doc.CreateElement(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347223, 4)));
                doc.DocumentElement.LastChild.AppendChild(doc.CreateElement(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775346996, 5)));
                doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateTextNode(IMG));
                doc.DocumentElement.LastChild.AppendChild(doc.CreateElement(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347242, 3)));
                // Writes the enum as its integer, e.g. Bumpmap becomes "2" (Surface 0, MatCap 1,
                // Bumpmap 2, Alpha 3).
                doc.DocumentElement.LastChild.LastChild.AppendChild(doc.CreateTextNode("" + (int)this.textureTipe));
            }
            public Texture2D texture;
            public TextureTipe textureTipe;

            public ATLAS_Texture(string ID)	//Constructor
            {
                this.SetID(ID);
            }

            /// <summary>
            /// ReadToFollowing only moves forward, so the image element must come before the type
            /// element in the XML. Both the reader and SR are closed, so this can run once per SR.
            /// </summary>
            public  void Deserializar_Textura_SUBFUNCTION_SR()
            {
                string tipo = "surface";
                byte[] bytes = null;
                using (XmlReader reader = XmlReader.Create(SR))
                {


                    reader.ReadToFollowing(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347217, 2));
                    reader.ReadToFollowing(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775346998, 7));
                    bytes = Convert.FromBase64String(reader.ReadElementContentAsString());


                    reader.ReadToFollowing(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347245, 4));
                    tipo = reader.ReadElementContentAsString();

                    reader.Close();
                    SR.Close();

                }
                  // Android requests ETC_RGB4; other platforms request DXT1 and then call
                  // Compress(false), the low-quality compression mode.
                  if (Application.platform == RuntimePlatform.Android) {
                    texture = new Texture2D (0, 0, TextureFormat.ETC_RGB4, true);
                    texture.LoadImage (bytes);
                } else {
                    texture = new Texture2D (0, 0, TextureFormat.DXT1, true);
                    texture.LoadImage (bytes);
                    texture.Compress (false);
                }
                texture.filterMode = FilterMode.Bilinear;

                //TIPO
                if (OD_Utilities.Compare(tipo, GV_packs.STAGEs.Ⴃ(2129456800, 6)) || OD_Utilities.Compare(tipo, GUI_lib.BOOK_Item.Ⴄ(1898871478, 6)))
                {
                    textureTipe = TextureTipe.Surface;
                }
                if (OD_Utilities.Compare(tipo, LOG_lib.Ⴈ(1800803179, 4)) || OD_Utilities.Compare(tipo, ATLAS_XmlDocument.Ⴍ(403474786, 0)))
                {
                    textureTipe = TextureTipe.MatCap;
                }
                if (OD_Utilities.Compare(tipo, LOG_lib.Ⴈ(1800802511, 5)) || tipo == PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347240, 8))
                {
                    textureTipe = TextureTipe.Bumpmap;
                }
                if (tipo == LOG_lib.Ⴈ(1800802499, 5) || tipo == COLOR_lib.HSLColor.Ⴗ(1665846153, 6))
                {
                    textureTipe = TextureTipe.Alpha;
                }

                deserialized = true;
            }
            /// <summary>
            /// Returns null when the JPEG encoder reports it is not done; otherwise returns the
            /// JPEG bytes as base64.
            /// </summary>
            string Serializar_Textura()
            {
                string STR;

                ////////////  ////////////  ////////////  ////////////
                //Serialización Textura 2d .jpg a string base64
                IMG_lib.JPGEncoder jpgObj = new IMG_lib.JPGEncoder(this.texture, SerializeQuality);

                if (jpgObj.isDone == false)
                {
                    return null;
                }

                STR = System.Convert.ToBase64String(jpgObj.GetBytes());
                ////////////  ////////////  ////////////  ////////////			

                return STR;
            }

            /// <summary>
            /// Writes the whole doc to writer.
            /// </summary>
            internal static void Ⴄ(XmlDocument doc, XmlWriter writer, int key1, int key2)
            {
                doc.WriteTo(writer);
            }

            public string texID = string.Empty;  // ID en el servidor de una imagen subida (GUI_IMGCREATOR)
        }
        /// <summary>
        /// RefreshDoc stores these values as integers, so reordering or inserting members changes
        /// what stored numbers mean. The deserializer only assigns the first four.
        /// </summary>
        public enum TextureTipe
        {
            Surface,
            MatCap,
            Bumpmap,
            Alpha,
            Calendar,
            Default_AlphaTxT,
            Default_BumpMap,
            Default_MainTex,
            MAINBOARD,
            MatCap2,
            Normal,
            ONLYME,
            PAINTER,
        }
        /// <summary>
        /// Convert.FromBase64String throws FormatException on malformed input. The 0x0 texture is
        /// resized by LoadImage, then compressed the same way on every platform.
        /// </summary>
        public static Texture2D Deserializar_Textura(string texture_STRING)
        {
            byte[] textureBytes = System.Convert.FromBase64String(texture_STRING);

            Texture2D texture_2D;
            texture_2D = new Texture2D(0, 0);
            texture_2D.LoadImage(textureBytes);
            texture_2D.Compress(false);
            return texture_2D;
        }
    }
}
