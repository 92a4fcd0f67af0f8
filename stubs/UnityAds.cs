// Plain stand-in for Unity Ads, an ad service that can't run here and is not rebuilt. It has only
// the members that LevelHandler calls, and prints a line for what it is asked to do. An ad is ready
// once initialised and until shown; Ready lets a test set it.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool Ready;

        public static void Initialize(string gameId)
        {
            Ready = true;
            Console.WriteLine("Unity Ads: initialised");
        }

        public static bool IsReady()
        {
            return Ready;
        }

        public static void Show()
        {
            Ready = false;
            Console.WriteLine("Unity Ads: ad shown");
        }
    }
}
