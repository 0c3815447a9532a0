using UnityEngine;

public static partial class GV_packs {
	public partial class STYLE {
		// Estilos comunes de las ventanas del GUI, tomados del skin del GUI_CONTROLLER (Load)
		public GUIStyle MAIN_CANVAS = new GUIStyle();
		public GUIStyle EXT_BAR = new GUIStyle();
		public GUIStyle EXT_MASK = new GUIStyle();
		public GUIStyle GL_SilverBK = new GUIStyle();
		public GUIStyle TRANSPARENT_BUTTON = new GUIStyle();
		public GUIStyle AREA_REF_STYLE = new GUIStyle();
		public GUIStyle FLASH_STYLE = new GUIStyle();

		private GUISkin loaded;

		// Cada estilo es el del skin con su nombre; si el skin no lo tiene, uno de los básicos del skin
		public void Load(GUISkin skin) {
			if (skin == null || skin == loaded) {
				return;
			}
			loaded = skin;
			MAIN_CANVAS = Find(skin, "MAIN_CANVAS", skin.window);
			EXT_BAR = Find(skin, "EXT_BAR", skin.box);
			EXT_MASK = Find(skin, "EXT_MASK", skin.box);
			GL_SilverBK = Find(skin, "GL_SilverBK", skin.box);
			TRANSPARENT_BUTTON = Find(skin, "TRANSPARENT_BUTTON", new GUIStyle());
			AREA_REF_STYLE = Find(skin, "AREA_REF_STYLE", skin.label);
			FLASH_STYLE = Find(skin, "FLASH_STYLE", skin.box);
		}

		private static GUIStyle Find(GUISkin skin, string name, GUIStyle basic) {
			GUIStyle found = skin.FindStyle(name);
			return found != null ? found : basic;
		}
	}
}
