/*
 * Zooms the main orthographic camera. CambiarZoom multiplies the shared target ortho size, clamps
 * it, rescales the camera target and repeats once per frame through Repetition. LateUpdate eases
 * the real size toward the target and clears the shared zooming flag once it is close.
 * FinishWheelZoom resets the wheel flags after that.
 */
using UnityEngine;
using System.Collections;
using ALL;

public class ControlZoom : MonoBehaviour {
    public Rect ZoomIn = new Rect(55, 400, 12, 12);
    public Rect ZoomOut = new Rect(70, 400, 12, 12);
    public bool MouseOver = false;
    public bool MouseDown = false;
    public bool zooming = false;
    public Vector3 P = Vector3.zero;
    public Vector3 VectorDirector = Vector3.zero;
    public bool WheelZoomedFinished = true;
    public bool WheelZoom = false;
    public float LastMovingCamera = 0;

    private MouseOrbit orbit_action;
    private ViewMODE_Script model_action;
    private AccionActual main;
    private Transform CameraTarget;
    private GUI_CONTROLLER make_control_script;
    /// <summary>
    /// MaxZoomOut is the smallest allowed ortho size and MinZoomIn the largest, because
    /// actualizar_zoom clamps with them that way round.
    /// </summary>
    private float MaxZoomOut = 0.4f;
    private float MinZoomIn = 100;

    public void Awake() {
        this.orbit_action = (MouseOrbit)Camera.main.GetComponent(typeof(MouseOrbit));
        this.model_action = (ViewMODE_Script)Camera.main.GetComponent(typeof(ViewMODE_Script));
        this.main = (AccionActual)Camera.main.GetComponent(typeof(AccionActual));
        this.CameraTarget = GameObject.Find(CHAPTER.musical+11).transform;
        this.make_control_script = (GUI_CONTROLLER)GameObject.Find(BOOK.GameObjects+1).GetComponent(typeof(GUI_CONTROLLER));
    }

    public IEnumerator activar_desactivar_Orbitacion() {
        this.orbit_action.RefreshCamLocation();
        yield return new WaitForEndOfFrame();
    }

    public void LateUpdate() {
        if (Mathf.Abs(Camera.main.orthographicSize - GV.STAGEs.main.CAMARA.CurrentOrthoSize) > 0.01f) {
            // Lerp moves from the target toward the current size by t = min(0.8, 6·deltaTime), so
            // target 10, current 20 and deltaTime 0.02 give 11.2.
            Camera.main.orthographicSize = Mathf.Lerp(GV.STAGEs.main.CAMARA.CurrentOrthoSize, Camera.main.orthographicSize, Mathf.Min(0.8f, Time.deltaTime * 6f));
        } else {
            Camera.main.orthographicSize = GV.STAGEs.main.CAMARA.CurrentOrthoSize;
            GV.STAGEs.main.ACT.AA.zooming = false;
        }
    }

    public void CambiarZoom(float direccion, int repeticiones) {
        this.CambiarZoom(direccion, repeticiones, 1f);
    }

    /// <summary>
    /// direccion is a multiplier, not a sign: 0.9 takes size 10 to 9 and 1.1 takes it to 11.
    /// </summary>
    public void CambiarZoom(float direccion, int repeticiones, float cameraMove) {
        float Factor = 0;
        // In perspective mode the size is left alone, but the clamping and the repetition chain
        // still run.
        if (Camera.main.orthographic == true) {
            if (this.orbit_action.moviendo_cameratarget) {
                GV.STAGEs.main.CAMARA.CameraTargetRealPos = this.orbit_action.CameraTarget.transform.position;
            }
            this.zooming = true;
            GV.STAGEs.main.ACT.AA.zooming = true;
            Factor = direccion;
            GV.STAGEs.main.CAMARA.CurrentOrthoSize = GV.STAGEs.main.CAMARA.CurrentOrthoSize * Factor;
        }
        this.actualizar_zoom();
        // Each step calls back one frame later with repeticiones-1, so 3 gives four changes in
        // all; 0.9 applied four times takes 10 to about 6.56.
        this.StartCoroutine(this.Repetition(direccion, repeticiones, cameraMove));
    }

    /// <summary>
    /// Waits at least half a second, then until LateUpdate clears the zooming flag.
    /// </summary>
    public IEnumerator FinishWheelZoom() {
        yield return new WaitForSeconds(0.5f);
        while (GV.STAGEs.main.ACT.AA.zooming) {
            yield return new WaitForEndOfFrame();
        }
        this.WheelZoomedFinished = true;
        this.WheelZoom = false;
    }

    public IEnumerator Repetition(float direccion, int repeticiones, float cameraMove) {
        if (repeticiones > 0) {
            yield return new WaitForEndOfFrame();
            this.CambiarZoom(direccion, repeticiones - 1, cameraMove);
        } else {
            // On the last step, zooming stays true while two fingers are down.
            while (GV.MOUSE.TwoFingers) {
                yield return new WaitForEndOfFrame();
            }
            this.zooming = false;
        }
    }

    public void Repetition2(float direccion, int repeticiones, float cameraMove) {
        this.StartCoroutine(this.Repetition(direccion, repeticiones, cameraMove));
    }

    public void actualizar_zoom() {
        this.CameraTarget.localScale = new Vector3(GV.STAGEs.main.CAMARA.CurrentOrthoSize * 2f, 1f, GV.STAGEs.main.CAMARA.CurrentOrthoSize * 2f);

        // With the defaults the target is clamped into [0.4, 100], so 120 becomes 100.
        if (GV.STAGEs.main.CAMARA.CurrentOrthoSize > this.MinZoomIn) {
            GV.STAGEs.main.CAMARA.CurrentOrthoSize = this.MinZoomIn;
        }
        if (GV.STAGEs.main.CAMARA.CurrentOrthoSize < this.MaxZoomOut) {
            GV.STAGEs.main.CAMARA.CurrentOrthoSize = this.MaxZoomOut;
        }
        GV.STAGEs.main.ACT.AA.zooming = true;
    }

    /// <summary>
    /// Returns LABELS_lib.FindNearestLabel for position and list, and key1 and key2 do not change
    /// the result.
    /// </summary>
    internal static LABELS_lib.ATLAS_Labels Ⴈ(Vector3 position, LABELS_lib.ATLAS_LabelList list, int key1, int key2) {
        return LABELS_lib.FindNearestLabel(position, list);
    }
}
