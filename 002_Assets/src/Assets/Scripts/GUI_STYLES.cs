/*
 * Holds a set of named GUIStyle objects on a MonoBehaviour with no methods, so other scripts must
 * read the styles from this component. Unity serializes these public fields, so values set in the
 * Inspector replace the defaults.
 */
using UnityEngine;

public class GUI_STYLES : MonoBehaviour {

	/// <summary>
	/// Every field is initialized, so a reader never gets null, even when the Inspector leaves a
	/// style unset.
	/// </summary>
	public GUIStyle b_transparent = new GUIStyle();

	public GUIStyle w_bar = new GUIStyle();
	public GUIStyle w_bar_butt = new GUIStyle();

	public GUIStyle w_ext = new GUIStyle();
	public GUIStyle w_ext_menuitem = new GUIStyle();

	public GUIStyle w_easy = new GUIStyle();
	public GUIStyle w_easy_butt = new GUIStyle();
	
	public GUIStyle w_cent = new GUIStyle();
	public GUIStyle w_cent_butt = new GUIStyle();

	public GUIStyle w_adds = new GUIStyle();
	public GUIStyle w_adds_central = new GUIStyle(); //Central topic

	public GUIStyle w_error = new GUIStyle();
	public GUIStyle w_error_central_text = new GUIStyle();

	public GUIStyle w_flashmsg = new GUIStyle();
	public GUIStyle w_flashmsg_msg = new GUIStyle();

	//For the buttons-with mask
	public GUIStyle bw_item_style1_bg = new GUIStyle();
	public GUIStyle bw_item_style1_mask = new GUIStyle();
	public GUIStyle bw_item_style1_img = new GUIStyle();
	public GUIStyle bw_item_style1_txt = new GUIStyle();

	/// <summary>
	/// Each numbered bw set has the same four fields (bg, mask, img, txt), so adding a style number
	/// means adding all four.
	/// </summary>
	public GUIStyle bw_item_style2_bg = new GUIStyle();
	public GUIStyle bw_item_style2_mask = new GUIStyle();
	public GUIStyle bw_item_style2_img = new GUIStyle();
	public GUIStyle bw_item_style2_txt = new GUIStyle();

	public GUIStyle bw_item_style3_bg = new GUIStyle();
	public GUIStyle bw_item_style3_mask = new GUIStyle();
	public GUIStyle bw_item_style3_img = new GUIStyle();
	public GUIStyle bw_item_style3_txt = new GUIStyle();
}
