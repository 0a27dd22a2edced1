// Stand-in for the QR code scanner plug-in: the host shows a picture in place of the camera, and
// ZXing.Net reads it. Texture rows run bottom-up as in the engine, ZXing's top-down.
using System.Collections.Generic;
using UnityEngine;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

public class QRCodeDecodeController : MonoBehaviour
{
    public delegate void QRScanFinished(string str);

    public event QRScanFinished onQRScanFinished;

    bool working = true, found;
    Texture2D picture;

    public bool IsWorking { get { return working; } }

    // Host side: what the camera sees, until it has been read once (then the code is taken away).
    public void ShowPicture(Texture2D tex)
    {
        picture = tex;
    }

    void Update()
    {
        if (!working || found || picture == null)
        {
            return;
        }
        string text = DecodeByStaticPic(picture);
        if (text != null)
        {
            found = true;
            picture = null;
            onQRScanFinished?.Invoke(text);
        }
    }

    public void StopWork()
    {
        working = false;
    }

    public void Reset()
    {
        working = true;
        found = false;
    }

    public static string DecodeByStaticPic(Texture2D tex)
    {
        Color32[] px = tex.GetPixels32();
        int w = tex.width, h = tex.height;
        byte[] raw = new byte[w * h * 4];
        for (int y = 0; y < h; y++)
        {
            for (int x = 0; x < w; x++)
            {
                Color32 c = px[(h - 1 - y) * w + x];
                int i = (y * w + x) * 4;
                raw[i] = c.r;
                raw[i + 1] = c.g;
                raw[i + 2] = c.b;
                raw[i + 3] = c.a;
            }
        }
        LuminanceSource source = new RGBLuminanceSource(raw, w, h, RGBLuminanceSource.BitmapFormat.RGBA32);
        BarcodeReaderGeneric reader = new BarcodeReaderGeneric { AutoRotate = true };
        reader.Options.TryHarder = true;
        reader.Options.PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.QR_CODE };
        return reader.Decode(source)?.Text;
    }

    // Host side: a QR picture of the text, 256x256 (larger if the text needs it) with a quiet zone.
    public static Texture2D Encode(string text)
    {
        BitMatrix m = new QRCodeWriter().encode(text, BarcodeFormat.QR_CODE, 256, 256,
            new Dictionary<EncodeHintType, object> { [EncodeHintType.MARGIN] = 4, [EncodeHintType.CHARACTER_SET] = "UTF-8" });
        Color32[] px = new Color32[m.Width * m.Height];
        for (int y = 0; y < m.Height; y++)
        {
            for (int x = 0; x < m.Width; x++)
            {
                byte v = m[x, y] ? (byte)0 : (byte)255;
                px[(m.Height - 1 - y) * m.Width + x] = new Color32(v, v, v, 255);
            }
        }
        Texture2D tex = new Texture2D(m.Width, m.Height);
        tex.SetPixels32(px);
        return tex;
    }
}
