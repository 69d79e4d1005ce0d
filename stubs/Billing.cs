// Stand-in for the in-app billing plugins (RRInappBilling on Android, StoreKit on iOS). Billing is a service these
// machines lack: every purchase is answered unpaid, with purchaseFailed and a reason, on the next frame, as a store
// answers later (the player's frame loop asks for the answer). Only a test's own call of
// RRInappBillingPluginKit.AnswerPaidForTest may make it pay; nothing in the player, a setting or a file can.
using System;
using UnityEngine;

public static class RRInappBillingPluginKit
{
	static bool answerPaid;
	internal static string pending;

	public static void AnswerPaidForTest(bool paid) => answerPaid = paid;

	public static void InitInAppBillingSupport() { }

	public static void BuyProduct(string productId)
	{
		pending = productId;
	}

	internal static void Answer()
	{
		var productId = pending;
		pending = null;
		if (productId != null) RRInappBillingCallback.Answer(answerPaid, productId);
	}
}

public class RRInappBillingCallback : MonoBehaviour
{
	public static event Action<string> purchaseSuccessful;
	public static event Action<string> purchaseFailed;
	public static event Action<string> purchaseCancelled;
	public string returnMenu;

	internal static void Answer(bool paid, string productId)
	{
		if (paid) purchaseSuccessful?.Invoke(productId);
		else purchaseFailed?.Invoke("billing unavailable: " + productId + " not paid");
	}
}

public class StoreKitEventListener : MonoBehaviour
{
	public string returnMenu;
}

public class StoreKitProduct { }
