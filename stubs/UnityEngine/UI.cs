// Stand-in for the engine's UI text and scene manager (see UnityEngine.cs).
namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        public static void LoadScene(string name) => Engine.pending = Engine.scenes.FindIndex(s => s.name == name);
        public static Scene GetActiveScene() => new() { name = Engine.scenes[Engine.active].name };
    }
}
