/*
 * Tracks health as counter, starting at 3, and shows it with one heart sprite. Enemy contact
 * subtracts one, thron contact sets it to 1, and EnemiesAttack may also lower it and call change.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    public int counter = 3;
    public Image heart;
    public Sprite fullHeart;
    public Sprite halfHeart;
    public Sprite emptyHeart;
    public GameObject GameOverUI;
    private Animator anim;
    

    // Start is called before the first frame update
    void Start()
    {
        GameOverUI.SetActive(false);
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy"))
        {
            counter --;
            change();
            
        }
          if (collision.gameObject.CompareTag("thron"))
        {
            counter = 1;
            change();
        }
    }

    public void change()
    {
        if (counter == 3)
        {
            heart.sprite = fullHeart;
            
        }
        else if (counter == 2)
        {
            heart.sprite = halfHeart;
            
        }
        else 
        {
            // Any value other than 3 or 2 counts as dead, so a thron hit at full health kills at
            // once. Counter 1 gives the empty heart, the die animation and, 1.2 seconds later, the
            // game-over panel with time frozen.
            heart.sprite = emptyHeart;
            anim.SetBool("dead", true);
            anim.Play("die");
            Invoke("veiw", 1.2f);
        }
    }

    void veiw()
    {
                 Debug.Log("3 seconds has passed!");
                GameOverUI.SetActive(true);
                Time.timeScale = 0f;
    }
}
