/*
 * Keeps an editable table model of column widths as fractions, a header row and rows of
 * translatable cells, and converts it to and from an XmlDocument. The constructor fills default
 * data through loadData, so the lists exist before any other instance method runs. LoadDoc
 * replaces the lists from a document and then calls RefreshDoc, which rebuilds the doc field from
 * them. The add, delete, resize and swap methods edit cols, th and every row of tr together, so
 * cells stay lined up with their columns. Static helpers at the end wrap file deletion, thread
 * lookup, integer parsing and symmetric key and transform selection.
 */
using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Xml;
using System.Threading;

namespace ALL {
    public static partial class TABLE_lib{

				public class ATLAS_Table : ATLAS_OBJECT{
		    	public Rect sizeOuter;
          public Rect sizeInner;

					public GUIStyle GUI_TABLE_title;
					public GUIStyle GUI_TABLE_title_EDITABLE;
					public GUIStyle GUI_TABLE_Th;
					public GUIStyle GUI_TABLE_Th_EDITABLE;
					public GUIStyle GUI_TABLE_Tr;
					public GUIStyle GUI_TABLE_Tr_EDITABLE;
					public GUIStyle GUI_TABLE_editubtt;
					public GUIStyle transparentbutt;
					
					public bool isVisible = true;
					public float w = 0; //width -- Non editable
					public float h = 0; //height
					public float RowH = 0;//height of each row
					public float RowH_multipler = 1f;//Use to increase the height of each row
					/// <summary>
					/// Column widths as fractions. The defaults sum to 1, and AddColumn,
					/// ResizeColumn and DeleteColumn each keep the sum unchanged.
					/// </summary>
					public List<float> cols = null;
					public TRANS_lib.TransHelper Title = new TRANS_lib.TransHelper("Table Title");
	    		public TRANS_lib.TransHelper Annotations = new TRANS_lib.TransHelper("Annotations");
  				public GUIContent GC_Cell = new GUIContent();

					//the first row of the table
					public List<TRANS_lib.TransHelper> th = null;

					/// <summary>
					/// Body rows. Each inner list holds one cell per column, and the column methods
					/// add, remove or swap the same index in every row.
					/// </summary>
					public List<List<TRANS_lib.TransHelper>> tr = null;

					/// <summary>
					/// loadData must run here because RefreshDoc and the column and row methods
					/// iterate cols, th and tr, which start out null.
					/// </summary>
					public ATLAS_Table(Rect pSizeOuter, Rect pSizeInner, int fullWidth){
						sizeOuter = pSizeOuter;sizeInner = pSizeInner;
						w = fullWidth;
						loadData();
					}

					/// <summary>
					/// Discards the current doc and writes a fresh one from the fields. The row
					/// multiplier, title and annotations come first, then one entry per width in
					/// cols, then one per header in th, then the body.
					/// </summary>
					public void RefreshDoc(){
						XmlNode n;
						doc = new XmlDocument();
						GUI_lib.menuItem.Ⴈ(doc, GV_packs.GUIs.Ⴄ(1537474233, 0), 71, 121);

						n = ATLAS_NOTFOUND.Ⴓ(GV_packs.Ⴓ(doc, 323, 262), PP_arg.Ⴅ(doc, COLOR_lib.HSLColor.Ⴗ(1665845714, 2), 102, 106), 854, 806);
						ATLAS_NOTFOUND.Ⴓ(n, PP_arg.Ⴅ(doc, Ionic.Zlib.SharedUtils.Ⴈ(220642912, 7), 518, 522), 492, 412);
						ATLAS_NOTFOUND.Ⴓ(SHAPES_lib.Convexhull.Ⴓ(n, 909, 977), TIMELINE_lib.ModInf_flash.Ⴃ(doc, RowH_multipler.ToString(), 119, 122), 999, 919);
						ATLAS_NOTFOUND.Ⴓ(n, PP_arg.Ⴅ(doc, COLOR_lib.HSLColor.Ⴗ(1665845720, 6), 597, 601), 306, 322);
						ATLAS_NOTFOUND.Ⴓ(SHAPES_lib.Convexhull.Ⴓ(n, 539, 583), TIMELINE_lib.ModInf_flash.Ⴃ(doc, Title.FullMsg, 243, 254), 149, 229);
						ATLAS_NOTFOUND.Ⴓ(n, PP_arg.Ⴅ(doc, PAGES_lib.ATLAS_CompContainer.Ⴍ(1775346983, 8), 99, 111), 207, 191);
						ATLAS_NOTFOUND.Ⴓ(SHAPES_lib.Convexhull.Ⴓ(n, 886, 810), TIMELINE_lib.ModInf_flash.Ⴃ(doc, Annotations.FullMsg, 667, 662), 783, 895);

						n = ATLAS_NOTFOUND.Ⴓ(GV_packs.Ⴓ(doc, 14, 75), PP_arg.Ⴅ(doc, ATLAS_XmlDocument.Ⴍ(403475684, 7), 1023, 1011), 947, 963);
						// Widths are written with float.ToString, and LoadDoc parses them back, so
						// the number of entries written here becomes the column count on the next
						// load.
						for(int i=0;i<cols.Count;i++){
							ATLAS_NOTFOUND.Ⴓ(n, PP_arg.Ⴅ(doc, GV_packs.GUIs.Ⴄ(1537474217, 2), 622, 610), 675, 723);
							ATLAS_NOTFOUND.Ⴓ(SHAPES_lib.Convexhull.Ⴓ(n, 493, 433), TIMELINE_lib.ModInf_flash.Ⴃ(doc, cols[i].ToString(), 676, 681), 387, 499);
						}

						n = ATLAS_NOTFOUND.Ⴓ(GV_packs.Ⴓ(doc, 76, 9), PP_arg.Ⴅ(doc, TIMELINE_lib.ModInf_hide.Ⴄ(1109587251, 2), 471, 475), 928, 976);
						for(int i=0;i<th.Count;i++){
							ATLAS_NOTFOUND.Ⴓ(n, PP_arg.Ⴅ(doc, Ionic.Zlib.SharedUtils.Ⴈ(220642933, 3), 688, 700), 124, 12);
							SHAPES_lib.Convexhull.Ⴓ(n, 364, 304).AppendChild(doc.CreateTextNode(th[i].FullMsg));
						}

						// The body is built with CreateElement: one tr per row and one td per cell
						// holding the cell's FullMsg. n.LastChild is the tr just appended, so each
						// td goes into the current row.
						n = doc.DocumentElement.AppendChild(doc.CreateElement("body"));
						
						List<TRANS_lib.TransHelper> ontr;
						for(int i=0;i<tr.Count;i++){	
								n.AppendChild(doc.CreateElement("tr"));
						ontr = tr[i];
						for(int k=0;k<ontr.Count;k++){

							string oc = ontr[k].FullMsg;
							n.LastChild.AppendChild(doc.CreateElement("td"));
								n.LastChild.LastChild.AppendChild(doc.CreateTextNode(oc));

							
						}
						}
					}
	    		/// <summary>
	    		/// Adopts the given document as doc. It reads the row multiplier, title, optional
	    		/// annotations, column and row counts, widths, headers and body cells into fresh
	    		/// lists, then calls RefreshDoc to rewrite doc from those lists.
	    		/// </summary>
	    		public void LoadDoc(XmlDocument doc){
						int colCount;
						int rowCount;
						this.doc = doc;		
						RowH_multipler = AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 798, 859), COLOR_lib.HSLColor.Ⴗ(1665845715, 3), 876, 804), Ionic.Zlib.SharedUtils.Ⴈ(220642915, 4), 368, 312), 300, 280), 803, 811);
						Title.FullMsg = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 974, 907), COLOR_lib.HSLColor.Ⴗ(1665845715, 3), 2, 74), COLOR_lib.HSLColor.Ⴗ(1665845722, 4), 642, 714), 207, 251);
						// Annotations is only overwritten when its node exists, and otherwise it
						// keeps its previous text.
						if(PAGES_lib.PAGCREATION.Ⴈ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 232, 173), COLOR_lib.HSLColor.Ⴗ(1665845716, 4), 70, 14), PAGES_lib.ATLAS_CompContainer.Ⴍ(1775346986, 5), 504, 432) != null){
							Annotations.FullMsg = TRANS_lib.Ⴀ(PAGES_lib.PAGCREATION.Ⴈ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 493, 424), COLOR_lib.HSLColor.Ⴗ(1665845713, 1), 169, 225), PAGES_lib.ATLAS_CompContainer.Ⴍ(1775346989, 2), 86, 30), 64, 116);
						}
						colCount = ASIGNADORES_lib.AdE.Ⴄ(ERROR_arg.Ⴄ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 416, 485), ATLAS_XmlDocument.Ⴍ(403475683, 0), 512, 584), 70, 21), 469, 448);
						rowCount = ASIGNADORES_lib.AdE.Ⴄ(ERROR_arg.Ⴄ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 6, 67), GUI_lib.BOOK_Item.Ⴄ(1898871635, 4), 441, 497), 655, 732), 10, 31);

						cols = new List<float>();
						th = new List<TRANS_lib.TransHelper>();
						for (int i = 0; i < colCount; i++){
							// Column i takes its width from the i-th width entry and its header
							// from the i-th child of the header node, so both must have at least
							// colCount entries.
							cols.Add(AO_arg.Ⴗ(TRANS_lib.Ⴀ(PAGES_lib.Ⴓ(ERROR_arg.Ⴄ(PAGES_lib.PAGCREATION.Ⴈ(GV_packs.Ⴓ(doc, 299, 366), ATLAS_XmlDocument.Ⴍ(403475682, 1), 71, 15), 48, 99), i, 659, 704), 427, 415), 897, 905));
							th.Add(new TRANS_lib.TransHelper(GV_packs.Ⴓ(doc, 437, 496).SelectSingleNode(TIMELINE_lib.ModInf_hide.Ⴄ(1109587248, 1)).ChildNodes[i].InnerText));
						}

						tr = new List<List<TRANS_lib.TransHelper>>();

						
						List<TRANS_lib.TransHelper> aListOfTransHelper;

						// Each body row keeps as many cells as its XML row has children, and this
						// count is not checked against colCount.
						XmlNode bodyVarian = doc.DocumentElement.SelectSingleNode("body");

						for (int i = 0; i < rowCount; i++){
							aListOfTransHelper = new List<TRANS_lib.TransHelper>();
							for (int k = 0; k < bodyVarian.ChildNodes[i].ChildNodes.Count; k++){
								aListOfTransHelper.Add(new TRANS_lib.TransHelper(bodyVarian.ChildNodes[i].ChildNodes[k].InnerText));
							}
							tr.Add(aListOfTransHelper);
						}
			
						// Rebuilding straight after loading writes doc again in the same layout
						// RefreshDoc produces.
						RefreshDoc();
					}
					/// <summary>
					/// Shrinks every existing width by the factor (1 - 1/n) and gives the new
					/// column 1/n, where n is the count before adding, so the total stays the same.
					/// Example: 0.2, 0.4, 0.4 with n=3 becomes about 0.133, 0.267, 0.267 plus
					/// 0.333, summing to 1.
					/// </summary>
					public void AddColumn(){
						float colW = 1f/cols.Count;
						for (int i = 0; i < (cols.Count); i++){
							cols[i] = ((float)cols[i])*(1f-colW);
						}
						cols.Add(colW);
						th.Add(new TRANS_lib.TransHelper(GV_packs.STAGEs.Ⴃ(2129456482, 6)));
						for (int i = 0; i < tr.Count; i++){
							tr[i].Add(new TRANS_lib.TransHelper(GV_packs.STAGEs.Ⴃ(2129456480, 4)));
						}
					}
					
					/// <summary>
					/// Multipler minus one is the amount added to the chosen column, and the same
					/// total is taken evenly from the other columns. Example: 0.2, 0.4, 0.4, index
					/// 0, Multipler 1.2 gives 0.4, 0.3, 0.3.
					/// </summary>
					public void ResizeColumn(int index, float Multipler){
						float iSize = (float)cols[index];
						float i_amount_to_increase = Multipler - 1;
						float totalamounttodecrease = i_amount_to_increase;

						// The loop also lowers the chosen column, but the line after it overwrites
						// that column from the saved iSize.
						float decreaseby = totalamounttodecrease/ (cols.Count-1);
						for (int i = 0; i < cols.Count; i++){
							cols[i] = ((float)cols[i])-decreaseby;
						}
						cols[index] = iSize + i_amount_to_increase;
					}
					/// <summary>
					/// The new row gets one cell per current column, which keeps it the same width
					/// as the others.
					/// </summary>
					public void AddRow(){
						List<TRANS_lib.TransHelper> aListOfTRans = new List<TRANS_lib.TransHelper>();
						for (int k = 0; k < cols.Count; k++){
							aListOfTRans.Add(new TRANS_lib.TransHelper(GV_packs.STAGEs.Ⴃ(2129456485, 1)));
						}
						tr.Add(aListOfTRans);
					}
					/// <summary>
					/// Divides every width by (1 - removed width) and then removes it, so the
					/// remaining widths keep their total. Example: 0.2, 0.4, 0.4 with index 0 gives
					/// 0.5, 0.5. The last column is never removed.
					/// </summary>
					public void DeleteColumn(int index){
						if (cols.Count>1){
							float index_selected = cols[index];
							for (int i = 0; i < (cols.Count); i++){cols[i] = ((float)cols[i])/(1-index_selected);}

							cols.RemoveAt(index);
							th.RemoveAt(index);
							for (int i = 0; i < tr.Count; i++){tr[i].RemoveAt(index);}
						
						}
					}

					/// <summary>
					/// A table always keeps at least one row, so a request that would leave it
					/// empty does nothing.
					/// </summary>
					public void DeleteRow(int index){
						if (tr.Count>1){
							tr.RemoveAt(index);
						}
					}

					
					/// <summary>
					/// Swaps column index with column index-1 for the width, the header and the
					/// cell in every row. Index 0 or below does nothing, and index must be below
					/// the column count.
					/// </summary>
					public void SwapColumns(int index){
						if (index <1){return;}else{
						float clone = 0;
						TRANS_lib.TransHelper cloneth = null;
						TRANS_lib.TransHelper clonetr = null;
						int i = 0;
						clone = (float)cols[index];
						cols[index] = cols[index-1];
						cols[index-1] = clone;

						cloneth = th[index];
						th[index] = th[index-1];
						th[index-1] = cloneth;
						
						for (i = 0; i < tr.Count; i++){
							clonetr = tr[i][index];
							tr[i][index] = tr[i][index-1];
							tr[i][index-1]= clonetr;
						}
					}
					}
					//used as an up and down function
					public void SwapRows(int index){

						// Index 0 or below is ignored because there is no row above to swap with.
						if (index <1){return;}else{
						List<TRANS_lib.TransHelper> clone = tr[index];
						tr[index] = tr[index-1];
						tr[index-1] = clone;
					}
					}

					
					/// <summary>
					/// Resets the table to three columns (0.2, 0.4, 0.4) with fixed headers and two
					/// body rows of three cells each.
					/// </summary>
					public void loadData(){
						cols = new List<float>();
						cols.Add(0.2f);
						cols.Add(0.4f);
						cols.Add(0.4f);
						th = new List<TRANS_lib.TransHelper>();
						th.Add(new TRANS_lib.TransHelper("Align"));
						th.Add(new TRANS_lib.TransHelper("Shapes"));
						th.Add(new TRANS_lib.TransHelper("Ionic Zlib Compression Library"));
            tr = new List<List<TRANS_lib.TransHelper>>();
            List<TRANS_lib.TransHelper> aListOfTransHelper = new List<TRANS_lib.TransHelper>();
            aListOfTransHelper.Add(new TRANS_lib.TransHelper("i.fa-align-justify"));
            aListOfTransHelper.Add(new TRANS_lib.TransHelper("i.fa-square-o"));
            aListOfTransHelper.Add(new TRANS_lib.TransHelper("i.fa-square-o"));
            tr.Add(aListOfTransHelper);
            aListOfTransHelper = new List<TRANS_lib.TransHelper>();
            aListOfTransHelper.Add(new TRANS_lib.TransHelper("i.fa-square-o"));
            aListOfTransHelper.Add(new TRANS_lib.TransHelper("i.fa-text-left"));
            aListOfTransHelper.Add(new TRANS_lib.TransHelper("i.fa-square-o"));
            tr.Add(aListOfTransHelper);
					}

					internal static void DeleteFile(string path) {
						File.Delete(path);
					}

					/// <summary>
					/// Returns a decryptor when decrypt is true and an encryptor otherwise, both
					/// built from the given key and IV.
					/// </summary>
					internal static ICryptoTransform CreateTransform(SymmetricAlgorithm algorithm, byte[] key, byte[] iv, bool decrypt) {
						if (decrypt) { return algorithm.CreateDecryptor(key, iv); }
						return algorithm.CreateEncryptor(key, iv);
					}
				}

        internal static Thread GetCurrentThread() {
            return Thread.CurrentThread;
        }
        /// <summary>
        /// Parses s with int.Parse and never uses key1 or key2, so text that is not a number or is
        /// out of int range throws.
        /// </summary>
        internal static int Ⴀ(string s, int key1, int key2) {
            return int.Parse(s);
        }
        /// <summary>
        /// Returns the algorithm's IV when iv is true and its Key otherwise.
        /// </summary>
        internal static byte[] GetKeyOrIV(SymmetricAlgorithm algorithm, bool iv) {
            if (iv) { return algorithm.IV; }
            return algorithm.Key;
        }
    }

}
//_____________________________________________________________________________
