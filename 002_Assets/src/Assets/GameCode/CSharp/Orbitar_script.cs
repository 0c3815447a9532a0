/*
 * Looks up camera and scene components once in Awake. Each frame it marks the shared action state
 * as orbiting while orbitacion_activa is set. While the mouse is over this object, it puts a
 * tooltip message on the GUI controller unless the shortcuts overlay is visible.
 */
using UnityEngine;
using ALL;

public class ControlDeOrbitacion : MonoBehaviour {
    public bool cortar = false;
    public bool rajar_con_bisturi = false;

    private AccionActual main;
    private MouseOrbit control_mouseorbit;
    private OrientarPlano orientador_de_plano;
    private OrientarBisturi orientador_de_bisturi;
    private GUI_CONTROLLER make_control_script;
    private bool orbitacion_activa;

    /// <summary>
    /// OnMouseOver depends on make_control_script from here, so a failed Find or GetComponent would
    /// make it throw later.
    /// </summary>
    public void Awake() {
        this.main = (AccionActual)Camera.main.GetComponent(typeof(AccionActual));
        this.control_mouseorbit = (MouseOrbit)Camera.main.GetComponent(typeof(MouseOrbit));
        this.orientador_de_plano = (OrientarPlano)GameObject.Find(BOOK.musical+13).GetComponent(typeof(OrientarPlano));
        this.orientador_de_bisturi = (OrientarBisturi)GameObject.Find(BOOK.musical+20).GetComponent(typeof(OrientarBisturi));
        this.make_control_script = (GUI_CONTROLLER)GameObject.Find(BOOK.GameObjects+0).GetComponent(typeof(GUI_CONTROLLER));
    }

    public void Update() {
        if (this.orbitacion_activa) {
            // This only sets the shared flag, and nothing in this class sets it back to false.
            GV.STAGEs.main.ACT.AA.orbitando = true;
        }
    }

    public void OnMouseUp() {

    }

    public void OnMouseOver() {
        if (!GUI_SHORTCUTS.IsVisible()) {
            this.make_control_script.ToolTipMsg = BOOK.GameObjects+1;
        }
    }
}
