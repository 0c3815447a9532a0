/*
 * Declares shared enums for page preparation state, post-load actions, container layouts and stage
 * types, plus two stateless XML lookup helpers.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

namespace ALL {
	public partial class PAGES_lib {
		public static partial class PAGCREATION {
			/// <summary>
			/// Evaluates elementName as an XPath expression relative to node and returns the first
			/// match in document order, or null if none matches; malformed XPath throws.
			/// </summary>
			internal static XmlNode Ⴈ(XmlNode node, string elementName, int xmlVERSION, int ATLAS_XML_VERSION) {
				return node.SelectSingleNode(elementName);
			}
		}

		public enum DataPreparation {
			none,
			preparing_level1,
			preparing_level2,
			prepared_level1,
			prepared_level2,
			All,
			PagPrepared,
			Photo,
			PreparingStructures,
			FORCE_PRELOADABLE,
			PreparingPag,
			PRELOADABLE,
			Preload,
			Prepared,
			/// <summary>
			/// None shares the value 0 with none, so both compare equal.
			/// </summary>
			None = none,
		}

		public enum AfterLoad {
			undefined,
			nothing,
			page,
			timeline,
			puzzle,
			table,
			hotcomp,
			slider,
			ShortCut,
			None,
			ROTATE,
			TEST,
			ZOOM,
			doc_load,
			/// <summary>
			/// NOTHING aliases nothing, but None above is a separate member, so a check for nothing
			/// does not match None.
			/// </summary>
			NOTHING = nothing,
			TIMELINE = timeline,
		}

		// Configuración de layout
		public enum ContainerLAYOUT {
			SoloImagen,
			SoloTexto,
			SoloSubtitle,
			Imagen_Texto,
			Imagen_Subtitle,
			Subtitle_Texto,
			Imagen_Subtitle_Texto,
			SCHEME_TEXT_PARAL,
			SCHEME_EMPTY,
			TEXT,
			LABEL_SCHEME_MAJOR,
			DARK,
			LABEL_SCHEME_SMALL,
			LIGHT,
		}

		public enum ATLAS_StageTypes {
			undefined,
			Basic3DViewer,
			Basic3DTest,
			Basic2DViewer,
			Basic2DTest,
			Rotational2DViewer,
			Rotational2DTest,
			BasicTABLEViewer,
			free,
			DownloadedStages,
			RotationStage,
			test,
			INFORMATION,
			MODEL,
			Map,
			Picture,
			PictureTest,
			SCHEME,
			SchemeTest,
			TABLE,
			TimelineStage,
			place,
			testcreator,
			ANIMATION,
			AnimationStage,
			Battle,
			COMPOSITION,
			Composicion,
			GIF,
			GRAPHITE_image,
			Game,
			Guardar_Composición_abierta_y_añadirla_como_documento,
			Guardar_Imagen_abierta_y_añadirla_como_documento,
			HOTSPOT,
			Imagen,
			ImgEditor,
			ImgEditorTest,
			Model,
			Scene,
			SectionStage,
			Story,
			Structure,
			Viewer2D,
			histo,
			page,
			scene,
			slide,
			testCustom,
			tutorial,
		}

		/// <summary>
		/// The XmlNodeList indexer returns null, not an exception, when index is at or past Count.
		/// </summary>
		internal static XmlNode Ⴓ(XmlNodeList list, int index, int key1, int key2) {
			return list[index];
		}
	}
}
