// Plain stand-in for the AdMob plug-in, an ad service that can't run here and is not rebuilt. It
// has only the members that LevelHandler calls, and prints a line for what it is asked to do. The
// interstitial is ready once loaded and until shown; InterstitialReady lets a test set it.
using System;

namespace admob
{
    public enum AdSize
    {
        Banner,
        SmartBanner
    }

    public enum AdPosition
    {
        TOP_LEFT,
        TOP_CENTER
    }

    public class Admob
    {
        private static readonly Admob instance = new Admob();

        public bool InterstitialReady;

        public static Admob Instance()
        {
            return instance;
        }

        public void initAdmob(string bannerId, string interstitialId)
        {
            Console.WriteLine("AdMob: initialised");
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
        {
            Console.WriteLine("AdMob: banner " + instanceName + " shown, " + size + " at " + position);
        }

        public void removeBanner(string instanceName)
        {
            Console.WriteLine("AdMob: banner " + instanceName + " removed");
        }

        public void loadInterstitial()
        {
            InterstitialReady = true;
            Console.WriteLine("AdMob: interstitial loaded");
        }

        public bool isInterstitialReady()
        {
            return InterstitialReady;
        }

        public void showInterstitial()
        {
            InterstitialReady = false;
            Console.WriteLine("AdMob: interstitial shown");
        }
    }
}
