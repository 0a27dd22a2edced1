/*
 * Animates the results panel onto the screen, then fills in its contents. EnterStage places the
 * panel at y=5, hides children tagged "S_btn" and starts MoveTo toward the origin. MoveTo lerps in
 * over 0.5 s, bobs for 0.2 s and snaps into place. It then has the star, clock, Tongqian and
 * Yuanbao displays show their values through their static instances, and finally reveals the
 * buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SuccessInfoStageController : MonoBehaviour, IEnterStageBehaviour {

    private Vector3 perfabedPos = new Vector3(0,0,0);

    private IEnumerator MoveTo( Vector3 targetPos, float duration,float shakeTime)
    {
        Vector3 startPos = transform.localPosition;
        float elapsedTime = 0;
        while (elapsedTime < duration)
        {
            elapsedTime += Time.deltaTime;
            transform.localPosition = Vector3.Lerp(startPos, targetPos, elapsedTime / duration);
            yield return null;
        }

        elapsedTime = 0;
        while (elapsedTime < shakeTime)
        {
            elapsedTime += Time.deltaTime;
            // This is one full sine period: 0.2 up at 0.05 s, 0.2 down at 0.15 s, and back to the
            // target at 0.2 s.
            Vector3 _pos = new Vector3(targetPos.x, targetPos.y + 0.2f * (Mathf.Sin(Mathf.PI * 2 * (elapsedTime / shakeTime))), targetPos.z);
            transform.localPosition = _pos;
            yield return null;
        }

        transform.localPosition = targetPos;
        // These static instances are assigned in their Start methods, so those objects must have
        // started before the panel finishes moving.
        StarsInSuccessInfoController.instance.UpdateStars();
        ClockInSuccessInfoController.instance.ShowTimeConsumed();
        TongqianInSucessInfoDespController.instance.ShowTongqian();
        YuanbaoInSuccessDespController.instance.ShowYuanbao();

        for (int i =0;i<transform.childCount;i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (child.CompareTag("S_btn"))
            {
                Debug.Log("show btn in success info");
                child.SetActive(true);
            }
        }
    }

    public void EnterStage()
    {
        // The buttons stay hidden until the panel has settled and its values have begun to show.
        transform.localPosition = new Vector3(perfabedPos.x,5, perfabedPos.z);
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (child.CompareTag("S_btn"))
            {
                child.SetActive(false);
            }
        }
        StartCoroutine(MoveTo(perfabedPos,.5f,.2f));
    }

    public void ExitStage()
    {
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
