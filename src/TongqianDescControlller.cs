/*
 * Writes SceneController's current Tongqian count into the attached Text each physics step. The
 * instance is cached in Start, so SceneController.instance must already be set by then.
 */
using UnityEngine;
using UnityEngine.UI;

public class TongqianDescControlller : MonoBehaviour {

	private Text text;
	private SceneController sceneController;
	// Use this for initialization
	void Start () {
		text = GetComponent<Text> ();
		sceneController = SceneController.instance;
	}

	void FixedUpdate () {
		text.text = sceneController.GetTongqian()+"";
	}
}
