using UnityEngine;
using Xunit;

/// <summary>J1 the surface-gravity player, J2 the flip-platform player and J3 their hats.</summary>
public class PlayerTests : Level
{
    [Fact]
    public void PlayerRestsMovesAndFlipsToTheCeiling()
    {
        Box("Floor", 0, -0.5f, 20, 1, "GravityChanger");
        Box("Ceiling", 0, 4.5f, 20, 1, "GravityChanger");
        ZPlayerScript player = Player(0, 2);
        Transform at = player.transform;
        Run(60);
        Assert.Equal(0.5, at.position.y, 0.01);
        Assert.Equal(V(0, 1), player.playerNorm);
        Assert.Equal(at.position + player.rightDir, player.coneObjIndicatingForwardDir.transform.position);
        Run(2, "d");
        Run(5);
        Assert.True(at.position.x > 0.1f);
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
        Run(30);
        Assert.True(player.bCollideWithDanger);
        Run(1, "e");
        Run(1);
        Assert.False(player.bCollideWithDanger);
    }
}
