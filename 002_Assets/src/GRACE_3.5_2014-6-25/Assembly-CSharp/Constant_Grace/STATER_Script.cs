/*
 * Keeps an undo/redo-style history of states as XmlDocument slots in a shared global array, with
 * the current position and count held in ALL.GV.STAGEs.main.STATEs. Awake sizes that array and
 * caches components from the main camera and several named scene objects. CargarSTATE moves the
 * position only onto a filled slot, Retroceder and Avanzar step that position through it, and
 * DeleteSTATES_from clears the slots above a given index.
 */
using UnityEngine;

using System.Xml;
using System.Text;//para encoding
using System.IO;// TextReader
using System.Xml.Serialization;//para la seriacion

public class STATER_Script : MonoBehaviour {
	public bool CrearSTATE_DespuesDe_CargarComposicion = true;

	public void Awake() {
		// The array has three slots per MaxSTATES, so MaxSTATES 10 gives indices 0 to 29.
		ALL.GV.STAGEs.main.STATEs.STATER_ARRAY = new XmlDocument [ALL.GV.STAGEs.main.STATEs.MaxSTATES*3];
		this.accionActual = (AccionActual)Camera.main.GetComponent("AccionActual");
		this.mouseOrbit = (MouseOrbit)Camera.main.GetComponent("MouseOrbit");
		this.viewMode = (ViewMODE_Script)Camera.main.GetComponent("ViewMODE_Script");
		this.test = (TEST_Script)Camera.main.GetComponent("TEST_Script");
		this.controlZoom = (ControlZoom)Camera.main.GetComponent("ControlZoom");
		// The named objects must exist when Awake runs, because the result of Find is used
		// directly.
		this.deserializador =  (Deserializador_Script)GameObject.Find(("PERSISTENTE")).GetComponent("Deserializador_Script");
		this.loader =  (LOADER_Script)GameObject.Find(("PRECARGA_LOGIN")).GetComponent("LOADER_Script");		
		this.posicionDelPlano =  (PosicionDelPlano)GameObject.Find(("PERSISTENTE")).GetComponent("PosicionDelPlano");

		this.comps =  (COMPS_Script)GameObject.Find(("GRACE_CRUDOS")).GetComponent("COMPS_Script");
		this.pages =  (PAGES_Script)GameObject.Find(("GRACE_PLANOS")).GetComponent("PAGES_Script");
		this.histologys =  (HISTOLOGYS_Script)GameObject.Find(("GRACE_REFERENCIAS")).GetComponent("HISTOLOGYS_Script");
		this.estructures =  (ESTRUCTURES_Script)GameObject.Find(("GRACE_REFERENCIAS")).GetComponent("ESTRUCTURES_Script");
		this.meshes =  (MESHES_Script)GameObject.Find(("GRACE_REFERENCIAS")).GetComponent("MESHES_Script");
						
		this.labels =  (LABELS_Script)GameObject.Find(("GRACE_PLANOS")).GetComponent(typeof(LABELS_Script));
		this.translations =  (TRANSLATIONS_Script)GameObject.Find(("PERSISTENTE")).GetComponent(typeof(TRANSLATIONS_Script));
	}

	public void Crear_State() {
	}

	/// <summary>
	/// An empty slot changes nothing; a filled one clears the flag and becomes the current
	/// position. The index must lie within the array bounds, or the array access throws.
	/// </summary>
	public void CargarSTATE(int state) {
		if (ALL.GV.STAGEs.main.STATEs.STATER_ARRAY[state] != null) {//carga de state
			this.CrearSTATE_DespuesDe_CargarComposicion = false;

			ALL.GV.STAGEs.main.STATEs.StaterPOSITION = state;
		}
	}

	public void DeleteSTATES_from(int initial) {
		// With initial 2 and count 5, slots 3, 4 and 5 become null and count becomes 2; if initial
		// is at or above count, no slot is cleared but count is still set to initial.
		for (int j = initial+1; j <= ALL.GV.STAGEs.main.STATEs.StaterCOUNT; j++) {//limpio los edititos posteriores al state en el que estoy situado
			ALL.GV.STAGEs.main.STATEs.STATER_ARRAY[j] = null;
		}
		ALL.GV.STAGEs.main.STATEs.StaterCOUNT = initial;
	}

	public void Retroceder() {//este retroceder sobreescribe violentamente los states
		// At the newest position it calls Crear_State and steps back two, otherwise one: with
		// count 4, position 4 and position 3 both load slot 2.
		if (ALL.GV.STAGEs.main.STATEs.StaterPOSITION == ALL.GV.STAGEs.main.STATEs.StaterCOUNT) {
			this.Crear_State();
			this.CargarSTATE (ALL.GV.STAGEs.main.STATEs.StaterPOSITION - 2);
		} else {
			this.CargarSTATE (ALL.GV.STAGEs.main.STATEs.StaterPOSITION - 1);
		}
	}

	public void Avanzar() {//este avanzar sobreescribe violentamente los states
		// Position + 1 is not compared with StaterCOUNT; the move happens only if that slot is
		// filled.
		this.CargarSTATE (ALL.GV.STAGEs.main.STATEs.StaterPOSITION + 1);
	}	

	private AccionActual accionActual;
	private MouseOrbit mouseOrbit;
	private ViewMODE_Script viewMode;
	private TEST_Script test;
	private ControlZoom controlZoom;
	private Deserializador_Script deserializador;
	private LOADER_Script loader;
	private PosicionDelPlano posicionDelPlano;
	private COMPS_Script comps;
	private PAGES_Script pages;
	private HISTOLOGYS_Script histologys;
	private ESTRUCTURES_Script estructures;
	private MESHES_Script meshes;
	private LABELS_Script labels;
	private TRANSLATIONS_Script translations;

	public static bool HasValidCreds(ALL.Credentials CREDS) {
		// The null test comes first, so IsLogged is never called on a null object.
		return CREDS != null && CREDS.IsLogged();
	}
}
