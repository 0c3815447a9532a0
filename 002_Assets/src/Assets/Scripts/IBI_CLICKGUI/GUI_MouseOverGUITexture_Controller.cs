/*
 * Each frame, computes a top-left-origin screen rectangle for the attached GUITexture from its
 * viewport-relative transform position plus its pixel inset, and records the mouse in the same
 * coordinates; Awake must run first to cache the texture and transform.
 */
using UnityEngine;

/*
 * このクラスをGUITextureにアタッチします
 */
public class GUI_MouseOverGUITexture_Controller : MonoBehaviour 
{

	public Rect TextureRectangle; //チェック用のスクリーン座標系で描かれた矩形
	public bool check_mouse_over_gui = true;

	public string ThisGUINAME;
	VisibilityState visibility;

	private struct VisibilityState
	{
		public GUITexture texture;
		public Transform textureTransform;
		public Vector2 mousePosition;
		public Vector3 screenPosition;
	}

	public void Awake()
	{
		visibility.texture = GetComponent<GUITexture>();
		visibility.textureTransform = transform;
		ThisGUINAME = transform.name;
	}

	public void Update()
	{
		Vector2 v_atachment_point = new Vector2();
		v_atachment_point = RelativePosition_TOAbsolutoScreenPosition(visibility.textureTransform.position);
		// Both branches flip y. The second branch also subtracts the inset height, e.g. height
		// 600, anchor y 300, inset y 10, height 40 gives top 250.
		if(visibility.texture.pixelInset.x != 0 && visibility.texture.pixelInset.y != 0)
		{
			TextureRectangle = new Rect(visibility.texture.pixelInset.x + v_atachment_point.x, Screen.height - (visibility.texture.pixelInset.y + v_atachment_point.y), visibility.texture.pixelInset.width, visibility.texture.pixelInset.height);
		}
		else
		{
			TextureRectangle = new Rect(v_atachment_point.x+visibility.texture.pixelInset.x, Screen.height - v_atachment_point.y -(visibility.texture.pixelInset.height + visibility.texture.pixelInset.y), visibility.texture.pixelInset.width, visibility.texture.pixelInset.height);
		}
		
		// Input.mousePosition counts y from the bottom, so it is flipped to match
		// TextureRectangle.
		visibility.mousePosition = new Vector2(Input.mousePosition.x,Screen.height-(Input.mousePosition.y));
	}

	//相対（0.0～1,0）座票をスクリーン座標に変換
	public Vector2 RelativePosition_TOAbsolutoScreenPosition(Vector3 RelativeScreenPosition)
	{

		// For example, x 0.5 on an 800-wide screen gives 400; z is dropped on return to Vector2.
		visibility.screenPosition.x = RelativeScreenPosition.x * Screen.width;
		visibility.screenPosition.y = RelativeScreenPosition.y * Screen.height;

		return visibility.screenPosition;
	}

}
