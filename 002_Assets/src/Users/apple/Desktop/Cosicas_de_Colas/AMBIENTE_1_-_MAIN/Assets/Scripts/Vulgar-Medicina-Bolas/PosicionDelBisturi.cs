using UnityEngine;

public class PosicionDelBisturi : MonoBehaviour 
{
	public bool BisturiActivo;
	public bool actualizar_bisturi_en_los_objetos = false;
	
	public Vector3 E1;
	public Vector3 E2;
	public float Er = 1.1f;
	
	public bool cortar_solo_seleccion = false;
	public float movimiento = 0.0f;
	public bool solo_desplazar = false;
	
	#region Variables Para Las Aclaraciones
	private MouseOrbit MouseOrbit_Script;
	private AccionActual AccionActual_Script;
	private GUI_CONTROLLER GUI_CONTROLLER_Script;
	#endregion
		
	public void Awake()
	{
		MouseOrbit_Script = (MouseOrbit) Camera.main.GetComponent(typeof(MouseOrbit));
		AccionActual_Script = (AccionActual) Camera.main.GetComponent(typeof(AccionActual));
		
		GUI_CONTROLLER_Script = (GUI_CONTROLLER) GameObject.Find("CONTROLLER").GetComponent(typeof(GUI_CONTROLLER));
	}
	
	public void Update () 
	{
		
		if(actualizar_bisturi_en_los_objetos) 
		{
			actualizar_objetos();
			
		}//Fin del if principal
		
		actualizar_bisturi_en_los_objetos = false;
		cortar_solo_seleccion = false; //Una vez Realizado el desplazamiento, no se realizarán cortes en adelante
		solo_desplazar = false;//una vez se acabe el corte lo volvemos a poner como que no está la cosa la cosa..
		enabled = false;
		
	}//Fin del Update
	
	public void actualizar_objetos()
	{
		ALL.ObjDat[] Objs = ALL.GV.STAGEs.main.GOs.InPlay.Get_objs();
		
		if(ALL.GV.STAGEs.main.GOs.InPlay.n_selected > 0)
		{
			#region Caso De Haber Seleccionados: solo se procesan estos
			
			#region Corte Con Desplazamiento
			
			if(solo_desplazar)
			{
				foreach(ALL.ObjDat Obj in Objs) 
				{		
					if(Obj == null) break;
					if(Obj.AdH._selected == false) continue;
					
					Obj.AdE.OFFSET = Obj.AdE.OFFSET + movimiento;
					Obj.AdE.ACTIVAR_SCRIPT();
				
				}//Fin del Foreach
			}
			
			#endregion
			
			if(solo_desplazar) return;
			
			#region Corte sin Desplazamiento
			
			foreach(ALL.ObjDat Obj in Objs) 
			{		
				if(Obj == null) break;
				if(Obj.AdH._selected == false) continue;
				
				Obj.AdE.Set_BisturiActivo(true);
				Obj.AdE.E1 = this.E1;
				Obj.AdE.Er = this.Er;
				
				Obj.AdE.OFFSET = 0;
				Obj.AdE.ACTIVAR_SCRIPT();
				
				Obj.AdP.DesactivarCorte(); //Por si las moscas..
				
				AccionActual_Script.Check_SCOPE_Sub(Obj);
			
			}//Fin del Foreach
			
			#endregion
			
			#endregion
		}
		else
		{
			#region Caso De No Haber Seleccionados: se procesan todos
			
			#region Corte Con Desplazamiento
			
			if(solo_desplazar)
			{
				foreach(ALL.ObjDat Obj in Objs) 
				{		
					if(Obj == null) break;
					
					Obj.AdE.OFFSET = Obj.AdE.OFFSET + movimiento;
					Obj.AdE.ACTIVAR_SCRIPT();
				
				}//Fin del Foreach
			}
			
			#endregion
			
			if(solo_desplazar) return;
			
			#region Corte sin Desplazamiento
			
			foreach(ALL.ObjDat Obj in Objs) 
			{		
				if(Obj == null) break;
				
				Obj.AdE.Set_BisturiActivo(true);
				Obj.AdE.E1 = this.E1;
				Obj.AdE.Er = this.Er;
				
				Obj.AdE.OFFSET = 0;
				Obj.AdE.ACTIVAR_SCRIPT();
				
				Obj.AdP.DesactivarCorte(); //Por si las moscas..
				
				AccionActual_Script.Check_SCOPE_Sub(Obj);
			
			}//Fin del Foreach
			
			#endregion
			
			#endregion
		}
	}//fin del actualizar_objetos
	
}//Fin de la Clase..
