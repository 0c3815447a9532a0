/*
 * Draws the IMGUI panels for the signed-in user's personal area: a menu that opens the licence,
 * subscriptions and appearance extension panels, a scrollable subscriptions log, an editor for the
 * user's own book, and a licence-key form. Button handlers start coroutines that add a TASK_ITEM
 * to a new MultiTASK, poll its ready flag once per frame, then read the reply from an XML resource
 * or report an error. Public fields such as LicenseTyper_AC, ShowVerificationButt,
 * CurrentSERVICES_log and EditingBookTitles carry state between the drawing methods, which run on
 * every GUI pass, and those coroutines. Awake must run before any drawing method, because every
 * one of them goes through the references it stores in My.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ALL;
using BOOK_Item = ALL.GUI_lib.BOOK_Item;
using GUIStep = ALL.GUI_lib.GUIStep;
using SchemeLanguage = ALL.FOLDERS_lib.SchemeLanguage;
using MultiTASK = ALL.TASK_lib.MultiTASK;
using TASK_ITEM = ALL.TASK_lib.TASK_ITEM;
using ATLAS_Instruction = ALL.ENLACER_lib.ATLAS_Instruction;

public class GUI_PERSONAL : MonoBehaviour
{
		/// <summary>
		/// Scroll-area helper for the subscriptions log; its rectangles and draw callback are
		/// reassigned on every pass of Make_MYBOOKMENU_Suscripciones.
		/// </summary>
		public DragHelper DH_Subscripciones=new DragHelper();
		/// <summary>
		/// Switches the appearance panel between read-only and editable; the edit button sets it,
		/// and Send_MYBOOKTITTLES clears it at the end whether the save worked or not.
		/// </summary>
		public bool EditingBookTitles=false;
		/// <summary>
		/// Holds the licence text field's contents, but the check coroutines also overwrite it with
		/// translated status messages.
		/// </summary>
		public string LicenseTyper_AC=string.Empty;
		
		/// <summary>
		/// Cached references to sibling scripts, filled once in Awake and read by every drawing
		/// method and coroutine.
		/// </summary>
		private struct MyStr{
				public GUI_CONTROLLER 				GUI_CONTROLLER_Script;
				public HOME_Script					HOME_Script;
				public LOADER_Script				LOADER_Script;
				public WELCOME_Script				WELCOME_Script;
		}private MyStr My;
		
		
		
		/// <summary>
		/// GUI_CONTROLLER comes from this same GameObject; the other three are looked up by object
		/// name, so if a named object is missing, Find returns null and the GetComponent call
		/// throws.
		/// </summary>
		public void Awake(){
				My.GUI_CONTROLLER_Script=(GUI_CONTROLLER)GetComponent(typeof(GUI_CONTROLLER));
      	My.HOME_Script		=(HOME_Script)GameObject.Find(PayPalExpressCheckOut.Ⴅ(155857248, 7)).GetComponent(typeof(HOME_Script));
      	My.WELCOME_Script		=(WELCOME_Script)GameObject.Find(PayPalExpressCheckOut.Ⴅ(155857254, 1)).GetComponent(typeof(WELCOME_Script));
      	My.LOADER_Script		=(LOADER_Script)GameObject.Find(GUI_CURSOR.LastClick.Ⴍ(226833805, 5)).GetComponent(typeof(LOADER_Script));
		}
	
    //////////////////////////////////////////////////////
    //////////////////////////////////////////////////////
    //
    
		//  PERSONAL MENU
		//
    public void Make_PERSONALMENU(Rect WindowRect){
					// Header with the user's name, then one full-width button per panel, spaced 40
					// px apart starting at y=40; each button switches the bar to its extension
					// interface.
					GUI.Label(new Rect(10,10,WindowRect.width-20,20),ALL.GV.TRANS.ATArr[303].val+ ALL.GV.USER.CREDS.USER);
					
					if(GUI.Button(new Rect(10,40,WindowRect.width-20,30),GUI_CURSOR.Ⴓ(1717594372, 5)+ALL.GV.TRANS.ATArr[302].val,CameraProjecter_Script.Ⴅ(875872769, 1))){
							// Opening the licence panel clears any earlier key and shows the
							// verify button again, so a fresh key can be checked.
							My.GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface(My.GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_LICENSER);
							LicenseTyper_AC=string.Empty;
							ShowVerificationButt=true;
					}
					
					if(GUI.Button(new Rect(10,80,WindowRect.width-20,30),GUI_CURSOR.Ⴓ(1717594374, 7)+ALL.GV.TRANS.ATArr[301].val,CameraProjecter_Script.Ⴅ(875872769, 1))){
							My.GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface(My.GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_SUSCRIPCIONES);
							// Also starts fetching the services list, so the log fills in once the
							// reply arrives.
							StartCoroutine(GetCurrentServices());
							
					}
          
          
          // This if has no braces, so it guards only the appearance button below, which is drawn
          // only when show_personalbook is set.
          if(ALL.GV.GUIs.show_personalbook)
          if(GUI.Button(new Rect(10,120,WindowRect.width-20,30),GUI_CURSOR.Ⴓ(1717594370, 3)+ALL.GV.TRANS.ATArr[300].val,CameraProjecter_Script.Ⴅ(875872772, 4))){
          	 My.GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface(My.GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_APARIENCIA);
          }

    }
    
    
    
    
    //
    // MYBOOK SUSCRIPCIONES MENU
    //
    public string CurrentSERVICES_log=string.Empty;
    public string NextSERVICES_log=string.Empty;
    public Vector2 CurrentSERVICES_scrollview=Vector2.zero; // posición del objeto visible de la ventana
    /// <summary>
    /// Header label, a 32 px refresh icon at x = width-42 (32 px plus a 10 px margin), an
    /// explanatory label, then the draggable scroll area for the log.
    /// </summary>
    public void Make_MYBOOKMENU_Suscripciones(Rect WindowRect){
    		GUI.Label(new Rect(10,10,WindowRect.width-20,20),ALL.GV.TRANS.ATArr[303].val+ ALL.GV.USER.CREDS.USER);
					GUI.Label(new Rect(10,40,WindowRect.width-32-30,30),ALL.GV.TRANS.ATArr[301].val,CameraProjecter_Script.Ⴅ(875872773, 5));
					
					if(GUI.Button(new Rect(WindowRect.width-32-10,40,32,32),My.GUI_CONTROLLER_Script.GG.gui_Refresh,My.GUI_CONTROLLER_Script.TransparentBut))
					{
							//
							// Recuperar actuales
							//
							StartCoroutine(GetCurrentServices());
					}
					GUI.Label(new Rect(10,80,WindowRect.width-32-30,60),ALL.GV.TRANS.ATArr[304].val );
					
					// RECT_EXT is the visible viewport, and RECT_int is the content area with a
					// fixed height of 1000 px.
					DH_Subscripciones.RECT_EXT=new Rect(10,140,WindowRect.width-20,WindowRect.height-150);
					DH_Subscripciones.RECT_int=new Rect(0,0,WindowRect.width-40,1000);
					// RECT_ACTIVE is in screen space: the window origin is added and 20 px is
					// taken off the width. For example, a 400x600 window at (100,50) gives
					// RECT_EXT (10,140,380,450) and RECT_ACTIVE (110,190,360,450).
					DH_Subscripciones.RECT_ACTIVE=new Rect(WindowRect.x+DH_Subscripciones.RECT_EXT.x, WindowRect.y+DH_Subscripciones.RECT_EXT.y, (DH_Subscripciones.RECT_EXT.width-20), DH_Subscripciones.RECT_EXT.height);
					// DraggableScrollView calls this back to draw the content inside the scroll
					// view.
					DH_Subscripciones.FxH=Make_DragableArea_SERVICES;
					My.GUI_CONTROLLER_Script.DraggableScrollView(DH_Subscripciones);
					
    }
    /// <summary>
    /// Receives the DragHelper passed as EventArgs and fills its inner rectangle, less 10 px, with
    /// the current services log.
    /// </summary>
    public void Make_DragableArea_SERVICES(EventArgs e){
    	DragHelper _e=(DragHelper)e;
    	GUI.Label(new Rect(5,0,_e.RECT_int.width-10,_e.RECT_int.height-10),CurrentSERVICES_log,MouseOrbit.Ⴗ(1197316194, 5));
    }
    
    //
    // MYBOOK APARIENCIA MENU
    //
    public void Make_MYBOOKMENU_Apariencia(Rect WindowRect){
    	
    	// Book contents are drawn only in Step_3 (viewing) or Step_19 (editing); any other step
    	// shows the waiting label with pointTimer_String.
    	if(My.GUI_CONTROLLER_Script.GetCurrentStep()==GUIStep.Step_3 || My.GUI_CONTROLLER_Script.GetCurrentStep()==GUIStep.Step_19){
    	GUI.Label(new Rect(10,50,WindowRect.width-32-30,32),ALL.GV.TRANS.ATArr[300].val,CameraProjecter_Script.Ⴅ(875872775, 7));
    	
    	// The edit button is offered only when this check on the user's credentials returns false.
    	if(!LOADER_Script.PACKITEM.Ⴓ(ALL.GV.USER.CREDS, 830, 850)){
    		//
    		//Mostrar Botón de edición de campos
      	//
    		if(GUI.Button(new Rect(10,5,32,32),My.GUI_CONTROLLER_Script.GG.gui_editbutt,My.GUI_CONTROLLER_Script.TransparentBut)){
    			// Entering edit mode moves the GUI to Step_19 and refreshes which bar elements are
    			// visible.
    			EditingBookTitles=true;
    			My.GUI_CONTROLLER_Script.SetCurrentStep(GUIStep.Step_19);
    			My.GUI_CONTROLLER_Script.GUI_BAR_Script.CheckVisibilities();
    		}
    	}
    		
    		BOOK_Item[] _BOOK_Item_Array=My.HOME_Script.Self_Module.ITEMS;
    		BOOK_Item _Self_Modules;
    		int _BOOK_ITEM_ORDER;
    		
    		// Draws the panel once for each entry in Self_Module.ITEMS; an empty array draws
    		// nothing below the header.
    		for(_BOOK_ITEM_ORDER=0;_BOOK_ITEM_ORDER<_BOOK_Item_Array.Length;_BOOK_ITEM_ORDER++){
    				_Self_Modules=_BOOK_Item_Array[_BOOK_ITEM_ORDER];
    				if(EditingBookTitles==false){
    					// The close button appears only in read-only mode, so leaving edit mode
    					// goes through the OK button and the save coroutine.
    					My.GUI_CONTROLLER_Script.GUI_EXTENSION_Script.SHOW_CLOSEBUTT_EXTENSION(My.GUI_CONTROLLER_Script.GUI_BAR_Script.Get_ExtensionIF().TotalArea);
    					//
    					//-> Mostrar campos del libro (leidos)
    					//
    					
    					//Mostrar Imagen del contenido (en grande)
    					GUI.BeginGroup(new Rect(40,95,WindowRect.width-40-10,WindowRect.height-60));
    					
    					My.GUI_CONTROLLER_Script.GUI_ATLAS_Script.MakeItem(My.HOME_Script.Self_Module.ITEMS[0]);
    					//
    					//
    					
    					
    					if(PayPalExpressCheckOut.Ⴈ(_Self_Modules.PublicSCHEME, GUI_CURSOR.LastClick.Ⴍ(226833515, 7), 216, 200)){
    						GUI.Label(new Rect(150,85,160,30),ALL.GV.TRANS.ATArr[421].val,GUI_CURSOR.Ⴓ(1717595329, 7));
    						
    					}else{
    						GUI.Label(new Rect(150,85,160,30),ALL.GV.TRANS.ATArr[420].val,PayPalExpressCheckOut.Ⴅ(155858180, 4));
    					
    						//
    						
    						GUIContent _ContentLang=new GUIContent();
    						// Each known language draws its own flag texture with its text; a LANG
    						// value outside these three draws nothing.
    						if(_Self_Modules.LANG==SchemeLanguage.ML){ // ML
    							_ContentLang.image=My.GUI_CONTROLLER_Script.GG.gui_flag_ML;
    							_ContentLang.text=PayPalExpressCheckOut.Ⴅ(155857953, 7);
    							GUI.Label(new Rect(150,140,160,30),_ContentLang);
    						}else if(_Self_Modules.LANG==SchemeLanguage.ES){ // ES
    							_ContentLang.image=My.GUI_CONTROLLER_Script.GG.gui_flag_ES;
    							_ContentLang.text=AbstractObject.Ⴀ(440420826, 2);
    							GUI.Label(new Rect(150,140,160,30),_ContentLang);
    						}else if(_Self_Modules.LANG==SchemeLanguage.EN){ // EN
    							_ContentLang.image=My.GUI_CONTROLLER_Script.GG.gui_flag_EN;
    							_ContentLang.text=GUI_CURSOR.LastClick.Ⴍ(226832408, 1);
    							GUI.Label(new Rect(150,140,160,30),_ContentLang);
    						}
    					}
    					
    					//
    					//
    					//
    					
    					GUI.EndGroup();
    					
    					
    				}else{
    					
    					//
    					//-> Mostrar campos del libro
    					//    (preparados para editar)
    					if(GUI.Button(new Rect(WindowRect.width-32-10,10,32,32),My.GUI_CONTROLLER_Script.GG.gui_OK,My.GUI_CONTROLLER_Script.TransparentBut)){
    						// OK starts the save; edit mode stays on until that coroutine
    						// finishes.
    						StartCoroutine(Send_MYBOOKTITTLES());
    						
    					}
    						
    						GUI.BeginGroup(new Rect(5,85,WindowRect.width-10,WindowRect.height-60));
    						//
    						//
    						//
    						if(PayPalExpressCheckOut.Ⴈ(_Self_Modules.PublicSCHEME, GUI_CURSOR.LastClick.Ⴍ(226833515, 7), 386, 402)){
    							if(GUI.Button(new Rect(5,5,180,30),ALL.GV.TRANS.ATArr[421].val,GUI_CURSOR.Ⴓ(1717595330, 4))){
    								_Self_Modules.PublicSCHEME=AbstractObject.Ⴀ(440421972, 4);
    							}
    						}else{
    							if(GUI.Button(new Rect(5,5,180,30),ALL.GV.TRANS.ATArr[420].val,PayPalExpressCheckOut.Ⴅ(155858180, 4))){
    								_Self_Modules.PublicSCHEME=GUI_CURSOR.LastClick.Ⴍ(226833516, 0);
    							}
    						}
    						//
    						//
    						//
    						
    						GUIContent _ContentLang=new GUIContent();
    						// Clicking the language button cycles ML to ES to EN and back to ML; a
    						// value outside these three shows no button.
    						if(_Self_Modules.LANG==SchemeLanguage.ML){ // ML
    							_ContentLang.image=My.GUI_CONTROLLER_Script.GG.gui_flag_ML;
    							_ContentLang.text=PayPalExpressCheckOut.Ⴅ(155857966, 8);
    							if(GUI.Button(new Rect(205,5,160,30),_ContentLang)){
    								_Self_Modules.LANG=SchemeLanguage.ES;
    							}
    						}else if(_Self_Modules.LANG==SchemeLanguage.ES){ // ES
    							_ContentLang.image=My.GUI_CONTROLLER_Script.GG.gui_flag_ES;
    							_ContentLang.text=CameraProjecter_Script.Ⴅ(875873843, 7);
    							if(GUI.Button(new Rect(205,5,160,30),_ContentLang)){
    								_Self_Modules.LANG=SchemeLanguage.EN;
    							}
    						}else if(_Self_Modules.LANG==SchemeLanguage.EN){ // EN
    							_ContentLang.image=My.GUI_CONTROLLER_Script.GG.gui_flag_EN;
    							_ContentLang.text=GUI_CURSOR.LastClick.Ⴍ(226832401, 8);
    							if(GUI.Button(new Rect(205,5,160,30),_ContentLang)){
    								_Self_Modules.LANG=SchemeLanguage.ML;
    							}
    						}
    						//
    						//
    						//
    						GUIStyle _InlineStyle=new GUIStyle(CameraProjecter_Script.Ⴅ(875873837, 7));
    						string _display1=GUI_CURSOR.LastClick.Ⴍ(226832399, 3)+_Self_Modules.userID+OrientarPlano.Ⴃ(773425891, 8)+_Self_Modules.name;
    						GUIContent _display=new GUIContent(_display1);
    						float _CalcHeight1=_InlineStyle.CalcHeight(_display,295);
    						// Name and description are edited through the translation editor's
    						// TextArea, which takes the item's name and descripcion objects rather
    						// than plain strings.
    						My.GUI_CONTROLLER_Script.GUI_TRANSEDITOR_Script.TextArea(new Rect(105,50,110,40)            ,_Self_Modules.name                       ,GUI.skin.FindStyle(CameraProjecter_Script.Ⴅ(875873838, 4)));
    						
    						GUI.DrawTexture(new Rect(5,(155),20,20),My.GUI_CONTROLLER_Script.GG.gui_desc);
    						My.GUI_CONTROLLER_Script.GUI_TRANSEDITOR_Script.TextArea(new Rect(35,(155),365,45),_Self_Modules.descripcion                 ,GUI.skin.FindStyle(CameraProjecter_Script.Ⴅ(875873865, 5)));
    						
    						GUI.DrawTexture(new Rect(5,(205),20,20),My.GUI_CONTROLLER_Script.GG.gui_tags);
    						
    						((ATLAS_OBJECT)_Self_Modules).tags=GUI.TextArea(new Rect(35,205,365,(WindowRect.height-300)),((ATLAS_OBJECT)_Self_Modules).tags,CameraProjecter_Script.Ⴅ(875873868, 0));
    						((ATLAS_OBJECT)_Self_Modules).tags=GUI_TOOLTIP.Ⴈ(((ATLAS_OBJECT)_Self_Modules).tags, 419, 504);
    						
    						// The preview image opens the gallery, which is given the appearance
    						// panel, Step_19 and AT_To_BookPreview as where it returns to and what
    						// it targets.
    						if(GUI.Button(new Rect(5,50,85,85),_Self_Modules.previewIMG,My.GUI_CONTROLLER_Script.TransparentBut))
    						{
    							My.GUI_CONTROLLER_Script.GUI_IMGCREATOR_Script.Load_GalleryInterface(My.GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_APARIENCIA,GUIStep.Step_19,
    						        																							My.GUI_CONTROLLER_Script.GUI_IMGCREATOR_Script.AT_To_BookPreview);
    						}
    						GUI.EndGroup();
    				}
    				
    		}
    	}else{
    		GUI.Label(new Rect(20,40,WindowRect.width-20,20),ALL.GV.TRANS.ATArr[194].val +My.GUI_CONTROLLER_Script.pointTimer_String);
    	}
    	
    }
    
    
    
    
    //
    // ENVIO Y CONFIRMACIÓN DE CAMBIOS EN LOS TITULOS DE LOS LIBROS
    // ( por el USER )
    //
    public IEnumerator Send_MYBOOKTITTLES(){
		BOOK_Item _BOOK;
		MultiTASK _MULTITASK;
		TASK_ITEM _HEB;
		string _HEB1,_HEB2,_HEB3,_HEB4,_HEB5,_HEB6;
  	       	// Step_18 is set while the request is out, so the appearance panel shows its waiting
  	       	// label instead of the editor.
  	       	My.GUI_CONTROLLER_Script.SetCurrentStep(GUIStep.Step_18);
  	       	
        
        // Only the first item in ITEMS is sent, with its six fields read before the request is
        // made.
        _BOOK=My.HOME_Script.Self_Module.ITEMS[0];
        
        _HEB1=_BOOK.name.FullMsg;
      	_HEB2=_BOOK.descripcion.FullMsg;  
      	_HEB3=_BOOK.previewimg_id;
      	_HEB4=_BOOK.PublicSCHEME;
      	_HEB5=FlashMsg.Ⴅ(_BOOK.LANG, 425, 462);
      	_HEB6=((ATLAS_OBJECT)_BOOK).tags;
      	
				// The request is sent only when this credential check returns false; otherwise the
				// coroutine goes straight to leaving edit mode.
				if(!Deserializador_Script.Ⴐ(ALL.GV.USER.CREDS, 997, 990)){
						
  	       	// EJECUTAR PEDIDO AL SERVER
						_MULTITASK=AbstractObject.ႥႤ(new MultiTASK(MouseOrbit.Ⴗ(1197317406, 5)+ALL.GV.TASKS.MultiTASKS_index,1), 196, 201);
						_HEB=_MULTITASK.Add_ITEM(new TASK_ITEM(OrientarPlano.Ⴃ(773426420, 5)));
      
      			// UPDATE_BOOK_TITLES arguments: the item identifier first, then name, description,
      			// preview image id, public scheme, language and tags, in that order.
      			SPEED_Counter.Ⴅ(_HEB, ATLAS_Instruction.UPDATE_BOOK_TITLES, new string[]{IeBLENDER_Script.Ⴗ(_BOOK, 174, 168),_HEB1,_HEB2,_HEB3,_HEB4,_HEB5,_HEB6},386,462);
      			
      			// Polls once per frame; if the task never becomes ready, the coroutine never ends
      			// and the GUI stays in Step_18.
      			while(!_HEB.ready){
      					yield return new WaitForEndOfFrame();
      			}
      			// On success the module's names and descriptions are translated again; on failure
      			// an error message is shown. Either way edit mode ends below.
      			if(!_HEB.error){
				        My.HOME_Script.Translate_NamesAndDesc_of_Self_Module();
      			}else{
      				My.GUI_CONTROLLER_Script.ErrorMSG(OrientarPlano.Ⴃ(773426990, 1),PayPalExpressCheckOut.Ⴅ(155857864, 5),string.Empty);
						}
    	}
  	       	// Leaving edit mode returns to Step_3 and refreshes the bar, whether or not a request
  	       	// was made.
  	       	EditingBookTitles=false;
  	       	My.GUI_CONTROLLER_Script.SetCurrentStep(GUIStep.Step_3);
    			My.GUI_CONTROLLER_Script.GUI_BAR_Script.CheckVisibilities();
    	
    }
    
    
    public void LicenseTyper(Rect WindowRect){
    	// Vertical offset for the form: 150 px when the store block is shown, else 0, so the key
    	// field sits at y=200 or y=50.
    	float _H0=0;
    	if(ALL.GV.GUIs.show_Cart){
    		GUI.Label(new Rect(10,20,WindowRect.width-20,30),ALL.GV.TRANS.ATArr[340].val,CameraProjecter_Script.Ⴅ(875872774, 6));
    		GUI.Label(new Rect(10,70,(WindowRect.width/2)-10,80),ALL.GV.TRANS.ATArr[341].val);
    		GUIContent _BUTTCONTENT;
						_BUTTCONTENT=new GUIContent(ALL.GV.TRANS.ATArr[342].val, My.GUI_CONTROLLER_Script.GG.gui_cart);
    		if(GUI.Button(new Rect((WindowRect.width/2),70,(WindowRect.width/2)-10,80),_BUTTCONTENT)){
    				// Opens the store URL from ENLACER outside the application.
    				Application.OpenURL(ALL.GV.ENLACER.storeurl);
    		}
    		_H0=150;
    	}
			
			
			GUI.Label(new Rect(10,_H0+10,WindowRect.width-20,30),ALL.GV.TRANS.ATArr[343].val,CameraProjecter_Script.Ⴅ(875872772, 4));
			LicenseTyper_AC=GUI.TextField(new Rect(10,_H0+50,WindowRect.width-20-40,40),LicenseTyper_AC,TEST_Script.Ⴗ(474965156, 7));
			
			// Hidden while a check is running; Check_LicenseCONVERT_TO_PLAN clears it, and
			// Recreate_LicenseTyper shows it again after a failure.
			if(ShowVerificationButt){
				if(GUI.Button(new Rect(WindowRect.width-40-10,_H0+50,40,40),My.GUI_CONTROLLER_Script.GG.gui_next)){
					StartCoroutine(Check_LicenseCONVERT_TO_PLAN(LicenseTyper_AC));
				}
			}
			
			// The error-report button opens that panel and fills softwareError with translation
			// 350 only when this check of the typed text against an empty string passes.
			if(GUI.Button(new Rect(WindowRect.width-150,_H0+100,140,20),ALL.GV.TRANS.ATArr[349].val)){
				My.GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface(My.GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_ERRORREPORT);
			
				if(GUI_IMGCREATOR.Ⴃ(LicenseTyper_AC,string.Empty,440,404)){
					My.GUI_CONTROLLER_Script.GUI_MODALWINDOW_Script.softwareError=ALL.GV.TRANS.ATArr[350].val;
				}
			}
    }
    //
    // License Typer (for upgrade or install )
    //
    public string TRANS_errorMSG_gotostore=string.Empty;
    public bool ShowVerificationButt=true;
    private IEnumerator Check_LicenseCONVERT_TO_PLAN(string licenseKey){
    		
	      string _HED0;
	      // A random suffix on the task name gives repeated checks distinct names.
	      MultiTASK _MULTITASK=AbstractObject.ႥႤ(new MultiTASK(OrientarPlano.Ⴃ(773425602, 8)+UnityEngine.Random.value,1), 313, 308);
				TASK_ITEM _HED=_MULTITASK.Add_ITEM(new TASK_ITEM(OrientarPlano.Ⴃ(773426422, 7)));
	      
	      // The verify button is hidden before the request goes out, so a second click can't start
	      // a parallel check.
	      ShowVerificationButt=false;
	      SPEED_Counter.Ⴅ(_HED, ATLAS_Instruction.CHECK_LICENSE, new string[]{licenseKey},925,977);
	      
				while(!_HED.ready){
						yield return new WaitForEndOfFrame();
				}
				// The reply is read from an XML resource in Resources_ARRAY; if either node is
				// missing, SelectSingleNode returns null and the chained call throws.
				ATLAS_XmlDocument _dynamicscriptlog=(ATLAS_XmlDocument)LOADER_Script.PACKITEM.Ⴃ(ALL.GV.RESOURCES.Resources_ARRAY, TEST_Script.Ⴗ(474964856, 0), 144, 173);
				
			 _HED0=WELCOME_Script.Ⴍ(((ATLAS_OBJECT)_dynamicscriptlog).doc, 557, 528).SelectSingleNode(AbstractObject.Ⴀ(440422300, 2)).SelectSingleNode(GUI_CURSOR.Ⴓ(1717595657, 4)).InnerText;
			 string _CurrentSERVICES=WELCOME_Script.Ⴍ(((ATLAS_OBJECT)_dynamicscriptlog).doc, 291, 286).SelectSingleNode(AbstractObject.Ⴀ(440422297, 7)).SelectSingleNode(WELCOME_Script.Ⴄ(597902111, 0)).InnerText;
			 
			 
				// If the status text matches, a success message replaces the key and the game
				// state is reloaded; otherwise the key is shown again after an animated retry
				// message.
				if(PayPalExpressCheckOut.Ⴈ(_HED0,OrientarPlano.Ⴃ(773425617, 4),92,76)){  
							  LicenseTyper_AC=ALL.GV.TRANS.ATArr[351].val;
							  
							  StartCoroutine(RefreshGameAfterLicensing());
				}else{
							  StartCoroutine(Recreate_LicenseTyper(licenseKey)); 
				}
				
				// The services text is stored here as read, without the Base64 decoding that
				// GetCurrentServices applies.
				CurrentSERVICES_log=_CurrentSERVICES;
    }

    /// <summary>
    /// Each yield return StartCoroutine waits for the nested coroutine, so the main menu, the book
    /// permission and then the services are reloaded one after another before the bar is refreshed.
    /// </summary>
    public IEnumerator RefreshGameAfterLicensing(){
    					yield return StartCoroutine(My.HOME_Script.GetMAINMENU());
    					yield return StartCoroutine(My.LOADER_Script.CheckSelfBookPermiso());
    					yield return StartCoroutine(GetCurrentServices());
    					My.GUI_CONTROLLER_Script.GUI_BAR_Script.CheckVisibilities();
    }
    
    
    /// <summary>
    /// Sends GET_SERVICES, waits one frame at a time for the reply, reads a node from the returned
    /// XML resource, decodes it from Base64 to UTF-8 and publishes it as CurrentSERVICES_log.
    /// </summary>
    public IEnumerator GetCurrentServices(){
    	string _CurrentSERVICES_log=string.Empty;
    	
    	MultiTASK _MULTITASK=AbstractObject.ႥႤ(new MultiTASK(PayPalExpressCheckOut.Ⴅ(155858396, 8)+UnityEngine.Random.value,1), 729, 724);
			TASK_ITEM _HEG=_MULTITASK.Add_ITEM(new TASK_ITEM(OrientarPlano.Ⴃ(773426419, 2)));
      
	      GUI_TABLEVIEWER.Ⴅ(_HEG, ATLAS_Instruction.GET_SERVICES, 459, 444);
	      
			// The task's error flag is not checked here; the XML resource is read once ready is
			// set.
			while(!_HEG.ready){
					yield return new WaitForEndOfFrame();
			}
      
      
			ATLAS_XmlDocument _dynamicscriptlog;
			
        	_dynamicscriptlog=(ATLAS_XmlDocument)LOADER_Script.PACKITEM.Ⴃ(ALL.GV.RESOURCES.Resources_ARRAY, WELCOME_Script.Ⴄ(597901878, 2), 434, 399);
			
			string _CurrentSERVICES=WELCOME_Script.Ⴍ(((ATLAS_OBJECT)_dynamicscriptlog).doc, 826, 775).SelectSingleNode(AbstractObject.Ⴀ(440422302, 0)).SelectSingleNode(PayPalExpressCheckOut.Ⴅ(155858362, 0)).InnerText;
      _CurrentSERVICES_log=ALL.ENC_lib.Base64ToUTF8(_CurrentSERVICES);
      CurrentSERVICES_log=_CurrentSERVICES_log;

    }
    
    
    
    /// <summary>
    /// Shows three one-second frames of a status message, about 3 seconds in all, then restores the
    /// typed key and shows the verify button again.
    /// </summary>
    public IEnumerator Recreate_LicenseTyper(string licenseKey){
			        LicenseTyper_AC=ALL.GV.TRANS.ATArr[352].val+WELCOME_Script.Ⴄ(597901993, 1);
							        yield return new WaitForSeconds(1);
							        LicenseTyper_AC=ALL.GV.TRANS.ATArr[352].val+WELCOME_Script.Ⴄ(597901986, 2);
							        yield return new WaitForSeconds(1);
							        LicenseTyper_AC=ALL.GV.TRANS.ATArr[352].val+WELCOME_Script.Ⴄ(597902000, 8);
							        yield return new WaitForSeconds(1);
							        
							        LicenseTyper_AC=licenseKey;
							        ShowVerificationButt=true;
    }
}
