/*
 * Builds and draws a collapsible, translated help tree inside a draggable scroll view.
 * CrearTutorial fills a TutorialItem tree under ROOT, and gives each entry an image, a string
 * taken by index from ALL.GV.TRANS.ATArr, and a GUIStyle; AddItem's LastChild pointer is what lets
 * each call nest under the entry added just before it. MakeCONTENTS lays out the scroll
 * rectangles, sets Make_DragablArea as DH_Tutorial's FxH callback, and passes DH_Tutorial to the
 * controller's DraggableScrollView. Make_DragablArea walks the tree through PrintChilds. The
 * fields w and h are a shared cursor: w is the current indent and h the running vertical offset,
 * and the h left after one pass sizes the scroll content of the next. Awake must run before
 * CrearTutorial, and CrearTutorial before MakeCONTENTS.
 */
using UnityEngine;


public class GUI_TUTORIAL : MonoBehaviour {
	
	//DRAG
	public DragHelper DH_Tutorial= new DragHelper();
	
	//STYLES+CONTENT
	public GUI_TUTORIAL.TutorialItem ROOT;
	/// <summary>
	/// H1 is used for top-level sections, H2 mostly for subsections and P for body text; each item
	/// keeps its own style reference and measures its height with it.
	/// </summary>
	public GUIStyle GSTUT_H1;
	public GUIStyle GSTUT_H2;
	public GUIStyle GSTUT_H3;
	public GUIStyle GSTUT_P;
	
	public Texture2D TX_logo32;
	public Texture2D TX_faq;
	public Texture2D TX_Tutorial_Paneles;
	public Texture2D TX_tutorialavanzado;
	public Texture2D TX_search;
	public Texture2D TX_keyboard;
	public Texture2D TX_Gesture_Move;
	public Texture2D TX_Gesture_OrbitPanning;
	public Texture2D TX_Gesture_Zoom;
	public Texture2D TX_Gesture_SimpleClick;
	public Texture2D TX_Gesture_LargeClick;
	

	//NO-SERIALIZABLES
	public float w;
	public float h;
	/// <summary>
	/// Only GUI_controller is set; it supplies DraggableScrollView and the toolbar and tool
	/// textures reused here as tutorial icons.
	/// </summary>
	LOADER_Script.PACKITEM PACK;
	
	
	
	/// <summary>
	/// GUI_CONTROLLER is fetched from the same GameObject; if none is attached, GUI_controller is
	/// null and CrearTutorial fails when it first reads a script from it.
	/// </summary>
	public void Awake(){
		//____GUI CONTROLLER
		PACK = new LOADER_Script.PACKITEM();
		PACK.GUI_controller = GetComponent<GUI_CONTROLLER>();
	}
	
	
	
	
	
	/// <summary>
	/// undefined marks a slot that AddItem may overwrite and PrintChilds draws nothing for; titulo
	/// entries toggle open, explicacion entries are leaf text.
	/// </summary>
	[System.Serializable]
	public enum TutorialItem_type{
		undefined,
		titulo,
		explicacion,
	}
	
	
	/// <summary>
	/// Each call replaces ROOT, so expanded state from an earlier tree is lost. The chain
	/// ROOT.LastChild.LastChild works because AddItem updates LastChild on the item it was called
	/// on: after adding a section to ROOT, ROOT.LastChild is that section, and adding to that
	/// section sets its own LastChild to the new subsection.
	/// </summary>
	public void CrearTutorial(){
		
		ROOT =new TutorialItem(null,TutorialItem_type.undefined,null,"!!",null);
		
		
		//FAQ
		ROOT.AddItem(TutorialItem_type.titulo,TX_logo32,ALL.GV.TRANS.ATArr[600].val, GSTUT_H1);
		// Body text added to ROOT.LastChild lands inside the section just added, one indent level
		// below it.
		ROOT.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[601].val, GSTUT_P);
		
		ROOT.AddItem(TutorialItem_type.titulo,TX_faq,ALL.GV.TRANS.ATArr[610].val, GSTUT_H1);
		// A depth-two heading; its answer is attached through ROOT.LastChild.LastChild on the next
		// line, so each heading-and-answer pair must stay adjacent and in this order.
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,null,ALL.GV.TRANS.ATArr[611].val, GSTUT_H2);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[612].val, GSTUT_P);
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,null,ALL.GV.TRANS.ATArr[613].val, GSTUT_H2);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[614].val, GSTUT_P);
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,null,ALL.GV.TRANS.ATArr[615].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[616].val, GSTUT_P);
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,null,ALL.GV.TRANS.ATArr[617].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[618].val, GSTUT_P);
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,null,ALL.GV.TRANS.ATArr[619].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[620].val, GSTUT_P);
		
		
		//TUTORIAL
		ROOT.AddItem(TutorialItem_type.titulo,TX_Tutorial_Paneles,ALL.GV.TRANS.ATArr[650].val, GSTUT_H1);//tutorial básico
		
		ROOT.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[651].val, GSTUT_P);
		
		// The icon is a texture owned by the toolbar script, so the tutorial shows the same image
		// as the real button.
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_BAR_Script.UIBut_BIBLIO,ALL.GV.TRANS.ATArr[652].val, GSTUT_H2);//biblioteca
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[653].val, GSTUT_P);
		
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_BAR_Script.UIBut_ATLAS,ALL.GV.TRANS.ATArr[654].val, GSTUT_H2);//atlas
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[655].val, GSTUT_P);
		
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_BAR_Script.UIBut_INF,ALL.GV.TRANS.ATArr[656].val, GSTUT_H2);//opciones
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[657].val, GSTUT_P);
		
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_HOTCOMP_Script.TX_HotComp,ALL.GV.TRANS.ATArr[662].val, GSTUT_H2);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[663].val, GSTUT_P);
		
		//TECLAS
		ROOT.AddItem(TutorialItem_type.titulo,TX_keyboard,ALL.GV.TRANS.ATArr[680].val, GSTUT_H1);//teclas y gestos
		
		ROOT.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[681].val, GSTUT_P);
		
		// Gesture entries are explicacion items directly under the section, each drawn at one
		// indent level as a single button with its image and text.
		ROOT.LastChild.AddItem(TutorialItem_type.explicacion,TX_Gesture_SimpleClick,ALL.GV.TRANS.ATArr[682].val, GSTUT_P);
		ROOT.LastChild.AddItem(TutorialItem_type.explicacion,TX_Gesture_Move,ALL.GV.TRANS.ATArr[683].val, GSTUT_P);
		// The order of AddItem calls, not the table index, decides the display order.
		ROOT.LastChild.AddItem(TutorialItem_type.explicacion,TX_Gesture_OrbitPanning,ALL.GV.TRANS.ATArr[686].val, GSTUT_P);
		ROOT.LastChild.AddItem(TutorialItem_type.explicacion,TX_Gesture_Zoom,ALL.GV.TRANS.ATArr[684].val, GSTUT_P);
		ROOT.LastChild.AddItem(TutorialItem_type.explicacion,TX_Gesture_LargeClick,ALL.GV.TRANS.ATArr[685].val, GSTUT_P);
		ROOT.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[687].val, GSTUT_P);
		
		
		//AVANZADO
		ROOT.AddItem(TutorialItem_type.titulo,TX_tutorialavanzado,ALL.GV.TRANS.ATArr[700].val, GSTUT_H1);//tutorial avanzado
		
		ROOT.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[701].val, GSTUT_H3);
		
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_TOOLS_Script.TX_CortarPlano,ALL.GV.TRANS.ATArr[720].val, GSTUT_H2);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[721].val, GSTUT_P);
		
		// Further explanations added to the same subsection become siblings, each drawn as a
		// separate block under that heading.
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_CortarPlano,ALL.GV.TRANS.ATArr[722].val, GSTUT_P);
		
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_CortarEsferico,ALL.GV.TRANS.ATArr[723].val, GSTUT_P);
		
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.DeslizarPlano,ALL.GV.TRANS.ATArr[724].val, GSTUT_P);
		
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_trash,ALL.GV.TRANS.ATArr[725].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_trashmulti,ALL.GV.TRANS.ATArr[726].val, GSTUT_P);
		
		
		
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_TOOLS_Script.TX_OpacityMode_undefined,ALL.GV.TRANS.ATArr[730].val, GSTUT_H2);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[731].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_OpacityMode_undefined,ALL.GV.TRANS.ATArr[732].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_OpacityMode_transparent,ALL.GV.TRANS.ATArr[733].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_OpacityMode_opaque,ALL.GV.TRANS.ATArr[734].val, GSTUT_P);
		
		
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_TOOLS_Script.TX_destruir,ALL.GV.TRANS.ATArr[740].val, GSTUT_H2);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_trash,ALL.GV.TRANS.ATArr[741].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_trashmulti,ALL.GV.TRANS.ATArr[742].val, GSTUT_P);
		
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_BAR_Script.UIBut_SHORTCUTS,ALL.GV.TRANS.ATArr[658].val, GSTUT_H2);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[659].val, GSTUT_P);
		
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,null,ALL.GV.TRANS.ATArr[790].val, GSTUT_H2);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[791].val, GSTUT_P);
		
		
		
		// H3 only changes the look; whether an item opens depends on its tipo, not its style.
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_TOOLS_Script.TX_DraggingInd_CENTRAL,ALL.GV.TRANS.ATArr[702].val, GSTUT_H3);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[703].val, GSTUT_P);
		
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_TOOLS_Script.TX_invertir,ALL.GV.TRANS.ATArr[710].val, GSTUT_H2);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[711].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_invertir,ALL.GV.TRANS.ATArr[712].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_Seleccion_Invertir,ALL.GV.TRANS.ATArr[713].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_Seleccion_Invertir_Similares,ALL.GV.TRANS.ATArr[714].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_Seleccion_CircleSeleccion,ALL.GV.TRANS.ATArr[715].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_trash,ALL.GV.TRANS.ATArr[716].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_trashmulti,ALL.GV.TRANS.ATArr[717].val, GSTUT_P);
		
		
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_TOOLS_Script.TX_Camara_ATR,ALL.GV.TRANS.ATArr[750].val, GSTUT_H2);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_Camara_ROT,ALL.GV.TRANS.ATArr[752].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_Camara_ATR,ALL.GV.TRANS.ATArr[753].val, GSTUT_P);
		
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_TOOLS_Script.TX_Etiquetar,ALL.GV.TRANS.ATArr[770].val, GSTUT_H2);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_Etiquetar_NewLabel,ALL.GV.TRANS.ATArr[771].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_trash,ALL.GV.TRANS.ATArr[772].val, GSTUT_P);
		
		ROOT.LastChild.AddItem(TutorialItem_type.titulo,PACK.GUI_controller.GUI_TOOLS_Script.TX_Colorear,ALL.GV.TRANS.ATArr[780].val, GSTUT_H2);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,null,ALL.GV.TRANS.ATArr[781].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_SetColor,ALL.GV.TRANS.ATArr[782].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_Dropper,ALL.GV.TRANS.ATArr[783].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_trash,ALL.GV.TRANS.ATArr[784].val, GSTUT_P);
		ROOT.LastChild.LastChild.AddItem(TutorialItem_type.explicacion,PACK.GUI_controller.GUI_TOOLS_Script.TX_trash,ALL.GV.TRANS.ATArr[785].val, GSTUT_P);
	}
	
	
	
	
	
	[System.Serializable]
	public class TutorialItem{
		/// <summary>
		/// Parent item, set by AddItem to the item it was called on; a click on an explicacion uses
		/// it to collapse the enclosing section.
		/// </summary>
		public GUI_TUTORIAL.TutorialItem root;
		public string text=string.Empty;
		public bool expanded;
		public GUIStyle GS;
		
		public GUI_TUTORIAL.TutorialItem_type tipo;
		public Texture2D image;
		
		public TutorialItem LastChild;
		/// <summary>
		/// Filled from the front; PrintChilds stops at the first null, so later slots are never
		/// drawn.
		/// </summary>
		public TutorialItem[] Childs=new TutorialItem[0];
		
		
		public TutorialItem(
			GUI_TUTORIAL.TutorialItem root,
			GUI_TUTORIAL.TutorialItem_type tipo,
			Texture2D image,
			string text,
			GUIStyle GS){
			
			this.root=root;
			this.tipo=tipo;
			this.image=image;
			this.text=text;
			this.GS=GS;
			
		}
		/// <summary>
		/// Takes the first slot that is null or holds an undefined item, so undefined placeholders
		/// are reused before new space is used. An empty array is first grown by one so the scan
		/// has a slot to find; after filling, Grow_Builtin is asked for one more slot. Returns null
		/// only when every slot already holds a defined item.
		/// </summary>
		public GUI_TUTORIAL.TutorialItem AddItem(
			GUI_TUTORIAL.TutorialItem_type tipo,
			Texture2D image,
			string text,
			GUIStyle GS)
		{
			if(Childs.Length==0)
			{
				ALL.MEM_lib.Grow_Builtin<TutorialItem>(ref Childs, 1);
			}
			for(int i=0; i<Childs.Length; i++){	//LIBERAMOS POSICIÓN
				if(Childs[i]==null)
				{
					Childs[i]=new TutorialItem(this,tipo,image,text,GS);
					LastChild=Childs[i];
					ALL.MEM_lib.Grow_Builtin<TutorialItem>(ref Childs, 1);
					return Childs[i];
				}
				else if(Childs[i].tipo==GUI_TUTORIAL.TutorialItem_type.undefined)
				{
					Childs[i]=new TutorialItem(this,tipo,image,text,GS);
					LastChild=Childs[i];
					ALL.MEM_lib.Grow_Builtin<TutorialItem>(ref Childs, 1);
					return Childs[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Returns text with count characters removed starting at startIndex, e.g. "abcdef", 1, 2
		/// gives "adef"; String.Remove throws ArgumentOutOfRangeException when the range runs past
		/// the end.
		/// </summary>
		internal static string Ⴅ(string text, int startIndex, int count, int key1, int key2){
			return text.Remove(startIndex, count);
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Example: a 400x300 window gives RECT_EXT (10,30,380,270), RECT_int width 360, and
	/// RECT_ACTIVE at window.x+10, window.y+30, size 360x270.
	/// </summary>
	public void MakeCONTENTS(Rect WindowRect){
		DH_Tutorial.RECT_EXT = new Rect(10,30,WindowRect.width-20,WindowRect.height-30);
		// h is the height measured by the last pass, so the content height trails the tree by one
		// draw.
		DH_Tutorial.RECT_int = new Rect(0,0,DH_Tutorial.RECT_EXT.width-20,h);
		DH_Tutorial.RECT_ACTIVE = new Rect(
			WindowRect.x +DH_Tutorial.RECT_EXT.x,
			WindowRect.y +DH_Tutorial.RECT_EXT.y,
			DH_Tutorial.RECT_EXT.width-20,
			DH_Tutorial.RECT_EXT.height);
		
		
		
		//DRAGGABLE AREA
		DH_Tutorial.FxH = Make_DragablArea;
		PACK.GUI_controller.DraggableScrollView(DH_Tutorial);
	}
	/// <summary>
	/// Resets the cursor, draws the visible tree, then adds 100 units of empty space below the last
	/// item.
	/// </summary>
	public void Make_DragablArea(System.EventArgs e)
	{
		for(int x=0;x<1;x++){
			
			
			w=0;
			h=0;
			PrintChilds(ROOT);
		}
		
		h += 100;
	}
	
	
	/// <summary>
	/// Draws each child of TutIt in array order, stopping at the first null slot. Each child is
	/// drawn as a button that advances h by its height.
	/// </summary>
	public void PrintChilds(GUI_TUTORIAL.TutorialItem TutIt)
	{
		GUIContent GUICT =new GUIContent();
		
		for(int i=0;i<TutIt.Childs.Length;i++){
			if(TutIt.Childs[i]!=null)
			{
				
				//titulo
				if(TutIt.Childs[i].tipo==GUI_TUTORIAL.TutorialItem_type.titulo){
					GUICT.image=TutIt.Childs[i].image;
					GUICT.text=TutIt.Childs[i].text;
					
					
					// Width shrinks by 20 per indent level, and CalcHeight gives the wrapped
					// height at that width; with RECT_int width 360, depth 0 gets 340 and depth 1
					// gets 320.
					float rectheight=TutIt.Childs[i].GS.CalcHeight(GUICT,DH_Tutorial.RECT_int.width-20-w);
					if(GUI.Button(
						new Rect(0+w,
							h,
							DH_Tutorial.RECT_int.width-20-w,
							rectheight),GUICT,TutIt.Childs[i].GS)){
						
						// A press does not toggle the section while LAST_dragging is set.
						if(!DH_Tutorial.LAST_dragging)
						{
							TutIt.Childs[i].expanded=!TutIt.Childs[i].expanded;
						}
					}
					h+=rectheight;
					// Headings leave a 10-unit gap after them, body text 20.
					h+=10;
					
					if(TutIt.Childs[i].expanded){
						if(TutIt.Childs[i].Childs!=null){
							if(TutIt.Childs[i].Childs.Length>0){
								// The indent is raised only around the recursive call and restored
								// after it, so siblings after an opened section return to this
								// level.
								w+=20;
								PrintChilds_REPEAT(TutIt.Childs[i]);
								w-=20;
							}
						}
					}
				}
				
				//explicación
				else if(TutIt.Childs[i].tipo==GUI_TUTORIAL.TutorialItem_type.explicacion){
					GUICT.image=TutIt.Childs[i].image;
					GUICT.text=TutIt.Childs[i].text;
					
					
					float rectheight=TutIt.Childs[i].GS.CalcHeight(GUICT,DH_Tutorial.RECT_int.width-20-w);
					if(GUI.Button(
						new Rect(0+w,
							h,
							DH_Tutorial.RECT_int.width-20-w,
							rectheight),GUICT,TutIt.Childs[i].GS)){
						
						if(!DH_Tutorial.LAST_dragging)
						{
							// A click on body text collapses the section that holds it, which
							// hides this text on the next pass.
							TutIt.Childs[i].root.expanded=false;
						}
					}
					h+=rectheight;
					h+=20;
				}
			}
			else {break;}
		}
		
	}
	/// <summary>
	/// Pass-through that routes the recursion through a second method; depth is bounded by the tree
	/// built in CrearTutorial.
	/// </summary>
	public void PrintChilds_REPEAT(GUI_TUTORIAL.TutorialItem TutIt)
	{
		PrintChilds(TutIt);
	}
	
	/// <summary>
	/// Decodes Base64 text into bytes; System.Convert throws FormatException on malformed input.
	/// </summary>
	internal static byte[] Ⴄ(string text, int key1, int key2){
		return System.Convert.FromBase64String(text);
	}

	/// <summary>
	/// Forwards doc and PP to DESERIALIZER_lib.Deserializar_TRANSLATION_SUBFUNCTION and returns its
	/// result unchanged.
	/// </summary>
	internal static ALL.TRANS_lib.ATLAS_Translation Ⴍ(System.Xml.XmlDocument doc, ALL.ENLACER_lib.ATLAS_PendienteDeProcesamiento PP, int key1, int key2){
		return ALL.DESERIALIZER_lib.Deserializar_TRANSLATION_SUBFUNCTION(doc, PP);
	}
}
