using UnityEngine;

/// <summary>
/// Spike variant: kills the player on contact instead of breaking; userStandOn is never set here,
/// so the check repeats every physics step while the player stays on it.
/// </summary>
public class BrickStabController : BrickController {

    void FixedUpdate () {

        // if the player is standing on it., (1) the player and the brick are overlapped ,
        //                                   (2) and the player's position is a little higher than brick
        // sometimes no need time counter...
        if (userStandOn == false && CheckIfUserStandOn () && !SceneController.instance.isDead && !SceneController.instance.isPause)
        {
            Debug.Log(" I am a stab brick and there is a user standon should stab him/her to die ;D");
            SceneController.instance.GetPlayer().GetComponent<PlayerController>().StabToDie();
        }

	}

}
