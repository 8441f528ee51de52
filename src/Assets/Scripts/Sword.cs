/*
 * A Player entering raises its sword count by one and this pickup is destroyed.
 */
using UnityEngine;

public class Sword : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player") //Colidindo com o player
        {
            collision.GetComponent<PlayerController>().sword++;
            Destroy(gameObject);
        }
    }
}
