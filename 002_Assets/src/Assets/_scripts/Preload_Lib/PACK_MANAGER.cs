using UnityEngine;

// paquetes de contenido que ofrece el mensaje de bienvenida (LOADER_Script.Process_WelcomeMSG); va en el objeto del LOADER
public class PACK_MANAGER : MonoBehaviour
{
	public LOADER_Script.PACKITEM[] PACKS = new LOADER_Script.PACKITEM[0];
}
