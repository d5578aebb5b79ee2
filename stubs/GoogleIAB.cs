// Stand-in for the billing plug-in (GoogleIAB and the events of GoogleIABManager). There is no store
// here: every purchase is refused unpaid, and purchaseFailedEvent tells the game so.
using System;
using UnityEngine;

public static class GoogleIAB
{
	public static void purchaseProduct (string sku)
	{
		Debug.Log ("GoogleIAB: purchaseProduct " + sku + " refused: not paid");
		GoogleIABManager.Refuse ("not paid: " + sku);
	}
}

public static class GoogleIABManager
{
	public static event Action<string, int> purchaseFailedEvent;
#pragma warning disable 67 // nothing here queries the inventory, so it never fails
	public static event Action<string> queryInventoryFailedEvent;
#pragma warning restore 67

	internal static void Refuse (string error)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent (error, 1);
	}
}
