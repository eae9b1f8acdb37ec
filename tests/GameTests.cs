/*
 * Drives the game's scenes on the stub engine through xunit facts that share one static world and
 * run in turn. Load resets input, requests a build index and runs one frame so the scene is built
 * and started. Click and Drop then act and run a frame each. Results are read from Scenes.Status,
 * object positions or Animator state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the tests share the engine's static state and run one after another.
public class GameTests
{
    static GameTests() => Scenes.Register();

    static Transform Mumu => GameObject.Find("Mumu").transform;

    /// <summary>
    /// Input is static, so an axis or touch left from an earlier test would keep moving Mumu in the
    /// new scene.
    /// </summary>
    static void Load(int index)
    {
        Input.axes.Clear();
        Input.touches = new Touch[0];
        Application.LoadLevel(index);
        Engine.Wait(1 / 60f);
    }

    /// <summary>
    /// Runs one frame so that a scene load the button requests, applied only at a frame's start,
    /// has taken effect.
    /// </summary>
    static void Click(string button)
    {
        GameObject.Find("Boutons").SendMessage(button);
        Engine.Wait(1 / 60f);
    }

    // Places an item with the tag on the object and runs a frame.
    static string Drop(string tag, string on = "Mumu")
    {
        // Without a Rigidbody2D the item stays where placed, so the next frame's overlap check
        // reports it.
        var item = new GameObject(tag) { tag = tag };
        item.transform.position = GameObject.Find(on).transform.position;
        item.AddComponent<BoxCollider2D>();
        Engine.Wait(1 / 60f);
        Assert.False(item.activeSelf);
        return Scenes.Status();
    }

    [Fact]
    public void MenuButtonsLoadTheirSceneByBuildIndex()
    {
        Load(0);
        Click("Regles");
        Assert.StartsWith("Regles ", Scenes.Status());
        Click("Retour");
        Assert.StartsWith("Menu ", Scenes.Status());
        Click("PLayGame");
        Assert.StartsWith("Jeu score=0 lives=3 x=0.00", Scenes.Status());
    }

    [Fact]
    public void PauseMusicPausesAllAudio()
    {
        Load(1);
        MusicController.PauseMusic = true;
        Engine.Wait(1 / 60f);
        Assert.True(AudioListener.pause);
        MusicController.PauseMusic = false;
        Engine.Wait(1 / 60f);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void BackgroundSpansTheCameraWidth()
    {
        Load(1);
        // The camera's width is 2 × 5 × 1920/1080 ≈ 17.78 units, so the 10.24-wide sprite needs
        // scale x ≈ 1.736, checked to 3 digits.
        Assert.Equal(2 * 5 * 1920 / 1080f, GameObject.Find("Fond").transform.localScale.x * 10.24f, 3);
    }

    [Fact]
    public void AxisAndTouchMoveMumu()
    {
        Load(1);
        Input.axes["Horizontal"] = 1;
        Engine.Wait(0.2f);
        Assert.InRange(Mumu.position.x, 2.5f, 3f);
        Load(1);
        // There is no reload between touches. The exact middle, screen 960, maps to world x 0 and
        // leaves Mumu at -3, and each step runs 12 frames.
        foreach (var (touchX, x) in new[] { (100f, -3f), (960f, -3f), (1800f, 0f) })
        {
            Input.touches = new[] { new Touch { phase = TouchPhase.Stationary, position = new Vector2(touchX, 0) } };
            Engine.Wait(0.2f);
            Assert.Equal(x, Mumu.position.x, 2);
        }
    }

    [Fact]
    public void MumuStopsInsideTheScreenEdges()
    {
        Load(1);
        Input.axes["Horizontal"] = 1;
        Engine.Wait(1);
        Assert.Equal(7.09f, Mumu.position.x, 2);
        Input.axes["Horizontal"] = -1;
        Engine.Wait(2);
        Assert.Equal(-7.09f, Mumu.position.x, 2);
    }

    [Fact]
    public void CaughtItemsChangeScoreAndLives()
    {
        Load(1);
        Assert.StartsWith("Jeu score=1 lives=3", Drop("Chocolat"));
        Assert.StartsWith("Jeu score=2 lives=3", Drop("Badgrade"));
        Assert.StartsWith("Jeu score=2 lives=2", Drop("Marron"));
        Assert.Equal("Manger", GameObject.Find("Mumu").GetComponent<Animator>().state);
        Assert.StartsWith("Jeu score=2 lives=1", Drop("Goodgrade"));
        Assert.StartsWith("Jeu score=3 lives=2", Drop("Chocolat"));
        Drop("Pierre");
        Engine.Wait(0.6f);
        Assert.StartsWith("Jeu score=0 lives=3", Scenes.Status());
    }

    [Fact]
    public void NoLivesLeftRestartsTheRound()
    {
        Load(1);
        Drop("Badgrade");
        Drop("Marron");
        Drop("Marron");
        Assert.StartsWith("Jeu score=1 lives=0", Drop("Marron"));
        Assert.Equal(100, Mumu.position.y);
        Engine.Wait(0.4f);
        Assert.Equal(100, Mumu.position.y);
        Engine.Wait(0.2f);
        Assert.StartsWith("Jeu score=0 lives=3", Scenes.Status());
        Score.vies = 1;
        // This Badgrade sits on the Collector at y -6, so it is missed in the same frame Marron is
        // caught, and lives fall from 1 by two to -1.
        new GameObject("Badgrade") { tag = "Badgrade" }.AddComponent<BoxCollider2D>().transform.position = new Vector3(0, -6, 0);
        Assert.StartsWith("Jeu score=0 lives=-1", Drop("Marron"));
        Engine.Wait(0.6f);
        Assert.StartsWith("Jeu score=0 lives=3", Scenes.Status());
    }

    [Fact]
    public void OnlyAMissedBadgradeCostsALife()
    {
        Load(1);
        // Dropped on the Collector rather than Mumu, only Badgrade takes a life (3 to 2). The
        // other tags leave it at 2.
        Assert.StartsWith("Jeu score=0 lives=2", Drop("Badgrade", "Collector"));
        foreach (var tag in new[] { "Goodgrade", "Marron", "Pierre", "Chocolat" })
        {
            Assert.StartsWith("Jeu score=0 lives=2", Drop(tag, "Collector"));
        }
    }

    [Fact]
    public void SpawnerDropsItemsFasterAsTheScoreRises()
    {
        // Each pair is a starting score and the expected frames between drops, allowing one frame
        // either way.
        foreach (var (score, frames) in new[] { (10, 42), (11, 36), (20, 30) })
        {
            Load(1);
            Score.score = score;
            // 234 frames run with no clone, then single frames until the first clone appears.
            Engine.Wait(3.9f);
            Assert.Empty(Clones());
            while (Clones().Length == 0)
            {
                Engine.Wait(1 / 60f);
            }
            var item = Clones()[0].transform.position;
            Assert.Equal(6, item.y);
            Assert.InRange(item.x, -7, 6);
            Assert.Equal(item.x, (int)item.x);
            int gap = 0;
            // Counts frames while exactly one clone exists, stopping once a second appears or the
            // first is gone.
            for (; Clones().Length == 1; gap++)
            {
                Engine.Wait(1 / 60f);
            }
            Assert.InRange(gap, frames - 1, frames + 1);
        }
    }

    /// <summary>
    /// Inactive clones count too. Load's scene change clears the engine's objects, so earlier
    /// rounds leave none.
    /// </summary>
    static GameObject[] Clones() => Engine.objects.Where(o => o.name.EndsWith("(Clone)")).ToArray();
}
