using UnityEngine;
using ALL;

using static GV_packs;

public class GV_Viewer : MonoBehaviour {
	// Referencias a GV_packs. Paquetes de referencias qe permiten hacer Referencia a lso objetos
	// que contienen los parámetros que afectan a grandes grupos de scripts sin nesecidad de
	// cruzar muchas referencias dispares. Pueden ser creadas esdtáticamente en GV o desarrollar
	// instancias particulares
	public RAYCAST 		RAYCAST;
	public SHADERs 		SHADERs;
	public QUALITYs		QUALITYs;
	public SOUND		SOUND	;
	public MOUSE 		MOUSE;
	public PAGs 		PAGs;
	public USER 		USER;
	public LAUNCH 		LAUNCH;
	public ENLACER		ENLACER;
	public TASKS		TASKS; 
	public FLASHMSG		FLASHMSG; 
	public SOFTWARE		SOFTWARE;
	public TRANS		TRANS;
	public TXTs			TXTs;
	public STAGEs		STAGEs;
	public GUIs			GUIs;

	internal static int Ⴐ(string text, string value, int key1, int key2) {
		return text.IndexOf(value);
	}
}
