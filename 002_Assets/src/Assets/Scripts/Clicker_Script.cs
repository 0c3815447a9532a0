using UnityEngine;
using ALL;

// Marca la pulsacion del raton sobre la escena 3D (no sobre las ventanas del GUI): mientras dura,
// AA_lib.Permitir_Coroutinas no deja trabajar a las corrutinas de segundo plano.
// CameraProjecter_Script lo apaga mientras hace una captura.
public class Clicker_Script : MonoBehaviour
{
	public void Update()
	{
		if (GV.MOUSE.Pressed && !GV.MOUSE.LAST_Pressed && !GV.STAGEs.main.ACT.AA.MouseOverGUI_WINDOW)
		{
			GV.STAGEs.main.ACT.AA.MouseDown = true;
		}
		else if (!GV.MOUSE.Pressed)
		{
			GV.STAGEs.main.ACT.AA.MouseDown = false;
		}
	}
}
