/*
 * Plays scene 1 and checks the player's moving, jumping, HUD, pickups, sword attack, damage flash,
 * death and ground-check gizmos, through commands and direct field changes.
 */
using TMPro;
using UnityEngine;
using Xunit;
using static Play;

public class PlayerTests
{
    [Fact]
    public void MoveSetsVelocityFacingRunAndMirrorsTheGroundCheck()
    {
        var player = Level();
        var body = Get<Rigidbody2D>("Player");
        var anim = Get<Animator>("Player");
        // An upward speed is set first, so the test shows that moving replaces only the horizontal
        // part, here with 5.
        body.velocity = new Vector2(0, 2);
        Run("right 2");
        Assert.Equal((5f, 2f, 0f, true), (body.velocity.x, body.velocity.y, player.transform.eulerAngles.y, anim.bools["isRun"]));
        // Facing right, the ground-check offsets sit at -0.3 and 0.3; facing left they swap signs.
        Assert.Equal((-0.3f, 0.3f), (player.groundCheckOffsetLeft.x, player.groundCheckOffsetRight.x));
        Run("left 2");
        Assert.Equal((-5f, 180f, true), (body.velocity.x, player.transform.eulerAngles.y, anim.bools["isRun"]));
        Assert.Equal((0.3f, -0.3f), (player.groundCheckOffsetLeft.x, player.groundCheckOffsetRight.x));
        // A wait runs with no axis input, so the horizontal speed drops to 0 and isRun clears.
        Run("wait 2");
        Assert.Equal((0f, false), (body.velocity.x, anim.bools["isRun"]));
    }

    [Fact]
    public void JumpLeavesTheGroundAndIsJumpFollowsIt()
    {
        var player = Level();
        var body = Get<Rigidbody2D>("Player");
        var anim = Get<Animator>("Player");
        Run("jump");
        Assert.Equal((10f, true), (body.velocity.y, anim.bools["isJump"]));
        Run("wait 5");
        Assert.True(anim.bools["isJump"]);
        // Stopped at the origin, the player counts as landed after one frame, which clears isJump.
        body.velocity = new Vector2(0, 0);
        player.transform.position = new Vector3(0, 0, 0);
        Run("wait 1");
        Assert.False(anim.bools["isJump"]);
        // A frame with no physics step, as Step(0) gives, still takes the press; the jump speed
        // shows once the next frame has run.
        Input.buttonsDown.Add("Jump");
        Engine.Step(0);
        Run("wait 1");
        Assert.Equal(10f, body.velocity.y);
    }

    [Fact]
    public void InTheAirASecondJumpWorksAndAThirdDoesNot()
    {
        var player = Level();
        var body = Get<Rigidbody2D>("Player");
        // At height 5 the player is in the air: one press still jumps to 10, and the next leaves
        // the cleared speed at 0.
        player.transform.position = new Vector3(0, 5, 0);
        Run("jump");
        Assert.Equal(10, body.velocity.y);
        body.velocity = new Vector2(0, 0);
        Run("jump");
        Assert.Equal(0, body.velocity.y);
    }

    [Fact]
    public void HudShowsLifeAndKeyEveryFrame()
    {
        var player = Level();
        player.life = 7;
        player.key = 2;
        Run("wait 1");
        Assert.Equal(("7", "2"), (Get<TextMeshProUGUI>("LifeText").text, Get<TextMeshProUGUI>("KeyText").text));
    }

    [Fact]
    public void PickupsGiveThePlayerTheirThingAndVanish()
    {
        var player = Level();
        // All four pickups in one call: life goes from 3 to 4, and key, sword and armor go from 0
        // to 1, as the defaults in the next test show.
        Run("touch Player Heart", "touch Player Key", "touch Player Sword", "touch Player Armor", "wait 1");
        Assert.Equal((4, 1, 1, 1), (player.life, player.key, player.sword, player.armor));
        Assert.All(new[] { "Heart", "Key", "Sword", "Armor" }, name => Assert.Null(Find(name)));
        Assert.True(Find("SwordImage").activeSelf && Find("ArmorImage").activeSelf);
    }

    [Fact]
    public void PickupsAndTheHintIgnoreAnythingButThePlayer()
    {
        var player = Level();
        // Any object but the player, here Wall, leaves the counts and pickups as they were and the
        // hint hidden.
        Run("touch Wall Heart", "touch Wall Key", "touch Wall Sword", "touch Wall Armor", "touch Wall Hint");
        Assert.Equal((3, 0, 0, 0), (player.life, player.key, player.sword, player.armor));
        Assert.All(new[] { "Heart", "Key", "Sword", "Armor" }, name => Assert.NotNull(Find(name)));
        Assert.False(Find("HintText").activeSelf);
    }

    [Fact]
    public void WithASwordFire1PlaysTheAttackSoundAndAnimation()
    {
        Level();
        Run("touch Player Sword", "attack");
        Assert.True(Get<AudioSource>("Player").isPlaying);
        Assert.Equal("Attack", Get<Animator>("Player").state);
        // Back at Idle, a press in a frame with no physics step still starts Attack.
        Get<Animator>("Player").Play("Idle");
        Input.buttonsDown.Add("Fire1");
        Engine.Step(0);
        Run("wait 1");
        Assert.Equal("Attack", Get<Animator>("Player").state);
    }

    [Fact]
    public void WithoutASwordFire1DoesNothing()
    {
        Level();
        Run("attack");
        Assert.False(Get<AudioSource>("Player").isPlaying);
        Assert.Null(Get<Animator>("Player").state);
    }

    [Fact]
    public void TheAttackHitboxTakesOneFromEachEnemyAndFiveFromTheHellBeast()
    {
        Level();
        // One touch each leaves the skeleton and ghost at 2, the skull at 0, and the hell beast at
        // 25, five under the 30 its bar shows.
        Run("touch Player BossTrigger", "touch Attack Skeleton", "touch Attack Ghost", "touch Attack Skull", "touch Attack HellBeast");
        Assert.Equal((2, 2, 0, 25), (Get<SkeletonController>("Skeleton").life, Get<GhostController>("Ghost").life,
            Get<SkullController>("Skull").life, Get<HellBeastController>("HellBeast").life));
    }

    [Fact]
    public void ThePlayerFlashesWhileTouchingAGhostTheHellBeastAnAttackOrTheSkull()
    {
        var player = Level();
        player.life = 100;
        Run("touch Player BossTrigger");
        foreach (var enemy in new[] { "Ghost", "HellBeast", "SkeletonAttack", "Skull" })
        {
            // The player is red one frame after touching, and white again 10 frames (0.2 s) after
            // leaving.
            Run($"touch Player {enemy}", "wait 1");
            Assert.Equal(Color.red, player.playerRenderer.color);
            Run($"leave Player {enemy}", "wait 10");
            Assert.Equal(new Color(1, 1, 1, 1), player.playerRenderer.color);
        }
    }

    [Fact]
    public void AtLifeZeroThePlayerDiesAndTwoSecondsLaterTheGameOverPanelShows()
    {
        var player = Level();
        var body = Get<Rigidbody2D>("Player");
        // After one frame, a life below 0 reads 0.
        player.life = -1;
        Run("right 1");
        Assert.Equal((0, "Dead", false, 0f), (player.life, Get<Animator>("Player").state, Get<CapsuleCollider2D>("Player").enabled, body.gravityScale));
        // A dead player ignores right input. 51 frames (1.02 s) in, the panel is still hidden; 60
        // frames more (2.22 s in) it shows.
        Run("right 50");
        Assert.Equal((0f, 0f, false), (body.velocity.x, player.transform.position.x, Find("GameOver").activeSelf));
        Run("wait 60");
        Assert.Equal((false, false, true), (player.enabled, Find("Music").activeSelf, Find("GameOver").activeSelf));
        Run("click Menu");
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void TheGroundCheckLinesAreDrawnGreenStraightDown()
    {
        Level();
        Run("gizmos");
        // Each line runs 0.2 straight down, from y -1 to -1.2, at the two ground-check offsets,
        // -0.3 and 0.3.
        Assert.Equal(new[]
        {
            (Color.green, new Vector3(-0.3f, -1, 0), new Vector3(-0.3f, -1.2f, 0)),
            (Color.green, new Vector3(0.3f, -1, 0), new Vector3(0.3f, -1.2f, 0))
        }, Gizmos.lines);
    }
}
