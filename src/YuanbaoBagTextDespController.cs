/*
 * Copies ApplicationModel.Yuanbao into a UI Text on each fixed update, so a change appears within
 * one physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class YuanbaoBagTextDespController : MonoBehaviour {

    Text text;

	// Use this for initialization
	void Start () {
        text = GetComponent<Text>();
	}
	
	void FixedUpdate () {
        text.text = ApplicationModel.Yuanbao.ToString();

	}
}
