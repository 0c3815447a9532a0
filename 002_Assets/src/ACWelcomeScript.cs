/*
 * Holds the welcome and web-login state for a page-hosted login. The page's option string is split
 * into atlas, attachment and load pages, and the page drives the form by sending button names and
 * filling FEEDS. PlayCHECK builds a HashDate from the latest pressed button, today's date, the
 * version and the hashed password, then clears the button. Orders go back to the page through its
 * "account" function, and a successful reply moves LoginState to PLAY. Awake must run before
 * Setear_WEBOPTIONS, which uses the login controller that Awake finds.
 */
using System.Runtime.CompilerServices;using System.Collections.Generic;using System.Xml;using System;using System.Xml.Serialization;
using static ALL.ENLACER_lib;using ALL;using static ALL.GV;
using UnityEngine;public  partial class WELCOME_Script :MonoBehaviour {public HashDate HD;public string Welcome_TITLE=String.Empty;public string Welcome_MSG=String.Empty;public string Welcome_LINK_text=String.Empty;public string Welcome_LINK_url=String.Empty;public string Welcome_TOU=String.Empty;public Texture2D Welcome_IMG;public string Welcome_IMG_ID =String.Empty;
public string WEBOPTIONS_arg;
public string officialAtlas="https://maps-host.example/servers/";


public string FirstPag_AdjuntosPag;



public string loadpag;

LOADER_Script.PACKITEM PI=new LOADER_Script.PACKITEM();








/// <summary>
/// Looks up the LOGIN and LOADER objects by name; if either is absent, GetComponent is called on
/// null and throws.
/// </summary>
public void Awake(){PI.GUILOGINscript= GameObject.Find ("LOGIN").GetComponent<GUI_CONTROLLER>();PI.LOADERscript =GameObject.Find ("LOADER").GetComponent<LOADER_Script>();}

public void Setear_WEBOPTIONS(){
// Splits on the first character of Tags.dateseparator. At least six fields are needed, or reading
// index 5 throws; fields 0 to 2 are ignored here.
string[]DATETIME=WEBOPTIONS_arg.Split(new char[1]{Tags.dateseparator[0]});
officialAtlas=DATETIME[3]; Debug.Log(officialAtlas);
FirstPag_AdjuntosPag=DATETIME[4].Trim();


loadpag=DATETIME[5].Trim();Debug.Log(loadpag);



// Credentials that print as "|" or as empty switch the login panel to the demo module alone.
if(ALL.GV.USER.CREDS.ToString()=="|"||ALL.GV.USER.CREDS.ToString()==""){
PI.GUILOGINscript.GUI_LOGIN_Script.SHOW_DEMO_Module=true;
PI.GUILOGINscript.GUI_LOGIN_Script.SHOW_LOGIN_Module=false;
PI.GUILOGINscript.GUI_LOGIN_Script.SHOW_REG_Module=false;
}
}
internal static XmlElement Ⴍ(XmlDocument doc, int key1, int key2){
return doc.DocumentElement;
}

// acceso web (LOADER_Script.StartLogin): el formulario lo muestra la página ("account"), que pulsa sus botones
// con SendMessage("4.PANELS","Set_ITEM_Ready",boton) y rellena FEEDS
public string LoginState="START";			// START, LOGIN, CREATE, FORGOT ... PLAY
public bool CCDataSetted;
public bool LoginError;
public string LoginErrorMSG=String.Empty;
public string DebugMSGPull=String.Empty;
public string Welcome_URL=String.Empty;
public string version{get{return ALL.GV.SOFTWARE.CurrentVersion;}}
public LoginFeeds FEEDS=new LoginFeeds();
public MessageBoxPanel BMP;
string PressedButton=String.Empty;

public class TextFeed{public string Text=String.Empty;}
public class LoginFeeds{public TextFeed USER=new TextFeed();public TextFeed PASS=new TextFeed();}

public class MessageBoxPanel{
	public string Caption=String.Empty;
	public string Content=String.Empty;
	public string MessageBox_Return=String.Empty;
	public bool MessageBox_Cancel;
	public bool Cancel{get{return MessageBox_Cancel;}}
	public void MessageBox_Caption(string caption){Caption=caption;}
	public void MessageBox_Content(string content){Content=content;}
}

// datos del formulario que LOADER_Script envía a la cuenta (PageFIELDS: "campo=valor&...")
public class LoginInfo{
	public string url,tam,Wifi,Grupo,Login,Versions,Volume,AppType,AppStore,Plan,Tiempo,product;
	public System.Text.StringBuilder Email=new System.Text.StringBuilder(),Pass=new System.Text.StringBuilder(),Nick=new System.Text.StringBuilder();
	/// <summary>
	/// Each value is URL-escaped and null strings become empty, so an email "a&amp;b" is sent as
	/// "mail=a%26b" without breaking the field list.
	/// </summary>
	public string PageFIELDS{get{
		return "mail="+WWW.EscapeURL(Email.ToString())+"&pass="+WWW.EscapeURL(Pass.ToString())+"&nick="+WWW.EscapeURL(Nick.ToString())+
			"&tam="+WWW.EscapeURL(tam??"")+"&wifi="+WWW.EscapeURL(Wifi??"")+"&group="+WWW.EscapeURL(Grupo??"")+"&login="+WWW.EscapeURL(Login??"")+
			"&versions="+WWW.EscapeURL(Versions??"")+"&volume="+WWW.EscapeURL(Volume??"")+"&app="+WWW.EscapeURL(AppType??"")+
			"&store="+WWW.EscapeURL(AppStore??"")+"&plan="+WWW.EscapeURL(Plan??"")+"&time="+WWW.EscapeURL(Tiempo??"")+"&product="+WWW.EscapeURL(product??"");
	}}
}

// estilos que siguen a la skin actual (GUI_BOOK.Draw_PAGE / Draw_FOLDER)
public static class Camaleon{
	public static GUIStyle LBL_PagTitle{get{return Label(TextAnchor.UpperCenter);}}
	public static GUIStyle BP_TYPE_LABEL{get{return Label(TextAnchor.MiddleCenter);}}
	/// <summary>
	/// A new copy of the current skin's label is made on every get, so later skin changes are
	/// followed and callers can edit the returned style freely.
	/// </summary>
	static GUIStyle Label(TextAnchor alignment){GUIStyle style=new GUIStyle(GUI.skin.label);style.alignment=alignment;style.wordWrap=true;return style;}
}

public void Set_ITEM_Ready(string button){PressedButton=button;}

/// <summary>
/// A plain substring test: with options "LOGIN", asking for "LOG" is also true, and a null option
/// string gives false.
/// </summary>
public bool Get_LoginOption(string option){return WEBOPTIONS_arg!=null&&WEBOPTIONS_arg.Contains(option);}

// el botón pulsado desde la última comprobación, con la fecha de hoy y las llaves del usuario
public HashDate PlayCHECK(){
DateTime today=ALL.GV.SOFTWARE.Time();
HD=new HashDate(today.Day,today.Month,today.Year,version);
// The button is read here and cleared below, so each press is reported by one call only; result is
// false when nothing was pressed.
HD.BUTTON=PressedButton;
HD.result=PressedButton!=String.Empty;
HD.LLAVES=ENC_lib.Md5Sum(FEEDS.PASS.Text);
PressedButton=String.Empty;
if(BMP==null){BMP=new MessageBoxPanel();}
return HD;
}

public void Set_Login_Error(string msg){LoginError=true;LoginErrorMSG=msg;Debug.LogWarning(msg);}

public void SendToAPI(string order){Application.ExternalCall("account",new object[]{order});}

// muestra en la página el formulario del estado actual (show_login, show_create, show_forgot)
public void Focus_In(){SendToAPI("show_"+LoginState.ToLower());}

// true: los campos vuelven a empezar vacíos
public void set_StartTXTFEEDS(bool start){if(start){FEEDS.USER.Text=String.Empty;FEEDS.PASS.Text=String.Empty;}}

// la cuenta respondió sin error: se juega
public void ProcessSelfBook(XmlDocument doc){Debug.Log(doc.OuterXml);LoginError=false;LoginState="PLAY";}
}
