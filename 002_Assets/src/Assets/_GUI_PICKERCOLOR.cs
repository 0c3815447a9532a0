/*
 * Lets the user pick a painting color from a texture inside an IMGUI window and stores it in
 * ALL.GV.STAGEs.main.ACT.CurrentColor. MakePICKERCOLOR_window uses GUI.Window, so it must run from
 * OnGUI, and GUI.Window calls Cargar_PICKERCOLOR_Window, which draws MakeCONTENTs. Pressing the
 * picker samples a texel, a trash button resets to mid gray, and an intensity slider rescales the
 * last picked color. Refresh_Swatche writes each color it receives into a 1x1 texture that is
 * drawn as the swatch.
 */
using UnityEngine;

public class GUI_PICKERCOLOR : MonoBehaviour {
	public Rect PICKERCOLOR_windowRectangle = new Rect(200,200,200,200) ;
	public int window_number = 15;
	//texturas
	public Texture2D pickedColor_swatche;
	public Texture2D gui_trash;
	public Texture2D papel;
	public Texture2D colorPicker;
	public Color pickedColor;
	public float alpha_normal;
	/// <summary>
	/// Marker position in picker-local units, measured from the picker's top-left; (-10,-10) puts
	/// the marker outside the window, meaning nothing is picked.
	/// </summary>
	public Vector2 ColorPicker_Posicion_picada=new Vector2(-10,-10);
	public float aaa;
	public float bbb;
	public Vector2 pickpos;
	public Color col;
	
	private GUI_CONTROLLER GUI_CONTROLLER_Script;
	private GUI_TOOLS GUI_TOOLS_Script;
	private AccionActual AccionActual_Script;
	private ViewMODE_Script ViewMODE;
	private HISTOLOGYS_Script HISTOLOGYS;
	private LABELS_Script LABELS;
	private PAGES_Script PAGES;
	private TEXTURES_Script TEXTURES;
	private float intensity=0.5f;
	/// <summary>
	/// Slider value from the previous pass, compared in MakeCONTENTs so the swatch is recolored
	/// only when the slider moves.
	/// </summary>
	private float last_intensity=0.5f;
	
	
	public void Awake(){
		GUI_CONTROLLER_Script=GetComponent<GUI_CONTROLLER>();
		GUI_TOOLS_Script=GetComponent<GUI_TOOLS>();
		AccionActual_Script=(AccionActual)Camera.main.GetComponent(typeof(AccionActual)); 
		ViewMODE= (ViewMODE_Script)Camera.main.GetComponent(typeof(ViewMODE_Script));
		HISTOLOGYS=(HISTOLOGYS_Script)GameObject.Find("CanvasGUIs").GetComponent(typeof(HISTOLOGYS_Script));
		LABELS= (LABELS_Script)GameObject.Find("CanvasGUIs").GetComponent(typeof(LABELS_Script));
		PAGES= (PAGES_Script)GameObject.Find("CanvasGUIs").GetComponent(typeof(PAGES_Script));
		TEXTURES= (TEXTURES_Script)GameObject.Find("CanvasGUIs").GetComponent(typeof(TEXTURES_Script));
		
		// Starts as mid gray, the same color the trash button restores.
		pickedColor_swatche = new Texture2D(1, 1);
		pickedColor_swatche.SetPixel(0, 0,  new Color(0.5f,0.5f,0.5f,1f));
		pickedColor_swatche.Apply();
	}
	
	
 
	
	public void MakePICKERCOLOR_window(){
		GUI.skin=GUI_CONTROLLER_Script.Skin;
		GUIStyle SelectPageStyle= new GUIStyle("window");
			
			string PICKERCOLOR_Window_title="";
			if(GUI_CONTROLLER_Script.GUI_ATLAS) PICKERCOLOR_Window_title="ART PAINTER";
			
		// The returned rectangle is stored back so that dragging the window persists between
		// frames.
		PICKERCOLOR_windowRectangle=GUI.Window(window_number, PICKERCOLOR_windowRectangle, Cargar_PICKERCOLOR_Window, PICKERCOLOR_Window_title, SelectPageStyle); 
	}
		
	public void  Cargar_PICKERCOLOR_Window (int windowID){ 
		MakeCONTENTs(PICKERCOLOR_windowRectangle);
	}
	
	public void MakeCONTENTs(Rect WindowRect){
		var WR=WindowRect;
		var  W_PICKERCOLOR_windowRectangle=WindowRect;
		var W_PickerRectVector2=new Vector2(WR.x,WR.y);		
		Vector2 ColorPicker_DrawRect=new Vector2(WR.width,WR.width);
		float size=(ColorPicker_DrawRect.x/colorPicker.width) ;//como file x lienzo


		pickpos= Input.mousePosition ;
		// Input.mousePosition counts y from the bottom of the screen and GUI counts it from the
		// top, so y is flipped.
		pickpos.y= Screen.height - pickpos.y;
				
		GUIStyle TPStyle= new GUIStyle();
		TPStyle.normal.background = null;
		
		if(GUI.RepeatButton(new Rect(0,40,128, 128), colorPicker, GUI_CONTROLLER_Script.TransparentBut)){
			// Subtracting the window origin and the picker's 40-pixel top offset gives a position
			// relative to the picker; dividing by the screen scale factors maps it to the 128x128
			// layout size.
			ColorPicker_Posicion_picada= new Vector2(pickpos.x-W_PickerRectVector2.x ,pickpos.y-W_PickerRectVector2.y-40);
			ColorPicker_Posicion_picada.x /=GUI_CONTROLLER_Script.ScreenWidthRel;
			ColorPicker_Posicion_picada.y /=GUI_CONTROLLER_Script.ScreenHeightRel;				
			// Texture v runs upward, hence 1-y/128; a press at (64,32) samples u=0.5, v=0.75.
			col=colorPicker.GetPixelBilinear(  ColorPicker_Posicion_picada.x/128  ,1-ColorPicker_Posicion_picada.y/128);				
				
			
			ALL.GV.STAGEs.main.ACT.CurrentColor=col;
			Refresh_Swatche(col);
		}
		if(GUI.Button(new Rect(0,WR.height-50, (WR.width/2), 40), gui_trash, GUI_CONTROLLER_Script.TransparentBut)){
			ALL.GV.STAGEs.main.ACT.CurrentColor= new Color(0.5f,0.5f,0.5f,1f);
			pickedColor=new Color(0.5f,0.5f,0.5f,1f);					
			pickedColor_swatche.SetPixel(0,  0,pickedColor);
			pickedColor_swatche.Apply();					
			// Moves the marker back outside the window.
			ColorPicker_Posicion_picada=new Vector2(-10,-10);
			
			
			ALL.GV.STAGEs.main.ACT.CurrentColor=pickedColor;
		}
		GUIStyle ColorSwStyle=new GUIStyle() ;
		ColorSwStyle.normal.background=pickedColor_swatche;
		
		
		if(GUI.Button(new Rect((WR.width/2) ,WR.height-50, (WR.width/2)-10, 40), "")){

		}
			
		// Insets the swatch 4 pixels inside the right-hand button area.
		GUI.DrawTexture(new Rect(((WR.width/2))+8/2,WR.height-50+8/2,((WR.width/2))-8-10,40-8),pickedColor_swatche);
		GUI.Label(new Rect(8/2,WR.height-84+8/2,30,20), TXT.INTENSITY[GUI_CONTROLLER_Script.GUI_LANG]);
		intensity= GUI.HorizontalSlider (new Rect(8/2+30,WR.height-80+8/2,WR.width-8-30,20), intensity, 0.0f, 1.0f);
		
		// Draws a 10x10 marker centred on the picked point, shifted down 40 like the picker.
		GUI.DrawTexture( new Rect(ColorPicker_Posicion_picada.x-5,ColorPicker_Posicion_picada.y+40-5,10,10), GUI_CONTROLLER_Script.GG.gui_closebutt);
		
		if(intensity!=last_intensity){
			// Scales all four channels of the stored color and writes the result back to col;
			// CurrentColor is not updated in this branch.
			col=col*intensity;
			Refresh_Swatche(col);
		}
		
		
		last_intensity=intensity;
	}
	
	public void Refresh_Swatche(Color col){
		
		// Equal channel pairs are nudged apart; mid gray (0.5,0.5,0.5) becomes (0.48,0.5,0.52),
		// and the third test then finds r and b unequal.
		if(col.r==col.g){
			col.r-=0.02f;
			
		}
		
		if(col.g==col.b){
			col.b+=0.02f;
			
		}
		
		if(col.r==col.b){
			col.r+=0.04f;
			
		}		
		
		// Alpha is forced opaque, undoing any scaling of alpha by the slider.
		col.a=1;
		
		pickedColor=col;
		pickedColor_swatche.SetPixel(0,  0,pickedColor);
		pickedColor_swatche.Apply();	
	}
	

}
