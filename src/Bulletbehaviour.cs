/*
 * Moves a projectile along its local right axis at bulletspeed, plays one random clip from
 * audioClips when it spawns, and destroys itself on touching any collider not tagged Player,
 * Barrel, Bullet, Arena or Enemy.
 */
using UnityEngine;

public class Bulletbehaviour : MonoBehaviour
{
    public float bulletspeed;

    private Vector3 bulletdir;
    private Rigidbody2D rb;


    public AudioSource audioSource;
    public AudioClip[] audioClips;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        AudioClip clip = audioClips[Random.Range(0, audioClips.Length)];
        audioSource.PlayOneShot(clip);
    }

    void Update()
    {
        // Velocity is reassigned every frame, so any change made by the physics step is
        // overwritten on the next frame.
        rb.velocity = transform.right * bulletspeed;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!(collision.gameObject.CompareTag("Player") || collision.gameObject.CompareTag("Barrel") || collision.gameObject.CompareTag("Bullet") || collision.gameObject.CompareTag("Arena") || collision.gameObject.CompareTag("Enemy")))
        {
            Destroy(gameObject);
        }
    }
}
