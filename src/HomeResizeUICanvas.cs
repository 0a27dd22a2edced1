/*
 * Once at start, sets the attached CanvasScaler's scale factor so a UI laid out for 1920x1080 fits
 * the current screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeResizeUICanvas : MonoBehaviour
{
    static float DEPEND_W=1920.0f;
    static int DEPEND_H=1080;
    void ResizeCanvas()
    {
        int ca_width = Screen.width;
        int ca_height = Screen.height;

        // At exactly the reference size, the scaler keeps whatever factor it already has.
        if(DEPEND_W == ca_width && DEPEND_H == ca_height)
        {
            return;
        }

        CanvasScaler cs = GetComponent<CanvasScaler>();
        float sca_w = ca_width/DEPEND_W;
        float sca_h = (float)ca_height/DEPEND_H;

        // The smaller ratio keeps the whole layout on screen. At 2560x1080, width gives 1.33 and
        // height gives 1.0, so 1.0 is used.
        float sca = sca_w<sca_h ? sca_w : sca_h;

        cs.scaleFactor = sca;
    }
    // Start is called before the first frame update
    void Start()
    {
        ResizeCanvas();    
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
