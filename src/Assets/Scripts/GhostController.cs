/*
 * Drives a ghost enemy each physics step. It turns to face the assigned player transform and flies
 * straight toward it. It stops moving while its Animator is in the Attack state. Once life reaches
 * zero or below, it plays the death animation, spawns the drop prefab where it stands, and
 * switches off this script, its collider and the range and trigger objects.
 */
using UnityEngine;

public class GhostController : MonoBehaviour
{
    private CapsuleCollider2D colliderGhost;

    private Animator anim;
    
    private float sideSign;

    private string side;

    public int life;

    public float speed;

    public Transform player;

    public GameObject range;

    public GameObject drop;

    public GameObject trigger;

    // Start is called before the first frame update
    void Start()
    {
        colliderGhost = GetComponent<CapsuleCollider2D>();

        anim = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        // Life is clamped to 0. Setting enabled to false stops later FixedUpdate calls, so the
        // drop is spawned only once, though the rest of this step still runs.
        if (life <= 0)
        {
            life = 0;
            anim.Play("Dead");
            Instantiate(drop, transform.position, transform.rotation);
            enabled = false;
            colliderGhost.enabled = false;
            range.SetActive(false);
            trigger.SetActive(false);
        }
        // Skips turning and moving for the whole time the Attack state plays, so the ghost holds
        // still while attacking.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
        {
            return;
        }

        // Mathf.Sign gives 1 for zero or positive and -1 otherwise. A ghost at or to the right of
        // the player gets "right" and a 180° Y turn to face left.
        sideSign = Mathf.Sign(transform.position.x - player.position.x);
        if (Mathf.Abs(sideSign) == 1)
        {
            side = (sideSign == 1 ? "right" : "left");
        }

        switch (side)
        {
            case "right":
                transform.eulerAngles = new Vector3(0, 180, 0);
                break;

            case "left":
                transform.eulerAngles = new Vector3(0, 0, 0);
                break;

            default:
                break;
        }

        // The ghost stops approaching within 0.5 units. MoveTowards caps each step at speed *
        // deltaTime, so it never overshoots the target.
        if (Vector2.Distance(transform.position, player.position) > 0.5f)
        {
            Vector2 newPos = new Vector2(player.position.x, player.position.y);
            transform.position = Vector2.MoveTowards(transform.position, newPos, speed * Time.deltaTime);
        }

    }
}
