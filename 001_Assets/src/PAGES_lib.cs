/*
 * Holds the page model used for stored and edited pages, plus static helpers around it. A page
 * keeps an array of composition containers, and contenedores_COUNT holds the length of its usable
 * leading run. The anticopy transfer and the backup both read that count, so
 * Refresh_contenedores_COUNT should run after the array changes. CopiarPAG gives a page with new
 * container objects, and GenerateBACKUP builds on it: it trims the copy to a given number of
 * containers, serialises it to an XML page document, Base64-encodes it and stores it in
 * PlayerPrefs, where RecuperarBACKUP reads it back and rebuilds the compositions. Further helpers
 * map stored strings to AfterLoad and ContainerLAYOUT values, look up a page by ID and test
 * whether most objects share one cutting plane.
 */
using UnityEngine;
using Ionic.Zlib;
using System.Text;
using System.Xml;
using System;

namespace ALL
{
    public partial class PAGES_lib
    {
        public partial class ATLAS_Pag : ATLAS_OBJECT
        {
            /// <summary>
            /// Container slots. Only the leading run of non-null, non-NULL entries is counted, and
            /// loops bounded by contenedores_COUNT index this array directly, so the count must
            /// never exceed its Length.
            /// </summary>
            public ATLAS_CompContainer[] contenedores;
            public ATLAS_Description ATLAS_Descripcion;

            public Texture2D preview_IMG;
            public bool anticopy = false;
            public bool IsMIRROR = false;
            /// <summary>
            /// Not kept in step with the array automatically; it changes only through
            /// Refresh_contenedores_COUNT, CopiarPAG or direct assignment.
            /// </summary>
            public int contenedores_COUNT = 0;
            public TRANS_lib.TransHelper titulo = new TRANS_lib.TransHelper();
            public string descripcion = "";
            public TRANS_lib.TransHelper autor = new TRANS_lib.TransHelper();

            public DataPreparation DataPrepared = DataPreparation.none;
            public float DataPrepared_Percent = 0f;

            public bool NotModified = true;
            public bool NeverModified = true;

            public bool IsInSelectedFolder = false;

            public bool IsMINE = false;

            public ATLAS_Pag()
            {
                // Starts as an empty array so Length can be read without a null check; the count
                // stays 0.
                contenedores = new ATLAS_CompContainer[0];

            }
            /// <summary>
            /// Sets IsInSelectedFolder by scanning the folder's pages for one with the same ID. The
            /// scan stops at the first null or NULL entry, so a match placed after such an entry is
            /// not found.
            /// </summary>
            public void Check_IsInSelectedFolder(FOLDERS_lib.ATLAS_FolderOfPags OnFolder)
            {
                // A NULL page returns here and keeps its previous IsInSelectedFolder value.
                if (NULL)
                {
                    return;
                }

                // Reset before the scan, so the flag reads false when no match is found.
                IsInSelectedFolder = false;
                foreach (ATLAS_Pag p in OnFolder.Pags)
                {
                    if (p == null)
                    {
                        break;
                    }
                    if (p.NULL)
                    {
                        break;
                    }
                    if (p.ID() == this.ID())
                    {
                        IsInSelectedFolder = true;
                        break;

                    }
                }
            }



            /// <summary>
            /// Pushes this page's anticopy flag down to each counted container, both into the
            /// container's field and into its composition's XML document. Null or NULL containers
            /// are skipped, and the loop continues past them.
            /// </summary>
            public void Transfer_ANTICOPY_to_CompositionsDocs()
            {
                for (int i = 0; i < contenedores_COUNT; i++)
                {
                    if (contenedores[i] != null)
                    {
                        if (!contenedores[i].NULL)
                        {
                            XmlDocument compDoc = contenedores[i].comp.doc;

                            if (compDoc != null)
                            {
                                // The node that holds the flag is looked up first. The branch
                                // below runs only when that lookup returns null, before the text
                                // is written.
                                if (((XmlNode)GV_packs.Ⴓ(compDoc, 248, 189)).SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473853, 6)).SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871417, 1)) == null)
                                {
                                    ATLAS_NOTFOUND.Ⴓ(((XmlNode)GV_packs.Ⴓ(compDoc, 820, 881)).SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473851, 0)),
                                                    PP_arg.Ⴅ(compDoc, GUI_lib.BOOK_Item.Ⴄ(1898871423, 7), 644, 648), 1019, 907);
                                    ATLAS_NOTFOUND.Ⴓ(SHAPES_lib.Convexhull.Ⴓ(((XmlNode)GV_packs.Ⴓ(compDoc, 201, 140)).SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473849, 2)), 585, 533),
                                                    TIMELINE_lib.ModInf_flash.Ⴃ(compDoc, anticopy.ToString(), 406, 411), 892, 780);
                                }

                                ((XmlNode)GV_packs.Ⴓ(compDoc, 828, 889)).SelectSingleNode(GV_packs.GUIs.Ⴄ(1537473855, 4)).SelectSingleNode(GUI_lib.BOOK_Item.Ⴄ(1898871418, 2)).InnerText = anticopy.ToString();
                            }

                            // The container field is set even when the composition has no
                            // document.
                            contenedores[i].anticopy = anticopy;
                        }
                    }
                }
            }

            public SerializableLanguageDictionary name;
            public string AppID = string.Empty;

            // copia de la página con contenedores propios (la página seleccionada se edita sin tocar la de la carpeta)
            public ATLAS_Pag CopiarPAG()
            {
                // Only the page doc is cloned; the other reference fields are assigned as they
                // are.
                ATLAS_Pag AP = new ATLAS_Pag();
                // SetID is called only for a non-NULL source, so copying a NULL page leaves the
                // copy's ID at its default.
                if (!NULL) AP.SetID(ID());
                AP.NULL = NULL;
                AP.DataHash = DataHash;
                AP.type = type;
                AP.tags = tags;
                AP.doc = doc == null ? null : (XmlDocument)doc.Clone();
                AP.name = name;
                AP.AppID = AppID;
                AP.ATLAS_Descripcion = ATLAS_Descripcion;
                AP.preview_IMG = preview_IMG;
                AP.anticopy = anticopy;
                AP.IsMIRROR = IsMIRROR;
                AP.IsMINE = IsMINE;
                AP.descripcion = descripcion;
                // Copies the message fields into the copy's own TransHelper objects, which the
                // field initialisers create, instead of sharing the source's helpers.
                AP.titulo.FullMsg = titulo.FullMsg;
                AP.titulo.TransMsg = titulo.TransMsg;
                AP.autor.FullMsg = autor.FullMsg;
                AP.autor.TransMsg = autor.TransMsg;
                AP.DataPrepared = DataPrepared;
                AP.DataPrepared_Percent = DataPrepared_Percent;
                AP.NotModified = NotModified;
                AP.NeverModified = NeverModified;
                AP.IsInSelectedFolder = IsInSelectedFolder;
                // The count is copied, not recomputed, so the copy keeps the source's counted
                // prefix.
                AP.contenedores_COUNT = contenedores_COUNT;
                // A null container array on the source stays null on the copy.
                if (contenedores == null) { AP.contenedores = null; return AP; }
                AP.contenedores = new ATLAS_CompContainer[contenedores.Length];
                for (int i = 0; i < contenedores.Length; i++)
                {
                    ATLAS_CompContainer AC = contenedores[i];
                    // Null slots stay null, so each copied container keeps its original index.
                    if (AC == null) continue;
                    // Each container is a new object, so fields such as anticopy can change on the
                    // copy alone. comp and doc are assigned, not cloned.
                    ATLAS_CompContainer copia = new ATLAS_CompContainer();
                    if (!AC.NULL) copia.SetID(AC.ID());
                    copia.NULL = AC.NULL;
                    copia.doc = AC.doc;
                    copia.comp = AC.comp;
                    copia.subtitle.FullMsg = AC.subtitle.FullMsg;
                    copia.subtitle.TransMsg = AC.subtitle.TransMsg;
                    copia.descripcion.FullMsg = AC.descripcion.FullMsg;
                    copia.descripcion.TransMsg = AC.descripcion.TransMsg;
                    copia.ContainerLAYOUT = AC.ContainerLAYOUT;
                    copia.afterLoad = AC.afterLoad;
                    copia.anticopy = AC.anticopy;
                    AP.contenedores[i] = copia;
                }
                return AP;
            }

            /// <summary>
            /// Counts the leading run of usable containers. For example, slots [A, B, null, C] give
            /// 2, and [A, B marked NULL, C] give 1, so C is then outside the counted range.
            /// </summary>
            public void Refresh_contenedores_COUNT()
            {
                contenedores_COUNT = 0;
                while (contenedores_COUNT < contenedores.Length && contenedores[contenedores_COUNT] != null && !contenedores[contenedores_COUNT].NULL)
                    contenedores_COUNT++;
            }
        }

        /// <summary>
        /// Checks the string against a fixed list of recognised spellings in order. Then it falls
        /// back to Enum.TryParse, which matches member names case-sensitively and also accepts
        /// numeric strings. Anything else, including null, becomes AfterLoad.nothing.
        /// </summary>
        public static AfterLoad parseAfterLoad(string TypeString)
        {
            AfterLoad Load;
            if (TypeString == TIMELINE_lib.ModInf_hide.Ⴄ(1109587757, 5)) Load = AfterLoad.undefined;
            else if (TypeString == GUI_lib.BOOK_Item.Ⴄ(1898872073, 0)) Load = AfterLoad.nothing;
            else if (TypeString == PAGES_lib.ATLAS_CompContainer.Ⴍ(1775347707, 7)) Load = AfterLoad.page;
            else if (TypeString == COLOR_lib.HSLColor.Ⴗ(1665846368, 1)) Load = AfterLoad.timeline;
            else if (TypeString == Ionic.Zlib.SharedUtils.Ⴈ(220642312, 7)) Load = AfterLoad.puzzle;
            else if (TypeString == COLOR_lib.RGB_HSL_parser.Ⴃ(1429669793, 5)) Load = AfterLoad.table;
            else if (TypeString == LOG_lib.Ⴈ(1800804003, 3)) Load = AfterLoad.hotcomp;
            else if (TypeString == GV_packs.GUIs.Ⴄ(1537473288, 6)) Load = AfterLoad.slider;

            else if (!Enum.TryParse(TypeString, out Load)) Load = AfterLoad.nothing;


            return Load;
        }

        /// <summary>
        /// Works like parseAfterLoad, but an unrecognised or null string falls back to
        /// ContainerLAYOUT.Imagen_Subtitle_Texto.
        /// </summary>
        public static ContainerLAYOUT parseContainerLAYOUT(string TypeString)
        {
            ContainerLAYOUT CLAYOUT;
            if (TypeString == COLOR_lib.RGB_HSL_parser.Ⴃ(1429669791, 3)) CLAYOUT = ContainerLAYOUT.SoloImagen;
            else if (TypeString == GV_packs.GUIs.Ⴄ(1537473332, 3)) CLAYOUT = ContainerLAYOUT.SoloTexto;
            else if (TypeString == TIMELINE_lib.ModInf_hide.Ⴄ(1109587747, 7)) CLAYOUT = ContainerLAYOUT.SoloSubtitle;
            else if (TypeString == GV_packs.STAGEs.Ⴃ(2129455400, 7)) CLAYOUT = ContainerLAYOUT.Imagen_Texto;
            else if (TypeString == GUI_lib.BOOK_Item.Ⴄ(1898872116, 3)) CLAYOUT = ContainerLAYOUT.Imagen_Subtitle;
            else if (TypeString == ATLAS_XmlDocument.Ⴍ(403474915, 6)) CLAYOUT = ContainerLAYOUT.Subtitle_Texto;
            else if (TypeString == TIMELINE_lib.ModInf_hide.Ⴄ(1109587889, 5)) CLAYOUT = ContainerLAYOUT.Imagen_Subtitle_Texto;


            else if (!Enum.TryParse(TypeString, out CLAYOUT)) CLAYOUT = ContainerLAYOUT.Imagen_Subtitle_Texto;




            return CLAYOUT;
        }



        #region BACKUPS
        /// <summary>
        /// Returns the first page with the given ID that has a non-null doc, or null. A matching
        /// page without a doc is passed over and the search goes on. The ID test runs before the
        /// NULL test, so a NULL page that matches and has a doc is still returned. Otherwise the
        /// first NULL entry ends the search.
        /// </summary>
        public static ATLAS_Pag Buscar_PAG(string ID, ATLAS_Pag[] ATLAS_Pag_ARRAY)
        {
            bool found = false;
            ATLAS_Pag OUT = null;

            foreach (ATLAS_Pag p in ATLAS_Pag_ARRAY)
            {
                if (p.ID() == ID)
                {

                    if (p.doc != null)
                    {
                        found = true;
                        OUT = p;
                        break;
                    }
                }

                if (p.NULL == true)
                {
                    break;
                }
            }

            if (!found)
            {

                OUT = null;
            }

            return OUT;
        }



        /// <summary>
        /// Decides whether the objects share one cutting plane, in two passes. The first pass stops
        /// at the first object that has any active cut and takes it as the reference. The second
        /// pass compares every active cut against that reference and counts the active cuts.
        /// </summary>
        public static bool Check_MismoCORTEparaTODAS(ref bool MismoCORTEparaTODAS, ref Vector4 formula, ObjDat[] ObjDat_Array)
        {

            bool result = false;

            // Cleared up front. Only the first loop can set it, and only when the first object
            // that carries a cut has an active plane.
            MismoCORTEparaTODAS = false;
            Vector4 planoCOMO = Vector4.zero;

            Vector4 E_CompuestoGL = Vector4.zero;

            foreach (ObjDat o in ObjDat_Array)
            {
                if (o == null)
                {
                    break;
                }

                // The plane is tested before the scalpel, so an object with both counts as a
                // plane.
                if (o.AdP.Get_PlanoActivo() == true)
                {

                    MismoCORTEparaTODAS = true;
                    planoCOMO = o.AdP.FormulaDelPlano;

                    break;
                }

                // When a scalpel comes first, its vector is recorded and the scan stops with the
                // flag still false, so the result is false whatever follows.
                if (o.AdE.Get_BisturiActivo() == true)
                {
                    E_CompuestoGL = o.AdE.E_Compuesto;

                    break;
                }
            }


            // Float counters make the ratio below a fractional division.
            float CORTESACTIVOS = 0f;
            float ELEMENTOS = 0f;
            foreach (ObjDat o in ObjDat_Array)
            {
                if (o == null)
                {
                    break;
                }

                ELEMENTOS++;

                if (o.AdP.Get_PlanoActivo() == true)
                {
                    CORTESACTIVOS++;

                    // Only x, y and z are compared, so planes that differ only in w still match.
                    // The reference plane's w is the one written to formula.
                    if (planoCOMO.x != o.AdP.FormulaDelPlano.x
                        || planoCOMO.y != o.AdP.FormulaDelPlano.y
                        || planoCOMO.z != o.AdP.FormulaDelPlano.z)
                    {
                        MismoCORTEparaTODAS = false;
                        break;
                    }
                }
                else if (o.AdE.Get_BisturiActivo() == true)
                {
                    CORTESACTIVOS++;

                    // Scalpel vectors are compared against the first-pass vector, which stays zero
                    // when that pass stopped at a plane.
                    if (E_CompuestoGL.x != o.AdE.E_Compuesto.x
                        || E_CompuestoGL.y != o.AdE.E_Compuesto.y
                        || E_CompuestoGL.z != o.AdE.E_Compuesto.z)
                    {
                        MismoCORTEparaTODAS = false;
                        break;
                    }
                }
            }


            // Requires active cuts on at least half of the objects counted. For example, 2
            // matching planes among 4 objects give 0.5 and pass, while 1 among 3 gives 0.33 and
            // fails. With no objects the division is 0/0, and NaN fails this comparison, so the
            // flag stays false.
            if (CORTESACTIVOS / ELEMENTOS < 0.5f)
            {
                MismoCORTEparaTODAS = false;
            }



            // formula is left unchanged when the result is false.
            if(MismoCORTEparaTODAS)
            {

                formula = planoCOMO;

            }  
   
            result = MismoCORTEparaTODAS;
            return result;

        }

     

        /// <summary>
        /// Saves a snapshot of the page with only its first count containers to PlayerPrefs. The
        /// trimming works on CopiarPAG's new container array, so the page being edited keeps all
        /// its containers.
        /// </summary>
        public static void GenerateBACKUP(ATLAS_Pag AP, int count)
        {
            string ID_DATA = GV_packs.STAGEs.Ⴃ(2129455417, 7);

            ATLAS_Pag AP_backup = AP.CopiarPAG();

            // Clears the slots from count up to the old count, so the copy holds only the first
            // count containers.
            for (int i = count; i < AP_backup.contenedores_COUNT; i++)
            {
                AP_backup.contenedores[i] = null;
            }

     

            AP_backup.contenedores_COUNT = count;


            String GeneratedData = ENLACER_lib.DocToString(PAGCREATION.CreatePagDoc(AP_backup, ID_DATA));



            // Base64 stores the XML text as one plain PlayerPrefs string.
            string encodedData = ENC_lib.UTF8ToBase64(GeneratedData);


            // Overwrites any earlier backup under this key. Save writes the prefs to disk now
            // rather than at application quit.
            PlayerPrefs.SetString(ID_DATA, encodedData);
            PlayerPrefs.Save();

        }

        /// <summary>
        /// With no stored key, this returns a freshly constructed page whose NULL and doc keep
        /// their defaults. A recovered page instead gets NULL set to false and a new doc.
        /// </summary>
        public static ATLAS_Pag RecuperarBACKUP()
        {
            String DATA_RECOVERED = "NOTHING";
            string ID_DATA = GV_packs.STAGEs.Ⴃ(2129455418, 4);



            ATLAS_Pag AP_backup = new ATLAS_Pag();



            if (!PlayerPrefs.HasKey(ID_DATA))
            {
                return AP_backup;
            }

            string PP_DATA = PlayerPrefs.GetString(ID_DATA);

 
            DATA_RECOVERED = ENC_lib.Base64ToUTF8(PP_DATA);


            AP_backup = new ATLAS_Pag();
            AP_backup.NULL = false;

            AP_backup.doc = new XmlDocument();
            // A null XmlResolver stops the XmlDocument from resolving external entities or DTDs
            // while the stored text is processed.
            AP_backup.doc.XmlResolver = null;

            // This call receives the new doc and the decoded text. It has to run before the
            // deserialising call, which works from doc.
            GUI_lib.menuItem.Ⴈ(AP_backup.doc, DATA_RECOVERED, 422, 408);
            AP_backup.Deserializar_Composiciones_a_partir_del_DOC();



            return AP_backup;
        }


        #endregion

    }

}
