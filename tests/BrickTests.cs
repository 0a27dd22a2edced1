/*
 * Plays level 2 with each brick tip pre-set and checks its special bricks through hop sequences.
 * The brick landed on is the running sum of hops, L adding 1 and R adding 2, so LLRR ends on brick
 * 6, right before the Fly brick.
 */
using UnityEngine;
using Xunit;

public class BrickTests : GameTest
{
    /// <summary>Level 2: Solid, Normal, Glass, Glass, Solid, Trap, Solid, Fly, Solid, Stab, Solid, gate.</summary>
    void StartLevel2()
    {
        // Every BrickTipList entry goes through RequireToShowTip before the run. The tutorial test
        // in PlayerTests skips this, and level 2 pauses on its glass tip there.
        foreach (string brick in ApplicationModel.BrickTipList)
        {
            ApplicationModel.RequireToShowTip(brick);
        }
        ApplicationModel.currentLevel = ApplicationModel.levels[1];
        Do("click StartBtn");
    }

    Brick BrickAt(int index)
    {
        Brick brick = Game.GetBrickChain();
        // Follows Next from the chain head index times, so index 7 is the Fly brick of the list
        // above.
        for (int i = 0; i < index; i++)
        {
            brick = brick.Next;
        }
        return brick;
    }

    [Fact]
    public void FlyBrickFliesInStabKillsGlassAfterGlassBreaksTrapVanishes()
    {
        StartLevel2();
        Hop("LLRR");
        Assert.Equal(6, BrickAt(7).ObjectRef.transform.position.y, 2);
        Hop("L");
        Assert.Equal(0, BrickAt(7).ObjectRef.transform.position.y, 2);
        Assert.Equal(0, Game.GetPlayer().transform.position.y, 2);
        Hop("LL");
        Assert.True(Game.isDead);

        // Second run: LL ends on the first Glass brick (2). The Left onto the second Glass brick
        // (3) is checked after only 0.2 s, when it is already falling.
        Do("wait 3", "click Replay", "click StartBtn");
        Hop("LL");
        Do("click Left", "wait 0.2");
        Assert.True(BrickAt(3).ObjectRef.transform.position.y < -0.5f);
        Do("wait 3");
        Assert.True(Game.isDead);

        Do("click Replay", "click StartBtn");
        Hop("LLR");
        Do("click Left", "wait 0.2");
        Assert.True(BrickAt(5).ObjectRef.transform.position.y < -0.5f);
        Do("wait 3");
        Assert.True(Game.isDead);
    }

    [Fact]
    public void TwoStepHopsOverGlassAndTrapLeavingThemInPlace()
    {
        StartLevel2();
        Hop("LLRR");
        Assert.False(Game.isDead);
        // 6 bricks at 1.5 units each give x = 9. The step counts bricks, not taps, so four taps
        // make 6.
        Assert.Equal(9, Game.GetPlayer().transform.position.x, 2);
        Assert.Equal(0, BrickAt(5).ObjectRef.transform.position.y, 2);
        Assert.Equal(6, Game.GetStep());
    }
}
