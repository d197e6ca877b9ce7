// A stand-in for the Unity engine: the frame step that the host (example/) calls, the scene it runs,
// plain movement of rigid bodies and a circle test for triggers. As in the engine, the physics of
// a frame (movement, then triggers) comes between Start and Update.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The live objects of the scene; prefab templates are not among them.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
        private static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Takes a built object out of the scene, to serve as a prefab template.</summary>
        public static GameObject Prefab(GameObject obj)
        {
            objects.Remove(obj);
            return obj;
        }

        public static void Step(float deltaTime)
        {
            if (SceneManager.pending != null)
            {
                objects.Clear();
                destroys.Clear();
                overlaps.Clear();
                System.Action build = SceneManager.scenes[SceneManager.pending];
                SceneManager.pending = null;
                build();
            }
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;

            GameObject[] live = objects.ToArray();
            foreach (MonoBehaviour script in Scripts(live).Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }

            GameObject[] active = live.Where(o => o.activeSelf).ToArray();
            foreach (GameObject obj in active)
            {
                Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    obj.transform.position += (Vector3)(body.velocity * deltaTime);
                    body.rotation += body.angularVelocity * deltaTime;
                }
            }

            Collider2D[] colliders = active.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    if (a.gameObject != b.gameObject && d.x * d.x + d.y * d.y < (a.radius + b.radius) * (a.radius + b.radius))
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now.Where(pair => !overlaps.Contains(pair)).ToArray())
            {
                SendAll(a.gameObject, "OnTriggerEnter2D", b);
                SendAll(b.gameObject, "OnTriggerEnter2D", a);
            }
            overlaps = now;

            foreach (MonoBehaviour script in Scripts(live))
            {
                Send(script, "Update");
            }

            foreach ((GameObject obj, float _) in destroys.Where(d => d.due <= Time.time))
            {
                objects.Remove(obj);
            }
            destroys.RemoveAll(d => d.due <= Time.time);
        }

        // Enabled scripts of active objects, looked up at the time of each call. Nothing leaves the
        // scene before the end of the frame, so every object of the snapshot is still in it.
        private static IEnumerable<MonoBehaviour> Scripts(GameObject[] live)
        {
            foreach (GameObject obj in live)
            {
                foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (obj.activeSelf && script.enabled)
                    {
                        yield return script;
                    }
                }
            }
        }

        private static void SendAll(GameObject obj, string message, params object[] args)
        {
            foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToArray())
            {
                Send(script, message, args);
            }
        }

        // Messages are found by name, public or private, on the script's class or a base class.
        private static void Send(MonoBehaviour script, string message, params object[] args)
        {
            for (System.Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    method.Invoke(script, args);
                    return;
                }
            }
        }
    }
}
