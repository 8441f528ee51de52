/*
 * When the Player enters, shows heartBoss and textoBoss, deactivates musicaFundo and plays
 * musicBoss; when the Player leaves, it stops that clip and reactivates musicaFundo.
 */
using UnityEngine;

public class MusicBoss : MonoBehaviour
{
    private AudioSource audioSource;

    public AudioClip musicBoss;

    public GameObject musicaFundo;

    public GameObject heartBoss;

    public GameObject textoBoss;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = musicBoss;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            heartBoss.SetActive(true);
            textoBoss.SetActive(true);
            musicaFundo.SetActive(false);
            audioSource.Play();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        { 
            // heartBoss and textoBoss are not hidden here, so they stay shown after the Player
            // leaves.
            audioSource.Stop();
            musicaFundo.SetActive(true);
        }
    }

}
