/*
 * Level 1 is cleared with a fixed hop sequence, and the tests check what follows. They cover the
 * result screen text, currency, saved best step and time, unlocked level, and the time posted to
 * the server. They follow the Next button through the name dialog and a rewarded video, and check
 * the last level, where nothing unlocks. They also check the beat percentage taken from a stored
 * time distribution.
 */
using GoogleMobileAds;
using UnityEngine;
using Xunit;

public class SuccessTests : GameTest
{
    /// <summary>
    /// Starts the level, hops eight times and waits five seconds so the run can finish before
    /// assertions.
    /// </summary>
    void ClearLevel1()
    {
        Do("click StartBtn");
        Hop("RRRRRRRL");
        Do("wait 5");
    }

    [Fact]
    public void ClearedLevelShowsResultsKeepsBestsUnlocksAndPostsTime()
    {
        ClearLevel1();
        float time = Game.GetTimeEslapedRawSeconds();
        string shown = Do("show");

        Assert.True(Find("Star3").activeSelf);
        // Only the first five characters of the elapsed-time text are compared.
        Assert.Contains("Clock: 时间: " + Game.GetTimeEslaped().Substring(0, 5), shown);
        Assert.Contains("TongqianGot: 铜钱: +2", shown);
        Assert.Contains("YuanbaoGot: 元宝: +3", shown);
        Assert.Contains("Beat: 您打败了<color=#ff7171>0.00%</color>的小主", shown);
        Assert.Equal(2, ApplicationModel.Tongqian);
        Assert.Equal(3, ApplicationModel.Yuanbao);
        Assert.True(PlayerPrefs.GetInt("BestStep1") >= 14);
        Assert.Equal(time, PlayerPrefs.GetFloat("BestTime1"), 3);
        Assert.Equal(2, ApplicationModel.unlockedLevel);
        Assert.Equal(time, ApplicationModel.levels[0].BestTimeGlobal, 3);
        // Invariant culture keeps a '.' decimal point whatever the locale, so the float matches
        // the JSON the server returns.
        Assert.Contains("\"BestTimeGlobal\":" + time.ToString(System.Globalization.CultureInfo.InvariantCulture),
            new WWW(url + "/levels/1").text);
        Assert.False(Find("Player").activeSelf);
    }

    [Fact]
    public void NextLevelAsksForTheNameAfterANewBestThenLoadsTheNextLevel()
    {
        ClearLevel1();
        ApplicationModel.adInfo.rewardRatio = 1;
        // After a new global best, the first Next opens the name input and stays on level 1; the
        // second one goes on.
        Do("click Next");
        Assert.True(Find("NameInput").activeSelf);
        Assert.Equal("Game", Engine.SceneName);
        Assert.Equal(1, Game.level.level);

        Do("click Next");

        Assert.Contains("[Umeng] FinishLevel 1", log.ToString());
        Assert.True(RewardBasedVideoAd.Instance.IsPlaying);
        Assert.Equal(2, Game.level.level);
    }

    [Fact]
    public void SlowerThanTheGlobalBestGoesOnWithoutTheNameDialog()
    {
        // A global best of one second makes this run slower, so no name dialog appears.
        ApplicationModel.levels[0].BestTimeGlobal = 1;
        ClearLevel1();
        Assert.False(Game.IsNewBest());
        Do("click Next");
        Assert.Equal(2, Game.level.level);
    }

    [Fact]
    public void LastLevelUnlocksNothingAndNextLevelStaysOnIt()
    {
        ApplicationModel.currentLevel = ApplicationModel.levels[1];
        // Every brick tip is requested before starting.
        foreach (string brick in ApplicationModel.BrickTipList)
        {
            ApplicationModel.RequireToShowTip(brick);
        }
        Do("click StartBtn");
        Hop("LLRRLLRL");
        Do("wait 5");
        Assert.True(Game.success);
        Assert.Equal(1, ApplicationModel.unlockedLevel);
        // On the last level the double Next stays on level 2 and clears the success flag.
        Do("click Next", "click Next");
        Assert.Equal(2, Game.level.level);
        Assert.False(Game.success);
    }

    [Fact]
    public void BeatIsTheShareOfPlayersSlowerThanThisRun()
    {
        // The expected 40.00% equals 1 - 0.6, the value under key 3, for this run of level 1.
        NetwrokController.instance.bestGloabls[1] = new BestGloabl(1, 1, new System.Collections.Generic.Dictionary<float, float> { { 1, 0.25f }, { 3, 0.6f }, { 100, 1 } });
        ClearLevel1();
        Assert.Contains("您打败了<color=#ff7171>40.00%</color>", Do("show"));
    }
}
