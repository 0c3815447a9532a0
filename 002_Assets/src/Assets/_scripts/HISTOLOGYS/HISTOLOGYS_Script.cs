/*
 * Unity component that applies histologies from GV.HISTOLOGYS.GAME_HISTOLOGYS to the objects in
 * play and saves one histology through a coroutine. Aplicar_Todas_Las_Histologias first calls
 * CHECK_HISTOLOGYS_IN_ESCENE, then applies each histology flagged IsInScene to every in-play
 * object, addressing it by its position in the collection. Saving builds a one-item task, has the
 * histology create its document, queues a file-linking instruction for that document, and then
 * waits frame by frame for the item to finish before logging success or error.
 */
using UnityEngine;
using System.Collections;
using ALL;
using static ALL.HISTOLOGYS_lib;
using static ALL.TASK_lib;
using static ALL.ENLACER_lib;

public class HISTOLOGYS_Script : MonoBehaviour{
public bool aplicar_histologia;
public int Current_INT_selected_histology;
public int Cantidad_de_Materiales;
/// <summary>
/// //////////////////////A PINCEL
/// </summary>
public string PickedTexture_name;
public Texture2D PickedTexture_texture;
public float SuperSaturation;

public void CHECK_HISTOLOGYS_IN_ESCENE(){IMGStarter.Ⴍ(GV.HISTOLOGYS.GAME_HISTOLOGYS, GV.STAGEs.main.GOs.InPlay.Get_objs(), 359, 296);}
 public void APLICAR_HISTOLOGIA_A_TODOS(int index){GV.HISTOLOGYS.GAME_HISTOLOGYS[index].APLICAR_HISTOLOGIA_A_TODOS(GV.STAGEs.main.GOs.InPlay.Get_objs());}

 public void Aplicar_Todas_Las_Histologias()
    {
        CHECK_HISTOLOGYS_IN_ESCENE ();
    // count tracks the foreach position so that APLICAR_HISTOLOGIA_A_TODOS gets the index of hs.
    // It advances for every entry, in the scene or not, so a third entry that is in the scene is
    // applied as index 2.
    int count = 0;

    foreach (ATLAS_Histology hs in GV.HISTOLOGYS.GAME_HISTOLOGYS)
    {
        if (hs.IsInScene)
        { 
            APLICAR_HISTOLOGIA_A_TODOS(count);
        }
        count++;
    }
    }



        /// <summary>
        /// //////////////////////////////////////// GUARDAR HISTOLOGIAS
        /// </summary>
        public void Guardar_HISTOLOGIA(ATLAS_Histology currentHISTOLOGY_MAT)
        {
        // The subfunction yields while it waits, so it has to run through StartCoroutine on this
        // MonoBehaviour. Calling it directly would only create an iterator.
        StartCoroutine (Guardar_HISTOLOGIA_SUBFUNCTION(currentHISTOLOGY_MAT));
        }


        public IEnumerator Guardar_HISTOLOGIA_SUBFUNCTION(ATLAS_Histology currentHISTOLOGY_MAT)
        {
        MultiTASK TASKs = AbstractObject.ႥႤ(new MultiTASK(Deserializador_Script.Ⴅ(new object[]{CameraProjecter_Script.Ⴅ(875872922,6),IeBLENDER_Script.Ⴗ(currentHISTOLOGY_MAT,374,368),OrientarPlano.Ⴃ(773426288,1),UnityEngine.Random.value},314,270), 1), 615, 618);

        TASK_ITEM item0 = TASKs.Add_ITEM(new TASK_ITEM(OrientarPlano.Ⴃ(773426425,8),IeBLENDER_Script.Ⴗ(currentHISTOLOGY_MAT,453,451)));

            // The document must exist before the next line reads doc from the same object.
            currentHISTOLOGY_MAT.CrearDocDeHistologia();

            string currentHISTOLOGY_DOC = COMPS_Script.Ⴐ(((ATLAS_OBJECT)currentHISTOLOGY_MAT).doc, 839, 787);
            Debug.Log (GUI_FLASH.Ⴀ(AtlasLabel_OnClick_Script.Ⴓ(939, 898), GUI_CURSOR.LastClick.Ⴍ(226833612, 1), 781, 799));

            #region Enlazar los archivos viejos con los nuevos 
             GUI_BOOK.PreparationItem.Ⴍ(item0, ATLAS_Instruction.ENLAZAR_ARCHIVOS,new string[]{FOLDERS_Script.Ⴅ(currentHISTOLOGY_DOC,353,295)},IeBLENDER_Script.Ⴗ(currentHISTOLOGY_MAT,512,518),846,872);
            #endregion

            // This checks once per frame; if item0 never becomes ready, the coroutine never ends.
            while (!item0.ready)
            {
                yield return new WaitForEndOfFrame();
            }

            // error is read only after ready is true.
            if (item0.error)
            {
                Debug.LogError (GUI_CURSOR.Ⴓ(1717595446, 4));
            }
            else
            {
                Debug.Log (AbstractObject.Ⴀ(440421955, 4));
            }
            yield break;
        }

    /// <summary>
    /// Returns the direct children of node; neither integer argument affects the result.
    /// </summary>
    internal static System.Xml.XmlNodeList Ⴐ(System.Xml.XmlNode node, int key1, int key2)
    {
        return node.ChildNodes;
    }

    // nombres de los elementos de un libro en el menú principal (HOME_Script.GetItemParameters):
    // [0] ID del libro, [1] creador, [2] nombre (n), [3] descripción (d), [4] etiquetas, [5] icono (image)
    public static readonly string[] HISTO_NAMES = { "ID", "creator", "name", "description", "tags", "icon" };
}
