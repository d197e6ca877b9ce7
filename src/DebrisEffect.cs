/*
 * On Start, creates one dynamic physics object per sprite at this position, each removed after
 * debrisLife seconds, then destroys this object; the debris are separate root objects, so they
 * outlive it.
 */
using UnityEngine;

public class DebrisEffect : MonoBehaviour
{
    private float debrisLife = 1.5f;
    public Sprite[] debrisSprites;

    // Start is called before the first frame update
    void Start()
    {
        DebrisCreation();
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void DebrisCreation()
    {
        foreach (Sprite sp in debrisSprites)
        {
            GameObject debris = new GameObject("Debris");
            debris.transform.position = this.transform.position;

            SpriteRenderer debrisRenderer = debris.AddComponent<SpriteRenderer>();
            debrisRenderer.sprite = sp;

            Rigidbody2D rb = debris.AddComponent<Rigidbody2D>();
            rb.bodyType = RigidbodyType2D.Dynamic;
            // Random.value lies in 0..1, so each push only adds rightward and upward speed; this
            // object must have a Rigidbody2D.
            rb.velocity = this.GetComponent<Rigidbody2D>().velocity + new Vector2(Random.value, Random.value);
            rb.rotation = Random.Range(0f, 180f);
            Destroy(debris, debrisLife);
        }
    }

}
