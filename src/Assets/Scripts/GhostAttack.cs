/*
 * Damages a Player entering this trigger according to its armor: armor 0 loses 5 life, armor 1
 * loses 3, and any other armor value loses nothing.
 */
using UnityEngine;

public class GhostAttack : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            if(collision.GetComponent<PlayerController>().armor == 0)
            {
            collision.GetComponent<PlayerController>().life -= 5;
            }
            else if (collision.GetComponent<PlayerController>().armor == 1)
            {
                collision.GetComponent<PlayerController>().life -= 3;
            }

        }
    }
}
