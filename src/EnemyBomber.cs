using UnityEngine;

/// <summary>
/// Fires a rocket aimed at the player's position at the moment of firing.
/// </summary>
public class EnemyBomber : Enemy
{
    private GameObject player;
    public GameObject rocketPrefab;

    // Start is called before the first frame update
    void Start()
    {
        // Requires an object tagged Player; if none exists, the bomber never fires.
        player = GameObject.FindWithTag("Player");
        // Overrides the inspector value for every bomber.
        death_score = 50;
    }

    // Overriden from parent class
    // This FireProjectiles creates the prefab rocket and aims it at the player's position
    public override void FireProjectiles()
    {
        if (player != null && player.activeSelf == true)
        {
            GameObject rocket = Instantiate(rocketPrefab, transform.position, Quaternion.identity);

            // Code to determine velocity and direction of rocket bomb
            // Calculate the directional vector of the bomb to the player
            Vector3 directionalVector = (player.transform.position - transform.position);

            // Calculate a normalized vector and scale it by the bulletSpeed previously initialized
            rocket.GetComponent<Rigidbody2D>().velocity = Vector3.Normalize(directionalVector) * bulletSpeed;

            // Angle caclulations for rotation of the rocket prefab
            float angle = Mathf.Atan2(player.transform.position.y - transform.position.y, player.transform.position.x - transform.position.x);
            float rotationdeg = Mathf.Rad2Deg * angle;
            // Atan2 gives the angle from the +x axis; subtracting 90 points the sprite's up axis
            // at the player. For example, a player straight below gives -90, so the rotation is
            // -180.
            rocket.GetComponent<Rigidbody2D>().rotation = rotationdeg - 90;

            // Destroy rocket to clean the game
            Destroy(rocket, BULLET_LIFE_TIME);
        }

    }
}
