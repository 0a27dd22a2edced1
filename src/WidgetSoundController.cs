/*
 * Central sound player: the first instance to run Start stores itself in the static field so that
 * other widgets can call it, and every method plays a serialized clip through the one AudioSource
 * on the same object. One-shot sounds can overlap each other. PlayReviveSound instead replaces the
 * source's clip and loops it, then a coroutine stops it after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WidgetSoundController : MonoBehaviour {

    /// <summary>
    /// Set only in Start, so any caller that runs before that sees null.
    /// </summary>
    static public WidgetSoundController instance;

    private AudioSource audioSource;

    [SerializeField]
    private AudioClip moneyCollection;


    [SerializeField]
    private AudioClip btnClick;

    [SerializeField]
    private AudioClip btnForbid;

    [SerializeField]
    private AudioClip reviveSound;

    // Use this for initialization
    void Start () {

        if (instance == null)
        {
            instance = this;
        }

        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Stops whatever the source is playing and clears the loop flag, so later Play calls don't
    /// repeat.
    /// </summary>
    IEnumerator waitToStopPlaying(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        audioSource.Stop();
        audioSource.loop = false;
    }

    /// <summary>
    /// Loops the revive clip for two seconds and then leaves the source idle.
    /// </summary>
    public void PlayReviveSound()
    {
        audioSource.clip = reviveSound;
        audioSource.Play();

        audioSource.loop = true;

        StartCoroutine(waitToStopPlaying(2f));
    }

    public void playBtnClick()
    {
        audioSource.PlayOneShot(btnClick, 1.0f);
    }

    public void playMoneyCollection()
    {
        audioSource.PlayOneShot(moneyCollection, 1.0f);
    }

    public void playBtnForbid()
    {
        audioSource.PlayOneShot(btnForbid, 1.0f);
    }


}
