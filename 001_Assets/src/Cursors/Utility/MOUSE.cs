using UnityEngine;

public static partial class GV_packs {
	public partial class MOUSE {
		// Posición del ratón en pantalla (origen abajo a la izquierda, como Input.mousePosition)
		public float current_ScreenX = 0f;
		public float current_ScreenY = 0f;
		public Vector2 current_Screen = Vector2.zero;
		public Vector2 current_Screen_InvY = Vector2.zero;
		public float X = 0f;
		public float Y = 0f;

		// La del frame anterior y el desplazamiento (GV.LateUpdateFX)
		public float last_ScreenX = 0f;
		public float last_ScreenY = 0f;
		public Vector2 last_Screen = Vector2.zero;
		public Vector2 last_Screen_InvY = Vector2.zero;
		public float differenceX = 0f;
		public float differenceY = 0f;
		public Vector2 Innertia = Vector2.zero;
		public float TimeWithoutMove = 0f;

		// Pulsación
		public bool Pressed = false;
		public bool LAST_Pressed = false;
		public float TimePressed = 0f;
		public Vector2 Pressed_StartPoint = Vector2.zero;
		public float TimeStart = 0f;
		public float TimeFinal = 0f;

		// Dos dedos (pantallas táctiles)
		public bool TwoFingers = false;
		public float difference_TwoFingersDistance = 0f;

		public void RefreshMousePosition() {
			current_ScreenX = Input.mousePosition.x;
			current_ScreenY = Input.mousePosition.y;
			current_Screen.x = current_ScreenX;
			current_Screen.y = current_ScreenY;
			current_Screen_InvY.x = current_ScreenX;
			current_Screen_InvY.y = Screen.height - current_ScreenY;
			X = current_ScreenX;
			Y = current_ScreenY;
		}

		public void CheckPressed() {
			LAST_Pressed = Pressed;
			Pressed = Input.GetMouseButton(0);
			if(Pressed && !LAST_Pressed){
				Pressed_StartPoint = current_Screen;
				TimePressed = 0f;
			}
			if(Pressed){
				TimePressed = TimePressed + Time.deltaTime;
			}
		}
	}
}
