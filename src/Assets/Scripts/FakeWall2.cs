/*
 * Destroys this wall when a Player holding a key count of at least one enters, then resets that
 * count to zero.
 */
using UnityEngine;

public class FakeWall2 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && collision.GetComponent<PlayerController>().key >= 1) //Colidindo com o player
        {
            Destroy(gameObject);
            collision.GetComponent<PlayerController>().key = 0;
        }
    }
}
