/*
 * Lowers the life of the enemy this attack trigger enters, picked by tag: Skeleton, Ghost and
 * Skull each lose 1, while Hell loses 5 through its HellBeastController.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Skeleton")){
            collision.GetComponent<SkeletonController>().life--;
        }
        if (collision.CompareTag("Ghost"))
        {
            collision.GetComponent<GhostController>().life--;
        }

        if(collision.CompareTag("Skull")){
            collision.GetComponent<SkullController>().life--;
        }

        if (collision.CompareTag("Hell"))
        {
            collision.GetComponent<HellBeastController>().life-= 5;
        }
    }
}
