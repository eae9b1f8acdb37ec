using UnityEngine;
using Xunit;

public class GameTests
{
    static GameTests() => Scenes.Register();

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
}
