/*
 * Provides an IMGUI editor for translation entries held in TransHelper objects. LoadTransEditor
 * has to run first: it switches the controller to the JSONdata step, saves the bar's current
 * extension interface, and stores the entry and style that MakeCONTENTS then draws. The back
 * button in MakeCONTENTS restores the MenuEditor step and the saved interface. TextArea and
 * TextArea_CalcHeight draw and measure one entry according to CurrentLang, which ShowLangSwitcher
 * cycles through NextLang.
 */
using UnityEngine;
using static ALL.GUI_lib;
using static ALL.TRANS_lib;

public class GUI_TRANSEDITOR : MonoBehaviour 
{
		GUI_CONTROLLER GUIC;
		/// <summary>
		/// Set by LoadTransEditor only when the message holds all four markers; MakeCONTENTS then
		/// skips its text area.
		/// </summary>
		bool IsConvMsg;
		GUIStyle EditorStyle;
		/// <summary>
		/// Unknown is the combined view of both translations, while Spanish and English each edit a
		/// single translation.
		/// </summary>
		SystemLanguage CurrentLang = SystemLanguage.Unknown;

		public void Awake()
		{
				GUIC = GetComponent<GUI_CONTROLLER>();
		}
		
		public void MakeCONTENTS(Rect WindowRect)
		{
				float FHH=0f;
	
				bool Back = GUI.Button(new Rect(5,5,32,32),GUIC.GG.gui_prev);
				if(Back)
				{
					GUIC.SetCurrentStep(GUIStep.MenuEditor);
					GUIC.GUI_BAR_Script.Set_ExtensionInterface(BackIFW);
					GUIC.GUI_BAR_Script.CheckVisibilities();
				}
		
				if(!IsConvMsg)
				{
					// The height is measured at the same inner width as the area, so the area is
					// tall enough for the whole message.
					FHH=EditorStyle.CalcHeight(new GUIContent(CurrentTH.FullMsg),WindowRect.width-20f);
		
					CurrentTH.FullMsg=GUI.TextArea(new Rect(10,50,WindowRect.width-20,FHH),CurrentTH.FullMsg,EditorStyle);
				}
		}
		
		TransHelper CurrentTH;
		InterfaceWindow BackIFW;
		
		public void LoadTransEditor(TransHelper TH,GUIStyle GS)
		{
				GUIC.SetCurrentStep(GUIStep.JSONdata);
				// Captured before the interface is replaced, so that the back button can put it
				// back.
				BackIFW = GUIC.GUI_BAR_Script.Get_ExtensionIF();
		
				GUIC.GUI_BAR_Script.Set_ExtensionInterface(GUIC.GUI_EXTENSION_Script.IF_EXT_TRANSEDITOR);
				GUIC.GUI_BAR_Script.CheckVisibilities();
		
				CurrentTH=TH;
				EditorStyle = GS;
					IsConvMsg=TH.FullMsg.Contains("CONV_PARAM") && TH.FullMsg.Contains("CHAR_PARAM") && TH.FullMsg.Contains("ANIM_PARAM") && TH.FullMsg.Contains("Link_ID");
					if(IsConvMsg)
					TH.Unpack(TH.FullMsg);
		}
		
		public void TextArea(Rect R,TransHelper TH,GUIStyle GS)
		{
				// Unpacks on every call, so Trans_ES and Trans_EN reflect FullMsg before they are
				// checked or drawn.
				TH.Unpack(TH.FullMsg);
				
				if(CurrentLang == SystemLanguage.Unknown)
				{
					if(TH.FullMsg.Contains("#/FULL"))
					{
						// GS belongs to the caller, so its colour is saved here and restored after
						// drawing.
						Color tmp = GS.normal.textColor;
				
						// The entry shows red if either translation carries the marker or is
						// blank, and green only when both are filled.
						if(TH.Trans_ES.Contains("!#NoEN##"))
						GS.normal.textColor=Color.red;
						else if(TH.Trans_EN.Contains("!#NoEN##"))
						GS.normal.textColor=Color.red;
						else if(TH.Trans_ES.Trim()==string.Empty)
						GS.normal.textColor=Color.red;
						else if(TH.Trans_EN.Trim()==string.Empty)
						GS.normal.textColor=Color.red;
						else
						GS.normal.textColor=Color.green;
						
						GUI.Box(R,string.Empty,GS);
				
						// Starts 20 px in, so the 16 px trash button at the left corner receives
						// its own clicks.
						if(GUI.Button(new Rect(R.x+20,R.y,R.width-20,R.height),string.Empty,GUIC.TransparentBut))
						{
							GUIC.GUI_FLASH_Script.FH.Clear();
							GUIC.GUI_FLASH_Script.SpaceTime_Counter = 0;
						
							GUIC.GUI_FLASH_Script.FH.AddMsg(new FlashMsg("#FTMSG[LANG_ES][SPACE][MSG:]"+ TH.Trans_ES+"#TRANS#"+"[LAND][SPACE] [MSG:] "+TH.Trans_EN+"#TRANS#",10.0f,flashtype.inf,0,0.5f));
						}
						
						if(GUI.Button(new Rect(R.x+2,R.y+2,16,16),GUIC.GG.gui_trash,GUIC.TransparentBut))
						{
							TH.FullMsg=string.Empty;
						}
						GS.normal.textColor = tmp;
					}
					else
					{
						TH.FullMsg = GUI.TextArea(R,TH.FullMsg,GS);
					}
				}
				else
				{
					if(CurrentLang == SystemLanguage.Spanish)
					{
						TH.Trans_ES = GUI.TextArea(R,TH.Trans_ES,GS);
					}
					else
					{
						// A blank English text is seeded from the Spanish text wrapped in the
						// markers.
						if(TH.Trans_EN==string.Empty && TH.Trans_ES.Trim()!=string.Empty)
						{
							TH.Trans_EN="#"+TH.Trans_ES+"#/TRANS#";
						}
		
						TH.Trans_EN = GUI.TextArea(R,TH.Trans_EN,GS);
					}
				}
		}
		
		public float TextArea_CalcHeight(TransHelper TH,GUIStyle GS,float width)
		{
				TH.Unpack(TH.FullMsg);
				
				float r1=0;
				float r2=0;
				
				if(CurrentLang == SystemLanguage.Unknown)
				{
					// Uses the taller of the two translations, so the row fits whichever one is
					// drawn.
					TmpContent.text = TH.Trans_ES; r1 = GS.CalcHeight(TmpContent ,width);
					TmpContent.text = TH.Trans_EN; r2 = GS.CalcHeight(TmpContent ,width);
					
					return Mathf.Max(r1,r2);
				}
				
				if(CurrentLang == SystemLanguage.Spanish)	{TmpContent.text = TH.Trans_ES;}
				else										{TmpContent.text = TH.Trans_EN;}
				
				return GS.CalcHeight(TmpContent ,width);
		}
	
		GUIContent TmpContent = new GUIContent();
	
	public void ShowLangSwitcher(Rect R)
	{
			if(CurrentLang==SystemLanguage.Unknown){if(GUI.Button(R,GUIC.GUI_LOGIN_Script.flag_ML,GUIC.TransparentBut)){NextLang();}}
			else
			{
					if(CurrentLang==SystemLanguage.Spanish){if(GUI.Button(R,GUIC.GUI_LOGIN_Script.flag_ES,GUIC.TransparentBut)){ NextLang();}}
					else                                   {if(GUI.Button(R,GUIC.GUI_LOGIN_Script.flag_EN,GUIC.TransparentBut)){ NextLang();}}
			}
	}
	
	public void NextLang()
	{
			// Cycles Unknown, then Spanish, then English, then back to Unknown.
			if(CurrentLang==SystemLanguage.Unknown)	CurrentLang = SystemLanguage.Spanish;
			else									if(CurrentLang==SystemLanguage.Spanish) { CurrentLang = SystemLanguage.English;}
													else									{ CurrentLang = SystemLanguage.Unknown;}
	}
}
