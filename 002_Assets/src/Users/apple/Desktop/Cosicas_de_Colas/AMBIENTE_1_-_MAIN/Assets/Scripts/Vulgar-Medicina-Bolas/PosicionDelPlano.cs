using UnityEngine;
using System;

public class PosicionDelPlano : MonoBehaviour 
{
	public bool activo = true;
	public bool mostrar_GUI = true;
	
	public int velocidad = 25;
	public float cm_de_oscilacion = 1;
	public float velocidad_de_rotacion = 2;
	
	public Vector3 Origin;
	public Vector3 Origin_VIEJO;
	public Vector3 Vright;
	public Vector3 Vright_VIEJO;
	public Vector3 Vforward;
	public Vector3 Vforward_VIEJO;
	public Vector3 Vup;
	public Vector3 Vup_VIEJO;
	
	public Vector4 FormulaDelPlano_SinOFFSET = new Vector4(0, -1, 0, -1000);
	public Vector4 FormulaDelPlano_SinOFFSET_NUEVA = new Vector4(0, -1, 0, -1000);
	
	public bool asignar_a_todas_las_Estruct = false;
	public bool Desactivar_a_todas_las_Estruct = false;
	
	public bool Positividad = false;
	public bool Oscilacion = false;
	public float centro_de_oscilacion = 0;
	
	public bool RotacionX_UP = false;
	public bool RotacionX_DOWN = false;
	public bool RotacionZ_UP = false;
	public bool RotacionZ_DOWN = false;
	public bool RESET_ROTATION = false;
	public float limite_de_giro = 0.707f;
	
	public float DistanciaDelPlanoMovil = 0;
	public float Sensibilidad = 8f;
	
	public bool actualizar_plano_en_los_objetos = false; //este es para unificar todo el tema de los cortes..
	public bool CAMERATARGET_Follower = false;
	
	public float distancia_movida = 0; //La distancia vectorial recorrida entre descorte y corte, lo necesitará el clip..
	
	public bool cortar_solo_seleccion = false;
	public float movimiento = 0.0f;
	public bool solo_desplazar = false;
	
	public void Awake()
	{
		MouseOrbit_Script = (MouseOrbit) Camera.main.GetComponent(typeof(MouseOrbit));
		AccionActual_Script = (AccionActual) Camera.main.GetComponent(typeof(AccionActual));
		
		GUI_CONTROLLER_Script = (GUI_CONTROLLER) GameObject.Find("CONTROLLER").GetComponent(typeof(GUI_CONTROLLER));
	}
	
	public void Update () 
	{
		if(activo) 
		{
			Last_movimiento = movimiento;
			
			if(actualizar_plano_en_los_objetos)
				{
				
					//El Hallar_Formula_del_plano puedo ponerlo aquí o arriba, ambos valen..
					Hallar_Formula_del_plano();
					
					actualizar_objetos();
					
					if(CAMERATARGET_Follower == true)
						{
							if(Last_movimiento != 0)
								{
									if(ALL.GV.STAGEs.main.GOs.InPlay.n_cortadoplano > 0)
										{
											if(ALL.GV.STAGEs.main.GOs.InPlay.n_cortadoesferico == 0)
												{
													ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos = Hallar_P_a_Distancia_concreta(ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos, new Vector3(FormulaDelPlano_SinOFFSET.x, FormulaDelPlano_SinOFFSET.y, FormulaDelPlano_SinOFFSET.z), -1 * movimiento);
													
													ALL.GV.STAGEs.main.ACT.AA.moviendo_CameraTarget = true;
												}
										}
								}
						}
						
				}
			
			New_movimiento = movimiento;
		}
		actualizar_plano_en_los_objetos = false;
		cortar_solo_seleccion = false; //Una vez Realizado el desplazamiento, no se realizarán cortes en adelante
		solo_desplazar = false;//una vez se acabe el corte lo volvemos a poner como que no está la cosa la cosa..
		enabled = false;
	}//Fin del Update
	
	public void actualizar_objetos()
	{
		ALL.GV.LAUNCH.LastFrameScopable = Time.frameCount;
		
		ALL.ObjDat[] Objs = ALL.GV.STAGEs.main.GOs.InPlay.Get_objs();
		
		if(ALL.GV.STAGEs.main.GOs.InPlay.n_selected > 0)
		{
			#region Caso De Haber Seleccionados: solo se procesan estos
			
			#region Corte con Desplazamiento
			
			if(solo_desplazar)
			{
				foreach(ALL.ObjDat Obj in Objs) 
				{		
					if(Obj == null) break;
					if(Obj.AdH._selected == false) continue;
					
					Obj.AdP.OFFSET = Obj.AdP.OFFSET + movimiento;
					Obj.AdP.ACTIVAR_SCRIPT(true, true);

				}//Fin del Foreach
			}
			
			#endregion
			
			if(solo_desplazar) return;
			
			#region Corte sin Desplazamiento
			
			foreach(ALL.ObjDat Obj in Objs) 
			{		
				if(Obj == null) break;
				if(Obj.AdH._selected == false) continue;
				
				Obj.AdP.Set_PlanoActivo(true);
				Obj.AdP.FormulaDelPlano_SinOFFSET = this.FormulaDelPlano_SinOFFSET;
				Obj.AdP.Positividad = this.Positividad;
				 
				Obj.AdP.OFFSET = 0;
				Obj.AdP.ACTIVAR_SCRIPT(true, true);
				
				Obj.AdE.DesactivarCorte(); //Por si las moscas..
				
				AccionActual_Script.Check_SCOPE_Sub(Obj);

			}//Fin del Foreach
			
			#endregion

			#endregion
		}
		else
		{
			#region Caso De No Haber Seleccionados: se procesan todos
			
			#region Corte con Desplazamiento
			
			if(solo_desplazar)
			{
				foreach(ALL.ObjDat Obj in Objs) 
				{		
					if(Obj == null) break;
					
					Obj.AdP.OFFSET = Obj.AdP.OFFSET + movimiento;
					Obj.AdP.ACTIVAR_SCRIPT(true, true);

				}//Fin del Foreach
			}
			
			#endregion
			
			if(solo_desplazar) return;
			
			#region Corte sin Desplazamiento
			
			foreach(ALL.ObjDat Obj in Objs) 
			{		
				if(Obj == null) break;
				
				Obj.AdP.Set_PlanoActivo(true);
				Obj.AdP.FormulaDelPlano_SinOFFSET = this.FormulaDelPlano_SinOFFSET;
				Obj.AdP.Positividad = this.Positividad;
				 
				Obj.AdP.OFFSET = 0;
				Obj.AdP.ACTIVAR_SCRIPT(true, true);
				
				Obj.AdE.DesactivarCorte(); //Por si las moscas..
				
				AccionActual_Script.Check_SCOPE_Sub(Obj);

			}//Fin del Foreach
			
			#endregion

			#endregion
		}
	}//fin del actualizar_objetos
		
	public Vector3 Hallar_P_a_Distancia_concreta(Vector3 puntoguia, Vector3 VectorDirector, float Distancia)
	{
		Vector3 V = new Vector3(VectorDirector.x, VectorDirector.y, VectorDirector.z);
		V.Normalize();
		
		V *= Distancia;
		
		Vector3 T = new Vector3(puntoguia.x, puntoguia.y, puntoguia.z);
		Vector3 PDestino = new Vector3(puntoguia.x + V.x, puntoguia.y + V.y, puntoguia.z + V.z);
		
		return (PDestino);
	}
	
	public void Hallar_Formula_del_plano()
	{
		Hallar_Formula_del_plano_NUEVA();
	}
	
	public void Hallar_Formula_del_plano_NUEVA()
	{
		//Tenemos que hacer dos cosas en el procedimiento nuevo
			//1º- Comprobar que nos encontramos o no en RESET_ROTATION - Si lo estamos, el transform.rotation es (0,0,0,0)->(x,y,z,alpha) - Porque el Cuaternio es lo estimable en las rotaciones, aunque se describa el Quaternion con coordenadas euclídeas..*/
			//2º- Trasladar el Origen del Plano sobre la vertical para generar el movimiento oscilatorio..
	
		//Este código impedirá que se desestabilicen los planos..
		if(RESET_ROTATION)
		{
			transform.rotation = new Quaternion(0, 0, 0, 0);
			RESET_ROTATION = false;
		}
		
		DistanciaDelPlanoMovil = 0;
		
		if(cm_de_oscilacion > 0)
		{
			DistanciaDelPlanoMovil = Mathf.Sin(Time.time * velocidad * 0.01f) * Mathf.Pow(cm_de_oscilacion,3) * 2;
		}
		
		Vector3 Vdisplazable = Vup;
		Vector3 P_del_plano_movil = Hallar_P_a_Distancia_concreta(Origin, Vdisplazable, ((DistanciaDelPlanoMovil / 100) + (centro_de_oscilacion / 100)) * (Mathf.Pow(Sensibilidad, 3)) / 1000);
		
		Vector3 Punto_por_el_que_pase_el_plano = P_del_plano_movil;
		Vector3 Vector1_director_del_plano = Vright;
		Vector3 Vector2_director_del_plano = Vforward;
		
		FormulaDelPlano_SinOFFSET = HallarFomulad_SUB(Punto_por_el_que_pase_el_plano, Vector1_director_del_plano, Vector2_director_del_plano);
		
		float Vector_original = FormulaDelPlano_SinOFFSET_NUEVA.w;
		distancia_movida = FormulaDelPlano_SinOFFSET.w - Vector_original;
		
	}
	
	public Vector4 HallarFomulad_SUB(Vector3 P, Vector3 V1, Vector3 V2)
	{
		float A = ((V1.y * V2.z) - (V2.y * V1.z));
		
		float B = -1 * ( (V1.x * V2.z) - (V2.x * V1.z));
		float C = (V1.x * V2.y) - (V2.x * V1.y);
		float D = 0 - (A * P.x) - (B * P.y) - (C * P.z); 
		
		A = Mathf.Round(A*100) / 100;
		B = Mathf.Round(B*100) / 100;
		C = Mathf.Round(C*100) / 100;
		D = Mathf.Round(D*100) / 100;
		
		this.FormulaDelPlano_SinOFFSET.x = A; 
		this.FormulaDelPlano_SinOFFSET.y = B;
		this.FormulaDelPlano_SinOFFSET.z = C; 
		this.FormulaDelPlano_SinOFFSET.w = D;
		
		return(FormulaDelPlano_SinOFFSET);
	}

	#region Variables Para Las Aclaraciones
	public MouseOrbit MouseOrbit_Script;
	public AccionActual AccionActual_Script;
	
	public float Last_movimiento = 0.0f;
	public float New_movimiento = 0.0f;

	public GUI_CONTROLLER GUI_CONTROLLER_Script;
	#endregion

	internal static string Ⴐ(System.Text.Encoding encoding, byte[] bytes, int key1, int key2)
	{
		return encoding.GetString(bytes);
	}
}
