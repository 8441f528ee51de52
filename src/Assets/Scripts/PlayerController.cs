/*
 * Controls the player. Update reads input and refreshes the life and key labels. FixedUpdate
 * checks the ground with two downward raycasts, moves, jumps, attacks with the sword, and flashes
 * the sprite while damage is set. Button presses are latched into jumpDown and attackDown in
 * Update and cleared in FixedUpdate once used. Enemy and pickup scripts change life, key and armor
 * directly. At zero life the player freezes, and after delay seconds the script disables itself
 * and shows the game-over object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class PlayerController : MonoBehaviour
{
    private Rigidbody2D rb;

    private float moveX;

    /// <summary>
    /// Seconds the death animation plays before the game-over object appears.
    /// </summary>
    private float delay = 2f;

    private CapsuleCollider2D colliderPlayer;

    private Animator anim;

    private Color originalColor; // Cor original do sprite

    /// <summary>
    /// True while touching a Ghost or Hell body or inside an Attack or Skull trigger. Each physics
    /// step with it set starts another flash.
    /// </summary>
    private bool damage;

    private bool canMove = true;

    private bool isGrounded;

    private bool jumpDown;

    private bool attackDown;

    public int life = 3;

    /// <summary>
    /// Advances only while the player is dead.
    /// </summary>
    private float timer; //Contador de tempo

    private AudioSource audioSource;

    public float speed;

    /// <summary>
    /// Air jumps left. It is refilled to 1 on every grounded step, which allows one extra jump in
    /// the air.
    /// </summary>
    public int addJumps;

    public float jumpForce;

    public int key;

    /// <summary>
    /// Only the value 1 shows the sword icon and enables attacking.
    /// </summary>
    public int sword;

    /// <summary>
    /// Enemy attack scripts read this to lower damage. At 1 the armor icon is shown.
    /// </summary>
    public int armor;

    public TextMeshProUGUI textlife;

    public TextMeshProUGUI textkey;

    public SpriteRenderer playerRenderer; // Renderizador do Sprite

    public Color flashColor = Color.red; // Cor piscada
    
    public float flashDuration = 0.1f; // Duração do piscar

    public GameObject gameOver;

    public GameObject swordImage;

    public GameObject armorImage;

    public AudioClip musicAttack;

    public GameObject musicaFundo;
    
    public LayerMask groundLayer; // Defina o layer do solo

    public float groundCheckDistance; // Distância do raycast

    public Vector2 groundCheckOffsetLeft; // Deslocamento do raycast para o lado esquerdo

    public Vector2 groundCheckOffsetRight; // Deslocamento do raycast para o lado direito

// Start is called before the first frame update
    void Start()
    {
        swordImage.SetActive(false);
        armorImage.SetActive(false);
        gameOver.SetActive(false);
        
        rb = GetComponent<Rigidbody2D>();

        anim = GetComponent<Animator>();

        colliderPlayer = GetComponent<CapsuleCollider2D>();

        originalColor = playerRenderer.color;

        audioSource = GetComponent<AudioSource>();
        audioSource.clip = musicAttack;
    }

    void Update()
    {
        moveX = Input.GetAxisRaw("Horizontal"); //horizontal
        // GetButtonDown is true only in the frame of the press, and several frames can pass
        // between physics steps. OR-ing keeps the press until FixedUpdate uses it.
        jumpDown |= Input.GetButtonDown("Jump");
        attackDown |= Input.GetButtonDown("Fire1");

        //PEGAR VARIAVEL
        textlife.text = life.ToString();
        textkey.text = key.ToString();

        // While dead, each frame re-clamps life and freezes the body. Once timer reaches delay (2
        // s), background music stops, game over shows, and both update loops end.
        if (life <= 0)
        {
            life = 0;
            canMove = false;
            anim.Play("Dead");
            colliderPlayer.enabled = false;
            rb.gravityScale = 0;
            rb.velocity = new Vector2(0, 0);
            timer += Time.deltaTime;

            if (timer >= delay)
            {
                enabled = false;
                musicaFundo.SetActive(false);
                gameOver.SetActive(true);
            }
        }



    }

    void FixedUpdate()
    {
        // The ground check runs first so the jump logic below sees this step's isGrounded.
        checkGroundedStatus();
        if (canMove)
        {
            Move();
        }
        // A new flash starts every physics step while damage holds. Overlapping flashes keep the
        // sprite red until about flashDuration after contact ends.
        if (damage == true)
        {
            StartCoroutine(FlashPlayer());
        }

        if (sword == 1)
        {
            swordImage.SetActive(true);

            Attack();
        }
        // Cleared every step even without the sword, so a press made earlier cannot trigger a
        // later attack.
        attackDown = false;

        if (armor == 1)
        {
            armorImage.SetActive(true);
        }


        // On the ground, the air jump is refilled and a pending press jumps at once. The return
        // skips the clear below, which was already done.
        if (isGrounded)
        {
            addJumps = 1;

            if (jumpDown)
            {
                jumpDown = false;
                Jump();
                return;
            }
        }

        else
        {
            // In the air, a press spends an air jump. With none left, the press is dropped by the
            // clear below.
            if (jumpDown && addJumps > 0)
            {
                addJumps--;
                Jump();
            }
        }
        jumpDown = false;

 

    }

    void Move ()
    {

        
        // Horizontal velocity comes straight from raw input with no acceleration. Vertical
        // velocity is kept for gravity and jumps.
        rb.velocity = new Vector2(moveX * speed, rb.velocity.y);
        
        if (moveX > 0) //indo para direita
        {
            transform.eulerAngles = new Vector3(0, 0, 0);

            anim.SetBool("isRun", true);           
            // The ray offsets are mirrored with facing. For example, offsets with x ±0.3 become
            // -0.3 for the left ray and 0.3 for the right ray when moving right.
            groundCheckOffsetLeft.x = -Mathf.Abs(groundCheckOffsetLeft.x);
            groundCheckOffsetRight.x = Mathf.Abs(groundCheckOffsetRight.x);
        }

        if (moveX < 0) //indo para esquerda
        {
            transform.eulerAngles = new Vector3(0, 180, 0);
            
            anim.SetBool("isRun", true);
            // Moving left swaps the signs, so the left offset becomes positive and the right
            // offset negative.
            groundCheckOffsetLeft.x = Mathf.Abs(groundCheckOffsetLeft.x);
            groundCheckOffsetRight.x = -Mathf.Abs(groundCheckOffsetRight.x);
        }

        if (moveX == 0)
        {
            anim.SetBool("isRun", false);
        }
    }

    void Jump()
    {
        // Replaces vertical velocity instead of adding force, so a jump gives the same upward
        // speed whether rising or falling.
        rb.velocity = new Vector2(rb.velocity.x, jumpForce);
        anim.SetBool("isJump", true);
    }


    void Attack()
    {
        if (attackDown)
        {
            
                // Plays musicAttack, which Start assigns as the clip.
                audioSource.Play();

            anim.Play("Attack");
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            // checkGroundedStatus overwrites isGrounded on every physics step, so the raycasts
            // decide grounding.
            isGrounded = true;

            anim.SetBool("isJump", false);
        }

        if (collision.gameObject.tag == "Ghost")
        {
            damage = true;

           
        }

        if (collision.gameObject.tag == "Hell")
        {
            damage = true;


        }

    }

    void OnCollisionExit2D(Collision2D collision)
    {
        // damage is a single flag, so leaving any one source clears it even while another source
        // still touches.
        if (collision.gameObject.tag == "Ground")
        {
            isGrounded = false;
        }
        if (collision.gameObject.tag == "Ghost")
        {
            damage = false;
        }

        if (collision.gameObject.tag == "Hell")
        {
            damage = false;
        }
    }

    /// <summary>
    /// Enemy attack hitboxes and skulls count as damage sources while the player overlaps them.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Attack")
        {
            damage = true;
        }

        if(collision.gameObject.tag == "Skull")
        {
           damage = true;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Attack")
        {
            damage = false;
        }

        if (collision.gameObject.tag == "Skull")
        {
            damage = false;
        }
    }

    //Piscar na cor atribuida
    private IEnumerator FlashPlayer()
    {
        // Each run restores originalColor after flashDuration, so overlapping runs keep the sprite
        // red until the last one ends.
        playerRenderer.color = flashColor; // Troca por cor

        yield return new WaitForSeconds(flashDuration); // Tempo de duração

        playerRenderer.color = originalColor; // Volta para a cor
    }

    /// <summary>
    /// Casts two rays straight down from the offset points, each groundCheckDistance long, against
    /// groundLayer only. Either hit means grounded and also sets the isJump animation flag.
    /// </summary>
    void checkGroundedStatus()
    {
        // Calcula a posição dos raycasts baseados na rotação do personagem
        Vector2 origin = transform.position;
        // The offsets are added in world space to the position. Move flips their x signs so they
        // follow the facing.
        Vector2 checkPointLeft = origin + groundCheckOffsetLeft;
        Vector2 checkPointRight = origin + groundCheckOffsetRight;

        // Lança os raycasts
        RaycastHit2D hitLeft = Physics2D.Raycast(
            checkPointLeft,
            Vector2.down,
            groundCheckDistance,
            groundLayer
        );

        RaycastHit2D hitRight = Physics2D.Raycast(
            checkPointRight,
            Vector2.down,
            groundCheckDistance,
            groundLayer
        );

        // O personagem está no chão se qualquer raycast detectar o solo
        isGrounded = hitLeft.collider != null || hitRight.collider != null;

        // Atualiza o estado de pulo
        if (isGrounded)
        {
        
            anim.SetBool("isJump", false);
        }
        else
        {
          
            anim.SetBool("isJump", true);
        }
    }

        // Visualiza no Editor os raycasts
    void OnDrawGizmos()
    {
        // Draws the same two rays as checkGroundedStatus in the Scene view, using the current
        // offsets.
        Vector3 leftPos = transform.position + new Vector3(groundCheckOffsetLeft.x, groundCheckOffsetLeft.y, 0);
        Vector3 rightPos = transform.position + new Vector3(groundCheckOffsetRight.x, groundCheckOffsetRight.y, 0);

        Gizmos.color = Color.green;
        Gizmos.DrawLine(leftPos, leftPos + Vector3.down * groundCheckDistance);
        Gizmos.DrawLine(rightPos, rightPos + Vector3.down * groundCheckDistance);
    }

}
