/*
 * A click closes the parent panel, unlocks UI buttons through SceneController and calls
 * ApplicationModel.StorePrefs.
 */
using UnityEngine;

public class TishiKnown : MonoBehaviour, IInputBehavior {
    public void OnClick()
    {
        transform.parent.gameObject.SetActive(false);
        SceneController.instance.LockUIBtn = false;
        ApplicationModel.StorePrefs();
    }
}
