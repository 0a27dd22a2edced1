/*
 * Shows or hides this canvas's first child to match the scene: it is hidden while buttons are
 * disabled, the level has succeeded, the player is dead or the game is paused, and shown
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnCanvasController : MonoBehaviour {

    /// <summary>
    /// Holds the state last applied, so SetActive runs only when that state changes.
    /// </summary>
    bool btnActive = true;


	void FixedUpdate () {
        if (SceneController.instance.disableBtn || SceneController.instance.success || SceneController.instance.isDead || SceneController.instance.isPause)
        {
            if (btnActive)
            {
                Debug.Log("disable canvas btn");
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                btnActive = false;
            }
        }
        else
        {
            if (!btnActive)
            {
                Debug.Log("enable btn");
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                btnActive = true;
            }

        }
	}
}
