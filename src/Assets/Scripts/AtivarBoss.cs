/*
 * When a Player-tagged collider enters this trigger, hides key and keyText and activates
 * hellBeast, which Start hides at first.
 */
using UnityEngine;
using TMPro;

public class AtivarBoss : MonoBehaviour
{
    public GameObject hellBeast;

    public GameObject key;

    public GameObject keyText;

    // Start is called before the first frame update
    void Start()
    {
        hellBeast.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            key.SetActive(false);
            keyText.SetActive(false);
            hellBeast.SetActive(true);
        }
    }

}
