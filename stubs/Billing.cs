// Stand-in for the in-app billing plugins (RRInappBilling on Android, StoreKit on iOS). Billing is a service these
// machines lack: every purchase is answered unpaid, with purchaseFailed and a reason. Only a test's own call of
// RRInappBillingPluginKit.AnswerPaidForTest may make it pay; nothing in the player, a setting or a file can.
using System;
using UnityEngine;

public static class RRInappBillingPluginKit
{
	static bool answerPaid;

	public static void AnswerPaidForTest(bool paid) => answerPaid = paid;

	public static void InitInAppBillingSupport() { }

	public static void BuyProduct(string productId)
	{
		RRInappBillingCallback.Answer(answerPaid, productId);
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
