using UnityEngine;

/// <summary>
/// Fires straight along its own up axis, with no aiming.
/// </summary>
public class EnemyPlane : Enemy
{
    public GameObject bulletPrefab;
    public float fireVolume = 0.2f;             // Volume of bullet
    public AudioClip fireSound;

    // Start is called before the first frame update
    void Start()
    {
        death_score = 10;
    }

    // Overriden from parent class
    // Create a bullet and fire
    public override void FireProjectiles()
    {
        GameObject bullet = Instantiate(bulletPrefab, transform.position, Quaternion.identity);
        // Spawning rotates planes 180 degrees, so transform.up points down the screen and shots
        // travel the same way as the plane.
        bullet.GetComponent<Rigidbody2D>().velocity = bulletSpeed * transform.up;
        Destroy(bullet, BULLET_LIFE_TIME);
        AudioSource.PlayClipAtPoint(fireSound, transform.position, fireVolume);

    }
}
