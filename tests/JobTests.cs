/*
 * Plays each numbered job end to end: a test usually calls Level to load scenes 1 and 2, feeds
 * input through Input.held, Press (a key held for one frame) and Aim (the cursor over a world
 * point), advances the game with Frames, then checks components found by name or type. Play's
 * constructor resets Host and grapple.grappling before each test; J18 to J20 build their own
 * objects instead of loading the level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>One test a job of ../shared/JOBS.md, by its number.</summary>
public class JobTests : Play
{
    static Vector3 At(GameObject g) => g.transform.position;

    [Fact]
    public void J01_StartGameLoadsTheLevelThenAddsTheHud()
    {
        // Scene 0 is the menu; one frame after StartGame it must be gone and scenes 1 and 2
        // loaded, in that order.
        SceneManager.LoadScene(0);
        Find<MainMenu>().StartGame();
        Frames(1);
        Assert.Equal(new[] { 1, 2 }, SceneManager.loaded);
        Assert.Null(Find<MainMenu>());
        Assert.NotNull(GameObject.Find("Player"));
        Assert.NotNull(Find<LocationText>());
    }

    [Fact]
    public void J02_RBringsTheLevelBackAsNew()
    {
        // Moving the player first lets the later x == 0 check show that R rebuilt the level
        // instead of keeping the old player.
        Level().transform.position = new Vector3(7, 0.5f, 0);
        Press(KeyCode.R);
        Frames(1);
        Assert.Equal(new[] { 1, 2 }, SceneManager.loaded);
        Assert.Single(Object.FindObjectsOfType<PlayerController>());
        Assert.Equal(0, At(GameObject.Find("Player")).x, 2);
    }

    [Fact]
    public void J03_WalkAcceleratesShowsTheParticleAndTurns()
    {
        var player = Level();
        Input.held.Add(KeyCode.D);
        Frames(20);
        var walker = player.GetComponent<PlayerController>();
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.x > 1);
        Assert.True(walker.anim.GetBool("Walking"));
        Assert.True(walker.Walkparticle.activeSelf);
        Input.held.Remove(KeyCode.D);
        Input.held.Add(KeyCode.A);
        Frames(30);
        // Facing is read from the sign of localScale.x, which must be -1 after 30 frames of A.
        Assert.Equal(-1, player.transform.localScale.x);
    }

    [Fact]
    public void J04_WOnTheGroundJumpsWithJumpForce()
    {
        var player = Level();
        Press(KeyCode.W);
        // The velocity is read right after the one-frame press, so the jump must set velocity.y to
        // exactly 10 within that frame.
        Assert.Equal(10, player.GetComponent<Rigidbody2D>().velocity.y);
        Frames(10);
        Assert.True(At(player).y > 1);
    }

    [Fact]
    public void J05_TheGunTurnsToTheCursorAndTheBulletFliesThere()
    {
        Level();
        Aim(3, 4);
        Press(KeyCode.Mouse0);
        var bullet = Find<Bullet>().transform;
        var from = Find<Gun>().shootpoint.position;
        Assert.Equal(from.x, bullet.position.x, 3);
        Assert.NotNull(GameObject.Find("Muzzle flash"));
        Frames(6);
        var way = bullet.position - from;
        // Six frames on, the bullet must be about 5 units out along the angle from the shootpoint
        // to (3, 4).
        Assert.Equal(5, Vector2.Distance(bullet.position, from), 1);
        Assert.Equal(Mathf.Atan2(4 - from.y, 3 - from.x), Mathf.Atan2(way.y, way.x), 2);
    }

    [Fact]
    public void J06_BulletsSparkInTheColourOfWhatTheyHit()
    {
        Level();
        Bug().GetComponent<Bug_Controller>().enabled = false;
        Aim(10, 2);
        Press(KeyCode.Mouse0);
        Frames(20);
        // From 100, as J07 checks, one bullet leaves 75, so a hit costs 25; the spark off the bug
        // has green 0.8.
        Assert.Equal(75, Bug().GetComponent<Killedbyplayer>().Health);
        Assert.Equal(0.8f, GameObject.Find("Hit spark").GetComponent<ParticleSystem>().startColor.g);
        Assert.Null(Find<Bullet>());
        Frames(40);
        // The shot up at (0, 5) hits no enemy and must spark with green 0.5, so the spark colour
        // depends on what was hit.
        Aim(0, 5);
        Press(KeyCode.Mouse0);
        Frames(10);
        Assert.Equal(0.5f, GameObject.Find("Hit spark").GetComponent<ParticleSystem>().startColor.g);
        Assert.Null(Find<Bullet>());
    }

    [Fact]
    public void J07_AStabHitsOnceInItsWindowAndClicksDuringItDoNothing()
    {
        Level();
        Bug().GetComponent<Bug_Controller>().enabled = false;
        Bug().transform.position = new Vector3(1.2f, 0.5f, 0);
        Aim(-5, 5);
        Press(KeyCode.Mouse0);
        Assert.True(Find<Knife>().anim.GetBool("Attack"));
        Frames(10);
        Press(KeyCode.Mouse0);
        Frames(9);
        // Press, 10 frames, press, 9 frames: 21 frames in there is no damage yet and the second
        // click has added nothing; by frame 41 exactly one hit of 50 has landed and the knife's
        // flag and collider are off.
        Assert.Equal(100, Bug().GetComponent<Killedbyplayer>().Health);
        Frames(20);
        Assert.Equal(50, Bug().GetComponent<Killedbyplayer>().Health);
        Assert.False(Find<Knife>().anim.GetBool("Attack"));
        Assert.False(Find<Knife>().GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void J08_TheBarShowsAfterDamageAndAtZeroTheEnemyGoes()
    {
        Level();
        var enemy = Bug().GetComponent<Killedbyplayer>();
        var bar = enemy.HealthSlider.transform.parent.gameObject;
        Assert.False(bar.activeSelf);
        enemy.Health -= 30;
        Frames(1);
        Assert.True(bar.activeSelf);
        // 100 - 30 = 70 is shown as fillAmount 0.7, so the fill is Health out of 100.
        Assert.Equal(0.7f, enemy.HealthSlider.fillAmount, 3);
        enemy.Health = 0;
        Frames(1);
        Assert.Null(Bug());
        var turn = GameObject.Find("Splatter").transform.right;
        // The splatter's right vector must point between about -135 and -71 degrees, mostly
        // downward.
        Assert.InRange(Mathf.Atan2(turn.y, turn.x) * Mathf.Rad2Deg, -135.01f, -70.99f);
    }

    [Fact]
    public void J09_TheBugPatrolsAtPatrolspeed()
    {
        Level();
        Frames(30);
        var bug = At(Bug());
        // After Level's 2 frames and 30 more, the bug must be about 1 from x 10 on either side,
        // with y unchanged at 2.
        Assert.Equal(1, System.Math.Abs(bug.x - 10), 1);
        Assert.Equal(2, bug.y, 3);
    }

    [Fact]
    public void J10_AHookOnAWallHoldsThePlayerAndLettingGoEndsIt()
    {
        var player = Level();
        var joint = player.GetComponent<SpringJoint2D>();
        Aim(0, 5);
        Input.held.Add(KeyCode.Mouse1);
        Frames(12);
        Assert.True(grapple.grappling);
        Assert.True(joint.enabled);
        // Aiming straight up at (0, 5) must hook within 12 frames and anchor the player's joint at
        // the hook's height.
        Assert.Equal(Find<hook>().transform.position.y, joint.connectedAnchor.y);
        Assert.True(player.GetComponent<LineRenderer>().enabled);
        joint.distance = 3;
        Frames(6);
        // Distance 3 drops to 2.3 in six frames, about 0.7, and after 60 more it rests between 0.8
        // and 1.
        Assert.Equal(2.3f, joint.distance, 2);
        Frames(60);
        Assert.InRange(joint.distance, 0.8f, 1);
        Assert.True(At(player).y > 1);
        Input.held.Remove(KeyCode.Mouse1);
        Frames(1);
        Assert.False(grapple.grappling || joint.enabled || player.GetComponent<LineRenderer>().enabled);
        Assert.Null(Find<hook>());
    }

    [Fact]
    public void J11_AHookedEnemyIsPulledInAndLetGoUpright()
    {
        var player = Level();
        Bug().transform.position = new Vector3(4, 2, 0);
        Aim(4, 2);
        Input.held.Add(KeyCode.Mouse1);
        Frames(10);
        var body = Bug().GetComponent<Rigidbody2D>();
        // A hooked bug loses its controller and constraints and gets its own joint; hooking an
        // enemy does not set grapple.grappling.
        Assert.False(Bug().GetComponent<Bug_Controller>().enabled);
        Assert.Equal(RigidbodyConstraints2D.None, body.constraints);
        Assert.NotNull(Bug().GetComponent<SpringJoint2D>());
        Assert.False(grapple.grappling);
        float before = Vector2.Distance(At(Bug()), At(player));
        Frames(15);
        Assert.True(Vector2.Distance(At(Bug()), At(player)) < before - 1);
        Input.held.Remove(KeyCode.Mouse1);
        Frames(1);
        Assert.Null(Bug().GetComponent<SpringJoint2D>());
        Assert.True(Bug().GetComponent<Bug_Controller>().enabled);
        // Release removes the joint and brings back the controller and the FreezePositionX |
        // FreezeRotation constraints.
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation, body.constraints);
    }

    [Fact]
    public void J12_SpacePinsTimeSlowAndItRecoversAfter()
    {
        Level();
        Input.held.Add(KeyCode.Space);
        Frames(30);
        Assert.Equal(0.05f, Time.timeScale);
        Assert.True(Camera.main.GetComponent<Animator>().GetBool("Slow"));
        Input.held.Remove(KeyCode.Space);
        Frames(30);
        Assert.False(Camera.main.GetComponent<Animator>().GetBool("Slow"));
        // Recovery is gradual: 30 frames after release timeScale lies in 0.3 to 0.9, and 30 more
        // bring it to exactly 1.
        Assert.InRange(Time.timeScale, 0.3f, 0.9f);
        Frames(30);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J13_POrNoHealthRespawnsWithTheDeathParticle()
    {
        var player = Level();
        player.transform.position = new Vector3(3, 0.5f, 0);
        Press(KeyCode.P);
        // P respawns within the pressed frame at x 0, the spawn point when no checkpoint was
        // touched.
        Assert.Equal(0, At(player).x);
        Assert.NotNull(GameObject.Find("Death particle"));
        player.transform.position = new Vector3(3, 0.5f, 0);
        // Zero in the static PlayerHealth.health gives the same respawn by the next frame and
        // refills it to 100.
        PlayerHealth.health = 0;
        Frames(1);
        Assert.Equal(0, At(player).x);
        Assert.Equal(100, PlayerHealth.health);
    }

    [Fact]
    public void J14_ATouchedCheckpointIsWhereThePlayerComesBack()
    {
        var player = Level();
        player.transform.position = new Vector3(-4, 0.5f, 0);
        // Three frames at x -4 touch a checkpoint there, so P then returns the player to -4 rather
        // than 0.
        Frames(3);
        player.transform.position = new Vector3(3, 0.5f, 0);
        Press(KeyCode.P);
        Assert.Equal(-4, At(player).x);
    }

    [Fact]
    public void J15_ADeathZoneRespawnsThePlayer()
    {
        var player = Level();
        player.transform.position = new Vector3(15.2f, 0.5f, 0);
        Frames(3);
        Assert.Equal(0, At(player).x);
    }

    [Fact]
    public void J16_ASignTypesItsCaptionIgnoresOthersThenClears()
    {
        var player = Level();
        var text = Find<LocationText>().Text;
        player.transform.position = new Vector3(4, 0.5f, 0);
        Frames(3);
        // After three frames only the leading '~' is typed; 40 more finish '~Crypt~'.
        Assert.Equal("~", text.text);
        Frames(40);
        Assert.Equal("~Crypt~", text.text);
        player.transform.position = new Vector3(0, 0.5f, 0);
        Frames(3);
        Find<Sign>().Location = "Tower";
        player.transform.position = new Vector3(4, 0.5f, 0);
        Frames(3);
        // Touching the sign again with Location now Tower leaves '~Crypt~' in place, and 240
        // frames later the text is empty.
        Assert.Equal("~Crypt~", text.text);
        Frames(240);
        Assert.Equal("", text.text);
    }

    [Fact]
    public void J17_TheCameraEasesTowardThePlayerPlusTheOffset()
    {
        var player = Level();
        player.transform.position = new Vector3(5, 0.5f, 0);
        Frames(3);
        float x = At(Camera.main.gameObject).x;
        // Three frames after the player moves to x 5 the camera is only part way; 120 frames later
        // it sits at x 5 and z -10, so the offset is about 0 in x and -10 in z.
        Assert.InRange(x, 0.1f, 4);
        Frames(120);
        Assert.Equal(5, At(Camera.main.gameObject).x, 1);
        Assert.Equal(-10, At(Camera.main.gameObject).z, 1);
    }

    [Fact]
    public void J18_AParallaxLayerFollowsByItsEffectAndRepeats()
    {
        var cam = new GameObject("Cam");
        var layer = new GameObject("Layer");
        layer.AddComponent<SpriteRenderer>().bounds.size = new Vector3(4, 4, 0);
        var parallax = layer.AddComponent<Parallax>();
        parallax.cam = cam;
        parallax.parallexEffect = 0.5f;
        cam.transform.position = new Vector3(3, 0, 0);
        Frames(2);
        // Effect 0.5 with the camera at x 3 puts the layer at 1.5, half the camera's move.
        Assert.Equal(1.5f, At(layer).x, 3);
        cam.transform.position = new Vector3(10, 0, 0);
        Frames(3);
        // At camera x 10 the layer is at 9, which is 10 × 0.5 plus the 4-unit sprite width, so it
        // has jumped ahead once to repeat.
        Assert.Equal(9, At(layer).x, 3);
    }

    [Fact]
    public void J19_StayontransformFollowsOnBothAxesOrOneAlone()
    {
        var target = new GameObject("Target");
        target.transform.position = new Vector3(2, 3, 0);
        var follower = new GameObject("Follower").AddComponent<Stayontransform>();
        follower.Transformsticktoo = target.transform;
        follower.Offset = new Vector3(1, 1, 0);
        Frames(2);
        Assert.Equal(new Vector3(3, 4, 0), At(follower.gameObject));
        follower.onlyX = true;
        Frames(2);
        // With onlyX, x follows to 2 + 1 = 3 while y becomes the offset alone, 1.
        Assert.Equal(new Vector3(3, 1, 0), At(follower.gameObject));
        follower.onlyX = false;
        follower.onlyY = true;
        Frames(2);
        // onlyY mirrors it: x is the offset alone, 1, and y follows to 3 + 1 = 4.
        Assert.Equal(new Vector3(1, 4, 0), At(follower.gameObject));
    }

    [Fact]
    public void J20_DestroyaftertimeRemovesItselfOrTheObjectItNames()
    {
        var self = new GameObject("Self").AddComponent<Destroyaftertime>();
        self.destroyself = true;
        self.when = 0.5f;
        var other = new GameObject("Other").AddComponent<Destroyaftertime>();
        other.Objecttoodestroy = new GameObject("Named");
        other.when = 0.5f;
        Frames(25);
        // Both timers are 0.5: after 25 frames Named survives; by 35, Self has removed its own
        // object and Other has removed only Named while staying itself.
        Assert.NotNull(GameObject.Find("Named"));
        Frames(10);
        Assert.Null(GameObject.Find("Self"));
        Assert.Null(GameObject.Find("Named"));
        Assert.NotNull(GameObject.Find("Other"));
    }
}
