using System;
using System.Xml;
using ALL;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ATLAS.Tests
{
	// The program keeps its state in static GV packs and one engine loop: tests run one at a time.
	static class Processing
	{
		// What the Deserializador hands a *_SUBFUNCTION reader: the downloaded item with its task.
		public static ENLACER_lib.ATLAS_PendienteDeProcesamiento Of(string itemId)
		{
			var task = new TASK_lib.MultiTASK("T_" + itemId, 1);
			var item = task.Add_ITEM(new TASK_lib.TASK_ITEM(itemId));
			var dp = new ENLACER_lib.DESCARGA_PENDIENTE { TI = item, RI = new ENLACER_lib.ResourceInf(itemId, "", false, ENLACER_lib.SourceServer.undefiend) };
			return new ENLACER_lib.ATLAS_PendienteDeProcesamiento { Data = new ENLACER_lib.ARCHIVO_DESCARGANDOSE { DP = dp } };
		}
	}

	// Step 4: a server document read through DESERIALIZER_lib and the call proxies it is written with.
	public class HashDateReaderTests
	{
		[Fact]
		public void HashDateDocumentIsReadIntoItsFieldsAndTheTaskIsReady()
		{
			var doc = new XmlDocument();
			doc.LoadXml("<ATLAS><DATA><dia>10</dia><mes>12</mes><ano>2026</ano><version>3.1</version></DATA></ATLAS>");
			var pp = Processing.Of("HASHDATE");
			TASK_lib.TASK_ITEM task = pp.Data.DP.TI;

			ENLACER_lib.HashDate hash = DESERIALIZER_lib.Deserializar_HASHDATE_SUBFUNCTION(doc, pp);

			Assert.Equal(10, hash.dia);
			Assert.Equal(12, hash.mes);
			Assert.Equal(2026, hash.ano);
			Assert.Equal("3.1", hash.version);
			Assert.Equal("HASHDATE", hash.ID());
			Assert.True(task.ready);
		}
	}

	// Step 5: what PAGCREATION writes, DESERIALIZER_lib reads back.
	public class PageRoundTripTests
	{
		static XmlDocument Composition(string id, bool timelined)
		{
			var doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
			doc.AppendChild(doc.CreateElement("COMPOSICION"));
			XmlNode info = doc.DocumentElement.AppendChild(PAGES_lib.PAGCREATION.Add_EncabezadoDeComposicion(doc, false, id, "", PAGES_lib.ATLAS_StageTypes.Basic3DViewer, "", 0f));
			doc.DocumentElement.AppendChild(PAGES_lib.PAGCREATION.Add_ViewMODEDeComposicion(doc, ViewMODE.NORMAL, Color.black));
			if (timelined) info.AppendChild(doc.CreateElement(OPC_OBJECT.CONTAINER_ELEMENT_TimeLined)); // as COMPS_Script marks it
			return doc;
		}

		[Fact]
		public void CompositionHeaderReadsBackToTheSameValues()
		{
			PAGES_lib.ATLAS_CompositionXML comp = DESERIALIZER_lib.Deserializar_COMP(Composition("COMP_heart", true));

			Assert.Equal("COMP_heart", comp.ID());
			Assert.Equal(PAGES_lib.ATLAS_StageTypes.Basic3DViewer, comp.StageType);
			Assert.True(comp.TimeLined);
			Assert.False(comp.IsMultilabel);
		}

		[Fact]
		public void PageWithAContainerReadsBackToTheSameValues()
		{
			var pag = new PAGES_lib.ATLAS_Pag();
			pag.NULL = false;
			pag.autor.FullMsg = "Dr. Vesalius";
			pag.titulo.FullMsg = "El corazón";
			pag.tags = "corazon cardio";
			pag.descripcion = "Cavidades y válvulas";
			pag.anticopy = true;
			MEM_lib.Grow_Builtin(ref pag.contenedores);
			var container = pag.contenedores[0] = new PAGES_lib.ATLAS_CompContainer();
			container.NULL = false;
			container.SetID("C1");
			container.comp = DESERIALIZER_lib.Deserializar_COMP(Composition("COMP_heart", false));
			container.subtitle.FullMsg = "Vista anterior";
			container.descripcion.FullMsg = "Aurículas";
			container.ContainerLAYOUT = PAGES_lib.ContainerLAYOUT.SCHEME_TEXT_PARAL;
			container.afterLoad = PAGES_lib.AfterLoad.timeline;
			pag.Refresh_contenedores_COUNT();

			XmlDocument doc = PAGES_lib.PAGCREATION.CreatePagDoc(pag, "PAG_1");
			PAGES_lib.ATLAS_Pag back = DESERIALIZER_lib.Deserializar_PAG_SUBFUNCTION(doc, Processing.Of("PAG_1"));

			Assert.Equal("PAG_1", back.ID());
			Assert.Equal("Dr. Vesalius", back.autor.FullMsg);
			Assert.Equal("El corazón", back.titulo.FullMsg);
			Assert.Equal("corazon cardio", back.tags);
			Assert.True(back.anticopy);
			PAGES_lib.ATLAS_CompContainer c = back.contenedores[0];
			Assert.Equal("Vista anterior", c.subtitle.FullMsg);
			Assert.Equal("Aurículas", c.descripcion.FullMsg);
			Assert.Equal(PAGES_lib.ContainerLAYOUT.SCHEME_TEXT_PARAL, c.ContainerLAYOUT);
			Assert.Equal(PAGES_lib.AfterLoad.timeline, c.afterLoad);
			Assert.Equal("COMP_heart", c.comp.ID());
		}
	}

	// Step 3: the global state packs as GV's per-frame functions use them.
	public class GlobalStateTests
	{
		[Fact]
		public void LateUpdateTurnsMouseMovementIntoInertiaAndPumpsTheDownloadQueue()
		{
			GV.MOUSE.Innertia = Vector2.zero;
			GV.MOUSE.last_ScreenX = 110f;
			GV.MOUSE.current_ScreenX = 100f;
			GV.MOUSE.last_ScreenY = 50f;
			GV.MOUSE.current_ScreenY = 50f;
			GV.ENLACER.DownloaderMH = new GameObject("DOWNLOADER").AddComponent<MonoBehaviour>();
			GV.ENLACER.Connection = GV_packs.ConnectioState.Ready;
			var waiting = new ENLACER_lib.DESCARGA_PENDIENTE { esperando = true, TI = new TASK_lib.TASK_ITEM("dl") };
			GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[0] = waiting;
			GV.ENLACER.descargas_pendientes = 1;
			for (int i = 0; i < 7; i++) Engine.Frame(); // the pump starts one download per 5 frames

			GV.LateUpdateFX(EventArgs.Empty);

			Assert.Equal(9f, GV.MOUSE.Innertia.x, 3); // Lerp(10, 0, 0.1)
			Assert.Equal(0f, GV.MOUSE.Innertia.y);
			Assert.Equal(100f, GV.MOUSE.last_ScreenX);
			Assert.Equal(0, GV.ENLACER.descargas_pendientes);
			Assert.Null(GV.ENLACER.DESCARGAS_PENDIENTES_ARRAY[0]);
		}
	}
}
