/*
 * Drives the level's spawning from per-frame timers: each Update adds elapsed time to several
 * counters, and when one reaches its period it is reset and enemies, clouds or trees are created
 * with set velocities. Enemies are placed in viewport coordinates just outside the camera view,
 * while scenery uses fixed world positions. ClearLevel destroys tagged enemies and projectiles,
 * zeroes the enemy timers and resets the player through its Player component.
 */
using UnityEngine;

public class Spawning : MonoBehaviour
{
    /// <summary>
    /// Flips after every zeppelin, so zeppelins alternate sides, starting on the right.
    /// </summary>
    private bool zeppelinOnRight = true;

    // ENEMY PREFABS TO BE SPAWNED
    public GameObject planePrefab;
    public GameObject bomberPrefab;
    public GameObject zeppelinPrefab;
    public GameObject playerInLevel;            // Player in level (Singleton)

    // ENEMY VELOCITIES AND THEIR RESPECTIVE SPAWN PERIODS
    private Vector2 PLANE_VELOCITY = new Vector2(0.0f, -5.0f);
    /// <summary>
    /// Opposite signs send each pair of bombers toward each other across the screen.
    /// </summary>
    private Vector2 BOMBER_LEFT_VELOCITY = new Vector2(5.0f, 0.0f);
    private Vector2 BOMBER_RIGHT_VELOCITY = new Vector2(-5.0f, 0.0f);
    private Vector2 ZEPPELIN_VELOCITY = new Vector2(0.0f, -0.5f);
    public const float PLANE_WAVE_PERIOD = 15f;
    public const float PLANE_SPAWN_PERIOD = 3f;
    public const float BOMBER_SPAWN_PERIOD = 4f;
    public const float ZEPPELIN_SPAWN_PERIOD = 20f;
    /// <summary>
    /// Timers reset to zero rather than subtracting the period, so overshoot is lost: with 0.4 s
    /// frames the plane timer reads 2.8 then 3.2, spawns, and restarts at 0, making each interval
    /// 3.2 s.
    /// </summary>
    private float plane_wave_time = 0f;
    private float plane_spawn_time = 0f;
    private float bomber_spawn_time = 0f;
    private float zeppelin_spawn_time = 0f;

    // CLOUD SPAWN FIELDS
    public const float CLOUD_SPAWN_PERIOD = 2f;
    /// <summary>
    /// Cloud and tree timers are not zeroed by ClearLevel.
    /// </summary>
    private float cloud_spawn_time;
    private Vector2 CLOUD_VELOCITY = new Vector2(0.0f, -0.3f);
    public Sprite[] cloudSprites;

    // TREE SPAWN FIELDS
    public const float TREE_SPAWN_PERIOD = 1f;
    private float tree_spawn_time;
    private Vector2 TREE_VELOCITY = new Vector2(0.0f, -0.2f);
    public Sprite[] treeSprites;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        SpawnEnemies();
        SpawnRandomCloud();
        SpawnRandomTree();
    }

    // Spawn enemy gameobjects after time periods
    private void SpawnEnemies()
    {
        // All four enemy timers advance before any check, so one frame can produce both a single
        // plane and a wave.
        plane_wave_time += Time.deltaTime;
        plane_spawn_time += Time.deltaTime;
        bomber_spawn_time += Time.deltaTime;
        zeppelin_spawn_time += Time.deltaTime;

        SpawnEnemyPlanes();
        SpawnEnemyPlaneWaves();
        SpawnEnemyBombers();
        SpawnEnemyZeppelins();
    }

    private void SpawnEnemyPlanes()
    {
        if (plane_spawn_time >= PLANE_SPAWN_PERIOD)
        {
            plane_spawn_time = 0f;
            // Viewport y 1.1 is a tenth of the view above the top edge, x 0.05 to 0.95 keeps
            // planes off the sides, and z 10 is the distance in front of the camera.
            Vector3 spawnPosition = Camera.main.ViewportToWorldPoint(new Vector3(Random.Range(0.05f, 0.95f), 1.1f, 10f));    // position is random
            GameObject plane = Instantiate(planePrefab, spawnPosition, Quaternion.identity);
            plane.GetComponent<Rigidbody2D>().velocity = PLANE_VELOCITY;
            // Turning 180 degrees about z points the plane's local up axis downward, the way it
            // moves.
            plane.transform.Rotate(0.0f, 0.0f, 180.0f);
        }
    }

    private void SpawnEnemyPlaneWaves()
    {
        if (plane_wave_time >= PLANE_WAVE_PERIOD)
        {
            plane_wave_time = 0f;

            // i from 0 to 4 gives viewport x of 0.1, 0.3, 0.5, 0.7 and 0.9, five evenly spaced
            // columns.
            for (int i = 0; i < 5; i++)
            {
                // >Column waves every set number of seconds
                Vector3 spawnPosition = Camera.main.ViewportToWorldPoint(new Vector3(0.1f + i * 0.2f, 1.1f, 10f));    // position is fixed
                GameObject plane = Instantiate(planePrefab, spawnPosition, Quaternion.identity);
                plane.GetComponent<Rigidbody2D>().velocity = PLANE_VELOCITY;
                plane.transform.Rotate(0.0f, 0.0f, 180.0f);
            }
        }

    }

    private void SpawnEnemyBombers()
    {
        if(bomber_spawn_time >= BOMBER_SPAWN_PERIOD)
        {
            bomber_spawn_time = 0f;
            // One height is shared so both bombers fly along the same row.
            float height = Random.Range(0.05f, 0.95f);
            Vector3 spawnPositionLeft = Camera.main.ViewportToWorldPoint(new Vector3(-0.1f, height, 10f));    // position outside view left
            Vector3 spawnPositionRight = Camera.main.ViewportToWorldPoint(new Vector3(1.1f, height, 10f));    // position outside view right

            // Bomber 1 (Left  ---->)
            GameObject bomberLeft = Instantiate(bomberPrefab, spawnPositionLeft, Quaternion.identity);
            bomberLeft.GetComponent<Rigidbody2D>().velocity = BOMBER_LEFT_VELOCITY;
            // Minus 90 degrees turns local up to +x, matching the rightward velocity; the right
            // bomber turns +90 to face -x.
            bomberLeft.transform.Rotate(0.0f, 0.0f, -90.0f);

            // Bomber 2 (<---- Right)
            GameObject bomberRight = Instantiate(bomberPrefab, spawnPositionRight, Quaternion.identity);
            bomberRight.GetComponent<Rigidbody2D>().velocity = BOMBER_RIGHT_VELOCITY;
            bomberRight.transform.Rotate(0.0f, 0.0f, 90.0f);
        }
    }

    private void SpawnEnemyZeppelins()
    {
        if (zeppelin_spawn_time >= ZEPPELIN_SPAWN_PERIOD)
        {
            zeppelin_spawn_time = 0f;
            Vector3 spawnPosition;
            if (zeppelinOnRight)
            {
                spawnPosition = Camera.main.ViewportToWorldPoint(new Vector3(0.80f, 1.1f, 10f));    // position is fixed     RIGHT
            }
            else
            {
                spawnPosition = Camera.main.ViewportToWorldPoint(new Vector3(0.20f, 1.1f, 10f));    // position is fixed     LEFT
            }
            zeppelinOnRight = !zeppelinOnRight;

            GameObject zeppelin = Instantiate(zeppelinPrefab, spawnPosition, Quaternion.identity);
            // No rotation is applied, unlike planes and bombers.
            zeppelin.GetComponent<Rigidbody2D>().velocity = ZEPPELIN_VELOCITY;
        }
    }



    // Spawns clouds away to add to ambiance of the look of the game
    private void SpawnRandomCloud()
    {
        cloud_spawn_time += Time.deltaTime;
        if (cloud_spawn_time >= CLOUD_SPAWN_PERIOD)
        {
            cloud_spawn_time = 0f;
            // The integer Random.Range excludes its upper bound, giving 0 to Length - 1; the array
            // needs at least one sprite.
            int index = Random.Range(0, cloudSprites.Length);
            Sprite sp = cloudSprites[index];

            GameObject cloudObject = new GameObject("Cloud");
            // Scenery uses fixed world coordinates, not the viewport, so its spawn band does not
            // follow the camera.
            cloudObject.transform.position = new Vector3(Random.Range(-7.5f, 7.5f), 7.5f, 10f);
            SpriteRenderer cloudRenderer = cloudObject.AddComponent<SpriteRenderer>();
            cloudRenderer.sprite = sp;
            Rigidbody2D rb = cloudObject.AddComponent<Rigidbody2D>();
            rb.bodyType = RigidbodyType2D.Dynamic;
            rb.velocity = CLOUD_VELOCITY;
            rb.rotation = Random.Range(0f, 180f);
            // Each cloud is removed after 60 seconds whether or not it is still visible.
            Destroy(cloudObject, 60f);
        }
    }

    // Spawns trees away to add to ambiance of the look of the game
    private void SpawnRandomTree()
    {
        tree_spawn_time += Time.deltaTime;
        if (tree_spawn_time >= TREE_SPAWN_PERIOD)
        {
            tree_spawn_time = 0f;
            int index = Random.Range(0, treeSprites.Length);
            Sprite sp = treeSprites[index];

            GameObject treeObject = new GameObject("Tree");
            // The z value 15 is further back than the clouds at z = 10, and the trees move at their
            // own TREE_VELOCITY.
            treeObject.transform.position = new Vector3(Random.Range(-7.5f, 7.5f), 7.5f, 15f);
            SpriteRenderer treeRenderer = treeObject.AddComponent<SpriteRenderer>();
            treeRenderer.sprite = sp;
            Rigidbody2D rb = treeObject.AddComponent<Rigidbody2D>();
            rb.bodyType = RigidbodyType2D.Dynamic;
            rb.velocity = TREE_VELOCITY;
            rb.rotation = Random.Range(0f, 180f);
            Destroy(treeObject, 60f);
        }
    }

    // DESTROYS ALL APPROPRIATE GAME OBJECTS FOR LEVEL
    public void ClearLevel()
    {
        // Destroy all Enemy Objects
        GameObject[] enemyList = GameObject.FindGameObjectsWithTag("Enemy");
        // Destroy is deferred to the end of the frame and bypasses Enemy's death branch, so
        // cleared enemies add no score and leave no sound or debris.
        foreach(GameObject enemy in enemyList)
        {
            Destroy(enemy);
        }

        // Destroy all Enemy Projectiles
        GameObject[] enemyProjectileList = GameObject.FindGameObjectsWithTag("Enemy_Projectile");
        // Only objects with these exact tags are found; the clouds and trees made here keep the
        // default Untagged tag and stay.
        foreach (GameObject enemyProj in enemyProjectileList)
        {
            Destroy(enemyProj);
        }

        // Destroy all Player Projectiles
        GameObject[] playerProjectileList = GameObject.FindGameObjectsWithTag("Player_Projectile");
        foreach (GameObject playerProj in playerProjectileList)
        {
            Destroy(playerProj);
        }

        // Reset all attributes
        plane_wave_time = 0f;
        // The enemy timers restart so the first spawns come a full period after a reset, while
        // zeppelinOnRight and the scenery timers keep their values.
        plane_spawn_time = 0f;
        bomber_spawn_time = 0f;
        zeppelin_spawn_time = 0f;

        // Reset the Player
        playerInLevel.GetComponent<Player>().ResetPlayer();
    }
}
