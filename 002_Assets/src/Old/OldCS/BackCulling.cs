/*
 * Sets the back-culling flag on each object in the main stage's frustum list from a coroutine,
 * spreading the work over frames and waiting while the current action forbids background
 * coroutines. Other methods refresh each object or swap the cull-back shader for the plain one.
 * Every loop stops at the first null entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ALL;
public class BackCulling : MonoBehaviour {
public bool corroutina_activa = false;
private AbstractObject.ႥႷ referencias_camara;
public float K_multipler_of_bounds = 1.5f;
public bool listo_para_backculling = true;
public float agrupar_estructuras_en_un_frame = 1000;
public int delay_entre_agrupamientos = 1;

public void Awake()
{
MouseOrbit M = (MouseOrbit)Camera.main.GetComponent(typeof(MouseOrbit)); this.referencias_camara.Ⴀ = M;
AccionActual et = (AccionActual)Camera.main.GetComponent(typeof(AccionActual)); this.referencias_camara.Ⴄ = et;

}

public IEnumerator Backculling_function(int agrupar_estructuras_en_un_frame, int delay){
yield return new WaitForEndOfFrame();
// Set only after the first end-of-frame wait, so for that first frame the flag still reads false.
corroutina_activa = true;

int agrupador = 0;
ALL.ObjDat[] array = GV.STAGEs.main.GOs.InFrustrum.Get_objs();
foreach (ALL.ObjDat AdC in array){
if(AdC == null){
break;
}

while(!GV.STAGEs.main.ACT.LAST.permitir_Corout_2o_plano){
yield return new WaitForEndOfFrame();
}

agrupador++;
// With a group size of 1000, a frame is yielded just before the 1000th, 2000th and later objects
// are flagged; a size of 0 or less yields before every object.
if (agrupador >= agrupar_estructuras_en_un_frame){
yield return new WaitForEndOfFrame();
agrupador = 0;
}

AdC.AdBC.backculling_activo = true;
}

for (int i = 0; i < delay; i++){
yield return new WaitForEndOfFrame();
}
corroutina_activa = false;
}

public void Forzar_RefreshBackculling()
{
	ALL.ObjDat[] array = GV.STAGEs.main.GOs.InFrustrum.Get_objs();
	foreach (ALL.ObjDat f in array){
	if(f == null){
		break;
	}
	f.AdBC.actualizar_backculling();
	}
}

public void Desactivar_los_cull()
{
	ALL.ObjDat[] array = GV.STAGEs.main.GOs.InFrustrum.Get_objs();
	foreach (ALL.ObjDat f in array){
	if(f == null){
		break;
	}
	if(f.AdH.CurrentShader == GV.SHADERs.shader_SUPERSHADER_CullBack){
		f.material.shader = GV.SHADERs.shader_SUPERSHADER;
	}
	}
}

}
