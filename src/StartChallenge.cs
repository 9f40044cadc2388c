/*
 * Runs a five-card quiz round. Start gathers the 50 scene objects named "1" to "50" into Questions
 * and hides each one. A card click calls view, which draws an unused random index, records it in
 * numbers and shows that question with the timer and hint button. The clicked answer (check) or a
 * paid solve (SolveQuestion) is judged by its tag, and a correct one stars a password slot; close,
 * or endtime on timeout, brings the cards back. After the fifth card, opendoor loads the win scene
 * when at least four answers were right, otherwise it freezes the game behind the game-over panel.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class StartChallenge : MonoBehaviour
{
    /// <summary>
    /// Entry i-1 holds the object named i, so the 1-based num maps to Questions[num - 1].
    /// </summary>
    public List<GameObject> Questions = new List<GameObject>();
    /// <summary>
    /// Every question index shown so far, so that neither view nor NewQuestion shows a question
    /// twice in a round.
    /// </summary>
    public List<int> numbers = new List<int>();
    public GameObject Question;
    public GameObject Cards;
    public GameObject Password;
    public GameObject PW;
    public GameObject GameOverUI;
    public GameObject HintUI;
    public Button button;
    public Button CardButton;
    public Button OpenDoor;
    public AudioSource WrongScorce;
    public AudioSource TrueScorce;
    public TMP_Text password1;
    public TMP_Text password2;
    public TMP_Text password3;
    public TMP_Text password4;
    public TMP_Text password5;
    public TMP_Text diamondcounter;
    public TMP_Text coincounter;
    public SpriteRenderer Opendoor1;
    public Sprite Sdoor1;
    public SpriteRenderer Opendoor2;
    public Sprite Sdoor2;
    /// <summary>
    /// Raised by check and SolveQuestion; opendoor compares it against 4.
    /// </summary>
    private int counter_TrueAnswer = 0;
    /// <summary>
    /// Cards opened so far; it picks the password slot and enables the door when it reaches 5.
    /// </summary>
    private int count = 0;
    /// <summary>
    /// 1-based index of the question on screen; close, endtime and the hint methods all act on
    /// Questions[num - 1].
    /// </summary>
    private int num;
    public int coins;
    public int dimond;
    public GameObject Hint;
    public GameObject Timer;
    public bool winChallenge;
    public InputField PasswInput;

    void Start()
    {
        winChallenge = false;
        GameOverUI.SetActive(false);
        HintUI.SetActive(false);
        Hint.SetActive(false);
        Timer.SetActive(false);
        OpenDoor.interactable = false;
        Cards.SetActive(true);
        PW.SetActive(true);
        // GameObject.Find only returns active objects, so every question must start active; each
        // one is hidden right after it is found.
        for (int i = 1; i <= 50; i++)
        {
            Question = GameObject.Find(i.ToString());
            Questions.Add(Question);
            Question.SetActive(false);
        }
        num = UnityEngine.Random.Range(1, 50);
    }
    // Update is called once per frame
    void Update()
    {

    }

    private void OnEnable()
    {
        // Hint costs are deducted from these local copies.
        coins = PlayerPrefs.GetInt("Coins");
        dimond = PlayerPrefs.GetInt("Dimond");
    }
    public void view()
    {
        Timer.SetActive(true);
        Hint.SetActive(true);
        count++;
        // Integer Random.Range excludes its upper bound, so num falls in 1 to 49.
        num = UnityEngine.Random.Range(1, 50);
        while (numbers.Contains(num))
        {
            num = UnityEngine.Random.Range(1, 50);
        }
        numbers.Add(num);
        // The card is found by the name of the UI object just clicked, so card names must be
        // unique in the scene.
        String itemName = EventSystem.current.currentSelectedGameObject.name;
        CardButton = GameObject.Find(itemName).GetComponent<Button>();
        Cards.SetActive(false);
        PW.SetActive(false);
        Questions[num - 1].SetActive(true);
        CardButton.interactable = false;
        if (count == 5)
        {
            OpenDoor.interactable = true;
        }
    }
    public void check()
    {
        // An answer already given closes the question shortly; a second click scores nothing.
        if (IsInvoking("close"))
        {
            return;
        }
        String itemName = EventSystem.current.currentSelectedGameObject.name;
        button = GameObject.Find(itemName).GetComponent<Button>();
        // An answer button tagged neither True nor False does nothing.
        if (button.CompareTag("True"))
        {
            counter_TrueAnswer++;
            TrueScorce.Play();
            button.image.color = Color.green;
            writePassword();
            Debug.Log("ture answer");
            // The short delay lets the sound and the colour show before the question is hidden.
            Invoke("close", 0.3f);
            return;
        }
        if (button.CompareTag("False"))
        {
            WrongScorce.Play();
            button.image.color = Color.red;
            Debug.Log("false answer");
            Invoke("close", 0.3f);
            return;
        }
    }
    private void close()
    {
        Questions[num-1].SetActive(false);
        Hint.SetActive(false);
        Cards.SetActive(true);
        PW.SetActive(true);
        Timer.SetActive(false);

    }
    public void endtime()
    {
        Questions[num - 1].SetActive(false);
        Hint.SetActive(false);
        HintUI.SetActive(false);
        Cards.SetActive(true);
        PW.SetActive(true);
        Timer.SetActive(false);
    }
    private void writePassword()
    {
        // The slot follows count rather than the number of correct answers. A right answer on the
        // third card stars password3, and a wrong answer leaves its slot blank.
        if (count == 1)
        {
            password1.text = "*";
        }
        else if (count == 2)
        {
            password2.text = "*";
        }
        else if (count == 3)
        {
            password3.text = "*";
        }
        else if (count == 4)
        {
            password4.text = "*";
        }
        else if (count == 5)
        {
            password5.text = "*";
        }
    }
    public void opendoor()
    {
        Cards.SetActive(false);
        PW.SetActive(false);
        Destroy(Password);
        Destroy(PW);
        // Four of the five cards must have been answered correctly.
        if (counter_TrueAnswer >= 4)
        {
            Opendoor1.sprite = Sdoor1;
            Opendoor2.sprite = Sdoor2;
            winChallenge = true;
            SceneManager.LoadSceneAsync("WinScene");
        }
        else
        {
            GameOverUI.SetActive(true);
            // A timeScale of 0 freezes the scene; TryAgain.tryagain sets it back to 1.
            Time.timeScale = 0;
        }
    }
    public void Hint_fun()
    {
        HintUI.SetActive(true);
        coincounter.text = "x" + coins.ToString();
        diamondcounter.text = "x" + dimond.ToString();
    }
    public void back()
    {
        HintUI.SetActive(false);
    }
    public void NewQuestion()
    {
        // The swap runs only with two or more diamonds and costs one.
        if(dimond >= 2)
        {
            Questions[num - 1].SetActive(false);
            HintUI.SetActive(false);
            Timer.SetActive(true);
            Hint.SetActive(true);
            // count is not raised here, so the replacement question still fills the current card's
            // password slot.
            num = UnityEngine.Random.Range(1, 50);
            while (numbers.Contains(num))
            {
                num = UnityEngine.Random.Range(1, 50);
            }
            numbers.Add(num);
            Questions[num - 1].SetActive(true);
            CardButton.interactable = false;
            if (count == 5)
            {
                OpenDoor.interactable = true;
            }
            dimond--;
        }
    }
    public void SolveQuestion()
    {
        if(coins >= 50 && !IsInvoking("close"))
        {
            HintUI.SetActive(false);
            // Every child except the one named Image must carry a Button, or GetComponent returns
            // null.
            foreach (Transform child in Questions[num - 1].transform)
            {
                if (child.name != "Image" && child.GetComponent<Button>().CompareTag("True"))
                {
                    counter_TrueAnswer++;
                    TrueScorce.Play();
                    child.GetComponent<Button>().image.color = Color.green;
                    writePassword();
                    Debug.Log("ture answer");
                    Invoke("close", 2f);
                }
            }
            // The coins are charged once the check passes, whether or not a child was tagged True.
            coins -= 50;
        }
    }
}
