// Stand-in for the billing SDK. Every purchase is answered unpaid: nothing is granted. Only a
// test's own call can switch it to answer paid; then the pay code goes to the game's receiver.
using UnityEngine;

public static class EasySDK
{
	internal static bool answerPaid;
	/// <summary>The game's receiver of paid answers.</summary>
	public static System.Action<string> OnPurchaseSuccess;

	public static void CallPurchases(string payCode)
	{
		Debug.Log("EasySDK: purchase " + payCode + " asked");
		if (!answerPaid)
		{
			Debug.Log("EasySDK: purchase " + payCode + " not paid");
			return;
		}
		Debug.Log("EasySDK: purchase " + payCode + " paid");
		if (OnPurchaseSuccess != null) OnPurchaseSuccess(payCode);
	}
}
