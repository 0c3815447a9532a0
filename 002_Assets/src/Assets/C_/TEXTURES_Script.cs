using UnityEngine;

public class TEXTURES_Script : MonoBehaviour {

	public TEXTURES_Script () {
	}
}
