/*
 * Shows the elapsed level time on a TextMesh drawn on the veryForground layer. ShowTimeConsumed
 * reads the raw seconds from the scene and starts ShowClockInfo, which counts the shown value up
 * over about 60 physics steps and then writes the exact time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClockInSuccessInfoController : MonoBehaviour {

    public static ClockInSuccessInfoController instance;

    MeshRenderer meshRenderer;
    TextMesh textMesh;
    // Use this for initialization
    void Start () {
        // Only the first instance to start is kept in the static field; later ones leave it
        // unchanged.
        if (instance == null)
        {
            instance = this;
        }

        meshRenderer = GetComponent<MeshRenderer>();
        meshRenderer.sortingLayerName = "veryForground";
		meshRenderer.sortingOrder = 1001;
        textMesh = GetComponent<TextMesh>();
		
	}

	/// <summary>
	/// Formats as mm:ss.t, e.g. 75.38 seconds gives 01:15.3. Whole hours are dropped, since only
	/// TimeSpan.Minutes is used.
	/// </summary>
	private string beautifulTime(float _time)
	{

		System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(_time);
		return string.Format("{0:D2}:{1:D2}.{2:D1}", 
			timeSpan.Minutes, 
			timeSpan.Seconds,
			timeSpan.Milliseconds / 100);
	}
    IEnumerator ShowClockInfo(float second)
    {
        float _time = 0;
        while (_time < second)
        {
            // A step of second/60 makes the count-up last about 60 steps whatever the total. The
            // last value can overshoot, so the line after the loop writes the exact time.
            _time += second / 60;
			textMesh.text = "时间: " + beautifulTime(_time);
            yield return new WaitForFixedUpdate();
        }

		textMesh.text = "时间: " + beautifulTime(second);
    }

    public void ShowTimeConsumed()
    {
        Debug.Log("we will show time comsumed ");
        float time_double = SceneController.instance.GetTimeEslapedRawSeconds();
        Debug.Log(" time In mill seconds is : " + time_double);
        StartCoroutine(ShowClockInfo(time_double));
    }
}
