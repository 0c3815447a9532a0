using UnityEngine;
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
}
