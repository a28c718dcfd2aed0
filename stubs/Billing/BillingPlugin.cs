// Stand-in for the store's native billing plug-in: answers "unpaid" (no coins) unless a test sets AnswerPaid.
using UnityEngine;

public static class BillingPlugin
{
	public static bool AnswerPaid;
	public static int Requests;

	// Paid: answers as the native plug-in does, by a message to the BillingManager object.
	public static void Purchase(string sku)
	{
		Requests++;
		if (!AnswerPaid) return;
		GameObject manager = GameObject.Find("BillingManager");
		if (manager != null) manager.SendMessage("onPurcaseSuccess", sku);
	}
}
