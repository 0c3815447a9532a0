/*
 * Holds one group's buttons in a fixed-size array that the constructor sizes once. Add_UIButt
 * fills the first empty slot, and Delete_UIButt_byID shifts later buttons left. This keeps the
 * used slots packed at the front, with Count tracking them, and the activity checks rely on that
 * packing.
 */
using UnityEngine;

using ALL;


[System.Serializable] public class UIGroup:ATLAS_OBJECT
{
   public int Count;
   public bool active=true;
   public UIButt[] UIbutts=new UIButt[0];
   //--------------------------------------
   public UIGroup(int length)
	{
	 Count=0;
     UIbutts=new UIButt[length];
	}
    //--------------------------------------
   public bool IsAnythingActive()
     {
	  // The scan stops at the first null slot, so only buttons before it count. An empty group, or
	  // one with no active button, gives false.
	  for (int i=0;i<UIbutts.Length;i++)
		{
		 if (UIbutts[i]!=null)
			{
			 if (UIbutts[i].active)
                 { return true; }
			}
		 else
			{ return false; }
		}
		return false;
	 }
   //-----------------------------------
   public bool IsEverythingInactive()
    {
	  // Mirror of IsAnythingActive: returns true unless an active button appears before the first
	  // null slot.
	  for (int i=0;i<UIbutts.Length;i++)
		{
		 if (UIbutts[i]!=null)
			{
			 if (UIbutts[i].active)
			    { return false; }
			}
		 else
			{ return true; }
		}
		return true;
	 }
   //-----------------------------------
   public void Add_UIButt(UIButt B)
	{
	 for(int i=0;i<UIbutts.Length;i++)
		   {
		    if(UIbutts[i]==null)
				 {
				  UIbutts[i]=B; break;
				 }
			}
		Count++;
     }
    //-----------------------------------
    public void Delete_UIButt_byID(string ID)
	{
	 int i,j,k;
	 //--
	 k=-1;
     for (i=0;i<UIbutts.Length;i++)
		{
		 if (UIbutts[i]!=null)
			{
			 if (UIbutts[i].ID() == ID)
				{
				 k=i;
				 break;
				}
			}
		}
		   //--
		   if (k<0) return;
		   //--
		   for (j=k;j<UIbutts.Length-1;j++)
	    	  {
	    	   UIbutts[j]=UIbutts[j+1];
	    	  }
		   //--
	    UIbutts[UIbutts.Length-1]=null;
		//--
		 Count--;
	 } 
   //---------------------------------------
   public void DesenfaticeGroup()
	{
	 int i;
	 //--
	 for (i=0;i<UIbutts.Length;i++)
		 {
		  if (UIbutts[i]!=null)
		     {
		      UIbutts[i].enfatized=false;
		     }
		 }
   	}
   //---------------------------------------
   public void TranslateGroup()
	{
	 int i;
	 //--
	 for (i=0;i<UIbutts.Length;i++)
		 {
		  if (UIbutts[i]!=null)
		     {
		      UIbutts[i].TranslateName();
         	 }
		 }
	}
}
