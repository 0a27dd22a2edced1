/*
 * Sets the scene's unhookCamera flag once this marker's sprite becomes visible to any camera,
 * checking on each physics step.
 */
using UnityEngine;

public class ClearanceMarkerController : MonoBehaviour {

    SpriteRenderer renderer;
	// Use this for initialization
	void Start () {
        renderer = GetComponent<SpriteRenderer>();
	}
	
	void FixedUpdate () {
        if (renderer.isVisible  && SceneController.instance.unhookCamera == false)
        {
            Debug.Log("will unhook");
            SceneController.instance.unhookCamera = true;
        }

	}
}
