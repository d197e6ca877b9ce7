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

    public static GameObject Spawn(GameObject prefab, float x, float y) =>
        Object.Instantiate(prefab, new Vector3(x, y, 0f), Quaternion.identity);

    public static Vector2 Velocity(GameObject obj) => obj.GetComponent<Rigidbody2D>().velocity;
}
