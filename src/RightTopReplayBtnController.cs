/*
 * Opens the Pause tip, marking the game paused only if the tip was shown.
 */
using UnityEngine;

public class RightTopReplayBtnController : MonoBehaviour,IInputBehavior {

    public void OnClick()
    {
        if(SceneController.instance.ShowTip("Pause"))
        {
            SceneController.instance.isPause = true;
        }

    }
}
