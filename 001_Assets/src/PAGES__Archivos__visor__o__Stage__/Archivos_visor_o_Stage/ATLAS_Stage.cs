/*
 * Describes one stage as a bundle of per-stage sub-objects created with default values, plus a
 * helper that prepares the local assetbundle folder under the platform's persistent data path.
 */
using UnityEngine;
using ALL;
using static GV_packs;
 
public class ATLAS_Stage : ATLAS_OBJECT {
	public  PAGES_lib.ATLAS_StageTypes StageType;
	public bool anticopy=false;
	public LABELs LABELs= new LABELs();
	public GOs GOs= new GOs();
	public ACT ACT= new ACT();
	public CAMARA CAMARA= new CAMARA();
	public FOLDERs FOLDERs= new FOLDERs();
	public ATENUACION ATENUACION= new ATENUACION();
	public VIEW VIEW= new VIEW();
	public IEFFECTS IEFFECTS= new IEFFECTS();
	public TIMELINE TIMELINE= new TIMELINE();
	public STATEs STATEs= new STATEs();
	public VIEWER2D VIEWER2D= new VIEWER2D();

 	public ATLAS_Stage(){
		this.NULL=false;
		this.StageType=PAGES_lib.ATLAS_StageTypes.undefined;
	}

	public Renderer Material = null;
	public GO GO = new GO();
	public string SERIALIZATION_DIRECTORY_PATH = string.Empty;

	// Carpeta donde se guardan los assetbundles descargados: SERIALIZATION_DIRECTORY_PATH/Assetbundles
	public void ASSETBUNDLE_DIRECTORY_PATH_UPDATE(){
		// Each call overwrites any earlier value of the path field with the persistent data path.
		SERIALIZATION_DIRECTORY_PATH = Application.persistentDataPath;
		if(!System.IO.Directory.Exists(SERIALIZATION_DIRECTORY_PATH + "/Assetbundles")){
			System.IO.Directory.CreateDirectory(SERIALIZATION_DIRECTORY_PATH + "/Assetbundles");
		}
	}

	/// <summary>
	/// The output depends only on encoding and text.
	/// </summary>
	internal static byte[] Ⴓ(System.Text.Encoding encoding, string text, int key1, int key2){
		return encoding.GetBytes(text);
	}
}
