using GoogleMobileAds;
using UnityEngine;

/// <summary>
/// Banner and reward video through GoogleMobileAds; the end of a video is handed on to
/// SceneController.RewardVideoEnd ("closed" when it was closed before its end). The first instance
/// is kept across scenes.
/// </summary>
public class AdConttoler : MonoBehaviour
{
    public static AdConttoler instance;

    BannerView banner;
    bool bannerShowing;
    bool rewarded;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        banner = new BannerView();
        reshowBanner();

        RewardBasedVideoAd.Instance.OnAdRewarded += videoRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed += videoClosed;
        RewardBasedVideoAd.Instance.OnAdFailedToLoad += videoFailed;
    }

    void videoRewarded()
    {
        rewarded = true;
    }

    void videoClosed()
    {
        SceneController.RewardVideoEnd(rewarded, rewarded ? "rewarded" : "closed");
    }

    void videoFailed(string reason)
    {
        SceneController.RewardVideoEnd(false, reason);
    }

    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdRewarded -= videoRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed -= videoClosed;
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= videoFailed;
    }

    public void hideBanner()
    {
        banner.Hide();
        bannerShowing = false;
    }

    public bool isBannerShowing()
    {
        return bannerShowing;
    }

    public void reshowBanner()
    {
        banner.Show();
        bannerShowing = true;
    }

    public void SHowVideoAd()
    {
        rewarded = false;
        RewardBasedVideoAd.Instance.Show();
    }
}
