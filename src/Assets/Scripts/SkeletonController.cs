/*
 * Patrols between points a and b in FixedUpdate and pauses while the Animator is in Attack, which
 * SkeletonRange starts. When life is zero or less, it plays Dead, spawns drop, shuts itself down
 * and destroys the object after 3 seconds.
 */
using UnityEngine;

public class SkeletonController : MonoBehaviour
{

    private CapsuleCollider2D colliderSkeleton;

    private Rigidbody2D rb;

    private Animator anim;

    private bool goRight;

    public int life = 3;

    public float speed;

    public Transform a;

    public Transform b;

    public GameObject range;

    public GameObject drop;

    // Start is called before the first frame update
    void Start()
    {
        colliderSkeleton = GetComponent<CapsuleCollider2D>();

        anim = GetComponent<Animator>();

        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        if (life <= 0)
        {
            life = 0;
            anim.Play("Dead");
            Instantiate(drop, transform.position, transform.rotation);
            // Disabling this component stops later FixedUpdate calls, so drop is spawned only
            // once.
            enabled = false;
            colliderSkeleton.enabled = false;
            // A kinematic body no longer reacts to physics forces during the death animation.
            rb.isKinematic = true;
            range.SetActive(false);

            Destroy(gameObject, 3);
        }

        if(anim.GetCurrentAnimatorStateInfo(0).IsName("Attack")){
            return;
        }

        if (goRight == true)
        {
            // Within 0.5 units of b the flag flips; this step still moves toward b, and the next
            // call heads back to a.
            if (Vector2.Distance(transform.position, b.position) < 0.5f)
            {
                goRight = false;
            }

            transform.eulerAngles = new Vector3(0, 0, 0);

            transform.position = Vector2.MoveTowards(transform.position, b.position, speed * Time.deltaTime);
        }
        else
        {
            if (Vector2.Distance(transform.position, a.position) < 0.5f)
            {
                goRight = true;
            }

            // A Y rotation of 180 mirrors the skeleton for the leg toward a; 0 faces it toward b.
            transform.eulerAngles = new Vector3(0, 180, 0);

            transform.position = Vector2.MoveTowards(transform.position, a.position, speed * Time.deltaTime);
        }

    }
}
