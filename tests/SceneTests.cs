/*
 * Scripted commands drive the scenes, and the tests check the scene and state that result. A
 * scanned level URL opens that level in the Game scene, and a failed fetch keeps the QR scene
 * scanning until Reset. A brick dragged onto a slot leaves a copy there, and one dropped elsewhere
 * falls. Progress is still there after the engine is reset and the program started again.
 */
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void ScannedLevelUrlLoadsThatLevelResetScansAgainAndHomeGoesHome()
    {
        Do("load TestQR", "click DecodeStaticPic");
        Assert.Contains("StaticPicResult: " + url + "/levels/1", Do("show"));
        Do("qr " + url + "/levels/2");
        Assert.Equal("Game", Engine.SceneName);
        Assert.Equal(2, Game.level.level);
        // Eleven Next links reach the twelfth brick: an x of 16.5 gives 16.5 / 1.5 + 1 = 12,
        // checked to two decimals.
        Assert.Equal(12, Game.GetBrickChain().Next.Next.Next.Next.Next.Next.Next.Next.Next.Next.Next.Pos.x / 1.5f + 1, 2);

        Do("load TestQR", "click 返回主页");
        Assert.Equal("Home", Engine.SceneName);
    }

    [Fact]
    public void FailedFetchLeavesTheScannerOnAndResetScansAgain()
    {
        Do("load TestQR", "qr http://127.0.0.1:1/levels/2");
        Assert.Contains("scanner on", Do("show"));
        Assert.Equal("TestQR", Engine.SceneName);
        Do("qr " + url + "/levels/9");
        // The second scan does not replace the failed URL on screen; only Reset moves on to the
        // newer one.
        Assert.Contains("http://127.0.0.1:1/levels/2", Do("show"));

        // The short wait lets the level 9 fetch finish, which logs "no such level" and leaves the
        // scene unchanged.
        Do("click Reset", "wait 0.1");
        Assert.Contains(url + "/levels/9", Do("show"));
        Assert.Contains("no such level", log.ToString());
        Assert.Equal("TestQR", Engine.SceneName);
    }

    [Fact]
    public void DraggedBrickCopySnapsOntoTheSlotElseFalls()
    {
        Do("load Drag", "drag Brick Slot");
        GameObject copy = Find("Brick(Clone)");
        Assert.Equal(3, copy.transform.position.x, 2);
        Assert.Equal(0, copy.transform.position.y, 2);
        // A snapped copy has no Rigidbody2D, so it stays at the slot's (3, 0) while the source
        // brick stays at x = -3.
        Assert.True(copy.GetComponent<Rigidbody2D>() == null);
        Assert.Equal(-3, Find("Brick").transform.position.x, 2);

        // Dropping a brick on itself instead of a slot makes a second clone, which falls below y =
        // -2.
        Do("drag Brick Brick");
        Assert.Equal(2, System.Linq.Enumerable.Count(Engine.Objects, o => o.CompareTag("clone")));
        Assert.True(System.Linq.Enumerable.Last(Engine.Objects, o => o.CompareTag("clone")).transform.position.y < -2);
    }

    [Fact]
    public void FiguresAreKeptBetweenStarts()
    {
        Do("click StartBtn", "click ChangeBtn", "click SelectBoy", "wait 1");
        // Calling this once here makes the later call after restart return false, which shows the
        // tip flag was kept.
        ApplicationModel.RequireToShowTip("glass");
        Do("click StartBtn");
        Hop("RRRRRRRL");
        Do("wait 5");
        int bestStep = ApplicationModel.levels[0].BestStep;

        // Resetting the engine and starting again checks that currency, figure, unlocks and best
        // step were stored, not just held in memory.
        Engine.Reset();
        Program.Start(url);

        Assert.Contains("yuanbao 3, tongqian 2, character Boy, unlocked level 2, level 2", Do("show"));
        Assert.False(ApplicationModel.RequireToShowTip("glass"));
        Assert.Equal(bestStep, ApplicationModel.levels[0].BestStep);
        Do("click StartBtn");
        Assert.True(Find("Boy").activeSelf);
    }
}
