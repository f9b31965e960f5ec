// Stand-in for the Chartboost SDK's interstitials: no ad network; caching one at a location is at once done, and
// showing it is logged.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new("Default");
        readonly string name;
        CBLocation(string name) => this.name = name;
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new();

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add(location);
            Debug.Log("Chartboost: interstitial cached at " + location);
        }

        public static bool hasInterstitial(CBLocation location) => cached.Contains(location);

        public static void showInterstitial(CBLocation location)
        {
            cached.Remove(location);
            Debug.Log("Chartboost: interstitial shown at " + location);
        }
    }
}
