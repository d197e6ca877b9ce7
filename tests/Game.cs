using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine's state is global, so each test loads its scene afresh with Program.Load, as the start does.</summary>
public static class Game
{
    public static GameObject[] Named(string name) => Engine.objects.Where(o => o.name == name).ToArray();

    public static GameObject Spawn(GameObject prefab, float x, float y) =>
        Object.Instantiate(prefab, new Vector3(x, y, 0f), Quaternion.identity);

    public static Vector2 Velocity(GameObject obj) => obj.GetComponent<Rigidbody2D>().velocity;
}
