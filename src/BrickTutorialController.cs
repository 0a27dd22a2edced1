/*
 * Plays a tutorial brick's animations and hides it when they end. Awake stores this object in the
 * static field and caches its Animator, so other code can call PlayAnimation with a trigger name.
 * Each Update watches layer 0, and once a transition heads into a state named "None",
 * waitToFadeOut waits half a second, stores the prefs, unpauses the scene and deactivates the
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BrickTutorialController : MonoBehaviour {

    Animator animator;

    public static BrickTutorialController instance;

	// Use this for initialization

    private void Awake()
    {
        // Set on every Awake with no check, so the most recently awoken tutorial brick is the one
        // reachable.
        instance = this;
        animator = GetComponent<Animator>();

        Debug.Log("ANIMATOR IS :" + animator);
    }
	void Start () {
		
	}
	
    public void PlayAnimation(string trigger)
    {
        Debug.Log("play " + trigger + " in brickTutorial");
        animator.SetTrigger(trigger);
    }

    /// <summary>
    /// After the half-second delay it calls StorePrefs, unpauses the game and hides the tutorial
    /// object.
    /// </summary>
    IEnumerator waitToFadeOut()
    {
        yield return new WaitForSeconds(0.5f);
 
        ApplicationModel.StorePrefs();
        SceneController.instance.isPause = false;
        Debug.Log(" we will turn the obj to be inActive tutorial :" + gameObject.activeSelf);
        transform.gameObject.SetActive(false);
        Debug.Log(" we have turned the obj to be inActive tutorial :" + gameObject.activeSelf);
    }

    void Update () {
        if (animator.IsInTransition(0))
        {
            if (animator.GetNextAnimatorStateInfo(0).IsName("None"))
            {
                Debug.Log("try to turn the tutorial inactive in Coroutine");
                StartCoroutine(waitToFadeOut());
            }
        }
	}
}
