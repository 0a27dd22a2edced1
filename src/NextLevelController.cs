/*
 * Handles the next-level button. After a new best, the first click opens the name dialog instead.
 * A later click reports the finished level to Umeng analytics, advances the level, may play a
 * rewarded video, and reloads the Game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Umeng;

public class NextLevelController : MonoBehaviour , IInputBehavior
{
    bool bestUpdated = false;
    /// <summary>
    /// 此脚本是绑定在下一关按钮上的
    /// </summary>
    /// 

    public void OnClick()
    {
        // bestUpdated limits the dialog to one showing, so the second click advances.
        if( !bestUpdated &&  SceneController.instance.IsNewBest())
        {
            SceneController.instance.ShowUpdateNameDialog();
            bestUpdated = true ;
            return;
        }
        // This is reported before NextLevel, so the number logged is that of the finished level.
        GA.FinishLevel(ApplicationModel.currentLevel.level.ToString());
        ApplicationModel.NextLevel();
        
        Debug.Log("now current level is :" + ApplicationModel.currentLevel.level);

        if(ApplicationModel.adInfo.ShowReward)
        {
            // With rewardRatio 0.3, roughly 30% of advancing clicks show the video.
            if(Random.Range(0.0f,1.0f)<ApplicationModel.adInfo.rewardRatio)
            {
                Debug.LogWarning("configured to show reward");
                AdConttoler.instance.SHowVideoAd();
            }
        }
        
        SceneManager.LoadScene("Game");

    }
}
