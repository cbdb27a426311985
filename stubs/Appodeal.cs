// Stand-in for the Appodeal ad SDK (AppodealAds.Unity.Api, AppodealAds.Unity.Common). No ad is
// fetched or played: an ad is always ready, show prints which ad plays, and a rewarded video
// finishes on the next frame, as the SDK reports on the main thread after show returns, to the
// listener set by then. It sells nothing: NO_ADS is never bought here.
using System;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoFinished(double amount, string name);
        void onRewardedVideoClosed(bool finished);
    }
}

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int REWARDED_VIDEO = 2;
        static IRewardedVideoAdListener listener;

        public static bool isLoaded(int adType) => true;

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener rewardedVideoListener) => listener = rewardedVideoListener;

        public static void show(int adType)
        {
            Console.WriteLine(adType == REWARDED_VIDEO ? "ad: rewarded video" : "ad: interstitial");
            if (adType == REWARDED_VIDEO)
                Host.nextFrame.Add(() =>
                {
                    listener.onRewardedVideoFinished(100, "stars");
                    listener.onRewardedVideoClosed(true);
                });
        }
    }
}
