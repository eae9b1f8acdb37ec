// Does the engine's part: holds the build settings' scenes, built in code, and runs frames from
// commands typed on standard input, printing a status line after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Invariant culture makes float.Parse and the status and list lines use a dot as decimal mark on
// any machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
// This only records scene 0 (Menu) as pending. The next frame builds it and sends Awake, so one
// frame runs before the first command is read.
Application.LoadLevel(0);
Engine.Wait(1 / 60f);
for (string line; (line = Console.ReadLine()) != null; Console.WriteLine(Scenes.Status()))
{
    var word = line.Split(' ');
    switch (word[0])
    {
        case "left": case "right": case "stop":
            // left gives -1, right 1 and stop 0. The value stays set, and no frame runs until a
            // wait or an unknown command.
            Input.axes["Horizontal"] = word[0] == "left" ? -1 : word[0] == "right" ? 1 : 0;
            break;
        case "touch":
            Input.touches = new[] { new Touch { phase = TouchPhase.Stationary, position = new Vector2(float.Parse(word[1]), 0) } };
            break;
        case "release":
            Input.touches = new Touch[0];
            break;
        case "music":
            // Only the word off pauses; any other word, on included, sets the flag false.
            MusicController.PauseMusic = word[1] == "off";
            break;
        case "wait":
            // Seconds are rounded to whole frames at 60 a second: wait 0.5 runs 30 frames, and
            // wait 0.001 runs none.
            Engine.Wait(float.Parse(word[1]));
            break;
        case "list":
            foreach (var o in Engine.Active())
            {
                Console.WriteLine($"{o.name} tag={o.tag} x={o.transform.position.x:0.00} y={o.transform.position.y:0.00} scale={o.transform.localScale.x:0.00}");
            }
            break;
        default:
            // Any other line is a message name sent whole to Boutons' behaviours, such as PLayGame
            // or Regles. Where no Boutons is active, as in Jeu, nothing is sent, but a frame still
            // runs.
            GameObject.Find("Boutons")?.SendMessage(line);
            Engine.Wait(1 / 60f);
            break;
    }
}

public static class Scenes
{
    /// <summary>
    /// Build index 0 is Menu, 1 is Jeu and 2 is Regles. Regles reuses Menu's builder, so only its
    /// name in the status tells it apart.
    /// </summary>
    public static void Register() => Engine.scenes = new() { ("Menu", Menu), ("Jeu", Jeu), ("Regles", Menu) };

    public static string Status() => $"{SceneManager.GetActiveScene().name} score={Text("ScoreText")} lives={Text("TextVie")} " +
        $"x={GameObject.Find("Mumu")?.transform.position.x.ToString("0.00")} paused={AudioListener.pause}";

    static string Text(string name) => GameObject.Find(name)?.GetComponent<Text>().text;

    static GameObject Add(string name, float y = 0)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(0, y, 0);
        return o;
    }

    static void Menu()
    {
        Add("Musique").AddComponent<MusicController>();
        Add("Boutons").AddComponent<BoutonJouer>();
    }

    static void Jeu()
    {
        Add("Musique").AddComponent<MusicController>();
        Add("Main Camera").AddComponent<Camera>().orthographicSize = 5;
        var fond = Add("Fond");
        fond.AddComponent<SpriteRenderer>().sprite = new Sprite { bounds = new UnityEngine.Bounds { size = new Vector3(10.24f, 7.68f, 0) } };
        fond.AddComponent<Backgroud>();
        Add("ScoreText").AddComponent<Text>();
        Add("TextVie").AddComponent<Text>();
        var mumu = Add("Mumu", -3.5f);
        // Zero gravity keeps the engine's per-frame fall off Mumu, so it stays at y -3.5 unless
        // moved.
        mumu.AddComponent<Rigidbody2D>().gravityScale = 0;
        mumu.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
        mumu.AddComponent<Animator>();
        mumu.AddComponent<Score>();
        mumu.AddComponent<Mouvement>();
        mumu.AddComponent<Bounds>();
        var collector = Add("Collector", -6);
        collector.AddComponent<BoxCollider2D>().size = new Vector2(30, 1);
        collector.AddComponent<Collector>();
        var spawner = Add("Spawner", 6);
        spawner.AddComponent<BoxCollider2D>();
        // Filled as the scene file fills the serialized field, with prefabs left out of play.
        typeof(Spawner).GetField("Objects", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(spawner.AddComponent<Spawner>(),
            new[] { "Badgrade", "Goodgrade", "Marron", "Pierre", "Chocolat" }.Select(tag =>
            {
                // Each prefab is switched off before play, so frames skip it: no messages, physics
                // or collisions reach it, only its clones.
                var prefab = Add(tag);
                prefab.tag = tag;
                prefab.SetActive(false);
                prefab.AddComponent<Rigidbody2D>();
                prefab.AddComponent<BoxCollider2D>();
                return prefab;
            }).ToArray());
    }
}
