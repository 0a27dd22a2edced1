/*
 * Revives the player after a rewarded video: a click starts the ad, and SceneController's end
 * event decides what follows.
 */
using UnityEngine;
using GoogleMobileAds;

public class ReviveConfirmSeeAdBtnController : MonoBehaviour,IInputBehavior {


    public delegate void RewardCloseEarly();

    /// <summary>
    /// 玩家提前关闭视频广告的事件
    /// </summary>
    public static event RewardCloseEarly OnRewardCloseEarly;

	// Use this for initialization
	void Start () {
		
	}

    private void OnEnable()
    {
        // Subscribed only while enabled, so a hidden button ignores ad results.
        SceneController.OnRewardVideoEnd += rewardVideoEnded;
    }

    private void OnDisable()
    {
        SceneController.OnRewardVideoEnd -= rewardVideoEnded;
    }

    private void rewardVideoEnded(bool success,string reason)
    {
        if(success)
        {
            //复活角色
            SceneController.instance.LockUIBtn = false;
            SceneController.instance.Revive();
        }
        // Closing early raises the static OnRewardCloseEarly event for any listeners; other
        // failure reasons do nothing here.
        if(!success && reason == "closed")//如果非正常关闭视频
        {
            if(OnRewardCloseEarly!=null)
            {
                OnRewardCloseEarly();
            }
        }
    }

    public void OnClick()
    {
        AdConttoler.instance.SHowVideoAd();
    }

    // Update is called once per frame
    void Update () {
		
	}

    private void OnDestroy()
    {
    }
}
