/*
 * Handles jumping, ground checks, the walking animation and horizontal motion for the player.
 * Update applies jumps from W input, using the isgrounded value that FixedUpdate last refreshed.
 * FixedUpdate builds horizontal velocity from the current X velocity plus raw input, damped by a
 * factor that depends on ground state and turning. Horizontal control is skipped while
 * grapple.grappling is set, which leaves the spring joint in charge of motion.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    private bool facingRight = true;
    [Header("Speed")]
    public float normalMovspeed;
    /// <summary>
    /// This field is static, so every script shares one value; Start resets it from normalMovspeed.
    /// </summary>
    public static float movSpeed;
    public float JumpForce;
    public float slowspeed;

    [Header("General")]
    private Rigidbody2D rb;
    public Animator anim;
    public GameObject Walkparticle;
    float moveInput; 

    [Header("Ground")]
    private bool isgrounded;
    public float checkRadius;
    public Transform groundcheck;
    public LayerMask whatIsGround;

    [Header("Damping")]
    [Range(0, 1)] public float HorizontalDampingTurn;
    public float HorizontalDampingStop;
    public float HorizontalDampingBasic;
    public float HorizontalDampingInAir;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        movSpeed = normalMovspeed;
    }


    void Update()
    {
        //Jump
        if (Input.GetKeyDown(KeyCode.W) && isgrounded == true)
        {
            rb.velocity = new Vector2(rb.velocity.x, Vector2.up.y * JumpForce);
        }
        //if you let go of button, you end your jump
        if (Input.GetKeyUp(KeyCode.W) && rb.velocity.y > 0)
        {
            // Releasing W while rising keeps 70% of the upward speed, so short taps give lower
            // jumps.
            rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y * 0.7f);
        }
    }
    //Had to be fixed update to get smoothest move speed possible
    void FixedUpdate()
    {
        //Dampening the movement, not the best solution, but works for now
        moveInput = Input.GetAxis("Horizontal");
        isgrounded = Physics2D.OverlapCircle(groundcheck.position, checkRadius, whatIsGround); //Check if the player is on the ground

        if (Input.GetAxisRaw("Horizontal") != 0 && isgrounded == true)
        {
            anim.SetBool("Walking", true);
        }
        else
        {
            anim.SetBool("Walking", false);
        }
        if (moveInput != 0 && isgrounded == true && grapple.grappling !=true)
        {
            // The smoothed axis only decides whether this branch runs. The new speed starts from
            // the body's current X velocity plus one raw input step.
            moveInput = rb.velocity.x;
            moveInput += Input.GetAxisRaw("Horizontal");
            if (Mathf.Abs(Input.GetAxisRaw("Horizontal")) < 0.01)
            {
                // The factor (1 - d)^(deltaTime*10) scales with frame time. For example, d 0.5 and
                // deltaTime 0.02 give about 0.87, so a speed of 5 plus input 1 becomes about 5.22.
                moveInput *= Mathf.Pow(1 - HorizontalDampingStop, Time.deltaTime * 10);
            }
            else if (Mathf.Sign(Input.GetAxisRaw("Horizontal")) != Mathf.Sign(moveInput))
            {
                // This case is reached when raw input points against the resulting speed, meaning
                // the player is reversing.
                moveInput *= Mathf.Pow(1 - HorizontalDampingTurn, Time.deltaTime * 10);
            }
            else
            {
                moveInput *= Mathf.Pow(1 - HorizontalDampingBasic, Time.deltaTime * 10);
            }

            rb.velocity = new Vector2(moveInput, rb.velocity.y);
        }
        else if (moveInput != 0 && grapple.grappling != true && isgrounded == false)
        {
            moveInput = rb.velocity.x;
            moveInput += Input.GetAxisRaw("Horizontal");

            // In the air, the exponent uses slowspeed instead of 10.
            moveInput *= Mathf.Pow(1 - HorizontalDampingInAir, Time.deltaTime * slowspeed);
            rb.velocity = new Vector2(moveInput, rb.velocity.y);      
        }
        Walkparticle.SetActive(anim.GetBool("Walking"));

        // After either branch above, moveInput holds the new X velocity; if neither branch ran, it
        // still holds the smoothed axis value.
        if (facingRight == false && moveInput > 0)
        {
            Flip();

        }
        else if (facingRight == true && moveInput < 0)
        {
            Flip();
        }
    }
    void Flip()
    {
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
    }
}
