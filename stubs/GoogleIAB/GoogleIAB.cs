// Stand-in for Google in-app billing (the GoogleIAB plug-in's static class). There is no store and no
// key: every purchase answers "not paid" through purchaseFailedEvent, and nothing credits money.
using System;
using System.Collections.Generic;

public static class GoogleIAB
{
	static readonly List<string> requested = new List<string>();

	/// <summary>The product ids asked for, in order (for the host and tests to look at).</summary>
	public static IReadOnlyList<string> Requested { get { return requested; } }

	/// <summary>The answer to each purchase: the product id and the reason; it is never paid.</summary>
	public static event Action<string, string> purchaseFailedEvent;

	public static void init(string publicKey)
	{
	}

	public static void purchaseProduct(string sku)
	{
		requested.Add(sku);
		Action<string, string> answer = purchaseFailedEvent;
		if (answer != null)
			answer(sku, "not paid");
	}
}
