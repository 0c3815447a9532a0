/*
 * Runs the scene camera's per-frame logic. Each Update picks the camera culling mask from the GUI
 * step and bar size, and records how far the mouse moved. It then compares this frame's action
 * flags (AA) with last frame's (LAST) to find where orbiting, plane dragging and scalpel dragging
 * start or end. A start disables the cullers. An end refreshes backculling, saves a state through
 * STATER_Script, or starts a coroutine that raycasts for the real rotation centre. Check_SCOPES
 * then spreads per-object visibility work over frames using each object's RandomScope.
 */
using ALL;
using static ALL.AA_lib;
using static ALL.GUI_lib;
using static ALL.HITTING_lib;
using static ALL.PAGES_lib;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Awake gets MouseOrbit, STATER_Script, TEST_Script, BackCulling, ShadowCulling, Batching and
/// ViewMODE_Script with GetComponent, so these must sit on the same GameObject as this script.
/// </summary>
public class AccionActual : MonoBehaviour
{
    public bool actualizar_seleccion, seleccionar_todo, deseleccionar_todo, CrearStateRuntime;
    public float CrearStateRuntime_counter;
    /// <summary>
    /// Update chooses one of these each frame: NoModels when the GUI bar covers more than half the
    /// screen, Gaming otherwise, and OnlyModels whenever the step is Structurizing.
    /// </summary>
    public LayerMask GamingCullingMask, OnlyModelsCullingMask, NoModelsCullingMask;

    #region ViewComponents
    
    MouseOrbit MO;
    TEXTURES_Script TEXTURES;
    HISTOLOGYS_Script HISTOLOGYS;
    MESHES_Script MESHES;
    LABELS_Script LABELS;
    PAGES_Script PAGES;
    GUI_CONTROLLER GUI_GESTOR;
    OrientarBisturi ORIENTADORBISTURI;
    OrientarPlano ORIENTADORPLANO;
    PosicionDelPlano POSICION_DEL_PLANOPLANO;
    ViewMODE_Script VISTASCRIPT;
    Batching BCH;
    TEST_Script TST;
    BackCulling BC;
    STATER_Script STAT;
    ShadowCulling SC;
    
    #endregion
    #region ControlVariables
    
    /// <summary>
    /// Cycle length for actualizar_frustrum: shadows are updated once every 20 calls.
    /// </summary>
    int Frustrum_Update_TAIL = 20;
    /// <summary>
    /// Cycle length for actualizar_VertexSphericalBOunds_PuntoCercano: the coroutine starts once
    /// every 60 calls, when the counter reaches 5.
    /// </summary>
    const int ActualizarVertexSpBounds_PuntoCercano_TAIL = 60;
    int ActualizarVertexSpBounds_PuntoCercano_cuenta;
    int Frustrum_Update_cuenta = 0;

    #endregion
    
    /// <summary>
    /// GameObject.Find returns null for a missing name, and GetComponent on that null throws, so
    /// every named object must exist when Awake runs.
    /// </summary>
    public void Awake()
    {
        #region GetComponents
        
        MO = GetComponent<MouseOrbit>();
        STAT = GetComponent<STATER_Script>();
        TST = GetComponent<TEST_Script>();
        BC = GetComponent<BackCulling>();
        SC = GetComponent<ShadowCulling>();
        BCH = GetComponent<Batching>();
        VISTASCRIPT = GetComponent<ViewMODE_Script>();
        POSICION_DEL_PLANOPLANO = GameObject.Find(TXT.PivotCutPlane).GetComponent<PosicionDelPlano>();
        PAGES = GameObject.Find(TXT.StageControler).GetComponent<PAGES_Script>();
        TEXTURES = GameObject.Find(TXT.Estructura).GetComponent<TEXTURES_Script>();
        HISTOLOGYS = GameObject.Find(TXT.AmbientLightsControler).GetComponent<HISTOLOGYS_Script>();
        MESHES = GameObject.Find(TXT.Estructura).GetComponent<MESHES_Script>();
        LABELS = GameObject.Find(TXT.HierarchyControler).GetComponent<LABELS_Script>();
        GUI_GESTOR = GameObject.Find("G.USER.INTERFACE").GetComponent<GUI_CONTROLLER>();
        ORIENTADORPLANO = GameObject.Find(TXT.BisturiController).GetComponent<OrientarPlano>();
        ORIENTADORBISTURI = GameObject.Find(TXT.BisturiController).GetComponent<OrientarBisturi>();
        #endregion
        
    }
    public void Update()
    {
        #region 2do plano
        // Set only on the frame the camera goes from moving to stopped, which then triggers
        // Acciones_Al_PARARSE.
        bool CORRUTINA_2DO_PLANO = false;
        if (GUI_GESTOR.GUI_BAR_Script.MoreThanHalfScreen && GUI_GESTOR.GetCurrentStep() != GUIStep.Structurizing)
        {
            UnityEngine.Camera.main.cullingMask = NoModelsCullingMask;
        }
        else if(GUI_GESTOR.GetCurrentStep() != GUIStep.Structurizing)
        {
            UnityEngine.Camera.main.cullingMask = GamingCullingMask;
        }
        else
        {
            UnityEngine.Camera.main.cullingMask = OnlyModelsCullingMask;
        }
        #endregion

        #region mousePos data actualizacion
        
        // MousePos_Difference is measured against the position held in LAST, so it is the mouse
        // movement since that stored frame.
        GV.STAGEs.main.ACT.AA.MousePos = Input.mousePosition;
        GV.STAGEs.main.ACT.AA.MousePos_Difference = GV.STAGEs.main.ACT.AA.MousePos - GV.STAGEs.main.ACT.LAST.MousePos;
        
        #endregion
        #region CameraTarget
        
            // While the camera moved last frame, this makes every object eligible for scoping
            // again. Objects whose LastFrameScoped is below the current frame pass the check in
            // Check_SCOPES. The mouse time window is set to one second either side of now, and the
            // minimum attenuation distance follows the camera distance.
            if (GV.STAGEs.main.ACT.LAST.orbitando || GV.STAGEs.main.ACT.LAST.moviendo_CameraTarget || GV.STAGEs.main.ACT.LAST.desplazar_CameraTarget_MANUALMENTE || GV.STAGEs.main.ACT.LAST.zooming) //reseteo los conteos
            {
                GV.LAUNCH.LastFrameScopable = Time.frameCount;
                GV.MOUSE.TimeStart = Time.time - 1;
                GV.MOUSE.TimeFinal = Time.time + 1;
                GV.STAGEs.main.ATENUACION.MinimaDistancia = GV.STAGEs.main.CAMARA.distance;
                actualizar_frustrum();
            }
            #endregion
            
            #region miqueo para estado de corutina
            if (GV.STAGEs.main.ACT.AA.permitir_Corout_2o_plano)
            {
                // Edge test: LAST false and AA true means the camera stopped on this frame.
                if (GV.STAGEs.main.ACT.LAST.parado == false && GV.STAGEs.main.ACT.AA.parado)
                {
                    //cuando pasa de movimiento a parado
                    CORRUTINA_2DO_PLANO = true;
                }
                // Labels are rechecked only with the Label tool and when there was no orbiting
                // this frame or last.
                if (GV.STAGEs.main.ACT.AA.MouseTool == mouseTool.Label && GV.STAGEs.main.ACT.AA.orbitando == false && GV.STAGEs.main.ACT.LAST.orbitando == false)
                {
                    LABELS.Comprobar_visibilidad_del_labels();
                }
            }
            if (CORRUTINA_2DO_PLANO)
            {
                Acciones_Al_PARARSE();
            }
            if (GV.STAGEs.main.ACT.AA.orbitando)
            {
                actualizar_frustrum();
            }
            // Manual target movement has just ended; the coroutine waits until the camera is
            // stopped before it raycasts.
            if (GV.STAGEs.main.ACT.LAST.desplazar_CameraTarget_MANUALMENTE && GV.STAGEs.main.ACT.AA.desplazar_CameraTarget_MANUALMENTE == false)
            {
                StartCoroutine(buscar_centro_de_rotacion_CORROUTINA());
            }
            #endregion
            #region fin de movimiento u orientacion de plano
            // && binds tighter than ||, so each pair tests for one plane drag or orientation that
            // ended on this frame. Backculling is forced only when the plane does not follow the
            // camera target, but a state is saved in both cases.
            if (GV.STAGEs.main.ACT.LAST.deslizando_plano_ALT && GV.STAGEs.main.ACT.AA.deslizando_plano_ALT == false || GV.STAGEs.main.ACT.LAST.deslizando_plano_MOUSE && GV.STAGEs.main.ACT.AA.deslizando_plano_MOUSE == false || GV.STAGEs.main.ACT.LAST.orientando_plano && GV.STAGEs.main.ACT.AA.orientando_plano == false)
            {
                if (POSICION_DEL_PLANOPLANO.CAMERATARGET_Follower == false)
                {
                    BC.Forzar_RefreshBackculling();
                }
                STAT.Crear_State();
            }
            #endregion
            #region fin de movimiento u orientacion de bisturi
            if (GV.STAGEs.main.ACT.LAST.deslizando_bisturi_ALT && GV.STAGEs.main.ACT.AA.deslizando_bisturi_ALT == false || GV.STAGEs.main.ACT.LAST.deslizando_bisturi_MOUSE && GV.STAGEs.main.ACT.AA.deslizando_bisturi_MOUSE == false || GV.STAGEs.main.ACT.LAST.orientando_bisturi && GV.STAGEs.main.ACT.AA.orientando_bisturi == false)
            {
                BC.Forzar_RefreshBackculling();
                STAT.Crear_State();
            }
            #endregion
            #region last and present state
            // Any plane or scalpel drag or orientation that began on this frame turns the cullers
            // off through BackCulling.
            if (GV.STAGEs.main.ACT.LAST.deslizando_plano_ALT == false && GV.STAGEs.main.ACT.AA.deslizando_plano_ALT == true || GV.STAGEs.main.ACT.LAST.deslizando_plano_MOUSE == false && GV.STAGEs.main.ACT.AA.deslizando_plano_MOUSE == true || GV.STAGEs.main.ACT.LAST.orientando_plano == false && GV.STAGEs.main.ACT.AA.orientando_plano == true || GV.STAGEs.main.ACT.LAST.deslizando_bisturi_ALT == false && GV.STAGEs.main.ACT.AA.deslizando_bisturi_ALT == true || GV.STAGEs.main.ACT.LAST.deslizando_bisturi_MOUSE == false && GV.STAGEs.main.ACT.AA.deslizando_bisturi_MOUSE == true || GV.STAGEs.main.ACT.LAST.orientando_bisturi == false && GV.STAGEs.main.ACT.AA.orientando_bisturi == true)
            {
                BC.Desactivar_los_cull();
            }
            #endregion

            Check_SCOPES(false);
        
    }

    /// <summary>
    /// Only Structure and Story stages are scoped. Passing forzar=true skips both the frame-slot
    /// test and the already-scoped test, but never the load check.
    /// </summary>
    public void Check_SCOPES(bool forzar=false)
    {
        float frameScope = Time.frameCount;
        if (GV.STAGEs.main.StageType == ATLAS_StageTypes.Structure || GV.STAGEs.main.StageType == ATLAS_StageTypes.Story)
        {
            ObjDat[] ODs = null;
            ODs = GV.STAGEs.main.GOs.InPlay.Get_objs();
            
            for (var i = 0; i < ODs.Length; i++)
            {
                var OD = ODs[i];
                // The array may have trailing nulls, so the first null ends the whole loop.
                if (OD == null) break;
            
                // Spreads work over frames. With ScoperControler 4 and RandomScope 1, the object
                // is handled only on frames 1, 5, 9 and so on.
                if (frameScope % GV.LAUNCH.ScoperControler != OD.RandomScope && !forzar) continue;
                // Skips objects already scoped since the last reset in Update.
                if (OD.LastFrameScoped >= GV.LAUNCH.LastFrameScopable && !forzar) continue;
                if (!OD.AdVSB.LOAD_COMPLETED) continue;
            
                // Stored before the sub-check so a later call in the same cycle skips this object.
                OD.LastFrameScoped = frameScope;

                Check_SCOPE_Sub(OD);
                

            }
        }
    
    }
    /// <summary>
    /// Only Estructura3D objects are processed. Size is computed before the nearest point, and the
    /// nearest point is computed only for objects big enough. Attenuation and backculling come
    /// next.
    /// </summary>
    public void Check_SCOPE_Sub(ObjDat OD)
    {
        if (OD.SOType == SceneObjectType.Estructura3D)
        {
            if (OD.AdVSB.listo_para_calcular_P_mas_cercano)
            {
                OD.AdVSB.Calcular_IsBig();
                if (OD.AdVSB.IsBigEnoughtForVisibility)
                {
                    OD.AdVSB.Calcular_Punto_mas_cercano();
                }
            }
            OD.AdA.Calcular_Visibilidad_por_atenuacion();
            OD.AdBC.actualizar_backculling();
            // The frustum test runs only for objects that are visible by attenuation, big enough,
            // not hidden and not disabled by backculling.
            if (OD.AdA.EstructuraVisible && OD.AdVSB.IsBigEnoughtForVisibility
                && !OD.AdVSB.IsHidden &&!OD.AdBC.disable_renderer
            )
            {
                OD.AdVSB.Check_If_IsInFrustrum(GV.STAGEs.main.CAMARA.ScreenFrustrum, Camera.main);
            }
            OD.AdSC.actualizar_shadowculling();
            OD.AdVM.Comprobar_Visibilidad();
            //Comprobacion 1o : MO-orbitando,movmcio Cameratarget ,halo de zoom
            if (GV.STAGEs.main.ACT.LAST.orbitando || GV.STAGEs.main.ACT.LAST.moviendo_CameraTarget || GV.STAGEs.main.ACT.LAST.zooming)
            {
                OD.AdVSB.IsHidden = false;
            }
        }
        
    }
    /// <summary>
    /// Polls once per end of frame until the camera is stopped. It then casts a ray from the camera
    /// through the target's screen point.
    /// </summary>
    public IEnumerator buscar_centro_de_rotacion_CORROUTINA()
    {
        #region p2 loop
        while (GV.STAGEs.main.ACT.AA.parado == false)
        {
            yield return new WaitForEndOfFrame();
        }
        #endregion
        Ray ray2 = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(MO.CameraTarget.position));
        #region HITPOINT code
        ATLAS_HitPoint Stuff;
        Stuff = MO.buscar_hitpoint(ray2, "o.40", false);

        // With no hit, the coroutine ends and CameraTargetRealPos keeps its previous value.
        if (Stuff.NULL_hit) { yield break; }
        #endregion

        GV.STAGEs.main.CAMARA.CameraTargetRealPos = Stuff.RaycastHit.point; //hit de la estructura
    }

    /// <summary>
    /// Advances the shadow counter, forces a label visibility check, refreshes shadow culling and
    /// sets the shortcuts distance check.
    /// </summary>
    public void Acciones_Al_PARARSE()
    {
        Debug.LogWarning("|Ⴞ|unscript:AA: Un segundo");
        actualizar_frustrum();
        LABELS.Comprobar_visibilidad_del_labels(true);
        actualizar_cullers();
        GUI_GESTOR.GUI_SHORTCUTS_Script.forzarChequeoDeDistancia = true;

    }

    /// <summary>
    /// Starting from 0, the first call makes the counter 1. The 20th call reaches 20, resets it to
    /// 0 and updates the shadows. The 40th call updates them again.
    /// </summary>
    public void actualizar_frustrum()
    {
        Frustrum_Update_cuenta ++;
        if (Frustrum_Update_cuenta >= Frustrum_Update_TAIL)
        {
            Frustrum_Update_cuenta = 0;
        }
        if (Frustrum_Update_cuenta == 0)
        {
            VISTASCRIPT.Actualizar_SOMBRAS();
        }

    }
    public void actualizar_cullers()
    {
        SC.Forzar_RefreshShadowculling();
    }
    /// <summary>
    /// The counter wraps at 60, and the coroutine starts whenever it equals 5. That is first on the
    /// 5th call, then on the 65th, 125th and so on.
    /// </summary>
    public void actualizar_VertexSphericalBOunds_PuntoCercano()
    {
        #region contadorData
        
        ActualizarVertexSpBounds_PuntoCercano_cuenta ++;
        if(ActualizarVertexSpBounds_PuntoCercano_cuenta >= ActualizarVertexSpBounds_PuntoCercano_TAIL)
        {
            ActualizarVertexSpBounds_PuntoCercano_cuenta = 0;
        }

        #endregion
         if (ActualizarVertexSpBounds_PuntoCercano_cuenta == 5)
        {
            StartCoroutine(actualizar_VertexSphericalBOunds_PuntoCercano_CORRUTINA());
        }
    }
    /// <summary>
    /// Waits for the end of the frame, then computes the nearest point for each object up to the
    /// first null, which ends the coroutine.
    /// </summary>
    public IEnumerator actualizar_VertexSphericalBOunds_PuntoCercano_CORRUTINA()
    {
        yield return new WaitForEndOfFrame();
        ObjDat[] ODs = GV.STAGEs.main.GOs.InPlay.Get_objs();
        foreach (ObjDat OD in ODs)
        {
            if (OD==null) yield break;
            OD.AdVSB.Calcular_Punto_mas_cercano();
        }
    }
    /// <summary>
    /// Does the same work as the coroutine, but immediately in the current frame.
    /// </summary>
    public void actualizar_VertexSphericalBOunds_PuntoCercano_SIN_CORRUTINA()
    {
        ObjDat[] ODs = GV.STAGEs.main.GOs.InPlay.Get_objs();
        foreach (ObjDat OD in ODs)
        {
            if (OD==null) break;
            OD.AdVSB.Calcular_Punto_mas_cercano();

        }
    }
    /// <summary>
    /// Saves the state two end-of-frame waits later, so changes made in the frames between are
    /// included.
    /// </summary>
    public IEnumerator Crear_STATE_Retrasado()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        STAT.Crear_State();

    }
    /// <summary>
    /// Only starts Crear_STATE_Retrasado and yields one frame; the saved state comes from that
    /// other coroutine.
    /// </summary>
    public IEnumerator Actualizar_ObjectsInPlay_Retrasado_y_crear_STATE()
    {
        StartCoroutine(Crear_STATE_Retrasado());

        yield return null;
    }


    /// <summary>
    /// Returns text split at each separator character. Adjacent separators give empty entries.
    /// </summary>
    internal static string[] Ⴀ(string text, char[] separators, int key1, int key2)
    {
        return text.Split(separators);
    }
}
