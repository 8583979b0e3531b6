/*
 * Sets up trigger boxes around a player, a camera or a falling body and runs frames until a
 * trigger disables its collider, then checks the control, movement, camera, level and door state
 * that the trigger has set.
 */
using UnityEngine;
using Xunit;

/// <summary>Scripted player triggers, level end, camera flag triggers and the pressure plate.</summary>
public class TriggerTests : Level
{
    [Fact]
    public void ScriptedTriggersTakeControlAutoMoveFlipAndGiveControlBack()
    {
        Box("Floor", 10, -0.5f, 40, 1, "GravityChanger");
        ZPlayerScript player = Player(0, 1.6f);
        GameObject p = player.gameObject;
        ZCameraScript cam = Cam(following: false);
        new GameObject("Director").AddComponent<MoveplayerInDirectionAutomatically>().Player = p;
        TriggerV3 v3 = Box("V3", 0, 0.5f).AddComponent<TriggerV3>();
        v3.Player = p;
        v3.cam = cam.gameObject;
        TriggerV2 v2 = Box("V2", 6, 0.5f).AddComponent<TriggerV2>();
        v2.Player = p;
        v2.cam = cam.gameObject;
        TriggerV4 v4 = Box("V4", 5, 5, 4, 1).AddComponent<TriggerV4>();
        v4.Player = p;
        v4.Object1ToMove = new GameObject("Door1");
        v4.Object2ToMove = new GameObject("Door2");
        // Landing on V3 takes control away on the first frame; the test then waits for auto move
        // and camera following to switch on.
        Run(1);
        Assert.False(player.bIsPlayerControlled);
        RunUntil(() => player.bAutoMoveRight);
        Assert.True(cam.bIsBeingUpdatedByThisScript);
        // Turning following off and moving the camera back to z -60 lets the later check show V2
        // pulling it forward.
        cam.bIsBeingUpdatedByThisScript = false;
        cam.transform.position = V(0, 0, -60);
        // Once V2's collider is off, auto move has stopped, and two frames later the normal points
        // down.
        RunUntil(() => !v2.collider.enabled);
        Assert.False(player.bAutoMoveRight);
        Run(2);
        Assert.Equal(V(0, -1), player.playerNorm);
        RunUntil(() => cam.bIsBeingUpdatedByThisScript);
        Assert.True(cam.transform.position.z > -40);
        Assert.False(v2.bMoveCamTowardsPlayer);
        // Control returns after the player reaches V4, which has pushed both doors to z -3.
        RunUntil(() => player.bIsPlayerControlled);
        Assert.Equal(-3, v4.Object1ToMove.transform.position.z);
        Assert.Equal(-3, v4.Object2ToMove.transform.position.z);
    }

    [Fact]
    public void LevelEndFreezesThePlayerAndLoadsTheNextLevel()
    {
        ZPlayerScript player = Player(0, 2);
        GameObject bottom = Box("Bottom", 0, -5, 10, 1);
        bottom.AddComponent<TriggerV6>();
        TriggerV5 mouth = Box("Mouth", 0, 0, 10, 1).AddComponent<TriggerV5>();
        mouth.Player = player.gameObject;
        mouth.NextLvl = bottom;
        mouth.next = 3;
        // The player falls into the mouth, which takes control away; the test then waits for level
        // 3 to load once the player reaches the bottom box.
        RunUntil(() => !mouth.collider.enabled);
        Assert.False(player.bIsPlayerControlled);
        RunUntil(() => Application.loadedLevel == 3);
        Assert.False(bottom.collider.enabled);
    }

    [Fact]
    public void TriggerV6QuitsOnMinusOne()
    {
        Box("Exit", 0, 0).AddComponent<TriggerV6>().nextlvl = -1;
        Body(0, 1.2f, 0, -5);
        // With nextlvl -1, Quit is printed and no level loads, so the loaded level stays 0.
        Assert.Contains("Quit", Logged(() => Run(5)));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void EndAndCameraTriggersIgnoreObjectsNotNamedPlayeR()
    {
        GameObject[] triggers = { Box("V5", 0, 0), Box("V6", 3, 0), Box("V7", 6, 0), Box("V8", 9, 0) };
        triggers[0].AddComponent<TriggerV5>();
        triggers[1].AddComponent<TriggerV6>();
        triggers[2].AddComponent<TriggerV7>();
        triggers[3].AddComponent<TriggerV8>();
        foreach (GameObject trigger in triggers)
        {
            // A crate falls onto each trigger; because no crate is named PlayeR, every collider
            // stays on and nothing logs LoadLevel.
            Box("Crate", trigger.transform.position.x, 1.2f).AddComponent<Rigidbody>().velocity = V(0, -5);
        }
        string log = Logged(() => Run(5));
        Assert.All(triggers, t => Assert.True(t.collider.enabled));
        Assert.DoesNotContain("LoadLevel", log);
    }

    [Fact]
    public void CameraFlagTriggersTurnFollowingOffAndInvertIt()
    {
        ZCameraScript cam = Cam();
        TriggerV7 v7 = Box("V7", 0, 0).AddComponent<TriggerV7>();
        v7.cam = cam.gameObject;
        TriggerV8 v8 = Box("V8", 0, -3).AddComponent<TriggerV8>();
        v8.cam = cam.gameObject;
        Rigidbody body = Body(0, 1.2f, 0, -5);
        // The body falls through V7, which turns following off, and then through V8, which inverts
        // the flag back on.
        RunUntil(() => !v7.collider.enabled);
        Assert.False(cam.bIsBeingUpdatedByThisScript);
        body.velocity = V(0, -5);
        RunUntil(() => !v8.collider.enabled);
        Assert.True(cam.bIsBeingUpdatedByThisScript);
    }

    [Fact]
    public void PressurePlateSwingsAndShiftsTheDoorOnce()
    {
        GameObject door = Box("Door", 10, 0);
        ZPressurePlate plate = Box("Plate", 0, 0).AddComponent<ZPressurePlate>();
        plate.Door = door;
        Rigidbody body = Body(0, 1.2f, 0, -5);
        // Three frames on the plate blacken both the plate and the door, turn the door to face x
        // and shift it by (4, 0, 4).
        Run(3);
        Assert.Equal(Color.black, plate.renderer.material.color);
        Assert.Equal(V(1, 0), door.transform.forward);
        Assert.Equal(V(14, 0, 4), door.transform.position);
        Assert.Equal(Color.black, door.renderer.material.color);
        // Lifting off and landing again leaves the door where it was.
        body.velocity = V(0, 5);
        Run(3);
        body.velocity = V(0, -5);
        RunUntil(() => body.velocity.y == 0);
        Assert.Equal(V(14, 0, 4), door.transform.position);
        Assert.Equal(V(1, 0), door.transform.forward);
    }
}
