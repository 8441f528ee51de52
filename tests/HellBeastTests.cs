/*
 * Wakes the hell beast through BossTrigger and checks its timed attacks, its sicko phase at life
 * 20 or below, and its fireballs. Timings count 0.02 s frames from the trigger's frame.
 */
using TMPro;
using UnityEngine;
using Xunit;
using static Play;

public class HellBeastTests
{
    [Fact]
    public void TheHellBeastShootsAndBurnsOnItsTimerWaitsAtItsEndsAndDies()
    {
        var player = Level();
        var beast = Get<HellBeastController>("HellBeast");
        var anim = Get<Animator>("HellBeast");
        // The touch frame plus 200 more is 4.02 s: the bar reads 30, the beast attacks from x 56,
        // and its fireball flies at 10.
        Run("touch Player BossTrigger", "wait 201");
        Assert.Equal(("30", "Attack", 56f), (Get<TextMeshProUGUI>("BossLifeText").text, anim.state, beast.transform.position.x));
        Assert.Equal(new Vector2(10, 0), Get<Rigidbody2D>("FireBall(Clone)").velocity);
        Run("wait 75");
        Assert.Equal(("Burn", true), (anim.state, Get<AudioSource>("HellBeast").isPlaying));
        // 310 frames (6.2 s) later it still waits at 56; 20 frames after that it walks right,
        // facing 0.
        Run("wait 310");
        Assert.Equal(56f, beast.transform.position.x);
        Run("wait 20");
        Assert.Equal((true, 0f), (beast.transform.position.x > 56, beast.transform.eulerAngles.y));
        player.life = 10;
        Run("touch Player HellBeastAttack");
        // Without armor one hell beast attack takes 2, 10 to 8.
        Assert.Equal(8, player.life);
        beast.life = 0;
        Run("wait 1");
        Assert.Equal((false, false, "Dead", false, 0f, false), (Find("BossWall").activeSelf, Find("BossBackground").activeSelf, anim.state,
            Get<CapsuleCollider2D>("HellBeast").enabled, Get<Rigidbody2D>("HellBeast").gravityScale, beast.enabled));
    }

    [Fact]
    public void AtLifeTwentyOrLessTheHellBeastGoesSicko()
    {
        Level();
        var beast = Get<HellBeastController>("HellBeast");
        var anim = Get<Animator>("HellBeast");
        Run("touch Player BossTrigger");
        beast.life = 20;
        Run("wait 201");
        // With life at 20 when the timer runs, the beast's speed is 10 and its fireballs fly at
        // 15.
        Assert.Equal((true, 10, 15f, "Attack2"), (anim.bools["isSicko"], beast.speed, beast.projectileSpeed, anim.state));
        Assert.Equal(new Vector2(15, 0), Get<Rigidbody2D>("FireBall(Clone)").velocity);
        // The sound's time only grows by 0.02 per frame while it plays, so over 3 s means it began
        // more than 150 frames earlier.
        Assert.True(Get<AudioSource>("HellBeast").time > 3);
        Run("wait 75");
        Assert.Equal("Burn2", anim.state);
    }

    [Fact]
    public void AFireBallBurnsThePlayerAndIsStoppedByAnAttackOrAWall()
    {
        var player = Level();
        player.life = 10;
        Run("touch Player BossTrigger", "wait 201");
        var fire = Get<AudioSource>("FireBall(Clone)");
        Assert.Equal(("Fire", true), (fire.clip.name, fire.isPlaying));
        Run("touch Player FireBall(Clone)");
        Assert.Equal((5, null), (player.life, Find("FireBall(Clone)")));
        // A touch command throws unless a fireball exists, so each touch also checks that a new
        // one was fired by then.
        Run("wait 199", "touch Attack FireBall(Clone)");
        Assert.Null(Find("FireBall(Clone)"));
        Run("wait 399", "touch Wall FireBall(Clone)");
        Assert.Null(Find("FireBall(Clone)"));
    }
}
