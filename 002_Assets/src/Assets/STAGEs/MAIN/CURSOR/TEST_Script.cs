/*
 * Runs a quiz over the labels of the selected label list. Comprobar_Respuesta marks the current
 * label as answered, scores it against the clicked label's hash and plays a sound. In Mixed mode
 * it may also switch the question type. It then restores the saved camera view and calls
 * Find_Next_LabelIndex. That method drops labels whose anchor point is not visible, then picks a
 * random unanswered label, or shows the wrong-answers panel once every remaining label is
 * answered. The counters, CurrentLabelIndex and the shared GV label list tie these steps together,
 * and Awake must have found the camera and GUI components first.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

using ALL;
using static ALL.LABELS_lib;

public partial class TEST_Script : MonoBehaviour {

    public bool TestActivo;
    public Test_MODE Test_MODE;
    /// <summary>
    /// Question type actually in use; in Mixed mode it is re-rolled after each answer while
    /// Test_MODE stays Mixed.
    /// </summary>
    public Test_MODE Usable_Test_MODE;

    public string Creator = string.Empty;

    /// <summary>
    /// Saved orbit angles, target position and base orthographic size that Corregir_CameraView puts
    /// back before each question.
    /// </summary>
    public int CamX;
    public int CamY;
    public Vector3 CameraTarget_Position;
    public Vector3 CameraTarget_Position_SAVED;
    public float Zoom;

    public ATLAS_LabelList selectedLL;

    public ControlZoom ControlZoom_Script;
    public MouseOrbit MouseOrbit_Script;
    public AccionActual AccionActual_Script;
    public LABELS_Script LABELS_Script;
    public GUI_CONTROLLER GUI_CONTROLLER_Script;

    public int TotalLabels = 0;
    public int AnsweredLabels = 0;
    public int InvalidLabels = 0;
    public int AnsweredCorrect = 0;

    /// <summary>
    /// Index into selectedLL.Labels of the label being asked; -1 means none is chosen.
    /// </summary>
    public int CurrentLabelIndex = -1;

    public Texture2D TX_wrong;

	// Use this for initialization
	public void Awake () {
        AccionActual_Script = (AccionActual)Camera.main.GetComponent(typeof(AccionActual));
        MouseOrbit_Script = (MouseOrbit)Camera.main.GetComponent(typeof(MouseOrbit));
        ControlZoom_Script = (ControlZoom)Camera.main.GetComponent(typeof(ControlZoom));
        LABELS_Script = (LABELS_Script)GameObject.Find("MAIN").GetComponent(typeof(LABELS_Script));
        GUI_CONTROLLER_Script = (GUI_CONTROLLER)GameObject.Find("GUI_CONTROLLER").GetComponent(typeof(GUI_CONTROLLER));

	}

    /// <summary>
    /// Must only run while CurrentLabelIndex points at a real label, because it indexes the list
    /// with it directly.
    /// </summary>
    public void Comprobar_Respuesta(ATLAS_Labels AL) {

        //answered label
        GV.STAGEs.main.LABELs.selectedLL.Labels[this.CurrentLabelIndex].answered = true;
        AnsweredLabels += 1;

         if (GV.STAGEs.main.LABELs.selectedLL.Labels[this.CurrentLabelIndex].LabelHash == AL.LabelHash) {
             GV.STAGEs.main.LABELs.selectedLL.Labels[this.CurrentLabelIndex].answer_correct = true;
             GV.SOUND.PlaySound(GUI_CONTROLLER_Script.sx_correct);
             AnsweredCorrect += 1;

         } else {
             GV.STAGEs.main.LABELs.selectedLL.Labels[this.CurrentLabelIndex].answer_correct = false;
             GV.SOUND.PlaySound(GUI_CONTROLLER_Script.sx_wrong);

         }

         if (this.Test_MODE == Test_MODE.Mixed) {
             // Only re-rolls while more than three labels are unanswered; for example, with 10
             // total and 7 answered, 3 remain and the current type is kept.
             if ((this.TotalLabels - this.AnsweredLabels) > 3) {

                 // The int overload excludes its upper bound, so f is 1 or 2, and the cast picks
                 // the enum member with that value.
                 float f = UnityEngine.Random.Range(1,3);
                 Usable_Test_MODE = (Test_MODE)Mathf.RoundToInt(f);

                 if (Usable_Test_MODE == Test_MODE.AskForLabel) {
                     GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface(GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_TEST_FindPoint);
                 }

                 if (Usable_Test_MODE == Test_MODE.FindLabel) {
                     GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface(GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_TEST_FindWord);
                 }
             }
         }

         // Two camera corrections start here: one at once, and one a frame later inside the
         // coroutine that also picks the next label.
         Reset_CameraView();
        StartCoroutine(Reset_CameraView_And_Find_Next_LabelIndex());
    }

    public IEnumerator Corregir_CameraView(float ZoomMultipler) {
        MouseOrbit_Script.x = CamX;
        MouseOrbit_Script.y = CamY;
        MouseOrbit_Script.RealXY.x = CamX;
        MouseOrbit_Script.RealXY.y = CamY;
        GV.STAGEs.main.CAMARA.CameraTargetRealPos = CameraTarget_Position;
        MouseOrbit_Script.CameraTarget.position = CameraTarget_Position;
        // The multiplier scales the saved size; with 1, as every call here passes, the view
        // returns exactly to Zoom.
        GV.STAGEs.main.CAMARA.CurrentOrthoSize = Zoom * ZoomMultipler;
        ControlZoom_Script.CambiarZoom(1, 1);

        // Raising both motion flags and zeroing the mouse deltas makes the orbit script move to
        // the restored pose without mouse drift. The loop below waits for that movement to clear
        // the flags.
        GV.STAGEs.main.ACT.AA.orbitando = true;
        GV.STAGEs.main.ACT.AA.moviendo_CameraTarget = true;
        GV.MOUSE.differenceX = 0;
        GV.MOUSE.differenceY = 0;

        MouseOrbit_Script.RefreshCamLocation();

        while (GV.STAGEs.main.ACT.AA.orbitando || GV.STAGEs.main.ACT.AA.moviendo_CameraTarget) {
            yield return new WaitForEndOfFrame();
        }

        // One extra frame lets the final camera pose render before label visibility is measured.
        yield return new WaitForEndOfFrame();
        LABELS_Script.Comprobar_visibilidad_del_labels();
    }

    public void Reset_CameraView() {

        StartCoroutine(Corregir_CameraView(1f));
    }

    public IEnumerator Reset_CameraView_And_Find_Next_LabelIndex() {

        // Runs before the frame wait so the scope update can take effect before the camera is
        // corrected and the next label is chosen.
        AccionActual_Script.Check_SCOPES(true);

        yield return new WaitForEndOfFrame();

        StartCoroutine(Corregir_CameraView(1f));

        Find_Next_LabelIndex();
    }



    public void WrapLabels() {

        for (int i = 0; i < TotalLabels; i++) {
            ATLAS_Labels AL = GV.STAGEs.main.LABELs.selectedLL.Labels[i];

            // Stops at the first null label or the first label with an empty full message,
            // treating it as the end of the used entries.
            if (AL == null) {
                break;
            }

            if (AL.texto.FullMsg == string.Empty) {
                break;
            }

            if (AL != null) {
                // Spaces are tripled before wrapping at width 25, so the wrap sees the widened
                // text.
                AL.texto.TransMsg = AL.texto.TransMsg.Replace(" ", "   ");
                AL.texto.TransMsg = AL.texto.TransMsg.Replace("\t", "   \t");
                AL.texto.TransMsg = AL.texto.TransMsg.Replace("\t\t", "   \t\t");


                AL.WrapText(25);
            }
        }

    }

    public void Find_Next_LabelIndex() {

        int indexx = -1;

        int BastaConAppearMuchasVeces = 500;
        int AppearCount = 0;

        // Visibility is refreshed first so the pruning below uses the current camera view.
        this.LABELS_Script.Comprobar_visibilidad_del_labels();

        for (int i = 0; i < TotalLabels; i++) {

            ATLAS_Labels AL = GV.STAGEs.main.LABELs.selectedLL.Labels[i];

            if (AL == null) {
                break;
            }

            if (AL != null) {

                if (AL.Su_PuntoDeAnclaje_esta_visible == false) {
                    LABELS_Script.Borrar_Label_By_Hash(AL);
                    // Shrinking TotalLabels and stepping i back re-examines index i on the next
                    // pass, and keeps later loops and the random pick within the reduced count.
                    TotalLabels--;

                    i--;
                }

            }
        }

        // Also taken when pruning leaves fewer labels than have been answered.
        if (AnsweredLabels >= TotalLabels) {
            Debug.Log("Seleccionado Random");
            GUI_CONTROLLER_Script.GUI_BAR_Script.Set_ExtensionInterface(GUI_CONTROLLER_Script.GUI_EXTENSION_Script.IF_EXT_TEST_WrongAnswers);
            GUI_CONTROLLER_Script.GUI_BAR_Script.Get_ExtensionIF().TotalArea.x = GUI_CONTROLLER_Script.GUI_BAR_Script.BAR_windowRectangle.width;
            
        } else {
            // Tries random indices up to 500 times. For example, with TotalLabels 4 and
            // Random.value 0.6, the index is 2. If no unanswered label turns up, indexx stays -1
            // and becomes CurrentLabelIndex.
            while (indexx == -1 && AppearCount < BastaConAppearMuchasVeces) {
                int RandomLabelIndex = (int)(UnityEngine.Random.value * TotalLabels);
                ATLAS_Labels AL1 = GV.STAGEs.main.LABELs.selectedLL.Labels[RandomLabelIndex];

                if (AL1 != null) {
                    if (AL1.answered == false) {

                        indexx = RandomLabelIndex;
                    }
                }

                AppearCount += 1;
            }

            if (AppearCount >= BastaConAppearMuchasVeces) {
                Debug.Log("Seleccionado una clase");
            }

            this.CurrentLabelIndex = indexx;
        }

        // Rewraps the texts after every selection, including after the wrong-answers panel is
        // shown.
        WrapLabels();
    }

    // Nombre de capa de cada busqueda de GUI_KEYBOARD bajo el dedo (HITTING_lib.buscar_hitpoint: si no es una capa, busca en todas)
    public static string camerafinger = "camerafinger";
    public static string LAST_camerafinger = "LAST_camerafinger";
    public static string destroyfinger = "destroyfinger";
    public static string filocortefinger = "filocortefinger";
    public static string centerfinger = "centerfinger";
	
}
