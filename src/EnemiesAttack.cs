/*
 * Settles contact with objects tagged Worm using the Animator's isJumping flag. When it is set,
 * the worm is destroyed; otherwise one health point is taken through PlayerHealth on this object.
 * IsGrounded casts a 2-unit ray downward and counts only a hit tagged Ground.
 */
using UnityEngine;

public class EnemiesAttack : MonoBehaviour
{
    private Rigidbody2D rb2d;
    private BoxCollider2D boxCollider2D;
    [SerializeField] private LayerMask platformLayerMask;
    private Animator anim;
    public Sprite diedWorm;

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        boxCollider2D = GetComponent<BoxCollider2D>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Worm"))
        {
            if(!anim.GetBool("isJumping")){
                Debug.Log("kill player");
                gameObject.GetComponent<PlayerHealth>().counter--;
                // change updates the heart from the lowered counter, and any value other than 3 or
                // 2 starts the death sequence.
                gameObject.GetComponent<PlayerHealth>().change();
            }
            else{
               Debug.Log("kill worm");
                Destroy(collision.gameObject);
            }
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
}
