// Plain stand-in for the Heyzap SDK, an ad service that can't run here and is not rebuilt. It has
// only the members that LevelHandler calls, and prints a line for what it is asked to do. The
// interstitial is ready once fetched and until shown; nothing fetches the video, so it is ready
// only when a test sets its Available.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int options)
        {
            Console.WriteLine("Heyzap: started");
        }
    }

    public static class HZInterstitialAd
    {
        public static bool Available;

        public static void Fetch()
        {
            Available = true;
            Console.WriteLine("Heyzap: interstitial fetched");
        }

        public static bool isAvailable()
        {
            return Available;
        }

        public static void show()
        {
            Available = false;
            Console.WriteLine("Heyzap: interstitial shown");
        }
    }

    public static class HZVideoAd
    {
        public static bool Available;

        public static bool isAvailable()
        {
            return Available;
        }

        public static void show()
        {
            Available = false;
            Console.WriteLine("Heyzap: video shown");
        }
    }
}
