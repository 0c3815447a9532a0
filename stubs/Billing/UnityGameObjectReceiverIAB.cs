// Stand-in for the Android in-app billing plug-in (not the plug-in's code): the component on the GameObject
// "UnityGameObjectReceiverIAB" that receives the store's answers. There is no store here: every inventory query
// and every purchase answers "not paid". Only a test's own call to TestSetPaid makes a product answer "paid".
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnityGameObjectReceiverIAB : MonoBehaviour
{
	// The answer handed to the handler set with SetBillingFX.
	public class BillingEventArgs : EventArgs
	{
		public readonly string request;		// "inventory" or "purchase"
		public readonly string sku;
		public readonly bool paid;

		public BillingEventArgs(string request, string sku, bool paid)
		{
			this.request = request;
			this.sku = sku;
			this.paid = paid;
		}
	}

	static UnityGameObjectReceiverIAB receiver;
	static readonly HashSet<string> paidByTest = new HashSet<string>();
	Delegate billingFX;

	void Awake()
	{
		receiver = this;
	}

	// The game's handler (a delegate taking an EventArgs): called with a BillingEventArgs for each answer.
	public void SetBillingFX(Delegate fx)
	{
		billingFX = fx;
	}

	// Asks which of these products the user owns: one answer per product.
	public static void QueryInventory(string[] skus)
	{
		foreach (string sku in skus)
			Answer("inventory", sku);
	}

	// Starts the purchase of a product: the answer says whether it was paid.
	public static void PurchaseProduct(string sku)
	{
		Answer("purchase", sku);
	}

	// For tests only: from now on the product answers "paid".
	public static void TestSetPaid(string sku)
	{
		paidByTest.Add(sku);
	}

	static void Answer(string request, string sku)
	{
		bool paid = paidByTest.Contains(sku);
		Debug.Log("IAB " + request + " " + sku + (paid ? ": paid" : ": not paid"));
		if (receiver != null && receiver.billingFX != null)
			receiver.billingFX.DynamicInvoke(new BillingEventArgs(request, sku, paid));
	}
}
