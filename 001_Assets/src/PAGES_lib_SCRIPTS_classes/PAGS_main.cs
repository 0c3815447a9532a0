using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

namespace ALL {
	public partial class PAGES_lib {
		public static partial class PAGCREATION {
			internal static XmlNode SelectSingleNodeOPT(XmlNode node, string elementName, int xmlVERSION, int ATLAS_XML_VERSION) {
				return node.SelectSingleNode(elementName);
			}
		}

		public enum DataPreparation {
			none,
			preparing_level1,
			preparing_level2,
			prepared_level1,
			prepared_level2
		}

		public enum AfterLoad {
			undefined,
			nothing,
			page,
			timeline,
			puzzle,
			table,
			hotcomp,
			slider
		}

		// Configuración de layout
		public enum ContainerLAYOUT {
			SoloImagen,
			SoloTexto,
			SoloSubtitle,
			Imagen_Texto,
			Imagen_Subtitle,
			Subtitle_Texto,
			Imagen_Subtitle_Texto
		}

		public enum ATLAS_StageTypes {
			undefined,
			Basic3DViewer,
			Basic3DTest,
			Basic2DViewer,
			Basic2DTest,
			Rotational2DViewer,
			Rotational2DTest,
			BasicTABLEViewer
		}
	}
}
