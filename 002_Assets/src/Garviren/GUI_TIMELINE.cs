using UnityEngine;
using System.Collections;
using ALL;

public partial class GUI_TIMELINE : MonoBehaviour
{
    // Reproducción de la línea de tiempo de la composición (GV.STAGEs.main.TIMELINE): la cámara va de clave en clave
    // (MouseOrbit), cada clave muestra su mensaje (flash), su indicador (que dibuja GUI_CONTROLLER) y oculta sus estructuras.

    // Indicadores de la clave actual, según su TimeIndicatorType
    public Texture2D TX_Indicator_flecha;
    public Texture2D TX_Indicator_circulo;
    public Texture2D TX_Indicator_recta;
    public Texture2D TX_Indicator_arco1;
    public Texture2D TX_Indicator_arco2;
    public Texture2D TX_Indicator_arco3;
    public Texture2D TX_Indicator_rotacionDCH;
    public Texture2D TX_Indicator_rotacionIZQ;
    public Texture2D TX_Indicator_angulacion90DCH;
    public Texture2D TX_Indicator_angulacion90IZQ;
    public Texture2D TX_Indicator_movstep;

    public bool showIndicator;                                  // la clave actual tiene indicador
    public Color IndicatorAlpha = new Color(1f, 1f, 1f, 0f);    // color del indicador: aparece y desaparece poco a poco

    public DragHelper DH_Timeline = new DragHelper();

    private GUI_CONTROLLER GC;
    private MouseOrbit MO;
    private int PlayID;                                         // cada reproducción lleva su número: StopMovie lo cambia

    private GV_packs.TIMELINE TL
    {
        get { return GV.STAGEs.main.TIMELINE; }
    }

    public void Awake()
    {
        GC = (GUI_CONTROLLER)GetComponent(typeof(GUI_CONTROLLER));
        MO = (MouseOrbit)Camera.main.GetComponent(typeof(MouseOrbit));
    }

    public void Update()
    {
        IndicatorAlpha.a = Mathf.Clamp01(IndicatorAlpha.a + (showIndicator ? 2f : -2f) * Time.deltaTime);
    }

    #region PANELES
    // Panel pequeño, abajo en el centro: anterior / reproducir-parar / siguiente; y, si cabe, la clave y su mensaje
    public void MakeCONTENTS_easy(GUI_lib.InterfaceWindow IFW)
    {
        Rect A = IFW.MainArea;
        float b = 40f;

        if (GUI.Button(new Rect(A.x, A.y, b, b), GC.GG.gui_prev, GC.TransparentBut))
        {
            GoToKey(TL.CurrK_index - 1);
        }
        if (GUI.Button(new Rect(A.x + A.width / 2 - b / 2, A.y, b, b), TL.Playing ? GV.TRANS.ATArr[801].val : GV.TRANS.ATArr[800].val))
        {
            Toggle_Movie();
        }
        if (GUI.Button(new Rect(A.x + A.width - b, A.y, b, b), GC.GG.gui_next, GC.TransparentBut))
        {
            GoToKey(TL.CurrK_index + 1);
        }

        if (A.height >= 2 * b)
        {
            GUI.Label(new Rect(A.x + 5, A.y + b, A.width - 10, A.height - b), (TL.CurrK_index + 1) + " / " + TL.KeyCount);
        }
    }

    // Panel de la extensión: reproducir-parar y la lista de las claves (pulsar una lleva a ella)
    public void MakeCONTENTS(GUI_lib.InterfaceWindow IFW)
    {
        Rect A = IFW.MainArea;

        if (GUI.Button(new Rect(A.x + 10, A.y + 5, A.width - 20, 30), TL.Playing ? GV.TRANS.ATArr[801].val : GV.TRANS.ATArr[800].val))
        {
            Toggle_Movie();
        }

        DH_Timeline.RECT_EXT = new Rect(A.x, A.y + 40, A.width, A.height - 40);
        DH_Timeline.RECT_int = new Rect(0, 0, A.width - 20, TL.KeyCount * 45);
        DH_Timeline.RECT_ACTIVE = new Rect(IFW.TotalArea.x + DH_Timeline.RECT_EXT.x, IFW.TotalArea.y + DH_Timeline.RECT_EXT.y, DH_Timeline.RECT_EXT.width - 20, DH_Timeline.RECT_EXT.height);
        DH_Timeline.FxH = new FxHandler(Make_DragableArea_KEYS);
        GC.DraggableScrollView(DH_Timeline);
    }

    public void Make_DragableArea_KEYS(System.EventArgs e)
    {
        for (int k = 0; k < TL.KeyCount && k < TL.timekeys.Length; k++)
        {
            TIMELINE_lib.TimeKey K = TL.timekeys[k];
            if (K == null)
            {
                break;
            }
            string text = (k + 1) + ". " + KeyText(K);
            if (k == TL.CurrK_index)
            {
                text = "> " + text;
            }
            if (GUI.Button(new Rect(10, k * 45, DH_Timeline.RECT_int.width - 10, 40), text))
            {
                GoToKey(k);
            }
        }
    }
    #endregion

    #region REPRODUCCION
    public void Toggle_Movie()
    {
        if (TL.Playing)
        {
            StopMovie();
        }
        else
        {
            PlayMovie();
        }
    }

    // Desde la clave actual (o desde el principio, si ya está en la última) hasta el final
    public void PlayMovie()
    {
        StopMovie();
        if (TL.KeyCount <= 0)
        {
            return;
        }
        TL.Playing = true;
        StartCoroutine(PlayMovie_SUB(PlayID));
    }

    public IEnumerator PlayMovie_SUB(int ID)
    {
        int start = (TL.CurrK_index >= TL.KeyCount - 1) ? 0 : Mathf.Max(TL.CurrK_index, 0);
        for (int k = start; k < TL.KeyCount; k++)
        {
            if (ID != PlayID)
            {
                yield break;
            }
            yield return StartCoroutine(ShowKey(k, ID));
        }
        if (ID == PlayID)
        {
            TL.Playing = false;
        }
    }

    public void StopMovie()
    {
        PlayID++;
        TL.Playing = false;
        showIndicator = false;
    }

    // Lleva a una clave sin seguir reproduciendo
    public void GoToKey(int k)
    {
        StopMovie();
        if (k < 0 || k >= TL.KeyCount)
        {
            return;
        }
        StartCoroutine(ShowKey(k, PlayID));
    }

    // La cámara va a la clave en KeyTime segundos y se queda FreezeOnPos segundos
    public IEnumerator ShowKey(int k, int ID)
    {
        TIMELINE_lib.TimeKey K = TL.timekeys[k];
        if (K == null)
        {
            yield break;
        }
        TL.CurrK_index = k;
        ApplyMods(K);

        float duration = Mathf.Max(0.1f, K.KeyTime);
        MO.StartCoroutine(MO.RotateCamera(K.CameraRotXY, duration));
        MO.StartCoroutine(MO.MoveCameraTarget(K.TargetPos, duration));
        if (K.Zoom > 0)
        {
            MO.StartCoroutine(MO.ZoomCamera(K.Zoom, duration));
        }

        showIndicator = (K.Indicator != TimeIndicatorType.undefined);
        string text = KeyText(K);
        if (text != string.Empty)
        {
            GC.GUI_FLASH_Script.RefreshFlashMsg(text, duration + K.FreezeOnPos);
        }

        float t = 0;
        while (t < duration + K.FreezeOnPos)
        {
            if (ID != PlayID)
            {
                yield break;
            }
            t += Time.deltaTime;
            yield return null;
        }
    }

    private string KeyText(TIMELINE_lib.TimeKey K)
    {
        return (K.msg.TransMsg != string.Empty) ? K.msg.TransMsg : K.msg.FullMsg;
    }
    #endregion

    #region ESTRUCTURAS
    // Las estructuras que oculta la clave (ModInf_hide); las de la clave anterior vuelven a verse
    private void ApplyMods(TIMELINE_lib.TimeKey K)
    {
        ShowHidden();
        foreach (TIMELINE_lib.ModInf MI in K.mods.Get_Mods())
        {
            TIMELINE_lib.ModInf_hide hide = MI as TIMELINE_lib.ModInf_hide;
            if (hide == null)
            {
                continue;
            }
            ObjDat OD = (hide.TargetEstructure_OD != null) ? hide.TargetEstructure_OD : GV.STAGEs.main.GOs.InPlay.FindByVisualID(hide.TargetEstructure_ID);
            if (OD != null)
            {
                OD.AdT.active = true;
                OD.AdT.Set_visibility(false);
                OD.AdT.LastAppliedMod = Time.time;
            }
        }
    }

    private void ShowHidden()
    {
        foreach (ObjDat OD in GV.STAGEs.main.GOs.InPlay.Get_objs())
        {
            if (OD != null && OD.AdT.active)
            {
                OD.AdT.Set_visibility(true);
                OD.AdT.active = false;
            }
        }
    }

    // Al tocar una estructura con otras ocultas por la línea de tiempo: se avisa y vuelven a verse
    public bool HidenObjectsAlert(System.EventArgs e)
    {
        if (GV.STAGEs.main.GOs.InPlay.n_hidden <= 0)
        {
            return false;
        }
        GC.GUI_FLASH_Script.RefreshFlashMsg(GV.TRANS.ATArr[802].val, 4f);
        ShowHidden();
        return true;
    }

    // Selecciona (o deselecciona, como ella) las estructuras del mismo tejido que OD
    public static void SelectRelated(ObjDat OD)
    {
        foreach (ObjDat target in GV.STAGEs.main.GOs.InPlay.Get_objs())
        {
            if (target == null || target == OD)
            {
                continue;
            }
            if (target.informacion.histology == OD.informacion.histology)
            {
                if (OD.AdH._selected)
                {
                    target.AdH.Select();
                }
                else
                {
                    target.AdH.Deselect();
                }
            }
        }
    }
    #endregion

    internal static void Ⴅ(ObjDat obj, int key1, int key2)
    {
        TOOLS_lib.InvertirSimilares(obj);
    }
}
