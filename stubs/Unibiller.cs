// Stand-in for the billing plug-in. It answers unpaid: nothing is bought or credited, and it says
// so in the log. It only records which products were asked for.
using System.Collections.Generic;
using UnityEngine;

public static class Unibiller
{
	public static readonly List<string> requests = new List<string>();

	public static void initiatePurchase(string productId, string developerPayload)
	{
		requests.Add(productId);
		Debug.Log("Purchase of " + productId + " not paid: no billing service here");
	}
}
