/*
 * Plays the sprites as a flip-book, advancing one sprite every FRAME_PERIOD seconds and destroying
 * the object after the last; Start needs at least one sprite and a SpriteRenderer.
 */
using UnityEngine;

public class ExplosionEffect : MonoBehaviour
{
    public Sprite[] explosionSprites;
    public float FRAME_PERIOD = 0.05f;
    private float frameTime = 0;
    private int currentIndex = 0;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<SpriteRenderer>().sprite = explosionSprites[currentIndex];
    }

    // Update is called once per frame
    void Update()
    {
        frameTime += Time.deltaTime;
        if(frameTime >= FRAME_PERIOD)
        {
            // Resetting to zero drops excess time, so slow frames still advance only one sprite
            // each.
            frameTime = 0f;
            currentIndex += 1;
            if(currentIndex < explosionSprites.Length)
            {
                GetComponent<SpriteRenderer>().sprite = explosionSprites[currentIndex];
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
}
