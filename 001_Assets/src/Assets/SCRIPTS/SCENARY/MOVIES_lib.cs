using UnityEngine;

namespace ALL
{
	public static class MOVIES_lib
	{
		public class ATLAS_Movie:ATLAS_OBJECT
		{
			public Texture movietexture;
			
			public AssetBundle assetbundle;
			public string TextureKEY;	// nombre de la textura dentro del bundle
			public bool needs_Render_to_texture;
		}

		// los bytes del identificador de un ATLAS_OBJECT
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
		internal struct Ⴃ
		{
			internal byte[] Ⴈ;
		}
	}
}
