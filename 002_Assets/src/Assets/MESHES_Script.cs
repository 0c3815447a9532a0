/*
 * Declares a Unity component class with no fields or behavior.
 */
using UnityEngine;

public class MESHES_Script: MonoBehaviour{
	
	/// <summary>
	/// Empty constructor that performs no initialization.
	/// </summary>
	public MESHES_Script(){
	}
}
