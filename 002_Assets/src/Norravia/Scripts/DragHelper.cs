/*
 * Holds the state of a drag-scroll gesture: flags for the current and two previous readings of
 * dragging and mouse-over, scroll positions, rects, acceleration history and speed. Only the two
 * rate settings are private, and each is read and written through a paired get and set method.
 */
using UnityEngine;
using ALL;
[System.Serializable]
public class DragHelper : System.EventArgs
{
  /// <summary>
  /// Defaults to 1.2. It changes only through Set_DecelerationPercent.
  /// </summary>
  private float DecelerationPercent = 1.2f;
  /// <summary>
  /// Defaults to 1. It changes only through Set_AccelerationMultipler.
  /// </summary>
  private float AccelerationMultipler = 1f;
	public bool decelerando = false;
	public bool dragging = false;
	public bool LAST_dragging = false;		
	public bool LAST2_dragging = false;	
	
	public int LastRenderedFrame = -1;
	
	public bool MouserOverActArea = false;
		public bool LAST_MouserOverActArea = false;		
		public bool LAST2_MouserOverActArea = false;	
	
	public Vector2 MouseScreenStart = Vector2.zero;
	public Vector2 ScrollV2_origin = Vector2.zero;
	public Vector2 ScrollV2_searched = Vector2.zero;
	public Vector2 ScrollV2 = Vector2.zero;
	public Rect RECT_EXT = new Rect(0,0,0,0);
		public Rect RECT_ACTIVE = new Rect(0,0,0,0);	
	public Rect RECT_int = new Rect(0,0,0,0);
	
	public Vector2 Aceleration = Vector2.zero;
		public Vector2 LAST_Aceleration = Vector2.zero;		
		public Vector2 LAST2_Aceleration = Vector2.zero;	
	public Vector2 deltaAceleration = Vector2.zero;
	public float Velocidad = 0;
	
	public FxHandler FxH = null;
  public float Get_DecelerationPercent()
  {
    return this.DecelerationPercent;
  }
  public float Get_AccelerationMultipler()
  {
    return this.AccelerationMultipler;
  }
  public void Set_DecelerationPercent(float val)
  {
    this.DecelerationPercent = val;
  }
  public void Set_AccelerationMultipler(float val)
  {
    this.AccelerationMultipler = val;
  }
  /// <summary>
  /// Returns the enumerator from ENLACER_lib.SERVER_TEST for MB. It does nothing until a caller
  /// runs it as a coroutine.
  /// </summary>
  internal static System.Collections.IEnumerator Ⴈ(MonoBehaviour MB, int key1, int key2)
  {
    return ENLACER_lib.SERVER_TEST(MB);
  }
}
