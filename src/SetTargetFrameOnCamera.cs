/*
 * Caps the frame rate at 60 in Awake, then starts Umeng analytics and records entry into the
 * "HOME" level.
 */
using UnityEngine;

public class SetTargetFrameOnCamera : MonoBehaviour {

    void Awake()
    {
        Application.targetFrameRate = 60;
    }

    // Use this for initialization
    void Start () {
        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "App Store");

        
        Umeng.GA.StartLevel("HOME");
    }

}
