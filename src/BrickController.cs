using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A brick that shakes once the player stands on it and, if the player is still on it after the
/// delay, breaks and drops; bricks left behind the camera are removed.
/// </summary>
public class BrickController : MonoBehaviour {


    bool solidBrick = false;

    const float BRICK_DESTORY_MARGIN = 10 ;
    /// <summary>
    /// Not const because Start replaces it with the level's brickFallTime when that is non-zero;
    /// zero keeps the 2 second default.
    /// </summary>
    float HOW_MANY_SECONDS_BEFORE_BREAK = 2.0f;

    const float PLAYER_BRICK_OFFSET_TWEAK = -0.2f;
    const float PLAYER_STAND_ON_MARGIN = 1.0f;

    protected bool timerLock = false;
    protected bool userStandOn = false;
    GameObject flower;

    Vector3 pos;
	// Use this for initialization
	void Start () {
        // the last child is flower
        flower = transform.GetChild(transform.childCount - 1).gameObject;
        // About 30% of bricks tagged "flower" get their flower children tinted green.
        if (CompareTag("flower") && Random.Range(0.0f, 1.0f) < 0.3f) {
            for (int i = 0; i < flower.transform.childCount; i++) {
               flower.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().color = Color.green;

            }
        }
    
        pos = transform.position;
        if (ApplicationModel.currentLevel.brickFallTime!=0) {
            HOW_MANY_SECONDS_BEFORE_BREAK = ApplicationModel.currentLevel.brickFallTime;
        }

    }

    public void SetSolid(bool isSolid) {
        Debug.Log ("set this brick as solid");
        solidBrick = isSolid;
    }

    /// <summary>
    /// Breaks only if, after the delay, the player is still on it, the game is not paused and the
    /// brick has not been made solid; otherwise it returns to idle and can be triggered again.
    /// </summary>
    protected IEnumerator tryToBreak() {
        Animator animator = gameObject.GetComponent<Animator> ();
        // shake with premonition
        animator.SetTrigger ("shake");
        // flower fly out anyway
        for (int i = 0; i < flower.transform.childCount; i++) {
            // The flowers drop at the same speed as a breaking brick, whether or not the brick
            // ends up breaking.
            flower.transform.GetChild(i).gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.down * BRICK_DESTORY_MARGIN;

        }
        // make player backIde
        SceneController.instance.GetPlayer().GetComponent<PlayerController>().GetAnimator().SetTrigger("backIdel");
        // wait for some time to be break
        yield return new WaitForSeconds (HOW_MANY_SECONDS_BEFORE_BREAK);
        if (userStandOn == true && SceneController.instance.isPause==false
                             && solidBrick==false) {
            Debug.Log(" brick to kill player ");
            Debug.Log ("isPause: " + SceneController.instance.isPause);
            Debug.Log("isSolidBrick " + solidBrick);
            // then break !
            animator.SetTrigger ("break");

            Rigidbody2D rgdb2d = GetComponent<Rigidbody2D> ();
            // wait for breaking animation
            yield return new WaitForSeconds(0.1f);
            // and then move to
            rgdb2d.velocity = Vector3.down * BRICK_DESTORY_MARGIN;

        }
        else {
            // after a while ... restore make it ready to break next time
            animator.SetTrigger ("idelBack");
            yield return null;
        }

    }

    protected bool CheckIfUserStandOn(){
        // if the player is standing on it., (1) the player and the brick are overlapped ,
        //                                   (2) and the player's position is a little higher than brick
        Vector3 player = SceneController.instance.GetPlayer().transform.position;

        // Standing on means within 1.0 horizontally, after shifting the player x by +0.2, and less
        // than 0.2 above the brick's y (any lower y also counts).
        return Mathf.Abs(player.x - PLAYER_BRICK_OFFSET_TWEAK - transform.position.x) < PLAYER_STAND_ON_MARGIN 
                && ((player.y - transform.position.y) < 0.2);
    }

	void FixedUpdate () {
        // Solid bricks skip cleanup and break detection entirely.
        if (solidBrick == true) {
            return;
        }

        // out of margin(destoryed)
        if (Camera.main.transform.position.x - this.transform.position.x > BRICK_DESTORY_MARGIN) {
            Destroy (this.gameObject);
        }
        // sometimes no need time counter...
        if (userStandOn == false && CheckIfUserStandOn () && !SceneController.instance.isDead) {
            Debug.Log ("try to break!");
            userStandOn = true;
            StartCoroutine(tryToBreak());
        }

        if (userStandOn == true && CheckIfUserStandOn () == false) {
            userStandOn = false;
        }

	}

}
