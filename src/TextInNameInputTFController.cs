/*
 * Copies ApplicationModel.userName into the attached Text once, in Start, so later changes aren't
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextInNameInputTFController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Text text = GetComponent<Text>();
        text.text = ApplicationModel.userName;
    }

}
