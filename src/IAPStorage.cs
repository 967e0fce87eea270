/*
 * Keeps the single purchase flag in PlayerPrefs. Amazon builds always count as purchased, and a
 * missing key reads as 0, which means not purchased.
 */
using UnityEngine;

public static class IAPStorage {
	
	private static string StorageKey = "purchased";

	public static bool IsPurchased()
	{
		if (PlatformUtils.IsAmazon())
			return true;
		
		return PlayerPrefs.GetInt(StorageKey) == 1;
	}
	
	public static void SetPurchased(bool purchased)
	{
		PlayerPrefs.SetInt (StorageKey, purchased ? 1 : 0);
	}
	
}
