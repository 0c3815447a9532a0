//GUARDAR
using System.Xml;
using System.Text;
using Ionic.Zlib;
using ALL;
using UnityEngine;

namespace ALL
{
    public partial class PAGES_lib
    {
        public static partial class PAGCREATION
        {
            /// <summary>
            /// Builds a whole page document in three steps. It adds the XML declaration, then a
            /// PAGINA3D root, then appends the header node and the compositions node to that root
            /// in that order. Both helpers read `pag`, so its autor, titulo and contenedores must
            /// be set before the call.
            /// </summary>
            public static XmlDocument CreatePagDoc(ATLAS_Pag pag,string pag_ID)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                // The root is appended after the declaration, so each `xmlDoc.LastChild` below is
                // the PAGINA3D element and not the declaration.
                xmlDoc.AppendChild(xmlDoc.CreateElement("PAGINA3D"));

                // The header comes first, so it is the root's first child and precedes the
                // compositions.
                xmlDoc.LastChild.AppendChild(Add_EncabezadoDePagina(xmlDoc, pag,pag_ID)); //encabezado del pack
                xmlDoc.LastChild.AppendChild(Add_Composiciones(xmlDoc,pag)); // por cada escena en la variable ATL

                return xmlDoc;
            }
            #region encabezado del pack
            /// <summary>
            /// Returns a detached header node with eight child elements in fixed order. The Head
            /// and Date elements get empty text nodes. The ID comes from the `pag_ID` argument
            /// rather than from `pag`.
            /// </summary>
            public static XmlNode Add_EncabezadoDePagina(XmlDocument doc, ATLAS_Pag pag,string pag_ID)
            {
                // header del pack
                // autor
                // tag del pack
                // fecha de creacion 
                // titulo del pack (contenedor de la serie de secuencias)
                // descripcion del pack

                //pack creator
                XmlNode HeaderRoot = doc.CreateElement(OPC_OBJECT.PAGE_HeaderRoot);
                HeaderRoot.AppendChild(doc.CreateElement(OPC_OBJECT.PAGE_Head));
                // An empty text node still leaves the element present, so readers find the element
                // even though it has no content.
                HeaderRoot.LastChild.AppendChild(doc.CreateTextNode(""));

                HeaderRoot.AppendChild(doc.CreateElement(OPC_OBJECT.PAGE_ID));
                HeaderRoot.LastChild.AppendChild(doc.CreateTextNode(pag_ID));

                HeaderRoot.AppendChild(doc.CreateElement(OPC_OBJECT.PAGE_Date));
                HeaderRoot.LastChild.AppendChild(doc.CreateTextNode(""));

                HeaderRoot.AppendChild(doc.CreateElement(OPC_OBJECT.PAGE_Maker));
                // Author and title are read through their `FullMsg` member; the tags and
                // description are plain strings.
                HeaderRoot.LastChild.AppendChild(doc.CreateTextNode(pag.autor.FullMsg));

                HeaderRoot.AppendChild(doc.CreateElement(OPC_OBJECT.PAGE_Tags));
                HeaderRoot.LastChild.AppendChild(doc.CreateTextNode(pag.tags));

                HeaderRoot.AppendChild(doc.CreateElement(OPC_OBJECT.PAGE_Title));
                HeaderRoot.LastChild.AppendChild(doc.CreateTextNode(pag.titulo.FullMsg));

                HeaderRoot.AppendChild(doc.CreateElement(OPC_OBJECT.COMPOSICION_Description));
                HeaderRoot.LastChild.AppendChild(doc.CreateTextNode(pag.descripcion));

                HeaderRoot.AppendChild(doc.CreateElement(OPC_OBJECT.COMPOSICION_AntiCopy));
                // Concatenating a bool with "" writes "True" or "False".
                HeaderRoot.LastChild.AppendChild(doc.CreateTextNode(pag.anticopy+""));

                return HeaderRoot;
            }
            #endregion encabezado del pack

            #region picking de las composiciones desde el container y parseo en el documento
            /// <summary>
            /// Writes one COMPOSICION element per container, in list order. Each holds the
            /// container ID, an optional data string, the description, the subtitle, the layout and
            /// the after-load value.
            /// </summary>
            public static XmlNode Add_Composiciones(XmlDocument doc, ATLAS_Pag pag)
            {
                XmlNode CompositionsRoot = doc.CreateElement(OPC_OBJECT.COMPOSICIONES_RAIZ);

                //todas las secuencias individuales de edicion
                foreach (ATLAS_CompContainer container in pag.contenedores)
                {
                    // The loop ends at the first null entry, so containers after it are never
                    // written. For example, with [A, null, B] only A appears.
                    if (container == null)
                        break;

                    // A container flagged `NULL` also ends the loop through the else branch below,
                    // not just skips itself.
                    if (container.NULL == false)
                    {
                        #region encabezado de la composición
                        // The new COMPOSICION becomes the root's LastChild, so the following
                        // `LastChild.AppendChild` calls fill it. Each `LastChild.LastChild`
                        // targets the child element that was just appended.
                        CompositionsRoot.AppendChild(doc.CreateElement(OPC_OBJECT.COMPOSICION));

                        CompositionsRoot.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ID));
                        CompositionsRoot.LastChild.LastChild.AppendChild(doc.CreateTextNode(container.ID()));
                        #endregion encabezado de la composición


                        #region documento xml de la composicion
                        // When the composition has no document, no data element is written, but
                        // the ID, description and other fields below still are.
                        if (container.comp.doc != null)
                        {
                            // The composition's XML document is turned into a string by
                            // `ENLACER_lib.DocToString`, and `ToString` is called on that result.
                            string Paso0_ComposicionComprimida_EnSTRING = ENLACER_lib.DocToString(container.comp.doc).ToString();

                            UTF8Encoding encoding = new System.Text.UTF8Encoding();
                            // The string and a fresh UTF8Encoding are passed to `ATLAS_Stage.Ⴓ`
                            // with two numeric arguments, and the result is used as the byte array
                            // to compress.
                            byte[] Paso0_ComposicionComprimida_EnBYTES = ATLAS_Stage.Ⴓ(encoding, Paso0_ComposicionComprimida_EnSTRING, 612, 633);

                            Debug.Log("TAMAÑO EN BYTES ANTES DE LA COMPRESION:" + Paso0_ComposicionComprimida_EnBYTES.Length);

                            // The array is replaced by the output of `CLZF2.Compress`, so the
                            // second log line reports the compressed length while the first
                            // reports the length before.
                            Paso0_ComposicionComprimida_EnBYTES = ENC_lib.CLZF2.Compress(Paso0_ComposicionComprimida_EnBYTES);

                            Debug.Log("TAMAÑO EN BYTES DESPUES DE LA COMPRESION" + Paso0_ComposicionComprimida_EnBYTES.Length);

                            // The compressed bytes go through `PAGES_lib.ATLAS_CompositionXML.Ⴓ`
                            // with two numeric arguments. The resulting string becomes the text of
                            // the data element.
                            string Paso1_ComposicionComprimida_EnBASE64 = PAGES_lib.ATLAS_CompositionXML.Ⴓ(Paso0_ComposicionComprimida_EnBYTES, 612, 513);


                            //DATOS DE LA COMPOSICION
                            CompositionsRoot.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_Datastring));
                            CompositionsRoot.LastChild.LastChild.AppendChild(doc.CreateTextNode(Paso1_ComposicionComprimida_EnBASE64));
                        }
                        #endregion documento xml de la composicion





                        #region title del container <composicion>
                        //DESCRIPCION
                        CompositionsRoot.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_Description));
                        // `descripcion` and `subtitle` are dereferenced for every written
                        // container, so each one needs both objects.
                        CompositionsRoot.LastChild.LastChild.AppendChild(doc.CreateTextNode(container.descripcion.FullMsg));

                        //SUBTITULO DE LA COMPOSICION
                        CompositionsRoot.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.COMPOSICION_Title));
                        CompositionsRoot.LastChild.LastChild.AppendChild(doc.CreateTextNode(container.subtitle.FullMsg));

                        //ESTILO DE INFO GUI
                        CompositionsRoot.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_GUI));
                        // Layout and after-load values are stored as their string forms via
                        // concatenation with "".
                        CompositionsRoot.LastChild.LastChild.AppendChild(doc.CreateTextNode(container.ContainerLAYOUT + ""));

                        //Evento al final de la composición abierta individualmente
                        CompositionsRoot.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_AfterLoadOption));
                        CompositionsRoot.LastChild.LastChild.AppendChild(doc.CreateTextNode(container.afterLoad + ""));
                        #endregion title del container

                    }
                    else
                        break;



                }

                // If the first container is null or flagged `NULL`, this returns an empty
                // compositions root.
                return CompositionsRoot;
            }
            #endregion picking de las composiciones desde el container y parseo en el documento

            //para crear rapido informacion
            public static ATLAS_Pag CreatePagFromParameters(bool anticopy, string ID, XmlDocument doc, string autor, string tags, string titulo, string descripcion)
            {
                // `NULL` is set to false explicitly so the page counts as a real page.
                ATLAS_Pag pag = new ATLAS_Pag();/// /obj NULL = false no es nulo
                pag.NULL = false;

                pag.anticopy = anticopy;
                pag.SetID(ID);

                // The document is assigned before the deserialization call at the end, which reads
                // it.
                pag.doc = doc;
                // Author and title are written through `FullMsg`, so the `ATLAS_Pag` constructor
                // must already supply those objects.
                pag.autor.FullMsg = autor;
                pag.tags = tags;
                pag.titulo.FullMsg = titulo;
                pag.descripcion = descripcion;
                // This is called last so that it sees the document and all other fields already
                // set.
                pag.Deserializar_Composiciones_a_partir_del_DOC();/// si xml-doc tiene composiciones, las actualiza en el sistema


                return pag;
            }





            #region el encabezado de la composición
            /// <summary>
            /// El encabezado de cada composición en el documento XML
            /// </summary>
            /// <param name="doc"></param>
            /// <param name="Nombre_De_La_Composicion"></param>
            /// <returns></returns>
            public static XmlNode Add_EncabezadoDeComposicion(XmlDocument doc, bool anticopy, string Nombre_De_La_Composicion, string Textura_EnString, ATLAS_StageTypes StageType, string ContainerLAYOUT, float datasize)
            {
                // Builds a detached composition header. The composition name is written twice, as
                // both ID and Name, and the Head and template-type elements are left empty.
                XmlNode ComposicionID = doc.CreateElement(OPC_OBJECT.COMPOSICION_HEAD);

                ComposicionID.AppendChild(doc.CreateElement(OPC_OBJECT.COMPOSICION_Head));
                ComposicionID.LastChild.AppendChild(doc.CreateTextNode(""));

                ComposicionID.AppendChild(doc.CreateElement(OPC_OBJECT.COMPOSICION_ID));
                ComposicionID.LastChild.AppendChild(doc.CreateTextNode(Nombre_De_La_Composicion));

                ComposicionID.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_Name));
                ComposicionID.LastChild.AppendChild(doc.CreateTextNode(Nombre_De_La_Composicion));

                ComposicionID.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ImageName));
                ComposicionID.LastChild.AppendChild(doc.CreateTextNode(Textura_EnString));

                ComposicionID.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_StageType));
                // The stage type enum is written by its name.
                ComposicionID.LastChild.AppendChild(doc.CreateTextNode(StageType + ""));

                ComposicionID.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_TemplateType));
                ComposicionID.LastChild.AppendChild(doc.CreateTextNode(""));

                ComposicionID.AppendChild(doc.CreateElement(OPC_OBJECT.COMPOSICION_Anticopy));
                ComposicionID.LastChild.AppendChild(doc.CreateTextNode(anticopy + ""));

                ComposicionID.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_DataSize));
                // The float size goes through default string conversion, which follows the current
                // culture's number format.
                ComposicionID.LastChild.AppendChild(doc.CreateTextNode(datasize + ""));
                
                return ComposicionID;
            }
            public static void Add_EncabezadoDeComposicion_IsMultilabel(XmlDocument doc)
            {
                // Walks LastChild four levels down from the document and appends an empty marker
                // element there. The target is whichever node is last at that depth at call time,
                // so the result depends on what was appended before. If any level has no children,
                // LastChild is null and the call throws.
                doc.LastChild.LastChild.LastChild.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_IsMultilabel));
            }
            public static void Add_EncabezadoDeComposicion_IsTest(XmlDocument doc)
            {
                // Uses the same four-level LastChild walk as the multilabel marker, but appends
                // the test marker.
                doc.LastChild.LastChild.LastChild.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_Test));
            }
            public static void Add_EncabezadoDeComposicion_IsTimelined(XmlDocument doc)
            {
                // Uses the same four-level LastChild walk, but appends the timelined marker.
                doc.LastChild.LastChild.LastChild.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_TimeLined));
            }
            public static void Add_EncabezadoDeComposicion_IsTable(XmlDocument doc)
            {
                // Uses the same four-level LastChild walk, but appends the table marker.
                doc.LastChild.LastChild.LastChild.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_IsTable));
            }
            public static XmlNode Add_TableInformation(XmlDocument doc,TABLE_lib.ATLAS_Table AT)
            {
                // Wraps a table's whole document as one text node inside a
                // CONTAINER_TYPE_TABLE_FULL element.
                XmlNode ContainerTYPE_TABLE_Full =
                    doc.CreateElement(OPC_OBJECT.CONTAINER_TYPE_TABLE_FULL);

                // `RefreshDoc` runs first so that `AT.doc` reflects the table's current state
                // before it is serialized.
                AT.RefreshDoc();
                // The empty initial value is always overwritten on the next line.
                string d64 = "";
                // The serialized table XML is converted by `ENC_lib.UTF8ToBase64` before being
                // stored.
                d64 = ENC_lib.UTF8ToBase64(ENLACER_lib.DocToString(AT.doc));

                ContainerTYPE_TABLE_Full.AppendChild(doc.CreateTextNode(d64));
                return ContainerTYPE_TABLE_Full;
            }
            #endregion el encabezado de la composición

            #region posicion de la cm
            /// <summary>
            /// Posicion de la cámara
            /// </summary>
            /// <param name="doc"></param>
            /// <param name="position"></param>
            /// <returns></returns>
            public static XmlNode Add_CameraTargetDeComposicion(XmlDocument doc, Vector3 position)
            {
                //posicion 3d de la camara target
                XmlNode CamBoardID = doc.CreateElement(OPC_OBJECT.CONTAINER_CameraBoardPOS);
                // Nesting is CameraBoardPOS > CAM_POS > X, Y, Z. Each coordinate goes under the
                // CAM_POS element that was just appended.
                CamBoardID.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_CAM_POS));

                CamBoardID.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_CAM_POS_X));
                // Coordinates use default float-to-string conversion, so the decimal separator
                // follows the current culture.
                CamBoardID.LastChild.LastChild.AppendChild(doc.CreateTextNode(position.x + ""));

                CamBoardID.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_CAM_POS_Y));
                CamBoardID.LastChild.LastChild.AppendChild(doc.CreateTextNode(position.y + ""));

                CamBoardID.LastChild.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_CAM_POS_Z));
                CamBoardID.LastChild.LastChild.AppendChild(doc.CreateTextNode(position.z + ""));

                // The node is returned detached, and the caller decides where it is attached.
                return CamBoardID;
            }
            #endregion posicion de la cm

        }
    }
}
