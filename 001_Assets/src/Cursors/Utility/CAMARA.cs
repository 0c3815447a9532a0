using UnityEngine;

public static partial class GV_packs {
	public partial class CAMARA {
		public float CurrentOrthoSize = 5f;
		public Vector3 CameraTargetRealPos = Vector3.zero;
		public Vector3 CameraTargetCurrentPos = Vector3.zero;
		public Vector3 WorldSpaceCameraPos = Vector3.zero;
		public Color backgroundColor = Color.black;
		public Color fogColor = Color.black;
		public float distance = 50f;
		public float Sensibilidad = 1f;
		// Zona de la pantalla que ve la cámara; GUI_CONTROLLER.GenerateScreenFrustrum la calcula en cada OnGUI
		public Rect ScreenFrustrum = new Rect(0f, 0f, 0f, 0f);
		public Vector2 CameraScreenCenter = Vector2.zero;
		public float frustrum_expanderPercent = 0f;
	}
}
