/*
 * Writes ApplicationModel's stored Tongqian total into the attached Text on every physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class TognqianBagDespController : MonoBehaviour {

	private Text text;
	// Use this for initialization
	void Start () {
		text = GetComponent<Text> ();

	}

	void FixedUpdate () {
		text.text = ApplicationModel.Tongqian+"";
	}
}
