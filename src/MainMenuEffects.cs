using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu background: drifting clouds and a pulsing title and credits.
/// </summary>
public class MainMenuEffects : MonoBehaviour
{
    public Text title;                      // TITLE
    public Text credits;                    // CREDITS

    // CLOUD SPAWN FIELDS
    public const float CLOUD_SPAWN_PERIOD = 2f;
    private float cloud_spawn_time;
    private Vector2 CLOUD_VELOCITY = new Vector2(0.0f, -0.3f);
    public Sprite[] cloudSprites;
    /// <summary>
    /// With this value the font size goes from 1 (sin = -1) to 61 (sin = 1), with a period of about
    /// 6.3 seconds.
    /// </summary>
    private float magnitudeChangeText = 30f;                // The change is between 30 + (sin wave * 30)

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        SpawnRandomCloud();
        ChangeTextSize();
    }

    // Spawns clouds away to add to ambiance of the look of the game
    private void SpawnRandomCloud()
    {
        cloud_spawn_time += Time.deltaTime;
        if(cloud_spawn_time >= CLOUD_SPAWN_PERIOD)
        {
            cloud_spawn_time = 0f;
            // An empty cloudSprites array makes Range return 0, and indexing then throws.
            int index = Random.Range(0, cloudSprites.Length);
            Sprite sp = cloudSprites[index];

            GameObject cloudObject = new GameObject("Cloud");
            // World coordinates are fixed, not taken from the camera, so this depends on the
            // camera framing.
            cloudObject.transform.position = new Vector3(Random.Range(-7.5f, 7.5f), 7.5f, 10f);
            SpriteRenderer cloudRenderer = cloudObject.AddComponent<SpriteRenderer>();
            cloudRenderer.sprite = sp;
            Rigidbody2D rb = cloudObject.AddComponent<Rigidbody2D>();
            rb.bodyType = RigidbodyType2D.Dynamic;
            rb.velocity = CLOUD_VELOCITY;
            rb.rotation = Random.Range(0f, 180f);
            // At -0.3 units per second a cloud travels 18 units in its 60 seconds of life.
            Destroy(cloudObject, 60f);
        }
    }

    // This will change the text sizes on the title and credits in the main menu
    private void ChangeTextSize()
    {
        // The leading 1 keeps the size at least 1 when sin is -1, where the expression inside
        // would give 0.
        title.fontSize = 1 + (int)(magnitudeChangeText + magnitudeChangeText * Mathf.Sin(Time.time));
        credits.fontSize = 1 + (int)(magnitudeChangeText + magnitudeChangeText * Mathf.Sin(Time.time));
    }
}
