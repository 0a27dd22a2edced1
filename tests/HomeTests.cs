/*
 * Checks the Home scene's yuanbao text, canvas scale and level button sounds. Then StartBtn must
 * open the Game scene on level 1, with its 16 bricks loaded from the test server.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void StartButtonLoadsGameOnCurrentLevelFromServer()
    {
        Assert.Contains("YuanbaoBag: 0", Do("show"));
        Assert.Equal(1280 / 1920f, Find("Canvas").GetComponent<CanvasScaler>().scaleFactor, 3);
        // Level2 answers with the forbid sound and Level1 with click.
        Do("click Level2");
        Assert.Equal("forbid", WidgetSoundController.instance.GetComponent<AudioSource>().lastOneShot.name);
        Do("click Level1");
        Assert.Equal("click", WidgetSoundController.instance.GetComponent<AudioSource>().lastOneShot.name);
        Assert.Contains("[Umeng] StartLevel HOME", log.ToString());

        Do("click StartBtn");

        Assert.Equal("Game", Engine.SceneName);
        Assert.Equal(1, Game.level.level);
        Assert.Equal(16, ApplicationModel.levels.Find(l => l.level == 1).bricks.Count);
    }
}
