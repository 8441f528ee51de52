/*
 * While the player stays inside this trigger, the Attack animation is replayed on the first
 * Animator found on this object or its parents.
 */
using UnityEngine;

public class SkeletonRange : MonoBehaviour
{
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            GetComponentInParent<Animator>().Play("Attack");
        }
    }
}
