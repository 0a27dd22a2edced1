/*
 * Reveals up to three stars on the results panel, one after another. Start registers the first
 * instance as the static instance and finds the "Fills" child that holds the stars. UpdateStars
 * reads the star count from SceneController, caps it at MAX_STAR_TO_SHOW and starts ShowStar.
 * ShowStar activates each star, waits for its scale pulse to finish, then pauses 0.2 s before the
 * next one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StarsInSuccessInfoController : MonoBehaviour {

    public static StarsInSuccessInfoController instance;

    private GameObject fillsObj;

    private int MAX_STAR_TO_SHOW = 3;

    private float animation_time = 0.5f;
	// Use this for initialization
	void Start () {
        if (instance == null) {
            instance = this;
        }
        fillsObj = transform.Find("Fills").gameObject;
	}

    private IEnumerator ScaleSin( GameObject obj)
    {
        float eslapedTime = 0;
        Vector3 originScale = obj.transform.localScale;
        while (eslapedTime < animation_time)
        {
            eslapedTime += Time.deltaTime;
            // Sine over 0..π makes one bump: +0.4 on each axis at 0.25 s, back to the original
            // scale at 0.5 s.
            obj.transform.localScale = originScale+Vector3.one * 0.4f * (Mathf.Sin(Mathf.PI*(eslapedTime/animation_time)));
            Debug.Log(" star scale is :" + obj.transform.localScale + "origin scale is :" + originScale);
            yield return null;
        }
        obj.transform.localScale = originScale;
        Debug.Log(" after finnal set :star scale is :" + obj.transform.localScale + "origin scale is :" + originScale);
    }
    private IEnumerator ShowStar(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // GetChild needs Fills to have at least count children; the cap of three bounds this,
            // and a count of zero or less shows no stars.
            GameObject star = fillsObj.transform.GetChild(i).gameObject;
            star.SetActive(true);
            yield return ScaleSin(star);
            yield return new WaitForSeconds(0.2f);
        }
    }
    public void UpdateStars()
    {
        Debug.Log(" in update stars");
        int starCount = SceneController.instance.GetStarToShow();
        starCount = starCount > MAX_STAR_TO_SHOW ? MAX_STAR_TO_SHOW : starCount;
        StartCoroutine(ShowStar(starCount));
    }
}
