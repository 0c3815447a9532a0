/*
 * Copies the shared objects held in ALL.GV into this component's public fields, refreshing them
 * every tenth frame and only while running in the Windows editor.
 */
using UnityEngine;
using System;    
using System.Xml.Serialization;
using ALL.GV_packs;
using ALL.LOG_lib;

[Serializable]
public class GV_Viewer : MonoBehaviour {
	#region GLOBAL VARS

	public MOUSE MOUSE;
	public DebugConsole LOG;		//PERSONAL LOG
	public LAUNCH LAUNCH;
	public ENLACER ENLACER;	
	public STAGEs STAGEs;
	public PAGs PAGs;
	
	#endregion

	public void Update(){
		// On other platforms and in builds nothing is copied, so the fields keep whatever values
		// they already had.
		if (Application.platform == RuntimePlatform.WindowsEditor && Time.frameCount %10==0) {
			MOUSE = ALL.GV.MOUSE;
			LAUNCH = ALL.GV.LAUNCH;
			LOG = ALL.GV.LOG;
			ENLACER = ALL.GV.ENLACER;
			
			STAGEs = ALL.GV.STAGEs;
			PAGs = ALL.GV.PAGs;
		}

	}

}
