using UnityEngine;

/// <summary>
/// Anything tagged Player_Projectile or Enemy_Projectile needs this component; the hit target calls
/// TargetHit.
/// </summary>
public class Projectile : MonoBehaviour
{

    public AudioClip targetHitSound;                    // A sound clip for bullet collisions
    public float targetHitSoundVolume = 0.2f;           // Sound clip volume
    public int damageGiven = 1;
    public GameObject afterHitObject;

    private float MAX_ALLOWED_SOUND_LENGTH = 20f;       // Added variable to destroy gameobjects after this period of time

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The sound and the effect are spawned before the projectile is removed, so both outlive it.
    /// </summary>
    public void TargetHit()
    {
        if(targetHitSound != null)
        {
            TargetHitSound();
        }
        if(afterHitObject != null)
        {
            // The effect object is not tracked; it must remove itself, as ExplosionEffect does.
            Instantiate(afterHitObject, transform.position, Quaternion.identity);
        }

        Destroy(gameObject);
    }

    // PLAY A HIT SOUND ON COLLISION
    private void TargetHitSound()
    {
        // A separate object keeps the sound playing after the projectile is destroyed.
        GameObject gObject = new GameObject();
        gObject.transform.position = transform.position;
        gObject.name = name + " Death Sound";
        gObject.AddComponent<AudioSource>();
        gObject.GetComponent<AudioSource>().clip = targetHitSound;
        gObject.GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
        gObject.GetComponent<AudioSource>().volume = targetHitSoundVolume;
        gObject.GetComponent<AudioSource>().Play();
        // Destroyed after 20 seconds, so clips longer than that are cut off.
        Destroy(gObject, MAX_ALLOWED_SOUND_LENGTH);
    }


}
