// Stand-in for the ad service (no ads can be shown here): it only keeps and prints whether ads show.
using System;

public static class AdvertismentHandler
{
	public static bool mostrando;

	public static void Init()
	{
	}

	public static void ShowAds()
	{
		mostrando = true;
		Console.WriteLine("ads: shown");
	}

	public static void HideAds()
	{
		mostrando = false;
		Console.WriteLine("ads: hidden");
	}
}
