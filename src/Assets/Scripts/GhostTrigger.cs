/*
 * Keeps the ghost's GhostController disabled until a Player enters, then plays musicGhost and
 * enables it; leaving disables it again but does not stop the audio.
 */
using UnityEngine;

public class GhostTrigger : MonoBehaviour
{
    private AudioSource audioSource;

    public Transform ghost;

    public AudioClip musicGhost;

    // Start is called before the first frame update
    void Start()
    {
        // Disabled here so the controller stays inactive until the Player first enters.
        ghost.GetComponent<GhostController>().enabled = false;

        audioSource = GetComponent<AudioSource>();
        audioSource.clip = musicGhost;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            audioSource.Play();
            ghost.GetComponent<GhostController>().enabled = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            ghost.GetComponent<GhostController>().enabled = false;

        }
    }
}
