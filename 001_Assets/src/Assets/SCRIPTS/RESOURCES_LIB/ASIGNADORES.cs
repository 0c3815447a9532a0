/*
 * Computes a falloff factor from the distance between the camera and a point.
 */
using UnityEngine;

namespace ALL
{
	public static class AsignadoresFunctions
	{
		public static float CalcularAtenuacion(float MinimaDistancia,Vector3 PointX , Vector3 CameraPosition,float CalibreNiebla,float CalibreNiebla2)
		{
			var MinimaDistanciaMásOtro = MinimaDistancia+CalibreNiebla;
			var distanciaPointX = Vector3.Distance(CameraPosition,PointX);
			// E.g. minimum 10, CalibreNiebla 5, exponent 2, distance 12: (15-12)/5 = 0.6, squared
			// 0.36; from distance 15 on the result is 0.
			var atenuacion = Mathf.Pow(Mathf.Max(MinimaDistanciaMásOtro - distanciaPointX, 0) / CalibreNiebla, CalibreNiebla2);
			var returning = atenuacion;
			return returning;
		}
	}
}
