using UnityEngine;
using ALL;

// Efectos (sonidos) de la interfaz que GUI_BAR lanza al abrir y cerrar sus extensiones
public static class GUI_FX
{
    public static GUI_CONTROLLER GUI_CONTROLLER_Script;	// GUI_CONTROLLER.Awake

    public static void GUI_EXTENSION_FX_play(AA_lib.mouseTool tool)
    {
        if (GUI_CONTROLLER_Script == null)
        {
            return;
        }
        if (tool == AA_lib.mouseTool.button)
        {
            GV.SOUND.PlaySound(GUI_CONTROLLER_Script.sx_click);
        }
    }
}
