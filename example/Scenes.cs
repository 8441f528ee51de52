/*
 * Builds each scene in code by number. Scene 0 is a menu with Play and Exit buttons, and scenes 2
 * and 3 are single-button screens. Scene 1 lays out the level along the x axis: ground, a wall,
 * the player and its HUD, pickups, three enemies with their triggers, the boss and an end trigger.
 * Small helpers create each object with a tag, a position, an optional parent and the components
 * its role needs. Player() must run before the boss objects are built, because they find the HUD
 * and music objects it creates by name.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The host's part: builds scenes 0 to 3 in code, each object wired as the inspector would wire it.
public static class Scenes
{
    public static void Build(int index)
    {
        // An index outside 0 to 3 builds nothing.
        switch (index)
        {
            case 0:
                var menu = new GameObject("Menu").AddComponent<MainMenu>();
                // Each button is its own unplaced object, linked to the menu only through its
                // onClick handler.
                MenuButton("Play", menu.PlayGame);
                MenuButton("Exit", menu.ExitGame);
                break;
            case 1:
                Level();
                break;
            case 2:
                var fim = new GameObject("Menu").AddComponent<Fim>();
                // The button sits on the same object as Fim, so clicking that object calls
                // EnterMenu.
                fim.gameObject.AddComponent<Button>().onClick += fim.EnterMenu;
                break;
            case 3:
                var jogar = new GameObject("Jogar").AddComponent<Jogar>();
                jogar.gameObject.AddComponent<Button>().onClick += jogar.EnterGame;
                break;
        }
    }

    static void Level()
    {
        var ground = Make("Ground", "Ground", 0, -1.5f);
        // Layer 8 is the only layer in the player's groundLayer mask (1 << 8 = 256), so ground
        // checks see this object and not the wall or triggers, which stay on layer 0.
        ground.layer = 8;
        // Centered at y -1.5 with height 1, the top edge is at y -1, the same y as the player's
        // ground-check offsets.
        ground.AddComponent<Collider2D>().size = new Vector2(200, 1);
        Make("Wall", "Wall", 90, 0).AddComponent<Collider2D>();
        // The player and its HUD are built here so that the GameObject.Find calls for KeyIcon,
        // KeyText and Music further down can find them.
        var player = Player();

        // Pickups stand on y 0 as trigger colliders, one every few units along x.
        Trigger<Heart>("Heart", 3);
        Trigger<Key>("Key", 4);
        Trigger<Sword>("Sword", 5);
        Trigger<Armor>("Armor", 6);
        Trigger<Dica>("Hint", 8).dica = Make("HintText");
        Trigger<FakeWall>("FakeWall", 10).fakeBackground = Make("FakeBackground", "Untagged", 10, 0);
        Trigger<FakeGround>("FakeGround", 12);
        Trigger<FakeWall2>("FakeWall2", 14);

        var skeleton = Body<SkeletonController>("Skeleton", "Skeleton", 20, 0);
        skeleton.speed = 2;
        // The patrol points lie 2 units to each side of the skeleton at x 20.
        skeleton.a = Make("SkeletonA", "Untagged", 18, 0).transform;
        skeleton.b = Make("SkeletonB", "Untagged", 22, 0).transform;
        skeleton.range = Child<SkeletonRange>("SkeletonRange", "Untagged", skeleton.gameObject);
        Child<SkeletonAttack>("SkeletonAttack", "Attack", skeleton.gameObject);
        // The drop is a Key trigger taken out of the scene and kept as a template, so x 0 is only
        // where the template sits.
        skeleton.drop = Prefab(Trigger<Key>("Key", 0));

        var ghost = Body<GhostController>("Ghost", "Ghost", 30, 2);
        ghost.life = 3;
        ghost.speed = 3;
        ghost.player = player.transform;
        ghost.range = Child<GhostRange>("GhostRange", "Untagged", ghost.gameObject);
        Child<GhostAttack>("GhostAttack", "Attack", ghost.gameObject);
        ghost.drop = Prefab(Trigger<Heart>("Heart", 0));
        // The trigger at x 28 stands before the ghost at x 30, and ghost and trigger are given
        // references to each other.
        var ghostTrigger = Sound<GhostTrigger>("GhostTrigger", 28);
        ghostTrigger.ghost = ghost.transform;
        ghostTrigger.musicGhost = Clip("Ghost");
        ghost.trigger = ghostTrigger.gameObject;

        // Built by hand instead of with Body: no Rigidbody2D and no CapsuleCollider2D, only a
        // circle trigger collider.
        var skull = Make("Skull", "Skull", 40, 3);
        skull.AddComponent<CircleCollider2D>().isTrigger = true;
        skull.AddComponent<Animator>();
        var skullController = skull.AddComponent<SkullController>();
        skullController.life = 1;
        skullController.speed = 4;
        skullController.final = Make("SkullFinal", "Untagged", 36, 0).transform;
        skullController.drop = Prefab(Trigger<Heart>("Heart", 0));
        var skullTrigger = Sound<SkullTrigger>("SkullTrigger", 38);
        skullTrigger.skull = skull.transform;
        skullTrigger.musicSkull = Clip("Skull");
        skullController.trigger = skullTrigger.gameObject;

        var hellBeast = Body<HellBeastController>("HellBeast", "Hell", 60, 0);
        hellBeast.gameObject.AddComponent<AudioSource>();
        hellBeast.life = 30;
        // Point a is 4 units to the right of the boss and point b 4 units to the left.
        hellBeast.a = Make("HellBeastA", "Untagged", 64, 0).transform;
        hellBeast.b = Make("HellBeastB", "Untagged", 56, 0).transform;
        hellBeast.musicDemon = Clip("Demon");
        hellBeast.fakeWall = Make("BossWall", "Untagged", 66, 0);
        hellBeast.fakeBackground = Make("BossBackground", "Untagged", 66, 0);
        Child<HellBeastAttack>("HellBeastAttack", "Attack", hellBeast.gameObject);
        // Prefab returns the same object, so the AudioSource, Rigidbody2D and clip added next
        // become part of the fireball template.
        var fireBall = Prefab(Trigger<FireBall>("FireBall", 0));
        fireBall.AddComponent<AudioSource>();
        fireBall.AddComponent<Rigidbody2D>();
        fireBall.GetComponent<FireBall>().musicFire = Clip("Fire");
        hellBeast.fireBall = fireBall;

        var bossTrigger = Trigger<AtivarBoss>("BossTrigger", 50);
        bossTrigger.hellBeast = hellBeast.gameObject;
        bossTrigger.key = GameObject.Find("KeyIcon");
        bossTrigger.keyText = GameObject.Find("KeyText");
        var bossMusic = Sound<MusicBoss>("BossMusic", 52);
        bossMusic.musicBoss = Clip("Boss");
        bossMusic.musicaFundo = GameObject.Find("Music");
        bossMusic.heartBoss = Make("BossHeart");
        bossMusic.textoBoss = Make("BossText");
        // The boss life text is a child of BossText, so hiding BossText two lines below also hides
        // it.
        hellBeast.textlife = Make("BossLifeText", "Untagged", 0, 0, bossMusic.textoBoss).AddComponent<TextMeshProUGUI>();
        bossMusic.heartBoss.SetActive(false);
        bossMusic.textoBoss.SetActive(false);

        Trigger<FInal>("Final", 88);
    }

    static GameObject Player()
    {
        var player = Make("Player", "Player", 0, 0);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CapsuleCollider2D>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        var controller = player.AddComponent<PlayerController>();
        controller.playerRenderer = player.AddComponent<SpriteRenderer>();
        controller.musicAttack = Clip("Attack");
        controller.speed = 5;
        controller.jumpForce = 10;
        // Bit 8 set, which matches the ground's layer.
        controller.groundLayer = 1 << 8;
        controller.groundCheckDistance = 0.2f;
        controller.groundCheckOffsetLeft = new Vector2(-0.3f, -1);
        controller.groundCheckOffsetRight = new Vector2(0.3f, -1);
        Child<PlayerAttack>("Attack", "Attack", player);

        controller.textlife = Make("LifeText").AddComponent<TextMeshProUGUI>();
        controller.textkey = Make("KeyText").AddComponent<TextMeshProUGUI>();
        // KeyIcon is kept in no field; the boss trigger finds it by name.
        Make("KeyIcon");
        controller.swordImage = Make("SwordImage");
        controller.armorImage = Make("ArmorImage");
        var music = Make("Music").AddComponent<AudioSource>();
        music.clip = Clip("Music");
        // The background music starts as soon as the level is built.
        music.Play();
        controller.musicaFundo = music.gameObject;
        controller.gameOver = Make("GameOver");
        var mainMenu = controller.gameOver.AddComponent<MainMenu>();
        // The Menu button is a child of GameOver, so it is hidden or shown together with that
        // screen, and it calls the MainMenu on GameOver.
        Make("Menu", "Untagged", 0, 0, controller.gameOver).AddComponent<Button>().onClick += mainMenu.EnterMenu;
        return player;
    }

    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, GameObject parent = null)
    {
        // The tag defaults to Untagged and z is always 0.
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        // A null parent leaves the object at the root.
        made.transform.parent = parent?.transform;
        return made;
    }

    static T Trigger<T>(string name, float x) where T : Component, new()
    {
        // Triggers always stand at y 0 with the Untagged tag; the new() constraint is there
        // because AddComponent requires it.
        var made = Make(name, "Untagged", x, 0);
        made.AddComponent<Collider2D>().isTrigger = true;
        return made.AddComponent<T>();
    }

    static T Sound<T>(string name, float x) where T : Component, new()
    {
        var trigger = Trigger<T>(name, x);
        trigger.gameObject.AddComponent<AudioSource>();
        return trigger;
    }

    static T Body<T>(string name, string tag, float x, float y) where T : Component, new()
    {
        var made = Make(name, tag, x, y);
        made.AddComponent<Rigidbody2D>();
        made.AddComponent<CapsuleCollider2D>();
        made.AddComponent<Animator>();
        return made.AddComponent<T>();
    }

    static GameObject Child<T>(string name, string tag, GameObject parent) where T : Component, new()
    {
        // The child copies its parent's position once, at creation.
        var child = Make(name, tag, parent.transform.position.x, parent.transform.position.y, parent);
        child.AddComponent<Collider2D>().isTrigger = true;
        child.AddComponent<T>();
        return child;
    }

    // A prefab is kept for Instantiate and is not itself in the scene.
    static GameObject Prefab(Component part)
    {
        // The object keeps every component, so components added later still belong to the
        // template.
        Engine.objects.Remove(part.gameObject);
        return part.gameObject;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void MenuButton(string name, System.Action onClick) => new GameObject(name).AddComponent<Button>().onClick += onClick;
}
