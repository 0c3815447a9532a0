using UnityEngine;
using System.Collections.Generic;

namespace ALL
{
	// Impactos de rayos sobre las estructuras de la escena, respetando sus cortes (plano y bisturi esferico)
	public static class HITTING_lib
	{
		public class ATLAS_HitPoint
		{
			public bool NULL_hit = true;
			public RaycastHit RaycastHit;
			public ATLAS_ObjDataKeeper ATLAS_ObjDataKeeper = null;
			public Component AsignadorDeInformacion = null;
			// true: el rayo entra por la cara exterior de la estructura; false: da en su cara interior (vista a traves de un corte)
			public bool direccion = false;
			// siguiente impacto del rayo en la misma estructura (el otro lado de su pared)
			public ATLAS_HitPoint Second_HIT = null;
		}

		const float ALCANCE = 10000f;
		const float AVANCE = 0.001f;
		const int MAX_IMPACTOS = 64;

		// Layer_Mask_name: nombre de la capa en la que buscar; si no es una capa, se busca en todas
		public static ATLAS_HitPoint buscar_hitpoint(Ray rayo, string Layer_Mask_name, bool SearchSecondPoint)
		{
			int capa = LayerMask.NameToLayer(Layer_Mask_name);
			int mascara = capa >= 0 ? 1 << capa : -1;

			Vector3 origen = rayo.origin;
			List<ATLAS_HitPoint> impactos = Recorrer_rayo(origen, rayo.direction, mascara, true);
			impactos.AddRange(Recorrer_rayo(origen + rayo.direction * ALCANCE, rayo.direction * -1f, mascara, false));
			impactos.Sort((a, b) => Vector3.Distance(origen, a.RaycastHit.point).CompareTo(Vector3.Distance(origen, b.RaycastHit.point)));

			for (int i = 0; i < impactos.Count; i++)
			{
				if (!Es_Visible(impactos[i])) continue;

				ATLAS_HitPoint hp = impactos[i];
				if (SearchSecondPoint)
				{
					for (int j = i + 1; j < impactos.Count; j++)
					{
						if (impactos[j].RaycastHit.transform == hp.RaycastHit.transform)
						{
							hp.Second_HIT = impactos[j];
							break;
						}
					}
				}
				return hp;
			}
			return new ATLAS_HitPoint();
		}

		// X, Y: punto de la pantalla (origen abajo a la izquierda, como Input.mousePosition)
		public static ATLAS_HitPoint buscar_HitPointOverFinger(float X, float Y, string Layer_Mask_name, bool SearchSecondPoint)
		{
			return buscar_hitpoint(Camera.main.ScreenPointToRay(new Vector3(X, Y, 0f)), Layer_Mask_name, SearchSecondPoint);
		}

		// Todos los impactos sobre estructuras a lo largo del rayo, en el sentido dado
		static List<ATLAS_HitPoint> Recorrer_rayo(Vector3 origen, Vector3 direccion, int mascara, bool de_frente)
		{
			List<ATLAS_HitPoint> impactos = new List<ATLAS_HitPoint>();
			RaycastHit hit;
			float recorrido = 0f;

			for (int n = 0; n < MAX_IMPACTOS && recorrido < ALCANCE; n++)
			{
				if (!Physics.Raycast(origen, direccion, out hit, ALCANCE - recorrido, mascara)) break;

				ATLAS_ObjDataKeeper keeper = hit.transform.GetComponent(typeof(ATLAS_ObjDataKeeper)) as ATLAS_ObjDataKeeper;
				if (keeper != null)
				{
					ATLAS_HitPoint hp = new ATLAS_HitPoint();
					hp.NULL_hit = false;
					hp.RaycastHit = hit;
					hp.ATLAS_ObjDataKeeper = keeper;
					hp.AsignadorDeInformacion = hit.transform.GetComponent("AsignadorDeInformacion");
					hp.direccion = de_frente;
					impactos.Add(hp);
				}

				recorrido += Vector3.Distance(origen, hit.point) + AVANCE;
				origen = hit.point + direccion * AVANCE;
			}
			return impactos;
		}

		// Un impacto cuenta si su punto no ha sido quitado por los cortes de su estructura
		static bool Es_Visible(ATLAS_HitPoint hp)
		{
			ObjDat OD = hp.ATLAS_ObjDataKeeper.ObjDat;
			if (OD == null || OD.INACTIVE) return false;
			if (OD.AdP.Get_PlanoActivo() && !validar_altura_de_plano_del_hit_SUBFUNCTION(hp.RaycastHit.point, OD.AdP.FormulaDelPlano)) return false;
			if (OD.AdE.Get_BisturiActivo() && !validar_elipse_del_bisturi_del_hit_SUBFUNCTION(hp.RaycastHit.point, (Vector3)OD.AdE.E_Compuesto, OD.AdE.E_Compuesto.w)) return false;
			return true;
		}

		// true si el punto queda del lado que el corte plano conserva (Ax+By+Cz+D >= 0)
		public static bool validar_altura_de_plano_del_hit_SUBFUNCTION(Vector3 punto, Vector4 FormulaDelPlano)
		{
			return FormulaDelPlano.x * punto.x + FormulaDelPlano.y * punto.y + FormulaDelPlano.z * punto.z + FormulaDelPlano.w >= 0f;
		}

		// true si el punto queda fuera de la esfera que quita el bisturi
		public static bool validar_elipse_del_bisturi_del_hit_SUBFUNCTION(Vector3 punto, Vector3 centro, float radio)
		{
			return Vector3.Distance(punto, centro) >= radio;
		}

		// Punto de la recta P + t*V sobre el plano; Vector3.zero si son paralelos
		public static Vector3 buscar_Interseccion_Recta_Plano(Vector3 P, Vector3 V, Vector4 FormulaDelPlano)
		{
			Vector3 normal = new Vector3(FormulaDelPlano.x, FormulaDelPlano.y, FormulaDelPlano.z);
			float denominador = Vector3.Dot(normal, V);
			if (Mathf.Abs(denominador) < 0.000001f) return Vector3.zero;

			float t = -(Vector3.Dot(normal, P) + FormulaDelPlano.w) / denominador;
			return P + V * t;
		}

		// Primer punto del rayo P + t*V (t >= 0) sobre la esfera; Vector3.zero si no la toca
		public static Vector3 buscar_Interseccion_Rayo_Sfera(Vector3 P, Vector3 V, Vector3 centro, float radio)
		{
			float a = Vector3.Dot(V, V);
			if (a < 0.000001f) return Vector3.zero;

			Vector3 oc = P - centro;
			float b = 2f * Vector3.Dot(oc, V);
			float c = Vector3.Dot(oc, oc) - radio * radio;
			float discriminante = b * b - 4f * a * c;
			if (discriminante < 0f) return Vector3.zero;

			float raiz = Mathf.Sqrt(discriminante);
			float t = (-b - raiz) / (2f * a);
			if (t < 0f) t = (-b + raiz) / (2f * a);
			if (t < 0f) return Vector3.zero;
			return P + V * t;
		}
	}
}
