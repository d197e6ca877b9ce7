using UnityEngine;

/// <summary>
/// Fires bullets aimed at the player's position at the moment of firing.
/// </summary>
public class EnemyZeppelin : Enemy
{
    private GameObject player;
    public GameObject bulletPrefab;
    public float fireVolume = 0.2f;             // Volume of bullet
    public AudioClip fireSound;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindWithTag("Player");
        // Overrides the inspector values; the louder death sound only applies to zeppelins.
        death_score = 100;
        deathSoundVolume = 1f;
    }

    // Overriden from parent class
    // Create a bullet and fire
    public override void FireProjectiles()
    {
        if (player != null && player.activeSelf == true)
        {
            GameObject bullet = Instantiate(bulletPrefab, transform.position, Quaternion.identity);

            Vector3 directionalVector = (player.transform.position - transform.position);
            // If the zeppelin sits exactly on the player, the direction is zero and the bullet has
            // zero velocity.
            bullet.GetComponent<Rigidbody2D>().velocity = Vector3.Normalize(directionalVector) * bulletSpeed;

            AudioSource.PlayClipAtPoint(fireSound, transform.position, fireVolume);

            Destroy(bullet, BULLET_LIFE_TIME);
        }
    }
}
