/*
 * Wraps a native plugin function that reports whether a URL can be opened.
 */
using System.Runtime.InteropServices;

public class CanOpenUrl
{
	[DllImport ("__Internal")]
	private static extern bool _CanOpenURL (string url);
	
	public static bool CanOpenURL (string url)
	{
		return _CanOpenURL(url);
	}
}
