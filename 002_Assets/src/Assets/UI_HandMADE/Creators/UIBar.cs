/*
 * Holds a bar of UIGroup slots and passes bar-wide work, such as clearing emphasis or translating
 * labels, to each non-null group, which then visits its buttons. Adding fills the first empty slot
 * and deleting shifts later groups left, so used slots stay at the front and GroupCount tracks
 * them.
 */
using UnityEngine;
using ALL;

[System.Serializable] public class UIBar:ATLAS_OBJECT
{
   public int GroupCount;
   public UIGroup[] UIGroups=new UIGroup[0];
   //--

     public void Add_UIGroup(UIGroup G)
     {
		  for(int i=0;i<UIGroups.Length;i++)
		     {
			   if(UIGroups[i]==null)
				 {
				  UIGroups[i]=G; break;
				 }
			  }
		     GroupCount++;
     }

    //--
    public void Delete_UIGroups_byID(string ID)
	{
	 int i,j,k;
	 //--
	 k=-1;
     // Only the first group with a matching ID is removed. Slots [A,B,C,null] with B deleted
     // become [A,C,null,null] and GroupCount drops by one. An unknown ID changes nothing.
     for (i=0;i<UIGroups.Length;i++)
		{
		 if (UIGroups[i]!=null)
			{
			 if (UIGroups[i].ID() == ID)
				{
				 k=i;
				 break;
				}
			}
		}
		   //--
		   if (k<0) return;
		   //--
		   for (j=k;j<UIGroups.Length-1;j++)
	    	  {
	    	   UIGroups[j]=UIGroups[j+1];
	    	  }
		   //--
	    UIGroups[UIGroups.Length-1]=null;
		//--
		 GroupCount--;
	}
   //---------------------------------------
   public UIButt Find_UIBUtt_byID(string ID)
	{
	 // Groups are searched in array order, and the buttons within each group in order. The first
	 // button with the ID is returned, or null when none matches.
	 int i,j;
	 //--
     
	 for (i=0;i<UIGroups.Length;i++)
		{
		 if (UIGroups[i]!=null)
			{
			 for (j=0;j<UIGroups[i].UIbutts.Length;j++)
				 {
				  if (UIGroups[i].UIbutts[j]!=null)
					 {
					  if (UIGroups[i].UIbutts[j].ID() == ID)
						 {
						  return UIGroups[i].UIbutts[j];
						 }
					 }
				 }
			}
		}
	 //--
     return null;
    }
   //---------------------------------------
   public void DesenfaticeBar()
	{
	 int i;
	 //--
	 for (i=0;i<UIGroups.Length;i++)
		 {
		  if (UIGroups[i]!=null)
		     {
		      UIGroups[i].DesenfaticeGroup();
         	 }
		 }
	}
   //---------------------------------------
   public void TranslateBar()
	{
	 int i;
	 //--
     for (i=0;i<UIGroups.Length;i++)
		 {
		  if (UIGroups[i]!=null)
		     {
		      UIGroups[i].TranslateGroup();
         	 }
		 }
	}
   //---------------------------------------
   
   internal static void Ⴃ(UnityGameObjectReceiverIAB receiver, FxHandler fx, int key1, int key2)
   {
      receiver.SetBillingFX(fx);
   }

   internal static void Ⴈ(AA_lib.mouseTool tool, int key1, int key2)
   {
      AA_lib.Set_MouseTool(tool);
   }
}
