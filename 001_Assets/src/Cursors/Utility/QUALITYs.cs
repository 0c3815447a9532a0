using UnityEngine;
using ALL;

public static partial class GV_packs {
	public partial class QUALITYs {
		public VIEWMODE.ATLAS_Quality[] ATLAS_Qualities = new VIEWMODE.ATLAS_Quality[0];
		public VIEWMODE.ATLAS_Quality Current_AQ = null;
		public int Current_AQ_int = 2;
		public float FPS = 25f;
		public float FPS_Alert_Inertia = 0f;

		// Los 4 niveles de calidad (0 bajo ... 3 máximo) que elige ViewMODE_Script.Load_Quality
		public void Create_Qualitys() {
			ATLAS_Qualities = new VIEWMODE.ATLAS_Quality[4];

			ATLAS_Qualities[0] = new VIEWMODE.ATLAS_Quality();
			ATLAS_Qualities[0].name = "Low";
			ATLAS_Qualities[0].maximumLOD = 200;
			ATLAS_Qualities[0].IsHiddenTries = 3;

			ATLAS_Qualities[1] = new VIEWMODE.ATLAS_Quality();
			ATLAS_Qualities[1].name = "Medium";
			ATLAS_Qualities[1].shadows_type = LightShadows.Hard;
			ATLAS_Qualities[1].maximumLOD = 300;
			ATLAS_Qualities[1].shadows_objectMAX = 20;
			ATLAS_Qualities[1].shadows_vertexMAX = 50000;
			ATLAS_Qualities[1].shadows_orthoMAX = 2;
			ATLAS_Qualities[1].lights = true;
			ATLAS_Qualities[1].IsHiddenTries = 5;

			ATLAS_Qualities[2] = new VIEWMODE.ATLAS_Quality();
			ATLAS_Qualities[2].name = "High";
			ATLAS_Qualities[2].shadows_type = LightShadows.Soft;
			ATLAS_Qualities[2].maximumLOD = 400;
			ATLAS_Qualities[2].shadows_objectMAX = 50;
			ATLAS_Qualities[2].shadows_vertexMAX = 200000;
			ATLAS_Qualities[2].shadows_orthoMAX = 5;
			ATLAS_Qualities[2].lights = true;
			ATLAS_Qualities[2].IsHiddenTries = 10;

			ATLAS_Qualities[3] = new VIEWMODE.ATLAS_Quality();
			ATLAS_Qualities[3].name = "Maximum";
			ATLAS_Qualities[3].shadows_type = LightShadows.Soft;
			ATLAS_Qualities[3].maximumLOD = 600;
			ATLAS_Qualities[3].shadows_objectMAX = 200;
			ATLAS_Qualities[3].shadows_vertexMAX = 1000000;
			ATLAS_Qualities[3].shadows_orthoMAX = 10;
			ATLAS_Qualities[3].lights = true;
			ATLAS_Qualities[3].IsHiddenTries = 20;
		}
	}
}
