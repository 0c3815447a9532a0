using UnityEngine;
using ALL;
using static ALL.GUI_lib;

public class GUI_EXTENSION : MonoBehaviour {

// ======================================================================================================================
// INIT =================================================================================================================
// ======================================================================================================================
GUI_CONTROLLER GC;//•• Main GUI controller
TEST_Script igc;//•• To get values from those scripts
public InterfaceWindow IF_EXT_LOGIN=new InterfaceWindow();
public InterfaceWindow IF_EXT_TUTORIAL=new InterfaceWindow();
public InterfaceWindow IF_EXT_LIBRARY=new InterfaceWindow();
public InterfaceWindow IF_EXT_BOOK=new InterfaceWindow();
public InterfaceWindow IF_EXT_PAGE=new InterfaceWindow();
public InterfaceWindow IF_EXT_PUZZLE=new InterfaceWindow();
public InterfaceWindow IF_EXT_CREATIONS=new InterfaceWindow();
public InterfaceWindow IF_EXT_LOADINGCOMP=new InterfaceWindow();
public InterfaceWindow IF_EXT_TIMELINE_easy=new InterfaceWindow();
public InterfaceWindow IF_EXT_TIMELINE=new InterfaceWindow();
public InterfaceWindow IF_EXT_DESLIZADOR=new InterfaceWindow();
public InterfaceWindow IF_EXT_PERSONAL=new InterfaceWindow();
public InterfaceWindow IF_EXT_SUSCRIPCIONES=new InterfaceWindow();
public InterfaceWindow IF_EXT_LICENSER=new InterfaceWindow();
public InterfaceWindow IF_EXT_APARIENCIA=new InterfaceWindow();
public InterfaceWindow IF_EXT_EDITLABEL=new InterfaceWindow();
public InterfaceWindow IF_EXT_OPCIONES=new InterfaceWindow();
public InterfaceWindow IF_EXT_ERRORREPORT=new InterfaceWindow();
public InterfaceWindow IF_EXT_RESOLUTIONS=new InterfaceWindow();
public InterfaceWindow IF_EXT_HISTOLOGY=new InterfaceWindow();
public InterfaceWindow IF_EXT_TEST_Creator=new InterfaceWindow();
public InterfaceWindow IF_EXT_TEST_FindWord=new InterfaceWindow();
public InterfaceWindow IF_EXT_TEST_FindPoint=new InterfaceWindow();
public InterfaceWindow IF_EXT_TEST_WrongAnswers=new InterfaceWindow();
public InterfaceWindow IF_EXT_TRANSEDITOR=new InterfaceWindow();
public InterfaceWindow IF_EXT_IMGCREATOR=new InterfaceWindow();
public InterfaceWindow IF_EXT_TABLEVIEWER=new InterfaceWindow();
public InterfaceWindow IF_EXT_SOCIALEXTENSION=new InterfaceWindow();

public void Awake(){
 GC=GameObject.Find("GUI CONTROLLER").GetComponent<GUI_CONTROLLER>();
 igc=Camera.main.GetComponent<TEST_Script>();//•• To get values from those scripts
IF_EXT_LOGIN.Set_InterfaceFx(EXT_LOGIN);
}


public  void Generate_InterfaceWindows(){
//Login
IF_EXT_LOGIN.Set_InterfaceFx(EXT_LOGIN);
IF_EXT_TUTORIAL.Set_InterfaceFx(EXT_TUTORIAL);
//
IF_EXT_LIBRARY.Set_InterfaceFx(EXT_LIBRARY);
IF_EXT_BOOK.Set_InterfaceFx(EXT_BOOK);
//
IF_EXT_PAGE.Set_InterfaceFx(EXT_PAGE);
IF_EXT_PUZZLE.Set_InterfaceFx(EXT_PUZZLE);
//
IF_EXT_CREATIONS.Set_InterfaceFx(EXT_CREATIONS);
IF_EXT_LOADINGCOMP.Set_InterfaceFx(EXT_LOADINGCOMP);
//
IF_EXT_TIMELINE_easy.Set_InterfaceFx(EXT_TIMELINE_easy);
IF_EXT_TIMELINE.Set_InterfaceFx(EXT_TIMELINE);
//
IF_EXT_DESLIZADOR.Set_InterfaceFx(EXT_DESLIZADOR);
IF_EXT_PERSONAL.Set_InterfaceFx(EXT_PERSONAL);
//
IF_EXT_SUSCRIPCIONES.Set_InterfaceFx(EXT_SUSCRIPCIONES);
IF_EXT_LICENSER.Set_InterfaceFx(EXT_LICENSER);
//
IF_EXT_APARIENCIA.Set_InterfaceFx(EXT_APARIENCIA);
IF_EXT_EDITLABEL.Set_InterfaceFx(EXT_EDITLABEL);
//
IF_EXT_OPCIONES.Set_InterfaceFx(EXT_OPCIONES);
IF_EXT_ERRORREPORT.Set_InterfaceFx(EXT_ERRORREPORT);
//
IF_EXT_RESOLUTIONS.Set_InterfaceFx(EXT_RESOLUTIONS);
IF_EXT_HISTOLOGY.Set_InterfaceFx(EXT_HISTOLOGY);
//
IF_EXT_TEST_Creator.Set_InterfaceFx(EXT_TEST_Creator);
IF_EXT_TEST_FindWord.Set_InterfaceFx(EXT_TEST_FindWord);
//
IF_EXT_TEST_FindPoint.Set_InterfaceFx(EXT_TEST_FindPoint);
IF_EXT_TEST_WrongAnswers.Set_InterfaceFx(EXT_TEST_WrongAnswers);
//
IF_EXT_TRANSEDITOR.Set_InterfaceFx(EXT_TRANSEDITOR);
IF_EXT_IMGCREATOR.Set_InterfaceFx(EXT_IMGCREATOR);
//
IF_EXT_TABLEVIEWER.Set_InterfaceFx(EXT_TABLEVIEWER);
IF_EXT_SOCIALEXTENSION.Set_InterfaceFx(EXT_SOCIALEXTENSION);
//
IF_EXT_PAGE.menu.items=new menuItem[4];
IF_EXT_PAGE.menu.items[0]=new menuItem();
 IF_EXT_PAGE.menu.items[0].rootMenu=IF_EXT_PAGE.menu;
 IF_EXT_PAGE.menu.items[0].GC=new GUIContent(GV.TRANS.ATArr[227].val,GC.GG.gui_editbutt);
 IF_EXT_PAGE.menu.items[0].Set_Fx(GC.GUI_INFORMACION_Script.TOOGLE_EditMode);
 IF_EXT_PAGE.menu.items[0].Set_ConditionFx(EXT_PAGE_MENUCONDITIONS_EditMode_ON);
 IF_EXT_PAGE.menu.items[0].closemenu=true;
IF_EXT_PAGE.menu.items[1]=new menuItem();
 IF_EXT_PAGE.menu.items[1].rootMenu=IF_EXT_PAGE.menu;
 IF_EXT_PAGE.menu.items[1].GC=new GUIContent(GV.TRANS.ATArr[226].val,GC.GG.gui_editbutt);
 IF_EXT_PAGE.menu.items[1].Set_Fx(GC.GUI_INFORMACION_Script.TOOGLE_EditMode);
 IF_EXT_PAGE.menu.items[1].Set_ConditionFx(EXT_PAGE_MENUCONDITIONS_EditMode_OFF);
 IF_EXT_PAGE.menu.items[1].closemenu=true;
IF_EXT_PAGE.menu.items[2]=new menuItem();
 IF_EXT_PAGE.menu.items[2].rootMenu=IF_EXT_PAGE.menu;
 IF_EXT_PAGE.menu.items[2].GC=new GUIContent(GV.TRANS.ATArr[231].val,GC.GUI_BAR_Script.UIBut_SELFBOOK);
 IF_EXT_PAGE.menu.items[2].Set_Fx(GC.GUI_BOOK_Script.Load_my_Scheme_ForSavingPag);
 IF_EXT_PAGE.menu.items[2].Set_ConditionFx(EXT_PAGE_MENUCONDITIONS_SaveToBook);
 IF_EXT_PAGE.menu.items[2].closemenu=true;
IF_EXT_PAGE.menu.items[3]=new menuItem();
 IF_EXT_PAGE.menu.items[3].rootMenu=IF_EXT_PAGE.menu;
 IF_EXT_PAGE.menu.items[3].GC=new GUIContent(GV.TRANS.ATArr[224].val,GC.GG.gui_autor);
 IF_EXT_PAGE.menu.items[3].Set_Fx(GC.GUI_INFORMACION_Script.ViewAutor);
 IF_EXT_PAGE.menu.items[3].Set_ConditionFx(EXT_PAGE_MENUCONDITIONS_ViewAutor);
 IF_EXT_PAGE.menu.items[3].closemenu=true;

 }//════  END OF Generate_InterfaceWindows ════

public void RenderMenu(InterfaceWindow IFW){//██████████████████ START OF RenderMenu  (void)███████████████████████████████████████
 IFW.menu.Area.width=IFW.TotalArea.width;
 IFW.menu.Area.height=30f;//The height is 30px
  int itemcount=0;
 if(IFW.menu.ItemsVisibles>0){
 if(GUI.Button (new Rect(5f,2f,24,24),GC.GG.gui_menu,GC.TransparentBut)) {IFW.menu.Displayed=!IFW.menu.Displayed;}
 if(IFW.menu.Displayed){
  for(int I=0; I<IFW.menu.items.Length; I++){//▬▬▬▬▬ ITEMS DRAWING  ▬▬▬▬▬▬▬▬▬▬
   if(IFW.menu.items[I].enabled){
   if(GUI.Button (new Rect(5, (itemcount+1)*40, Mathf.Min(200f,IFW.TotalArea.width-10),36f), IFW.menu.items[I].GC,GC.menuItem_Style)) {
     IFW.menu.items[I].Launch_Fx(new System.EventArgs());
    }
    IFW.menu.Area.height+=40f;//adds 40px of height per each item
    itemcount+=1;
  }}//▬ ITEMS DRAWING Loop END▬
  IFW.menu.Area.height+=20f;
 }}//•• DISPLAYED End
}//█████████████████▬▬▬▬▬ END OF RenderMenu  (void)▬▬▬▬▬▬▬██████████████████




public void EXT_LOGIN(System.EventArgs e){//██████████████████ START OF ▬EXT_LOGIN▬███████████████████████████████████████
//▬▬▬ ajustar el width al disponible restando el espacio ocupado por las opciones estándar (irán desde el centro a la izq)
IF_EXT_LOGIN.TotalArea.x=GC.GUI_BAR_Script.BAR_windowRectangle.width;
IF_EXT_LOGIN.TotalArea.y=-1f;
IF_EXT_LOGIN.TotalArea.width=GC.ScreenWidthCorrected+2f-IF_EXT_LOGIN.TotalArea.x;
//▬▬▬ ajustar el height para que cubra la pantalla
IF_EXT_LOGIN.TotalArea.height=GC.ScreenHeightCorrected+5;
//▬▬▬ Contenidos
GC.GUI_LOGIN_Script.MakeCONTENTS(IF_EXT_LOGIN.TotalArea);
}//▬▬▬▬ END OF EXT_LOGIN (void)


public void EXT_TUTORIAL(System.EventArgs e){//██████████████████ START OF ▬EXT_TUTORIAL▬███████████████████████████████████████
//▬▬▬ ajustar el width al disponible restando el espacio ocupado por las opciones estándar (irán desde el centro a la izq)
IF_EXT_TUTORIAL.TotalArea.x=GC.GUI_BAR_Script.BAR_windowRectangle.width;
IF_EXT_TUTORIAL.TotalArea.y=-1f;
IF_EXT_TUTORIAL.TotalArea.width=300;
//▬▬▬ ajustar el height para que cubra la pantalla
IF_EXT_TUTORIAL.TotalArea.height=GC.ScreenHeightCorrected+5;
//▬▬▬ Contenidos
GC.GUI_TUTORIAL_Script.MakeCONTENTS(IF_EXT_TUTORIAL.TotalArea);
SHOW_CLOSEBUTT_EXTENSION(IF_EXT_TUTORIAL.TotalArea);
}//▬▬▬▬ END OF ▬EXT_TUTORIAL▬ (void)


public void EXT_LIBRARY(System.EventArgs e){//██████████████████ START OF ▬EXT_LIBRARY▬███████████████████████████████████████
IF_EXT_LIBRARY.TotalArea=GC.MainArea;
//▬▬▬ Contenidos
GC.GUI_ATLAS_Script.Make_LIBRARY(IF_EXT_LIBRARY.TotalArea);
if (GC.GetCurrentStep()==GUIStep.T3_LIBRARY){SHOW_CLOSEBUTT_EXTENSION(IF_EXT_LIBRARY.TotalArea);}
}//▬▬▬▬ END OF ▬EXT_LIBRARY▬ (void)


public void EXT_BOOK(System.EventArgs e){//██████████████████ START OF ▬EXT_BOOK▬███████████████████████████████████████
IF_EXT_BOOK.TotalArea=GC.MainArea;
//▬▬▬ Contenidos
GC.GUI_BOOK_Script.Make_CONTENTS(IF_EXT_BOOK.TotalArea);
if (GC.GetCurrentStep()==GUIStep.T3_LIBRARY){SHOW_CLOSEBUTT_EXTENSION(IF_EXT_BOOK.TotalArea);}
}//▬▬▬▬ END OF ▬EXT_BOOK▬ (void)


public void EXT_PAGE(System.EventArgs e){//███ START OF ▬EXT_PAGE▬ 08/02/2014 ██████████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_PAGE.TotalArea.x=GC.MainArea.x;
IF_EXT_PAGE.TotalArea.y=GC.MainArea.y;
//▬▬▬ From now we adapt the size to the current panel
if(GV.USER.CREDS.sus.DEV_u_){IF_EXT_PAGE.menu.Area.height=0;}
else{IF_EXT_PAGE.menu.Area.height=40;
RenderMenu(IF_EXT_PAGE);}
if(GC.GUI_INFORMACION_Script.Informacion_CompactView && !GC.GUI_INFORMACION_Script.Informacion_EditMode)
   {if(GC.GUI_INFORMACION_Script.HORIZONTAL){IF_EXT_PAGE.TotalArea.width=GC.MainArea.width;IF_EXT_PAGE.TotalArea.height=120;}
   else{IF_EXT_PAGE.TotalArea.width=120;IF_EXT_PAGE.TotalArea.height=GC.MainArea.height;
        if (IF_EXT_PAGE.TotalArea.height>GC.ScreenHeightCorrected)
           {IF_EXT_PAGE.TotalArea.height=GC.ScreenHeightCorrected+4;//Porque el TotalArea sale en la práctica +4 o más riba del Borde redondeado
            IF_EXT_PAGE.TotalArea.width+=20;
           }
       }
   }
else {IF_EXT_PAGE.TotalArea.width=444;IF_EXT_PAGE.TotalArea.height=GC.ScreenHeightCorrected+4;}
//▬▬▬ Ajustamos el área donde van los inputdelmedio
IF_EXT_PAGE.MainArea.x=0;
IF_EXT_PAGE.MainArea.y=IF_EXT_PAGE.menu.Area.height;
IF_EXT_PAGE.MainArea.width=IF_EXT_PAGE.TotalArea.width;
IF_EXT_PAGE.MainArea.height=IF_EXT_PAGE.TotalArea.height-IF_EXT_PAGE.menu.Area.height;
GC.GUI_INFORMACION_Script.MakeINFORMACION_bar_SUB(IF_EXT_PAGE.MainArea,IF_EXT_PAGE);
if(GC.GUI_INFORMACION_Script.Informacion_EditMode){GC.GUI_TRANSEDITOR_Script.ShowLangSwitcher(new Rect(IF_EXT_PAGE.menu.Area.width-80,0f,24,32));}
SHOW_CLOSEBUTT_EXTENSION(IF_EXT_PAGE.menu.Area);
}//███████████████▬▬▬▬▬▬▬██ END OF ▬EXT_PAGE▬ (void) ▬▬▬██████████████████████████████████


public void EXT_PAGE_MENUCONDITIONS_EditMode_ON(System.EventArgs e){//██████████████████████████████████████████████████████████
((menuItem)e).enabled=false;((menuItem)e).visible=false;
if(GV.GUIs.show_personalbook && !GC.GUI_INFORMACION_Script.Informacion_EditMode)
     {if(GV.PAGs.selectedPAG.IsMINE){((menuItem)e).enabled=true;((menuItem)e).visible=true;}
          else{if(!GV.PAGs.selectedPAG.NeverModified){((menuItem)e).enabled=true;((menuItem)e).visible=true;}
               else{if(!GV.PAGs.selectedPAG.anticopy){((menuItem)e).enabled=true;((menuItem)e).visible=true;}}
      }}
} //════████████████ END OF ▬EXT_PAGE_MENUCONDITIONS_EditMode_ON▬ (void) ▬▬▬████████████████████


public void EXT_PAGE_MENUCONDITIONS_EditMode_OFF(System.EventArgs e){//██████████████████████████████████████████████████████████
((menuItem)e).enabled=false;((menuItem)e).visible=false;
if(GC.GUI_INFORMACION_Script.Informacion_EditMode){((menuItem)e).enabled=true;((menuItem)e).visible=true;}
}//████████████████████████████████████████▬▬▬████████████████████


public void EXT_PAGE_MENUCONDITIONS_SaveToBook(System.EventArgs e){//█████████████████████████████████████████████████████████████
((menuItem)e).enabled=false;((menuItem)e).visible=false;
if(GC.GUI_INFORMACION_Script.Informacion_EditMode){((menuItem)e).enabled=true;((menuItem)e).visible=true;}
}//████████████████████████████████████████▬▬▬████████████████████


public void EXT_PAGE_MENUCONDITIONS_ViewAutor(System.EventArgs e){//█████████████████████████████████████████████████████████████████
((menuItem)e).enabled=false;((menuItem)e).visible=false;
if(!GC.GUI_INFORMACION_Script.Informacion_EditMode)
    {if(GC.GUI_INFORMACION_Script.Informacion_CompactView)
        {if(GV.PAGs.selectedPAG.autor.FullMsg!=string.Empty){((menuItem)e).enabled=true;((menuItem)e).visible=true;}
     }}
} //████████████████████████████████████████▬▬▬████████████████████



public void EXT_PUZZLE  (System.EventArgs e){//██████████████████ START OF ▬EXT_PUZZLE▬███████████████████████████████████████
if(GC.GUI_SHORTCUTS_Script.compact)
    {IF_EXT_PUZZLE.TotalArea.x=GC.MainArea.x+10f;
     IF_EXT_PUZZLE.TotalArea.y=GC.MainArea.y+10f;
     IF_EXT_PUZZLE.TotalArea.width=60f;IF_EXT_PUZZLE.TotalArea.height=60f;}
else{IF_EXT_PUZZLE.TotalArea.x=GC.MainArea.x;
     IF_EXT_PUZZLE.TotalArea.y=GC.MainArea.y;
     IF_EXT_PUZZLE.TotalArea.width=GC.GUI_SHORTCUTS_Script.AnchoAlto+20f;
     IF_EXT_PUZZLE.TotalArea.height=GC.MainArea.height;
}
//▬▬▬ Contenidos
GC.GUI_SHORTCUTS_Script.MakeCONTENTS(IF_EXT_PUZZLE.TotalArea);
SHOW_CLOSEBUTT_EXTENSION(IF_EXT_PUZZLE.TotalArea);
}//▬▬▬▬ END OF EXT_PUZZLE (void)


public void EXT_CREATIONS(System.EventArgs e){//██████████████████ START OF EXT_CREATIONS ▬3月06日(二)▬███████████████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_CREATIONS.TotalArea.x=GC.MainArea.x;
IF_EXT_CREATIONS.TotalArea.y=GC.MainArea.y;
//▬▬▬ From now we adapt the size to the current panel
 IF_EXT_CREATIONS.TotalArea.width=GC.GUI_HOTCOMP_Script.compSize+20f;
 IF_EXT_CREATIONS.TotalArea.height=GC.MainArea.height;
GC.GUI_HOTCOMP_Script.MakeCONTENTS(IF_EXT_CREATIONS.TotalArea);
SHOW_CLOSEBUTT_EXTENSION(IF_EXT_CREATIONS.TotalArea);
}//▬▬▬▬ END OF EXT_CREATIONS (void)


public void EXT_LOADINGCOMP(System.EventArgs e){//██████████████████ START OF ▬EXT_LOADINGCOMP▬███████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
if(GC.GUI_MODALWINDOW_Script.ShowLoadingAdvice)
  {IF_EXT_LOADINGCOMP.TotalArea.width=440;IF_EXT_LOADINGCOMP.TotalArea.height=100;}
else
  {IF_EXT_LOADINGCOMP.TotalArea.width=240;IF_EXT_LOADINGCOMP.TotalArea.height=40;}
IF_EXT_LOADINGCOMP.TotalArea.x=GC.MainArea.x+GC.MainArea.width/2-IF_EXT_LOADINGCOMP.TotalArea.width/2;
IF_EXT_LOADINGCOMP.TotalArea.y=GC.MainArea.height*0.85f-IF_EXT_LOADINGCOMP.TotalArea.height+1;
 //▬▬▬ Contenidos
if(GC.GUI_ADDS_Script.CurrentAddType!=0){IF_EXT_LOADINGCOMP.TotalArea.y=GC.MainArea.height+2;}
GC.GUI_MODALWINDOW_Script.Show_Loading(IF_EXT_LOADINGCOMP.TotalArea);
}//▬▬▬▬ END OF ▬EXT_LOADINGCOMP▬ (void)

public void EXT_TIMELINE_easy(System.EventArgs e){//██████████████████ START OF ▬EXT_TIMELINE_easy▬████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
//
IF_EXT_TIMELINE_easy.TotalArea.height=(!GV.USER.CREDS.sus.DEV_u_ && !MODDING_LOADER_Script.MD_IS_ACTIVE)?80:40;
IF_EXT_TIMELINE_easy.TotalArea.width=120f;
IF_EXT_TIMELINE_easy.TotalArea.x=GC.ScreenWidthCorrected/2 -IF_EXT_TIMELINE_easy.TotalArea.width/2;
IF_EXT_TIMELINE_easy.TotalArea.y=GC.ScreenHeightCorrected-IF_EXT_TIMELINE_easy.TotalArea.height;
 IF_EXT_TIMELINE_easy.MainArea.x=0;
 IF_EXT_TIMELINE_easy.MainArea.y=0;
 IF_EXT_TIMELINE_easy.MainArea.width=IF_EXT_TIMELINE_easy.TotalArea.width;
 IF_EXT_TIMELINE_easy.MainArea.height=IF_EXT_TIMELINE_easy.TotalArea.height;
//▬▬▬ Contenidos
GC.GUI_TIMELINE_Script.MakeCONTENTS_easy(IF_EXT_TIMELINE_easy);
}//▬▬▬▬ END OF ▬EXT_TIMELINE_easy▬ (void)


public void EXT_TIMELINE  (System.EventArgs e){//██████████████████ START OF EXT_TIMELINE ▬3月15日(四)▬███████████████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
RenderMenu(IF_EXT_TIMELINE);
IF_EXT_TIMELINE.TotalArea.x=GC.MainArea.x;
IF_EXT_TIMELINE.TotalArea.y=GC.MainArea.y;
//▬▬▬ From now we adapt the size to the current panel
IF_EXT_TIMELINE.TotalArea.width=200;
IF_EXT_TIMELINE.TotalArea.height=GC.ScreenHeightCorrected+2;//Porque el TotalArea sale en la práctica +10 o más riba del Borde redondeado
//▬▬▬ Ajustamos el área donde van los inputdelmedio
IF_EXT_TIMELINE.MainArea.x=0;
IF_EXT_TIMELINE.MainArea.y=IF_EXT_TIMELINE.menu.Area.height;
IF_EXT_TIMELINE.MainArea.width=IF_EXT_TIMELINE.TotalArea.width;
IF_EXT_TIMELINE.MainArea.height=IF_EXT_TIMELINE.TotalArea.height-IF_EXT_TIMELINE.menu.Area.height;
GC.GUI_TIMELINE_Script.MakeCONTENTS(IF_EXT_TIMELINE);
SHOW_CLOSEBUTT_EXTENSION(IF_EXT_TIMELINE.menu.Area);
GC.GUI_TRANSEDITOR_Script.ShowLangSwitcher(new Rect(IF_EXT_TIMELINE.menu.Area.width/2-12f,0f,24,32));

}//▬▬▬▬ END OF ▬EXT_TIMELINE▬ (void)


public void EXT_DESLIZADOR  (System.EventArgs e){//██████████████████ START OF ▬EXT_DESLIZADOR▬███████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_DESLIZADOR.TotalArea.height=170;
if(GV.QUALITYs.FPS_Alert_Inertia>0f){IF_EXT_DESLIZADOR.TotalArea.height+=40;}
IF_EXT_DESLIZADOR.TotalArea.width=40f;
IF_EXT_DESLIZADOR.TotalArea.x=Mathf.Min(GC.ScreenWidthCorrected-GC.GUI_BAR_Script.RightBarWidth-20-IF_EXT_DESLIZADOR.TotalArea.width,GC.ScreenWidthCorrected*0.9f);
IF_EXT_DESLIZADOR.TotalArea.y=GC.ScreenHeightCorrected/2 -IF_EXT_DESLIZADOR.TotalArea.height/2;
if(GV.STAGEs.main.ACT.AA.MouseTool==AA_lib.mouseTool.CIRCULAR)
      {IF_EXT_DESLIZADOR.TotalArea.y=GC.ScreenHeightCorrected+2;}
else {if(GV.STAGEs.main.GOs.InPlay.n_cortadoplano==0 && GV.STAGEs.main.GOs.InPlay.n_cortadoesferico==0)
         {IF_EXT_DESLIZADOR.TotalArea.y=GC.ScreenHeightCorrected+2;}
     }
GC.GUI_TOOLS_Script.MakeDESLIZADOR(IF_EXT_DESLIZADOR);
}//▬▬▬▬ END OF ▬EXT_DESLIZADOR▬ (void)


public void EXT_PERSONAL  (System.EventArgs e){//██████████████████ START OF ▬EXT_PERSONAL▬███████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_PERSONAL.TotalArea.x=GC.MainArea.x;
IF_EXT_PERSONAL.TotalArea.y=GC.MainArea.y;
IF_EXT_PERSONAL.TotalArea.width=440f;
IF_EXT_PERSONAL.TotalArea.height=GC.ScreenHeightCorrected+5;
//▬▬▬ Contenidos
GC.GUI_PERSONAL_Script.Make_PERSONALMENU(IF_EXT_PERSONAL.TotalArea);
SHOW_CLOSEBUTT_EXTENSION(IF_EXT_PERSONAL.TotalArea);
}//▬▬▬▬ END OF ▬EXT_PERSONAL▬ (void)


public void EXT_SUSCRIPCIONES(System.EventArgs e){//██████████████████ START OF EXT_SUSCRIPCIONES ▬3月14日(三)▬███████████████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_SUSCRIPCIONES.TotalArea.x=GC.MainArea.x;
IF_EXT_SUSCRIPCIONES.TotalArea.y=GC.MainArea.y;
IF_EXT_SUSCRIPCIONES.TotalArea.width=440f;
IF_EXT_SUSCRIPCIONES.TotalArea.height=GC.ScreenHeightCorrected+5;
//▬▬▬ Contenidos
GC.GUI_PERSONAL_Script.Make_MYBOOKMENU_Suscripciones(IF_EXT_SUSCRIPCIONES.TotalArea);
SHOW_CLOSEBUTT_EXTENSION(IF_EXT_SUSCRIPCIONES.TotalArea);
}//▬▬▬▬ END OF EXT_SUSCRIPCIONES (void)


public void EXT_LICENSER(System.EventArgs e){//██████████████████ START OF EXT_LICENSER ▬3月15日(四)▬███████████████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_LICENSER.TotalArea.x=GC.MainArea.x;
IF_EXT_LICENSER.TotalArea.y=GC.MainArea.y;
IF_EXT_LICENSER.TotalArea.width=440f;
IF_EXT_LICENSER.TotalArea.height=GC.ScreenHeightCorrected+5;
//▬▬▬ Contenidos
GC.GUI_PERSONAL_Script.LicenseTyper(IF_EXT_LICENSER.TotalArea);
SHOW_CLOSEBUTT_EXTENSION(IF_EXT_LICENSER.TotalArea);
}//▬▬▬▬ END OF EXT_LICENSER (void)


public void EXT_APARIENCIA  (System.EventArgs e){//██████████████████ START OF ▬EXT_APARIENCIA▬███████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_APARIENCIA.TotalArea.x=GC.MainArea.x;
IF_EXT_APARIENCIA.TotalArea.y=GC.MainArea.y;
IF_EXT_APARIENCIA.TotalArea.width=440f;
IF_EXT_APARIENCIA.TotalArea.height=GC.ScreenHeightCorrected+5;
//▬▬▬ Contenidos
GC.GUI_PERSONAL_Script.Make_MYBOOKMENU_Apariencia(IF_EXT_APARIENCIA.TotalArea);
if(GC.GUI_PERSONAL_Script.EditingBookTitles){
GC.GUI_TRANSEDITOR_Script.ShowLangSwitcher(new Rect(IF_EXT_APARIENCIA.TotalArea.width-80,0f,24,32));}
}//▬▬▬▬ END OF ▬EXT_APARIENCIA▬ (void)


public void EXT_EDITLABEL  (System.EventArgs e){//██████████████████ START OF ▬EXT_EDITLABEL▬███████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_EDITLABEL.TotalArea.x=GC.MainArea.x;
IF_EXT_EDITLABEL.TotalArea.y=GC.MainArea.y;
IF_EXT_EDITLABEL.TotalArea.width=200f;
IF_EXT_EDITLABEL.TotalArea.height=120f;
//▬▬▬ Contenidos
GC.GUI_MODALWINDOW_Script.Show_EditionLabel(IF_EXT_EDITLABEL.TotalArea);
}//▬▬▬▬ END OF ▬EXT_EDITLABEL▬ (void)


public void EXT_OPCIONES  (System.EventArgs e){//██████████████████ START OF ▬EXT_OPCIONES▬███████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_OPCIONES.TotalArea.x=GC.MainArea.x;
IF_EXT_OPCIONES.TotalArea.y=GC.MainArea.y;
IF_EXT_OPCIONES.TotalArea.width=260f;
IF_EXT_OPCIONES.TotalArea.height=GC.ScreenHeightCorrected+5;
//▬▬▬ Contenidos
GC.GUI_MODALWINDOW_Script.Show_Opciones(IF_EXT_OPCIONES.TotalArea);
SHOW_CLOSEBUTT_EXTENSION(IF_EXT_OPCIONES.TotalArea);
}//▬▬▬▬ END OF ▬EXT_OPCIONES▬ (void)


public void EXT_ERRORREPORT(System.EventArgs e){//██████████████████ START OF EXT_ERRORREPORT ▬3月15日(四)▬███████████████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_ERRORREPORT.TotalArea.x=GC.MainArea.x;
IF_EXT_ERRORREPORT.TotalArea.y=GC.MainArea.y;
IF_EXT_ERRORREPORT.TotalArea.width=440f;
IF_EXT_ERRORREPORT.TotalArea.height=GC.ScreenHeightCorrected+5;
//▬▬▬ Contenidos
GC.GUI_MODALWINDOW_Script.Show_ErrorREPORT(IF_EXT_ERRORREPORT.TotalArea);
SHOW_CLOSEBUTT_EXTENSION(IF_EXT_ERRORREPORT.TotalArea);
}//▬▬▬▬ END OF EXT_ERRORREPORT (void)


public void EXT_RESOLUTIONS  (System.EventArgs e){//██████████████████ START OF ▬EXT_RESOLUTIONS▬███████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_RESOLUTIONS.TotalArea.x=GC.MainArea.x;
IF_EXT_RESOLUTIONS.TotalArea.y=GC.MainArea.y;
IF_EXT_RESOLUTIONS.TotalArea.width=440f;
IF_EXT_RESOLUTIONS.TotalArea.height=GC.ScreenHeightCorrected+5;
//▬▬▬ Contenidos
GC.GUI_MODALWINDOW_Script.Show_ResolutionModes(IF_EXT_RESOLUTIONS.TotalArea);
}//▬▬▬▬ END OF ▬EXT_RESOLUTIONS▬ (void)


public void EXT_HISTOLOGY(System.EventArgs e){//██████████████████ START OF ▬EXT_HISTOLOGY▬███████████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_HISTOLOGY.TotalArea.x=GC.MainArea.x;
IF_EXT_HISTOLOGY.TotalArea.y=GC.MainArea.y;
IF_EXT_HISTOLOGY.TotalArea.width=350f;
IF_EXT_HISTOLOGY.TotalArea.height=GC.ScreenHeightCorrected+5;
//▬▬▬ Contenidos
GC.GUI_HISTOLOGY_Script.MakeCONTENTS(IF_EXT_HISTOLOGY.TotalArea);
SHOW_CLOSEBUTT_EXTENSION(IF_EXT_HISTOLOGY.TotalArea);
}//▬▬▬▬ END OF ▬EXT_HISTOLOGY▬ (void)


public void EXT_TEST_Creator  (System.EventArgs e){//██████████████████ START OF ▬EXT_TEST_Creator▬████████████████████████
//▬▬▬ Lo primero es ajustar el width y el height al MA○Area todo lo demás se adapta a esto MA○Area debe estar ya preparado
IF_EXT_TEST_Creator.TotalArea.x=GC.MainArea.x;
IF_EXT_TEST_Creator.TotalArea.y=GC.MainArea.y;
IF_EXT_TEST_Creator.TotalArea.width=200f;
IF_EXT_TEST_Creator.TotalArea.height=200f;
//▬▬▬ Contenidos
GC.GUI_TESTCREATOR_Script.MakeCONTENTS(IF_EXT_TEST_Creator.TotalArea);
}//▬▬▬▬ END OF ▬EXT_TEST_Creator▬ (void)


public void EXT_TEST_FindWord  (System.EventArgs e){//██████████████████ START OF ▬EXT_TEST_FindWord▬████████████████████████
                                IF_EXT_TEST_FindWord.TotalArea.width=180f;
                                IF_EXT_TEST_FindWord.TotalArea.height=(igc.TotalLabels-igc.AnsweredLabels)*45+60;
                                IF_EXT_TEST_FindWord.TotalArea.height=Mathf.Min(IF_EXT_TEST_FindWord.TotalArea.height,GC.ScreenHeightCorrected);
GC.GUI_MODALWINDOW_Script.Show_FindWord_Test(IF_EXT_TEST_FindWord.TotalArea);
GUI.DragWindow();
                                IF_EXT_TEST_FindWord.TotalArea.y=0;
}//▬▬▬▬ END OF ▬EXT_TEST_FindWord▬ (void)


public void EXT_TEST_FindPoint  (System.EventArgs e){//██████████████████ START OF ▬EXT_TEST_FindPoint▬████████████████████████
IF_EXT_TEST_FindPoint.TotalArea.width=180f;
IF_EXT_TEST_FindPoint.TotalArea.height=100;
GC.GUI_MODALWINDOW_Script.Show_FindPoint_Test(IF_EXT_TEST_FindPoint.TotalArea);
GUI.DragWindow();
IF_EXT_TEST_FindPoint.TotalArea.y=GC.MainArea.y;
}//▬▬▬▬ END OF ▬EXT_TEST_FindPoint▬ (void)


public void EXT_TEST_WrongAnswers(System.EventArgs e){//████████ START OF ▬EXT_TEST_WrongAnswers▬  ███ 11/24/2014 5:19:57 PM ████████████
IF_EXT_TEST_WrongAnswers.TotalArea.width=180f;
IF_EXT_TEST_WrongAnswers.TotalArea.height=(igc.AnsweredLabels-igc.AnsweredCorrect)*45+60;
IF_EXT_TEST_WrongAnswers.TotalArea.height=Mathf.Min(IF_EXT_TEST_WrongAnswers.TotalArea.height,GC.ScreenHeightCorrected);
GC.GUI_MODALWINDOW_Script.Show_Wrong_Answers(IF_EXT_TEST_WrongAnswers.TotalArea);
GUI.DragWindow();
IF_EXT_TEST_WrongAnswers.TotalArea.y=GC.MainArea.y;
}//▬▬▬▬▬▬ END OF ▬EXT_TEST_WrongAnswers▬▬▬ 07/12/2014 ▬▬▬▬▬▬▬▬▬▬▬▬▬▬▬▬▬▬▬▬▬▬▬▬



public void EXT_TRANSEDITOR(System.EventArgs e){//██████████████████ START OF ▬EXT_TRANSEDITOR▬███████████████████████████████
IF_EXT_TRANSEDITOR.TotalArea.width=440f;
IF_EXT_TRANSEDITOR.TotalArea.height=320f;
IF_EXT_TRANSEDITOR.TotalArea.x=GC.ScreenWidthCorrected/2 -IF_EXT_TRANSEDITOR.TotalArea.width/2;
IF_EXT_TRANSEDITOR.TotalArea.y=GC.ScreenHeightCorrected/2 -IF_EXT_TRANSEDITOR.TotalArea.height/2;
GC.GUI_TRANSEDITOR_Script.MakeCONTENTS(IF_EXT_TRANSEDITOR.TotalArea);
}//▬▬▬▬ END OF ▬EXT_TRANSEDITOR▬ (void)


public void EXT_IMGCREATOR  (System.EventArgs e){//██████████████████ START OF EXT_IMGCREATOR ▬3月16日(五)▬███████████████████████████
 IF_EXT_IMGCREATOR.TotalArea.x=GC.MainArea.x;
 IF_EXT_IMGCREATOR.TotalArea.y=GC.MainArea.y;
 IF_EXT_IMGCREATOR.TotalArea.width=440f;
 IF_EXT_IMGCREATOR.TotalArea.height=GC.ScreenHeightCorrected+5;
GC.GUI_IMGCREATOR_Script.MakeCONTENTs(IF_EXT_IMGCREATOR.TotalArea);
}//▬▬▬▬ END OF ▬EXT_IMGCREATOR▬ (void)


public void EXT_TABLEVIEWER(System.EventArgs e){//██████ START OF ▬EXT_TABLEVIEWER▬ ████████████████
 IF_EXT_TABLEVIEWER.TotalArea=GC.MainArea;
 //▬▬▬ Contenidos
GC.GUI_TABLEVIEWER_Script.MakeCONTENTs(IF_EXT_TABLEVIEWER.TotalArea);
if(GC.GUI_TABLEVIEWER_Script.EditingTable)
{GC.GUI_TRANSEDITOR_Script.ShowLangSwitcher(new Rect(120,10,32f,32));
}
}//████████ END OF ▬EXT_TABLEVIEWER▬ (void) ████████████████


public void EXT_SOCIALEXTENSION(System.EventArgs e){//██████████████████ START OF EXT_SOCIALEXTENSION ▬3月16日(五)▬██████████████████████
IF_EXT_SOCIALEXTENSION.TotalArea=GC.MainArea;
GC.GUI_SOCIAL_Script.SocialExtension(IF_EXT_SOCIALEXTENSION.TotalArea);
}//▬▬▬▬ END OF EXT_SOCIALEXTENSION (void)


public void SHOW_CLOSEBUTT_EXTENSION(Rect Area){
if(Input.GetKeyUp(KeyCode.Escape)){
 if(GC.GUI_KEYBOARD_Script.ListenESC){
  if(GC.GUI_BAR_Script.Get_ExtensionIF()!=this.IF_EXT_LIBRARY){close_EXT();}
  else
  {if(!GC.GUI_BAR_Script.BarExpanded){GC.GUI_BAR_Script.BarExpanded=true;}
  else {close_EXT();}
  }
  GC.GUI_KEYBOARD_Script.ListenESC=false;
 }
}
}//▬▬▬▬ END OF SHOW_CLOSEBUTT (void)
public void close_EXT(){GC.GUI_BAR_Script.Set_ExtensionInterface(null);GC.GUI_BAR_Script.UIBar.DesenfaticeBar();}


public void SHOW_CLOSEBUTT_EASY(Rect Area){
if(GUI.Button(new Rect(Area.width-30f,0f,30,30),string.Empty,GC.TransparentBut))
   {close_EASY();}
else
   {
    if(GUI.Button(new Rect(Area.width-26,2,24,24),GC.GG.gui_closebutt,GC.TransparentBut)) {close_EASY();}
   } 
}//▬▬▬▬ END OF SHOW_CLOSEBUTT_EASY (void)
public void close_EASY(){GC.GUI_BAR_Script.Set_EasyInterface(null);GC.GUI_BAR_Script.UIBar.DesenfaticeBar();}

    internal static void BorrarSeleccionados(int key1, int key2){
        TOOLS_lib.Suprimir_estructuras_Seleccionadas();
    }
}
