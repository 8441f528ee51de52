/*
 * Keeps the skull's SkullController disabled from Start until a Player enters, then plays
 * musicSkull and enables it; with no exit handler, it stays enabled.
 */
using UnityEngine;

public class SkullTrigger : MonoBehaviour
{
    private AudioSource audioSource;

    public Transform skull;

    public AudioClip musicSkull;

    private void Start()
    {
        skull.GetComponent<SkullController>().enabled = false;

        audioSource = GetComponent<AudioSource>();
        audioSource.clip = musicSkull;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            audioSource.Play();
            skull.GetComponent<SkullController>().enabled = true;
        }
    }

}
