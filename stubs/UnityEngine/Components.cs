// A stand-in for the Unity engine: the built-in components that the scripts in src/ use, kept plain.
// There is no sound device and no renderer: a source only marks itself playing, a renderer only holds
// what it would draw.
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>Degrees a second, built by AddTorque.</summary>
        public float angularVelocity;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;

        /// <summary>The same angle as the transform's z rotation.</summary>
        public float rotation { get => transform.angle; set => transform.angle = value; }

        /// <summary>A unit inertia: the torque of one frame adds torque * deltaTime radians a second.</summary>
        public void AddTorque(float torque) => angularVelocity += torque * Mathf.Rad2Deg * Time.deltaTime;
    }

    /// <summary>A trigger: a circle of this radius around the object's position.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public class PolygonCollider2D : Collider2D { }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>An orthographic camera looking down z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 1f;

        /// <summary>The camera on the object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - 0.5f) * 2f * orthographicSize * aspect,
                eye.y + (position.y - 0.5f) * 2f * orthographicSize, eye.z + position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(0.5f + (position.x - eye.x) / (2f * orthographicSize * aspect),
                0.5f + (position.y - eye.y) / (2f * orthographicSize), position.z - eye.z);
        }
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds.</summary>
        public float length = 1f;
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        /// <summary>A one-shot object that plays the clip there and goes when the clip would end.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            GameObject oneShot = new GameObject("One shot audio");
            oneShot.transform.position = position;
            AudioSource source = oneShot.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.Play();
            Destroy(oneShot, clip.length);
        }
    }
}
