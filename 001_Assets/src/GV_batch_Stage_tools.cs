/*
 * Batch selection and editing operations over the objects held in GV.STAGEs.main.GOs.InPlay. Most
 * loops walk the array from Get_objs() and stop at the first null entry, treating it as the end of
 * the filled part. Selection state is read and changed through each object's AdH.
 * Restaurar_estructuras applies its resets to every object when nothing is selected, and only to
 * selected objects otherwise.
 */
using System;
using UnityEngine;


namespace ALL
{
    public static class TOOLS_lib
    {
        //Tools metodos

        //Seleccion
        public static void Deseleccionar_Todo()
        {
            ObjDat OD;
            // The loop stops at the first null, so entries after a gap are never visited.
            ObjDat[] objs = GV.STAGEs.main.GOs.InPlay.Get_objs(); for (int i = 0; i < objs.Length; i++)
            {
                OD = objs[i];
                if (OD != null)
                {
                    if (OD.AdH._selected)
                    {
                        OD.AdH.Deselect();
                    }
                }
                else
                {
                    break;
                }
            }

        }
        //Modificar

        public static void Suprimir_estructuras_Seleccionadas()
        {
            ObjDat OD; int i = 0;
            // Bounded by n_counter rather than the array length, and both n_counter and Get_objs()
            // are read afresh on each pass, so the loop follows the collection as Destroy changes
            // it.
            for (i = 0; i < GV.STAGEs.main.GOs.InPlay.n_counter; i++)
            {
                OD = GV.STAGEs.main.GOs.InPlay.Get_objs()[i];
                if (OD != null)
                {
                    if (OD.AdH._selected)
                    {
                        OD.Destroy();
                        // Makes the next pass look at the same index again instead of moving past
                        // it.
                        i--;
                    }
                }
                else
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Flips the selection of every object up to the first null, so selected objects become
        /// unselected and the rest selected.
        /// </summary>
        public static void Invertir_estructuras_Seleccionadas()
        {
            ObjDat OD;
            ObjDat[] objs = GV.STAGEs.main.GOs.InPlay.Get_objs();
            for (int i = 0; i < objs.Length; i++)
            {
                OD = objs[i];
                if (OD != null)
                {
                    OD.AdH.ToogleSelect();
                }
                else
                {
                    break;
                }
            }

        }
        /// <summary>
        /// Sets every object with the guide's histology, the guide included, to the opposite of the
        /// guide's current state. For example, if the guide is selected, all matching objects are
        /// deselected.
        /// </summary>
        public static void InvertirSimilares(ObjDat OD_Guia)
        {
            System.Boolean Select_or_Deselect = !OD_Guia.AdH._selected;

            ObjDat targetObjDat;
            ObjDat[] para = GV.STAGEs.main.GOs.InPlay.Get_objs();
            for (int i = 0; i < para.Length; i++)
            {
                targetObjDat = para[i];
                if (targetObjDat != null)
                {
                    if (targetObjDat.informacion.histology == OD_Guia.informacion.histology)
                    {
                        if (Select_or_Deselect)
                        {
                            targetObjDat.AdH.Select();
                        }
                        else
                        {
                            targetObjDat.AdH.Deselect();
                        }

                    }
                }
                else
                {
                    break;
                }
            }
            OD_Guia.AdH.RefreshSelect();//Refresca para que quede en selección unica
        }
        //Restaurar estructuras
        public static void Restaurar_estructuras(System.Boolean plano,System.Boolean esferico, System.Boolean color)
        {
            ObjDat OD;
            // With nothing selected, the reset applies to every object; otherwise only to selected
            // ones.
            if (GV.STAGEs.main.GOs.InPlay.n_selected == 0)
            {
                ObjDat[] objs = GV.STAGEs.main.GOs.InPlay.Get_objs();

                for (int i = 0; i < objs.Length; i++)
                {
                    OD = objs[i];
                    if (OD != null)
                    {
                      Restaurar_estructuras_SUB(OD, plano, esferico, color);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else
            {
                ObjDat[] objs = GV.STAGEs.main.GOs.InPlay.Get_objs();
                for (int i = 0; i < objs.Length; i++)
                {
                    OD = objs[i];
                    if (OD != null)
                    {
                        if (OD.AdH._selected)
                        {
                             Restaurar_estructuras_SUB(OD, plano, esferico, color);
                        }
                    }
                    else
                    {
                        break;
                    }
                }

            }
        }
        /// <summary>
        /// Each flag acts on its own: plano turns off the AdP cut, esferico turns off the AdE cut,
        /// and color sets the overlay to grey.
        /// </summary>
        static void Restaurar_estructuras_SUB (ObjDat OD, bool plano, bool esferico, bool color)
        {
            if (plano)
            {
                OD.AdP.DesactivarCorte();
            }
            if (esferico)
            {
                OD.AdE.DesactivarCorte();
            }
            if (color)
            {
                OD.AdH.Set_OverlayColor(Color.grey);
            }
        }

        /// <summary>
        /// Parses text as a long into value and returns whether it succeeded; on failure
        /// long.TryParse sets value to 0.
        /// </summary>
        internal static bool Ⴍ(string text, ref long value, int key1, int key2)
        {
            return long.TryParse(text, out value);
        }
    }

}
