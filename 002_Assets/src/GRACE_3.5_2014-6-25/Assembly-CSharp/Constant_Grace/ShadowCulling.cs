using UnityEngine;
using System.Collections;

public partial class ShadowCulling : MonoBehaviour {
	public bool corroutina_activa = false;
	public bool listo_para_shadowculling = true;

	public void Awake() {
		this.mouseOrbit = (MouseOrbit)Camera.main.GetComponent("MouseOrbit");
		this.accionActual = (AccionActual)Camera.main.GetComponent("AccionActual");
	}

	public void Update () {
		if (!corroutina_activa) {
			if(listo_para_shadowculling) {//permito que actue o no...
				if(ALL.GV.STAGEs.main.ACT.LAST.permitir_Corout_2o_plano) {
					this.StopAllCoroutines();//detengo todas las corutinas por si acaso
					listo_para_shadowculling = false;//para que no se ejecute durante mientras continuo la corutina				
					this.StartCoroutine(this.Shadowculling_function (10, 1));					
				}
			}
		}
	}
	public void Forzar_RefreshShadowculling() {//el bit de optimizacion que aplica el shadowCulling se va a fomzar
		foreach(ALL.ObjDat ObjDat in ALL.GV.STAGEs.main.GOs.InFrustrum.Get_objs()) {
			if(ObjDat==null) {
				break;
			}
			ObjDat.AdSC.actualizar_shadowculling();	
		}		
	}
	
	public IEnumerator Shadowculling_function (int agrupar_estructuras_en_un_frame, int delay) {
		this.corroutina_activa=true;
		{//InFrust, los que estan dentro del frustrum, deben de tener el shadow casting activado
			int i=0;
			foreach(ALL.ObjDat ObjDat in ALL.GV.STAGEs.main.GOs.InFrustrum.Get_objs()) {
				if(ObjDat==null) {
					break;
				}
				while(!ALL.GV.STAGEs.main.ACT.LAST.permitir_Corout_2o_plano) {
					yield return new WaitForEndOfFrame ();
				}
				i++;
				if(i>=agrupar_estructuras_en_un_frame) {
					i=0; yield return new WaitForEndOfFrame ();
				}		
				ObjDat.AdSC.shadowculling_activo=true;	
			}
		}
		
		{//OutFrust, los que estan fuera del Frustrum, deben de tener el shadow casting desactivado
			int i=0;			
			foreach(ALL.ObjDat ObjDat in ALL.GV.STAGEs.main.GOs.OutFrustrum.Get_objs()) {
				if(ObjDat==null) {
					break;
				}
				while(!ALL.GV.STAGEs.main.ACT.LAST.permitir_Corout_2o_plano) {
					yield return new WaitForEndOfFrame ();
				}
				i++;
				if(i>=agrupar_estructuras_en_un_frame) {
					i=0; yield return new WaitForEndOfFrame ();
				}		
				ObjDat.transform.renderer.castShadows=false;	
			}
		}
		int j;
		for( j=0; j<delay; j++) {//y con este for, esperamos en funcion al delay que le hemos indicado...
			yield return new WaitForEndOfFrame ();	
		}
		this.corroutina_activa = false;
	}
	private MouseOrbit mouseOrbit;
	private AccionActual accionActual;

	internal static string Ⴗ(byte[] bytes, int key1, int key2) {
		switch (key2 ^ key1) {
		case 22:
			return System.Convert.ToBase64String(bytes);
		case 23:
		default:
			return ALL.ENC_lib.textConverter.GetString(bytes);
		}
	}
}
