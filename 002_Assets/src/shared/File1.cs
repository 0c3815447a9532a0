/*
 * Measures the frame rate and eases the shared GV.QUALITYs.FPS toward the mean per-frame rate,
 * scaled by Time.timeScale, over one-second windows. It shows that value on a GUIText, coloured by
 * speed band. Awake caches the GUI controller and text component that Update uses every frame. A
 * reading under 20 toggles one performance bar button and arms an inertia counter. When the
 * counter runs out, a second button is toggled.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using ALL;
using static ALL.PAGES_lib;
using static ALL.GUI_lib;


public class FPS_Counter : MonoBehaviour
{
	public GUIText GUI_Text_Script;

	public Material FPS_red_material;

	public Material FPS_orange_material;

	public Material FPS_green_material;

	public float QualitingChangingWaitintg;

	public string TRANS_fps = "";

	public string TRANS_speed1 = "";

	public string TRANS_speed2 = "";

	public string TRANS_speed3 = "";

	GUI_CONTROLLER GUI_CONTROLLER_Script;

	Deserializador_Script Deserializador_Script;

	ViewMODE_Script ViewMODE_Script;

	float deltaTime;

	float timeleft;

	float accum;

	int frames;


	public FPS_Counter()
	{
		float num = 1f;
		// deltaTime is the averaging window in seconds. Because timeleft starts at 0, the first
		// Update already closes a window with one frame.
		this.deltaTime = num;
		this.TRANS_fps = string.Empty;
		this.TRANS_speed1 = string.Empty;
		this.TRANS_speed2 = string.Empty;
		this.TRANS_speed3 = string.Empty;
	}


	public void Awake()
	{
		// If no object has this exact name, the GetComponent call throws and nothing is cached for
		// Update.
		GUI_CONTROLLER gui_CONTROLLER = (GUI_CONTROLLER)GameObject.Find("#GUI#Cursor").GetComponent(typeof(GUI_CONTROLLER));
		this.GUI_CONTROLLER_Script = gui_CONTROLLER;
		Deserializador_Script deserializador_Script = (Deserializador_Script)GameObject.Find("#Deserializadored#1#").GetComponent(typeof(Deserializador_Script));
		this.Deserializador_Script = deserializador_Script;
		this.GUI_Text_Script = (GUIText)base.GetComponent(typeof(GUIText));
		ViewMODE_Script viewMODE_Script = (ViewMODE_Script)Camera.main.GetComponent(typeof(ViewMODE_Script));
		this.ViewMODE_Script = viewMODE_Script;
	}


	public void Update()
	{
		// Capping the frame time at 0.8 s stops one long stall from adding a rate below 1.25 per
		// frame.
		float num = Mathf.Min(0.8f, Time.deltaTime);
		float num5 = timeleft - num;
		timeleft = num5;
		float num6 = accum + Time.timeScale / num;
		accum = num6;
		int num7 = frames + 1;
		frames = num7;
		if (timeleft <= 0f)
		{
			// Moves a tenth of the way toward the window mean. For example, FPS 30 and mean 40
			// give 30 - (30 - 40) / 10 = 31.
			GV.QUALITYs.FPS = GV.QUALITYs.FPS - (GV.QUALITYs.FPS - accum / (float)frames) / 10f;
			GV.QUALITYs.FPS = Mathf.Round(GV.QUALITYs.FPS);
			timeleft = deltaTime;
			accum = 0f;
			frames = 0;
		}
		if (GUI_CONTROLLER_Script.GetCurrentStep() == GUIStep.LOADING)
		{
			// Pinned at 25 while loading, so the text is orange and the under-20 check cannot
			// fire.
			GV.QUALITYs.FPS = 25f;
		}
		if (GV.QUALITYs.FPS > 25f)
		{
			GUI_Text_Script.material.color = Color.cyan;
		}
		else if (GV.QUALITYs.FPS > 18f)
		{
			GUI_Text_Script.material.color = new Color(1f, 0.5f, 0f);
		}
		else
		{
			GUI_Text_Script.material.color = Color.red;
		}
		GUIText gUIText = GUI_Text_Script;
		float num9 = Mathf.Min(99f, GV.QUALITYs.FPS);
		gUIText.text = num9.ToString();
		if (GV.QUALITYs.FPS < 20f)
		{
			// The decrement below turns this 50 into 49 in the same frame, so the second toggle
			// waits 49 more frames with FPS at or above 20.
			GV.QUALITYs.FPS_Alert_Inertia = 50f;
			UIBFx uIBFx = new UIBFx(GUI_CONTROLLER_Script.GUI_BAR_Script.UIBar.Find_UIBUtt_byID(CameraProjecter_Script.Ⴅ(875872996, 8)));
			GUI_CONTROLLER_Script.GUI_BAR_Script.TOOGLE_PERFORMANCE_conditions(uIBFx);
		}
		GV.QUALITYs.FPS_Alert_Inertia = GV.QUALITYs.FPS_Alert_Inertia - 1f;
		if (GV.QUALITYs.FPS_Alert_Inertia <= 0f)
		{
			// The clamp holds the counter at zero, so this toggle repeats every frame until FPS
			// drops below 20 again.
			GV.QUALITYs.FPS_Alert_Inertia = 0f;
			UIBFx uIBFx2 = new UIBFx(GUI_CONTROLLER_Script.GUI_BAR_Script.UIBar.Find_UIBUtt_byID(CameraProjecter_Script.Ⴅ(875873006, 2)));
			GUI_CONTROLLER_Script.GUI_BAR_Script.TOOGLE_PERFORMANCE_conditions(uIBFx2);
		}
	}



	internal static string TrimChecked(string input, int key, int check)
	{
		// Leaves the loop only when check XOR key equals 52. The other two helpers use 79 and 127.
		while ((check ^ key) != 52)
		{
		}
		return input.Trim();
	}


	internal static void WriteChecked(FileStream stream, byte[] buffer, int offset, int count, int key, int check)
	{
		while ((check ^ key) != 79)
		{
		}
		stream.Write(buffer, offset, count);
	}


	internal static ATLAS_CompositionXML DeserializeChecked(XmlDocument document, int key, int check)
	{
		while ((check ^ key) != 127)
		{
		}
		return DESERIALIZER_lib.Deserializar_COMP(document);
	}
}
