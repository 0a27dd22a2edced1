/*
 * Each frame copies SceneController's elapsed-time string into the attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class StopWatchController : MonoBehaviour {

	private Text text;
	// Use this for initialization
	void Start () {
		text = GetComponent<Text> ();

	}
	
	// Update is called once per frame
	void Update () {
		text.text = SceneController.instance.GetTimeEslaped ();
	}
}
