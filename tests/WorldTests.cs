/*
 * Plays scene 1 and checks the key-locked walls, the breakable wall, the hint area, and the boss
 * room's hell beast and music.
 */
using UnityEngine;
using Xunit;
using static Play;

public class WorldTests
{
    [Fact]
    public void LockedWallsOpenWithAKeyAndTheFakeWallBreaksUnderAnAttack()
    {
        var player = Level();
        // One key opens FakeGround and is used up. The key is then set back to 1 for FakeWall2,
        // while FakeWall needs only the attack hitbox.
        Run("touch Player Key", "touch Player FakeGround");
        Assert.Equal((null, 0), (Find("FakeGround"), player.key));
        player.key = 1;
        Run("touch Player FakeWall2", "touch Attack FakeWall");
        Assert.Equal((null, 0, null, false), (Find("FakeWall2"), player.key, Find("FakeWall"), Find("FakeBackground").activeSelf));
    }

    [Fact]
    public void LockedWallsStayWithoutAKey()
    {
        Level();
        Run("touch Player FakeGround", "touch Player FakeWall2");
        Assert.NotNull(Find("FakeGround"));
        Assert.NotNull(Find("FakeWall2"));
    }

    [Fact]
    public void TheHintShowsOnlyWhileThePlayerStaysInItsArea()
    {
        Level();
        var hint = Find("HintText");
        Assert.False(hint.activeSelf);
        Run("touch Player Hint");
        Assert.True(hint.activeSelf);
        Run("leave Player Hint");
        Assert.False(hint.activeSelf);
    }

    [Fact]
    public void TheBossRoomShowsTheHellBeastAndSwapsTheMusic()
    {
        Level();
        var music = Get<AudioSource>("BossMusic");
        Assert.False(Find("HellBeast").activeSelf);
        // BossTrigger hides the key HUD and shows the beast. Touching BossMusic swaps the level
        // music for the boss music, and leaving swaps it back.
        Run("touch Player BossTrigger");
        Assert.Equal((false, false, true), (Find("KeyIcon").activeSelf, Find("KeyText").activeSelf, Find("HellBeast").activeSelf));
        Run("touch Player BossMusic");
        Assert.Equal((true, true, false, true), (Find("BossHeart").activeSelf, Find("BossText").activeSelf, Find("Music").activeSelf, music.isPlaying));
        Run("leave Player BossMusic");
        Assert.Equal((false, true), (music.isPlaying, Find("Music").activeSelf));
    }
}
