/*
 * Drives the two player scripts through frames on tagged boxes: the surface-gravity player
 * settles, walks and flips with e, the flip-platform player flips only on a Flipper, and each hat
 * is placed from its player's up vector.
 */
using UnityEngine;
using Xunit;

/// <summary>The surface-gravity player, the flip-platform player and their hats.</summary>
public class PlayerTests : Level
{
    [Fact]
    public void PlayerRestsMovesAndFlipsToTheCeiling()
    {
        Box("Floor", 0, -0.5f, 20, 1, "GravityChanger");
        Box("Ceiling", 0, 4.5f, 20, 1, "GravityChanger");
        ZPlayerScript player = Player(0, 2);
        Transform at = player.transform;
        // Sixty frames let the player fall from y 2 and rest on the floor, whose top is at 0, with
        // its center at its half height of 0.5.
        Run(60);
        Assert.Equal(0.5, at.position.y, 0.01);
        Assert.Equal(V(0, 1), player.playerNorm);
        Assert.Equal(at.position + player.rightDir, player.coneObjIndicatingForwardDir.transform.position);
        Run(2, "d");
        Run(5);
        Assert.True(at.position.x > 0.1f);
        // One frame with e flips the normal to point down, so the player falls to the ceiling's
        // underside at 4 and rests with its center at 3.5.
        Run(1, "e");
        Run(1);
        Assert.Equal(V(0, -1), player.playerNorm);
        Run(60);
        Assert.Equal(3.5, at.position.y, 0.01);
        Assert.Equal(V(0, -1), player.playerNorm);
    }

    [Fact]
    public void DamagingSurfaceSetsTheDangerFlagUntilTheContactEnds()
    {
        Box("Spikes", 0, -0.5f, 20, 1, "CausesDamage");
        ZPlayerScript player = Player(0, 1);
        player.bDrawDebugRays = false;
        Run(30);
        Assert.True(player.bCollideWithDanger);
        Run(1, "e");
        Run(1);
        Assert.False(player.bCollideWithDanger);
    }

    [Fact]
    public void QSwapsADAndWithoutControlKeysAreIgnoredButTriggerFlipsAndAutoMoveWork()
    {
        Box("Floor", 0, -0.5f, 40, 1, "GravityChanger");
        ZPlayerScript player = Player(0, 0.5f);
        Rigidbody body = player.rigidbody;
        // q toggles bFlipLeftRight, after which d pushes the player left.
        Run(1, "q");
        Run(1, "d");
        Assert.True(player.bFlipLeftRight);
        Assert.True(body.velocity.x < 0);
        // Without player control, q, d, a and e change neither the flag, the velocity nor the
        // normal.
        player.bIsPlayerControlled = false;
        player.bFlipFlipsLAndR = true;
        body.velocity = V(0, 0);
        Run(1, "q");
        Run(1, "d");
        Run(1, "a");
        Run(1, "e");
        Run(1);
        Assert.True(player.bFlipLeftRight);
        Assert.Equal(0, body.velocity.x, 0.001);
        Assert.Equal(V(0, 1), player.playerNorm);
        // Auto move and a trigger flip still act on the next frame without control.
        player.bAutoMoveRight = true;
        Run(1);
        Assert.True(body.velocity.x > 0);
        player.bFlipPlayerFromTrig = true;
        Run(1);
        Assert.Equal(V(0, -1), player.playerNorm);
    }

    static ZZPlayerScript ZZPlayer(float x, float y)
    {
        GameObject player = Box("PlayeR", x, y);
        player.AddComponent<Rigidbody>();
        ZZPlayerScript script = player.AddComponent<ZZPlayerScript>();
        script.coneObjIndicatingForwardDir = new GameObject("Cone");
        return script;
    }

    [Fact]
    public void FlipPlatformPlayerFlipsWithEOnAFlipperAndSkipsOneReRead()
    {
        // The Flipper is above the player and the spikes are below, so gravity pulls the player up
        // against the Flipper's underside at 1.0, leaving its center at 0.5 with the normal
        // pointing down.
        Box("Flip", 0, 1.5f, 10, 1, "Flipper").AddComponent<Flipper>();
        Box("Spikes", 0, -1.5f, 10, 1, "CausesDamage");
        ZZPlayerScript player = ZZPlayer(0, 0.4f);
        player.bDrawDebugRays = false;
        Run(80);
        Assert.Equal(V(0, -1), player.playerNorm);
        Assert.Equal(0.5, player.transform.position.y, 0.01);
        Assert.True(player.bCollidingWithFlipPlatform);
        // After e the normal points up, yet the Flipper contact holds for one more frame before it
        // clears; bEIsTrig stays set until one frame after the player comes to rest on the spikes,
        // and only then is danger read.
        Run(1, "e");
        Run(1);
        Assert.Equal(V(0, 1), player.playerNorm);
        Assert.True(player.bEIsTrig);
        Assert.True(player.bCollidingWithFlipPlatform);
        Run(1);
        Assert.False(player.bCollidingWithFlipPlatform);
        RunUntil(() => player.rigidbody.velocity.y == 0, 400);
        Assert.False(player.bCollideWithDanger);
        Assert.True(player.bEIsTrig);
        Run(1);
        Assert.False(player.bEIsTrig);
        Assert.True(player.bCollideWithDanger);
    }

    [Fact]
    public void FlipPlatformPlayerIgnoresEOffAFlipperOrWithoutControlButATriggerFlipPullsHarder()
    {
        // On a plain floor e does nothing, and it also does nothing with the Flipper flag forced
        // on but control off.
        Box("Floor", 0, -0.5f, 10, 1, "GravityChanger");
        ZZPlayerScript player = ZZPlayer(0, 0.5f);
        Run(1, "e");
        Run(1);
        Assert.Equal(V(0, 1), player.playerNorm);
        player.bCollidingWithFlipPlatform = true;
        player.bIsPlayerControlled = false;
        Run(1, "e");
        Run(1);
        Assert.Equal(V(0, 1), player.playerNorm);
        // With gravity at zero, the upward velocity after a trigger flip shows that the flip
        // pushes the player by itself.
        player.gravityVal = 0;
        player.bFlipPlayerFromTrig = true;
        Run(1);
        Assert.True(player.rigidbody.velocity.y > 0);
    }

    [Fact]
    public void HatsStayAlongThePlayersUpFacingAgainstIt()
    {
        ZPlayerScript player = Player(0, 0);
        ZZPlayerScript other = ZZPlayer(5, 0);
        player.gravityVal = other.gravityVal = 0;
        GameObject hat = new GameObject("Hat"), otherHat = new GameObject("ZZHat");
        hat.AddComponent<ZHatScript>().Player = player.gameObject;
        otherHat.AddComponent<ZZHatScript>().Player = other.gameObject;
        // The first frame places the hats; after the normals change, each hat sits 1.5 along its
        // player's up vector and faces against it.
        Run(1);
        player.playerNorm = V(1, 0);
        other.playerNorm = V(0, -1);
        Run(1);
        Assert.Equal(V(1.5f, 0), hat.transform.position);
        Assert.Equal(V(-1, 0), hat.transform.forward);
        Assert.Equal(V(5, -1.5f), otherHat.transform.position);
        Assert.Equal(V(0, 1), otherHat.transform.forward);
    }
}
