/* Stand-in for the iOS device's native _CanOpenURL, which CanOpenUrl.cs imports from "__Internal":
 * .NET loads this as lib__Internal.so beside the assembly. This device has no other apps, so no
 * URL scheme opens one. */
int _CanOpenURL(const char *url)
{
	(void)url;
	return 0;
}
