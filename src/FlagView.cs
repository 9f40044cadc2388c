/*
 * Runs the flag and exit flow for a level without keys. Every contact with a box tagged Box, Box2,
 * Box4 or Box6 swaps that box's flag renderer to its coloured sprite, shows the matching video
 * panel, pauses the music and freezes time until backToLevel.back restores it. Touching Exit sets
 * winState, which PlayerPref2 reads on disable to unlock the next stage, and shows the info panel
 * with its exit button locked for 30 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlagView : MonoBehaviour
{
    public GameObject VideoOneUI;
    public GameObject VideoTwoUI;
    public GameObject VideoThreeUI;
    public GameObject VideoFourUI;
    public GameObject InfoUI;
    public Button ExitButton;
    public bool winState;
    public SpriteRenderer Flag1;  //yellow
    public Sprite Yflag1;
    public SpriteRenderer Flag2; //Blue
    public Sprite Bflag2;
    public SpriteRenderer Flag3; //Green
    public Sprite Gflag3;
    public SpriteRenderer Flag4; //Red
    public Sprite Rflag4;
    public AudioClip music;
    private AudioSource mScorce;
    private GameObject mObj;

    // Start is called before the first frame update
    void Start()
    {
        VideoOneUI.SetActive(false);
        VideoTwoUI.SetActive(false);
        VideoThreeUI.SetActive(false);
        VideoFourUI.SetActive(false);
        InfoUI.SetActive(false);
        winState = false;
        // If no object named Music is found, mScorce stays null and the pauses below are skipped.
        mObj = GameObject.Find("Music");

        if (mObj != null)
        {
            mScorce = mObj.GetComponent<AudioSource>();
            mScorce.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Box"))
        {
            // Unlike BoxView, no key is checked, so a box reacts on every touch.
            Flag1.sprite = Yflag1;
            VideoOneUI.SetActive(true);
           mScorce?.Pause();
           Time.timeScale = 0f;
        }
        else if (collision.gameObject.CompareTag("Box2"))
        {
            Flag2.sprite = Bflag2;
            VideoTwoUI.SetActive(true);
            mScorce?.Pause();
            Time.timeScale = 0f;
        }
        else if (collision.gameObject.CompareTag("Box4"))
        {
            Flag3.sprite = Gflag3;
            VideoThreeUI.SetActive(true);
            mScorce?.Pause();
            Time.timeScale = 0f;
        }
        else if (collision.gameObject.CompareTag("Box6"))
        {
            Flag4.sprite = Rflag4;
            VideoFourUI.SetActive(true);
            mScorce?.Pause();
            Time.timeScale = 0f;
        }
        else if (collision.gameObject.CompareTag("Exit"))
        {
            winState = true;
            InfoUI.SetActive(true);
            ExitButton.interactable = false;
             // The delay is in scaled time, so it stalls while timeScale is 0.
             Invoke("enablebutton", 30f);
        }
    }

      void enablebutton()
    {
        ExitButton.interactable = true;
    }

}
