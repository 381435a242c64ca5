/*
 * Builds each scene in code: All holds one builder per build index (menu, level, HUD), and
 * SceneManager.LoadScene calls the builder for the index it is given. Every object a builder makes
 * goes through Make, which creates it inactive and queues it in made, so its components can be
 * wired together before any Awake runs. Activate then switches the queued objects on in creation
 * order and empties the queue. Prefabs are taken back out of the queue, so they stay inactive and
 * serve only as originals for Instantiate, while Block and Box add the solid or trigger boxes and
 * the placeholder colours.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes by build index, built in code with blank placeholder art (colours and sizes only), where
/// the engine would load them from the project's scene files.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Index 0 is the menu, 1 the level and 2 the HUD, in the order of this array.
    /// </summary>
    public static readonly Action[] All = { Menu, Level, Hud };
    /// <summary>
    /// Each layer number serves both as an object's layer and as a mask bit, so GroundLayer 8
    /// becomes the mask 1 &lt;&lt; 8 = 256.
    /// </summary>
    const int GroundLayer = 8, PlayerLayer = 9, EnemyLayer = 10;
    /// <summary>
    /// Objects made since the last Activate, waiting to be switched on.
    /// </summary>
    static readonly List<GameObject> made = new();

    static void Menu()
    {
        Make("Main Camera", 0, 0).AddComponent<Camera>();
        Make("Menu", 0, 0).AddComponent<MainMenu>();
        Activate();
    }

    static void Level()
    {
        // Positions are box centres: the ground, centred at (20, -1) and 80 by 2, spans x -20 to
        // 60 with its top at y 0. Only the ground is on GroundLayer, so only it counts for the
        // player's ground check.
        Block("Ground", "Wall", 20, -1, 80, 2, new Color(0.4f, 0.3f, 0.2f)).layer = GroundLayer;
        Block("Block", "Wall", 0, 5, 4, 1, new Color(0.5f, 0.5f, 0.5f));
        Block("Far wall", "Wall", 30, 3, 1, 6, new Color(0.5f, 0.5f, 0.5f));
        var spawn = Make("Spawn", 0, 0.5f);
        var deathparticle = Prefab("Death particle", 1);
        var hitparticle = Prefab("Hit spark", 0.5f);
        var muzzleflash = Prefab("Muzzle flash", 0.1f);
        var splatter = Prefab("Splatter", 5);
        // Zero seconds gives a plain prefab with no particle system or timer, as the hook and the
        // bullet use.
        var hookprefab = Prefab("Hook", 0);
        hookprefab.tag = "Hook";
        Box(hookprefab, 0.2f, 0.2f, true);
        hookprefab.AddComponent<hook>();
        var bulletprefab = Prefab("Bullet", 0);
        Box(bulletprefab, 0.8f, 0.8f, true);
        var bullet = bulletprefab.AddComponent<Bullet>();
        // Values set on a prefab's components reach each copy, because the stub's Instantiate
        // clones every component member by member.
        bullet.dmg = 25;
        bullet.hitparticle = hitparticle;

        // Centred at y 0.5 with a 1 by 1 box, the player's bottom edge rests on the ground's top
        // at y 0.
        var player = Make("Player", 0, 0.5f);
        player.tag = "Player";
        player.layer = PlayerLayer;
        player.AddComponent<Rigidbody2D>();
        Box(player, 1, 1, false);
        var controller = player.AddComponent<PlayerController>();
        controller.anim = player.AddComponent<Animator>();
        controller.JumpForce = 10;
        controller.slowspeed = 10;
        controller.checkRadius = 0.1f;
        // Half a unit below the player's centre is its bottom edge; an OverlapCircle there with
        // radius 0.1 finds the ground when that edge is within 0.1 of it.
        controller.groundcheck = Make("Ground check", 0, -0.5f, player.transform).transform;
        controller.whatIsGround = 1 << GroundLayer;
        controller.Walkparticle = Make("Walk particle", 0, -0.5f, player.transform);
        controller.HorizontalDampingTurn = 0.9f;
        controller.HorizontalDampingStop = 0.8f;
        controller.HorizontalDampingBasic = 0.5f;
        controller.HorizontalDampingInAir = 0.5f;
        var health = player.AddComponent<PlayerHealth>();
        health.maxhealth = 100;
        health.spawnposition = spawn.transform;
        health.deathparticle = deathparticle;
        var joint = player.AddComponent<SpringJoint2D>();
        // The joint starts off; the physics step pulls only through enabled springs, so the player
        // hangs from nothing until the joint is turned on.
        joint.enabled = false;
        joint.distance = 4;
        player.AddComponent<LineRenderer>().enabled = false;
        var arm = Make("Arm", 0, 0.2f, player.transform);
        player.AddComponent<grapple>().grappleprefab = hookprefab;
        var gun = arm.AddComponent<Gun>();
        // The shoot point is a child of the arm, 0.6 along the arm's x axis.
        gun.shootpoint = Make("Shoot point", 0.6f, 0, arm.transform).transform;
        gun.bullet = bulletprefab;
        gun.muzzleflash = muzzleflash;
        var knifeobject = Make("Knife", 0.8f, 0, player.transform);
        Box(knifeobject, 0.8f, 1, true);
        var knife = knifeobject.AddComponent<Knife>();
        knife.dmg = 50;
        knife.anim = knifeobject.AddComponent<Animator>();

        var checkpoint = Make("Checkpoint", -4, 1);
        Box(checkpoint, 1, 2, true);
        checkpoint.AddComponent<Checkpoint>();
        var sign = Make("Sign", 4, 1);
        Box(sign, 1, 2, true);
        sign.AddComponent<Sign>().Location = "Crypt";
        // A solid block, not a trigger, spanning x 15 to 17 and y 0 to 1, resting on the ground.
        Block("Death zone", "Untagged", 16, 0.5f, 2, 1, new Color(1, 0, 0)).AddComponent<Deathcollider>();

        var bar = Make("Health bar", 10, 3).AddComponent<Stayontransform>();
        // The fill image is a child of the bar, so the bar's active state shows or hides it.
        var fill = Make("Fill", 0, 0, bar.transform).AddComponent<Image>();
        var bug = Block("Bug", "Enemy", 10, 2, 1, 1, new Color(0.2f, 0.8f, 0.2f), true);
        bug.layer = EnemyLayer;
        var body = bug.AddComponent<Rigidbody2D>();
        // With no gravity and a frozen x, the physics step moves this body only along y, by its
        // velocity.
        body.gravityScale = 0;
        body.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
        var bugcontroller = bug.AddComponent<Bug_Controller>();
        // The patrol points lie two units either side of the bug's x of 10, at its height.
        bugcontroller.patrolpoints = new[] { Make("Patrol point", 8, 2).transform, Make("Patrol point", 12, 2).transform };
        bugcontroller.playercheck = bug.transform;
        bugcontroller.checkRadius = 3;
        // The bug looks for the player within 3 units of itself, on the player's layer only.
        bugcontroller.whatIsPlayer = 1 << PlayerLayer;
        bugcontroller.patrolspeed = 2;
        bugcontroller.attackspeed = 4;
        var enemy = bug.AddComponent<Killedbyplayer>();
        enemy.Maxhealth = 100;
        enemy.deathsplatter = splatter;
        enemy.HealthSlider = fill;
        bar.Transformsticktoo = bug.transform;
        // One unit above the bug, which puts the bar at (10, 3), where it was made.
        bar.Offset = new Vector3(0, 1, 0);

        var cam = Make("Main Camera", 0, 1.5f);
        // Make leaves z at 0, so the camera is moved back to z -10 here.
        cam.transform.localPosition = new Vector3(0, 1.5f, -10);
        cam.AddComponent<Camera>();
        var follow = cam.AddComponent<CameraController>();
        follow.offset = new Vector3(0, 1, -10);
        follow.smoothSpeed = 5;
        var background = Make("Background", 0, 2);
        // Stands in for a sprite's size, 20 by 10 units, since there is no art to measure.
        background.AddComponent<SpriteRenderer>().bounds.size = new Vector3(20, 10, 0);
        var parallax = background.AddComponent<Parallax>();
        parallax.cam = cam;
        parallax.parallexEffect = 0.5f;
        var game = Make("Game", 0, 0);
        game.AddComponent<Game_Manager>();
        var timemanager = game.AddComponent<TimeManager>();
        var slow = game.AddComponent<SlowMotion>();
        slow.timemanager = timemanager;
        // The camera's Animator is handed to SlowMotion, and the host prints its Slow flag.
        slow.Cameraanim = cam.AddComponent<Animator>();
        Activate();
    }

    static void Hud()
    {
        var caption = Make("Caption", 0, 0);
        // The label component gets the text component on its own object.
        caption.AddComponent<LocationText>().Text = caption.AddComponent<TextMeshProUGUI>();
        Activate();
    }

    /// <summary>Made inactive, so that its scripts get their fields before Awake, as a loaded scene does.</summary>
    static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        made.Add(g);
        // The parent is set before the position, so x and y are taken relative to it, as for the
        // ground check under the player.
        if (parent != null) g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static void Activate()
    {
        // Switching an object on wakes it and its active children, so each script gets Awake once
        // its fields are set; a child made after its parent is woken when its own turn comes.
        foreach (var g in made) g.SetActive(true);
        made.Clear();
    }

    /// <summary>An inactive object for Instantiate; the ones that show for a while remove themselves.</summary>
    static GameObject Prefab(string name, float seconds)
    {
        var g = Make(name, 0, 0);
        // Taken out of the queue so Activate never switches it on: the prefab stays inactive, its
        // scripts never Awake, and only its copies run.
        made.Remove(g);
        if (seconds == 0) return g;
        g.AddComponent<ParticleSystem>();
        var remove = g.AddComponent<Destroyaftertime>();
        remove.destroyself = true;
        remove.when = seconds;
        return g;
    }

    static void Box(GameObject g, float width, float height, bool trigger)
    {
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        // Trigger boxes only report overlaps; solid ones are also pushed apart by the physics
        // step.
        box.isTrigger = trigger;
    }

    static GameObject Block(string name, string tag, float x, float y, float width, float height, Color color, bool trigger = false)
    {
        var g = Make(name, x, y);
        g.tag = tag;
        Box(g, width, height, trigger);
        g.AddComponent<SpriteRenderer>().color = color;
        return g;
    }
}
