/*
 * Describes one clickable UI entry: its ID, flags, icon, visibility settings and the handlers that
 * run on click. The constructor combines the click handlers from its array into one multicast
 * event, and TryClick invokes that event only while active is true. CheckVisibility decides
 * active. When a VisibilityConditions handler exists, it can set active through a UIBFx that wraps
 * this button; when no such handler exists, active is set to true.
 */
using UnityEngine;

using ALL;

[System.Serializable] public class UIButt:ATLAS_OBJECT
{
   public string name=string.Empty;
   public string name_translated=string.Empty;
   public bool active;
   public int ATArr_int;
   public Texture2D normal;
   public event FxHandler OnClickHandlerArr;
   public event FxHandler VisibilityConditions;
   public bool accordion;
   public bool RepeatButt;
   public bool advanced;
   public bool separador;
   public visibility visibility;
   public bool Hover;
   public bool Hover_LAST;
   public bool enfatized;

	//-----------------------------------------
	   public UIButt(string ID,int ATArr_int,bool active,bool accordion,bool advanced,bool RepeatButt,bool separador,Texture2D normal,FxHandler[] OnClickHandlerArr,visibility VS)
		    {
			 this.SetID(ID);
		     this.active=active;
		     this.ATArr_int=ATArr_int;
		     this.normal=normal;
		     this.advanced=advanced;
		     this.accordion=accordion;
		     this.RepeatButt=RepeatButt;
		     this.separador=separador;
		     this.visibility=VS;
		     this.VisibilityConditions=null;
		     //--
		     foreach(FxHandler fx in OnClickHandlerArr)
				{
				 this.OnClickHandlerArr+=fx;
				}
		    }
	//-----------------------------------------
		//-----CONSTRUCTOR with extra VISbility funct Handler!
		   public UIButt(string ID,int ATArr_int,bool active,bool accordion,bool advanced,bool RepeatButt,bool separador,Texture2D normal,FxHandler[] OnClickHandlerArr,visibility VS,FxHandler VisibilityConditions)
		    {
			 this.SetID(ID);
		     this.active=active;
		     this.ATArr_int=ATArr_int;
		     this.normal=normal;
		     this.advanced=advanced;
		     this.accordion=accordion;
		     this.RepeatButt=RepeatButt;
		     this.separador=separador;
		     this.visibility=VS;
		     this.VisibilityConditions=VisibilityConditions;
		     //--
		     foreach(FxHandler fx in OnClickHandlerArr)
				{
				 this.OnClickHandlerArr+=fx;
				}
		    }
	//-----------------------------------------
	 public void TryClick(System.EventArgs e)
	   {
	    if (active)
			 {
			  //--
			     OnClick(e);
			  //--
			 }
	   }
	//-----------------------------------------
	 private void OnClick(System.EventArgs e)
	   {
	    if (OnClickHandlerArr!=null)
	       {
	        OnClickHandlerArr(e);
	       }
	   }
	//-----------------------------------------
	 public void TranslateName()
	   {
		name_translated=this.name;
		// Translating a copy keeps name as the untranslated source, so calling this again after a
		// language change starts from the original text.
		LABELS_Script.Translate(ref name_translated, GV.USER.Language);
	   }
	//--------------------
	public bool CheckVisibility(ref ALL.GUI_lib.GUIStep GS)
	 	   {
	 		if (this.VisibilityConditions!=null)
	        		{
	              		// The handler receives this button as B and can change its active flag;
	              		// whatever value active holds afterwards is returned.
	              		VisibilityConditions(new UIBFx(this));
	        		}
	 		else
	 		      {
	 			active=true;
	 		      }
	 		      
	        return this.active;	        		
	 	   }	     
	//--------------------
	// estado del botón: CatCode es la categoría del panel que abre (si la tiene, la barra se recoge al pulsarlo)
	public UIButtState STATEr = new UIButtState();
	[System.Serializable] public class UIButtState
	   {
	    public string CatCode = string.Empty;
	   }
}
