/*
 * Sets up this component as a per-frame relay and fills two shared registries on GV. Awake
 * optionally attaches a GV_Viewer, then takes the UpdateFX and LateUpdateFX handlers from GV so
 * that Unity's Update and LateUpdate calls forward to them each frame. CreateComunicationTypes
 * rebuilds GV.ENLACER.CTs as a 100-slot table of ComunicatingType entries, and
 * LOAD_OFICIAL_TEXTURES_Retrasado registers four texture-less ATLAS_Texture items through
 * GV.RESOURCES. The two _Retrasado coroutines postpone their work until the end of the frame in
 * which they are started, so they run only when driven by StartCoroutine.
 */
using ALL;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static ALL.ENLACER_lib;
using static ALL.TEXTURES_lib;

public partial class RESOURCES_Script : MonoBehaviour
{
    /// <summary>
    /// Public, so Unity serializes it and it can be set in the Inspector; Awake reads it, and when
    /// it is true a GV_Viewer component is added to this same GameObject.
    /// </summary>
    public Boolean LoadVisibleGV = false;
    /// <summary>
    /// Runs before this component's first Update or LateUpdate, so both event fields are filled
    /// before those methods invoke them.
    /// </summary>
    void Awake()
    {
        if (LoadVisibleGV) { gameObject.AddComponent(typeof(GV_Viewer)); }

        // A field-like event can be assigned directly inside its own class, so these lines replace
        // whatever handlers the events held with the delegates GV holds at this moment; anything
        // subscribed to these events before Awake is dropped.
        LateUpdateFX = GV.LateUpdateFX;
        UpdateFX = GV.UpdateFX;

    }
    /// <summary>
    /// Must be started with StartCoroutine; calling it directly only creates the iterator and runs
    /// nothing. After the yield, execution resumes once the current frame has finished rendering,
    /// so the table is built after every Update and LateUpdate of that frame.
    /// </summary>
    public IEnumerator CreateComunicationTypes_Retrasado()
    {
        yield return new WaitForEndOfFrame();

        CreateComunicationTypes();
    }

    public void CreateComunicationTypes()
    {
        // A fresh array replaces any previous table, so calling this again discards earlier
        // entries and rebuilds them. Only the first 48 of the 100 slots are written below, so any
        // code walking all 100 slots meets null entries after the last one.
        GV.ENLACER.CTs = new ComunicatingType[100];

        // Slot index for the next entry: each entry is written at i and then i advances by one, so
        // slot numbers follow statement order, e.g. the AssetSES Set entry is slot 1 and
        // GenerarPDFCotizacion is slot 47. Inserting or removing a statement shifts every later
        // slot, and writing past slot 99 throws IndexOutOfRangeException.
        int i = 0;
        // Used only as the LogOut entry's fifth argument, where it supplies the same value, true,
        // that the neighbouring entries write literally.
        bool Respond = true;

        // Slots 0 to 9 (Get through LogOut) are the only entries naming an ONLYME, OTHERS or WSS
        // asset server together with SourceServerFile.WSS. The fifth argument is false here and in
        // slot 1, true for slots 2 to 9, and false for every later slot.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 0, ATLAS_Instruction.Get, CredsType.None, false,"", UseAssetServer.ONLYME, SourceServerFile.WSS, false, new string[] {GUI_CURSOR.GT(1717595208, 0)},true,new string[] {""});//AssetSes

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.AssetSES, 0, ATLAS_Instruction.Set, CredsType.None, false,"", UseAssetServer.ONLYME, SourceServerFile.WSS, false, new string[] {GUI_CURSOR.GT(1717595215, 7)},true,new string[] {""});//AssetSes

        i += 1;
        // Argument arrays may be empty: here the first string array has no elements while the last
        // holds one string. The same GT string can appear in several entries, as it does in slots
        // 2 and 7.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.AssetSES, 0, ATLAS_Instruction.Signal, CredsType.None, true,"", UseAssetServer.OTHERS, SourceServerFile.WSS, false, new string[] { },true,new string[] {MouseOrbit.GT(1197318130, 7)});//Videosignal

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.AssetSES, 0, ATLAS_Instruction.Save, CredsType.None, true, "", UseAssetServer.WSS, SourceServerFile.WSS, false, new string[] { }, true,new string[] { MouseOrbit.GT(1197318132, 1)});//FORCE_NODE_SAVE

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.AssetSES, 0, ATLAS_Instruction.GetProgress, CredsType.None, true, "", UseAssetServer.WSS, SourceServerFile.WSS, false, new string[] { },true,new string[] {MouseOrbit.GT(1197318133, 0)});

        i += 1;
        // Slots 5 and 6 are identical apart from the instruction, including the string in their
        // last array.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.AssetSES , 0, ATLAS_Instruction.SentInstance, CredsType.None, true, "", UseAssetServer.WSS, SourceServerFile.WSS, false, new string[] { }, true,new string[] { MouseOrbit.GT(1197318128, 5)});//INSTANCE

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.AssetSES, 0, ATLAS_Instruction.ClonarEntirely, CredsType.None, true, "", UseAssetServer.WSS, SourceServerFile.WSS, false, new string[] { }, true,new string[] { MouseOrbit.GT(1197318128, 5)});//INSTANCE

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.AssetSES, 0, ATLAS_Instruction.ReloadItems, CredsType.None, true, "", UseAssetServer.WSS, SourceServerFile.WSS, false, new string[] { }, true,new string[] {MouseOrbit.GT(1197318130, 7)});//INSTANCE

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 0, ATLAS_Instruction.Login, CredsType.None, true, "", UseAssetServer.WSS, SourceServerFile.WSS, false, new string[] {}, true,new string[] {MouseOrbit.GT(1197318134, 3)});//LOGIN

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset , 0, ATLAS_Instruction.LogOut, CredsType.None, Respond, "", UseAssetServer.WSS, SourceServerFile.WSS, false, new string[] { },true,new string[] {  MouseOrbit.GT(1197318133, 0)});//LOGOUT

        i += 1;
        // Slot 10 is the first entry with a nonzero second argument and carries no strings in
        // either array; from here to the end, the asset server argument is UseAssetServer.NULL in
        // every entry.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset , 10, ATLAS_Instruction.Logear, CredsType.None, false, "", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { },true,new string[] {  });//RETRY_LOGIN

        i += 1;
        // Slot 11 has the longest last array in the table, three strings, one of them fetched
        // through AbstractObject.GetText instead of a GT call.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 20, ATLAS_Instruction.Show, CredsType.None, false, "", UseAssetServer.NULL, SourceServerFile.ONE_GV, false,new string[] {CameraProjecter_Script.GT(875873185, 6),TEST_Script.GT(474964097, 0),WELCOME_Script.GT(597902932, 4),TEST_Script.GT(474964335, 1)},true,new string[] {GUI_CURSOR.GT(1717595257, 0), AbstractObject.GetText(153644475, 0), GUI_CURSOR.LastClick.GT(226833432, 2) });//ENLACER_PING_Temporizador_Mouse

        i += 1;
        // Slot 12 is the first RequestType.Fast entry and the first with a CredsType other than
        // None; later entries use Vista or Contacto, except slots 33, 34, 36 and 37, which use
        // None.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 20, ATLAS_Instruction.GET_VISTA_COTIZADOR, CredsType.Vista, false, "", UseAssetServer.NULL, SourceServerFile.VISTA, false, new string[] {TEST_Script.GT(474964111, 3),WELCOME_Script.GT(597902944, 4) }, true,new string[]{});//GET_VISTA_COTIZADOR

        i += 1;
        // Slot 13 is the only entry whose second argument is 60; across the table that argument
        // takes just the values 0, 4, 10, 20 and 60.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 60, ATLAS_Instruction.MqS, CredsType.Contacto, false, "", UseAssetServer.NULL, SourceServerFile.MQSLOGISTC, false, new string[] { WELCOME_Script.GT(597902968, 0),AbstractObject.GT(440421518, 0)},true,new string[] {  });//SET_MQS_SERVCIE

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 0, ATLAS_Instruction.Cotizar, CredsType.Vista, false, "", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { AbstractObject.GT(440421510, 2),OrientarPlano.GT(773426523, 1)}, true,new string[] {  });//1229931265 LAUN_COTIZAR_SERVICIO

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 0, ATLAS_Instruction.Cotizacion, CredsType.Vista, false, "", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] {AbstractObject.GT(440421507, 7),OrientarPlano.GT(773426524, 6) },true,new string[] { });//lAUNColt_F1630IMDN_COOTIZION_REQUIRED

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 20, ATLAS_Instruction.Contratar, CredsType.Contacto, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] {CameraProjecter_Script.GT(875873247, 7) },true,new string[] {});//COntratar_cotiza

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 20, ATLAS_Instruction.ImageRequest, CredsType.Contacto, false,"", UseAssetServer.NULL, SourceServerFile.FTP, false, new string[] {CameraProjecter_Script.GT(875873235, 1) },true,new string[] {});//1231014937

        i += 1;
        // Slot 18 passes the same string as slot 21 (Reporte) and as the first string of slot 28.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 20, ATLAS_Instruction.ImageRemove, CredsType.Contacto, false,"", UseAssetServer.NULL, SourceServerFile.FTP, false, new string[] {CameraProjecter_Script.GT(875873238, 4) },true,new string[] {});//1231400619

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 0, ATLAS_Instruction.RamSegment, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { CameraProjecter_Script.GT(875873224, 7),TEST_Script.GT(474964123, 3) },true,new string[] {});//1231398887

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 0, ATLAS_Instruction.Reemplazar, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { CameraProjecter_Script.GT(875873236, 6),TEST_Script.GT(474964120, 0),AbstractObject.GT(440421627, 6), OrientarPlano.GT(773426525, 0),CameraProjecter_Script.GT(875873223, 4) },true,new string[] { });//1231399101

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 0, ATLAS_Instruction.Reporte, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] {CameraProjecter_Script.GT(875873238, 4) },true,new string[] {});

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 10, ATLAS_Instruction.Ping, CredsType.Contacto, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] {CameraProjecter_Script.GT(875873278, 5) },true,new string[] { });

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 10, ATLAS_Instruction.OpenForm, CredsType.Contacto, false,"", UseAssetServer.NULL, SourceServerFile.COTIZADOR, false, new string[] { CameraProjecter_Script.GT(875873240, 0) },true,new string[] { });

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 20, ATLAS_Instruction.CloseForm, CredsType.Contacto, false,"", UseAssetServer.NULL, SourceServerFile.COTIZADOR, false, new string[] { },true,new string[] {});

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.Contact, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { OrientarPlano.GT(773426529, 3)}, true,new string[] { MouseOrbit.GT(1197318128, 5)});//1230658239

        i += 1;
        // Slot 26 puts one element, string.Empty, in its last array instead of leaving it empty,
        // so that array has length 1.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.MQS, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { CameraProjecter_Script.GT(875873260, 3),CameraProjecter_Script.GT(875873225, 6),WELCOME_Script.GT(597902965, 2),AbstractObject.GT(440421623, 4) }, true,new string[] { string.Empty});//1230658701

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.SqlDatatableGuester, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { CameraProjecter_Script.GT(875873258, 5),CameraProjecter_Script.GT(875873232, 2),WELCOME_Script.GT(597902962, 5),AbstractObject.GT(440421620, 7) }, true,new string[] { MouseOrbit.GT(1197318130, 7) });//1230658818

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 0, ATLAS_Instruction.SqlDatatablePrice, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { CameraProjecter_Script.GT(875873238, 4),OrientarPlano.GT(773426554, 8) }, true,new string[] { MouseOrbit.GT(1197318132, 1) });//1231160219

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.Email, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { CameraProjecter_Script.GT(875873249, 0) }, true,new string[] { MouseOrbit.GT(1197318134, 3) });//EMAIL

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 0, ATLAS_Instruction.MailType, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] {CameraProjecter_Script.GT(875873233, 3) }, true,new string[] {  });//1231307710

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 20, ATLAS_Instruction.GetProgresOfProcess, CredsType.Contacto, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { TEST_Script.GT(474964143, 7) }, true, new string[] {  });//ENLACER_PING_Progreso

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 0, ATLAS_Instruction.InternaMessage, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { CameraProjecter_Script.GT(875873239, 5) }, true,new string[] {  });//1231692597

        i += 1;
        // The trailing comma inside this initializer is legal C# and adds no element, so this
        // array holds four strings; the same applies to the arrays of slots 35, 38 and 40.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.BundleItems, CredsType.None, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { TEST_Script.GT(474964153, 8),WELCOME_Script.GT(597902991, 4),AbstractObject.GT(440421609, 1),OrientarPlano.GT(773426817, 3),},true,new string[] {  });//1236454223

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.GET_DEPOSITS, CredsType.None, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { TEST_Script.GT(474964145, 0),AbstractObject.GT(440421608, 0)},true,new string[] {  });//1236454495

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.BundleActors, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { TEST_Script.GT(474964153, 8),AbstractObject.GT(440421611, 3),WELCOME_Script.GT(597903007, 6),},true,new string[] {  });//1236454767

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.BundleObjects, CredsType.None, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { TEST_Script.GT(474964146, 3)},true,new string[] {  });//1236455392

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.ClassLabs, CredsType.None, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { AbstractObject.GT(440421612, 4)},true,new string[] {  });//1360573700

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.BundleChars, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { TEST_Script.GT(474964151, 6),WELCOME_Script.GT(597902991, 4),OrientarPlano.GT(773426835, 3),},true,new string[] {  });//1365269490

        i += 1;
        // Slot 39 is the only entry whose second argument is 4; like slots 10, 24, 42 to 44, 46
        // and 47, it passes no strings in either array.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 4, ATLAS_Instruction.QTGEN_TESTING_DB, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { },true,new string[] {  });//1366971282

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.GET_RIVERS, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { AbstractObject.GT(440421579, 1),},true,new string[] {  });//1389311094

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.CallCenterStationManager, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { AbstractObject.GT(440421433, 0),OrientarPlano.GT(773426854, 7) },true,new string[] {  });     //CallCenter

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 10, ATLAS_Instruction.PING_SEND, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] {},true,new string[] {  });

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 10, ATLAS_Instruction.PING_RESPONSE, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] {},true,new string[] {  });

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 10, ATLAS_Instruction.MSQ_Transmissions, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] {},true,new string[] {  });

        i += 1;
        // Slot 45 has the longest first array in the table, seven strings.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Fast, 0, ATLAS_Instruction.Quotes_Bundle, CredsType.Vista, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] {TEST_Script.GT(474964033, 6),WELCOME_Script.GT(597903023, 2),AbstractObject.GT(440421422, 0),OrientarPlano.GT(773426870, 6),CameraProjecter_Script.GT(875873035, 1),TEST_Script.GT(474964061, 3),AbstractObject.GT(440421617, 2)},true,new string[] {  });

        i += 1;
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 10, ATLAS_Instruction.GET_MAINBOARD_TABLES, CredsType.Contacto, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] {},true,new string[] {  });

        i += 1;
        // Last entry written, slot 47; slots 48 to 99 of the array remain null.
        GV.ENLACER.CTs[i] = new ComunicatingType(RequestType.Asset, 20, ATLAS_Instruction.GenerarPDFCotizacion, CredsType.Contacto, false,"", UseAssetServer.NULL, SourceServerFile.NULL, false, new string[] { },true,new string[] {  });

    }

    /// <summary>
    /// Called by Unity once per frame while the component is enabled, forwarding to whatever
    /// UpdateFX holds. The event is invoked without a null check, so GV.UpdateFX must have held a
    /// handler when Awake ran and nothing may clear the event afterwards, or a
    /// NullReferenceException is thrown.
    /// </summary>
    void Update()
    {
        UpdateFX(new EventArgs());
    }
    /// <summary>
    /// Outside this class the event accepts only += and -=, so other code can add handlers after
    /// Awake without replacing the ones copied from GV.
    /// </summary>
    public event FxHandler UpdateFX;
    /// <summary>
    /// Runs after every Update of the frame, so LateUpdateFX handlers see the state left by all
    /// UpdateFX handlers and by other components' Update calls.
    /// </summary>
    void LateUpdate()
    {
        LateUpdateFX(new EventArgs());
    }    
    public event FxHandler LateUpdateFX;

    /// <summary>
    /// Same deferral as CreateComunicationTypes_Retrasado: start it with StartCoroutine, and the
    /// four registrations happen once the frame that started it has rendered.
    /// </summary>
    public IEnumerator LOAD_OFICIAL_TEXTURES_Retrasado()
    {
        yield return new WaitForEndOfFrame();

        // Each item is named by a GT string, left without a Texture, flagged protegida and
        // deserialized, and given its own TextureTipe before being passed to
        // GV.RESOURCES.Anadir_O_Actualizar_ITEM under the ATLAS_Texture type. Because the fields
        // are set first, the item is complete when the registry receives it.
        ATLAS_Texture A = new ATLAS_Texture(GUI_CURSOR.LastClick.GT(226833684, 2)); A.texture = null; A.textureTipe = TextureTipe.ONLYME; A.protegida = true; A.deserialized = true; GV.RESOURCES.Anadir_O_Actualizar_ITEM(A, typeof(ATLAS_Texture));

        ATLAS_Texture B = new ATLAS_Texture(GUI_CURSOR.LastClick.GT(226833676, 6)); B.texture = null; B.textureTipe = TextureTipe.MAINBOARD; B.protegida = true; B.deserialized = true; GV.RESOURCES.Anadir_O_Actualizar_ITEM(B, typeof(ATLAS_Texture));

        ATLAS_Texture C = new ATLAS_Texture(GUI_CURSOR.LastClick.GT(226833659, 7)); C.texture = null; C.textureTipe = TextureTipe.Calendar; C.protegida = true; C.deserialized = true; GV.RESOURCES.Anadir_O_Actualizar_ITEM(C, typeof(ATLAS_Texture));

        // Fourth and last item, typed PAINTER; the four calls reach the registry in the order
        // written.
        ATLAS_Texture D = new ATLAS_Texture(GUI_CURSOR.LastClick.GT(226833649, 7)); D.texture = null; D.textureTipe = TextureTipe.PAINTER; D.protegida = true; D.deserialized = true; GV.RESOURCES.Anadir_O_Actualizar_ITEM(D, typeof(ATLAS_Texture));

    }
}
