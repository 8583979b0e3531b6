/*
 * Builds a life bar tied to a player and a camera, then runs frames and reads the bar's life
 * value, width, texture scale and place to check that life drains in danger, regains up to a
 * ceiling and resets below the minimum.
 */
using UnityEngine;
using Xunit;

/// <summary>The life bar.</summary>
public class LifeBarTests : Level
{
    static LifeBarScript Bar(ZPlayerScript player, ZCameraScript cam)
    {
        GameObject bar = new GameObject("LifeBar");
        // The tests read this x scale as the life value, so a width of 10 here matches the full
        // life they expect.
        bar.transform.localScale = V(10, 1, 1);
        bar.AddComponent<Renderer>();
        LifeBarScript life = bar.AddComponent<LifeBarScript>();
        life.Player = player.gameObject;
        life.Cam = (Camera)cam.gameObject.GetComponent(typeof(Camera));
        life.DisplacementFromCamera = V(-5, 4, 20);
        return life;
    }

    [Fact]
    public void LifeDrainsInDangerRegainsUpToTheMaxAndStaysByTheCamera()
    {
        Box("Spikes", 0, -0.5f, 10, 1, "CausesDamage");
        ZPlayerScript player = Player(0, 0.5f);
        ZCameraScript cam = Cam();
        LifeBarScript life = Bar(player, cam);
        Run(5);
        // From a starting 10, five frames on the spikes leave 8.5, a drain of 0.3 per frame.
        Assert.Equal(8.5, life.currPlayerLifeVal, 0.001);
        Assert.Equal(8.5, life.transform.localScale.x, 0.001);
        Assert.Equal(8.5, life.renderer.material.mainTextureScale.x, 0.001);
        Assert.Equal(cam.transform.position + life.DisplacementFromCamera, life.transform.position);
        Run(1, "e");
        Run(4);
        Assert.Equal(8.2, life.currPlayerLifeVal, 0.001);
        Run(30);
        float full = life.currPlayerLifeVal;
        Run(1);
        // Thirty frames out of danger must bring the value to at least 10, and the next frame must
        // not change it.
        Assert.True(full >= 10);
        Assert.Equal(full, life.currPlayerLifeVal);
    }

    [Fact]
    public void BelowTheMinimumThePlayerIsResetAndLifeRefilled()
    {
        Box("Spikes", 0, -0.5f, 40, 1, "CausesDamage");
        ZPlayerScript player = Player(0, 0.5f);
        LifeBarScript life = Bar(player, Cam());
        life.playerLifeMin = 8;
        Run(3, "d");
        Run(3);
        Assert.True(player.transform.position.x > 0.2f);
        Run(1);
        Assert.Equal(10, life.currPlayerLifeVal);
        Assert.Equal(10, life.transform.localScale.x);
        Assert.Equal(0, player.transform.position.x, 0.001);
    }
}
