// The start: plays the engine's part, driven by commands from standard input (see README.md).
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Stops once Application.Quit has set the quit flag or standard input ends, and each line read
/// prints one status line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Boot();
        string line;
        while(!Application.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Do(line));
        }
    }

    public static void Boot()
    {
        // List order is the build order: Start is 0, Player 1, and part0 to part3 are 2 to 5, all
        // four built by Piece.
        SceneManager.scenes = new() { ("Start", Menu), ("Player", Player) };
        SceneManager.scenes.AddRange(Enumerable.Range(0, 4).Select(i => ("part" + i, (Action)Piece)));
        SceneManager.LoadScene("Start", LoadSceneMode.Single);
    }

    /// <summary>
    /// Do lists every object carrying a TextMeshProUGUI as name=text, so these names are what the
    /// status line shows, e.g. high=0.
    /// </summary>
    static TextMeshProUGUI Text(string name) => new GameObject(name).AddComponent<TextMeshProUGUI>();

    static void Menu()
    {
        GameObject menu = new GameObject("menu");
        menu.AddComponent<LevelLoader>();
        ShowHigh show = menu.AddComponent<ShowHigh>();
        show.highScoreText = Text("high");
        show.lastScore = Text("last");
        foreach(string name in new[] { "start", "exit" })
        {
            new GameObject(name).AddComponent<EventTrigger>().gameObject.AddComponent<EnableButtons>();
        }
    }

    static void Player()
    {
        ToShake camera = new GameObject("camera").AddComponent<ToShake>();
        GameObject player = new GameObject("player") { tag = "Player" };
        player.transform.position = new Vector3(0, 1, 0);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        player.AddComponent<AudioSource>();
        player.AddComponent<HitSound>();
        player.AddComponent<LevelLoader>();
        player.AddComponent<ObjectFollow>().toShake = camera;
        ScoreCount score = player.AddComponent<ScoreCount>();
        score.countText = Text("score");
        score.highScoreText = Text("best");
        score.inverter = new GameObject("inverter");
    }

    static void Piece()
    {
        foreach(string tag in new[] { "Lvl", "Ground", "kill", "EndLvl" })
        {
            new GameObject(tag) { tag = tag }.AddComponent<Collider>();
        }
        // GameObject.all is in creation order, so the last Lvl object is the one this piece just
        // made, even while other pieces are loaded.
        GameObject.FindGameObjectsWithTag("Lvl").Last().AddComponent<unloadScene>();
    }

    // One command, then a frame step (N for "step N"); returns the status line.
    public static string Do(string line)
    {
        // The added space makes words[1] exist for one-word commands: "esc" splits to ["esc", ""],
        // so arg is empty rather than out of range.
        string[] words = (line + " ").Split(' ');
        string command = words[0], arg = words[1];
        GameObject player = GameObject.Find("player");
        // pass always targets the first Lvl object, and other commands look up the tag named by
        // arg; no match leaves target null, so touch is false.
        GameObject target = GameObject.FindGameObjectsWithTag(command == "pass" ? "Lvl" : arg).FirstOrDefault();
        bool touch = player != null && target != null;
        int steps = 1;
        switch(command)
        {
            // Only an object that exists and carries an EventTrigger matches; a disabled button
            // sends nothing, but the frame still steps.
            case "click" when GameObject.Find(arg)?.GetComponent<EventTrigger>() is EventTrigger button:
                if(button.enabled)
                {
                    GameObject.Find("menu").SendMessage(arg == "start" ? "StartGame" : "ExitGame");
                }
                break;
            case "hold" or "release":
                Input.leftHeld = command == "hold";
                break;
            case "mouse" when float.TryParse(arg, out float x):
                Input.mouseX = x;
                break;
            case "esc":
                Input.keyDown = KeyCode.Escape;
                break;
            // The out argument replaces the default 1; "step 0" runs no frame, and an unparsable
            // count fails the guard and falls to default.
            case "step" when int.TryParse(arg, out steps):
                break;
            case "fall" when player != null:
                player.transform.position = new Vector3(0, -1, 0);
                break;
            case "pass" when touch:
                target.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
                break;
            case "enter" when touch:
                player.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
                break;
            // The when guard covers both patterns, so hit and leave each need a player and a
            // target.
            case "hit" or "leave" when touch:
                player.SendMessage(command == "hit" ? "OnCollisionEnter" : "OnCollisionExit", new Collision { gameObject = target });
                break;
            default:
                // Unknown commands and failed guards return here, before any frame runs.
                return "cannot do: " + line;
        }
        for(int i = 0; i < steps; i++)
        {
            GameObject.Step();
        }
        var texts = from o in GameObject.all let t = o.GetComponent<TextMeshProUGUI>() where t != null select o.name + "=" + t.text;
        // For example "Start [Start] cursor None shown high=0 last=0": the active scene first,
        // then every loaded scene in load order.
        return $"{SceneManager.GetActiveScene().name} [{string.Join(" ", SceneManager.loaded.Select(s => s.name))}] cursor {Cursor.lockState} {(Cursor.visible ? "shown" : "hidden")} {string.Join(" ", texts)}";
    }
}
