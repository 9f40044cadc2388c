/*
 * Moves the player each frame from the Horizontal axis or from flags set by leftArrow, rightArrow
 * and jumpArrow. It jumps only when a downward ray finds Ground, and keeps the Animator's
 * isJumping flag matched to ground contact. It also clamps position, faces the sprite toward
 * motion, and lets the player rise through Ground platforms by turning its collider into a
 * trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    private float Move;
    private Rigidbody2D rb2d;
    [Range(1f, 5f)]
    [SerializeField] private float speed;
    [Range(3f, 10f)]
    [SerializeField] private float JumpForce;
    private Animator anim;
    private BoxCollider2D boxCollider2D;
    [SerializeField] private LayerMask platformLayerMask;
    private bool left;
    private bool right;
    private bool jump;
    public GameObject GameOverUI;
    public GameObject InfoUI;
    
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        boxCollider2D = GetComponent<BoxCollider2D>();
        GameOverUI.SetActive(false);
        InfoUI.SetActive(false);
        
    }

    void Update()
    {
        // This check only shows the panel; it does not freeze time or stop input.
        if (transform.position.y<-6.25)
        {
            GameOverUI.SetActive(true);
        }

         Move = Input.GetAxis("Horizontal");
        // The arrow flags override the axis, and left wins if both are set. They stay set until
        // stop clears them.
        if (left)
        {
            Move = -1;
        }
        else if (right)
        {
            Move = 1;
        }

        if (Input.GetKeyDown(KeyCode.Space) || jump)
        {
            // The flag is cleared before Jump, so one jumpArrow call gives one attempt, even when
            // the player is airborne and the jump is refused.
            jump = false;
            Jump();
        }
         IsJumpThrow();

        transform.position = new Vector2(Mathf.Clamp(transform.position.x, -8.19f, 112.55f), transform.position.y);

        // Only the horizontal velocity is replaced: speed 3 and Move -1 give an x velocity of -3,
        // while gravity keeps its y.
        rb2d.velocity = new Vector2(Move * speed, rb2d.velocity.y);

        anim.SetFloat("Move", Mathf.Abs(Move));

        if (Move > 0.01)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else if (Move < 0)
        {
            transform.rotation = Quaternion.Euler(0, 180, 0);
        }
    }


    public void Jump()
    {
        if (IsGrounded())
        {
            anim.SetBool("isJumping", true);
            rb2d.AddForce(Vector2.up * JumpForce, ForceMode2D.Impulse);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            anim.SetBool("isJumping", false);
            if (collision.gameObject.CompareTag("Ground"))
            {
                anim.SetBool("isJumping", false);
                if (Mathf.Abs(Move) > 0.01)
                {
                    anim.Play("run");
                }
                else
                {
                    anim.Play("idle");
                }
            }
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            anim.SetBool("isJumping", true);
        }
    }

    public bool IsGrounded()
    {
        RaycastHit2D raycastHit2D = Physics2D.Raycast(boxCollider2D.bounds.center, Vector2.down, 2f, platformLayerMask);
        if (raycastHit2D.collider != null)
        {
            if (raycastHit2D.collider.CompareTag("Ground"))
            {
                return true;
            }
        }
        return false;
    }

    public void IsJumpThrow()
    {
        // When a Ground collider is within 1 unit above, the collider becomes a trigger so the
        // player can rise through the platform. A hit on anything else makes it solid again, and
        // no hit leaves the current setting.
        RaycastHit2D raycastHit2D = Physics2D.Raycast(boxCollider2D.bounds.center, Vector2.up, 1f, platformLayerMask);
        if (raycastHit2D.collider != null)
        {
            if (raycastHit2D.collider.CompareTag("Ground"))
            {
                boxCollider2D.isTrigger = true; 
            }
            else
            {
                boxCollider2D.isTrigger = false;
            }
        }

        
    }


     public void jumpArrow()
    {
        jump = true;
    }
    
     public void leftArrow()
    {
        left = true; 
    }
    
     public void rightArrow()
    {
        right = true;
    }
    
     public void stop()
    {
        left = false;
        right = false;
    }

}
