/*
 * On a replay click, may first show a rewarded video ad, then hides the parent panel and replays.
 */
using GoogleMobileAds;
using UnityEngine;

public class ReplayBtnController : MonoBehaviour, IInputBehavior
{
    public void OnClick()
    {

        if(ApplicationModel.adInfo.ShowReward && judge(ApplicationModel.adInfo.rewardRatio))
        {
            AdConttoler.instance.SHowVideoAd();
        }


        transform.parent.gameObject.SetActive(false);
        SceneController.instance.Replay();
    }

    /// <summary>
    /// Returns true with probability ratio; for example, 0.3 passes on roughly 30% of calls.
    /// </summary>
    bool judge(float ratio)
    {
        if(Random.Range(0f,1f) < ratio)
        {
            return true;
        }
        return false;
    }

}
