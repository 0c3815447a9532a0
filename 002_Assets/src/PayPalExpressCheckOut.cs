/*
 * Runs a PayPal Express Checkout payment as three name-value HTTP calls, each driven by a Unity
 * coroutine. EXPRESSCHECKOUT asks for a token, saves it with a timestamp in PlayerPrefs and opens
 * the approval page in the browser. ConfirmPayment later runs GetDetails to fill the payer fields,
 * then submits the payment. Each reply is URL-decoded into Result and split by StringToDict, and
 * the outcome goes to step, Result and ConfirmError, which carry state between calls. A successful
 * payment clears the saved token and, through the GUI_CONTROLLER found in Awake, shows a message
 * and turns off ads.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PayPalExpressCheckOut : MonoBehaviour 
{
	public PPStep step = PPStep.entrance;
	public float subAMT = 15.0f;
	public float AMT = 15.0f;
	public string Result = string.Empty;
	public string TOKEN = string.Empty;
	public string EMAIL = string.Empty;
	public string PAYERID = string.Empty;
	public string PAYMENTREQUEST_0_AMT = string.Empty;
	public bool IsTOKENReadyToConfirm = false;
	/// <summary>
	/// Maximum age of a saved token, in the minutes returned by TimeSpan(); GetPPTOKEN checks
	/// against it.
	/// </summary>
	public float TOKENExpiration = 30; //in minutes
	/// <summary>
	/// Set to zero when EXPRESSCHECKOUT and ConfirmPayment start, and raised on each failed reply,
	/// so it counts failures within the current attempt.
	/// </summary>
	public int ConfirmError = 0;
	public GUIStyle HorizontalSlider;
	public GUIStyle HorizontalSliderThumb;
	public GUIStyle AMTLabel;
	public GUIStyle CHECKOUT;
	public GUIStyle InfoLabel;
	public GUIStyle CONFIRM;
	public GUIStyle CONFIRMRETRY;
	public Texture PayPal;
	public GUI_CONTROLLER GUI_CONTROLLER_Script;
	
	public void Awake ()
	{
		// Finds the controller by object name; if no object has that name, Find returns null and
		// the GetComponent call throws.
		GUI_CONTROLLER_Script = (GUI_CONTROLLER)GameObject.Find("___GUI_CONTROL___").GetComponent(typeof(GUI_CONTROLLER));
	
	}//end Awake
	
	
	public IEnumerator EXPRESSCHECKOUT()
	{
		ConfirmError = 0;
		
		Debug.LogWarning("EXPRESSCHECKOUT");
		WWWForm form = new WWWForm();
		
		form.AddField("USER","YOUR_API_USERNAME");
		form.AddField("PWD","YOUR_API_PASSWORD");
		form.AddField("PAYMENTREQUEST_0_CURRENCYCODE","EUR");
		form.AddField("PAYMENTREQUEST_0_AMT",AMT.ToString());
		form.AddField("RETURNURL",Application.absoluteURL);
		form.AddField("CANCELURL",Application.absoluteURL);
		form.AddField("SIGNATURE","YOUR_API_SIGNATURE");
		form.AddField("METHOD","SetExpressCheckout");
		form.AddField("VERSION","109.0");
		// The loop below checks the reply once per frame, so the method works only when started
		// with StartCoroutine.
		WWW request = new WWW("https://ipnpb.sandbox.paypal.com/cgi-bin/webscr", form);
		
		while (!request.isDone) yield return new WaitForEndOfFrame();
		
		 Result = WWW.UnEscapeURL(request.text);
		
		Dictionary<string, string> d = StringToDict(Result);
		
		// Indexing throws if the reply has no TOKEN key, which ends the coroutine before anything
		// is saved or opened.
		TOKEN = d["TOKEN"];
		// Storing the token with the current minute count lets GetPPTOKEN reject it after
		// TOKENExpiration minutes.
		SetPPTOKEN(TOKEN);
		
		yield return new WaitForEndOfFrame();

		 
		yield return new WaitForEndOfFrame();
		// The token is escaped again here because the whole reply was decoded above.
		Application.OpenURL("https://www.sandbox.paypal.com/cgi-bin/webscr?cmd=_express-checkout&token=" + WWW.EscapeURL(TOKEN) + "&useraction=commit");

		
	}//end EXPRESSCHECKOUT
	
	
	public IEnumerator GetDetails()
	{
		step = PPStep.checking_details;
		
		Debug.LogWarning("GETEXPRESSCHECKOUTDETAILS");
		WWWForm form = new WWWForm();
		
		form.AddField("USER","YOUR_API_USERNAME");
		form.AddField("PWD","YOUR_API_PASSWORD");
		form.AddField("SIGNATURE","YOUR_API_SIGNATURE");
		form.AddField("METHOD","GetExpressCheckoutDetails");
		form.AddField("VERSION","109.0");
		form.AddField("TOKEN",TOKEN);
		WWW request = new WWW("https://ipnpb.sandbox.paypal.com/cgi-bin/webscr", form);
		
		while (!request.isDone) yield return new WaitForEndOfFrame();
		
		 Result = WWW.UnEscapeURL(request.text);
		
		Dictionary<string, string> d = StringToDict(Result);
		
		// A reply with no ACK counts as unexpected and raises ConfirmError. A non-Success ACK
		// resets step only when the first severity code is Error; any other failure leaves step at
		// checking_details.
		if (d.ContainsKey("ACK"))
		{
			if (d["ACK"]=="Success") 
			{
				EMAIL = d["EMAIL"];
				PAYERID = d["PAYERID"];
				PAYMENTREQUEST_0_AMT = d["AMT"];
				// Only a Success reply fills the payer fields that ConfirmPayment checks.
				IsTOKENReadyToConfirm = true;
			}
			else
			{
				if (d.ContainsKey("L_SEVERITYCODE0"))
				{
					if (d["L_SEVERITYCODE0"]=="Error")
					{
						Result = "The process was interrupted.";
						step = PPStep.entrance;
					}
				}
			}
		}
		else
		{
			Result = "There was an unexpected error.";
			step = PPStep.entrance;
			ConfirmError++;
		}
		
	}//end GetDetails
	

	public IEnumerator ConfirmPayment()
	{
		ConfirmError = 0;
		// Waits for GetDetails to finish, so the payer fields are set before the check below.
		yield return StartCoroutine(GetDetails());
		
		// Stops without sending if any required value is still empty, and leaves step as
		// GetDetails set it.
		if (TOKEN == string.Empty || PAYERID == string.Empty || PAYMENTREQUEST_0_AMT == string.Empty) yield break;
		
		step = PPStep.doing_corfimation;
		Debug.LogWarning("CONFIRM");
		WWWForm form = new WWWForm();
		
		form.AddField("USER","YOUR_API_USERNAME");
		form.AddField("PWD","YOUR_API_PASSWORD");
		form.AddField("SIGNATURE","YOUR_API_SIGNATURE");
		form.AddField("METHOD","DoExpressCheckoutPayment");
		form.AddField("VERSION","109.0");
		form.AddField("TOKEN",TOKEN);
		form.AddField("PAYERID",PAYERID);
		form.AddField("PAYMENTREQUEST_0_CURRENCYCODE","EUR");
		// The amount sent is the one returned by GetDetails, not the AMT field.
		form.AddField("PAYMENTREQUEST_0_AMT",PAYMENTREQUEST_0_AMT);
		form.AddField("PAYMENTREQUEST_0_PAYMENTACTION","Sale");
		WWW request = new WWW("https://ipnpb.sandbox.paypal.com/cgi-bin/webscr", form);
		
		while (!request.isDone) yield return new WaitForEndOfFrame();
		
		 Result = WWW.UnEscapeURL(request.text);
		
		Dictionary<string, string> d = StringToDict(Result);
		
		if (d.ContainsKey("ACK"))
		{
			if (d["ACK"]=="Success") 
			{
				Result = "Thanks! Your Payment has been accepted.";
				// Removing the saved token stops GetPPTOKEN from returning it again after the
				// payment is done.
				RemovePPTOKEN();
				step = PPStep.success;
				
				GUI_CONTROLLER_Script.GUI_FLASH_Script.FH.AddMsg(new FlashMsg("Legendary item received!",10));
				
				GUI_CONTROLLER_Script.GUI_ADDS_Script.PermanentDisableAdds();
				Debug.Log("YooooohoooooooOOOOOOoooOOOOOOooooO!!!");
				
			}
			else
			{
				if (d.ContainsKey("L_SEVERITYCODE0"))
				{
					if (d["L_SEVERITYCODE0"]=="Error")
					{
						Result = d["L_LONGMESSAGE0"];
						Result = "There was an unexpected error.";
						step = PPStep.entrance;
						ConfirmError++;
					}
				}
			}
		}
		else
		{
			Result = "There was an unexpected error.";
			step = PPStep.entrance;
			ConfirmError++;
		}

	}//end ConfirmPayment
	

	public Dictionary<string, string> StringToDict (string s)
	{
		// Example: "ACK=Success&TOKEN=T" gives two entries. A piece with no '=' is skipped. A
		// value that contains '=' keeps only the text before its second '='. A repeated key makes
		// Add throw.
		string[] a = s.Split(new char[] {'&'});
		
		Dictionary<string, string> d = new Dictionary<string, string>();
		
		foreach (string v in a)
		{
			string[] pair = v.Split(new char[] {'='});
			if (pair.Length < 2) continue;
			d.Add(pair[0],pair[1]);
			Debug.Log(pair[0]+" = "+d[pair[0]]);
		}
		
		return d;
	}
	
	public void SetPPTOKEN (string TOKEN)
	{
		PlayerPrefs.SetString("PPTOKEN",TOKEN);
		PlayerPrefs.SetFloat("PPTOKENTime",TimeSpan());
		PlayerPrefs.Save();
	}
	
	public void RemovePPTOKEN ()
	{
		PlayerPrefs.DeleteKey("PPTOKEN");
		PlayerPrefs.DeleteKey("PPTOKENTime");
		PlayerPrefs.Save();
	}
	
	public string GetPPTOKEN ()
	{
		if (PlayerPrefs.HasKey("PPTOKEN")&&PlayerPrefs.HasKey("PPTOKENTime"))
		{
			// Example with TOKENExpiration 30: a token saved at minute 1000 passes a check at
			// 1025, since 1000 >= 995, but fails at 1031, since 1000 < 1001.
			if (PlayerPrefs.GetFloat("PPTOKENTime") >= (TimeSpan() - TOKENExpiration))
			{
				Debug.Log("GOOD TOKEN: "+PlayerPrefs.GetFloat("PPTOKENTime")+" | "+TimeSpan());
				return PlayerPrefs.GetString("PPTOKEN");
			}
			else return string.Empty;
		}
		else return string.Empty;
		
	}
	
	/// <summary>
	/// Returns the minutes since a fixed local-time reference as a float; SetPPTOKEN and GetPPTOKEN
	/// use it to stamp tokens and measure their age.
	/// </summary>
	public float TimeSpan()
	{
		DateTime dt = new DateTime(2014, 1, 1);
		System.TimeSpan ts = DateTime.Now - dt;
		
		return (float)ts.TotalMinutes;
	}
	
	/// <summary>
	/// Compares the two strings by value; key1 and key2 do not affect the result.
	/// </summary>
	internal static bool Ⴈ(string a, string b, int key1, int key2)
	{
		return a == b;
	}
}//end PayPalExpressCheckOut
