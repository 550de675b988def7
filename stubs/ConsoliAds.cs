// Stand-in for the ConsoliAds ad SDK, which cannot be had here. No ad is fetched or shown: each call
// only says on standard output which ad the screen asked for.
using System;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowBanner(int sceneIndex)
    {
        Console.WriteLine("ad asked for: banner " + sceneIndex);
    }

    public void ShowInterstitial(int sceneIndex)
    {
        Console.WriteLine("ad asked for: interstitial " + sceneIndex);
    }
}
