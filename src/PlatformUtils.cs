/*
 * Picks the tk2d asset platform string from screen size, pixel density and device maker.
 */
using UnityEngine;

public static class PlatformUtils {
	public static bool IsPad()
	{
		// Screen height in inches; over 3 counts as a tablet.
		return Screen.height / Screen.dpi > 3.0;
	}
	
	public static bool IsRetina()
	{
		return Screen.dpi >= 260.0;
	}
	
	public static bool IsAmazon()
	{
		// Reads android.os.Build.MANUFACTURER through Unity's Java bridge.
		AndroidJavaClass buildClass = new AndroidJavaClass("android.os.Build");
		Debug.Log("Manufacturer: " + buildClass.GetStatic<string>("MANUFACTURER"));
		return buildClass.GetStatic<string>("MANUFACTURER") == "Amazon";
	}
	
	public static string GetCurrentPlatform()
	{
		string platform;
		
		// Tablets get double the phone scale and retina doubles it again, so a retina pad gets 4x.
		if (IsPad()) {
			if(IsRetina())
				platform = "4x";
			else
				platform = "2x";
		}
		else {
			if(IsRetina())
				platform = "2x";
			else
				platform = "1x";
		}
		// Amazon devices are forced to 2x whatever their screen.
		if (IsAmazon())
			platform = "2x";
		
		return platform;
	}
}
