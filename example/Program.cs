// The start: does the engine's part for one level. The level is built in code with the engine
// stand-in (stubs/) and played one frame per line of standard input: the keys held in that frame,
// separated by spaces (a, d, e, q, 1, escape, ...), and optionally "click X Y" for the pause menu.
// After each frame it prints the player, the life bar, the camera, the pause state and whatever
// the frame logged and drew.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    static GameObject Box(string name, float x, float y, float w, float h, string tag = "Untagged")
    {
        GameObject box = new GameObject(name) { tag = tag };
        box.transform.position = new Vector3(x, y, 0);
        box.transform.localScale = new Vector3(w, h, 1);
        box.AddComponent<Collider>();
        box.AddComponent<Renderer>();
        return box;
    }

    public static void Main()
    {
        Box("Floor", 0, -0.5f, 8, 1, "GravityChanger");
        Box("Spikes", 5.5f, -0.5f, 3, 1, "CausesDamage");
        Box("Floor2", 9, -0.5f, 4, 1, "GravityChanger");
        // An untagged ledge ends the floor, so the player's rays find no side face to walk onto.
        Box("Ledge", 11.5f, -0.5f, 1, 1);
        Box("Ceiling", 4, 3.5f, 16, 1, "GravityChanger");

        GameObject player = Box("PlayeR", 0, 1, 1, 1);
        player.AddComponent<Rigidbody>();
        ZPlayerScript playerScript = player.AddComponent<ZPlayerScript>();
        playerScript.coneObjIndicatingForwardDir = new GameObject("Cone");
        new GameObject("Hat").AddComponent<ZHatScript>().Player = player;

        GameObject cam = new GameObject("Main Camera");
        Camera camera = cam.AddComponent<Camera>();
        ZCameraScript camScript = cam.AddComponent<ZCameraScript>();

        GameObject bar = new GameObject("LifeBar");
        bar.transform.localScale = new Vector3(10, 0.5f, 0.1f);
        bar.AddComponent<Renderer>();
        LifeBarScript life = bar.AddComponent<LifeBarScript>();
        life.Player = player;
        life.Cam = camera;
        life.DisplacementFromCamera = new Vector3(-5, 4, 20);

        // The level end: a pit past the floor's right end, a TriggerV5 box at its mouth and a
        // TriggerV6 box at its bottom.
        GameObject bottom = Box("PitBottom", 25, -6, 30, 1);
        bottom.AddComponent<TriggerV6>().Player = player;
        TriggerV5 mouth = Box("PitMouth", 17, -1, 10, 1).AddComponent<TriggerV5>();
        mouth.Player = player;
        mouth.NextLvl = bottom;
        mouth.next = 1;

        TextWriter console = Console.Out;
        string line;
        for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
        {
            string[] words = line.Trim().ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int at = Array.IndexOf(words, "click");
            Vector2? click = null;
            if (at >= 0)
            {
                click = new Vector2(float.Parse(words[at + 1], CultureInfo.InvariantCulture),
                                    float.Parse(words[at + 2], CultureInfo.InvariantCulture));
            }
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            Engine.Frame(click, words.Where((w, i) => at < 0 || i < at || i > at + 2).ToArray());
            Console.SetOut(console);
            string logged = string.Join("; ", log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
            Console.WriteLine($"{frame} player {player.transform.position} up {playerScript.playerNorm} " +
                              $"life {life.currPlayerLifeVal:0.0} camera {cam.transform.position} paused {camScript.bPaused} " +
                              $"log [{logged}] gui [{string.Join("; ", Engine.Labels)}]");
        }
    }
}
