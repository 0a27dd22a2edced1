/*
 * Kills the player, mostly by standing 5 s on level 1's first brick, then checks the death screen
 * and each way back. These are Replay with its video ad, a revive paid in yuanbao, a revive by a
 * video watched to the end, and a revive after the Stab death on level 2 followed by clearing that
 * level.
 */
using GoogleMobileAds;
using UnityEngine;
using Xunit;

public class DeathTests : GameTest
{
    void DieOnFirstBrick()
    {
        Do("click StartBtn", "click Left", "wait 5");
        Assert.True(Game.isDead);
    }

    [Fact]
    public void DeathScreenShowsStepsBestAvatarAndReplayShowsAdThenReloads()
    {
        DieOnFirstBrick();
        // One step was taken and there is no best yet, so the screen reads 1 and 0.
        Assert.Contains("DeadText: 步数: 1 / 最佳: 0", Do("show"));
        Assert.Equal("Images/Player/Girl/cry_girl", Find("CryAvatar").GetComponent<SpriteRenderer>().sprite.name);
        ApplicationModel.adInfo.rewardRatio = 1;

        Do("click Replay");

        Assert.True(RewardBasedVideoAd.Instance.IsPlaying);
        Assert.False(Game.isDead);
        Assert.Equal(0, Game.GetStep());
    }

    [Fact]
    public void ReviveWithYuanbaoPaysAndStandsPlayerOnTheBrickElseIconShakes()
    {
        DieOnFirstBrick();
        Do("click Revive");
        Assert.Contains("Info: 你需要1个元宝或者观看一个视频", Do("show"));
        Vector3 icon = Find("YuanbaoIcon").transform.localPosition;
        // Yuanbao is still 0 here, so the confirm fails: only the icon moves and the player stays
        // dead.
        Do("click ConsumeConfirm");
        Assert.NotEqual(icon, Find("YuanbaoIcon").transform.localPosition);
        Assert.True(Game.isDead);
        Do("click Close");
        Assert.True(Find("DeadInfo").activeSelf);
        Assert.False(Find("ReviveConfirm").activeSelf);

        ApplicationModel.Yuanbao = 3;
        // With 3 yuanbao, one revive costs 1 and leaves 2. It puts the player back on the first
        // brick at x 1.5, and the next revive costs 2.
        Do("click Revive", "click ConsumeConfirm", "wait 2.5");

        Assert.Equal(2, ApplicationModel.Yuanbao);
        Assert.False(Game.isDead);
        Assert.False(Find("DeadInfo").activeSelf);
        Assert.Equal(1.5f, Game.GetPlayer().transform.position.x, 2);
        Assert.Equal(0, Game.GetPlayer().transform.position.y, 2);
        Assert.Equal(2, Game.GetReviveCostYuanbao());
        Hop("R");
        // The revive keeps the one step already taken, so an R hop of two makes 3.
        Assert.Equal(3, Game.GetStep());
    }

    [Fact]
    public void ReviveByVideoAdOnlyWhenWatchedToTheEnd()
    {
        DieOnFirstBrick();
        Do("click Revive", "click SeeAd", "ad fail", "wait 0.1");
        Assert.Contains("Info: 你需要1个元宝或者观看一个视频", Do("show"));
        Assert.True(Game.isDead);
        Do("click SeeAd", "ad close", "wait 0.1");
        Assert.Contains("Info: 没看完视频不给复活", Do("show"));
        Assert.Equal(Color.red, Find("Info").GetComponent<TextMesh>().color);
        Assert.True(Game.isDead);

        Do("click SeeAd", "ad watch");

        Assert.False(Game.isDead);
        Assert.Equal(0, Game.GetPlayer().transform.position.y, 2);
        Assert.Equal(0, ApplicationModel.Yuanbao);
    }

    [Fact]
    public void StabDeathRevivesOnASolidBrickAndEachReviveTakesAStar()
    {
        ApplicationModel.currentLevel = ApplicationModel.levels[1];
        ApplicationModel.Yuanbao = 5;
        foreach (string brick in ApplicationModel.BrickTipList)
        {
            ApplicationModel.RequireToShowTip(brick);
        }
        Do("click StartBtn");
        // LLRRLLL lands on bricks 1, 2, 4, 6, 7, 8 and then 9, the Stab brick, where the player
        // dies.
        Hop("LLRRLLL");
        Do("wait 3", "click Revive", "click ConsumeConfirm", "wait 3");
        Assert.False(Game.isDead);
        // 13.5 is 9 × 1.5, the place of brick 9.
        Assert.Equal(13.5f, Game.GetPlayer().transform.position.x, 2);
        Assert.Equal(4, ApplicationModel.Yuanbao);
        Assert.Equal(2, Game.GetReviveCostYuanbao());

        // LL reaches brick 11, the gate. After one revive only two stars show, and yuanbao goes
        // from 4 to 6.
        Hop("LL");
        Do("wait 5");

        Assert.True(Game.success);
        Assert.True(Find("Star2").activeSelf);
        Assert.False(Find("Star3").activeSelf);
        Assert.Equal(6, ApplicationModel.Yuanbao);
    }
}
