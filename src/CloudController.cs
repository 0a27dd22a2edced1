/*
 * Drifts a cloud left at a random 0.3 to 0.4 units per second. Once no camera sees it, it asks the
 * scene for a new cloud and destroys itself.
 */
using UnityEngine;

public class CloudController : MonoBehaviour {


    Rigidbody2D rgdb2d;
	// Use this for initialization
	void Start () {
        rgdb2d = GetComponent<Rigidbody2D>();
        Vector3 spd = new Vector3(Random.Range(-0.4f,-0.3f), 0, 0);

        rgdb2d.velocity = spd;

	}
	private void OnBecameInvisible()
	{
        Debug.Log("cloud invisialbe");
        SceneController.instance.GenerateNewCloud();
        Destroy(this.gameObject);
	}

}
