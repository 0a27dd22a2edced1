/*
 * Ends a level when the player hits the barrier. It records success, updates and reports the best
 * result, unlocks the next level, and walks the player to the barrier's x. After that walk, the
 * parent Animator opens, the player steps up, is hidden, and the Animator closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BrickClearanceController : MonoBehaviour {

    private bool hasWalkedUP = false;

    /// <summary>
    /// Moves gob linearly to endPos over timeToTrivel seconds, one step per frame. The final snap
    /// also covers a zero duration, where the loop never runs.
    /// </summary>
    private IEnumerator WalkTo(GameObject gob, Vector3 endPos, float timeToTrivel)
    {
        Vector3 startPos = gob.transform.position;

        gob.GetComponent<PlayerController>().WalkAnimation();
        float elapsedTime = 0;
        while (elapsedTime < timeToTrivel)
        {
            elapsedTime += Time.deltaTime;
            Vector3 currentPos = Vector3.Lerp(startPos, endPos, (elapsedTime / timeToTrivel));
            gob.transform.position = currentPos;
            yield return null;
        }
        //解除之前锁定玩家action的动作
        gob.transform.position = endPos;
        gob.GetComponent<PlayerController>().ExitClearence();
        // The nested WalkTo sees hasWalkedUP already true, so the open, walk up, hide and close
        // sequence runs only once.
        if(!hasWalkedUP)
        {
            hasWalkedUP = true;
            transform.parent.gameObject.GetComponent<Animator>().SetTrigger("open");
            yield return WalkTo(gob, endPos+Vector3.up*0.3f, 1.05f);
            gob.SetActive (false);
            transform.parent.gameObject.GetComponent<Animator>().SetTrigger("close");
        }
    }


    /// <summary>
    /// 当玩家碰撞到道闸时，调用本方法
    /// </summary>
    /// <param name="collision">Collision.</param>
    void OnCollisionEnter2D(Collision2D collision)
    {
        //改变游戏状态为‘成功’
        SceneController.instance.success = true;
        //显示胜利信息
        SceneController.instance.ShowTip("SuccessInfo");
        Debug.Log("Best time was :" + ApplicationModel.currentLevel.BestStep);
        SceneController.instance.tryToSetBestTime();
        Debug.Log("Best time is :" + ApplicationModel.currentLevel.BestStep);
        ApplicationModel.UnlockNextLevel();
        //上报全球最佳
        NetwrokController.instance.updateBestGlobal(ApplicationModel.currentLevel);
        Debug.Log("on exit brick");
        //获取撞击到道闸的gameobject
        GameObject gob = collision.gameObject;
        //锁定玩家action的动作
        gob.GetComponent<Rigidbody2D>().isKinematic = true;
        //获取撞击体的宽度
        Debug.Log("collider-x/2 is: " + GetComponent<BoxCollider2D>().size.x/2);
        // Only x comes from the barrier, so the walk is horizontal.
        Vector3 endPos = new Vector3(transform.position.x, gob.transform.position.y, gob.transform.position.z);
        //玩家执行走动作
        StartCoroutine(WalkTo(gob, endPos, 1.05f));

    }
}
