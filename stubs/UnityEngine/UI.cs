// A stand-in for the Unity engine: the UI text and the scene manager that the scripts in src/ call.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        internal static string pending;

        /// <summary>The host registers each scene under its name with the code that builds it.</summary>
        public static void Register(string sceneName, System.Action build) => scenes[sceneName] = build;

        /// <summary>At the start of the next frame every live object goes and the scene is built.</summary>
        public static void LoadSceneAsync(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName))
            {
                System.Console.Error.WriteLine($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            pending = sceneName;
        }
    }
}
