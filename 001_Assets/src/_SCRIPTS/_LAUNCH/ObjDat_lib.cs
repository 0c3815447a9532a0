/*****************************************************************************************************
 * ********************************      OBJDAT     ***********************************
 * **************************************************************************************************/
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;


namespace ALL
{
    /// <summary>
    /// Ties a scene object's Unity components to its loading parameters, scoping data and the ten
    /// assigner objects; the constructor hands this instance to each assigner.
    /// </summary>
    public class ObjDat
    {
        // ---------------------------------------------------
        // ----------------   INFORMATION   -----------------
        public ObjectLoadingParameters LoadingParams;
        public ESTRUCTURES_lib.ATLAS_Estructure informacion;
        public bool INACTIVE = false;
        public SceneObjectType SOType = SceneObjectType.undefined;
        public string IMG2D_ID = GV_packs.STAGEs.Ⴃ(2129456487, 3);

        // Scoper Controller
        public int RandomScope;
        /// <summary>
        /// Starts at -1, so it differs from any non-negative frame value until it is set.
        /// </summary>
        public float LastFrameScoped = -1;

        // FILTER
        public Renderer renderer;
        public Transform transform;
        public MeshFilter meshFilter;
        public Collider collider;
        public Material material;
        /// <summary>
        /// Both counts start at 0 and nothing in this class fills them.
        /// </summary>
        public int triangles_Length = 0;
        public int vertices_Length = 0;

        // Assigners
        public ASIGNADORES_lib.AdT AdT = new ASIGNADORES_lib.AdT();
        public ASIGNADORES_lib.AdP AdP = new ASIGNADORES_lib.AdP();
        public ASIGNADORES_lib.AdE AdE = new ASIGNADORES_lib.AdE();
        public ASIGNADORES_lib.AdH AdH = new ASIGNADORES_lib.AdH();
        public ASIGNADORES_lib.AdBC AdBC = new ASIGNADORES_lib.AdBC();
        public ASIGNADORES_lib.AdSC AdSC = new ASIGNADORES_lib.AdSC();
        public ASIGNADORES_lib.AdVSB AdVSB = new ASIGNADORES_lib.AdVSB();
        public ASIGNADORES_lib.AdRC AdRC = new ASIGNADORES_lib.AdRC();
        public ASIGNADORES_lib.AdVM AdVM = new ASIGNADORES_lib.AdVM();
        public ASIGNADORES_lib.AdA AdA = new ASIGNADORES_lib.AdA();

        // ---------------------------------------------------
        // ---------------       CONSTRUCTOR    --------------
        public ObjDat()
        {
            // Field initializers have already created the assigners, but LoadingParams and
            // informacion are still null when each assigner's Initialize runs.
            Initialize();
            LoadingParams = new ObjectLoadingParameters();
            informacion = new ESTRUCTURES_lib.ATLAS_Estructure(GV_packs.STAGEs.Ⴃ(2129456485, 1));
            // Floor and then the int cast give a whole number no greater than ScoperControler; for
            // example, 3.7 becomes 3.
            RandomScope = (int)Mathf.Floor(UnityEngine.Random.Range(0, GV.LAUNCH.ScoperControler));
        }

        // ---------------------------------------------------
        // ----------------    DESTRUCCION   ---------------
        public void Destroy()
        {
            // By default an object that has a renderer is deactivated, not destroyed.
            Destroy(false);
        }
        public void Destroy(bool ForzarDestruccion)
        {
            // The object is removed from all four GOs lists first, whether it is destroyed or
            // kept.
            GV.STAGEs.main.GOs.InPlay.Remove(this);
            GV.STAGEs.main.GOs.InLoading.Remove(this);
            GV.STAGEs.main.GOs.InFrustrum.Remove(this);
            GV.STAGEs.main.GOs.OutFrustrum.Remove(this);

            // A stays true, so the GameObject is destroyed, when transform or renderer is null;
            // when both are set, ForzarDestruccion decides. With false, the object goes to
            // Inactive, its renderer and collider are disabled and INACTIVE is set, but the
            // GameObject stays.
            bool A = true;
            if (transform != null)
            {
                if (renderer != null)
                {
                    A = ForzarDestruccion;
                }
            }
            if (A)
            {
                if (transform != null)
                {
                    // Unity carries out Object.Destroy at the end of the current frame, not right
                    // away.
                    Object.Destroy(transform.gameObject);
                }
            }
            else
            {
                GV.STAGEs.main.GOs.Inactive.Add(this);
                renderer.enabled = false;
                collider.enabled = false;
                INACTIVE = true;
            }
        }
        /// <summary>
        /// Runs once, from the constructor, and passes this to each of the ten assigners in a fixed
        /// order.
        /// </summary>
        private void Initialize()
        {
            AdT.Initialize(this);
            AdP.Initialize(this);
            AdE.Initialize(this);
            AdH.Initialize(this);
            AdBC.Initialize(this);
            AdSC.Initialize(this);
            AdVSB.Initialize(this);
            AdRC.Initialize(this);
            AdVM.Initialize(this);
            AdA.Initialize(this);
        }

        /// <summary>
        /// key1 and key2 are ignored. Every occurrence of oldValue is replaced, so ("a-b-c", "-",
        /// "+") gives "a+b+c".
        /// </summary>
        internal static string Ⴀ(string text, string oldValue, string newValue, int key1, int key2)
        {
            return text.Replace(oldValue, newValue);
        }

        /// <summary>
        /// Requires transform to be assigned; with no transform there is no GameObject to return.
        /// </summary>
        public GameObject gameObject
        {
            get { return transform.gameObject; }
        }

        // Array de modificaciones con su numero de huecos en uso (TIMELINE_lib.Mods)
        public struct Trios
        {
            public TIMELINE_lib.ModInf[] objects;
            public int objs_in_use;
        }
    }
}
