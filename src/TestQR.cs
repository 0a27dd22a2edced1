/*
 * Scans a QR code, uses its text as a URL, fetches level JSON from it and loads the Game scene.
 * Start subscribes getResult to the scanner's finish event; getResult keeps the text for display
 * and starts the download coroutine. OnGUI draws a reset button, the scanned text and a button
 * back to Home, and both exits from this scene stop the scanner first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;

public class TestQR : MonoBehaviour
{

    public QRCodeDecodeController e_qrcontroller;

    string dataText;

    IEnumerator GetSceneAndLoadLevel(string url)
    {
        using WWW www = new WWW(url);

        yield return www;

        // On a network error it only logs a warning; the scanner is not stopped and no scene
        // loads.
        if (www.error != null)
        {
            Debug.LogWarning("get :" + url + " failed");
            yield return null;
        }
        else
        {

            GETLevelResp resp = JsonConvert.DeserializeObject<GETLevelResp>(www.text);

            // A nonzero status leaves the current level unchanged and only logs status and
            // message.
            if (resp.status != 0)
            {
                Debug.LogWarning("response of get level from api failed " + resp.status + " " + resp.msg);
            }
            else
            {
                // The level is stored in ApplicationModel before the scene switch.
                ApplicationModel.currentLevel  = resp.data;

                if (e_qrcontroller != null)
                {
                    e_qrcontroller.StopWork();
                }

                SceneManager.LoadScene("Game");
            }
        }

    }

    // Use this for initialization
    void Start()
    {
        e_qrcontroller.onQRScanFinished += getResult;
    }

    void getResult(string resultStr)
    {
        dataText = resultStr;
        Debug.Log(resultStr);

        StartCoroutine(GetSceneAndLoadLevel(resultStr));
    }


    void OnGUI()
    {
        //重置按钮    
        if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height / 10), "Reset"))
        {
            Reset();
        }

        //调过弹窗提示信息           
        GUI.Box(new Rect(0, Screen.height / 10, Screen.width, Screen.height / 10), string.Empty);

        //显示关卡码扫描数据
        GUI.Label(new Rect(0, Screen.height / 10, Screen.width, Screen.height / 10), dataText);


        if (GUI.Button(new Rect(0, 2 * Screen.height / 10, Screen.width, Screen.height / 10), "返回主页"))
        {

            if (e_qrcontroller != null)
            {
                e_qrcontroller.StopWork();
            }

            SceneManager.LoadScene("Home");
        }
    }


    /// <summary>
    /// reset the qrcode scanner
    /// </summary>
    void Reset()
    {
        if (e_qrcontroller != null)
        {
            e_qrcontroller.Reset();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
