// Stand-in for the Google Mobile Ads plug-in: the host watches, closes or fails the reward video.
using System;
using UnityEngine;

namespace GoogleMobileAds
{
    public class BannerView
    {
        public BannerView() { Debug.Log("[Ads] banner created"); }
        public void Show() { Debug.Log("[Ads] banner shown"); }
        public void Hide() { Debug.Log("[Ads] banner hidden"); }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event Action OnAdRewarded, OnAdClosed;
        public event Action<string> OnAdFailedToLoad;
        // Host side: a video is on screen.
        public bool IsPlaying;

        RewardBasedVideoAd() { }

        public void Show()
        {
            IsPlaying = true;
            Debug.Log("[Ads] reward video playing");
        }

        // Host side: played to the end.
        public void Watch()
        {
            if (IsPlaying)
            {
                IsPlaying = false;
                OnAdRewarded?.Invoke();
                OnAdClosed?.Invoke();
            }
        }

        // Host side: closed before the end.
        public void Close()
        {
            if (IsPlaying)
            {
                IsPlaying = false;
                OnAdClosed?.Invoke();
            }
        }

        public void Fail(string reason)
        {
            if (IsPlaying)
            {
                IsPlaying = false;
                OnAdFailedToLoad?.Invoke(reason);
            }
        }
    }
}
