using UnityEngine;

/// <summary>
/// Exposes static tracking and content-request calls; each body is empty, so calling them has no
/// effect.
/// </summary>
public static class Upsight
{
	public static void trackInAppPurchase(string productID, int quantity, UpsightIosPurchaseResolution resolutionType)
	{
	}

	public static void preloadContentRequest(string placement)
	{
	}

	public static void sendContentRequest(string placement, bool now)
	{
	}
}
