using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from an empty scene and builds level pieces as a level holds them.</summary>
public abstract class Level
{
    protected Level()
    {
        Engine.Reset();
    }

    protected static Vector3 V(float x, float y, float z = 0) => new Vector3(x, y, z);

    /// <summary>A box with a collider and a renderer, as the engine's cube primitive has.</summary>
    protected static GameObject Box(string name, float x, float y, float w = 1, float h = 1, string tag = "Untagged")
    {
        GameObject box = new GameObject(name) { tag = tag };
        box.transform.position = V(x, y);
        box.transform.localScale = V(w, h, 1);
        box.AddComponent<Collider>();
        box.AddComponent<Renderer>();
        return box;
    }

    /// <summary>A box named PlayeR that moves only by its velocity: no script, no gravity.</summary>
    protected static Rigidbody Body(float x, float y, float vx, float vy)
    {
        Rigidbody body = Box("PlayeR", x, y).AddComponent<Rigidbody>();
        body.velocity = V(vx, vy);
        return body;
    }

    protected static ZPlayerScript Player(float x, float y)
    {
        GameObject player = Box("PlayeR", x, y);
        player.AddComponent<Rigidbody>();
        ZPlayerScript script = player.AddComponent<ZPlayerScript>();
        script.coneObjIndicatingForwardDir = new GameObject("Cone");
        return script;
    }

    protected static ZCameraScript Cam(bool following = true)
    {
        GameObject cam = new GameObject("Main Camera");
        cam.AddComponent<Camera>();
        ZCameraScript script = cam.AddComponent<ZCameraScript>();
        script.bIsBeingUpdatedByThisScript = following;
        return script;
    }

    protected static void Run(int frames, params string[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
    }

    /// <summary>Runs frames until done holds, at most limit of them.</summary>
    protected static void RunUntil(Func<bool> done, int limit = 1000)
    {
        for (int i = 0; i < limit && !done(); i++)
        {
            Engine.Frame();
        }
        Assert.True(done());
    }

    /// <summary>What the engine printed while the action ran.</summary>
    protected static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
