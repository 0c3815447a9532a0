using System.Runtime.CompilerServices;using System.Collections.Generic;using System.Xml;using System;using System.Xml.Serialization;
using static ALL.ENLACER_lib;using ALL;using static ALL.GV;
using UnityEngine;public  partial class WELCOME_Script :MonoBehaviour {public HashDate HD;public string Welcome_TITLE=String.Empty;public string Welcome_MSG=String.Empty;public string Welcome_LINK_text=String.Empty;public string Welcome_LINK_url=String.Empty;public string Welcome_TOU=String.Empty;public Texture2D Welcome_IMG;public string Welcome_IMG_ID =String.Empty;
public string WEBOPTIONS_arg;
public string officialAtlas="https://maps-host.example/servers/";


public string FirstPag_AdjuntosPag;



public string loadpag;

LOADER_Script.PACKITEM PI;








public void Awake(){PI.GUILOGINscript= GameObject.Find ("LOGIN").GetComponent<GUI_CONTROLLER>();PI.LOADERscript =GameObject.Find ("LOADER").GetComponent<LOADER_Script>();}

public void Setear_WEBOPTIONS(){
string[]DATETIME=WEBOPTIONS_arg.Split(new char[1]{Tags.dateseparator[0]});
officialAtlas=DATETIME[3]; Debug.Log(officialAtlas);
FirstPag_AdjuntosPag=DATETIME[4].Trim();


loadpag=DATETIME[5].Trim();Debug.Log(loadpag);



if(ALL.GV.USER.CREDS.ToString()=="|"||ALL.GV.USER.CREDS.ToString()==""){
PI.GUILOGINscript.GUI_LOGIN_Script.SHOW_DEMO_Module=true;
PI.GUILOGINscript.GUI_LOGIN_Script.SHOW_LOGIN_Module=false;
PI.GUILOGINscript.GUI_LOGIN_Script.SHOW_REG_Module=false;
}
}
internal static XmlElement Ⴍ(XmlDocument doc, int key1, int key2){
return doc.DocumentElement;
}
}
