using UnityEngine;
using ALL;

public partial class GUI_TOOLTIP : MonoBehaviour
{
    // La ventanita que sigue al puntero con el texto de GUI_CONTROLLER.ToolTipMsg (etiquetas, botones de la barra ...)

    public Rect TOOLTIP_windowRectangle = new Rect(0, 0, 200, 30);
    public int window_number = 110;

    private GUI_CONTROLLER GC;
    private GUIContent Content = new GUIContent();

    public void Awake()
    {
        GC = (GUI_CONTROLLER)GetComponent(typeof(GUI_CONTROLLER));
    }

    // GUI_CONTROLLER la llama en su OnGUI (con su matriz corregida) mientras el tooltip tiene que verse
    public void MakeTOOLTIP_window()
    {
        GC.ToolTipCounter += Time.deltaTime;

        Content.text = GC.ToolTipMsg;
        Vector2 size = GUI.skin.box.CalcSize(Content);
        TOOLTIP_windowRectangle.width = size.x + 20;
        TOOLTIP_windowRectangle.height = size.y + 12;

        // junto al puntero, sin salirse de la pantalla
        float x = GV.MOUSE.current_Screen.x * GC.ScreenWidthRel + 16;
        float y = GC.ScreenHeightCorrected - GV.MOUSE.current_Screen.y * GC.ScreenHeightRel + 16;
        TOOLTIP_windowRectangle.x = Mathf.Clamp(x, 0, Mathf.Max(0, GC.ScreenWidthCorrected - TOOLTIP_windowRectangle.width));
        TOOLTIP_windowRectangle.y = Mathf.Clamp(y, 0, Mathf.Max(0, GC.ScreenHeightCorrected - TOOLTIP_windowRectangle.height));

        TOOLTIP_windowRectangle = GUI.Window(window_number, TOOLTIP_windowRectangle, Cargar_TOOLTIP_Window, string.Empty, GV.STYLE.TRANSPARENT_BUTTON);
        GUI.BringWindowToFront(window_number);
    }

    public void Cargar_TOOLTIP_Window(int windowID)
    {
        GUI.Box(new Rect(0, 0, TOOLTIP_windowRectangle.width, TOOLTIP_windowRectangle.height), GC.ToolTipMsg);
    }

    internal static string Ⴄ(string text, int startIndex, int length, int key1, int key2)
    {
        return text.Substring(startIndex, length);
    }

    internal static string Ⴈ(string text, int key1, int key2)
    {
        return text.ToLower();
    }
}
