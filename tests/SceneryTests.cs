/*
 * Runs the moving-scenery scripts frame by frame and checks where they have moved, and that a
 * crumbling platform survives until its timer ends after a falling body lands on it.
 */
using UnityEngine;
using Xunit;

/// <summary>Moving scenery and the crumbling platform.</summary>
public class SceneryTests : Level
{
    [Fact]
    public void RotateTurnsByRotateVecEachFrame()
    {
        GameObject spinner = new GameObject("Spinner");
        spinner.AddComponent<Rotate>().rotateVec = V(0, 30);
        Run(1);
        // Each frame adds 30 degrees of yaw: after one frame forward is (sin 30, 0, cos 30), and
        // after three frames, at 90 degrees, it points along x.
        Assert.Equal(V(0.5f, 0, 0.8660254f), spinner.transform.forward);
        Run(2);
        Assert.Equal(V(1, 0), spinner.transform.forward);
    }

    [Fact]
    public void CrumblingPlatformGoesTimeToDestroySecondsAfterThePlayerLands()
    {
        Box("Crumbly", 0, 0).AddComponent<DestroyAfterTime>().timeToDestroy = 1;
        Body(0, 1.1f, 0, -5);
        // With a one-second timer, the platform is still there after 45 frames and gone after 55,
        // which bounds the landing time plus the timer.
        Run(45);
        Assert.NotNull(GameObject.Find("Crumbly"));
        Run(10);
        Assert.Null(GameObject.Find("Crumbly"));
    }

    [Fact]
    public void MovingPlatformGoesToPointBAndBackForever()
    {
        GameObject platform = Box("Platform", 0, 0);
        MovinPlatform mover = platform.AddComponent<MovinPlatform>();
        mover.AtoB = 1;
        mover.BtoA = 1;
        mover.pointB = new GameObject("B").transform;
        mover.pointB.position = V(3, 0);
        // Half of the one-second AtoB leg takes 25 frames, so these tests expect 50 frames per
        // second.
        Run(25);
        Assert.Equal(V(1.5f, 0), platform.transform.position);
        Run(25);
        Assert.Equal(V(3, 0), platform.transform.position);
        Run(170);
        Assert.Equal(V(0, 0), platform.transform.position);
        Run(150);
        Assert.Equal(V(3, 0), platform.transform.position);
    }

    [Fact]
    public void InterpolateYBobsBetweenItsStartAndYDisplacementAbove()
    {
        GameObject bob = new GameObject("Bob");
        InterpolateY mover = bob.AddComponent<InterpolateY>();
        mover.yDisplacement = 2;
        RunUntil(() => !mover.bGoUp);
        Assert.InRange(bob.transform.position.y, 1.75f, 2);
        RunUntil(() => mover.bGoUp);
        Assert.InRange(bob.transform.position.y, 0, 0.25f);
    }
}
