/*
 * Event arguments that hand a UIButt to its visibility handler.
 */
using UnityEngine;

using ALL;

[System.Serializable] public class UIBFx:System.EventArgs
 {
  public UIButt B;
  //---------------
  public UIBFx(UIButt B)
	 {
	  this.B=B;
	 }
 }
