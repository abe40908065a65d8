// Stand-in for the Chartboost ad SDK's calls that src/ShowAd.cs makes: an interstitial is cached
// for a location and shown, as one console line, only when one is cached. No ad network is reached.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        internal readonly string name;

        CBLocation(string name) { this.name = name; }

        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location) { cached.Add(location); }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
                Console.WriteLine("Chartboost interstitial shown at " + location.name);
        }
    }
}
