/*
 * Drives a text mesh inside the revive box. Whenever it becomes visible, it shows the current
 * revive cost in yuanbao. When the reward video is closed early, it switches to a scolding message
 * and shakes sideways in red. Start caches its sibling objects and positions and subscribes to the
 * static early-close event. OnDestroy removes that subscription.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InfoInReviveBoxController : MonoBehaviour
{
    MeshRenderer meshRenderer;
    TextMesh textMesh;
    GameObject seeAdObj;
    GameObject consumeConfirmObj;
    Vector3 consumeConfirmObjOriginPos;
    Vector3 originPos;

    Color originColor;

    float shakeTime = 0.5f;//抖动持续时间
    float shakeFactor = 0.3f;//抖动幅度 
    float shakePeriod = 3;//抖动周期数 
    void Start()
    {
        // This is a static event, so the handler must be removed in OnDestroy, or it would still
        // be called on a destroyed object.
        ReviveConfirmSeeAdBtnController.OnRewardCloseEarly+=rewardCloseEarly;
        meshRenderer = this.GetComponent<MeshRenderer>();
        meshRenderer.sortingLayerName="veryForground";
        meshRenderer.sortingOrder=2010;

        textMesh = this.GetComponent<TextMesh>();

        // The parent must have children named SeeAd and ConsumeConfirm. Otherwise Find returns
        // null and reading gameObject throws.
        seeAdObj = this.gameObject.transform.parent.Find("SeeAd").gameObject;
        consumeConfirmObj = this.gameObject.transform.parent.Find("ConsumeConfirm").gameObject;

        consumeConfirmObjOriginPos = consumeConfirmObj.transform.localPosition;

        originPos = this.transform.localPosition;

        originColor = this.GetComponent<TextMesh>().color;
    }

    IEnumerator shake()
    {
        this.GetComponent<TextMesh>().color = Color.red;
        float eslapedTime = 0.0f;
        while(eslapedTime<shakeTime)
        {
            eslapedTime += Time.deltaTime;
            // Makes shakePeriod full sine cycles over shakeTime. With 3 and 0.5 s, that is one
            // cycle every 0.167 s, swinging 0.3 units along x.
            this.transform.localPosition = originPos + Vector3.right*shakeFactor*Mathf.Sin(Mathf.PI*shakePeriod*2.0f*eslapedTime/shakeTime);
            yield return null;
        }
        // The last frame can overshoot shakeTime, so the position and colour are reset explicitly.
        this.transform.localPosition = originPos;
        this.GetComponent<TextMesh>().color = originColor;

    }
    void rewardCloseEarly()
    {
        
        textMesh.text = "没看完视频不给复活，哼！ ( ´◔ ‸◔`)";
    
        //抖动效果
        StartCoroutine(shake());
        

    }
    private void OnBecameVisible() {
        
        // Rebuilt each time it becomes visible, so the cost shown matches SceneController's
        // current value.
        textMesh.text = "你需要"+SceneController.instance.GetReviveCostYuanbao().ToString()+"个元宝或者观看一个视频\n"+"就可以获得一次复活的机会";

    }

    private void OnDestroy() {
        ReviveConfirmSeeAdBtnController.OnRewardCloseEarly-=rewardCloseEarly;

    }
}
