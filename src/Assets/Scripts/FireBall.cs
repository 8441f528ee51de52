/*
 * Plays musicFire when Start runs, and is destroyed on touching a Player-, Attack- or Wall-tagged
 * collider; only a Player hit also costs 5 life.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    private AudioSource audioSource;

    public AudioClip musicFire;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an AudioSource on this object; the clip is assigned before Play so that musicFire
        // is what sounds.
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = musicFire;
        audioSource.Play();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            collision.GetComponent<PlayerController>().life -= 5;
            Destroy(gameObject);
        }

        if (collision.CompareTag("Attack"))
        {
            Destroy(gameObject);
        }

        if (collision.CompareTag("Wall"))
        {
            Destroy(gameObject);
        }
    }
}
