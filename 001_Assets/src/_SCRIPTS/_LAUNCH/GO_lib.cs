/*****************************************************************************************************
 * *****************************************      ATLAS_OBJECT     *******************************************
 * ***************************************************************************************************
 * ***************************************************************************************************
 * ***************************************************************************************************/
using UnityEngine;
using System;
using Object = UnityEngine.Object;


namespace ALL
{
    // GERENCIA DE OBJ ARRAYS
    public class ATLAS_ObjArray
    {
        /// <summary>
        /// Slots fill from index 0; Find stops at the first null slot, and the add method takes the
        /// first null or NULL-flagged slot as free.
        /// </summary>
        public ATLAS_OBJECT[] objs;       // la agrupación
        /// <summary>
        /// Goes up when an object takes a free slot and down in Delete; replacing an existing entry
        /// leaves it unchanged, and ResetAllObjs sets it back to 0.
        /// </summary>
        public int Count = 0;               // cantidad de objs relevantes

        /// <summary>
        /// Leaves objs null, so it must be assigned before the array methods below touch
        /// objs.Length.
        /// </summary>
        public ATLAS_ObjArray()
        {
        }

        public ATLAS_ObjArray(int length)
        {
            objs = new ATLAS_OBJECT[length];
        }


        /// <summary>
        /// Works apart from objs: every element gets its own new T from the parameterless
        /// constructor, so none stays at default; length 3 gives three separate instances.
        /// </summary>
        public T[] InitializeArray<T>(int length) where T : new()
        {
            T[] array = new T[length];
            for (int i = 0; i < length; ++i)
            {
                array[i] = new T();
            }

            return array;
        }




        // ATLAS OBJARRAYS
        public void ResetAllObjs()
        {
            // Entries are reset in place, not set to null, so the slots stay occupied.
            for (int x = 0; x < objs.Length; x++)
            {
                objs[x].Reset();
            }
            Count = 0;
            Resources.UnloadUnusedAssets();
            SHAPES_lib.CatmullRomSpline.Ⴅ(18, 43);
        }
        /// <summary>
        /// Untyped entry point: the cast throws InvalidCastException for anything that is not an
        /// ATLAS_OBJECT, and the recorded type is always the base ATLAS_OBJECT.
        /// </summary>
        public void Anadir_O_Actualizar_ObjArray(System.Object SO)
        {
            Anadir_O_Actualizar_ObjArray((ATLAS_OBJECT)SO, typeof(ATLAS_OBJECT));
        }
        public void Anadir_O_Actualizar_ObjArray(ATLAS_OBJECT OBJ, System.Type T)
        {
            if (ASIGNADORES_lib.Ⴐ(OBJ.ID(), GV_packs.STAGEs.Ⴃ(2129456487, 3), 1018, 986))
            {
                Debug.LogError(Ionic.Zlib.SharedUtils.Ⴈ(220642888, 0));
            }
            OBJ.type = T;
            // Set only when an existing entry is overwritten; in that case the capacity check
            // below is skipped.
            bool flag = false;
            // The first slot that matches wins: a null slot, then a slot with NULL set, then a
            // slot where the ASIGNADORES_lib.Ⴐ test on both IDs passes.
            for (int i = 0; i < objs.Length; ++i)
            {
                if (objs[i] == null)
                {
                    objs[i] = OBJ;
                    objs[i].NULL = false;
                    ++Count;
                    break;
                }
                else
                {
                    if (objs[i].NULL)
                    {
                        objs[i] = OBJ;
                        objs[i].NULL = false;
                        ++Count;
                        break;
                    }
                    // Replacement in place, so Count is not incremented here.
                    if (ASIGNADORES_lib.Ⴐ(objs[i].ID(), OBJ.ID(), 588, 620))
                    {
                        objs[i] = OBJ;
                        objs[i].NULL = false;
                        flag = true;
                        break;
                    }
                }
            }
            if (!flag)
            {
                // With 10 slots, the ninth new entry makes Count 9, which is not below 9, so the
                // array grows and at least one free slot remains; objs is passed by ref so the
                // field itself can be replaced.
                if (!(Count < objs.Length - 1))
                {
                    Debug.LogWarning(LOG_lib.Ⴈ(1800802581, 2));
                    MEM_lib.Grow_Builtin(ref objs);
                }
            }
        }
        /// <summary>
        /// Returns null at once when the IEFFECTS_lib.Ⴀ test on searchedID is false; otherwise it
        /// is a linear scan.
        /// </summary>
        public ATLAS_OBJECT Find(string searchedID)
        {
            if (IEFFECTS_lib.Ⴀ(searchedID, GV_packs.STAGEs.Ⴃ(2129456483, 7), 755, 733) == false)
            {
                return null;
            }
            for (int i = 0; i < objs.Length; ++i)
            {
                if (objs[i] == null)
                {
                    break;
                }

                if (ASIGNADORES_lib.Ⴐ(objs[i].ID(), searchedID, 725, 757))
                {
                    return objs[i];
                }

                // A NULL-flagged entry is still compared before the scan stops at it, so a match
                // there is returned, but later slots are never searched.
                if (objs[i].NULL)
                {
                    break;
                }
            }


            return null;
        }
        /// <summary>
        /// Removes only the first matching entry and shifts all later slots left by one, so entries
        /// stay contiguous from index 0.
        /// </summary>
        public bool Delete(string searchedID)
        {
            if (IEFFECTS_lib.Ⴀ(searchedID, GV_packs.STAGEs.Ⴃ(2129456480, 4), 669, 691) == false)
            {
                return false;
            }
            int i, j;
            for (i = 0; i < objs.Length; ++i)
            {
                if (objs[i] == null)
                {
                    break;
                }

                if (ASIGNADORES_lib.Ⴐ(objs[i].ID(), searchedID, 232, 200))
                {
                    objs[i] = null;

                    j = i;
                    // Length 4 with a match at 1: slots 2 and 3 move to 1 and 2, then slot 3 is
                    // cleared.
                    while (j < objs.Length - 1)
                    {
                        objs[j] = objs[j + 1];
                        ++j;
                    }

                    objs[objs.Length - 1] = null;
                    --Count;

                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Same result as Find.
        /// </summary>
        public ATLAS_OBJECT Select_byID(string searchedID)
        {
            return Find(searchedID);
        }
    }
}
