/*
 * Confirming replay hides the dialog, unlocks the UI buttons, then asks SceneController to replay.
 */
using UnityEngine;

public class ReplayBtnConfirmClickController : MonoBehaviour,IInputBehavior {

    public void OnClick()
    {
        transform.parent.gameObject.SetActive(false);
        SceneController.instance.LockUIBtn = false;
        SceneController.instance.Replay();
    }
}
