/*
 * Shows dica while a Player-tagged collider overlaps this trigger and hides it on exit; Start
 * hides it at first.
 */
using UnityEngine;

public class Dica : MonoBehaviour
{
    public GameObject dica;

    // Start is called before the first frame update
    void Start()
    {
        dica.SetActive(false);
    }

    /// <summary>
    /// Runs on every physics step of the overlap, so dica is set active again each time.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            dica.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            dica.SetActive(false);
        }
    }


}
