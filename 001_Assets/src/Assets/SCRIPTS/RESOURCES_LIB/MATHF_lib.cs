/*
 * Offers interpolation that limits how far each step may move from the start value, applied per
 * axis for vectors, plus an angle clamp.
 */
using UnityEngine;

namespace ALL
{
	public static class MATHF_lib
	{
		public static float Interpolar(float valor1, float valor2, float percent,float minima_variacion,float maxima_variacion)
		{
			// E.g. 0 to 10 at 0.5 lerps to 5. With maxima 2 it becomes 2; with minima 6 it becomes
			// 6.
			float returning=Mathf.Lerp(valor1, valor2, percent);
			
			
			if(Mathf.Abs(returning-valor1)>maxima_variacion)
				{	
					if(returning>valor1)
						returning=valor1+maxima_variacion;
					else
						returning=valor1-maxima_variacion;
				}
			else if(Mathf.Abs(returning-valor1)<minima_variacion)
				{	
					// A step of exactly zero is not greater than valor1, so the result moves down
					// by minima_variacion.
					if(returning>valor1)
						returning=valor1+minima_variacion;
					else
						returning=valor1-minima_variacion;
				}
			return returning;
		}
		public static Vector3 InterpolarVector3(Vector3 vector1, Vector3 vector2, float percent,float minima_variacion,float maxima_variacion)
		{
			Vector3 returning = new Vector3();
			returning.x=Interpolar(vector1.x, vector2.x, percent, minima_variacion, maxima_variacion);
			returning.y=Interpolar(vector1.y, vector2.y, percent, minima_variacion, maxima_variacion);
			returning.z=Interpolar(vector1.z, vector2.z, percent, minima_variacion, maxima_variacion);
			return returning;
		}
		public static float ClampAngle(float angle,float min, float max)
		{
			// Brings the angle into -360..360 before clamping, e.g. 370 becomes 10 and -400
			// becomes -40.
			while(angle<-360f)
				angle +=360f;
			while(angle>360f)
				angle-=360f;
			return Mathf.Clamp(angle,min,max);
		}
		
	}
}
