/*
 * Moves toward final only while enabled, which SkullTrigger does. timer adds deltaTime each step,
 * and once it reaches delay (4 seconds) the component and its collider turn off. Life at zero or
 * less plays Dead, spawns drop and hides trigger. Player contact deals damage based on armor.
 */
using UnityEngine;

public class SkullController : MonoBehaviour
{
    private CircleCollider2D colliderSkull;

    private Animator anim;

    public int life;

    private float timer;

    public float speed;

    public Transform final;

    public GameObject drop;

    private float delay = 4f;

    public GameObject trigger;

    // Start is called before the first frame update
    void Start()
    {
        colliderSkull = GetComponent<CircleCollider2D>();

        anim = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        timer += Time.deltaTime;

        if (life <= 0)
        {
            anim.Play("Dead");
            Instantiate(drop, transform.position, transform.rotation);
            enabled = false;
            colliderSkull.enabled = false;
            trigger.SetActive(false); 
        }

        // Moves only while more than 0.5 units from final, so the skull halts near that point.
        if(Vector2.Distance(transform.position, final.position) > 0.5f)
        {
            Vector2 newPos = new Vector2(final.position.x, final.position.y);
            transform.position = Vector2.MoveTowards(transform.position, newPos, speed * Time.deltaTime);
        }

        if(timer >= delay)
        {
            enabled = false;
            colliderSkull.enabled = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Armor 0 costs 5 life, armor 1 costs 3, and any other value costs nothing.
            if (collision.GetComponent<PlayerController>().armor == 0)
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
