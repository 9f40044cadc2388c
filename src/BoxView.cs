/*
 * Runs the box-opening and exit flow for a level. On contact with a box tagged Box, Box2, Box4 or
 * Box6, it spends a key the first time that box opens, shows the matching video panel, pauses the
 * music and freezes time with Time.timeScale = 0, which backToLevel.back later undoes. Touching
 * Exit sets winState and shows the info panel with its exit button locked for 30 seconds.
 * PlayerPref1 and PlayerPref2 read winState from this object when it is disabled, to save
 * progress. Keys come from an Inventory on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxView : MonoBehaviour
{
    public GameObject VideoOneUI;
    public GameObject VideoTwoUI;
    public GameObject VideoThreeUI;
    public GameObject VideoFourUI;
    public GameObject InfoUI;
    public Button ExitButton;
    public bool winState;
    public bool box1;
    public bool box2;
    public bool box3;
    public bool box4;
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
        // The music source is looked up by object name. If no object named Music exists, mScorce
        // stays null and every later pause is skipped.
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
            // A box opens if a key is held or it was already opened once, so reopening is free.
            // With key = 1, the first touch of Box sets box1 and drops key to 0, and a second
            // touch still opens it.
            if (gameObject.GetComponent<Inventory>().key > 0 || box1 == true)
            {
                box1 = true;
                if (gameObject.GetComponent<Inventory>().key > 0)
                {
                    gameObject.GetComponent<Inventory>().key -= 1;
                }
                gameObject.GetComponent<Inventory>().UpdateGUI();
                VideoOneUI.SetActive(true);
                mScorce?.Pause();
                // Freezing time stops physics and scaled-time updates until something sets
                // timeScale back to 1.
                Time.timeScale = 0f;
            }
        }
        else if (collision.gameObject.CompareTag("Box2"))
        {
            if (gameObject.GetComponent<Inventory>().key > 0 || box2 == true)
            {
                box2 = true;
                if (gameObject.GetComponent<Inventory>().key > 0)
                {
                    gameObject.GetComponent<Inventory>().key -= 1;
                }
                gameObject.GetComponent<Inventory>().UpdateGUI();
                VideoTwoUI.SetActive(true);
                mScorce?.Pause();
                Time.timeScale = 0f;
            }
        }
        else if (collision.gameObject.CompareTag("Box4"))
        {
            if (gameObject.GetComponent<Inventory>().key > 0 || box3 == true)
            {
                box3 = true;
                if (gameObject.GetComponent<Inventory>().key > 0)
                {
                    gameObject.GetComponent<Inventory>().key -= 1;
                }
                gameObject.GetComponent<Inventory>().UpdateGUI();
                VideoThreeUI.SetActive(true);
                mScorce?.Pause();
                Time.timeScale = 0f;
            }
        }
        else if (collision.gameObject.CompareTag("Box6"))
        {
            if (gameObject.GetComponent<Inventory>().key > 0 || box4 == true)
            {
                box4 = true;
                if (gameObject.GetComponent<Inventory>().key > 0)
                {
                    gameObject.GetComponent<Inventory>().key -= 1;
                }
                gameObject.GetComponent<Inventory>().UpdateGUI();
                VideoFourUI.SetActive(true);
                mScorce?.Pause();
                Time.timeScale = 0f;
            }
        }
        else if (collision.gameObject.CompareTag("Exit"))
        {
            winState = true;
            InfoUI.SetActive(true);
            ExitButton.interactable = false;
            // Invoke counts scaled time, so the 30-second wait does not advance while timeScale is
            // 0.
            Invoke("enablebutton", 30f);
        }
    }

    void enablebutton()
    {
        ExitButton.interactable = true;
    }

}
