// Stand-in of the in-app store for the cash shop: it prints what was asked and never takes payment.
using UnityEngine;

public static class AppStore
{
	public static void RequestProducts()
	{
		Debug.Log("[store] product table requested");
	}

	// Always answers not paid.
	public static bool Purchase(int choice)
	{
		Debug.Log("[store] purchase of choice " + choice + ": not paid");
		return false;
	}
}
