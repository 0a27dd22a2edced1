/*
 * Covers the player around a run: a character chosen before the first hop and kept in PlayerPrefs,
 * a stored character the scene lacks, the brick tutorial that pauses only the first time, and
 * sharing a failed or cleared run for a yuanbao reward.
 */
using cn.sharesdk.unity3d;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void CharacterChosenBeforeTheRunSwitchesPlayerAvatarsAndIsKept()
    {
        Do("click StartBtn", "click ChangeBtn");
        Assert.True(Find("CharacterSelect").activeSelf);
        Assert.True(Game.LockUIBtn);
        Do("click SelectBoy", "wait 1");

        Assert.True(Find("Boy").activeSelf);
        Assert.False(Find("Girl").activeSelf);
        Assert.False(Find("CharacterSelect").activeSelf);
        Assert.False(Game.LockUIBtn);
        Assert.Equal("Images/Player/Boy/avatar_boy", Find("Avatar").GetComponent<Image>().overrideSprite.name);
        Assert.Equal("Boy", PlayerPrefs.GetString("Character"));

        Do("click Player", "click SelectGirl", "wait 1");
        Assert.True(Find("Girl").activeSelf);
        // Once the run has started, clicking Player no longer opens CharacterSelect.
        Do("click Player", "click SelectBoy", "wait 1", "click Left", "wait 0.5", "click Player");
        Assert.False(Find("CharacterSelect").activeSelf);
        Do("wait 5");
        // The death after the wait shows the cry avatar of the character last chosen, Boy.
        Assert.Equal("Images/Player/Boy/cry_boy", Find("CryAvatar").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void StoredCharacterWithoutItsChildLeavesTheSceneCharacter()
    {
        ApplicationModel.currentCharacter = "Robot";
        Do("click StartBtn");
        // With no Robot child, the character the scene already had stays active and the run goes
        // on normally.
        Assert.True(Find(Game.GetCurrentCharacterName()).activeSelf);
        Assert.False(Game.GetPlayer().GetComponent<PlayerController>().ChangeCharacterTo("Robot"));
        Hop("L");
        Assert.Equal(1, Game.GetStep());
    }

    [Fact]
    public void BrickTutorialPausesOnceEverAndItsButtonClosesThePanel()
    {
        ApplicationModel.currentLevel = ApplicationModel.levels[1];
        // Level 2's first tap shows the glass tutorial and pauses the game.
        Do("click StartBtn", "click Left", "wait 0.5");
        Assert.True(Find("BrickTutorial").activeSelf);
        Assert.Equal("glass", Find("BrickTutorial").GetComponent<Animator>().currentState);
        Assert.True(Game.isPause);
        Do("click GotIt");
        Assert.False(Find("TipPanel").activeSelf);
        Do("wait 3");
        Assert.False(Find("BrickTutorial").activeSelf);
        Assert.False(Game.isPause);
        Assert.False(Game.isDead);
        Assert.Contains("glass", PlayerPrefs.GetString("TipsShown"));

        // Confirm on the pause menu leaves the run. On the new run's first tap, the tip already
        // stored in TipsShown no longer pauses the game.
        Do("click PauseBtn", "click Confirm", "click StartBtn", "click Left", "wait 0.5");
        Assert.False(Game.isPause);
    }

    [Fact]
    public void ShareSendsTheRunAndASuccessfulShareGivesYuanbao()
    {
        Do("click StartBtn", "click Left", "wait 5", "click Share");
        ShareSDK sdk = Find("ShareSDK").GetComponent<ShareSDK>();
        Assert.Equal("《娘娘快跑》这个让人无语魔性的小游戏本宫才跳了1步 π_π，你一定比我跑的还快吧？", sdk.Pending.Params["text"]);
        Assert.Equal("http://cdn.game.example/nnkp/fail_girl.png", sdk.Pending.Params["imageUrl"]);

        Do("share WeChat", "wait 0.1");

        // The reward is only bounded to 1 to 2, and the same count must be saved under the Yuanbao
        // key.
        Assert.InRange(ApplicationModel.Yuanbao, 1, 2);
        Assert.True(Find("ShareReward").activeSelf);
        Assert.Equal(ApplicationModel.Yuanbao, PlayerPrefs.GetInt("Yuanbao"));
    }

    [Fact]
    public void ClearedBoyShareTellsTheShareBeatenAndCancelGivesNothing()
    {
        ApplicationModel.currentCharacter = "Boy";
        // bestGloabls[1] gets a global best whose only entry maps 1 to 0.5. The shared text is
        // then expected to read 50%.
        NetwrokController.instance.bestGloabls[1] = new BestGloabl(1, 1, new System.Collections.Generic.Dictionary<float, float> { { 1, 0.5f } });
        Do("click StartBtn");
        // Seven R hops and one L make 7 × 2 + 1 = 15 steps, the count that appears in the shared
        // text.
        Hop("RRRRRRRL");
        Do("wait 5", "click ShareSuccess");
        ShareSDK sdk = Find("ShareSDK").GetComponent<ShareSDK>();
        Assert.Equal("《娘娘快跑》这个让人无语魔性的游戏本宝宝已经跳了15步, 打败了50% 的小伙伴,你能打败我么？", sdk.Pending.Params["text"]);
        Assert.Equal("http://cdn.game.example/nnkp/success_boy.png", sdk.Pending.Params["imageUrl"]);
        int yuanbao = ApplicationModel.Yuanbao;
        // Cancel leaves yuanbao unchanged and shows no reward panel.
        Do("share cancel", "wait 0.1");
        Assert.Equal(yuanbao, ApplicationModel.Yuanbao);
        Assert.False(Find("ShareReward").activeSelf);
    }
}
