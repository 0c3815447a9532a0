using UnityEngine;

public static partial class GV_packs {
	public partial class SHADERs {
		public bool ShaderNotSupported = false;
		public bool CuttingNotSupported = false;

		public Shader shader_SUPERSHADER = Shader.Find("SUPERSHADER");
		public Shader shader_SUPERSHADER_CullBack = Shader.Find("SUPERSHADER_CullBack");
		public Shader shader_Custom_FlatTXT = Shader.Find("Custom/FlatTXT");
		public Shader shader_MS_Surf_CullBack = Shader.Find("MS/Surf_CullBack");
		public Shader shader_MS_Surf_CortePlano = Shader.Find("MS/Surf_CortePlano");
		public Shader shader_MS_Surf_CorteEsferico = Shader.Find("MS/Surf_CorteEsferico");
		public Shader shader_MS_Surf_Trans_CullBack = Shader.Find("MS/Surf_Trans_CullBack");
		public Shader shader_MS_Surf_Trans_CortePlano = Shader.Find("MS/Surf_Trans_CortePlano");
		public Shader shader_MS_Surf_Trans_CorteEsferico = Shader.Find("MS/Surf_Trans_CorteEsferico");
	}
}
