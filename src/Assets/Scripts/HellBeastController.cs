/*
 * Runs a boss that patrols between points a and b, fires fireballs, plays attack and burn
 * animations on a repeating timer, and shows its life in a text label. At 20 life or less it
 * switches once into a faster mode with its own animations and quicker projectiles. At zero it
 * hides the fake wall and background objects, stops and disables itself. One timer drives both the
 * attack schedule and the turnaround: it counts up each physics step and resets to zero only when
 * the boss reaches its current end point after at least delay seconds.
 */
using UnityEngine;
using TMPro;

public class HellBeastController : MonoBehaviour
{

    private CapsuleCollider2D colliderHell;

    private Animator anim;

    private Rigidbody2D rb;

    public float timer;

    public bool goRight;

    /// <summary>
    /// Set once the boss first drops to 20 life or less. It selects the Attack2 and Burn2
    /// animations and raises speed and projectile speed.
    /// </summary>
    private bool SickoMode;

    private AudioSource audioSource;

    public int life;

    /// <summary>
    /// Minimum timer value before the boss may turn at a patrol end. With events at 4, 5.5, 8 and
    /// 9.5 s, all four can fire before each turn.
    /// </summary>
    private float delay = 12f;

    public int speed = 5;

    public float projectileSpeed = 10f;

    public Transform a;

    public Transform b;

    public GameObject fireBall;

    public AudioClip musicDemon;

    public TextMeshProUGUI textlife;

    public GameObject fakeWall;

    public GameObject fakeBackground;

    // Start is called before the first frame update
    void Start()
    {
        colliderHell = GetComponent<CapsuleCollider2D>();

        anim = GetComponent<Animator>();

        rb = GetComponent<Rigidbody2D>();

        audioSource = GetComponent<AudioSource>();
        audioSource.clip = musicDemon;
    }

    void FixedUpdate()
    {
        textlife.text = life.ToString();

        // Disabling the script ends later FixedUpdate calls, but this step still finishes. Setting
        // life to 0 keeps the mode check below from firing.
        if (life <= 0)
        {
            fakeWall.SetActive(false);
            fakeBackground.SetActive(false);
            life = 0;
            anim.Play("Dead");
            colliderHell.enabled = false;
            rb.gravityScale = 0;
            rb.velocity = new Vector2(0, 0);
            enabled = false;
        }

        // Runs only once because the SickoMode flag blocks repeats. The lower bound of 1 keeps a
        // dead boss out of it.
        if (life <= 20 && life >= 1 && SickoMode == false)
        {
            // Plays musicDemon, which Start assigns as the clip.
            audioSource.Play();
            SickoMode = true;
            anim.SetBool("isSicko", true);
            speed = 10;
            projectileSpeed = 15f;
        }

        // Inside FixedUpdate, Time.deltaTime is the physics step, so timer counts seconds since
        // the last turnaround.
        timer += Time.deltaTime;

        // Each event window is 0.03 s wide. With a 0.02 s step it catches one or two steps, and
        // each of them calls Shoot.
        if (timer >= 4 && timer <= 4.03)
        {
            if (SickoMode == false)
            {
                anim.Play("Attack");
            }
            else
            {
                anim.Play("Attack2");
            }
            Shoot();
        }
        if (timer >= 5.5 && timer <= 5.53)
        {
            audioSource.Play();
            if (SickoMode == false)
            {
                anim.Play("Burn");
            }
            else
            {
                anim.Play("Burn2");
            }
        }
        if (timer >= 8 && timer <= 8.03)
        {
            if (SickoMode == false)
            {
                anim.Play("Attack");
            }
            else
            {
                anim.Play("Attack2");
            }
            Shoot();
        }
        if (timer >= 9.5 && timer <= 9.53)
        {
           audioSource.Play();
            if (SickoMode == false)
            {
                anim.Play("Burn");
            }
            else
            {
                anim.Play("Burn2");
            }
        }



        // Heading for b. Within 0.9 units of b the boss faces 0° every step. It turns toward a
        // only when it is that close and timer has reached delay, which also restarts the attack
        // schedule.
        if (goRight == false)
        {
            if ((Vector2.Distance(transform.position, b.position) < 0.9f && timer >= delay))
            {
                goRight = true;
                timer = 0;

                transform.eulerAngles = new Vector3(0, 180, 0);
            }

            if (Vector2.Distance(transform.position, b.position) < 0.9f)
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
            }

            transform.position = Vector2.MoveTowards(transform.position, b.position, speed * Time.deltaTime);
        }

        else
        {
            // Mirror of the branch above for point a. Here the boss faces 180° while within 0.9
            // units.
            if ((Vector2.Distance(transform.position, a.position) < 0.9f && timer >= delay))
            {
                goRight = false;
                timer = 0;
                transform.eulerAngles = new Vector3(0, 0, 0);
            }

            if (Vector2.Distance(transform.position, a.position) < 0.9f)
            {
                transform.eulerAngles = new Vector3(0, 180, 0);
            }

            transform.position = Vector2.MoveTowards(transform.position, a.position, speed * Time.deltaTime);
        }
    }

    /// <summary>
    /// Spawns a fireball at the boss with no rotation and sends it along the boss's local right
    /// axis, so its direction follows the current Y turn. The prefab needs a Rigidbody2D for the
    /// velocity to be set.
    /// </summary>
    void Shoot()
    {
        Rigidbody2D newFire;
        newFire = Instantiate(fireBall, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>();

        if (goRight == false)
        {

            newFire.velocity = transform.right * projectileSpeed;
        }
        else
        {
            newFire.velocity = transform.right * projectileSpeed;
        }
    }

}
