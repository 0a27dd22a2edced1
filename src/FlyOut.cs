/*
 * Sets the object moving in one of four directions at flySpeed when FlayOut is called. On any
 * physics step where its renderer isn't visible to a camera, it stops the object. RequireComponent
 * makes sure a Rigidbody2D exists for Start to cache.
 */
using UnityEngine;

[RequireComponent (typeof(Rigidbody2D))]
public class FlyOut : MonoBehaviour {


    bool moving = false;


    [SerializeField]
    bool OnTochSceen = true; // touched by Main Camera

    [SerializeField]
    int flyDirection = 1; // 1, 2, 3, 4
    [SerializeField]
    float flySpeed = 2f;    // distance per second


    Rigidbody2D rgbd2d;
    Renderer renderer;


    // Use this for initialization
    void Start () {
        rgbd2d = GetComponent<Rigidbody2D>();
        renderer = GetComponent<Renderer>();
	}
	
    // fly out
	public void FlayOut () {
        // 1 is up, 2 right, 3 down and 4 left. Any other value leaves the velocity as it is.
        if (flyDirection == 1)
        {
            rgbd2d.velocity = (Vector3.up * flySpeed);

        }
        else if (flyDirection == 2)
        {
            rgbd2d.velocity = (Vector3.right * flySpeed);

        }
        else if (flyDirection == 3)
        {
            rgbd2d.velocity = (Vector3.down * flySpeed);
        }
        else if (flyDirection == 4)
        {

            rgbd2d.velocity = (Vector3.left * flySpeed);
        }


    }

    void FixedUpdate() {
        if (renderer.isVisible == false)
        {
            rgbd2d.velocity = Vector3.zero;
        }
    }
}
