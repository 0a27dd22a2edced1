/*
 * When an object tagged "Player" enters this 2D trigger, it adds a Tongqian through
 * SceneController and destroys this pickup, so each pickup counts only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TongqianCollideController : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.CompareTag ("Player")) {
            Debug.Log("on money trigger enter 2d");
			SceneController.instance.CollectTongqian ();
			Destroy (gameObject);
		}
	}
}
