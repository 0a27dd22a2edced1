/*
 * Sizes this UI rect once at start to half the screen width minus 100 pixels, at full screen
 * height.
 */
using UnityEngine;

public class StepBtnResizeController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        RectTransform _rt = GetComponent<RectTransform>();
        _rt.sizeDelta = new Vector2(Screen.width/2 - 100,Screen.height);
	}
}
