/*
 * Builds runtime objects from XML documents, and in one case from a text stream, for pending
 * items: image galleries, uploaded textures, pages, compositions, histology materials, meshes,
 * asset-bundle movies, label lists and single labels, translations, structures and hash-date
 * records. Most methods take an XmlDocument and a pending record PP, and take the object's ID from
 * PP.Data.DP.RI.ITEM_ID. Methods that take PP end with PP.Data.Reset(); the gallery, texture and
 * hash-date paths first call Set_ITEM_Ready on PP.Data.DP.TI. Referenced textures are fetched by
 * adding child TASK_ITEMs under rootTASK and calling GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR. Mesh
 * and movie results are handed back through a container's obj and ready fields instead of a return
 * value, and the movie path is a coroutine.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using UnityEngine;

namespace ALL
{
    /// <summary>
    /// Holds no state of its own; the methods work on their arguments and on global objects reached
    /// through GV, GV_packs and Unity statics such as Camera.main.
    /// </summary>
    public static class DESERIALIZER_lib
    {
        /// <summary>
        /// Queues one texture download per gallery entry and returns nothing, so the images arrive
        /// only through the queued tasks. The document itself is not kept.
        /// </summary>
        public static void Deserializar_MYIMGGALLERY_SUBFUNCTION(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP)
        {
            Debug.Log(ATLAS_XmlDocument.Ⴍ(403475983, 8));

            XmlNode imgs = PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 921, 988), COLOR_lib.RGB_HSL_parser.Ⴃ(1429668028, 0), 163, 235);
            // The bound is computed once before the loop; when it is 0 no child tasks are queued,
            // but the gallery item is still marked ready below.
            int current_path_BUFF_length = ASIGNADORES_lib.AdE.Ⴄ(ERROR_arg.Ⴄ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 73, 12), COLOR_lib.RGB_HSL_parser.Ⴃ(1429668025, 5), 591, 519), 490, 441), 735, 714);
            int current_path_BUFF = 0;
            while (current_path_BUFF < current_path_BUFF_length)
            {
                string current_path = TRANS_lib.Ⴀ(PAGES_lib.Ⴓ(ERROR_arg.Ⴄ(imgs, 901, 982), current_path_BUFF, 747, 696), 805, 785);

                // The index current_path_BUFF is passed into the item's first constructor
                // argument, so each entry's task differs even if two paths repeat; the returned
                // HLPER is what the resource request is tied to.
                TASK_lib.TASK_ITEM HLPER = PP.Data.DP.TI.rootTASK.Add_ITEM(
                    new TASK_lib.TASK_ITEM(GV_packs.SOUND.Ⴄ(current_path, COLOR_lib.HSLColor.Ⴗ(1665845749, 7), current_path_BUFF, 634, 559), current_path));


                // The path is passed both as the request key and inside the argument array; every
                // gallery entry uses the DownloadTEXTURE instruction.
                GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(HLPER, current_path, new string[] { Ionic.Zlib.SharedUtils.Ⴈ(220642593, 2), current_path }, ENLACER_lib.ATLAS_Instruction.DownloadTEXTURE);


                current_path_BUFF++;
            }

            // This runs as soon as the loop has queued the requests. The loop does not wait for
            // any download, so "ready" here means the children are queued, not that they have
            // finished.
            PP.Data.DP.TI.Set_ITEM_Ready();
            PP.Data.Reset();
        }
        /// <summary>
        /// Creates a Surface texture whose ID depends on recipiente[0] and whose pixels come from
        /// image bytes embedded in the document. recipiente[0] is read without a null check here,
        /// so recipiente must be non-null with at least one element, and with two whenever a branch
        /// that reads [1] is taken.
        /// </summary>
        public static TEXTURES_lib.ATLAS_Texture Deserializar_DownloadUploadedIMG_SUBFUNCTION(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP)
        {
            var out_texture = new TEXTURES_lib.ATLAS_Texture(PP.Data.DP.RI.ITEM_ID);

            // The only branch that sets FromUploadedIMG; the ID is then taken from recipiente[1].
            if (ASIGNADORES_lib.Ⴐ(PP.Data.DP.recipiente[0], Ionic.Zlib.SharedUtils.Ⴈ(220642593, 2), 358, 326))
            {
                out_texture.SetID(PP.Data.DP.recipiente[1]);
                out_texture.FromUploadedIMG = true;
            }
            // These tests are separate ifs, not else-ifs: if several pass, each calls SetID and
            // the last matching one decides the ID.
            if (GV_packs.ATENUACION.Ⴃ(PP.Data.DP.recipiente[0], GUI_lib.BOOK_Item.Ⴄ(1898871720, 6), 479, 404))
            {
                out_texture.SetID(ObjDat.Ⴀ(PP.Data.DP.recipiente[0], COLOR_lib.HSLColor.Ⴗ(1665845773, 7), GV_packs.STAGEs.Ⴃ(2129456487, 3), 68, 103));
            }
            if (GV_packs.ATENUACION.Ⴃ(PP.Data.DP.recipiente[0], COLOR_lib.HSLColor.Ⴗ(1665845822, 2), 1002, 929))
            {
                out_texture.SetID(PP.Data.DP.recipiente[1]);
            }

            XmlNode T = PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 1, 68), COLOR_lib.RGB_HSL_parser.Ⴃ(1429668025, 5), 50, 122);

            string base64str = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(PAGES_lib.Ⴓ(ERROR_arg.Ⴄ(T, 716, 671), 0, 894, 813), ATLAS_XmlDocument.Ⴍ(403476075, 2), 583, 527), 126, 74);

            // The 1x1 RGB24 texture without mipmaps is only a holder: Texture2D.LoadImage replaces
            // its size, and may replace its format, with those of the decoded image. The bool that
            // LoadImage returns is not checked.
            out_texture.texture = new Texture2D(1, 1, TextureFormat.RGB24, false);
            out_texture.texture.LoadImage(RECIPIENTES_PENDIENTES_mainclass.Ⴓ(base64str, 19, 123));
            out_texture.textureTipe = TEXTURES_lib.TextureTipe.Surface;


            // Two fallbacks back to ITEM_ID: one when no branch above left an ID, and one when the
            // ID equals a particular value.
            if (out_texture.ID() == null)
            {
                out_texture.SetID(PP.Data.DP.RI.ITEM_ID);
            }
            if (ASIGNADORES_lib.Ⴐ(out_texture.ID(), GV_packs.STAGEs.Ⴃ(2129456480, 4), 1022, 990))
            {
                out_texture.SetID(PP.Data.DP.RI.ITEM_ID);
            }
            // Logs the final ID with the width and height that LoadImage produced, which shows
            // whether decoding changed the 1x1 size.
            Debug.Log(out_texture.ID() + LOG_lib.Ⴈ(1800803159, 6) + (out_texture.texture.width) + COLOR_lib.HSLColor.Ⴗ(1665845797, 1) + (out_texture.texture.height));

            // Readiness is set and PP reset before the texture is returned, so the caller gets the
            // object only after PP has been cleared.
            PP.Data.DP.TI.Set_ITEM_Ready();
            PP.Data.Reset();
            return out_texture;
        }
        /// <summary>
        /// All parsing is left to ATLAS_Pag.DeserializeDoc, which runs after the ID is set. Unlike
        /// the gallery and texture paths, it does not call Set_ITEM_Ready; it only resets PP.
        /// </summary>
        public static PAGES_lib.ATLAS_Pag Deserializar_PAG_SUBFUNCTION(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP)
        {
            var PAG_ = new PAGES_lib.ATLAS_Pag();
            PAG_.SetID(PP.Data.DP.RI.ITEM_ID);
            PAG_.DeserializeDoc(doc);
            PP.Data.Reset();
            return PAG_;
        }
        /// <summary>
        /// Takes no PP and resets nothing, so it can be called on any loaded composition document.
        /// The result keeps the passed document itself, not a copy.
        /// </summary>
        public static PAGES_lib.ATLAS_CompositionXML Deserializar_COMP(XmlDocument doc2)
        {
            var newCOMPOSITION = new PAGES_lib.ATLAS_CompositionXML();

            newCOMPOSITION.NULL = false;
            // XmlDocument is a reference type, so later changes the caller makes to doc2 are
            // visible through newCOMPOSITION.doc; the label list, by contrast, stores a clone.
            newCOMPOSITION.doc = doc2;
            XmlNode MainNode = PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc2, 712, 653), GV_packs.GUIs.Ⴄ(1537473853, 6), 496, 440);

            newCOMPOSITION.preview_IMG = TEXTURES_lib.Deserializar_Textura(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.RGB_HSL_parser.Ⴃ(1429668235, 8), 12, 68), 384, 436));


            // The ID comes from the first Ⴈ result on MainNode when that is non-null, and
            // otherwise from a second one, so one of the two branches always calls SetID.
            if (PAGES_lib.PAGCREATION.Ⴈ(MainNode, GUI_lib.BOOK_Item.Ⴄ(1898871702, 1), 569, 625) != null)
            {
                newCOMPOSITION.SetID(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GUI_lib.BOOK_Item.Ⴄ(1898871697, 6), 797, 853), 177, 133));
            }
            else
            {
                newCOMPOSITION.SetID(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GUI_lib.BOOK_Item.Ⴄ(1898871775, 8), 997, 941), 955, 911));
            }
            // StageType stays undefined unless the matching Ⴈ result is non-null; StageToNumber
            // maps the string to the enum.
            newCOMPOSITION.StageType = PAGES_lib.ATLAS_StageTypes.undefined;
            if (PAGES_lib.PAGCREATION.Ⴈ(MainNode, GUI_lib.BOOK_Item.Ⴄ(1898871792, 2), 189, 245) != null)
            {
                newCOMPOSITION.StageType = ENLACER_lib.StageToNumber(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GUI_lib.BOOK_Item.Ⴄ(1898871802, 8), 810, 866), 424, 412));
            }
            // Each of these four flags is only ever set to true here. When its Ⴈ result is null,
            // the field keeps whatever value the new object started with.
            if (PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.HSLColor.Ⴗ(1665845797, 5), 431, 487) != null)
            {
                newCOMPOSITION.TimeLined = true;
            }
            if (PAGES_lib.PAGCREATION.Ⴈ(MainNode, LOG_lib.Ⴈ(1800802372, 2), 250, 178) != null)
            {
                newCOMPOSITION.IsMultilabel = true;
            }
            if (PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.STAGEs.Ⴃ(2129457056, 6), 918, 990) != null)
            {
                newCOMPOSITION.IsTable = true;
            }
            if (PAGES_lib.PAGCREATION.Ⴈ(MainNode, PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347353, 4), 116, 60) != null)
            {
                newCOMPOSITION.TestActivo = true;
            }
            // The folder ID gets a default first and is overwritten only when the second
            // document-level check is non-null.
            newCOMPOSITION.ShortCuts_SCHEME_FOLDER_ID = GV_packs.STAGEs.Ⴃ(2129456487, 3);
            if (PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc2, 450, 391), GV_packs.GUIs.Ⴄ(1537473976, 0), 653, 709) != null)
            {
                newCOMPOSITION.ShortCuts_SCHEME_FOLDER_ID = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc2, 667, 734), GV_packs.GUIs.Ⴄ(1537473979, 3), 344, 272), 1020, 968);
            }
            // Empty arrays, not null, so code that iterates the bound points works without null
            // checks when the bounds section is missing.
            newCOMPOSITION.BoundPoints_Random = new Vector3[0];
            newCOMPOSITION.BoundPoints_Limits = new Vector3[0];
            if (PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc2, 487, 418), COLOR_lib.HSLColor.Ⴗ(1665845974, 0), 745, 673) != null)
            {
                if (PAGES_lib.PAGCREATION.Ⴈ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc2, 662, 723), COLOR_lib.HSLColor.Ⴗ(1665845969, 7), 196, 140), LOG_lib.Ⴈ(1800802388, 3), 164, 236) != null)
                {
                    // The MEM_lib.Ⴓ result is treated as an array of tokens, and consecutive
                    // triples become Vector3s. Integer division drops a partial triple: 7 tokens
                    // give 7/3 = 2 points built from tokens 0–5, and token 6 is ignored.
                    var XmlString_SplittedArray_BUFF1 = MEM_lib.Ⴓ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc2, 683, 750), COLOR_lib.HSLColor.Ⴗ(1665845974, 0), 89, 17), LOG_lib.Ⴈ(1800802387, 4), 10, 66), 26, 46), new char[] { SHADER_lib.Ⴈ(TIMELINE_lib.ModInf_hide.Ⴄ(1109587094, 0), 0, 603, 636) }, 971, 1011);
                    newCOMPOSITION.BoundPoints_Random = new Vector3[XmlString_SplittedArray_BUFF1.Length / 3];
                    for (int i = 0; i < XmlString_SplittedArray_BUFF1.Length / 3; i++)
                    {
                        newCOMPOSITION.BoundPoints_Random[i] = new Vector3(AO_arg.Ⴗ(XmlString_SplittedArray_BUFF1[i * 3], 572, 564), AO_arg.Ⴗ(XmlString_SplittedArray_BUFF1[i * 3 + 1], 491, 483), AO_arg.Ⴗ(XmlString_SplittedArray_BUFF1[i * 3 + 2], 23, 31));
                    }
                }
                // Limits always yields exactly two points, built from tokens 0–5 of InnerText
                // split on the first character of the separator string. At least six tokens are
                // required, any beyond six are ignored, and float.Parse uses the current culture.
                if (GV_packs.Ⴓ(doc2, 404, 465).SelectSingleNode(COLOR_lib.HSLColor.Ⴗ(1665845975, 1)).SelectSingleNode(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347371, 1)) != null)
                {
                    var XmlString_SplittedArray_BUFF1 = doc2.DocumentElement.SelectSingleNode(COLOR_lib.HSLColor.Ⴗ(1665845971, 5)).SelectSingleNode(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347362, 8)).InnerText.Split(TIMELINE_lib.ModInf_hide.Ⴄ(1109587091, 5)[0]);
                    newCOMPOSITION.BoundPoints_Limits = new Vector3[2];
                    // Index arithmetic 0*3..0*3+2 selects tokens 0, 1, 2 for the first point and
                    // 1*3.. selects tokens 3, 4, 5 for the second.
                    newCOMPOSITION.BoundPoints_Limits[0] = new Vector3(float.Parse(XmlString_SplittedArray_BUFF1[0 * 3]), float.Parse(XmlString_SplittedArray_BUFF1[0 * 3 + 1]), float.Parse(XmlString_SplittedArray_BUFF1[0 * 3 + 2]));
                    newCOMPOSITION.BoundPoints_Limits[1] = new Vector3(float.Parse(XmlString_SplittedArray_BUFF1[1 * 3]), float.Parse(XmlString_SplittedArray_BUFF1[1 * 3 + 1]), float.Parse(XmlString_SplittedArray_BUFF1[1 * 3 + 2]));
                }
            }

            return newCOMPOSITION;
        }
        /// <summary>
        /// Builds a histology material description: name, tissue number, shader string, several
        /// colours, texture names with UV scales, and numeric surface settings. It queues downloads
        /// for up to four textures and creates a Material. recipiente may be null here, and every
        /// use of it is guarded.
        /// </summary>
        public static HISTOLOGYS_lib.ATLAS_Histology Deserializar_HISTOLOGY_SUBFUNCTION(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP)
        {
            var REC = new HISTOLOGYS_lib.ATLAS_Histology();
            // The texture fields are cleared explicitly. This method only records texture names
            // and UVs and queues downloads; it never assigns these fields itself.
            REC.Default_MainTex = null;
            REC.Default_BumpMap = null;
            REC.Default_AlphaTxT = null;
            REC.MatCap2 = null;

            REC.SetID(PP.Data.DP.RI.ITEM_ID);
            if (PP.Data.DP.recipiente != null)
            {
                if (GV_packs.ATENUACION.Ⴃ(PP.Data.DP.recipiente[0], GUI_lib.BOOK_Item.Ⴄ(1898871727, 1), 734, 661))
                {
                    // recipiente[0] is rewritten in place, so every later comparison in this
                    // method, and anything else holding PP, sees the rewritten value.
                    PP.Data.DP.recipiente[0] = ObjDat.Ⴀ(PP.Data.DP.recipiente[0], COLOR_lib.HSLColor.Ⴗ(1665845775, 5), GV_packs.STAGEs.Ⴃ(2129456487, 3), 420, 391);
                }
            }

            XmlNode MainNode = PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 662, 723), Ionic.Zlib.SharedUtils.Ⴈ(220642602, 5), 576, 520);

            REC.name = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.RGB_HSL_parser.Ⴃ(1429668223, 2), 507, 435), 661, 673);
            REC.Tejido = HISTOLOGYS_lib.HistologyName2Number(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, LOG_lib.Ⴈ(1800802499, 1), 426, 482), 289, 277));
            REC._Shader = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, TIMELINE_lib.ModInf_hide.Ⴄ(1109587635, 0), 281, 337), 577, 629);

            // A particular stored shader value is swapped for another one before being kept on
            // REC.
            if (ASIGNADORES_lib.Ⴐ(REC._Shader, GUI_lib.BOOK_Item.Ⴄ(1898871800, 6), 984, 1016))
            {
                REC._Shader = GV_packs.GUIs.Ⴄ(1537473830, 5);
            }

            // The matcap colour is all-or-nothing: the single Ⴈ check decides whether all four
            // channels are parsed, and otherwise Color.gray (0.5, 0.5, 0.5, 1) is used.
            if (PAGES_lib.PAGCREATION.Ⴈ(MainNode, ATLAS_XmlDocument.Ⴍ(403476060, 6), 775, 847) != null)
            {
                REC._MatCapColor.r = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, ATLAS_XmlDocument.Ⴍ(403476058, 0), 156, 212), 599, 611), 444, 436);
                REC._MatCapColor.g = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.RGB_HSL_parser.Ⴃ(1429668211, 7), 954, 1010), 482, 470), 698, 690);
                REC._MatCapColor.b = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.STAGEs.Ⴃ(2129457065, 1), 2, 74), 224, 212), 774, 782);
                REC._MatCapColor.a = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.HSLColor.Ⴗ(1665845956, 0), 373, 317), 187, 143), 404, 412);
            }
            else
            {
                REC._MatCapColor = Color.gray;
            }

            // Same all-or-nothing pattern for the overlay colour. Color.grey is Unity's alias of
            // Color.gray, so both defaults are the same value.
            if (PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.GUIs.Ⴄ(1537473623, 5), 114, 58) != null)
            {
                REC._MatCapOverlayColor.r = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.GUIs.Ⴄ(1537473619, 1), 88, 16), 986, 1006), 929, 937);
                REC._MatCapOverlayColor.g = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, ATLAS_XmlDocument.Ⴍ(403476043, 0), 609, 553), 863, 875), 875, 867);
                REC._MatCapOverlayColor.b = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.RGB_HSL_parser.Ⴃ(1429668190, 5), 963, 907), 227, 215), 513, 521);
                REC._MatCapOverlayColor.a = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.STAGEs.Ⴃ(2129457084, 5), 405, 477), 29, 41), 1014, 1022);
            }
            else
            {
                REC._MatCapOverlayColor = Color.grey;
            }
            // The surface and back normal colours and the two TAC colours are read without any
            // presence check or default.
            REC._Superficie_NORMAL.r = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.RGB_HSL_parser.Ⴃ(1429668165, 6), 91, 19), 861, 873), 359, 367);
            REC._Superficie_NORMAL.g = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.STAGEs.Ⴃ(2129457043, 2), 61, 117), 456, 508), 380, 372);
            REC._Superficie_NORMAL.b = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.HSLColor.Ⴗ(1665846000, 7), 642, 714), 204, 248), 931, 939);
            REC._Superficie_NORMAL.a = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.GUIs.Ⴄ(1537473610, 0), 956, 1012), 434, 390), 605, 597);
            REC._Trasero_NORMAL.r = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, ATLAS_XmlDocument.Ⴍ(403476145, 2), 673, 745), 489, 477), 898, 906);
            REC._Trasero_NORMAL.g = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.RGB_HSL_parser.Ⴃ(1429668147, 7), 489, 417), 822, 770), 653, 645);
            REC._Trasero_NORMAL.b = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.STAGEs.Ⴃ(2129456746, 2), 361, 289), 232, 220), 258, 266);
            REC._Trasero_NORMAL.a = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.HSLColor.Ⴗ(1665845998, 2), 461, 389), 419, 407), 698, 690);
            REC._Trasero_ColorTAC.r = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.GUIs.Ⴄ(1537473633, 0), 521, 577), 704, 756), 442, 434);
            REC._Trasero_ColorTAC.g = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, ATLAS_XmlDocument.Ⴍ(403476129, 6), 726, 670), 20, 32), 548, 556);
            REC._Trasero_ColorTAC.b = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.RGB_HSL_parser.Ⴃ(1429668112, 8), 666, 722), 194, 246), 415, 407);
            REC._Trasero_ColorTAC.a = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.STAGEs.Ⴃ(2129456705, 5), 964, 908), 390, 434), 861, 853);
            REC._Trasero_TAC.r = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.HSLColor.Ⴗ(1665845914, 2), 667, 723), 163, 151), 318, 310);
            REC._Trasero_TAC.g = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.GUIs.Ⴄ(1537473566, 1), 1016, 944), 569, 525), 199, 207);
            REC._Trasero_TAC.b = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, ATLAS_XmlDocument.Ⴍ(403476104, 1), 206, 134), 155, 175), 552, 544);
            REC._Trasero_TAC.a = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.RGB_HSL_parser.Ⴃ(1429668101, 7), 324, 268), 960, 1012), 374, 382);
            REC.Default_MainTex_NAME = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, Ionic.Zlib.SharedUtils.Ⴈ(220642567, 5), 1000, 928), 474, 494);
            REC.Default_MainTex_uv.x = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, COLOR_lib.HSLColor.Ⴗ(1665845903, 4), 428, 484), 884, 832), 44, 36);
            REC.Default_MainTex_uv.y = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.GUIs.Ⴄ(1537473536, 8), 821, 893), 755, 711), 653, 645);
            if (PP.Data.DP.recipiente != null)
            {
                // All three conditions must hold, and only when recipiente is non-null, before the
                // main texture is queued; otherwise only its name and UV are kept.
                if (IEFFECTS_lib.Ⴀ(PP.Data.DP.recipiente[0], GUI_lib.BOOK_Item.Ⴄ(1898871726, 0), 442, 404) &&
                    IEFFECTS_lib.Ⴀ(PP.Data.DP.recipiente[0], GV_packs.STAGEs.Ⴃ(2129456480, 4), 684, 642) &&
                    IEFFECTS_lib.Ⴀ(REC.Default_MainTex_NAME, GV_packs.STAGEs.Ⴃ(2129456480, 4), 563, 541))
                {
                    // The child task is keyed by the texture name, and the request array carries
                    // REC.ID() between two fixed tag values.
                    var HLPER = PP.Data.DP.TI.rootTASK.Add_ITEM(
                        new TASK_lib.TASK_ITEM(REC.Default_MainTex_NAME, REC.Default_MainTex_NAME));
                    GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(HLPER, REC.Default_MainTex_NAME,
                        new string[] { GV_packs.GUIs.Ⴄ(1537473569, 6), REC.ID(), GUI_lib.BOOK_Item.Ⴄ(1898871784, 3) }, ENLACER_lib.ATLAS_Instruction.DownloadTEXTURE);
                }
            }

            // otherhash decides whether the bump map is a separate texture. Fuerza is read before
            // that decision, so it is set in both cases.
            string otherhash = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, LOG_lib.Ⴈ(1800802408, 6), 776, 832), 962, 1014);
            REC.Default_BumpMap_FROM_MINATEXTURE_Fuerza = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347371, 8), 940, 996), 184, 140), 383, 375);
            if (ASIGNADORES_lib.Ⴐ(otherhash, Ionic.Zlib.SharedUtils.Ⴈ(220642587, 0), 290, 258))
            {
                // Only this branch sets Default_BumpMap_FROM_MINATEXTURE to false and reads the
                // bump map name and UV; otherwise those fields keep their starting values.
                REC.Default_BumpMap_FROM_MINATEXTURE = false;
                REC.Default_BumpMap_NAME = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, TIMELINE_lib.ModInf_hide.Ⴄ(1109587631, 2), 240, 184), 190, 138);
                REC.Default_BumpMap_uv.x = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, GV_packs.GUIs.Ⴄ(1537473571, 8), 732, 660), 98, 86), 37, 45);
                REC.Default_BumpMap_uv.y = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(MainNode, ATLAS_XmlDocument.Ⴍ(403476217, 7), 846, 774), 659, 679), 334, 326);

                if (PP.Data.DP.recipiente != null)
                {
                    if (IEFFECTS_lib.Ⴀ(PP.Data.DP.recipiente[0], GUI_lib.BOOK_Item.Ⴄ(1898871718, 8), 369, 351) &&
                        IEFFECTS_lib.Ⴀ(PP.Data.DP.recipiente[0], GV_packs.STAGEs.Ⴃ(2129456484, 0), 687, 641) &&
                        IEFFECTS_lib.Ⴀ(REC.Default_BumpMap_NAME, GV_packs.STAGEs.Ⴃ(2129456481, 5), 59, 21))
                    {
                        var HLPER = PP.Data.DP.TI.rootTASK.Add_ITEM(
                            new TASK_lib.TASK_ITEM(REC.Default_BumpMap_NAME, REC.Default_BumpMap_NAME));
                        GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(HLPER, REC.Default_BumpMap_NAME,
                            new string[] { GV_packs.GUIs.Ⴄ(1537473583, 8), REC.ID(), Ionic.Zlib.SharedUtils.Ⴈ(220642658, 1) }, ENLACER_lib.ATLAS_Instruction.DownloadTEXTURE);
                    }
                }
            }

            if (PP.Data.DP.recipiente != null)
            {
                // The alpha texture is optional: it needs recipiente, two value checks on
                // recipiente[0] via string !=, and the alpha node to exist. Once the node exists,
                // both UV nodes must exist too, or reading InnerText on a null node throws.
                if (PP.Data.DP.recipiente[0] != GUI_lib.BOOK_Item.Ⴄ(1898871725, 3) &&
                    PP.Data.DP.recipiente[0] != GV_packs.STAGEs.Ⴃ(2129456486, 2) &&
                    MainNode.SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871324, 5)) != null)
                {
                    REC.Default_AlphaTxT_NAME = MainNode.SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871320, 1)).InnerText;
                    REC.Default_AlphaTxT_uv.x = float.Parse(MainNode.SelectSingleNode(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669622, 7)).InnerText);
                    REC.Default_AlphaTxT_uv.y = float.Parse(MainNode.SelectSingleNode(GV_packs.STAGEs.Ⴃ(2129456730, 8)).InnerText);

                    // Even with a name present, nothing is queued when the name equals one
                    // particular value.
                    if (REC.Default_AlphaTxT_NAME != GV_packs.STAGEs.Ⴃ(2129456492, 8))
                    {
                        var HLPER = PP.Data.DP.TI.rootTASK.Add_ITEM(
                            new TASK_lib.TASK_ITEM(REC.Default_AlphaTxT_NAME, REC.Default_AlphaTxT_NAME));
                        GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(HLPER, REC.Default_AlphaTxT_NAME,
                            new string[] { GV_packs.GUIs.Ⴄ(1537473575, 0), REC.ID(), TIMELINE_lib.ModInf_hide.Ⴄ(1109587668, 0) }, ENLACER_lib.ATLAS_Instruction.DownloadTEXTURE);
                    }
                }
            }

            // These settings are required: SelectSingleNode returns null for a missing node, and
            // reading InnerText on it throws. float.Parse uses the current culture.
            REC._Specular = float.Parse(MainNode.SelectSingleNode(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347332, 5)).InnerText);
            REC._Gloss = float.Parse(MainNode.SelectSingleNode(COLOR_lib.HSLColor.Ⴗ(1665845784, 1)).InnerText);

            // The name is always stored, but the download is queued only when recipiente is
            // present and all three inequality checks pass.
            REC._MatCap2_NAME = MainNode.SelectSingleNode(LOG_lib.Ⴈ(1800802309, 7)).InnerText;
            if (PP.Data.DP.recipiente != null)
            {
                if (PP.Data.DP.recipiente[0] != GUI_lib.BOOK_Item.Ⴄ(1898871723, 5) &&
                    PP.Data.DP.recipiente[0] != GV_packs.STAGEs.Ⴃ(2129456492, 8) &&
                    REC._MatCap2_NAME != GV_packs.STAGEs.Ⴃ(2129456486, 2))
                {
                    var HLPER = PP.Data.DP.TI.rootTASK.Add_ITEM(
                        new TASK_lib.TASK_ITEM(REC._MatCap2_NAME, REC._MatCap2_NAME));
                    GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(HLPER, REC._MatCap2_NAME,
                        new string[] { GV_packs.GUIs.Ⴄ(1537473583, 8), REC.ID(), Ionic.Zlib.SharedUtils.Ⴈ(220642676, 5) }, ENLACER_lib.ATLAS_Instruction.DownloadTEXTURE);
                }
            }

            REC._Potencia_reflections = float.Parse(MainNode.SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871735, 1)).InnerText);
            REC._Brillo = float.Parse(MainNode.SelectSingleNode(COLOR_lib.HSLColor.Ⴗ(1665845765, 5)).InnerText);

            REC._Contraste = float.Parse(MainNode.SelectSingleNode(LOG_lib.Ⴈ(1800802483, 0)).InnerText);
            REC._Saturacion = float.Parse(MainNode.SelectSingleNode(TIMELINE_lib.ModInf_hide.Ⴄ(1109587598, 2)).InnerText);

            // TryParse sets _Alpha to 0 instead of throwing when the text is not a number; the
            // node itself must still exist.
            float.TryParse(MainNode.SelectSingleNode(TIMELINE_lib.ModInf_hide.Ⴄ(1109587647, 5)).InnerText, out REC._Alpha);

            // The material is built from the shared GV.SHADERs.shader_MS_Surf_CullBack shader. The
            // _Shader string read above is stored on REC but not used in this method.
            REC.ComputedMaterial = new Material(GV.SHADERs.shader_MS_Surf_CullBack);

            // Resets PP without calling Set_ITEM_Ready.
            PP.Data.Reset();

            return REC;
        }
        /// <summary>
        /// Builds a mesh from a compressed byte blob inside the document and delivers it through
        /// CONT. When the first Ⴈ result is null, CONT is left untouched and only PP is reset.
        /// </summary>
        public static void Deserializar_MESH_SUBFUNCTION(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP, container CONT)
        {
            GV.AH.check();
            var mesh = new MESHES_lib.ATLAS_Mesh(PP.Data.DP.RI.ITEM_ID);
            {
                var VERTEX_HASH = PAGES_lib.PAGCREATION.Ⴈ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 255, 186), Ionic.Zlib.SharedUtils.Ⴈ(220642683, 4), 263, 335), Ionic.Zlib.SharedUtils.Ⴈ(220642626, 2), 146, 218);

                if (VERTEX_HASH != null)
                {
                    byte[] meshbytes =
                        RECIPIENTES_PENDIENTES_mainclass.Ⴓ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 197, 128), Ionic.Zlib.SharedUtils.Ⴈ(220642685, 2), 767, 695), Ionic.Zlib.SharedUtils.Ⴈ(220642631, 7), 68, 12), 749, 729), 569, 593);

                    // The stored bytes are decompressed with CLZF2 before MeshSerializer.ReadMesh;
                    // reading the compressed bytes directly would not give valid mesh data.
                    meshbytes = ENC_lib.CLZF2.Decompress(meshbytes);
                    mesh.mesh = MESHES_lib.MeshSerializer.ReadMesh(meshbytes);
                    // ready is set before obj here; both are assigned in the same synchronous
                    // call.
                    CONT.ready = true;
                    CONT.obj = mesh;
                }
            }
            PP.Data.Reset();
        }
        /// <summary>
        /// Same result as the XML version, but it reads from a StringReader through a reader
        /// created by InflateCodes.Ⴅ. The calls on RDR run in a fixed order: two before the mesh
        /// blob, one after, then one on SR itself. The using block disposes RDR when it ends.
        /// </summary>
        public static void Deserializar_MESH_SUBFUNCTION_SR(StringReader SR, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP, container CONT)
        {
            GV.AH.check();
            var mesh = new MESHES_lib.ATLAS_Mesh(PP.Data.DP.RI.ITEM_ID);
            using (var RDR = Ionic.Zlib.InflateCodes.Ⴅ(SR, 120, 43))
            {
                COLOR_lib.Ⴄ(RDR, Ionic.Zlib.SharedUtils.Ⴈ(220642679, 8), 806, 809);
                COLOR_lib.Ⴄ(RDR, Ionic.Zlib.SharedUtils.Ⴈ(220642626, 2), 149, 154);
                // Bytes go through the same decompress-then-ReadMesh order as the XML variant.
                byte[] meshbytes = RECIPIENTES_PENDIENTES_mainclass.Ⴓ(HISTOLOGYS_lib.ATLAS_Histology.Ⴅ(RDR, 617, 584), 208, 184);
                meshbytes = ENC_lib.CLZF2.Decompress(meshbytes);
                mesh.mesh = MESHES_lib.MeshSerializer.ReadMesh(meshbytes);
                GV_packs.PAGs.Ⴄ(RDR, 761, 697);
                ASIGNADORES_lib.AdT.Ⴓ(SR, 419, 467);
            }

            // Unlike the XML version, CONT is always filled once the using block completes.
            CONT.ready = true;
            CONT.obj = mesh;
            PP.Data.Reset();
        }
        /// <summary>
        /// Must be driven as a coroutine; each bare yield return null gives up the rest of the
        /// frame. It gets the movie asset bundle's bytes from a download or a local file and loads
        /// them with AssetBundle.LoadFromMemoryAsync. It then wraps the bundle in an ATLAS_Movie
        /// and publishes it through CONT. The source is chosen by the bool that G7 returns for the
        /// bundle name and, for the local route, by an XML file beside the bundle.
        /// </summary>
        public static IEnumerator Deserializar_MOVIE_SUBFUNCTION(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP, container CONT)
        {
            // bm stays null until a source supplies bytes; if it is still null after the source
            // selection, the coroutine stops without filling CONT.
            byte[] bm = null;
            string bn = PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347359, 3);
            var G7 = new ENLACER_lib.ATLAS_Assetbundle_loaded2();

            // Unity's Caching.ready is polled once per frame until the cache system can be used.
            while (!Caching.ready)
            {
                yield return null;
            }

            GV.STAGEs.main.ASSETBUNDLE_DIRECTORY_PATH_UPDATE();

            // When G7's check on the bundle name is false, the bundle is always downloaded;
            // otherwise a local copy may be used.
            if (!G7.Ⴅ(GV.RESOURCES.HASHDATE.ASSETBUNDLEFILE.BundleName))
            {
                COLOR_lib.RGB_HSL_parser.Ⴄ(ATLAS_XmlDocument.Ⴍ(403476191, 2), STRINGPARSER_lib.Ⴗ(ENC_lib.Ⴗ(1802346564, 0), 138, 111), GUI_lib.BOOK_Item.Ⴄ(1898871829, 1), GUI_lib.BOOK_Item.Ⴄ(1898871350, 2), true);

                yield return null;

                // The URL is built by concatenation. The platform folder segment comes from
                // Application.platform, so the URL differs between runtime platforms.
                var WWW_URL_CHANGED_BUFF = GV.STAGEs.Ⴄ(1202793414, 5) + COLOR_lib.HSLColor.Ⴗ(1665846153, 4) + ENLACER_lib.GetPlatformFolder(UnityEngine.Application.platform) + CONTROL_lib.Ⴈ(1572450295, 9) + ADD_lib.Ⴄ(1691471275, 5) + ADD_lib.Ⴄ(1691472262, 5) + GV.RESOURCES.HASHDATE.ASSETBUNDLEFILE.BundleName + CONTROL_lib.Ⴈ(1572450535, 0);
                yield return null;
                

                Debug.Log(GV_packs.PAGs.Ⴄ(1430999691, 7) + ATLAS_XmlDocument.Ⴍ(403476222, 1) + " " + WWW_URL_CHANGED_BUFF);
                // The request object is handed to GV.WWWTOUPLOAD, and its BYTES or ERROR fields
                // are filled later.
                var W = new WWWTOUPLOAD.WWWToUpload_OBJ();
                W.EncryptationKEY = "";

                W.TO_DOWNLOAD = true;
                W.URL = WWW_URL_CHANGED_BUFF;

                GV.WWWTOUPLOAD.TO_WWWToUpload(W);


                // The loop stops when bytes arrive or ERROR becomes non-empty. With five yields
                // per pass, the condition is tested every fifth frame. On an error BYTES stays
                // null, which leads to the abort further down.
                while (W.BYTES == null && string.IsNullOrEmpty(W.ERROR))
                {
                    yield return null;
                    yield return null;
                    yield return null;
                    yield return null;
                    yield return null;
                }
                bm = W.BYTES;
                

                // BitConverter.ToString writes each byte as two hex digits separated by hyphens,
                // so {0x1F, 0x8B} is logged as "1F-8B".
                Debug.Log(ATLAS_XmlDocument.Ⴍ(403476193, 0) + W.URL + "\" " + ADD_lib.Ⴄ(1691452765, 8) + BitConverter.ToString(bm));
            }
            else
            {
                // W stays null on the local-file route, and the log after the branches uses that
                // to choose between W.URL and _filepath.
                WWWTOUPLOAD.WWWToUpload_OBJ W = null;
                var _filepath = GV.STAGEs.main.SERIALIZATION_DIRECTORY_PATH + "/Assetbundles/" + GV.RESOURCES.HASHDATE.ASSETBUNDLEFILE.BundleName;
                // Path.ChangeExtension swaps only the extension, so "<dir>/Assetbundles/name.x"
                // gives "<dir>/Assetbundles/name.<new ext>"; it appends one when the name has
                // none.
                var _preview_path = System.IO.Path.ChangeExtension(_filepath, IEFFECTS_lib.Ⴀ(266296879, 9));

                // Cached bytes are used only when the companion XML exists and its version text
                // equals Application.version exactly. A missing file or any version difference
                // leads to a download.
                if (System.IO.File.Exists(_preview_path))
                {
                    System.Xml.XmlDocument XMLtest_BUFF = new System.Xml.XmlDocument();
                    XMLtest_BUFF.Load(_preview_path);
                    // The preview file must contain both nested nodes; SelectSingleNode returns
                    // null otherwise and reading InnerText then throws.
                    string APP_VERSIONBUFF = XMLtest_BUFF.SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871324, 5)).SelectSingleNode(GV_packs.STAGEs.Ⴃ(2129456666, 6)).InnerText;

                    if (APP_VERSIONBUFF == UnityEngine.Application.version)
                    {
                        COLOR_lib.RGB_HSL_parser.Ⴄ(ADD_lib.Ⴄ(1691471389, 4), STRINGPARSER_lib.Ⴗ(ENC_lib.Ⴗ(1802346564, 0), 138, 111), CONTROL_lib.Ⴈ(1572450331, 9), CONTROL_lib.Ⴈ(1572450331, 9), true);

                        yield return null;

                        // ReadAllBytes reads the whole bundle file into memory synchronously in
                        // this frame.
                        bm = System.IO.File.ReadAllBytes(_filepath);
                    }
                    else
                    {
                        COLOR_lib.RGB_HSL_parser.Ⴄ(PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347360, 6), STRINGPARSER_lib.Ⴗ(ENC_lib.Ⴗ(1802346564, 0), 138, 111), COLOR_lib.RGB_HSL_parser.Ⴃ(1429668405, 6), LOG_lib.Ⴈ(1800802513, 4), true);

                        yield return null;

                        // Same URL scheme as the first branch; only the helper values concatenated
                        // into the URL differ.
                        var WWW_URL_CHANGED_BUFF = GV.STAGEs.Ⴄ(1202793414, 5) + COLOR_lib.HSLColor.Ⴗ(1665846153, 4) + ENLACER_lib.GetPlatformFolder(UnityEngine.Application.platform) + Ionic.Zlib.SharedUtils.Ⴈ(220642353, 2) + ADD_lib.Ⴄ(1691471275, 5) + ADD_lib.Ⴄ(1691472262, 5) + GV.RESOURCES.HASHDATE.ASSETBUNDLEFILE.BundleName + IEFFECTS_lib.Ⴀ(266298082, 6);
                        yield return null;


                        // This fallback is logged at error level, while the first download branch
                        // uses Debug.Log.
                        Debug.LogError(GV_packs.PAGs.Ⴄ(1430999691, 7) + Ionic.Zlib.SharedUtils.Ⴈ(220642358, 5) + " " + WWW_URL_CHANGED_BUFF);
                        W = new WWWTOUPLOAD.WWWToUpload_OBJ();
                        W.EncryptationKEY = "";

                        W.TO_DOWNLOAD = true;
                        W.URL = WWW_URL_CHANGED_BUFF;

                        GV.WWWTOUPLOAD.TO_WWWToUpload(W);


                        // Same five-frame polling as the first branch; an error leaves bm null.
                        while (W.BYTES == null && string.IsNullOrEmpty(W.ERROR))
                        {
                            yield return null;
                            yield return null;
                            yield return null;
                            yield return null;
                            yield return null;
                        }
                        bm = W.BYTES;
                    }
                }
                else
                {
                    COLOR_lib.RGB_HSL_parser.Ⴄ(STRINGPARSER_lib.Ⴗ(1432120706, 0), STRINGPARSER_lib.Ⴗ(ENC_lib.Ⴗ(1802346564, 0), 138, 111), LOG_lib.Ⴈ(1800802515, 5), LOG_lib.Ⴈ(1800802513, 4), true);

                    yield return null;

                    // Reached when the companion XML is missing; the bundle is downloaded as in
                    // the other branches.
                    var WWW_URL_CHANGED_BUFF = GV.STAGEs.Ⴄ(1202793414, 5) + COLOR_lib.HSLColor.Ⴗ(1665846153, 4) + ENLACER_lib.GetPlatformFolder(UnityEngine.Application.platform) + PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347364, 7) + ADD_lib.Ⴄ(1691471275, 5) + ADD_lib.Ⴄ(1691472262, 5) + GV.RESOURCES.HASHDATE.ASSETBUNDLEFILE.BundleName + ADD_lib.Ⴄ(1691453162, 6);
                    yield return null;


                    Debug.LogError(GV_packs.PAGs.Ⴄ(1430999691, 7) + ATLAS_XmlDocument.Ⴍ(403476225, 1) + " " + WWW_URL_CHANGED_BUFF);
                    W = new WWWTOUPLOAD.WWWToUpload_OBJ();
                    W.EncryptationKEY = "";

                    W.TO_DOWNLOAD = true;
                    W.URL = WWW_URL_CHANGED_BUFF;

                    GV.WWWTOUPLOAD.TO_WWWToUpload(W);


                    while (W.BYTES == null && string.IsNullOrEmpty(W.ERROR))
                    {
                        yield return null;
                        yield return null;
                        yield return null;
                        yield return null;
                        yield return null;
                    }
                    bm = W.BYTES;
                }

                Debug.Log(ADD_lib.Ⴄ(1691453013, 2) + COLOR_lib.RGB_HSL_parser.Ⴃ(1429668404, 3) + (W != null ? W.URL : _filepath) + "\"  " + GV_packs.GUIs.Ⴄ(1537473044, 3) + BitConverter.ToString(bm));
            }


            // G7 receives 7, then the bundle name, and then a value built from bm, before any
            // loading starts.
            G7.Ⴅ(7);
            G7.Ⴅ(GV.RESOURCES.HASHDATE.ASSETBUNDLEFILE.BundleName);
            // Without bytes the coroutine resets PP, logs, and ends with yield break, so CONT.obj
            // and CONT.ready are never assigned.
            if (bm != null)
            {
                G7.Ⴅ(True3.Ⴅ(bm, 2, EFEM2_lib.Ⴈ(446639081, 4)));
            }
            else
            {
                PP.Data.Reset();
                Debug.LogError(UPLOADFILE_lib.Ⴈ(1207499990, 8) + CONTROL_lib.Ⴈ(1572450407, 2));
                yield break;
            }

            if (G7.Ⴓ) { Debug.Log(COLOR_lib.HSLColor.Ⴗ(1665845900, 7) + ADD_lib.Ⴄ(1691472243, 6) + TRANS_lib.Ⴀ(1560981558, 4) + ADD_lib.Ⴄ(1691453040, 0)); }

            // Loading runs asynchronously; bm must stay unchanged until the request completes.
            var req = UnityEngine.AssetBundle.LoadFromMemoryAsync(bm);


            if (G7.Ⴓ) { Debug.Log(GV_packs.PAGs.Ⴄ(1430999691, 7) + GUI_lib.BOOK_Item.Ⴄ(1898872491, 8) + " " + ADD_lib.Ⴄ(1691451962, 6) + LOG_lib.Ⴈ(1800802705, 8) + TRANS_lib.Ⴀ(1560981681, 5)); }
            Debug.Log(ADD_lib.Ⴄ(1691352442, 0) + PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347217, 0) + TABLE_lib.Ⴀ(2063015397, 4));
            if (G7.Ⴓ) { Debug.Log(LOG_lib.Ⴈ(1800803028, 2) + ADD_lib.Ⴄ(1691452750, 2)); }
            yield return null;

            AssetBundle bundle = null;
            // isDone is polled once per frame; req.assetBundle is read only after the request has
            // finished.
            while (!req.isDone)
            {
                yield return null;

            }

            if (G7.Ⴓ) { Debug.Log(IEFFECTS_lib.Ⴀ(266296901, 4) + GV_packs.GUIs.Ⴄ(1537473957, 0) + CONTROL_lib.Ⴈ(1572450629, 1) + GV_packs.PAGs.Ⴄ(1431001731, 0) + CONTROL_lib.Ⴈ(1572450633, 8) + GUI_lib.BOOK_Item.Ⴄ(1898872487, 9)); }


            bundle = req.assetBundle;
            Debug.Log(GV.RESOURCES.HASHDATE.ASSETBUNDLEFILE.BundleKEY);
            var newMOVIE = new MOVIES_lib.ATLAS_Movie();
            newMOVIE.assetbundle = bundle;
            // The key comes from the global HASHDATE bundle record, not from the document.
            newMOVIE.TextureKEY = GV.RESOURCES.HASHDATE.ASSETBUNDLEFILE.BundleKEY;

            Debug.Log(PAGES_lib.PAGCREATION.Ⴈ(204716752, 1));

            if (G7.Ⴓ) { Debug.Log(COLOR_lib.HSLColor.Ⴗ(1665845900, 7) + TABLE_lib.Ⴀ(2063015005, 7) + GUI_lib.BOOK_Item.Ⴄ(1898871760, 9) + CONTROL_lib.Ⴈ(1572450328, 8)); }
            // Unload(false) releases the bundle's data but keeps objects already loaded from it;
            // newMOVIE.assetbundle still refers to the unloaded bundle object.
            bundle.Unload(false);

            Debug.Log(IEFFECTS_lib.Ⴀ(266243805, 7));

            newMOVIE.SetID(PP.Data.DP.RI.ITEM_ID);
            // XmlConvert.ToBoolean accepts only "true", "false", "1" or "0" (surrounding
            // whitespace is ignored) and throws FormatException for anything else. The two nested
            // nodes must exist.
            newMOVIE.needs_Render_to_texture = XmlConvert.ToBoolean
            (
                GV_packs.Ⴓ(doc, 90, 22)
                    .SelectSingleNode(Ionic.Zlib.SharedUtils.Ⴈ(220642076, 6))
                    .SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871355, 3))
                    .InnerText
            );
            Debug.Log(TABLE_lib.Ⴀ(2063016040, 6) + newMOVIE.ID());
            // obj is assigned before ready, so code that sees ready as true already finds the
            // movie in CONT.obj.
            PP.Data.Reset();
            CONT.obj = newMOVIE;
            CONT.ready = true;


        }
        /// <summary>
        /// Creates a label list whose Labels array is sized from the document but filled by none of
        /// its entries here. The document is kept as a copy.
        /// </summary>
        public static LABELS_lib.ATLAS_LabelList Deserializar_LABELLIST_SUBFUNCTION(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP)
        {
            var NEWLABELLIST = new LABELS_lib.ATLAS_LabelList();

            NEWLABELLIST.SetID(PP.Data.DP.RI.ITEM_ID);

            // The count comes from the same kind of chained helper calls the gallery uses for its
            // bound; the array gets exactly that length.
            int TOTAL_LABEL_NODES = ASIGNADORES_lib.AdE.Ⴄ(ERROR_arg.Ⴄ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 1006, 939), GV_packs.GUIs.Ⴄ(1537473731, 1), 623, 551), 566, 613), 54, 35);

            NEWLABELLIST.Labels = new LABELS_lib.ATLAS_Labels[TOTAL_LABEL_NODES];

            // XmlDocument.Clone makes a deep copy, so later edits to doc do not reach
            // NEWLABELLIST.doc, unlike the composition, which shares its document.
            NEWLABELLIST.doc = (XmlDocument)doc.Clone();

            PP.Data.Reset();
            return NEWLABELLIST;
        }
        /// <summary>
        /// Builds one label from one XML node: text and display settings, a link to a scene object
        /// named by the structure ID, a world position projected to the screen, and optional point
        /// arrays chosen by the label type. Camera.main must exist, because the screen position is
        /// computed unconditionally.
        /// </summary>
        public static LABELS_lib.ATLAS_Labels Deserializar_LABEL_from_DOC_SUBFUNCTION(XmlNode current_label_information)
        {
            LABELS_lib.ATLAS_Labels newLabel = new LABELS_lib.ATLAS_Labels();

            newLabel.NULL = false;
            if (PAGES_lib.PAGCREATION.Ⴈ(current_label_information, PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347294, 7), 652, 708) != null)
            {
                newLabel.LabelID = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347281, 8), 15, 71), 847, 891);
            }
            if (PAGES_lib.PAGCREATION.Ⴈ(current_label_information, GUI_lib.BOOK_Item.Ⴄ(1898871353, 8), 889, 817) != null)
            {
                newLabel.FromAutoLabeling = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, GUI_lib.BOOK_Item.Ⴄ(1898871347, 2), 311, 383), 134, 178);
            }
            newLabel.texto.FullMsg = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, GUI_lib.BOOK_Item.Ⴄ(1898871340, 8), 227, 171), 275, 295);
            newLabel.subtexto = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, ATLAS_XmlDocument.Ⴍ(403476168, 7), 963, 907), 652, 696);
            newLabel.associated_ATLAS_Estructure_ID = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, COLOR_lib.RGB_HSL_parser.Ⴃ(1429669597, 4), 793, 849), 549, 529);
            // One presence check gates all three reads; when it is null, min/max opacity and dist
            // keep their starting values.
            if (PAGES_lib.PAGCREATION.Ⴈ(current_label_information, PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347287, 0), 699, 755) != null)
            {
                newLabel.minOpacidad = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347284, 3), 133, 205), 696, 652), 398, 390);
                newLabel.maxOpacidad = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, COLOR_lib.RGB_HSL_parser.Ⴃ(1429669561, 1), 178, 250), 537, 557), 366, 358);
                newLabel.dist = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, Ionic.Zlib.SharedUtils.Ⴈ(220642643, 0), 8, 64), 893, 841), 190, 182);
            }


            if (PAGES_lib.PAGCREATION.Ⴈ(current_label_information, COLOR_lib.HSLColor.Ⴗ(1665845925, 5), 638, 566) != null)
            {
                newLabel.HullZoom = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, COLOR_lib.HSLColor.Ⴗ(1665845924, 4), 263, 335), 507, 463), 90, 82);
            }
            if (PAGES_lib.PAGCREATION.Ⴈ(current_label_information, LOG_lib.Ⴈ(1800802324, 6), 596, 540) != null)
            {

                newLabel.FontSize = TABLE_lib.Ⴀ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, LOG_lib.Ⴈ(1800802324, 6), 524, 580), 361, 349), 792, 796);
            }

            // GameObject.Find searches active objects by name and returns null when none matches.
            // Without a match, the transform, component and plane/sphere fields stay unset.
            if (GameObject.Find(newLabel.associated_ATLAS_Estructure_ID) != null)
            {
                newLabel.associated_ATLAS_Estructure_Transform = GameObject.Find(newLabel.associated_ATLAS_Estructure_ID).transform;

                Component get_comp = newLabel.associated_ATLAS_Estructure_Transform.GetComponent(TIMELINE_lib.ModInf_hide.Ⴄ(1109587651, 4));

                newLabel.asociate_AsignadorDeInformacion_Script = get_comp;
                // The value returned by GetComponent is cast to ATLAS_ObjDataKeeper; null passes
                // through the cast, and any other type throws InvalidCastException.
                newLabel.asociate_ObjDataKeeper = (ATLAS_ObjDataKeeper)newLabel.associated_ATLAS_Estructure_Transform.GetComponent(container.Ⴈ(typeof(ATLAS_ObjDataKeeper).TypeHandle, 314, 354));


                // Plane and sphere values are copied from the structure's data only for the two
                // basic 3D stage types.
                if (GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.Basic3DViewer ||
                        GV.STAGEs.main.StageType == PAGES_lib.ATLAS_StageTypes.Basic3DTest)
                {
                    newLabel.Self_FORMULADEPLANO_SIN_OFFSET = newLabel.asociate_ObjDataKeeper.ObjDat.AdP.FormulaDelPlano_SinOFFSET;
                    newLabel.Self_PLANO_OFFSET = newLabel.asociate_ObjDataKeeper.ObjDat.AdP.FormulaDelPlano;
                    newLabel.Self_E1 = newLabel.asociate_ObjDataKeeper.ObjDat.AdE.E1;
                    newLabel.Self_Er = newLabel.asociate_ObjDataKeeper.ObjDat.AdE.Er;
                    newLabel.Self_ESFERICO_OFFSET = newLabel.asociate_ObjDataKeeper.ObjDat.AdE.E_Compuesto;
                }
            }

            // Both branches assign active, so it always reflects this comparison and never a
            // leftover value.
            if (ASIGNADORES_lib.Ⴐ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, TIMELINE_lib.ModInf_hide.Ⴄ(1109587680, 0), 34, 106), 43, 31), LOG_lib.Ⴈ(1800802513, 4), 432, 400))
            {
                newLabel.active = true;
            }
            else
            {
                newLabel.active = false;
            }



            // The splitter character is computed once and reused for the label position and for
            // every point entry.
            char splitter = SHADER_lib.Ⴈ(TIMELINE_lib.ModInf_hide.Ⴄ(1109587092, 2), 0, 398, 425);
            var t_string_BUFF = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, GV_packs.GUIs.Ⴄ(1537473741, 6), 859, 787), 62, 10);
            // At least three tokens are required; tokens 0, 1 and 2 become x, y and z.
            var BUFFER = MEM_lib.Ⴓ(t_string_BUFF, new char[] { splitter }, 539, 547);
            Vector3 Local_Pos = new Vector3();
            Local_Pos.x = AO_arg.Ⴗ(BUFFER[0], 816, 824);
            Local_Pos.y = AO_arg.Ⴗ(BUFFER[1], 809, 801);
            Local_Pos.z = AO_arg.Ⴗ(BUFFER[2], 940, 932);
            newLabel.WorldPosition = Local_Pos;
            // WorldToScreenPoint returns pixel x and y with z set to the distance from the camera
            // in world units; Refresh_Label_Position runs after both positions are set.
            newLabel.Screen_Actual_Position = Camera.main.WorldToScreenPoint(Local_Pos);
            newLabel.Refresh_Label_Position();

            // t_string_BUFF is reused to hold the label type selector.
            t_string_BUFF = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, COLOR_lib.RGB_HSL_parser.Ⴃ(1429669549, 7), 351, 279), 257, 309);

            // Both arrays start with one empty slot so they are non-null for labels that take
            // neither branch; the branches replace one of them with a larger array.
            newLabel.multiple_surface_POINTARRAY = new LABELS_lib.CloudPoint[1];
            newLabel.multiple_backface_POINTARRAY = new LABELS_lib.CloudPoint[1];
            if (ASIGNADORES_lib.Ⴐ(t_string_BUFF, LOG_lib.Ⴈ(1800802340, 3), 474, 506))
            {

                newLabel.LabelType = LABELS_lib.ATLAS_Labels_Type.multiple_surface;
                var current_label_information_multiple_TOTAL = ASIGNADORES_lib.AdE.Ⴄ(ERROR_arg.Ⴄ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, COLOR_lib.HSLColor.Ⴗ(1665846098, 7), 484, 428), 535, 580), 362, 383);
                // The array length comes from the stage setting multiple_POINTARRAY_Length, not
                // from the node count. The count must not exceed it, and any slots past the count
                // stay null.
                newLabel.multiple_surface_POINTARRAY = new LABELS_lib.CloudPoint[GV.STAGEs.main.LABELs.multiple_POINTARRAY_Length];
                for (int multiple_i = 0; multiple_i < current_label_information_multiple_TOTAL; multiple_i++)
                {
                    // Each entry is split on the splitter: tokens 0–2 are the position, token 3 a
                    // scene object name, token 4 a triangle index.
                    var t_BUFF = TRANS_lib.Ⴀ(PAGES_lib.Ⴓ(ERROR_arg.Ⴄ(PAGES_lib.PAGCREATION.Ⴈ(current_label_information, COLOR_lib.HSLColor.Ⴗ(1665846109, 8), 240, 184), 469, 390), multiple_i, 256, 339), 557, 537);
                    var get_multiple_split = MEM_lib.Ⴓ(t_BUFF, new char[] { splitter }, 184, 128);
                    var _local_position = new Vector3();
                    _local_position.x = AO_arg.Ⴗ(get_multiple_split[0], 461, 453);
                    _local_position.y = AO_arg.Ⴗ(get_multiple_split[1], 400, 408);
                    _local_position.z = AO_arg.Ⴗ(get_multiple_split[2], 583, 591);
                    newLabel.multiple_surface_POINTARRAY[multiple_i] = new LABELS_lib.CloudPoint();
                    newLabel.multiple_surface_POINTARRAY[multiple_i].V = _local_position;
                    // Transform and triangle are optional per point. A missing token, an object
                    // Find cannot locate, or bad int text is caught, and V is already set by then.
                    // If the Transform is set and int.Parse then fails, the Transform is kept and
                    // TriangleHitted keeps its default.
                    try
                    {
                        var _transform_name = get_multiple_split[3];
                        newLabel.multiple_surface_POINTARRAY[multiple_i].Transform = GameObject.Find(_transform_name).transform;
                        newLabel.multiple_surface_POINTARRAY[multiple_i].TriangleHitted = int.Parse(get_multiple_split[4]);
                    }
                    catch (Exception e) { }
                }
            }
            else if (t_string_BUFF == Ionic.Zlib.SharedUtils.Ⴈ(220642652, 8))
            {
                newLabel.LabelType = LABELS_lib.ATLAS_Labels_Type.simple_backface;
                var current_label_information_backsplit_TOTAL = 0;
                // If the backface node is missing, the exception is caught and the count stays 0,
                // so no points are read.
                try
                {
                    current_label_information_backsplit_TOTAL = current_label_information.SelectSingleNode(GV_packs.STAGEs.Ⴃ(2129456674, 8)).ChildNodes.Count;
                }
                catch (Exception e) { }

                newLabel.multiple_backface_POINTARRAY = new LABELS_lib.CloudPoint[GV.STAGEs.main.LABELs.multiple_POINTARRAY_Length];

                // Declared outside the loop; Vector3 is a struct, so each assignment to V and V3
                // copies it and later iterations do not change earlier points.
                var _local_position = new Vector3();
                for (int multiple_i = 0; multiple_i < current_label_information_backsplit_TOTAL; multiple_i++)
                {
                    var t_BUFF = current_label_information.SelectSingleNode(GV_packs.STAGEs.Ⴃ(2129456684, 6)).ChildNodes[multiple_i].InnerText;
                    var _local_position_split = t_BUFF.Split(new char[] { splitter });
                    _local_position.x = float.Parse(_local_position_split[0]);
                    _local_position.y = float.Parse(_local_position_split[1]);
                    _local_position.z = float.Parse(_local_position_split[2]);
                    newLabel.multiple_backface_POINTARRAY[multiple_i] = new LABELS_lib.CloudPoint();
                    newLabel.multiple_backface_POINTARRAY[multiple_i].V = _local_position;
                    newLabel.multiple_backface_POINTARRAY[multiple_i].V3 = _local_position;
                    // Here there is no try block: tokens 3 and 4 and a findable object are
                    // required for every backface point.
                    var _transform_name = _local_position_split[3];
                    newLabel.multiple_backface_POINTARRAY[multiple_i].Transform = GameObject.Find(_transform_name).transform;
                    newLabel.multiple_backface_POINTARRAY[multiple_i].TriangleHitted = int.Parse(_local_position_split[4]);
                }
            }

            // UnityEngine.Random.value lies in [0, 1], so LabelHash is a random float in that
            // range, not derived from the label's content.
            newLabel.LabelHash = UnityEngine.Random.value;

            return newLabel;
        }
        /// <summary>
        /// Reads six language strings from one node. The first three go through TRANS_lib.Ⴀ; the
        /// last three read InnerText directly, so their nodes must exist.
        /// </summary>
        public static TRANS_lib.ATLAS_Translation Deserializar_TRANSLATION_SUBFUNCTION(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP)
        {
            var T = new TRANS_lib.ATLAS_Translation(GV_packs.STAGEs.Ⴃ(2129456486, 2));
            T.SetID(PP.Data.DP.RI.ITEM_ID);


            XmlNode T_XML = PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 381, 312), COLOR_lib.RGB_HSL_parser.Ⴃ(1429668027, 7), 220, 148);
            T.trans_ES = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(T_XML, GV_packs.GUIs.Ⴄ(1537473788, 7), 561, 633), 727, 739);
            T.trans_EN = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(T_XML, ATLAS_XmlDocument.Ⴍ(403474738, 8), 938, 994), 321, 373);
            T.trans_PR = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(T_XML, COLOR_lib.RGB_HSL_parser.Ⴃ(1429669539, 0), 813, 869), 757, 705);
            T.trans_FR = PAGES_lib.PAGCREATION.Ⴈ(T_XML, GV_packs.STAGEs.Ⴃ(2129456652, 5), 780, 836).InnerText;
            T.trans_IT = T_XML.SelectSingleNode(COLOR_lib.HSLColor.Ⴗ(1665846092, 7)).InnerText;
            T.trans_GR = T_XML.SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473775, 1)).InnerText;

            PP.Data.Reset();

            return T;
        }
        /// <summary>
        /// Deserializar_DOC returns the object that is actually kept: estr is replaced by its
        /// result, and that instance is stored on the task item and returned. doc must be assigned
        /// before the call.
        /// </summary>
        public static ESTRUCTURES_lib.ATLAS_Estructure Deserializar_ESTRUCTURE_SUBFUNCTION(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP)
        {
            var estr = new ESTRUCTURES_lib.ATLAS_Estructure(PP.Data.DP.RI.ITEM_ID);
            estr.doc = doc;
            estr = estr.Deserializar_DOC();
            PP.Data.DP.TI.atlas_object = estr;
            PP.Data.Reset();
            return estr;
        }
        public static ENLACER_lib.HashDate Deserializar_HASHDATE_SUBFUNCTION(XmlDocument doc, ENLACER_lib.ATLAS_PendienteDeProcesamiento PP)
        {
            // Three values go through TABLE_lib.Ⴀ and the fourth is passed as raw InnerText to the
            // HashDate constructor.
            XmlNode d = PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 384, 453), COLOR_lib.RGB_HSL_parser.Ⴃ(1429668026, 6), 99, 43);
            var hash = new ENLACER_lib.HashDate(TABLE_lib.Ⴀ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(d, ATLAS_XmlDocument.Ⴍ(403474736, 1), 652, 708), 990, 1002), 804, 800),
                    TABLE_lib.Ⴀ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(d, COLOR_lib.RGB_HSL_parser.Ⴃ(1429669532, 4), 702, 758), 304, 260), 493, 489),
                    TABLE_lib.Ⴀ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(d, GV_packs.STAGEs.Ⴃ(2129456666, 6), 77, 5), 404, 416), 721, 725),
                    d.SelectSingleNode(COLOR_lib.HSLColor.Ⴗ(1665846141, 1)).InnerText);

            // The ID comes from a call with fixed arguments rather than from ITEM_ID; the item is
            // then marked ready and PP reset before returning.
            hash.SetID(GUI_lib.BOOK_Item.Ⴄ(1898871338, 6));
            PP.Data.DP.TI.Set_ITEM_Ready();

            PP.Data.Reset();
            return hash;
        }

        /// <summary>
        /// Returns the month (1–12) of the given date; the date is passed by reference but not
        /// modified.
        /// </summary>
        internal static int Ⴐ(ref System.DateTime date, int key1, int key2)
        {
            return date.Month;
        }

        // los datos de unas Credentials
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct Ⴈ
        {
            internal byte[] Ⴃ;     // id cifrado
            internal byte[] Ⴅ;     // usuario cifrado
            internal string Ⴀ;     // hash de la contraseña
            internal bool bu;      // con sesion
            internal bool Ⴗ;       // usuario demo
            internal bool Ⴓ;       // usuario de academia
            internal string Ⴍ;     // control de integridad
        }
    }
}
