/*
 * Checks the smaller rules the jobs rest on with the same Play helpers: cutting a jump short, a
 * parent taken down with its child, and the bug's chase switch.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void LettingWGoWhileRisingKeepsSeventyPercentAndThereIsNoJumpInTheAir()
    {
        var body = Level().GetComponent<Rigidbody2D>();
        Press(KeyCode.W);
        Frames(1);
        // W held for one frame gives 10; after letting go and one more frame the upward speed is
        // 6.5 to 7, near 70 percent of 10.
        Assert.InRange(body.velocity.y, 6.5f, 7);
        Frames(5);
        float rising = body.velocity.y;
        Press(KeyCode.W);
        // Pressing W again while still rising adds no jump, so the speed keeps falling.
        Assert.True(body.velocity.y < rising);
    }

    [Fact]
    public void KillparentTakesTheParentWithIt()
    {
        var parent = new GameObject("Parent");
        var child = new GameObject("Child");
        child.transform.parent = parent.transform;
        child.AddComponent<Killedbyplayer>().killparent = true;
        Frames(1);
        Assert.Null(GameObject.Find("Parent"));
    }

    [Fact]
    public void ABugChasesAPlayerInReachOnlyWhenItFollows()
    {
        var player = Level();
        var bug = Bug().GetComponent<Bug_Controller>();
        player.transform.position = new Vector3(10, 0.5f, 0);
        Frames(15);
        Assert.Equal(player, bug.player);
        Assert.True(bug.transform.position.y < 1.2f);
        bug.followplayerwhenclose = false;
        bug.transform.position = new Vector3(10, 2, 0);
        Frames(15);
        // With followplayerwhenclose off, the bug put back at (10, 2) stays at y 2 instead of
        // dropping toward the player.
        Assert.Equal(2, bug.transform.position.y, 3);
    }
}
