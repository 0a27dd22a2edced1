/*
 * Brick that breaks only when told to. Disappear starts the Break coroutine, which fires the
 * animator's "break" trigger, waits 0.1 seconds so the animation can play, then gives the
 * Rigidbody2D a downward velocity of 10 so the brick falls away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BrickTrapController : BrickController {

    Animator animator;
    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();
    }


    /**
     * Break, disapear and then fall
     * 
     */
    IEnumerator Break() {
        // brick fallback..
        animator.SetTrigger ("break");
        Rigidbody2D rgdb2d = GetComponent<Rigidbody2D> ();

        yield return new WaitForSeconds(0.1f);
        rgdb2d.velocity = Vector3.down * 10.0f;
    }
    public void Disappear() {
        Debug.Log ("this brick should dispared");
        StartCoroutine (Break());
    }

	void FixedUpdate () {
    }
}
