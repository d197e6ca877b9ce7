using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine's state is global, so each test loads its scene afresh, as the start registers it.</summary>
public static class Game
{
    public static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadSceneAsync(scene);
        Engine.Step(Program.Frame);
    }

    public static GameObject[] Named(string name) => Engine.objects.Where(o => o.name == name).ToArray();
}
