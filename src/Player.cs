using UnityEngine;

/// <summary>
/// Health and score are static, so UIScript reads them and they survive between instances; only
/// ResetPlayer restores them.
/// </summary>
public class Player : MonoBehaviour
{
    private const float VELOCITY_CONSTANT = 10f;            // Player Velocity Constant
    private const float ROTATION_CONSTANT = 10f;            // Player rotation constant
    private const int MAX_HEALTH = 20;                      // Maximum health

    public GameObject bulletPrefab;
    public AudioClip fireSound;
    public float FIRE_PERIOD = 0.1f;                        // Fire Interval
    private float fireSoundVolume = 0.2f;                   // Volume of bullet
    private const float bulletSpeed = 20f;
    private const float BULLET_LIFE_TIME = 10f;
    public float fire_time = 0f;

    private int red_frame_count = 0;                    // Keeps track of RED frames on damage being taken
    private const int RED_FRAMES = 4;                   // Numbers of frames to show RED on player

    /// <summary>
    /// The initializer runs once per domain load; after a death, Start or ResetPlayer must reset
    /// the value.
    /// </summary>
    public static int player_health = MAX_HEALTH;       // Health of player is static as player is a singleton class
    public static int player_score = 0;                // Track player score throughout the game

    // Start is called before the first frame update
    void Start()
    {
        ResetPlayer();
    }

    // Update is called once per frame
    void Update()
    {
        MovePlayer();
        // Clamping runs after the velocity is set, so the position is pulled back inside the view
        // every frame while the Rigidbody2D still pushes outward.
        ClampPlayerToCameraView();
        FireProjectiles();
        RedOnDamage();
    }

    // Getting player Input
    void MovePlayer()
    {
        // get the axes, modify transform of player, then multiplying axes by a scale of velocity
        // Input.GetAxis("Horizontal") and Input.GetAxis("Vertical") use WASD keys
        Vector2 axes = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        // Velocity is overwritten each frame, so movement stops as soon as the input stops, but
        // torque from Q or E builds angular speed over time.
        GetComponent<Rigidbody2D>().velocity = VELOCITY_CONSTANT * axes;

        // rotate left and right using Q and E
        if (Input.GetKey(KeyCode.Q))
        {
            // Q wins when both keys are held.
            GetComponent<Rigidbody2D>().AddTorque(ROTATION_CONSTANT);
        }else if (Input.GetKey(KeyCode.E))
        {
            GetComponent<Rigidbody2D>().AddTorque(-ROTATION_CONSTANT);
        }
    }

    // Prevents player from leaving the screen
    void ClampPlayerToCameraView()
    {
        Vector3 compensator = Camera.main.WorldToViewportPoint(transform.position);
        // Viewport coordinates are clamped to 0..1, so the player's centre, not its edge, stays on
        // screen.
        compensator.x = Mathf.Clamp01(compensator.x);
        compensator.y = Mathf.Clamp01(compensator.y);
        transform.position = Camera.main.ViewportToWorldPoint(compensator);
        return;
    }

    // Detect projectiles off of enemies and decrement health upon a collision
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Decrease health from an enemy projectile and destroy projectile
        if(collision.tag == "Enemy_Projectile")
        {
            // Any collider tagged Enemy_Projectile must carry a Projectile component. Health can
            // drop below zero.
            player_health -= collision.gameObject.GetComponent<Projectile>().damageGiven;
            collision.gameObject.GetComponent<Projectile>().TargetHit();
            red_frame_count = RED_FRAMES;
        }

        if(player_health <= 0)
        {
            PlayerDeath();
        }
    }

    // On player death
    private void PlayerDeath()
    {
        // Death hides and disables the player rather than destroying it, so ResetPlayer can bring
        // it back. The flags and the health check stay in effect until then.
        GetComponent<PolygonCollider2D>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
        // Disabling this script stops Update, so movement, firing and the red flash stop; the last
        // color and velocity stay as they were.
        GetComponent<Player>().enabled = false;
    }

    // Instanitate bullet and destroy when out of frame or if it hits and enemy
    private void FireProjectiles()
    {
        fire_time += Time.deltaTime;
        // The timer keeps counting while Space is not held, so the first press after a pause fires
        // at once.
        if(fire_time >= FIRE_PERIOD)
        {
            if (Input.GetKey(KeyCode.Space))
            {
                fire_time = 0f;
                GameObject bullet = Instantiate(bulletPrefab, transform.position, Quaternion.identity);
                // Bullets follow the player's current rotation.
                bullet.GetComponent<Rigidbody2D>().velocity = bulletSpeed * transform.up;
                Destroy(bullet, BULLET_LIFE_TIME);

                // PLAY PLAYER'S GUN SOUND
                AudioSource.PlayClipAtPoint(fireSound, transform.position, fireSoundVolume);
            }
        }

    }

    private void RedOnDamage()
    {
        if (red_frame_count > 0)
        {
            GetComponent<SpriteRenderer>().color = Color.red;
            red_frame_count -= 1;
        }
        else
        {
            GetComponent<SpriteRenderer>().color = Color.white;
        }
    }


    // This function (resets the player to initial values)
    private Vector3 defaultPos = new Vector3(0, -6, 0);
    /// <summary>
    /// Restores all state that PlayerDeath and play change, and zeroes the shared score.
    /// </summary>
    public void ResetPlayer()
    {
        transform.position = defaultPos;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        GetComponent<Rigidbody2D>().angularVelocity = 0f;
        GetComponent<Rigidbody2D>().rotation = 0f;
        GetComponent<PolygonCollider2D>().enabled = true;
        GetComponent<SpriteRenderer>().enabled = true;
        GetComponent<Player>().enabled = true;
        player_health = MAX_HEALTH;
        player_score = 0;
    }
}
