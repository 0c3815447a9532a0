/*
 * Records whether Application.genuine held, and when check finds it did not, logs the web security
 * host URL twice and then stalls in a counting loop.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using static GV_packs;
using ALL;

public 
class ACTIVATION_HELPER {
	[StructLayout(LayoutKind.Auto)]
	internal struct ColD {
		internal ObjDat CO ;
		internal Vector3 ptoColI;
		internal Vector3 ptoColF ;
		internal float distColI;
		internal Vector3 normColI ;
		internal float xLocColI;
		internal float yLocColI;
		internal float SegColI;
		internal float texJColI;
	}

	private bool Activada;
	public void check() {
		if(Activada){
			return;
		}
		
		// This re-tests because the constructor's single test may have failed; once Activada is
		// set, later calls return at once.
		conditions();
		if(Activada){
			return;
		}		
		
		Debug.Log (
			"Activación por _Conditions_: Objeto " +
			Application.webSecurityHostUrl
		);
		Debug.Log (
			"Activación por _Conditions_: Objeto desactivado. " +
			Application.webSecurityHostUrl
		);
		int HITs=1;
		while(HITs> 0){
			HITs++;
		}
	}
	public ACTIVATION_HELPER(){
		Activada=false;
		conditions();
	}


	private void conditions() {
		if(!Application.genuine){return;}
		else Activada=true;
	}
}
