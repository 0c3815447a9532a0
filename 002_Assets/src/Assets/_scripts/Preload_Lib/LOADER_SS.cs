using System.Xml;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System;
using ALL;
using static ALL.ENLACER_lib;
using static ALL.LABELS_lib;
using static ALL.PAGES_lib;
using static ALL.TASK_lib;
using LitJson;
using static ALL.HISTOLOGYS_lib;
using static ALL.TEXTURES_lib;

using UnityEngine;

public partial class LOADER_Script : MonoBehaviour {	//ubicado en la escena para que empieze el procesamiento, o puede estar puesto en un objeto presente en la escena
	public bool	 SIMPLE_Mode = true , DeletePrefs;
	public string json = string.Empty;
	public bool CargarTraducciones = true;
	public PACKITEM [] PACKS ;
	public string CheckStep = string.Empty;

	private GUI_CONTROLLER GUI_CTRL;
	private AccionActual AccionA;
	private ViewMODE_Script ViewMODE;
	private TIMER_Script TMR;
	private Deserializador_Script Des;
	private COMPS_Script COMPS;
	private PAGES_Script PAGES;
	private LABELS_Script LABELS;
	private HISTOLOGYS_Script HISTOLOGYS;
	private ESTRUCTURES_Script ESTRUCTURES;
	private MESHES_Script MESHES;
	private TEXTURES_Script TEXTURES;
	private TRANSLATIONS_Script TRANSLATIONS;
	private FOLDERS_Script FOLDERS;
	private WELCOME_Script Welcome;
	private HOME_Script HM;
	private MouseOrbit MO;
	
	public void Awake(){

		Des = GameObject.Find(GUI_CURSOR.Ⴓ(1717595480, 2)).GetComponent<Deserializador_Script>();
		COMPS = GameObject.Find("COMPS").GetComponent<COMPS_Script>();
		PAGES = GameObject.Find("2.PAGES").GetComponent<PAGES_Script>();
		GUI_CTRL = GameObject.Find("2.GUI_CONTROLLER").GetComponent<GUI_CONTROLLER>();
		LABELS = GameObject.Find("2.GUI_CONTROLLER").GetComponent<LABELS_Script>();
		HISTOLOGYS = GameObject.Find("2.GUI_CONTROLLER").GetComponent<HISTOLOGYS_Script>();
		ESTRUCTURES = GameObject.Find("1.ESTRUCTURES").GetComponent<ESTRUCTURES_Script>();
		MESHES = GameObject.Find("2.GUI_CONTROLLER").GetComponent<MESHES_Script>();
		TEXTURES = GameObject.Find("3.TEXTURES").GetComponent<TEXTURES_Script>();
		TRANSLATIONS = GameObject.Find("COMPS").GetComponent<TRANSLATIONS_Script>();
		FOLDERS = GameObject.Find("COMPS").GetComponent<FOLDERS_Script>();
		Welcome = GameObject.Find("4.PANELS").GetComponent<WELCOME_Script>();
		HM = GameObject.Find("1.ESTRUCTURES").GetComponent<HOME_Script>();

		AccionA = Camera.main.GetComponent<AccionActual>();
		ViewMODE = Camera.main.GetComponent<ViewMODE_Script>();
		MO = Camera.main.GetComponent<MouseOrbit>();
		TMR = GetComponent<TIMER_Script>();

		GUI_CONTROLLER = GUI_CTRL;
		DBInst = Welcome;
		UI = TRANSLATIONS;
		axm = new LoaderRefs();
		axm.Ⴍ = GUI_CTRL;
		axm.ႭႠ = Welcome;
		axm.Ⴀ = ViewMODE;
		axm.kj = PAGES;
		axm.Ⴄ = COMPS;
		axm.ႭႣ = HM;
		axm.ႭႰ = TRANSLATIONS;
		axm.Ⴓ = TMR;
		axm.ႭႥ = MO;
		axm.Ⴈ = AccionA;
		axm.Ⴜ = LABELS;
		axm.ႭႷ = HISTOLOGYS;
		axm.ႭႭ = FOLDERS;
		
		StartCoroutine(StartLogin());
	}
	
	private XmlDocument JsonToXml(string json){
		json = json.Replace(GUI_CURSOR.Ⴓ(1717593167, 5), AbstractObject.Ⴀ(440419839, 8));
		XmlDocument doc = new XmlDocument();	//inicializamos
		string xml = string.Empty;
		JsonReader reader = new JsonReader(json);
		var a= new List<JsonToken>();
		var b = new List<object>();
		var contenido= new List<int>();
		var tipo = new List<string>();
		a.Add(JsonToken.PropertyName);
		b.Add(MouseOrbit.Ⴗ(1197315971, 0));
		contenido.Add(0);
		tipo.Add(string.Empty);
		while(reader.Read())
		{
			a.Add(reader.Token);
			b.Add(reader.Value);
			contenido.Add(0);
			tipo.Add(string.Empty);
		}
		
		int lvl = 0;
		for(var i=0;i<a.Count;i=i+1){
			if(a[i] == JsonToken.ObjectStart)
				lvl ++;
			contenido[i] = lvl;
			if(a[i] == JsonToken.ObjectEnd)
				lvl--;
		}
		
		for (var i=0; i < a.Count; i=i+1){ // convertimos y asignamos el nombre del Tag
			if(a[i] != JsonToken.PropertyName)
				continue;
			tipo[i] = OrientarPlano.Ⴃ(773426844, 0) + b[i] + AbstractObject.Ⴀ(440421592, 1); // El nombre del parametro es el tag
			if(i >= a.Count-1)
				continue;
			if(a[i+1] == JsonToken.String || a[i+1] == JsonToken.Boolean || a[i+1] == JsonToken.Int || a[i+1] == JsonToken.Double || a[i+1] == JsonToken.Long)
			{
				tipo[i+1] = MovieTexture.Ⴓ(b[i+1], 194, 157) + TEST_Script.Ⴗ(474966155, 2) + b[i] + AbstractObject.Ⴀ(440421585, 8);
			}
			else
			{
				for(var j = i; j < a.Count; j++)
					if(a[j] == JsonToken.ObjectEnd && contenido[j] == contenido[i] + 1)
						tipo[j] = TEST_Script.Ⴗ(474966156, 5) + b[i] + AbstractObject.Ⴀ(440421596, 5);
			}
		}
		
		for(var i = 0;i<a.Count;i++)
			xml += tipo[i];
		doc.LoadXml(xml);
		return doc;
	}
	
	
	public string RemakePrice(string t)
	{
		t = t.Replace(CameraProjecter_Script.Ⴅ(875873634, 1), GUI_CURSOR.LastClick.Ⴍ(226836433, 4));
		t = t.Replace(TEST_Script.Ⴗ(474966159, 3), PayPalExpressCheckOut.Ⴅ(155859001, 5));
		t = t.Replace(GUI_CURSOR.LastClick.Ⴍ(226836437, 0), MouseOrbit.Ⴗ(1197315981, 7));
		t = t.Replace(PayPalExpressCheckOut.Ⴅ(155859000, 4), GUI_CURSOR.Ⴓ(1717593160, 7));
		t = t.Replace(OrientarPlano.Ⴃ(773423381, 6), string.Empty);
		t = t.Replace(CameraProjecter_Script.Ⴅ(875874966, 0), string.Empty);
		t = t.Replace(MouseOrbit.Ⴗ(1197315970, 8), GUI_CURSOR.LastClick.Ⴍ(226836433, 4));
		t = t.Replace(GUI_CURSOR.Ⴓ(1717593167, 0), PayPalExpressCheckOut.Ⴅ(155859000, 4));
		return t ;
	}
	
	public IEnumerator StartLogin()
	{
		yield return new WaitForSeconds(Time.deltaTime);
		 
		Application.ExternalCall("account", new object[]{"show_login"});
		Application.ExternalCall("webOptions", new object[]{"GetSubscription_Data"});
		Setear_WEBOPTIONS("loginSubsStart");
				
					yield return new WaitUntil(()=>GUI_BOOK.GetTask("_ZN_account_SG_ZN_show_login_NZ_user_SG_ZN_").task==GUI_CURSOR.Ⴓ(1717593170, 6));
		if(Deserializador_Script.Ⴅ(Welcome.LoginState, FOLDERS_Script.Ⴄ(37096553, 0)) && !Welcome.CCDataSetted)
		{
			Welcome.LoginState="LOGIN";
		}
		
		HashDate HD; 
		CheckStep="_LoginEnds";
		while(Welcome.LoginState != "PLAY")
		{
			
			HD=Welcome.PlayCHECK();
			
			if(Actions.Ⴈ(HD.result))
			{
				if(Welcome.LoginState == "LOGIN")
				{
					Setear_WEBOPTIONS(MD5.Ⴃ(1700696452, 4));
					Welcome.SendToAPI("logout");
					yield break;
				}
				else if(PARAGRAPH_Def.Ⴅ(Welcome.LoginState, RESOURCES_Script.Ⴐ(-186252602, 4)))
				{
					HD.BUTTON="_RESENDMAIL";
				}
			}
			
			if(HD.result)
			{
				CheckStep="CHECKERRORS:"+HD.BUTTON+" || "+Welcome.LoginState;
				switch(HD.BUTTON)
				{
					
					case "_LOGIN":
						
						if(Welcome.Get_LoginOption(FTOa.Object(152044473, 7)))
						{
							Welcome.LoginState = "LOGIN";
							Welcome.BMP.MessageBox_Content(TRANSLATIONS_Script.Ⴗ(1569252484, 9));
							Welcome.BMP.MessageBox_Caption(WELCOME_Script.Ⴄ(597902347, 11));
							
							Welcome.BMP.MessageBox_Return=RESPONSE_Script.Ⴄ(regex.Ⴍ(1502021112, 7), FOLDERS_Script.Ⴄ(37096398, 6), TRANSLATIONS_Script.Ⴗ(1569252582, 3));
							yield return new WaitUntil(()=>
							{
								if (Welcome.BMP.MessageBox_Return!=string.Empty){
								{
									return true;
								}
								
								}
								return false;
							});
							if(Welcome.BMP.MessageBox_Return == TIMER_Script.Ⴗ(426081913, 7))
							{
								Application.ExternalEval("firma.parentNode.removeChild(firma);");
								Application.ExternalEval("firma=null;");
								
								#if WWW_DEV_MODE
								Application.ExternalEval("firma = document.createElement('script'); firma.type = 'text/javascript'; firma.src = 'http://www.anatomy-app.example/acctfiles/locals/all.php'; document.body.appendChild(firma);");
								#else
								Application.ExternalEval("firma = document.createElement('script'); firma.type = 'text/javascript'; firma.src = 'http://www.anatomy-app.example/acctfiles/locals/all2.php'; document.body.appendChild(firma);");
								#endif
								
								Application.ExternalEval(GUI_CURSOR.LastClick.Ⴍ(226835938, 0));
								while(!Application.isEditor && !Application.isWebPlayer)
								{
									yield return null;	
								}
							}
							Welcome.BMP.MessageBox_Return=string.Empty;
							Welcome.BMP.MessageBox_Cancel=true;
						}
						else
						{				
							Welcome.Set_ITEM_Ready("_CANCEL");
							Welcome.Set_Login_Error(C0E8EA10.Ⴃ(933720988, 3));
						}
						
						
						break;
					
					case "_PALABRAPASE":
						if(Welcome.Get_LoginOption("_PALABRAPASE"))
						{
							HD.BUTTON="_GOBACK";
						}
						break;
				}
				if(!Welcome.LoginError && (Welcome.BMP==null || !Welcome.BMP.Cancel))
				{
					switch(HD.BUTTON)
					{
						case"_LOGINERROR":
							Welcome.BMP.MessageBox_Content(Welcome.LoginErrorMSG);
							Welcome.BMP.MessageBox_Caption(TRANSLATIONS_Script.Ⴗ(1569252484, 9));
							Welcome.BMP.MessageBox_Return= RESPONSE_Script.Ⴄ(MouseOrbit.Ⴗ(1197316140, 5), ESTRUCTURES_Script.Ⴃ(881678402, 0), JsonReader.MsgWherePass.Ⴍ(572510972, 9));
							break;
						
						case "_CANCEL":
							HD.result=false;
							HD.BUTTON="_GOBACK";
							break;
					}
					switch(HD.BUTTON)
					{
						
						
						case "_CREATE":
							Welcome.LoginState = "CREATE";
							Welcome.set_StartTXTFEEDS(false);
							Welcome.Focus_In();
							break;	
						case "_FORGOTFORM":
							Welcome.LoginState = "FORGOT";
							Welcome.LoginError = false;
							Welcome.Focus_In();
							break;	
						case "_GOBACK":
							Welcome.LoginState="LOGIN";
							break;	
						case "_CONNECT":
							
							
							WELCOME_Script.LoginInfo datos = new WELCOME_Script.LoginInfo();
							
							datos.url="http://www.anatomy-app.example/external_login/account/validuser.php";
							datos.tam="[16]";
							datos.Wifi="E1";
							datos.Grupo="1";
							datos.Login="1";
							datos.Versions="3G";
							datos.Volume="1";
							datos.AppType="ALL4D";
							datos.AppStore="0";
							datos.Plan="B1";
							datos.Tiempo="0";
							datos.product="com.example.product";
							INPUT_Script.Control_Atlas(Welcome.FEEDS.USER.Text, datos.Email);
							INPUT_Script.Control_Atlas(Welcome.FEEDS.PASS.Text, datos.Pass);
							INPUT_Script.Control_Atlas(Actions.Object(440683939, 8), datos.Nick);
							
							yield return StartCoroutine(CHECKPDF_Script.ResetServer());
							CheckStep="ICREATE-LOGIN";
							
							TASK_ITEM TI;
							TI = GUI_CONTROLLER.STeP_Loader("ICREATE","ICREATE",true,CheckStep);
							
							TI.method="POST";
							TI.fields=datos.PageFIELDS;
							
							yield return TI.FollowT();
							
							CheckStep="ICREATE-LOGIN-P1";
							
							if(!TI.error)
							{
								if (TI.xmlDoc["info"].Attributes["Error"] != null)
								{
									TI.NetError=true;
									TI.msg=Actions.Ⴈ(TI.xmlDoc["info"].Attributes["Error"].Value);
								}
							}
							CheckStep="ICREATE-LOGIN-P2";
							
							yield return new WaitForEndOfFrame();
							
							Welcome.DebugMSGPull= string.Empty;
							string msgdebug = string.Empty;
							
							
							TI.xmlDoc = JsonToXml(TI.uwr.text);
							msgdebug = TI.
									fullErrorText;
							if(!TI.error)
							{
								if(!TI.NetError)
								{
									Welcome.ProcessSelfBook(TI.xmlDoc);
									msgdebug = (msgdebug + "\n" + JsonReader.MsgWherePass.Ⴍ(572517605, 4)).Replace(GUI_CURSOR.Ⴓ(1717595488, 1),FTOa.Object(152090064, 9));
								}
								else
								{
									msgdebug = (msgdebug + "\n" + FTOa.Object(152090058, 4)).Replace(CameraProjecter_Script.Ⴅ(875873621, 4), OrientarPlano.Ⴃ(773427304, 0));
								}
							}
							else
							{
								msgdebug= (msgdebug +TEST_Script.Ⴗ(475345143, 10) + TI.
											fullErrorText).Replace(GUI_CURSOR.Ⴓ(1717595487, 2), FTOa.Object(152090036, 5));
							}
							
							Welcome.DebugMSGPull +=msgdebug;
							CheckHashDate(TI, HD);
							CheckStep="ICREATE-LOGIN-P4";
							break;
							
							case "_PALABRAPASE":
							
							yield return StartCoroutine(CHECKPDF_Script.ResetServer());
							
							CheckStep="ICREATE-PALABRAPASE-P1";
							TASK_ITEM TI2 = null;
							TI2 = GUI_CONTROLLER.STeP_Loader("ICREATE","ICREATE",HD.LLAVES,CheckStep);
							TI2.method="POST";
							TI2.fields=ESTRUCTURES_Script.Ⴍ(1502016349, 0)+Welcome.FEEDS.USER.Text+
								JsonReader.MsgWherePass.Ⴍ(572508141, 9) + HD.LLAVES;
								
							TI2.fields=TI2.fields.Replace(FTOa.Object(152091426, 6),Welcome.version);
							
							yield return TI2.FollowT();

							if(!TI2.error)
							{
								if (TI2.xmlDoc["info"].Attributes["Error"] != null)
								{
									TI2.NetError=true;
									TI2.msg=TI2.xmlDoc["info"].Attributes["Error"].Value;
								}
							}
							
							yield return new WaitForEndOfFrame();
							
							CheckStep="ICREATE-PALABRAPASE-P2";
							string VET= string.Empty;
							if(!TI2.error && !TI2.NetError)
							{
								
								
								
								VET = GetText(CameraProjecter_Script.Ⴅ(875873627, 2),LITERAL_Script.Ⴗ(57363531, 5),OrientarPlano.Ⴃ(773429013, 0),TI2.xmlDoc);
								
							}
							else
							{
											VET="";
							}
							
							
							CheckStep="ICREATE-PALABRAPASE-P3";
							if(VET.Length>8)
							{
								//ENCODE PASS
								string encStr = MD5.Ⴃ(1700696456, 16);
								
								for(var n=0;n<8;n++)
								{
									encStr = encStr + VET.ToCharArray()[Mathf.RoundToInt(8+16/2+n*-1)];
									encStr = encStr + HD.LLAVES.ToCharArray()	[16-n-1];
								}
								
								VET = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(encStr));
								
								yield return StartCoroutine(CHECKPDF_Script.ResetServer());
								
								
								TASK_ITEM TI3 = null;
								TI3 = GUI_CONTROLLER.STeP_Loader(PayPalExpressCheckOut.Ⴅ(155859031, 1),PayPalExpressCheckOut.Ⴅ(155859031, 1),true,CheckStep);
								TI3.method="POST";
								TI3.fields=
									CameraProjecter_Script.Ⴅ(875874981, 3) + Welcome.FEEDS.USER.Text +
									FOLDERS_Script.Ⴄ(37098248, 1) + LITERAL_Script.Ⴗ(57364353, 5) +
									FTOa.Object(152091414, 4) + VET;
									
								TI3.fields=TI3.fields.Replace(" ", "%20");
								
								yield return TI3.FollowT();
								TI3.xmlDoc = JsonToXml(TI3.uwr.text);
								if(!TI3.error)
								{
									TI3.NetError=false;
									
									if (TI3.xmlDoc[OrientarPlano.Ⴃ(773427363, 7)].Attributes["Error"] != null)
									{
										TI3.NetError=true;
										TI3.msg=TI3.xmlDoc[OrientarPlano.Ⴃ(773427363, 7)].Attributes["Error"].Value;
									}
									
								}
								else
								{
									TI3.NetError=true;
									TI3.msg=TI3.fullErrorText;
								}
								CheckStep="ICREATE-PALABRAPASE-P4";
								
								if(!TI3.error)
								{
									if(!TI3.NetError)
									{
										TI3.xmlDoc = JsonToXml(TI3.uwr.text);
										
										TI3.msg=JsonReader.MsgWherePass.Ⴍ(572509652, 9);
										while(Welcome.BMP==null)
										{
											CheckStep=CameraProjecter_Script.Ⴅ(875874995, 6)+Welcome.BMP+PayPalExpressCheckOut.Ⴅ(155858960, 3);
											yield return null;
										}
										Welcome.BMP.MessageBox_Content(CameraProjecter_Script.Ⴅ(875874975, 3));
										Welcome.BMP.MessageBox_Caption(C0E8EA10.Ⴃ(933720990, 6));
										Welcome.BMP.MessageBox_Return=string.Empty;
										
										Welcome.BMP.MessageBox_Return=RESPONSE_Script.Ⴄ("_ZN_gui_SG_ZN_trespalabras_NZ_", WELCOME_Script.Ⴄ(597901412, 2), FTOa.Object(152091616, 3));
										
										yield return new WaitUntil(()=>
										{
											if (Welcome.BMP.MessageBox_Return!=string.Empty)
											{
												return true;
											}
											return false;
										});
									}
									else 
									{
										Welcome.Set_Login_Error(TI3.msg);
									}
								} else {
									while(Welcome.BMP==null)
									{
										CheckStep="BMP:"+Welcome.BMP+MouseOrbit.Ⴗ(1197315432, 9);
										yield return null;
									}
									Welcome.BMP.MessageBox_Content(OrientarPlano.Ⴃ(773427373, 5));
									Welcome.BMP.MessageBox_Caption(PayPalExpressCheckOut.Ⴅ(155858969, 8));
									Welcome.BMP.MessageBox_Return=string.Empty;
									Welcome.BMP.MessageBox_Return=RESPONSE_Script.Ⴄ(LITERAL_Script.Ⴗ(57363542, 7), KEYBOARD_MANAGER_Def.Ⴅ(1352142376, 10), C0E8EA10.Ⴃ(933721005, 8));
									yield return new WaitUntil(()=>
									{
										if (Welcome.BMP.MessageBox_Return!=string.Empty)
										{
											return true;
										}
										return false;
									});
								}
							}else
							{
												Welcome.Set_Login_Error(CameraProjecter_Script.Ⴅ(875873619, 11));
							}
							break;
							case "_RESENDMAIL":
							
							yield return StartCoroutine(CHECKPDF_Script.ResetServer());
							
							CheckStep="ICREATE-_RESENDMAIL";
							TASK_ITEM TI4 = null;
							
							TI4 = GUI_CONTROLLER.STeP_Loader(FOLDERS_Script.Ⴄ(37098213, 11),FOLDERS_Script.Ⴄ(37098213, 11),true,CheckStep);
							
							TI4.method=PayPalExpressCheckOut.Ⴅ(155859023, 4);
							TI4.fields=
							CameraProjecter_Script.Ⴅ(875874974, 5) + Welcome.FEEDS.USER.Text +
							PayPalExpressCheckOut.Ⴅ(155859021, 1)+Welcome.version;
							yield return TI4.FollowT();
							TI4.xmlDoc = JsonToXml(TI4.uwr.text);

							if(!TI4.error)
							{
								if (TI4.xmlDoc[ShadowCulling.Ⴅ(2047106220, 5)].Attributes["Error"] != null)
								{
									TI4.NetError=true;
									TI4.msg=TI4.xmlDoc[ShadowCulling.Ⴅ(2047106220, 5)].Attributes["Error"].Value;
								}
							}
							else
							{
								TI4.NetError=true;
								TI4.msg=TI4.fullErrorText;
							}
								
							
							yield return new WaitForEndOfFrame();
							
							CheckStep="ICREATE-_RESENDMAIL-P2";
							
							if(!TI4.error && !TI4.NetError)
							{
								Welcome.LoginState = "LOGIN";
								Welcome.set_StartTXTFEEDS(true);
								Welcome.BMP=null;
								HD.result=false;
							}
							else 
							{
								Welcome.Set_Login_Error(TI4.msg);
								Welcome.Set_ITEM_Ready("_CANCEL");
							}

							break;
						case "_FORGOT":
							
							yield return StartCoroutine(CHECKPDF_Script.ResetServer());
							
							CheckStep="ICREATE-_FORGOT";
							TASK_ITEM TI5 = null;
							string Con;
							int lado=5;
							
							Con=LANGUAGES.getKeyValue(477785455) +
								LANGUAGES.getKeyValue(662741808) +
								GUI_CURSOR.Ⴓ(1717593158, 6) + LANGUAGES.getKeyValue(383263186) +
								researchRGB3D._ZN__SG_ZN_replace_NZ_ + FTOa.Object(152091437, 4) +
								FTOa.Object(152095404, 13) + LANGUAGES.getKeyValue(67053880) +
								String.Empty + LANGUAGES.getKeyValue(767078125) +
								RESOURCES_Script.Ⴐ(367021091, 6) + LANGUAGES.getKeyValue(1539920582) +
								ESTRUCTURES_Script.Ⴃ(881680272, 9) + LANGUAGES.getKeyValue(1587373201) +
								IRC.Ⴃ(2084917500, 1) + LANGUAGES.getKeyValue(608449585) +
								rename.LEFT_UNPACK.Ⴃ(1416330096, 3) + LANGUAGES.getKeyValue(23290288) +
								researchRGB3D.despliegues.Ⴃ(2122940356, 6) + LANGUAGES.getKeyValue(1634256589) +
								string.Empty + LANGUAGES.getKeyValue(1980923595) +
								FTOa.Object(152093167, 0) + LANGUAGES.getKeyValue(195244403) +
								OrientarPlano.Ⴃ(773429357, 5) + LANGUAGES.getKeyValue(1570956951) +
								MD5.Ⴃ(1700698085, 15) + LANGUAGES.getKeyValue(58241925) +
								researchRGB3D.despliegues.Ⴃ(2122940356, 6) + LANGUAGES.getKeyValue(232768382) +
								researchRGB3D.despliegues.Ⴃ(2122940354, 9) + LANGUAGES.getKeyValue(639399496) +
								researchRGB3D._ZN__SG_ZN_gui_NZ_ + LANGUAGES.getKeyValue(1881423440) +
								KEYBOARD_MANAGER_Def.Ⴅ(1352142385, 0) + LANGUAGES.getKeyValue(23483421) +
								
								LANGUAGES.getKeyValue(1773580146) +
								researchRGB3D._ZN__SG_ZN_gui_NZ_ + LANGUAGES.getKeyValue(23485560) +
								ALL.g.Ⴃ(1847880456, 4) + LANGUAGES.getKeyValue(583717388) +
								TEST_Script.Ⴗ(475346826, 7) + LANGUAGES.getKeyValue(1999874600) +
								researchRGB3D.despliegues.Ⴃ(2122940355, 8) + LANGUAGES.getKeyValue(1906804829);
							
							yield return StartCoroutine(TestForms.Ⴅ(Con));
							if (LONG.Ⴃ(-792166876, 13))
							{
								Con = researchRGB3D.despliegues.Ⴃ(2122940353, 11) + Con + OrientarPlano.Ⴃ(771617968, 2);
							}
							else
							{
								Con = RESOURCES_Script.Ⴐ(-186253134, 9) + Con + FTOa.Object(152091538, 1);
							}
							
							int Fase=Global.Ⴐ(Con);
							float i=0;
							float sen;
							float freq=30;
							sen=Mathf.Cos(Fase*i/freq);
							i=Fase;
							sen*=lado;
							while(i<Fase + freq)
							{
								yield return null;
								i+=Time.deltaTime;
								sen=Mathf.Cos(i/freq);
								sen*=lado;
							}
							Fase=Mathf.RoundToInt(Global.Ⴐ(FTOa.Object(152095815, 4))*sen);
							GlobalConstant.Ⴗ(FTOa.Object(152096012, 3), CameraProjecter_Script.Ⴅ(875874002, 5), GlobalConstant.Ⴗ(FTOa.Object(152089709, 12), FTOa.Object(152091680, 2), LANGUAGES.getKeyValue(1888515122)), 0);
							Fase=Global.Ⴐ(GlobalConstant.Ⴗ(ObjectConstant.Ⴗ(1084691258, 2), PayPalExpressCheckOut.Ⴅ(155849930, 7), ShadowCulling.Ⴅ(2047104697, 15)));
							if(Fase!=0)
							{
								yield return StartCoroutine(TestForms.Ⴅ(GlobalConstant.Ⴗ(SCRIPTS.Object(1115790742, 9), CameraProjecter_Script.Ⴅ(875874003, 5), GlobalConstant.Ⴗ(FTOa.Object(152096191, 14), FTOa.Object(152096188, 7), XDocument_Def.Ⴅ(782751828, 0)))));
							}
							else
							{
								if(!LONG.Ⴃ(783745255, 7))
								{
									yield return StartCoroutine(stop.Ⴗ());
								}
							}
							
							if(Fase==0 || !TestForms.Ⴅ())
							{
								yield break;
							}
							
							yield return StartCoroutine(satellite.Ⴃ(ref GUI_CONTROLLER.ActionError));
							if(GUI_CONTROLLER.ActionError)
							{
								yield break;
							}
							Welcome.Set_ITEM_Ready(WELCOME_Script.Ⴄ(597902383, 1));
							
							if(!TestForms.Ⴐ())
							{
								i=0;
								sen=Mathf.Sin(i*Mathf.PI/3600 + 4)*Mathf.PI/7200;
								while(i < 7200)
								{
									yield return null;
									i+=Time.deltaTime;
									sen=Mathf.Sin(i*Mathf.PI/3600  + 4)*Mathf.PI/7200;
									Welcome.FEEDS.USER.Text+=((char)(Mathf.FloorToInt(DataDownloadStatus.Ⴗ(1824193850, 8) + Mathf.FloorToInt(((AbstractMap.Ⴓ(300979058, 6)  -  i)/DownloadManager.Ⴓ(666682394, 1))%i) +  (sen  <  0.200  ?  0  :  DaeBoneHierarchy.Ⴐ(-24896596,12))))).ToString();
								}
							}
							else
							{
								yield break;
							}
							
							CheckStep="ICREATE-_FORGOT_P";
							TI5 = GUI_CONTROLLER.STeP_Loader(IRC.Ⴃ(2084917503, 9), IRC.Ⴃ(2084917503, 9),Welcome.FEEDS.PASS.Text,CheckStep);
							TI5.method="POST";
							TI5.fields=
							CameraProjecter_Script.Ⴅ(875873609, 3) + Welcome.FEEDS.USER.Text +
							ObjectConstant.Ⴗ(1084690755, 0)+Welcome.version;
							TI5.useDES=true;
							yield return TI5.FollowT();
							
							CheckStep="ICREATE-_FORGOT_P2";
							
							if(!TI5.error)
							{
								if (TI5.xmlDoc[XDocument_Def.Ⴅ(782748692, 4)].Attributes["Error"] != null)
								{
									TI5.NetError=true;
									TI5.msg=TI5.xmlDoc[XDocument_Def.Ⴅ(782748692, 4)].Attributes["Error"].Value;
								}
							}
							
								if (!TI5.error && !TI5.NetError)
								{
									
								CheckStep="ICREATE-_FORGOT_P3";
									if(PageView_Ext_Class.SaveKEYS!="")
									{
										Welcome.BMP.MessageBox_Caption(TIMER_Script.Ⴗ(426079877, 9));
										Welcome.BMP.MessageBox_Content(CameraProjecter_Script.Ⴅ(875874984, 1));
										Welcome.BMP.MessageBox_Return = string.Empty;
										Welcome.BMP.MessageBox_Return=RESPONSE_Script.Ⴄ(OrientarPlano.Ⴃ(773429382, 8), TRANSLATIONS_Script.Ⴗ(1569252618, 8), WELCOME_Script.Ⴄ(597901383, 3));
										
										
										yield return new WaitUntil(()=>
										{
											if (Welcome.BMP.MessageBox_Return!=string.Empty)
											{
												return true;
											}
											return false;
										});
										
										HD.BUTTON=WELCOME_Script.Ⴄ(597902383, 1);
										CheckHashDate(TI5, HD);
									}
									else
									{
										Welcome.BMP.MessageBox_Caption(WELCOME_Script.Ⴄ(597901357, 5));
										Welcome.BMP.MessageBox_Content(PayPalExpressCheckOut.Ⴅ(155859010, 1));
										Welcome.BMP.MessageBox_Return=string.Empty;
										Welcome.BMP.MessageBox_Return = RESPONSE_Script.Ⴄ("_ZN_test_SG_ZN_RESPONSE_El_erorrPalabraPaseK_NZ_", PayPalExpressCheckOut.Ⴅ(155862011, 6), WELCOME_Script.Ⴄ(597902383, 1));
										
										
										yield return new WaitUntil(()=>
										{
											if (Welcome.BMP.MessageBox_Return!=string.Empty)
											{
												return true;
											}
											
											return false;
										});
									}
								}
								else 
								{
									Welcome.Set_Login_Error(TI5.msg);
									Welcome.Set_ITEM_Ready("_CANCEL");
								}
							
							break;
							default:
								
								if(HD.result)
								{
									WELCOME_Script.LoginInfo datos2 = new WELCOME_Script.LoginInfo();
									datos2.url = "http://www.anatomy-app.example/external_login/account/validuser.php";
									
									INPUT_Script.Control_Atlas(Welcome.FEEDS.USER.Text, datos2.Email);
									INPUT_Script.Control_Atlas(Welcome.FEEDS.PASS.Text, datos2.Pass);
									INPUT_Script.Control_Atlas(HD.BUTTON, datos2.Nick);
									
									yield return StartCoroutine(CHECKPDF_Script.ResetServer());
									CheckStep="HASHDATE";
									
									TASK_ITEM TI6;
									TI6 = GUI_CONTROLLER.STeP_Loader("ICREATE","ICREATE",true,CheckStep);
									
									TI6.method="POST";
									TI6.fields = datos2.PageFIELDS;
									yield return TI6.FollowT();
									
									CheckStep="HASHDATE-P1";
									if(!TI6.error)
									{
										if (TI6.xmlDoc[IRC.Ⴃ(2084917478, 8)].Attributes["Error"] != null)
										{
											TI6.NetError=true;
											TI6.msg=TI6.xmlDoc[FTOa.Object(152091441, 5)].Attributes["Error"].Value;
										}
									}
									
									yield return new WaitForEndOfFrame();
									
									CheckStep="HASHDATE-GOTI";

									TI6.xmlDoc = JsonToXml(TI6.uwr.text);
									if(!TI6.error)
									{
										if(!TI6.NetError)
										{
											Welcome.ProcessSelfBook(TI6.xmlDoc);
										}
										else
										{
											Application.OpenURL(RESOURCES_Script.Ⴐ(-186253583, 5)+TI6.xmlDoc[FOLDERS_Script.Ⴄ(37097183, 8)].Attributes[JsonReader.MsgWherePass.Ⴍ(572498336, 4)].Value);
												Welcome.Set_Login_Error(TI6.msg);
										}
									}
									
									CheckHashDate(TI6,HD);
									
								}
								break;
								
					}
				}
			}
		}
	}
	
	
	public void Solicitar_WEBOPTIONS()
	{
		Application.ExternalCall("webOptions", new object[]{"Set_Subscription_retroCompatibility"});
	}

	public void Setear_WEBOPTIONS(string arg)
	{
		Welcome.WEBOPTIONS_arg = arg;
		Welcome.Setear_WEBOPTIONS();
		GUI_TABLEVIEWER.Ⴗ(TEST_Script.Ⴗ(474965918, 7), 532, 603).Set_ITEM_Ready(WELCOME_Script.Ⴄ(597901354, 3));
	}
	
	public IEnumerator Solicitar_WELCOMEMSG()
	{
		while(Welcome.Welcome_URL=="")
		{
			yield return null;
		}
		TASK_ITEM TI;
		
		TI = GUI_CONTROLLER.STeP_Loader("WELCOME", "WELCOME",Welcome.Welcome_URL, Welcome.Welcome_URL);

		
		yield return TI.FollowT();
		
		if (TI.error)
		{
			yield break;
		}

		XmlDocument doc = new XmlDocument();
		doc = TI.xmlDoc;
		
		if(doc.SelectSingleNode("welcome") != null)
		{
			yield return StartCoroutine(Process_WelcomeMSG(doc));
		}
		yield return null;

	}

	
	public IEnumerator CheckPACKSTATUS(PACKITEM PI, TASK_ITEM TI)
	{
		PI.ISTASK=true;
		PI.ready = true;
		
		PI.type=TI.type;
		PI.packURL=TI.packURL;
		PI.code=TI.code;
		PI.local=TI.local;
		PI.name=TI.name;
		PI.title=TI.title;
		PI.description=TI.description;
		
		yield break;
	}
	
	public IEnumerator Process_WelcomeMSG(XmlDocument doc)
	{
		PACKS = this.GetComponent<PACK_MANAGER>().PACKS ;

		foreach(XmlNode node in doc.SelectSingleNode("/welcome/pages").ChildNodes)
		{
			bool dto = node.InnerXml.Contains(ESTRUCTURES_Script.Ⴃ(881679280, 4));
			bool wait = false;
			var pendingPacks = new List<PACKITEM>();
			var pendingTasks = new List<TASK_ITEM>();
			try
			{
				if (node.InnerXml.Contains(ESTRUCTURES_Script.Ⴃ(881679280, 15)))
				{
					if(!string.IsNullOrEmpty(node["button"].Attributes[TRANSLATIONS_Script.Ⴗ(1569254222, 4)].Value))
					{
						bool flag = !dto && node["button"].Attributes[ESTRUCTURES_Script.Ⴃ(881684496, 0)].Value.Equals("true");
						if(flag || dto)
						{
							CheckStep = string.Empty;
							if (node.InnerXml.Contains(ESTRUCTURES_Script.Ⴃ(881679280, 15)))
							{
								CheckStep=node["button"].Attributes[FORMS.Object(1789095842, 6)].Value;
							}
							foreach(PACKITEM PI in PACKS)
							{
								if(PI.ID().Equals(CheckStep))
								{
									pendingPacks.Add(PI);
									pendingTasks.Add(GUI_CONTROLLER.STeP_Loader(node["button"].InnerText, node["button"].Attributes[PayPalExpressCheckOut.Ⴅ(155857213, 6)].Value, node["button"].Attributes[TRANSLATIONS_Script.Ⴗ(1569254207, 0)].Value, OrientarPlano.Ⴃ(773429292, 3)));
								}
							}
						}else
						{
							wait = true;
						}
					}
				}
			}
			catch (System.Exception)
			{
				yield break;
			}
			if(wait)
			{
				yield return null;
			}
			for(var k = 0; k < pendingPacks.Count; k++)
			{
				yield return StartCoroutine(CheckPACKSTATUS(pendingPacks[k], pendingTasks[k]));
			}
		}			
    }
	

	
	public IEnumerator DOWNLOADPACKS()
	{
		yield break;
	}
	
	public void Reset_LoadingCounters()
	{
	}
	
	public IEnumerator PressEnter()
	{
		yield return new WaitForSeconds(Time.deltaTime);
		yield return new WaitForSeconds(Time.deltaTime*6);
		GameObject.Find("4.PANELS/PRESS_OPEN_BOOK/GUI/EVENTS/_ZN_gui_SG_ZN_COMPS_NZ_").GetComponent<COMPS_Script>().PressAnyKey();

		yield return new WaitForSeconds(Time.deltaTime);
	}
	
	public IEnumerator EnterAndCheckHashDate()
	{
		yield return new WaitForSeconds(Time.deltaTime);
		HashDate HD;
		while(GUI_CTRL.LoginState!=GUI_CURSOR.Ⴓ(1717593167, 5)){
			Debug.Log(TEST_Script.Ⴗ(474966175, 6));
			HD=GUI_CTRL.PlayCHECK();
			GUI_CTRL.ErrorMSG(false,CameraProjecter_Script.Ⴅ(875874952, 4),string.Empty, OrientarPlano.Ⴃ(773427000, 7));
			CheckHashDate(null,HD);
				yield return new WaitForSeconds(Time.deltaTime);
		}

		yield return new WaitForSeconds(Time.deltaTime*3);
		Debug.Log("END PLAY");
		yield break;
       }
        
	public void CheckHashDate(TASK_ITEM TI, HashDate HD )
	{
		Debug.Log(TEST_Script.Ⴗ(474966175, 6));
	}
	
	public IEnumerator CheckSelfBookPermiso()
	{
		yield return null;
	}
	
	
	public float difference (Color Col1,Color Col2){
		float dif = Mathf.Abs(Col1.r - Col2.r)*(1f/4f)+Mathf.Abs(Col1.g - Col2.g)*(1f/4f)+Mathf.Abs(Col1.b - Col2.b)*(1f/4f)+Mathf.Abs(Col1.a - Col2.a)*(1f/4f);
		return dif;
	}

	public IEnumerator CheckAdrenoBug()
	{
		CHECKPDF_Script.Adreno=false;
		int W=8;
		int H=8;
		Texture2D TXT= new Texture2D(W,H,TextureFormat.ARGB32,false);
		
		yield break;
	}
	

	
	// referencias de la escena, puestas en Awake
	private GUI_CONTROLLER GUI_CONTROLLER;
	private WELCOME_Script DBInst;			// datos de bienvenida (loadpag)
	private TRANSLATIONS_Script UI;
	private LoaderRefs axm;

	private class LoaderRefs
	{
		internal GUI_CONTROLLER Ⴍ;
		internal WELCOME_Script ႭႠ;
		internal ViewMODE_Script Ⴀ;
		internal PAGES_Script kj;
		internal COMPS_Script Ⴄ;
		internal HOME_Script ႭႣ;
		internal TRANSLATIONS_Script ႭႰ;
		internal TIMER_Script Ⴓ;
		internal MouseOrbit ႭႥ;
		internal AccionActual Ⴈ;
		internal LABELS_Script Ⴜ;
		internal HISTOLOGYS_Script ႭႷ;
		internal FOLDERS_Script ႭႭ;
	}

	// respuestas de UnityGameObjectReceiverIAB (PrepareBilling): solo una compra pagada quita los anuncios
	private void BillingParser(System.EventArgs e)
	{
		UnityGameObjectReceiverIAB.BillingEventArgs answer = e as UnityGameObjectReceiverIAB.BillingEventArgs;
		if (answer == null)
			return;
		Debug.Log("Billing " + answer.request + " " + answer.sku + (answer.paid ? ": paid" : ": not paid"));
		if (answer.paid)
			axm.Ⴍ.GUI_ADDS_Script.PermanentDisableAdds();
	}

	// texto del nodo 'tag' de la respuesta: su atributo o su hijo 'field', o 'defaultText' si no está
	public string GetText(string tag, string field, string defaultText, XmlDocument doc)
	{
		if (doc == null)
			return defaultText;
		XmlNodeList nodes = doc.GetElementsByTagName(tag);
		if (nodes.Count == 0)
			return defaultText;
		XmlNode attribute = nodes[0].Attributes[field];
		if (attribute != null)
			return attribute.Value;
		XmlNode child = nodes[0][field];
		if (child != null)
			return child.InnerText;
		return defaultText;
	}
}
