using System;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace ALL
{
    public static partial class TRANS_lib
    {

        #region MostrarTranslaciones





        /// <summary>
        /// Se encarga de de llevar a cabo el proceso completo de parseo y descarga de los archivos referenciados para la traduccion
        /// </summary>
        /// <param name="TI">El ITEM que se encargara de realizar las tareas que se le asignan</param>
        /// <param name="text">El texto origen a analizar</param>
        /// <param name="recipiente">El recipiente o contexto donde se buscara el item</param>
        /// <param name="NotImportant">Define si la tarea es importante o no, esto es Util a la hora de establecer prioridades al resolver las tareas en cola</param>
        public static void FindAndDownloadTrans(TASK_lib.TASK_ITEM TI, string text, string[] recipiente, bool NotImportant)
        {
            var comenzar = SHADER_lib.Ⴈ(ATLAS_XmlDocument.Ⴍ(403475765, 2), 0, 900, 931);
            bool comenzo = true;
            string traducir = text;
            int indice = 0;

            while (comenzo)
            {
                comenzo = false;
                if (traducir == null)
                    break;
                if (!IEFFECTS_lib.Ⴀ(traducir, GV_packs.STAGEs.Ⴃ(2129456482, 6), 898, 940))
                    break;
                if (!GV_packs.ATENUACION.Ⴃ(traducir, ATLAS_XmlDocument.Ⴍ(403475760, 7), 866, 809))
                    break;

                indice = COLOR_lib.Ⴐ(traducir, comenzar, 917, 906);
                if (indice + 1 + 12 <= ATLAS_Translation.GetLength(traducir, 847, 867))
                {
                    comenzo = true;
                    string LANG = ObjectLoadingParameters.Ⴀ(traducir, indice + 1, 12, 479, 511);

                    if (CheckIfIsNumeric(LANG))
                    {
                        string URL = GV_packs.STATEs.Ⴄ(ATLAS_XmlDocument.Ⴍ(403475775, 8), ObjectLoadingParameters.Ⴀ(traducir, COLOR_lib.Ⴐ(traducir, comenzar, 796, 771) + 1, 12, 282, 314), 705, 736);

                        ENLACER_lib.ResourceInf RR = new ENLACER_lib.ResourceInf(URL, GV_packs.STAGEs.Ⴃ(2129456481, 5), false, ENLACER_lib.SourceServer.undefiend) { NotImportant = NotImportant };

                        TASK_lib.TASK_ITEM tHold = TI.rootTASK.Add_ITEM(new TASK_lib.TASK_ITEM(SHAPES_lib.Convexhull.Ⴗ(new object[] { LOG_lib.Ⴈ(1800803310, 3), UnityEngine.Random.value, GV_packs.GUIs.Ⴄ(1537474382, 5), TI.ID(), GUI_lib.BOOK_Item.Ⴄ(1898871049, 6) }, 423, 452), URL));
                        tHold.Add_WaitingTask(TI);
                        GV.RESOURCES.Buscar_RECURSO_O_DESCARGAR(tHold, RR, recipiente, ENLACER_lib.ATLAS_Instruction.DownloadTRANSLATION);
                    }

                    traducir = traducir.Substring(indice + 13, traducir.Length - indice - 13);
                }
            }
        }

        /// <summary>
        /// Renderiza un string de texto buscando y descargando todas las traducciones referenciadas
        /// </summary>
        /// <param name="TI">El ITEM que se encargara de realizar las tareas que se le asignan</param>
        /// <param name="text">El texto origen a analizar</param>
        /// <param name="recipiente">El recipiente o contexto donde se buscara el item</param>
        /// <returns>Retorna un texto donde estan solo las cadenas del lenguaje elegido, suprimiendo las opciones del resto</returns>
        public static string parseTRANSLATION(TASK_lib.TASK_ITEM TI, ref string text, string[] recipiente)
        {
            parseTRANSLATION(TI, ref text, recipiente, true, false);
            return text;
        }

        /// <summary>
        /// Renderiza un string de texto desde varias posibilidades idiomaticas hasta la primera usable y elimina las demas, de paso se analiza si hay que traducir cadenas y se agendan los MT&T necesarios
        /// </summary>
        /// <param name="TI">El ITEM que se encargara de realizar las tareas que se le asignan</param>
        /// <param name="text">El texto origen a analizar</param>
        /// <param name="recipiente">El recipiente o contexto donde se buscara el item</param>
        /// <param name="NotImportant">Define si la tarea es importante o no, esto es Util a la hora de establecer prioridades al resolver las tareas en cola</param>
        public static void New_parseTRANSLATION(TASK_lib.TASK_ITEM TI, ref string text, string[] recipiente, bool NotImportant)
        {
            parseTRANSLATION(TI, ref text, recipiente, false, NotImportant);
        }

        /// <summary>
        /// Renderiza un string de texto desde varias posibilidades idiomaticas hasta la primera usable y elimina las demas, de paso se analiza si hay que traducir cadenas y se agendan los MT&T necesarios
        /// </summary>
        /// <param name="TI">El ITEM que se encargara de realizar las tareas que se le asignan</param>
        /// <param name="text">El texto origen a analizar</param>
        /// <param name="recipiente">El recipiente o contexto donde se buscara el item</param>
        /// <param name="FindAndDownloadAllItems">Con false significa que se parseara el texto para hallar MT&Ts para descargar la cadena de texto al lenguaje elegido. Con True se halla TODO el MT&T y se descarga para que el usuario elija de la lista el lenguaje que le quiera dar</param>
        /// <param name="NotImportant">Define si la tarea es importante o no, esto es Util a la hora de establecer prioridades al resolver las tareas en cola</param>
        public static void New_parseTRANSLATION(TASK_lib.TASK_ITEM TI, ref string text, string[] recipiente, bool FindAndDownloadAllItems, bool NotImportant)
        {
            parseTRANSLATION(TI, ref text, recipiente, FindAndDownloadAllItems, NotImportant);
        }

        public static void offline_translation(ref string text, SystemLanguage Lang)
        {
            int indice = 0, indice2 = 0;
            string ES = LOG_lib.Ⴈ(1800803291, 6);
            string EN = GUI_lib.BOOK_Item.Ⴄ(1898871053, 8);
            string finES = ATLAS_XmlDocument.Ⴍ(403475775, 2);
            string finEN = COLOR_lib.RGB_HSL_parser.Ⴃ(1429668595, 8);

            if(text != null)
            {
                if(IEFFECTS_lib.Ⴀ(text, GV_packs.STAGEs.Ⴃ(2129456487, 3), 282, 308))
                {
                    if (Lang == SystemLanguage.Spanish && GV_packs.ATENUACION.Ⴃ(text, ES, 504, 435))
                    {
                        indice = GV_Viewer.Ⴐ(text, ES, 567, 621);
                        indice2 = GV_packs.SOFTWARE.Ⴈ(text, finES, indice + 1, 317, 377);
                        if (indice2 == -1)
                            indice2 = ATLAS_Translation.GetLength(text, 757, 729) - 1;

                        if (indice + 3 <= indice2)
                        {
                            text = ObjectLoadingParameters.Ⴀ(text, indice + 3, indice2 - (indice + 3), 987, 1019);
                        }
                        else
                        {
                            text = COLOR_lib.RGB_HSL_parser.Ⴃ(1429668607, 2);
                        }
                    }
                    else
                    {
                        if (GV_packs.ATENUACION.Ⴃ(text, EN, 629, 574))
                        {
                            indice = GV_Viewer.Ⴐ(text, EN, 689, 747);
                            indice2 = GV_packs.SOFTWARE.Ⴈ(text, finEN, indice + 1, 324, 256);
                            if (indice2 == -1)
                                indice2 = ATLAS_Translation.GetLength(text, 342, 378) - 1;

                            if (indice + 3 <= indice2)
                            {
                                text = text.Substring(indice + 3, indice2 - (indice + 3));
                            }
                            else
                            {
                                text = COLOR_lib.RGB_HSL_parser.Ⴃ(1429668603, 6);
                            }
                        }
                        else
                        {
                            text = COLOR_lib.RGB_HSL_parser.Ⴃ(1429668602, 7);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Renderiza un string de texto desde varias posibilidades idiomaticas hasta la primera usable y elimina las demas, de paso se analiza si hay que traducir cadenas y se agendan los MT&T necesarios
        /// </summary>
        /// <param name="TI">El ITEM que se encargara de realizar las tareas que se le asignan</param>
        /// <param name="text">El texto origen a analizar</param>
        /// <param name="recipiente">El recipiente o contexto donde se buscara el item</param>
        /// <returns>Retorna un texto donde estan solo las cadenas del lenguaje elegido, suprimiendo las opciones del resto</returns>
        public static string parseTRANSLATION(TASK_lib.TASK_ITEM TI, ref string text, string[] recipiente, bool FindAndDownloadAllItems, bool NotImportant)
        {
            if(FindAndDownloadAllItems)
                FindAndDownloadTrans(TI, text, recipiente, NotImportant);

            var comenzar = SHADER_lib.Ⴈ(ATLAS_XmlDocument.Ⴍ(403475765, 2), 0, 992, 967);
            string ToTrans = LOG_lib.Ⴈ(1800803289, 4);
            string comenzarStr = GUI_lib.BOOK_Item.Ⴄ(1898871040, 5);
            int indice = 0;

            while (true)
            {
                if (text == null || !IEFFECTS_lib.Ⴀ(text, GV_packs.STAGEs.Ⴃ(2129456483, 7), 291, 269) || !GV_packs.ATENUACION.Ⴃ(text, ATLAS_XmlDocument.Ⴍ(403475765, 2), 583, 524))
                {
                    TI.Set_ITEM_Ready();
                    break;
                }

                indice = COLOR_lib.Ⴐ(text, comenzar, 956, 931);
                if (indice + 1 + 12 > ATLAS_Translation.GetLength(text, 969, 997))
                {
                    TI.Set_ITEM_Ready();
                    break;
                }

                string LANG = ObjectLoadingParameters.Ⴀ(text, indice + 1, 12, 92, 124);

                if (GV_packs.ATENUACION.Ⴃ(text, ToTrans, 608, 555) || GV_packs.ATENUACION.Ⴃ(text, comenzarStr, 573, 630))
                {
                    offline_translation(ref text, GV.USER.Language);
                    New_parseTRANSLATION(TI, ref text, recipiente, NotImportant);
                }
                else if (!CheckIfIsNumeric(LANG))
                {
                    text = ObjectLoadingParameters.Ⴀ(text, indice, 1, 492, 461);
                    text = HISTOLOGYS_lib.Ⴄ(text, indice, GUI_lib.BOOK_Item.Ⴄ(1898871089, 1), 77, 16);
                    New_parseTRANSLATION(TI, ref text, recipiente, NotImportant);
                }
                break;
            }

            return text;
        }

        #endregion

        #region getFINALTranslation

        public class ATLAS_Translation : ATLAS_OBJECT
        {
            public string trans_ES = GV_packs.STAGEs.Ⴃ(2129456487, 3),
                trans_EN = GV_packs.STAGEs.Ⴃ(2129456482, 6),
                trans_PR = GV_packs.STAGEs.Ⴃ(2129456484, 0),
                trans_FR = GV_packs.STAGEs.Ⴃ(2129456484, 0),
                trans_IT = GV_packs.STAGEs.Ⴃ(2129456492, 8),
                trans_GR = GV_packs.STAGEs.Ⴃ(2129456492, 8),
                val = GV_packs.STAGEs.Ⴃ(2129456483, 7);

            public ATLAS_Translation(string ID)
            {
                SetID(ID);
            }

            internal static int GetLength(string value, int key1, int key2)
            {
                return value.Length;
            }
        }

        public static string GetFinalTranslation(ATLAS_Translation AT, ref string Texto_para_traducir)
        {
            string value = GetFinalTranslation(AT, ref Texto_para_traducir, GV.USER.Language);
            return value;

        }

        public static string GetFinalTranslation(ATLAS_Translation AT, ref string Texto_para_traducir, SystemLanguage Lang)
        {
            string text = ObjDat.Ⴀ(AT.ID(), ATLAS_XmlDocument.Ⴍ(403475775, 8), ATLAS_XmlDocument.Ⴍ(403475763, 4), 276, 311);
            string value = ObjDat.Ⴀ(Texto_para_traducir, text, AT.trans_EN, 362, 329);
            if (Lang == SystemLanguage.Spanish)
            {
                value = ObjDat.Ⴀ(Texto_para_traducir, text, AT.trans_ES, 168, 139);
            }
            else
            {
                if (Lang == SystemLanguage.English)
                {
                    value = ObjDat.Ⴀ(Texto_para_traducir, text, AT.trans_EN, 896, 931);
                }
                else
                {
                    if (Lang == SystemLanguage.Portuguese)
                    {
                        value = ObjDat.Ⴀ(Texto_para_traducir, text, AT.trans_PR, 711, 740);
                    }
                    else
                    {
                        if (Lang == SystemLanguage.Italian)
                        {
                            value = ObjDat.Ⴀ(Texto_para_traducir, text, AT.trans_IT, 989, 1022);
                        }
                        else
                        {
                            if (Lang == SystemLanguage.French)
                            {
                                value = ObjDat.Ⴀ(Texto_para_traducir, text, AT.trans_FR, 89, 122);
                            }
                            else
                            {
                                if (Lang == SystemLanguage.German)
                                {
                                    value = Texto_para_traducir.Replace(text, AT.trans_GR);
                                }
                            }
                        }
                    }
                }
            }
            Texto_para_traducir = value;
            AT.val = value;
            string result = value;
            return result;
        }

        #endregion
        public static bool CheckIfIsNumeric(string NumberID)
        {
            long testLong = 0;
            bool flag = TOOLS_lib.Ⴍ(NumberID, ref testLong, 568, 537);
            bool result = flag;
            return result;
        }

        /// <summary>
        /// Agrega un texto traducible al arreglo de traducciones disponibles
        /// </summary>
        /// <param name="i">Contador que al ser superado por "count" provoca la excepcion "IndexOutOfRangeException"</param>
        /// <param name="ID">Cadena del texto de origen a traducir</param>
        public static void Add_GUI_TRANSLATION(int i, TASK_lib.MultiTASK MT, string ID)
        {
            GV.TRANS.ATArr[i] = new TRANS_lib.ATLAS_Translation(ObjDat.Ⴀ(ID, ATLAS_XmlDocument.Ⴍ(403475760, 7), COLOR_lib.HSLColor.Ⴗ(1665845314, 0), 915, 944));
            GV.TRANS.ATArr[i].val = ID;
            GV.TRANS.count++;
        }

        internal static string Ⴀ(XmlNode node, int key1, int key2)
        {
            return node.InnerText;
        }

        public class TransHelper
        {
            public string TransMsg;

            private GV_packs.VIEW.Ⴓ datos;

            public TransHelper()
            {
                datos.Ⴍ = GV_packs.STAGEs.Ⴃ(2129456481, 5);
                TransMsg = GV_packs.STAGEs.Ⴃ(2129456481, 5);
                datos.Ⴀ = GV_packs.STAGEs.Ⴃ(2129456492, 8);
                datos.Ⴄ = GV_packs.STAGEs.Ⴃ(2129456483, 7);
            }

            public TransHelper(string text)
            {
                datos.Ⴍ = GV_packs.STAGEs.Ⴃ(2129456485, 1);
                TransMsg = GV_packs.STAGEs.Ⴃ(2129456483, 7);
                datos.Ⴀ = GV_packs.STAGEs.Ⴃ(2129456483, 7);
                datos.Ⴄ = GV_packs.STAGEs.Ⴃ(2129456492, 8);
                FullMsg = text;
            }

            public string FullMsg
            {
                get
                {
                    return datos.Ⴍ;
                }
                set
                {
                    bool cambio = !ASIGNADORES_lib.Ⴐ(datos.Ⴍ, value, 198, 230);
                    datos.Ⴍ = value;
                    TransMsg = value;
                    if (cambio)
                        Unpack(value);
                }
            }

            public string Trans_ES
            {
                get
                {
                    return datos.Ⴀ;
                }
                set
                {
                    value = ObjDat.Ⴀ(ObjDat.Ⴀ(value, LOG_lib.Ⴈ(1800803294, 3), GV_packs.STAGEs.Ⴃ(2129456484, 0), 300, 271), ATLAS_XmlDocument.Ⴍ(403475770, 7), GV_packs.STAGEs.Ⴃ(2129456486, 2), 168, 139);
                    if (IEFFECTS_lib.Ⴀ(value, datos.Ⴀ, 161, 143))
                        Repack(true);
                    bool cambio = !ASIGNADORES_lib.Ⴐ(datos.Ⴀ, value, 915, 947);
                    datos.Ⴀ = value;
                    if (cambio)
                        Repack(false);
                }
            }

            public string Trans_EN
            {
                get
                {
                    return datos.Ⴄ;
                }
                set
                {
                    value = ObjDat.Ⴀ(ObjDat.Ⴀ(value, GUI_lib.BOOK_Item.Ⴄ(1898871053, 8), GV_packs.STAGEs.Ⴃ(2129456482, 6), 35, 0), COLOR_lib.RGB_HSL_parser.Ⴃ(1429668606, 5), GV_packs.STAGEs.Ⴃ(2129456483, 7), 400, 435);
                    if (IEFFECTS_lib.Ⴀ(value, datos.Ⴄ, 727, 761))
                        Repack(true);
                    bool cambio = !ASIGNADORES_lib.Ⴐ(datos.Ⴄ, value, 282, 314);
                    datos.Ⴄ = value;
                    if (cambio)
                        Repack(false);
                }
            }

            public void Repack(bool forzar)
            {
                if (forzar || GV_packs.ATENUACION.Ⴃ(datos.Ⴍ, LOG_lib.Ⴈ(1800803290, 7), 512, 587))
                {
                    string[] partes = new string[5];
                    partes[0] = LOG_lib.Ⴈ(1800803290, 7);
                    partes[1] = datos.Ⴀ;
                    partes[2] = LOG_lib.Ⴈ(1800803289, 2);
                    partes[3] = datos.Ⴄ;
                    partes[4] = COLOR_lib.RGB_HSL_parser.Ⴃ(1429668602, 1);
                    FullMsg = AA_lib.Ⴗ(partes, 383, 367);
                }
            }

            public void Unpack(string Pack)
            {
                datos.Ⴀ = Pack;
                datos.Ⴄ = Pack;
                if (GV_packs.ATENUACION.Ⴃ(Pack, LOG_lib.Ⴈ(1800803294, 3), 925, 982))
                {
                    TRANS_lib.offline_translation(ref datos.Ⴀ, SystemLanguage.Spanish);
                    TRANS_lib.offline_translation(ref datos.Ⴄ, SystemLanguage.English);
                }
            }

            public float CalcMaxHeight(GUIStyle GS, float width)
            {
                float altura = 0f;
                altura = Mathf.Max(altura, GS.CalcHeight(new GUIContent(datos.Ⴀ), width));
                altura = Mathf.Max(altura, GS.CalcHeight(new GUIContent(datos.Ⴄ), width));
                return altura;
            }
        }

        public class GUI_Translation : ATLAS_OBJECT
        {
            public string Recipiente;

            public TASK_lib.TASK_ITEM TI;

            public GUI_Translation(string ID, string Recipiente, TASK_lib.TASK_ITEM TI)
            {
                this.SetID(ID);
                this.Recipiente = Recipiente;
                this.TI = TI;
            }

            internal static string Ⴗ(Encoding encoding, byte[] bytes, int key1, int key2)
            {
                return encoding.GetString(bytes);
            }

            internal static Delegate RemoveDelegate(Delegate source, Delegate value, int key1, int key2)
            {
                return Delegate.Remove(source, value);
            }

            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
            internal struct FxHandlers
            {
                internal FxHandler Handler1;
                internal FxHandler Handler2;
                internal FxHandler Handler3;
                internal FxHandler Handler4;
            }
        }
    }
}
