// Stand-in for the in-app billing plug-in: no store here, so a purchase is never paid and nothing is
// restored. It prints so and never sets the remove-ads flag.
using System;
using UnityEngine;

public class GooglePlugin : MonoBehaviour {
	public void BuyProduct (string productId) {
		Console.WriteLine ("[billing] " + productId + ": not paid");
	}

	public void RestorePurchases () {
		Console.WriteLine ("[billing] nothing to restore");
	}
}
