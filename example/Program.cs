/*
 * Runs the game from typed text. Start hands Scenes.Build to Engine as the scene builder, loads a
 * scene and plays one frame. Run turns one command line into input or engine calls, steps some
 * frames and answers with the player's status. Every command that steps goes through Frames, which
 * sets Input.horizontal, so a direction holds only for that command's frames. The show and gizmos
 * commands read state without stepping. Main reads lines until the game asks to quit or input
 * ends, and prints each answer or the message of an ArgumentException.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The host's part: starts the game at scene 0 and plays typed commands, one a line.
public static class Game
{
    public static void Start(int scene = 0)
    {
        Engine.builder = Scenes.Build;
        Engine.Load(scene);
        Frames(1, 0);
    }

    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string word(int i) => words.Length > i ? words[i] : "";
        // A count that is missing or not a number means one frame: "right" runs 1 frame, "right
        // 50" runs 50, and a zero or negative count runs none.
        int count = int.TryParse(word(1), out var n) ? n : 1;
        switch (word(0))
        {
            case "click":
                Engine.Click(word(1));
                Frames(1, 0);
                break;
            case "right":
            case "left":
            case "wait":
                Frames(count, word(0) == "right" ? 1 : word(0) == "left" ? -1 : 0);
                break;
            case "jump":
            case "attack":
                // Each Step clears buttonsDown, so only the first of the two frames sees the
                // press.
                Input.buttonsDown.Add(word(0) == "jump" ? "Jump" : "Fire1");
                Frames(2, 0);
                break;
            case "touch":
                Engine.Touch(Get(word(1)), Get(word(2)));
                Frames(1, 0);
                break;
            case "leave":
                Engine.Leave(Get(word(1)), Get(word(2)));
                Frames(1, 0);
                break;
            case "show":
                return Show(Get(word(1)));
            case "gizmos":
                Engine.DrawGizmos();
                return string.Join("\n", Gizmos.lines.Select(l => $"{l.color} {l.from} to {l.to}"));
            default:
                return "commands: click NAME, right N, left N, wait N, jump, attack, touch A B, leave A B, show NAME, gizmos";
        }
        return Status();
    }

    public static string Status()
    {
        var player = GameObject.Find("Player");
        // Menu scenes have no Player, so only the scene number is reported.
        if (player == null)
        {
            return $"scene {Engine.scene}";
        }
        var controller = player.GetComponent<PlayerController>();
        var anim = player.GetComponent<Animator>();
        return $"scene {Engine.scene} | life {controller.life} key {controller.key} sword {controller.sword} armor {controller.armor}"
            + $" | velocity {player.GetComponent<Rigidbody2D>().velocity} | facing {Facing(player)} | {anim.state ?? "Idle"} {Text(anim.bools)}";
    }

    static void Frames(int count, float horizontal)
    {
        Input.horizontal = horizontal;
        for (int i = 0; i < count; i++)
        {
            Engine.Step();
        }
    }

    /// <summary>
    /// An unknown name throws here, before touch or leave reaches Engine; Main prints the message
    /// and reads the next line.
    /// </summary>
    static GameObject Get(string name) => GameObject.Find(name) ?? throw new ArgumentException($"no object {name} in scene {Engine.scene}");

    static string Facing(GameObject o) => o.transform.eulerAngles.y == 180 ? "left" : "right";

    static string Show(GameObject o)
    {
        // Lists each component except Transform with its public instance fields, skipping fields
        // declared on Component or its base types.
        var lines = o.components.Where(c => c is not Transform).Select(c => $"  {c.GetType().Name}: " + string.Join(", ",
            c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.DeclaringType.IsAssignableFrom(typeof(Component)))
                .Select(f => $"{f.Name} {Text(f.GetValue(c))}")));
        return string.Join("\n", lines.Prepend($"{o.name}: active {o.activeInHierarchy}, position {o.transform.position}, facing {Facing(o)}"));
    }

    static string Text(object value) => value switch
    {
        null => "-",
        float f => f.ToString("0.##"),
        IDictionary d => "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => $"{k} {d[k]}")) + "}",
        _ => value.ToString()
    };
}

public static class Program
{
    public static void Main()
    {
        Game.Start();
        Console.WriteLine(Game.Status());
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Console.WriteLine(Game.Run(line));
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
