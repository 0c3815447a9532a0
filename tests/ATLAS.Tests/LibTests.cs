using ALL;
using UnityEngine;
using Xunit;

namespace ATLAS.Tests
{
	// The colour rules that tint and flash structures (ASIGNADORES_lib, IMGStarter, TRANSLATIONS_Script).
	public class ColorLibTests
	{
		[Fact]
		public void RgbToHslAndBackKeepsTheColour()
		{
			var orange = new Color(1f, 0.5f, 0f);
			COLOR_lib.HSLColor hsl = COLOR_lib.RGB2HSL(orange);
			Assert.Equal(30f / 360f, hsl.H, 4);
			Assert.Equal(1f, hsl.S, 4);
			Assert.Equal(0.5f, hsl.L, 4);
			Color back = COLOR_lib.HSL2RGB(hsl);
			Assert.Equal(1f, back.r, 4);
			Assert.Equal(0.5f, back.g, 4);
			Assert.Equal(0f, back.b, 4);
		}

		[Fact]
		public void GreyHasNoHueNorSaturation()
		{
			COLOR_lib.HSLColor hsl = COLOR_lib.RGB2HSL(new Color(0.25f, 0.25f, 0.25f));
			Assert.Equal(0f, hsl.H);
			Assert.Equal(0f, hsl.S);
			Assert.Equal(0.25f, hsl.L, 4);
		}

		[Fact]
		public void HueShiftTurnsRedIntoGreenAndClampsPastTheEnd()
		{
			Color green = COLOR_lib.variar_Hue(new Color(1f, 0f, 0f), 1f / 3f);
			Assert.Equal(0f, green.r, 4);
			Assert.Equal(1f, green.g, 4);
			Assert.Equal(0f, green.b, 4);
			// HSL2RGB clamps H to [0,1]: a shift past the end lands on H = 1, which is red again.
			Color red = COLOR_lib.variar_Hue(new Color(0f, 0f, 1f), 0.9f);
			Assert.Equal(1f, red.r, 4);
			Assert.Equal(0f, red.b, 4);
		}
	}

	// The easing that camera and slider code steps with.
	public class MathfLibTests
	{
		[Fact]
		public void InterpolarLimitsEachStepBetweenMinAndMax()
		{
			Assert.Equal(2f, MATHF_lib.Interpolar(0f, 10f, 0.5f, 0.1f, 2f));
			Assert.Equal(-0.1f, MATHF_lib.Interpolar(0f, -10f, 0.001f, 0.1f, 2f), 5);
			Assert.Equal(0.5f, MATHF_lib.Interpolar(0f, 1f, 0.5f, 0.1f, 2f));
		}

		[Fact]
		public void ClampAngleWrapsBeforeClamping()
		{
			Assert.Equal(10f, MATHF_lib.ClampAngle(370f, -80f, 80f));
			Assert.Equal(-80f, MATHF_lib.ClampAngle(-450f, -80f, 80f));
		}
	}
}

namespace ATLAS.Tests
{
	// The request and cache encodings ENLACER_lib and PAGCREATION rest on.
	public class EncodingTests
	{
		[Fact]
		public void EncryptedBase64DecryptsBackToTheText()
		{
			string b64 = ENC_lib.EncryptAndConverToBase64("usuario|clave ñ");
			Assert.NotEqual("usuario|clave ñ", b64);
			Assert.Equal("usuario|clave ñ", ENC_lib.FromToBase64AndDecrypt(b64));
		}

		[Fact]
		public void ClzfCompressesRepeatedXmlAndRestoresItExactly()
		{
			byte[] xml = System.Text.Encoding.UTF8.GetBytes(string.Concat(System.Linq.Enumerable.Repeat("<ESTRUCTURA><ID>corazon</ID></ESTRUCTURA>", 40)));
			byte[] packed = ENC_lib.CLZF2.Compress(xml);
			Assert.True(packed.Length < xml.Length / 4);
			Assert.Equal(xml, ENC_lib.CLZF2.Decompress(packed));
		}
	}

	// The progress every loading bar and wait loop reads.
	public class TaskProgressTests
	{
		[Fact]
		public void MultiTaskPercentCountsReadyItemsOnce()
		{
			var task = new TASK_lib.MultiTASK("LOAD_TEST", 1);
			task.Add_ITEM(new TASK_lib.TASK_ITEM("a"));
			task.Add_ITEM(new TASK_lib.TASK_ITEM("b"));
			task.Set_ITEM_Ready("a");
			task.Set_ITEM_Ready("a");
			Assert.Equal(0.5f, task.percent);
			task.Set_ITEM_Ready("b");
			Assert.Equal(1f, task.percent);
		}
	}
}
