/*
 * Follows a level 1 run from the first tap. It checks the run, banner ad and HUD starting, a plain
 * brick breaking, pause stopping that break, coins counting, and the scenery and camera moving
 * until the camera unhooks from the player.
 */
using GoogleMobileAds;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void FirstTapStartsTheRunAndTheCameraFollows()
    {
        Do("click StartBtn");
        Assert.Contains("LevelDesc: 第1关 / 全网最好成绩为: 0秒", Do("show"));
        Assert.False(AdConttoler.instance.isBannerShowing());
        RectTransform panel = Find("Panel").GetComponent<RectTransform>();
        Assert.True(panel.anchorMin == Vector2.zero && panel.anchorMax == new Vector2(1, 1));
        Vector3 flyOut = Find("FlyOutTop").transform.position;
        float fill = Find("Fill").GetComponent<Image>().fillAmount;

        // No banner shows before the first tap. After it, the run is playing and the banner is up.
        Do("click Left", "wait 0.1");
        Assert.True(Game.isPlaying);
        Assert.True(AdConttoler.instance.isBannerShowing());
        Assert.True(Find("FlyOutTop").transform.position.y > flyOut.y);
        Do("wait 0.5");
        Assert.True(Find("CoolStep").activeSelf);

        Assert.Equal(1, Game.GetStep());
        Assert.Equal("1", Find("Step").GetComponent<Text>().text);
        Assert.Equal(1.5f, Game.GetPlayer().transform.position.x, 2);
        // The camera at 5.5 with the player at 1.5 is a lead of 4 units.
        Assert.Equal(5.5f, Camera.main.transform.position.x, 2);
        Assert.True(Find("Fill").GetComponent<Image>().fillAmount > fill);
        Assert.True(Find("Avatar").GetComponent<RectTransform>().anchoredPosition.x > 0);
        Assert.True(Game.GetTimeEslapedRawSeconds() >= 0.5f);
    }

    [Fact]
    public void PlainBrickBreaksAfterFallTimeSolidHoldsAndOldBricksGo()
    {
        // Standing 3 s before the first tap does not drop the player from the start brick.
        Do("click StartBtn", "wait 3");
        Assert.Equal(0, Game.GetPlayer().transform.position.y, 2);

        // After the Left tap the brick still holds at 2 s but has broken by 5 s.
        Do("click Left", "wait 2");
        Assert.Equal(0, Game.GetPlayer().transform.position.y, 2);
        Do("wait 3");
        Assert.True(Game.isDead);
        Assert.True(Find("DeadInfo").activeSelf);

        Do("click Replay", "click StartBtn");
        Hop("RRRRRRR");
        // 14 steps in, the head brick's object is still there but the next brick's object is gone.
        Assert.True(Game.GetBrickChain().Next.ObjectRef == null);
        Assert.True(Game.GetBrickChain().ObjectRef != null);
    }

    [Fact]
    public void BrickDoesNotBreakWhilePausedAndPauseConfirmReplays()
    {
        Do("click StartBtn", "click Left", "click PauseBtn");
        Assert.True(Game.isPause);
        Assert.True(Find("Pause").activeSelf);
        Do("wait 3");
        Assert.False(Game.isDead);
        Assert.Equal(0, Game.GetPlayer().transform.position.y, 2);

        // Confirm ends the run: it is no longer playing and the step is back to 0.
        Do("click Confirm", "wait 0.1");
        Assert.False(Game.isPlaying);
        Assert.Equal(0, Game.GetStep());
    }

    [Fact]
    public void CoinIsCollectedOnceAndCounted()
    {
        Do("click StartBtn");
        Hop("LL");
        // LL gives one coin and the R after it a second one. No coin clone is left in the scene.
        Assert.Equal(1, Game.GetTongqian());
        Hop("R");
        Assert.Equal(2, Game.GetTongqian());
        Assert.Equal("2", Find("Tongqian").GetComponent<Text>().text);
        Assert.Null(Find("Tongqian(Clone)"));
    }

    [Fact]
    public void CloudsDriftLampSwingsMarkerStopsCameraFpsShows()
    {
        Do("click StartBtn");
        Assert.Contains("fps)", Do("show"));
        float cloud = Find("Cloud(Clone)").transform.position.x;
        Do("wait 1");
        // Over 1 s a cloud moves left by more than 0.25, and after 22 s more exactly two clouds
        // exist.
        Assert.True(Find("Cloud(Clone)").transform.position.x < cloud - 0.25f);
        Do("wait 22");
        Assert.Equal(2, System.Linq.Enumerable.Count(Engine.Objects, o => o.name == "Cloud(Clone)"));

        Hop("R");
        Assert.True(Find("Lamp").transform.position.x > 17);
        Hop("RR");
        Hop("RRRR");
        // After 7 R hops, or 14 steps, the camera is unhooked and its lead drops below the 4 units
        // seen at step 1.
        Assert.True(Game.unhookCamera);
        Assert.True(Camera.main.transform.position.x < Game.GetPlayer().transform.position.x + 4);
    }
}
