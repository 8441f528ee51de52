/*
 * Plays scene 1 and checks each enemy: the skeleton's patrol, the ghost's and skull's wake-up and
 * flight, their attacks in range, the damage they deal, and their deaths with a dropped pickup. A
 * frame lasts 0.02 s, so "wait 100" is two seconds of game time.
 */
using UnityEngine;
using Xunit;
using static Play;

public class EnemyTests
{
    [Fact]
    public void TheSkeletonPatrolsAttacksInRangeAndDies()
    {
        var player = Level();
        var skeleton = Get<SkeletonController>("Skeleton");
        var anim = Get<Animator>("Skeleton");
        Run("wait 5");
        Assert.Equal((true, 180f), (skeleton.transform.position.x < 20, skeleton.transform.eulerAngles.y));
        // After 100 more frames the skeleton is past x 18.5 and faces right again.
        Run("wait 100");
        Assert.Equal((true, 0f), (skeleton.transform.position.x > 18.5f, skeleton.transform.eulerAngles.y));
        Run("touch Player SkeletonRange");
        // Touching its range stops the skeleton: five frames later it attacks from this same
        // position.
        var stopped = skeleton.transform.position;
        Run("wait 5");
        Assert.Equal(("Attack", stopped), (anim.state, skeleton.transform.position));
        player.life = 10;
        Run("touch Player SkeletonAttack");
        // Without armor one skeleton attack takes 5 life, 10 to 5.
        Assert.Equal(5, player.life);
        skeleton.life = 0;
        Run("wait 1");
        // One frame after its life reaches 0 the skeleton is dead, its script and collider off,
        // its body kinematic and its range hidden.
        Assert.Equal(("Dead", false, false, true, false), (anim.state, skeleton.enabled, Get<CapsuleCollider2D>("Skeleton").enabled,
            Get<Rigidbody2D>("Skeleton").isKinematic, Find("SkeletonRange").activeSelf));
        Assert.NotNull(Find("Key(Clone)"));
        Run("wait 151");
        // After 151 more frames, 3.02 s, the dead skeleton's object is gone.
        Assert.Null(Find("Skeleton"));
    }

    [Fact]
    public void TheGhostWakesFliesToThePlayerAttacksAndDies()
    {
        var player = Level();
        var ghost = Get<GhostController>("Ghost");
        var anim = Get<Animator>("Ghost");
        Run("wait 5");
        Assert.Equal((false, new Vector3(30, 2, 0)), (ghost.enabled, ghost.transform.position));
        Run("touch Player GhostTrigger");
        Assert.Equal((true, true), (ghost.enabled, Get<AudioSource>("GhostTrigger").isPlaying));
        // 600 frames is 12 s of flight, after which the ghost faces left within 0.4 to 0.5 of the
        // player.
        Run("wait 600");
        Assert.Equal(180f, ghost.transform.eulerAngles.y);
        Assert.InRange(Vector2.Distance(ghost.transform.position, player.transform.position), 0.4f, 0.5f);
        player.transform.position = new Vector3(-5, 0, 0);
        Run("touch Player GhostRange");
        var stopped = ghost.transform.position;
        Run("wait 5");
        Assert.Equal(("Attack", stopped), (anim.state, ghost.transform.position));
        player.life = 10;
        Run("touch Player GhostAttack");
        Assert.Equal(5, player.life);
        ghost.life = 0;
        Run("wait 1");
        Assert.Equal(("Dead", false, false, false, false), (anim.state, ghost.enabled, Get<CapsuleCollider2D>("Ghost").enabled,
            Find("GhostRange").activeSelf, Find("GhostTrigger").activeSelf));
        Assert.NotNull(Find("Heart(Clone)"));
    }

    [Fact]
    public void TheGhostSleepsAgainWhenThePlayerLeavesItsTrigger()
    {
        Level();
        // Both commands run in one call: touch wakes the ghost for a frame, and leave ends the
        // contact in the next frame.
        Run("touch Player GhostTrigger", "leave Player GhostTrigger");
        var asleep = Find("Ghost").transform.position;
        Run("wait 5");
        Assert.Equal((false, asleep), (Get<GhostController>("Ghost").enabled, Find("Ghost").transform.position));
    }

    [Fact]
    public void TheSkullWakesFliesToItsEndHurtsThePlayerAndDies()
    {
        var player = Level();
        var skull = Get<SkullController>("Skull");
        Run("wait 5");
        Assert.False(skull.enabled);
        Run("touch Player SkullTrigger");
        Assert.Equal((true, true), (skull.enabled, Get<AudioSource>("SkullTrigger").isPlaying));
        Run("wait 100");
        Assert.InRange(Vector2.Distance(skull.transform.position, skull.final.position), 0.4f, 0.5f);
        player.life = 10;
        Run("touch Player Skull");
        Assert.Equal(5, player.life);
        skull.life = 0;
        Run("wait 1");
        Assert.Equal(("Dead", false), (Get<Animator>("Skull").state, Find("SkullTrigger").activeSelf));
        Assert.NotNull(Find("Heart(Clone)"));
    }

    [Fact]
    public void TheSkullStopsFourSecondsAfterWaking()
    {
        Level();
        var skull = Get<SkullController>("Skull");
        // 190 frames after the touch's own frame is 3.82 s and the skull is still awake; 20 frames
        // later, at 4.22 s, it has stopped and its collider is off.
        Run("touch Player SkullTrigger", "wait 190");
        Assert.True(skull.enabled);
        Run("wait 20");
        Assert.Equal((false, false), (skull.enabled, Get<CircleCollider2D>("Skull").enabled));
    }

    [Fact]
    public void ArmorLowersWhatEachEnemyAttackTakes()
    {
        var player = Level();
        player.life = 20;
        player.armor = 1;
        // Without armor an enemy attack takes 5 and the hell beast's takes 2; with armor 1 they
        // take 3, 3, 3 and 1, so 20 ends at 10. BossTrigger goes first and shows the hell beast,
        // as in the boss room test.
        Run("touch Player BossTrigger", "touch Player SkeletonAttack", "touch Player GhostAttack", "touch Player Skull", "touch Player HellBeastAttack");
        Assert.Equal(20 - 3 - 3 - 3 - 1, player.life);
    }
}
