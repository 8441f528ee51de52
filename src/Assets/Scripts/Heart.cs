/*
 * A Player entering gains one life and this pickup is destroyed; nothing here caps life.
 */
using UnityEngine;

public class Heart : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player") //Colidindo com o player
        {
            collision.GetComponent<PlayerController>().life++;
            Destroy(gameObject);
        }
    }
}
