/*
 * Provides the GUI helpers: wrapping text into lines, expanding rectangles, event-driven windows
 * and menus, a fixed pool of texture buttons and label hit-testing that route touches to handlers,
 * thumbnail galleries, and serializable data for books, icons, GUI panels and error screens.
 * Callbacks are FxHandler delegates, attached by the Set_ methods (replace) or by Delegate.Combine
 * (append), and fired by the Launch_/On methods. GTB keeps one static array of buttons: Add_butt
 * fills a reusable slot and CheckTouch walks the array in order. LOGIN checks registration input
 * as a chain of independent tests. Many default strings come from GetString lookups keyed by an id
 * and a salt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
#pragma warning disable 0219, 0618, 0649, 0168, 0067
namespace ALL{
/// <summary>
/// Stateless helpers, except for ExpandedRect, which is shared scratch storage for
/// ExpandedRectangle.
/// </summary>
public static class GUI_lib{
	/// <summary>
	/// Reused by every ExpandedRectangle call; because Rect is a struct, each caller receives its
	/// own copy.
	/// </summary>
	private static Rect ExpandedRect;
	/// <summary>
	/// Splits P on '\n', wraps each line with FormatString, and joins the lines behind a GUIs
	/// lookup string.
	/// </summary>
	public static string FormatParagrah(string P, int dist){
		string[] strings1= P.Split(new char[] {'\n'});
		string Text = GV_packs.STAGEs.GetString(2129456484,0);
		foreach (string sss in strings1){
			Text += GV_packs.GUIs.GetString(1537473898,6) + GUI_lib.FormatString(sss, dist);
		}
		// Drops the first character of the assembled text; Remove throws if that text is empty.
		string TextRET = Text.Remove(0, 1);

		return TextRET;
	}
	/// <summary>
	/// Greedy wrap on spaces: CumulativeSpace counts the characters on the current line, with one
	/// separator per word. Example with dist 10 and words "aa", "bbb", "cccc": 0+2+1=3 fits, so the
	/// count is 3; 3+3+1=7 fits, so it is 7; 7+4+1=12 &gt; 10, so "cccc" starts a new line and the
	/// count resets to 4.
	/// </summary>
	public static string FormatString(string s, int dist){
		string[] F1 = s.Split(new char[]{' '});
		string Text = GV_packs.STAGEs.GetString(2129456480,4);
		int CumulativeSpace = 0;
		string Word = GV_packs.STAGEs.GetString(2129456481,5);
		foreach (string ss in F1){
			// The +1 counts the separator placed before this word, so a line never passes dist
			// unless a single word is longer than dist.
			if (CumulativeSpace + ss.Length + 1 > dist){
				// Word holds the previous word. When it contains the looked-up marker, the new
				// word is appended with no separator.
				if (Word.Contains(GV_packs.GUIs.GetString(1537473897,5))){
					Text += ss;
				}else{
					Text += GV_packs.GUIs.GetString(1537473901,1) + ss;
				}
				// The word opens a fresh line, so the count restarts at its length alone.
				CumulativeSpace = ss.Length;
			}else{
				Text += GUI_lib.BOOK_Item.GetString(1898871089,1) + ss;
				CumulativeSpace += ss.Length + 1;
			}
			// Stored so that the next break can look at the word that came before it.
			Word = ss;
		}
		// Removes the first character, which comes from the separator added before the first word.
		string TextRET = Text.Remove(0, 1);
		return TextRET;
	}
	/// <summary>
	/// Wraps text so that no output line is longer than width, keeping existing Environment.NewLine
	/// breaks. Every emitted line, the last one included, ends with NewLine. Example with width 8
	/// and "hello world foo": the output is "hello", "world", "foo", each on its own line. A width
	/// below 1 returns the text unchanged.
	/// </summary>
	public static string WordWrap(string text, int width) 
	{ 
		// pos is the start of the unread text. next is where the following source line begins,
		// after the newline sequence.
		int pos, next; 
		StringBuilder sb = new StringBuilder();
		// Lucidity check 
		if (width < 1) 
			return text; 
		// Parse each line of text 
		for (pos = 0; pos < text.Length; pos = next) 
		{ 
			// Find end of line 
			int eol = text.IndexOf(System.Environment.NewLine, pos);
			// Without a further newline, the last line runs to the end of the text.
			if (eol == -1){
				next = eol = text.Length;
			}else{
				next = eol + System.Environment.NewLine.Length;
			}
			// Copy this line of text, breaking into smaller lines as needed 
			if (eol > pos) 
			{ 
				// Each pass emits one piece of at most width characters, then skips the whitespace
				// at the break so that the next piece does not start with spaces.
				do 
				{
					// The remaining length of the current source line.
					int len = eol - pos; 
					if (len > width) 
						len = BreakLine(text, pos, width); 
					sb.Append(text, pos, len); 
					sb.Append(System.Environment.NewLine); 
					                   
					// Trim whitespace following break 
					pos += len; 
					// Stops at eol, so whitespace is never skipped past the source line's end or
					// into the newline sequence.
					while (pos < eol && char.IsWhiteSpace(text[pos])) 
						pos++; 
				} while (eol > pos); 
			}
			else sb.Append(System.Environment.NewLine); // Empty line 
		} 
		return sb.ToString(); 
	} 
	
	/// <summary>
	/// Returns how many characters of the line starting at pos to keep before a break. The caller
	/// only calls it when more than max characters remain before the end of the line, so text[pos +
	/// max] is always in range. Trace for "hello world foo" with pos 0 and max 8: i moves back from
	/// 8 to 5, where there is a space, then over the space to 4, and the method returns 5, which
	/// keeps "hello".
	/// </summary>
	private static int BreakLine(string text, int pos, int max) 
	{ 
		// Find last whitespace in line 
		int i = max; 
		// Starting at max rather than max-1 checks the character just past the limit, so a word
		// that ends exactly at the width still fits on the line.
		while (i >= 0 && !char.IsWhiteSpace(text[pos + i])) 
			i--; 
		// If no whitespace found, break at maximum length 
		if (i < 0) 
			return max; 
		// Find start of whitespace 
		while (i >= 0 && char.IsWhiteSpace(text[pos + i])) 
			i--; 
		// Return length of text before whitespace 
		return i + 1; 
	} 	
	/// <summary>
	/// Grows rect by border on every side. Example: (10,20,100,50) with border 5 gives
	/// (5,15,110,60). With InvertY the y is measured from the bottom of the screen: with
	/// Screen.height 600 it becomes 600-20-50-5 = 525.
	/// </summary>
	public static Rect ExpandedRectangle(Rect rect,float border, bool InvertY){
		if (!InvertY){
			// The top edge moves up by border so that the height growth is centred.
			ExpandedRect.y = rect.y - border;
		}else{
			// Removing pixels from the bottom is not the same as removing them from the top, because the screen orientation starts at the bottom instead of the top
			ExpandedRect.y = Screen.height - rect.y - rect.height - border;
		}
		ExpandedRect.x = rect.x - border;
		ExpandedRect.width = rect.width + border*2f;
		ExpandedRect.height = rect.height + border*2f;

		return ExpandedRect;
	}	
	/// <summary>
	/// A window with one render callback, a close callback that can hold several handlers, its
	/// layout rectangles and its own menu.
	/// </summary>
	public class InterfaceWindow{
		public event FxHandler InterfaceFx;
		/// <summary>
		/// Replaces any existing render callback.
		/// </summary>
		public void Set_InterfaceFx(FxHandler FXH){
			InterfaceFx = FXH;
		}	
		/// <summary>
		/// Invokes the render callback directly, so Set_InterfaceFx must have been called first.
		/// </summary>
		public void Render_InterfaceFx(EventArgs e){
				InterfaceFx(e);
		}	
		public event FxHandler OnClosingFx;
		/// <summary>
		/// Replaces all existing closing handlers. Add_OnClosingFx appends to them instead.
		/// </summary>
		public void Set_OnClosingFx(FxHandler FXH){
			OnClosingFx = FXH;
		}
		public void Add_OnClosingFx(FxHandler FXH){
			OnClosingFx = (FxHandler) System.Delegate.Combine(OnClosingFx, FXH as Delegate);
		}
		/// <summary>
		/// Null-checked, so closing with no handlers does nothing.
		/// </summary>
		public void Launch_OnClosingFx(EventArgs e){
			if (OnClosingFx != null){
				OnClosingFx(e);
			}
		}
		public Rect TotalArea;
		public Rect MainArea;
		public InterfaceMenu menu = new InterfaceMenu();
	}
	/// <summary>
	/// Holds menu items and keeps ItemsVisibles in line with the items' conditions. Setting
	/// Displayed re-evaluates every condition.
	/// </summary>
	public class InterfaceMenu{
		/// <summary>
		/// The number of visible items, recounted only by CheckConditions.
		/// </summary>
		public int ItemsVisibles;
		public menuItem[] items;
		public float itemWidth;
		public float itemHeight;
		public Rect Area;
		/// <summary>
		/// Every assignment, even of the same value, re-runs CheckConditions.
		/// </summary>
		public bool Displayed {
			get{
				return displayed;
			}
			set{
				displayed=value;
				CheckConditions();
			}
		}
		private bool displayed;
		/// <summary>
		/// First runs each item's condition callback, passing the item itself as the argument so
		/// that the callback can change visible or enabled. Then it counts the visible items. Both
		/// loops stop at the first null entry, so items after a gap are neither updated nor
		/// counted.
		/// </summary>
		public void CheckConditions(){
			foreach(menuItem item in items){
				if (item != null){
					item.Launch_ConditionFx(item);
				}else{
					break;
				}
			}
			ItemsVisibles = 0;
			foreach(menuItem item in items){
				if (item != null){
					if (item.visible){
						ItemsVisibles ++;
					}
				
				}else{
					break;
				}
			}
		}
		/// <summary>
		/// Starts hidden with no items and a default item size of 150 by 32.
		/// </summary>
		public InterfaceMenu(){
			displayed = false;
			ItemsVisibles = 0;
			items = new menuItem[0];
			itemWidth = 150;
			itemHeight = 32;
		}
		
	}
	/// <summary>
	/// A menu entry. It derives from EventArgs so that it can be passed as the argument of its own
	/// condition callback.
	/// </summary>
	public class menuItem: EventArgs{
		public bool enabled = false;
		public bool visible = true;
		public bool closemenu = false;
		public event FxHandler Fx;
		public void Set_Fx(FxHandler FXH){
			Fx = FXH;
		}
		/// <summary>
		/// Runs the action, refreshes the conditions of the owning menu, and hides that menu when
		/// closemenu is set. The hide re-runs the conditions through the Displayed setter. Both Fx
		/// and rootMenu must be set before this is called.
		/// </summary>
		public void Launch_Fx(EventArgs e){
			Fx(e);
			rootMenu.CheckConditions();
			if (closemenu){
				rootMenu.Displayed = false;
			}
		}
		
		public event FxHandler ConditionFx;
		public void Set_ConditionFx(FxHandler FXH){
			ConditionFx = FXH;
		}
		/// <summary>
		/// Invokes ConditionFx directly. InterfaceMenu.CheckConditions calls it for every non-null
		/// item, so each listed item needs a condition handler.
		/// </summary>
		public void Launch_ConditionFx(EventArgs e){
			ConditionFx(e);
		}		
		public GUIContent GC = new GUIContent();
		/// <summary>
		/// The menu that owns this item. It is excluded from serialization.
		/// </summary>
		[System.NonSerialized]  public InterfaceMenu rootMenu;

		/// <summary>
		/// Parses xml into doc; key1 and key2 are not used.
		/// </summary>
		internal static void Ⴈ(System.Xml.XmlDocument doc, string xml, int key1, int key2){
			doc.LoadXml(xml);
		}
	}
				
	/// <summary>
	/// A static pool of up to 1000 texture buttons. Screen positions are matched against it, and
	/// the matching interaction is forwarded to the first button hit.
	/// </summary>
	public static class GTB {
		/// <summary>
		/// Slots start out null and are reused by Add_butt.
		/// </summary>
		public static TextureButt[] butts = new TextureButt[1000];
		/// <summary>
		/// Only click, hover, largeclick, megaclick and pressing are dispatched by CheckTouch and
		/// CheckTouch_LABELS. The other values fire nothing.
		/// </summary>
		public enum GTB_interaction { undefined, click, hover, largeclick, megaclick, pressing, LongPress, Tap}
		/// <summary>
		/// Puts newButt in the first reusable slot: a slot that is null, has NULL set, has an ID
		/// equal to the looked-up string or empty, or has no GUITexture. If all 1000 slots are
		/// live, the button is returned without being stored.
		/// </summary>
		public static TextureButt Add_butt(TextureButt newButt){
			for (var i = 0; i < butts.Length; i++){
				if (butts[i] == null){
					butts[i] = newButt;
					break;
				}else{
					if (butts[i].NULL){
						butts[i] = newButt;
						break;
					}else{
						if (butts[i].ID() == GV_packs.STAGEs.GetString(2129456481,5)){
							butts[i] = newButt;
							break;
						}else{
							if (butts[i].ID() == string.Empty){
								butts[i] = newButt;
								break;
							}else{
								if (butts[i].GT == null){
									butts[i] = newButt;
									break;
								}	
							}
						}
					}
				}
			}
			return newButt;
		}		
		/// <summary>
		/// Walks the pool in order and fires the handler matching INT on the first enabled, active
		/// button whose GUITexture hit-test passes, then returns. The scan stops at the first null
		/// slot, NULL-flagged slot or button without a GUITexture, so buttons placed after such a
		/// slot are never tested.
		/// </summary>
		public static void CheckTouch(Vector3 MousePos, GTB_interaction INT){
			for (var i = 0; i < butts.Length; i++){
				if (butts[i] != null){
					if (butts[i].NULL == false){
						if (butts[i].GT != null){
							if (butts[i].GT.enabled){
								if (!(butts[i].GT.gameObject.active == false)){
									if (butts[i].GT.HitTest(MousePos) == true){
										if (INT == GTB_interaction.click) {
											// Handlers get a null argument.
											butts[i].OnClick(null);
											return;
										}else{
											if (INT == GTB_interaction.hover) {
												butts[i].OnHover(null);
												return;
											}else{
												if (INT == GTB_interaction.largeclick) {
													butts[i].OnLargeClick(null);
													return;
												}else{
													if (INT == GTB_interaction.megaclick) {
														butts[i].OnMegaClick(null);
														return;
													}else{
														if (INT == GTB_interaction.pressing) {
															butts[i].OnPressing(null);
															return;
														}
													}
												}
											}
										}
									}
								}
							}
						}else{
							// A slot without a GUITexture ends the whole scan, not just this
							// entry.
							return;
						}
					}else{
						return;
					}
				}else{
					return;
				}
			}
		}
		/// <summary>
		/// Hit-tests the labels of the selected label list. The first visible, last-rendered label
		/// whose maxi rectangle contains MousePos triggers the interaction. The handler runs on the
		/// label nearest to MousePos found by FindNearestLabel, which may differ from the one hit,
		/// and receives an FxArgs_Label that wraps that nearest label.
		/// </summary>
		public static void CheckTouch_LABELS(Vector3 MousePos, GTB_interaction INT){
			foreach(LABELS_lib.ATLAS_Labels l in GV.STAGEs.main.LABELs.selectedLL.Labels){
				if (l != null){
					if (l.Su_PuntoDeAnclaje_esta_visible){
						if (l.LAST_rendered){
							if (l.LabelRectanglemaxi.Contains(MousePos)){
								LABELS_lib.ATLAS_Labels selectedfrm = LABELS_lib.FindNearestLabel(MousePos,GV.STAGEs.main.LABELs.selectedLL);
								Debug.Log(COLOR_lib.RGB_HSL_parser.GetString(1429669518,0) + l.texto.TransMsg);
								if (INT == GTB_interaction.click) {
										selectedfrm.OnClick(new FxArgs_Label(selectedfrm));
								}else{
									if (INT == GTB_interaction.hover) {
										selectedfrm.OnHover(new FxArgs_Label(selectedfrm));
									}else{
										if (INT == GTB_interaction.largeclick) {
											selectedfrm.OnLargeClick(new FxArgs_Label(selectedfrm));
										}else{
											if (INT == GTB_interaction.megaclick) {
												selectedfrm.OnMegaClick(new FxArgs_Label(selectedfrm));
											}else{
												if (INT == GTB_interaction.pressing) {
													selectedfrm.OnPressing(new FxArgs_Label(selectedfrm));
												}
											}
										}
									}
								}
								// Only one label reacts per call, even when no branch matched INT.
								return;
							}
						}
					}
				}else{
					// A null entry ends the scan of the list.
					return;
				}
			}
		}
		/// <summary>
		/// A pooled button: its screen rect, the GUITexture used for hit-testing, and five handler
		/// chains.
		/// </summary>
		public class TextureButt : ATLAS_OBJECT{
			public Rect rect;
			public GUITexture GT;
			public bool MouseHover;
			public event FxHandler OnClickHandlerS;
			public event FxHandler OnHoverHandlerS;
			public event FxHandler OnLargeClickHandlerS;
			public event FxHandler OnMegaClickHandlerS;
			public event FxHandler OnPressingHandlerS;
			/// <summary>
			/// Each On method invokes its chain directly, so that chain needs at least one handler.
			/// </summary>
			public void OnClick(EventArgs e){
				OnClickHandlerS(e);
			}
			public void OnHover(EventArgs e){
				OnHoverHandlerS(e);
			}
			public void OnLargeClick(EventArgs e){
				OnLargeClickHandlerS(e);
			}
			public void OnMegaClick(EventArgs e){
				OnMegaClickHandlerS(e);
			}
			public void OnPressing(EventArgs e){
				OnPressingHandlerS(e);
			}
			/// <summary>
			/// Copies the ID, rect and texture, then appends every non-null handler from each array
			/// to the matching chain in array order. Null arrays are not accepted, since foreach
			/// over them throws. NULL is cleared last, which marks the button as live for Add_butt
			/// and CheckTouch.
			/// </summary>
			public TextureButt(string ID, Rect rect, GUITexture GT, FxHandler[] OnClickHandlerArr, FxHandler[] OnHoverHandlerArr, FxHandler[] OnLargeClickHandlerArr, FxHandler[] OnMegaClickHandlerArr, FxHandler[] OnPressingHandlerArr){
				SetID(ID);
				this.rect =rect;
				this.GT = GT;
				foreach (FxHandler h in OnClickHandlerArr){
					if (h != null)			
						OnClickHandlerS = (FxHandler) System.Delegate.Combine(OnClickHandlerS, h as Delegate);
				}
				foreach (FxHandler h in OnLargeClickHandlerArr){
					if (h != null)			
						OnLargeClickHandlerS = (FxHandler) System.Delegate.Combine(OnLargeClickHandlerS, h as Delegate);
				}
				foreach (FxHandler h in OnHoverHandlerArr){
					if (h != null)			
						OnHoverHandlerS = (FxHandler) System.Delegate.Combine(OnHoverHandlerS, h as Delegate);
				}
				foreach (FxHandler h in OnMegaClickHandlerArr){
					if (h != null)			
						OnMegaClickHandlerS = (FxHandler) System.Delegate.Combine(OnMegaClickHandlerS, h as Delegate);
				}
				foreach (FxHandler h in OnPressingHandlerArr){
					if (h != null)			
						OnPressingHandlerS = (FxHandler) System.Delegate.Combine(OnPressingHandlerS, h as Delegate);
				}
				NULL = false;
			}		
		}		
	}
	/// <summary>
	/// Thumbnails addressed by index. An index that is too high wraps to 0. The Next methods step
	/// forward and skip thumbnails marked ignore_prevnext.
	/// </summary>
	[System.Serializable]  public class ThumbsGallery{
		public ATLAS_Thumb GetThumb(int index){
			// Only the upper bound is checked, so a negative index still throws.
			if (index >= thumbs.Length){index = 0;}
			return thumbs[index];
		}
		public ATLAS_Thumb GetThumb(string index_s){
			int index = 0;
			// Text that does not parse falls back to the first thumbnail.
			if (!int.TryParse(index_s, out index)){index = 0;}
			if (index >= thumbs.Length){index = 0;}
			return thumbs[index];
		}
		/// <summary>
		/// Moves one step forward with wrap-around, then keeps advancing while the thumbnail is
		/// flagged ignore_prevnext, for at most Length+1 extra steps. If every thumbnail is
		/// flagged, the loop ends and returns a flagged one instead of spinning. Example with
		/// Length 3: from index 2 it lands on 0, and from there on 1 if 0 is flagged.
		/// </summary>
		public ATLAS_Thumb NextThumb(int index){
			index ++;
			if (index >= thumbs.Length){index = 0;}
			int total = 0;
			while(thumbs[index].ignore_prevnext && total <= thumbs.Length){
				total ++;
				index ++;
				if (index >= thumbs.Length){index = 0;}
			}
			return thumbs[index];
		}
		public UnityEngine.Texture2D GetThumbTexture(int index){
			if (index >= thumbs.Length){index = 0;}
			return thumbs[index].texture;
		}
		public UnityEngine.Texture2D GetThumbTexture(string index_s){
			int index = 0;
			if (!int.TryParse(index_s, out index)){index = 0;}
			if (index >= thumbs.Length){index = 0;}
			return thumbs[index].texture;
		}
		/// <summary>
		/// Uses the same stepping as NextThumb but returns the texture.
		/// </summary>
		public UnityEngine.Texture2D NextTexture(int index){
			index ++;
			if (index >= thumbs.Length){index = 0;}
			int total = 0;
			while(thumbs[index].ignore_prevnext && total <= thumbs.Length){
				total ++;
				index ++;
				if (index >= thumbs.Length){index = 0;}
			}
			return thumbs[index].texture;
		}			
		/// <summary>
		/// Returns the position of the first thumbnail whose texture equals tex, or 0 when none
		/// matches, which reads the same as a match at index 0. The counter a always equals i.
		/// </summary>
		public int TextureToIndex(UnityEngine.Texture2D tex){
			int index = 0;
			int a = 0;
			for (int i = 0; i < thumbs.Length; i++){
				if (thumbs[i].texture == tex){
					index = a;
					break;
				}
				a++;
			}
			return index;
		}
		public Texture2D[] pimg = new Texture2D[0];
		/// <summary>
		/// Ten slots are preallocated; unset entries stay null.
		/// </summary>
		public ATLAS_Thumb[] thumbs = new ATLAS_Thumb[10];

		public ThumbsGallery(){
			
		}
	}
	[System.Serializable]  public class ATLAS_Thumb{
		public string ID;
		public UnityEngine.Texture2D texture;
		public bool ignore_prevnext = false;
	}	
	/// <summary>
	/// Serializable description of a book module: an ID, name and description with looked-up
	/// defaults, plus its items.
	/// </summary>
	[System.Serializable]  public class ATLAS_BOOKS_Module{
		public string ID = GV_packs.STAGEs.GetString(2129456492,8);
		public string name = GV_packs.STAGEs.GetString(2129456480,4);
		public string descripcion = GV_packs.STAGEs.GetString(2129456482,6);
		public BOOK_Item[] ITEMS;
	}  
	
	/// <summary>
	/// Serializable book record: owner, folder, preview images, language, platform, licence and
	/// store data, schemes and favourites. It also owns the string table that the GetString(id,
	/// salt) lookups read from.
	/// </summary>
	[System.Serializable]  public class BOOK_Item : ATLAS_OBJECT{
		public string userID = GV_packs.STAGEs.GetString(2129456484,0);
		public string root_folder_id = GV_packs.STAGEs.GetString(2129456485,1);
		public TRANS_lib.TransHelper name = new TRANS_lib.TransHelper();
		public TRANS_lib.TransHelper descripcion = new TRANS_lib.TransHelper();
		public string previewimg_id = GV_packs.STAGEs.GetString(2129456480,4);
		public string previewthumb_id = GV_packs.STAGEs.GetString(2129456485,1);
		public UnityEngine.Texture2D previewIMG;
		public string language_string;
		public FOLDERS_lib.SchemeLanguage LANG;
		public string platform;
		public string online;
		public string activo_hasta;
		public bool ShowRenewButt;
		public string license_info;
		public string storeurl;
		public string PublicSCHEME;
		public string PremiumSCHEME;
		public string[] favourites;
		public string log;		
		/// <summary>
		/// The XOR key. Its length sets the repeat period of the key cycle.
		/// </summary>
		private static readonly char[] KeyChars;
		/// <summary>
		/// A packed table. Each entry starts with a cache slot number and a 32-bit length split
		/// over two chars, followed by the encoded characters.
		/// </summary>
		private static readonly char[] EncodedChars;
		/// <summary>
		/// One slot per table entry, filled the first time that entry is read.
		/// </summary>
		private static readonly string[] StringCache;
		
		/// <summary>
		/// Finds an entry at id ^ 1898871058 ^ salt and returns its cached string when one exists.
		/// Otherwise it reads the length as low char plus high char shifted left 16, then XORs each
		/// character with the key, starting at key position slot index modulo key length. Example
		/// with index 3 and an 8-char key: character 0 uses key[3] and character 5 uses key[0]. The
		/// result is stored in StringCache, so each entry is decoded only once.
		/// </summary>
		internal static string GetString(int id, int salt)
		{
			int position = id ^ 1898871058 ^ salt;
			char[] data = EncodedChars;
			int index = data[position];
			string cached = StringCache[index];
			if (cached != null){
				return cached;
			}
			int length = data[position + 1];
			length = (data[position + 2] << 16) + length;
			char[] chars = new char[length];
			char[] key = KeyChars;
			int keyLength = key.Length;
			position += 3;
			for (int i = 0; i < length; i++)
			{
				chars[i] = (char)(data[position + i] ^ key[(i + index) % keyLength]);
			}
			cached = new string(chars);
			StringCache[index] = cached;
			return cached;
		}
		/// <summary>
		/// Fills the table, key and cache before any GetString call. The 68 cache slots must cover
		/// every slot index stored in the table.
		/// </summary>
		static BOOK_Item()
		{
			EncodedChars = new char[]{'\0', '\u0008', '\0', 'උ', 'ᘝ', 'ޟ', '㿅', 'Ȯ', '₺', '㍝', 'զ', '\u0001', '\t', '\0', 'ᘰ', 'ސ', '㿗', 'ɡ', '₆', '㍄', 'ա', '\u0DBC', 'ᙎ', '\u0002', '\u0003', '\0', 'ߒ', '㿦', 'Ɏ', '\u0003', '\u0002', '\0', '㾃', 'ȩ', '\u0004', '\u0001', '\0', 'Ƞ', '\u0005', '\u0016', '\0', '₇', '㍋', 'ջ', 'ච', 'ᘝ', 'ސ', '㿏', 'ɩ', '₴', '㍌', 'ռ', 'ඳ', 'ᙔ', '\u07B2', '㿌', 'ɮ', '₽', '㍊', 'վ', 'න', 'ᙔ', '߃', '\u0006', '\u0004', '\0', '㍒', 'ե', 'ඣ', 'ᙚ', '\u0007', '\u0013', '\0', 'Խ', 'ට', 'ᘇ', 'ߞ', '㿐', 'ɰ', '₫', '㍀', 'ն', 'ච', 'ᘑ', 'ނ', '㿗', 'ɥ', '₼', '㌋', 'բ', '\u0DBC', 'ᘄ', '\u0008', '\u0008', '\0', 'ඤ', 'ᘕ', 'ނ', '㿐', 'ɨ', '₯', '㍖', 'պ', '\t', '\t', '\0', 'ᙔ', 'ޒ', '㿋', 'ɡ', '₼', '㍖', 'Ի', '෮', 'ᙔ', '\n', '\u000E', '\0', 'ޥ', '㿪', 'ɍ', '₋', '㍪', 'Շ', '\u0D80', 'ᙔ', 'ޞ', '㿍', 'Ƞ', '\u20F4', '㌅', 'Բ', '\u000B', '\u0004', '\0', '㿫', 'ɔ', 'ₚ', '㍵', '\u000C', '\u0003', '\0', 'ɝ', '⃮', '㌅', '\r', '\u0005', '\0', '₣', '㍖', 'Բ', '෴', 'ᙔ', '\u000E', '\u0016', '\0', '㍦', 'պ', 'ර', 'ᘛ', 'ނ', '㿊', 'ɮ', '₩', '㌅', 'ա', 'න', 'ᘆ', 'އ', '㿆', 'ɲ', '⃮', '㍃', 'ս', 'ඦ', 'ᙎ', 'ߑ', '㾃', '\u000F', '?', '\0', '\u0557', 'ආ', 'ᘦ', '\u07BE', '㿱', 'Ƞ', '₉', '㍷', 'Փ', 'ං', 'ᘱ', 'ߋ', '㾃', 'ɓ', '₋', '㌅', '\u0557', 'ඇ', 'ᘠ', 'ް', '㾃', 'Ƀ', '₁', '㍵', 'Հ', 'ඛ', 'ᘶ', 'ް', '㿭', 'Ʉ', '₁', '㌅', '՞', 'ඕ', 'ᙔ', '\u07B5', '㿦', 'ɓ', '₍', '㍤', 'Հ', 'ඓ', 'ᘵ', 'ߑ', '㿧', 'Ʌ', '⃮', '㍰', '՜', '෴', 'ᘵ', 'ޣ', '㿠', 'Ɉ', '₇', '㍳', '՝', '෴', 'ᘢ', 'ް', '㿠', 'ɉ', '₁', '\u0010', '\u0011', '\0', 'ආ', 'ᘑ', 'ޞ', '㿑', 'ɧ', '₯', '㍋', 'ջ', 'ථ', 'ᘕ', 'ޟ', '㿇', 'ɯ', '⃮', '㍁', 'շ', '෴', '\u0011', '\u0013', '\0', 'ᘱ', 'ޜ', '㿓', 'ɡ', '₿', '㍐', 'շ', 'ච', 'ᘕ', 'ރ', '㿼', 'Ɂ', '₩', '㍗', 'է', 'ඤ', 'ᘕ', 'ޕ', '㿌', '\u0012', '\n', '\0', 'ޟ', '㿖', 'ɬ', '₢', '㌅', 'ճ', 'ඦ', 'ᘆ', 'ސ', '㿚', '\u0013', '\u0005', '\0', '㿐', 'ɴ', '₯', '㍗', 'զ', '\u0014', '6', '\0', 'ɂ', '₯', '㍁', 'Բ', 'ට', 'ᘝ', 'ދ', '㿆', 'Ƞ', '₧', '㍋', 'Բ', 'ඓ', 'ᘮ', '\u07B8', '㿳', 'Ƞ', '₺', '㍗', 'ճ', 'ල', 'ᘘ', 'ޔ', '㿑', 'Ȯ', '⃮', '㌍', 'ճ', 'භ', 'ᘀ', 'ބ', '㿂', 'ɬ', '⃦', '㍞', 'Ԣ', 'ඩ', 'ᙝ', 'ߐ', '㾞', 'ɥ', '₶', '㍕', 'շ', 'භ', 'ᘀ', 'ޔ', '㿇', 'Ȩ', '₵', '㌔', 'կ', '\u0DFD', 'ᙝ', '\u0015', '\u001A', '\0', '₍', '㍄', 'ռ', 'ය', 'ᘛ', 'ޅ', '㾃', 'ɒ', '₫', '㍄', 'ն', '෴', 'ᘕ', 'ޗ', '㿗', 'ɥ', '₼', '㌅', 'Յ', 'ඦ', 'ᘝ', 'ޅ', '㿊', 'ɮ', '₩', '㌋', '\u0016', '\u001E', '\0', '㍌', 'ռ', 'භ', 'ᘛ', 'ޜ', '㿓', 'ɬ', '₫', '㍑', 'շ', '෴', 'ᘘ', 'ޘ', '㿗', 'ɥ', '₼', '㍄', 'վ', '\u0DFB', 'ᘘ', 'ޔ', '㿍', 'ɧ', '₺', '㍍', 'Բ', 'ච', 'ᘆ', 'ޔ', '㿆', '\u0017', '\u0016', '\0', 'ջ', 'ය', 'ᘗ', 'ޞ', '㿑', 'ɲ', '₫', '㍆', 'զ', '෴', 'ᘜ', 'ޔ', '㿂', 'ɤ', '₫', '㍗', 'Բ', 'භ', 'ᘜ', 'ޔ', '㿀', 'ɫ', '\u0018', '\r', '\0', 'ඇ', 'ᘀ', 'ރ', '㿆', 'ɡ', '₣', '㌅', 'շ', 'ඦ', 'ᘆ', 'ޞ', '㿑', 'Ȯ', '\u0019', '\u001B', '\0', 'ᘝ', 'ޟ', '㿕', 'ɡ', '₢', '㍌', 'ն', '෴', 'ᘘ', 'ޘ', '㿗', 'ɥ', '₼', '㍄', 'վ', '\u0DFB', 'ᘘ', 'ޔ', '㿍', 'ɧ', '₺', '㍍', 'Բ', 'භ', 'ᘛ', 'ޕ', '㿆', '\u001A', '\u0012', '\0', 'ޘ', '㿍', 'ɶ', '₯', '㍉', 'ջ', 'ධ', 'ᙔ', 'ޓ', '㿏', 'ɯ', '₭', '㍎', 'Բ', 'ච', 'ᘍ', 'ށ', '㿆', '\u001B', '\u0019', '\0', '㿊', 'ɮ', '₸', '㍄', 'վ', 'ල', 'ᘐ', 'ߑ', '㿁', 'ɩ', '₺', '㌅', 'վ', 'න', 'ᘚ', 'ޖ', '㿗', 'ɨ', '⃮', '㍗', 'շ', 'ඤ', 'ᘑ', 'ސ', '㿗', '\u001C', '\n', '\0', 'ɳ', '₺', '㍗', 'շ', 'ඵ', 'ᘙ', 'ߑ', '㿆', 'ɮ', '₪', '\u001D', '\u0013', '\0', '₧', '㍋', 'ա', 'ඡ', 'ᘒ', 'ޗ', '㿊', 'ɣ', '₧', '㍀', 'ռ', 'ච', 'ᙔ', 'ޜ', '㿆', 'ɭ', '₡', '㍗', 'ի', '\u001E', '\u0007', '\0', '㍑', 'ՠ', 'උ', 'ᘐ', 'ސ', '㿗', 'ɡ', '\u001F', '\u0003', '\0', 'Կ', '\u0DF9', 'ᙙ', ' ', '\u000C', '\0', 'උ', 'ᘤ', 'ޞ', '㿐', 'ɩ', '₺', '㍌', 'դ', 'ල', 'ᘐ', 'ސ', '㿇', '!', '\u0001', '\0', 'ᘛ', '"', '\u000B', '\0', 'ނ', '㿐', 'ȯ', '₽', '㍀', 'ձ', 'ඡ', 'ᘆ', 'ޔ', '㿻', 'ȯ', '#', '\u000C', '\0', '㿐', 'ɳ', '⃡', '㍖', 'շ', 'භ', 'ᘁ', 'ރ', '㿆', 'ɓ', '\u209D', '㌊', '$', '\u0002', '\0', 'ɉ', '₊', '%', '\u0004', '\0', 'ₜ', '㍪', '՝', '\u0D80', '&', '\u0007', '\0', '㍣', '՝', '\u0D98', 'ᘰ', '\u07B4', '㿱', 'ɓ', '\'', '\u0006', '\0', 'Ք', 'ඛ', 'ᘸ', '\u07B5', '㿦', 'ɒ', '(', '\u0015', '\0', 'උ', 'ᘤ', 'ޞ', '㿗', 'ɥ', '₠', '㍆', 'ջ', 'ඵ', 'ᘫ', 'ރ', '㿆', 'ɦ', '₢', '㍀', 'ձ', 'ච', 'ᘝ', 'ޞ', '㿍', 'ɳ', ')', '\u0006', '\0', 'ᘼ', '\u07B8', '㿧', 'Ʉ', '₋', '㍫', '*', '\u0018', '\0', '\u07BF', '㿌', 'ɭ', '€', '㍗', 'շ', 'උ', 'ᘰ', 'ޔ', '㿼', 'Ɍ', '₯', '㍺', 'Ց', 'ර', 'ᘙ', 'ށ', '㿌', 'ɳ', '₧', '㍆', 'ջ', 'ර', 'ᘚ', '+', '\t', '\0', '㿰', 'ɴ', '₯', '㍂', 'շ', '\u0D80', 'ᘍ', 'ށ', '㿆', ',', '\n', '\0', 'Ƀ', '₁', '㍫', 'Ձ', 'එ', 'ᘳ', 'ޤ', '㿪', 'Ʉ', '₁', '-', '\u000F', '\0', '₊', '㍀', 'մ', 'ඵ', 'ᘁ', 'ޝ', '㿗', 'ɟ', '₃', '㍄', 'ջ', 'ය', 'ᘠ', 'ޔ', '㿛', '.', '\u0015', '\0', '㍡', 'շ', '\u0DB2', 'ᘕ', 'ބ', '㿏', 'ɴ', 'ₑ', '㍤', 'վ', 'ඤ', 'ᘜ', 'ސ', '㿷', 'ɸ', 'ₚ', '㍺', '՜', 'ඕ', 'ᘹ', '\u07B4', '/', '\u0010', '\0', 'Ք', 'ඦ', 'ᘛ', 'ޜ', '㿢', 'ɵ', '₺', '㍊', '՞', 'ඵ', 'ᘖ', 'ޔ', '㿏', 'ɩ', '₠', '㍂', '0', '\u0005', '\0', 'ච', 'ᘑ', 'މ', '㿗', 'ɯ', '1', '\u0008', '\0', 'ᘼ', 'ް', '㿰', 'Ɉ', '₊', '㍤', 'Ն', 'එ', '2', '\t', '\0', '\u07B9', '㿪', 'ɓ', 'ₚ', '㍪', '՞', 'ඛ', 'ᘳ', 'ި', '3', '\u0012', '\0', '㿐', 'ɥ', '₺', '㍀', 'ճ', 'ය', 'ᘐ', 'ޞ', '㾃', 'ɢ', '₯', '㍆', 'չ', '\u0DB2', 'ᘕ', 'ޒ', '㿆', 'Ƞ', '4', '\u0008', '\0', 'ɡ', '₠', '㍑', 'ջ', 'භ', 'ᘛ', 'ށ', '㿚', '5', '\u0008', '\0', '₽', '㍐', 'հ', 'ච', 'ᘝ', 'ޅ', '㿏', 'ɥ', '6', '\r', '\0', '㍦', 'ս', 'ඹ', 'ᘄ', 'ރ', '㿆', 'ɳ', '₽', '㍀', 'ն', 'ඐ', 'ᘛ', 'ޒ', '7', '\u000F', '\0', '՟', 'බ', 'ᙔ', 'ߑ', '㿌', 'ɦ', '⃮', '㍑', 'ս', 'ච', 'ᘕ', 'ޝ', '㾃', 'Ƞ', '⃮', '8', '\u0007', '\0', 'ඇ', 'ᘁ', 'ރ', '㿅', 'ɡ', '₭', '㍀', '9', '\t', '\0', 'ᘚ', 'ޞ', '㿑', 'ɭ', '₯', '㍉', 'ա', '෴', 'ᙔ', ':', '\u0015', '\0', 'ߍ', '㿳', 'Ɂ', '₉', '㍬', '՜', 'ඕ', 'ᙇ', '\u07B5', '㾝', 'ȼ', '⃡', '㍵', 'Փ', 'ඓ', 'ᘽ', '\u07BF', '㿢', 'ȳ', '₊', '㌛', ';', '\u000F', '\0', '㿬', 'ɲ', '₺', '㍊', 'յ', 'ඦ', 'ᘕ', 'ށ', '㿋', 'ɩ', '₭', '㍶', 'ջ', 'ථ', 'ᘑ', '<', '\n', '\0', 'ɔ', '₫', '㍖', 'զ', 'ඕ', 'ᘗ', 'ޅ', '㿊', 'ɶ', '₡', '=', '\u0007', '\0', '₍', '㍗', 'շ', 'ඵ', 'ᘀ', 'ޞ', '㿑', '>', '\u0008', '\0', '㍱', '՛', '\u0D99', 'ᘱ', '\u07BD', '㿪', 'Ɏ', '₋', '?', '\t', '\0', '՛', 'ය', 'ᘐ', 'ޘ', '㿀', 'ɡ', '₺', '㍊', 'ՠ', '@', '\u0003', '\0', '\u0D84', 'ᘦ', 'ޢ', 'A', '\u0002', '\0', 'ᘶ', 'ޡ', 'B', '\u0007', '\0', 'ޟ', '㿌', 'ɴ', '₦', '㍌', 'ռ', 'ඳ', 'C', '\u000F', '\0', '㿪', 'ɭ', '₯', '㍂', 'շ', 'ය', 'ᘫ', 'ޢ', '㿖', 'ɢ', '₺', '㍌', 'զ', 'ම', 'ᘑ'};
			KeyChars = new char[]{'ු', 'ᙴ', '߱', '㾣', 'Ȁ', '\u20CE', '㌥', 'Ԓ'};
			StringCache = new string[68];
		}
		/// <summary>
		/// Returns fixed literals for six values of id ^ salt and passes every other pair to
		/// GetString.
		/// </summary>
		internal static string Ⴄ(int id, int salt)
		{
			switch (id ^ salt)
			{
				case 1898871348: return "Downloading asset bundle";
				case 1898871352: return "needs_Render_to_texture";
				case 1898871769: return " (keeping";
				case 1898871828: return "Movie bundle not cached";
				case 1898872483: return "LoadFromMemoryAsync";
				case 1898872494: return " ok";
				default: return GetString(id, salt);
			}
		}
		public string pack_name;	// ID del paquete (libro) al que pertenece
	}
	/// <summary>
	/// Icon textures for the GUI, with a flag that shows whether they have been loaded.
	/// </summary>
	[System.Serializable]  public class GUIGAL{
		public bool loaded = false;
		
		public UnityEngine.Texture2D gui_logo;
		public UnityEngine.Texture2D gui_menu;
		public UnityEngine.Texture2D gui_maximize;
		public UnityEngine.Texture2D gui_compactview;
		public UnityEngine.Texture2D gui_table;
		public UnityEngine.Texture2D gui_text;
		public UnityEngine.Texture2D gui_next;
		public UnityEngine.Texture2D gui_prev;
		public UnityEngine.Texture2D gui_Refresh;
		public UnityEngine.Texture2D gui_exclamation;
		public UnityEngine.Texture2D gui_closebutt;
		public UnityEngine.Texture2D gui_chinchetabutt;
		public UnityEngine.Texture2D gui_editbutt;
		public UnityEngine.Texture2D gui_trash;
		public UnityEngine.Texture2D gui_uppcurvedarrow;
		public UnityEngine.Texture2D gui_circlebutt;
		public UnityEngine.Texture2D gui_viewmode_1;
		public UnityEngine.Texture2D gui_viewmode0;
		public UnityEngine.Texture2D gui_viewmode1;
		public UnityEngine.Texture2D gui_viewmode2;
		public UnityEngine.Texture2D gui_viewmode3;
		public UnityEngine.Texture2D gui_login;
		public UnityEngine.Texture2D gui_cart;
		public UnityEngine.Texture2D gui_plus;
		public UnityEngine.Texture2D gui_OK;
		public UnityEngine.Texture2D gui_anticopy_open;
		public UnityEngine.Texture2D gui_anticopy_closed;
		public UnityEngine.Texture2D gui_flag_ML;
		public UnityEngine.Texture2D gui_flag_ES;
		public UnityEngine.Texture2D gui_flag_EN;
		public UnityEngine.Texture2D gui_pag;
		public UnityEngine.Texture2D gui_save;
		public UnityEngine.Texture2D gui_desc;
		public UnityEngine.Texture2D gui_tags;
		public UnityEngine.Texture2D gui_autor;
	}
	/// <summary>
	/// Per-step switches that choose which GUI panels draw and whether camera image effects run,
	/// plus the culling mask and the modal, login and step being shown. Every flag defaults to off.
	/// </summary>
	[System.Serializable]  public class CustomGUIStep{
		public bool Camera_ImageEffects = false;
		public LayerMask cullingMask;
		public bool GUI_HEADER =false;
		public bool GUI_ZOOM =false;
		public bool GUI_STATER =false;
		public bool GUI_SPEED =false;
		public bool GUI_CART =false;
		public bool GUI_ANTICOPY =false;
		public bool GUI_SOCIAL =false;
		public bool GUI_OPCIONES =false;
		public bool GUI_TIMER =false;
		public bool GUI_ATLAS =false;
		public bool GUI_TIMELINE =false;
		public bool GUI_INFORMACION =false;
		public bool GUI_TOOLS =false;
		public bool GUI_SHORTCUTS =false;
		public bool GUI_LABELS =false;
		public bool GUI_CAMERATARGETCIRCLE =false;
		public bool GUI_WRONGANWERSINDICATOR =false;
		public bool GUI_LAST_WRONGANWERSINDICATOR =false;
		public bool GUI_CURSOR_CUSTOMIZED =false;
		public bool GUI_TOOLTIP =false;
		public bool GUI_LOGIN =false;
		public bool GUI_ERROR =false;
		public bool GUI_HISTOLOGY =false;
		public bool GUI_PICKERCOLOR =false;
		public bool GUI_MODALWINDOW =false;
		public bool GUI_TESTCREATOR =false;
		public bool GUI_IMGCREATOR =false;
		public bool GUI_TESTERRORMAKER =false;
		public Modal_TASK ModalWindowTask;
		public Login_TASK Login_TASK;
		public GUIStep GUIStep;
	}     	
	/// <summary>
	/// The trailing members are aliases that share the value of earlier names; for example HOME and
	/// LOADING equal Home and Loading.
	/// </summary>
	[System.Serializable] public enum GUIStep{undefined, login, viewing_atlas, dissection, creatingTexturePreview, test_creation, loading_composition, initializring_test, ErrorMSG, ShowOptionsWindow, EditingLabel, ErrorREPORT, ActivateACCOUNT, ChangePASSWORD, LicenseTyper, IMGCREATOR, ForgotPASSWORD, Screnshot, Editing_WaitingForResponse, EditingApariencia, EditingSelfBook, EditingFolder, EditingPag, MovingPag, SavingPag, MovingFolder, LoadingBook, SavingBook, SocialExtension, SlowSpeedWarning, TableViewer, BookPreaparation, TransEditor, LoadingShortcuts, hot2d, WaitingForSchemeLoad, Home, Test, ScreenSelected, GUI_PAGE_ADDS_COMP, Layer3_QA, PAGE, Step_19, WaitingForSchemeSchemeLOADED, WaitingForSchemeSchemeSAVED, WaitingForServer, perspective, ADJUSTMENT_CHOOSE, AnatomyText, Atlas, BookPreparation, Extenssion, Folder, LOADING_MOVE, ListaDegalerias, Loading, PAG_EDIT, REC_SHORTCUTS, SS_overlay, Step_3, Structurizing, T3_LIBRARY, TestCreator, UPLOADs_COMMUNITY, extension, ATLAS_OPENING, AWAITING, BOOK, CONNECTION, CONTROLS_ATLAS, DOWNLOADs_COMMUNITY, EDITING_BOOK_FOLDER_INFO, EDITING_BOOK_MOVE_FOLDER, EDITING_PAGE, FolderEditable, GUARDAR, Histology, IDLE, IabOverlay, JSONdata, Layer10_TESTCREATOR, Layer4_LIST, Layer5_TEST, Layer7_SHOW_SCHEME, MAINMENU, MENU_ATLAS_Self_Module, MenuEditor, Message, MoveFromSlot, None, REQUEST_DATA, RESULT, Radiography, STEP_AWRITER, STEP_IMGCREATOR, Step_18, TABLE_VIEWER, TEST_CREATOR, Waiting, WaitingForPagScheme, book_editable_folder, book_folder, editing, labeling, propiedades, HOME = Home, LOADING = Loading, Login = login, MainMenu = MAINMENU, book = BOOK, loading = Loading};	
	[System.Serializable] public enum Modal_TASK{undefined, LabelEdition, FindWord, FindPoint, LoadingComposition, Login, Error_viewer, WorngAnswers, ShowAdjuntos, ShowOptions, ShowErrorREPORT, ActivateACCOUNT, SendCREDENTIALS, ChangePASSWORD, LicenseTyper, SetCamera, recibir_info, satisfaction_testing}
    /// <summary>
    /// Registration input checks. Each returns false on the first rule that fails.
    /// </summary>
    public static class LOGIN
	{
		/// <summary>
		/// Runs the rules in this order: name length, password length, name characters, password
		/// characters, password match, email. Nothing after the first failure is evaluated.
		/// </summary>
		public static bool CheckRegisterData(string RegInf_user, string RegInf_pass1, string RegInf_pass2, string RegInf_email){
			bool correct;
			
			if(!Check_Name_Length(RegInf_user)){
				return false;
			}else if(!Check_Password_Length(RegInf_pass1)){
				return false;
			}else if(!Check_Name_AvailableChars(RegInf_user)){
				return false;
			}else if(!Check_Password_AvailableChars(RegInf_pass1)){
				return false;
			}else if(!Check_Password_IDENTICAL(RegInf_pass1,RegInf_pass2)){
				return false;
			}else if(!verifyEmail(RegInf_email) ){
				return false;
			}else{
				correct = true;
			}
			return correct;
		}
		/// <summary>
		/// Accepts 4 to 16 characters inclusive, so a 3-character name fails and a 16-character
		/// name passes.
		/// </summary>
		public static bool Check_Name_Length(string userID)
		{
			if (userID.Length < 4){
				return false;
			}else if (! (userID.Length <= 16)){
				return false;
			}else{
				return true;
			}
		}
		/// <summary>
		/// Uses the same inclusive 4 to 16 range as names.
		/// </summary>
		public static bool Check_Password_Length(string RegInf_pass1) 
			{
				if (RegInf_pass1.Length < 4){
					return false;
				}else if (! (RegInf_pass1.Length <= 16)){
					return false;
				}else{
					return true;
				}
			}
		/// <summary>
		/// The email first has to pass the allowed-character check. It is then split on the first
		/// character of one looked-up string and must give exactly two parts. The second part is
		/// split on the first character of another looked-up string and needs at least two pieces,
		/// with the last one not empty.
		/// </summary>
		public static bool verifyEmail (string address) 
			{
				bool correct = true;
				// Check it only has allowed characters
			  if( !Check_Email_AvailableChars(address))
				correct = false;
			  else{
				
				  // Split the string into the user name and the email server
				  string[] parts = address.Split(new char[]{PAGES_lib.ATLAS_CompContainer.GetString(1775347316,8)[0]});
				
				  // There should be exactly 2 parts: the user name and the email server
				  if (parts.Length != 2) {
					// Returns at once, unlike the domain checks below, which fall through to the
					// single return.
					correct = false;
					return correct;
				  }
				
				  // Split the domain name (the second part of the original string)
				  string[] domains = parts[1].Split(new char[]{GV_packs.GUIs.GetString(1537473900,4)[0]});
			
				  // There should be at least two parts
				  if (domains.Length < 2) {
					correct= false;
				  }
				
				  // The last part of the domain must not be empty
				  else if (domains[domains.Length-1].Length == 0) {
					correct= false;
				  }
			  
			  }
			  return correct;
			}

		/// <summary>
		/// Every character must appear in the allowed-character string, so an empty name passes
		/// this test. Length is checked separately by Check_Name_Length.
		/// </summary>
		public static bool Check_Name_AvailableChars(string userID) 
			{
				bool Retticket = true;
				string possibleChars = GV_packs.STAGEs.GetString(2129456868,3); 
				char[] theLoginNameChars = userID.ToCharArray();
				foreach(char letter in theLoginNameChars) 
				{ 
					if (! possibleChars.Contains(letter.ToString()))
					{
						return false;
					}else{
						Retticket = true;
					}
				}
				return Retticket;
			}
		/// <summary>
		/// Uses the same rule as names but with its own allowed-character string.
		/// </summary>
		public static bool Check_Password_AvailableChars(string pass) 
			{
				bool Retticket = true;
				string possibleChars = LOG_lib.GetString(1800804339,0); 
				char[] theLoginNameChars = pass.ToCharArray();
				foreach(char letter in theLoginNameChars) 
				{ 
					if (! possibleChars.Contains(letter.ToString()))
					{
						return false;
					}else{
						Retticket = true;
					}
				}
				return Retticket;
			}
		/// <summary>
		/// Checks the whole address against a third allowed-character string, before any split is
		/// made.
		/// </summary>
		public static bool Check_Email_AvailableChars(string email) 
			{
				bool Retticket = true;
				string possibleChars = COLOR_lib.HSLColor.GetString(1665846055,2); 
				char[] theLoginNameChars = email.ToCharArray();
				foreach(char letter in theLoginNameChars) 
				{ 
					if (! possibleChars.Contains(letter.ToString()))
					{
						return false;
					}else{
						Retticket = true;
					}
				}
				return Retticket;
			}
		/// <summary>
		/// Uses ordinal string equality, so the check is case-sensitive.
		/// </summary>
		public static bool Check_Password_IDENTICAL(string RegInf_pass1, string RegInf_pass2)
			{
				bool valorRetorno;
				if( !(RegInf_pass1 == RegInf_pass2)){
					valorRetorno = false;					
				}else{
					valorRetorno = true;
				}
				return valorRetorno;
			}
	}
    public static class ERROR
    {
        /// <summary>
        /// Everything an error screen shows: title, message, an optional texture, two link texts
        /// with URLs, and flags for stopping play, isolating the error and showing a back button.
        /// </summary>
        public class ERROR_data : ATLAS_OBJECT
        {
            public string ErrorTXT_ID;
            public UnityEngine.Texture2D ErrorTXT;
            public string ErrorTITLE = GV_packs.STAGEs.GetString(2129456485,1);
            public string ErrorMSG = GV_packs.STAGEs.GetString(2129456486,2);
            public bool STOPGAME = false;
            public bool ISOLATE_ERROR = false;
            public string SPECIAL_OPTIONS = GV_packs.STAGEs.GetString(2129456480, 4);
            public bool ShowBackButton = true;
            public string link1_msg = GV_packs.STAGEs.GetString(2129456480, 4);
            public string link1_url = GV_packs.STAGEs.GetString(2129456483, 7);
            public string link2_msg = GV_packs.STAGEs.GetString(2129456492, 8);
            public string link2_url = GV_packs.STAGEs.GetString(2129456485, 1);  
            public ERROR_data(string ErrorTITLE, string ErrorMSG, bool STOPGAME, bool ISOLATE_ERROR, string ErrorTXT_ID, string SPECIAL_OPTIONS, bool ShowBackButton, string link1_msg, string link1_url, string link2_msg, string link2_url)
            {
                // Marks the object as live. Every field initializer above is overwritten by the
                // constructor's arguments.
                NULL = false;
                this.ErrorTITLE = ErrorTITLE;
                this.ErrorMSG = ErrorMSG;
                this.STOPGAME = STOPGAME;
                this.ISOLATE_ERROR = ISOLATE_ERROR;
                this.ErrorTXT_ID = ErrorTXT_ID;
                this.SPECIAL_OPTIONS = SPECIAL_OPTIONS;
                this.ShowBackButton = ShowBackButton;
                this.link1_msg = link1_msg;
                this.link1_url = link1_url;
                this.link2_msg = link2_msg;
                this.link2_url = link2_url;
            }
        }

        // Recipientes pendientes de una tarea (TASK_ITEM): Ⴗ la lista, Ⴄ cuántos hay
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct Ⴓ
        {
            /// <summary>
            /// Array of pending RECIPIENTE_PENDIENTE entries.
            /// </summary>
            internal RECIPIENTES_PENDIENTES_mainclass.RECIPIENTE_PENDIENTE[] Ⴗ;
            /// <summary>
            /// A count kept separately from the array length.
            /// </summary>
            internal int Ⴄ;
        }
    }
}

}
