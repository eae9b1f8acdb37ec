using System.Linq;
using UnityEngine;
using Xunit;

// One class: the tests share the engine's static state and run one after another.
public class GameTests
{
    static GameTests() => Scenes.Register();

    static Transform Mumu => GameObject.Find("Mumu").transform;

    static void Load(int index)
    {
        Input.axes.Clear();
        Input.touches = new Touch[0];
        Application.LoadLevel(index);
        Engine.Wait(1 / 60f);
    }

    static void Click(string button)
    {
        GameObject.Find("Boutons").SendMessage(button);
        Engine.Wait(1 / 60f);
    }

    // Places an item with the tag on the object and runs a frame.
    static string Drop(string tag, string on = "Mumu")
    {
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
}
