using UnityEngine;
using Xunit;

/// <summary>The follow camera, its pause menu, camera blocks, and the offset and glide camera triggers.</summary>
public class CameraTests : Level
{
    [Fact]
    public void CameraFollowsPlayeRTogglesZoomAndLoadsLevelsByKey()
    {
        new GameObject("PlayeR").transform.position = V(3, 2);
        ZCameraScript cam = Cam();
        Run(1);
        // Assert.Equal compares these with the Vector3 tolerance, since Vector3.Equals calls ==.
        Assert.Equal(V(3, 12, -1), cam.transform.position);
        Run(2, "1");
        Assert.True(cam.bCameraOut);
        Run(1);
        // The empty frame makes the next 1 a new press: Input reports a key down only when the key
        // was not held in the frame before.
        Run(1, "1");
        Assert.False(cam.bCameraOut);
        Run(1, "x");
        Assert.Equal(1, Application.loadedLevel);
        Run(1, "k");
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void ReleasingEscapePausesAndResumesOutsideMenuLevels()
    {
        ZCameraScript cam = Paused();
        // At timeScale 0, Engine.Frame gives deltaTime 0 and skips the physics step.
        Assert.Equal(0, Time.timeScale);
        Run(1);
        Assert.True(Screen.showCursor);
        Run(1, "escape");
        Run(1);
        Assert.False(cam.bPaused);
        Assert.Equal(1, Time.timeScale);
        Run(1);
        Assert.False(Screen.showCursor);
        // Application.Quit only logs in the stub, so the scene keeps running for the check on the
        // following frame.
        cam.bIsMenuLevel = true;
        Assert.Contains("Quit", Logged(() => Run(1, "escape")));
        Run(1);
        Assert.False(cam.bPaused);
    }

    static ZCameraScript Paused()
    {
        new GameObject("PlayeR");
        ZCameraScript cam = Cam();
        Assert.DoesNotContain("Quit", Logged(() => Run(1, "escape")));
        Run(1);
        Assert.True(cam.bPaused);
        return cam;
    }

    /// <summary>
    /// A click frame holds no keys, so a key held in the frame before reads as released (GetKeyUp)
    /// in it.
    /// </summary>
    static void Click(float x, float y) => Engine.Frame(new Vector2(x, y));

    [Fact]
    public void PauseMenuOpensAndClosesItsPanels()
    {
        ZCameraScript cam = Paused();
        Assert.Equal(new[] { "Pause Menu", "Restart", "How To Play", "Credits", "Main Menu", "Quit" }, Engine.Labels);
        // GUI.Button adds the offset of every open BeginGroup to its rect before testing the
        // click, so these points depend on both the group and button rects.
        Click(50, 120);
        Assert.True(cam.bShowHowToPlay);
        Click(50, 170);
        Assert.False(cam.bShowCredits);
        Click(200, 280);
        Assert.False(cam.bShowHowToPlay);
        Click(50, 170);
        Assert.True(cam.bShowCredits);
        Assert.Contains("A Game by: Jordan Reyes", Engine.Labels);
        Click(200, 230);
        Assert.False(cam.bShowCredits);
        Assert.True(cam.bPaused);
    }

    [Fact]
    public void LeavingButtonsSetTimeScaleBackAndLoadOrQuit()
    {
        new GameObject("PlayeR");
        ZCameraScript cam = Cam();
        Run(1, "c");
        // Each pass pauses with an escape press and release, then expects the click to log,
        // unpause and set timeScale back to 1; the stub's LoadLevel and Quit only log, so one
        // scene serves all three buttons.
        foreach ((float y, string logged) in new[] { (70f, "LoadLevel 2"), (220f, "LoadLevel 0"), (280f, "Quit") })
        {
            Run(1, "escape");
            Run(1);
            Assert.Equal(0, Time.timeScale);
            Assert.Contains(logged, Logged(() => Click(50, y)));
            Assert.False(cam.bPaused);
            Assert.Equal(1, Time.timeScale);
        }
    }

    static GameObject Point(string name, float x, float y)
    {
        GameObject point = new GameObject(name);
        point.transform.position = V(x, y);
        return point;
    }

    static newCamScript Blocks(GameObject player)
    {
        GameObject cam = Point("Main Camera", 0, 0);
        cam.transform.position = V(0, 0, -30);
        newCamScript follow = cam.AddComponent<newCamScript>();
        follow.startCamBlock = Point("Start", 1, 2);
        ZCamBlockScript block = new GameObject("Block").AddComponent<ZCamBlockScript>();
        // These tests read the block as x between A.x 10 and B.x 20 and y between C.y -5 and A.y
        // 5: (12, 3) is inside, and each edge counts as outside.
        block.A = Point("A", 10, 5);
        block.B = Point("B", 20, 0);
        block.C = Point("C", 0, -5);
        block.center = Point("Centre", 15, 0);
        block.Player = player;
        block.cam = cam;
        return follow;
    }

    [Fact]
    public void CameraEasesToTheCentreOfTheBlockThePlayerIsIn()
    {
        newCamScript follow = Blocks(Point("PlayeR", 12, 3));
        Run(1);
        Assert.Equal(V(1, 2, -30), follow.transform.position);
        Run(1);
        // One frame eases a fifth of the way from Start to the centre: 1 + (15 - 1) * 0.2 = 3.8
        // and 2 + (0 - 2) * 0.2 = 1.6.
        Assert.Equal(V(3.8f, 1.6f, -30), follow.transform.position);
        Run(100);
        Assert.Equal(V(15, 0, -30), follow.transform.position);
    }

    [Fact]
    public void CamBlockEdgesCountAsOutside()
    {
        GameObject player = Point("PlayeR", 0, 0);
        newCamScript follow = Blocks(player);
        foreach (Vector3 edge in new[] { V(10, 3), V(20, 3), V(12, -5), V(12, 5) })
        {
            player.transform.position = edge;
            Run(1);
            Assert.Equal(V(1, 2), follow.tgtPos);
        }
    }

    [Fact]
    public void CamTriggersEaseTheOffsetAwayHoldTwoSecondsAndEaseItBack()
    {
        ZCameraScript cam = Cam(following: false);
        Rigidbody body = Body(0, 0, 10, 0);
        GameObject startTrigger = Box("StartTrig", 2, 0);
        MoveCamTriggerStart start = startTrigger.AddComponent<MoveCamTriggerStart>();
        start.MainCam = cam.gameObject;
        start.newDisplacementVec = V(0, -10, 40);
        MoveCamTriggerEnd end = Box("EndTrig", 6, 0).AddComponent<MoveCamTriggerEnd>();
        end.MainCam = cam.gameObject;
        end.StartTrig = startTrigger;
        end.MireRelCameraPosition = V(0, 0, -100);
        RunUntil(() => start.bTriggered);
        Assert.Equal(V(0, -10, 50), start.origDisplacementVec);
        Run(20);
        Assert.True(cam.displacementVector.z < 49);
        // The stub's physics treats every enabled collider as solid, pushing a body out and
        // zeroing its velocity on that axis, so the body can stop at the start trigger; this sends
        // it on.
        body.velocity = V(10, 0);
        RunUntil(() => end.bChangeDisplacementVec == 2);
        Assert.Equal(0, start.bChangeDisplacementVec);
        Vector3 offset = cam.displacementVector;
        // At 0.02 s a frame, 90 frames are 1.8 s, inside the two-second hold; 20 more make 2.2 s,
        // past it.
        Run(90);
        Assert.Equal(offset, cam.displacementVector);
        Assert.True(cam.transform.position.z < -50);
        Run(20);
        Assert.Equal(1, end.bChangeDisplacementVec);
        Run(500);
        Assert.Equal(50, cam.displacementVector.z, 0.01);
        Assert.Equal(0, end.bChangeDisplacementVec);
    }

    static dynamic Glide<T>(ZCameraScript cam) where T : MonoBehaviour, new()
    {
        Body(-2, 5, 5, 0);
        dynamic glide = Box("Trigger", 0, 5).AddComponent<T>();
        glide.cam = cam.gameObject;
        glide.newPos = Point("Target", 30, 8).transform;
        glide.newPos.position = V(30, 8, -40);
        RunUntil(() => glide.bGoToNewPos);
        Assert.False(cam.bIsBeingUpdatedByThisScript);
        // Physics skips disabled colliders, so the trigger makes no further contacts during the
        // glide.
        Assert.False(glide.collider.enabled);
        return glide;
    }

    static void Arrives(dynamic glide, ZCameraScript cam)
    {
        RunUntil(() => glide.collider.enabled, 2000);
        Assert.False(glide.bGoToNewPos);
        Assert.True((cam.transform.position - V(30, 8, -40)).magnitude <= 0.01f);
    }

    [Fact]
    public void InterpolateTriggerGlidesTheCameraToNewPos()
    {
        ZCameraScript cam = Cam();
        Arrives(Glide<InterpolateObjectToNewPosition>(cam), cam);
    }

    [Fact]
    public void TitleScreenTriggerGlidesTheCameraToNewPos()
    {
        ZCameraScript cam = Cam();
        Arrives(Glide<TitleScreenScript>(cam), cam);
    }

    [Fact]
    public void GlideIsCancelledOnceTheCameraFollowsAgain()
    {
        ZCameraScript cam = Cam();
        dynamic glide = Glide<InterpolateObjectToNewPosition>(cam);
        cam.bIsBeingUpdatedByThisScript = true;
        Run(1);
        Assert.False(glide.bGoToNewPos);
    }
}
