using UnityEngine;

public class OTROS_Script : MonoBehaviour
{
	// Destruye el objeto de la escena que lleva el ObjDat (sin dejarlo inactivo)
	public static void Destruir_ObjetoPadre(ALL.ObjDat OD)
	{
		OD.Destroy(true);
	}
}
