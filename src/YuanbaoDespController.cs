/*
 * Shows the count returned by SceneController.instance.GetYuanbao in a UI Text and reads it again
 * on every fixed update.
 */
using UnityEngine;
using UnityEngine.UI;

public class YuanbaoDespController : MonoBehaviour {

    Text text;

	// Use this for initialization
	void Start () {
        text = GetComponent<Text>();
	}
	
	void FixedUpdate () {
        text.text = SceneController.instance.GetYuanbao().ToString();

	}
}
