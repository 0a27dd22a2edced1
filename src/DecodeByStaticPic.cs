/*
 * Reads a QR code from an assigned still texture and writes the decoded text into a UI label.
 */
using UnityEngine;
using UnityEngine.UI;

public class DecodeByStaticPic : MonoBehaviour
{
    public Texture2D targetTex;
    public Text resultText;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Public so other objects can call it; targetTex and resultText must be assigned before the
    /// call.
    /// </summary>
    public void Decode()
    {
        resultText.text = QRCodeDecodeController.DecodeByStaticPic(targetTex);
    }
}
