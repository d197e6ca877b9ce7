using UnityEngine;

/// <summary>
/// Base enemy: fires on a timer, flashes red when hit, scores on death and removes itself once
/// outside a fixed world box.
/// </summary>
public class Enemy : MonoBehaviour
{
    public int health = 1;                  // Health of an Enemy
    public float fire_time = 0f;            // This keeps track of when to fire
    public float FIRE_PERIOD = 1f;          // How often the Enemies fire
    public float bulletSpeed = 10f;         // Bullet Speed
    public const float BULLET_LIFE_TIME = 10f;  // How long the bullet lasts

    private const float widthThreshold = 10f;           // Threshold for Enemy considered off screen on LEFT or RIGHT
    private const float heightThreshold = 10f;          // Threshold for Enemy considered off screen on TOP or BOTTOM
    public int death_score = 10;
    private int red_frame_count = 0;                    // Keeps track of RED frames on damage being taken
    private const int RED_FRAMES = 4;                   // Numbers of frames to show RED on enemy
    private bool is_dead = false;                       // Set by the death branch, as Destroy takes effect at the end of the frame

    public AudioClip deathSound;                    // Explosion sound
    public float deathSoundVolume = 0.2f;           // Volume of explosion sound
    public GameObject afterDeathObject;             // GameObject generated after death (debris effect)

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Track fire_time for particular enemy projectile
        fire_time += Time.deltaTime;

        // Check fire_time to decide when to fire projectiles
        if (fire_time >= FIRE_PERIOD)
        {
            // Resetting to zero rather than subtracting FIRE_PERIOD drops any overshoot, so at low
            // frame rates shots come slightly less often than FIRE_PERIOD.
            fire_time = 0f;
            FireProjectiles();
        }

        // An enemy destroyed here gives no score, sound or debris; only death from damage does.
        DeleteOffScreen();
        RedOnDamage();
    }

    /// <summary>
    /// Red lasts RED_FRAMES rendered frames, not a fixed time, so the flash is shorter at higher
    /// frame rates.
    /// </summary>
    private void RedOnDamage()
    {
        if(red_frame_count > 0)
        {
            GetComponent<SpriteRenderer>().color = Color.red;
            red_frame_count -= 1;
        }
        else
        {
            GetComponent<SpriteRenderer>().color = Color.white;
        }
    }

    // DECREMENT HEALTH WHEN HIT BY PROJECTILE IN THIS METHOD
    public virtual void OnTriggerEnter2D(Collider2D collision)
    {
        // If hit by projectile it will be removed according to the damageGiven total
        if (collision.tag == "Player_Projectile")
        {
            // Any collider tagged Player_Projectile must carry a Projectile component, or this
            // throws.
            health -= collision.gameObject.GetComponent<Projectile>().damageGiven;
            collision.gameObject.GetComponent<Projectile>().TargetHit();
            red_frame_count = RED_FRAMES;
        }

        // DESTROY ON HEALTH REACHING ZERO
        if (health <= 0 && !is_dead)
        {
            // Health is checked after every trigger, not only projectile hits, so an enemy already
            // at or below zero dies on any contact, but only once: further triggers before the end
            // of the frame find it dead.
            is_dead = true;
            DeathSound();

            if(afterDeathObject != null)
            {
                GameObject effect = Instantiate(afterDeathObject, transform.position, Quaternion.identity);
                if(effect.GetComponent<Rigidbody2D>() != null)
                {
                    // Requires this enemy to have a Rigidbody2D; the spawned effect keeps moving
                    // with the wreck.
                    effect.GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity;
                }
            }

            Destroy(gameObject);
            // Score is added after Destroy; that is fine because Destroy only takes effect at the
            // end of the frame.
            Player.player_score += death_score;
        }

    }

    // For playing explosion sound
    private void DeathSound()
    {
        // A separate object plays the sound so it keeps playing after the enemy is destroyed, and
        // goes when the clip ends.
        GameObject gObject = new GameObject();
        gObject.transform.position = transform.position;
        gObject.name = name + " Death Sound";
        gObject.AddComponent<AudioSource>();
        gObject.GetComponent<AudioSource>().clip = deathSound;
        gObject.GetComponent<AudioSource>().volume = deathSoundVolume;
        gObject.GetComponent<AudioSource>().Play();
        Destroy(gObject, deathSound.length);
    }

    // Destroys enemy gameobjects off the screen, called in update method
    private void DeleteOffScreen()
    {
        Vector3 enemPos = transform.position;
        // The box is fixed at ±10 world units on each axis, so spawn points must lie inside it or
        // the enemy is deleted on its first Update.
        if (enemPos.x < -widthThreshold || enemPos.x > widthThreshold || enemPos.y < -heightThreshold || enemPos.y > heightThreshold)
        {
            Destroy(gameObject);
        }
    }

    // **** VIRTUAL FUNCTION (OVERIDDEN INSIDE EACH STATE)
    public virtual void FireProjectiles()
    {
        // The base enemy never fires; subclasses supply the shot.
        return;
    }

}
