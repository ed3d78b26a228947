// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt: Show
// only prints that a video ad was shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() { Console.WriteLine("ad: video shown"); }
    }
}
