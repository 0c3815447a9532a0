using UnityEngine;

namespace ALL
{
	public static class MOVIES_lib
	{
		public class ATLAS_Movie:ATLAS_OBJECT
		{
			public Texture movietexture;
			
			public AssetBundle assetbundle;
		}
	}
}
