// Stand-ins for the ad plug-ins (AdMob and StartApp): no ad is shown; each call is printed.
using System;

public static class AdmobControl
{
    public static void HideBanner() => Console.WriteLine("Admob: banner hidden");
    public static void ShowInsterstitial() => Console.WriteLine("Admob: interstitial shown");
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void removeBanner() => Console.WriteLine("StartApp: banner removed");
        public static void init() => Console.WriteLine("StartApp: initialised");
        public static void loadAd() => Console.WriteLine("StartApp: ad loaded");
        public static void showAd() => Console.WriteLine("StartApp: ad shown");
    }
}
