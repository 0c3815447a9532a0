/*
 * Copies the main stage's attenuation and camera settings into Unity global shader properties
 * named by DecryptString results.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

namespace ALL {
	public static class SHADER_lib {
		public static void SetShaderGlobalProperties() {
			// Global values persist until set again, so rerun this after those stage values
			// change.
			Shader.SetGlobalFloat(ATLAS_XmlDocument.DecryptString(403474700, 8), GV.STAGEs.main.ATENUACION.Calibre);
			Shader.SetGlobalFloat(TIMELINE_lib.ModInf_hide.DecryptString(1109587485, 4), GV.STAGEs.main.ATENUACION.Calibre2);
			Shader.SetGlobalFloat(COLOR_lib.RGB_HSL_parser.DecryptString(1429669470, 2), GV.STAGEs.main.CAMARA.distance);
			Shader.SetGlobalColor(PAGES_lib.ATLAS_CompContainer.DecryptString(1775347215, 3), GV.STAGEs.main.CAMARA.fogColor);
		}

		internal static char Ⴈ(string text, int index, int key1, int key2) {
			return text[index];
		}
	}
}
