// Stand-ins for the ad service and the share plugin, which can't be had here: each call prints
// what the player would see.
using System;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void QuitAD() { Console.WriteLine("QuitAD"); }
	public void ShowLargeNative() { Console.WriteLine("ShowLargeNative"); }
	public void HideLargeNative() { Console.WriteLine("HideLargeNative"); }
	public void showBanner() { Console.WriteLine("showBanner"); }
	public void hideBanner() { Console.WriteLine("hideBanner"); }
}

public static class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Console.WriteLine("ShareURL " + title + " " + url);
	}
}
