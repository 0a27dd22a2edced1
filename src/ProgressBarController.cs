/*
 * Each physics step maps SceneController's progress onto a fill image and a sliding avatar.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarController : MonoBehaviour
{

    Image fill;

    RectTransform avatar;

    float startProgress;
    float avatarStartX;

    float avatarTrailLength = 480.0f;

    void Start()
    {
        fill = transform.Find("Mask").transform.Find("Fill").GetComponent<Image>();
        avatar = transform.Find("Avatar").GetComponent<RectTransform>();

        startProgress = fill.fillAmount;

        avatarStartX = avatar.anchoredPosition.x;

    }

    void UpdateProgress()
    {
        float currentProgress = SceneController.instance.GetProgress();

        // The fill keeps its scene value and scales the rest of the range: start 0.2 with progress
        // 0.5 gives 0.6. The avatar slides by progress times 480, so 240 units at the same
        // progress.
        fill.fillAmount = startProgress + currentProgress * (1 - startProgress);

        avatar.anchoredPosition = new Vector2(avatarStartX + currentProgress * avatarTrailLength, avatar.anchoredPosition.y);
    }

    void FixedUpdate()
    {
        UpdateProgress();
    }
}
