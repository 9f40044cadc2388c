/*
 * Drives the level-select screen. OnEnable reads each unlock flag from PlayerPrefs into a private
 * field, and Start, which Unity calls after OnEnable, turns those flags into button states. The
 * flags are written by PlayerPref1 and PlayerPref2 when a level ends. Each public method loads one
 * scene by name asynchronously, and levelOne is not gated by any flag here.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadLevels : MonoBehaviour
{
    public Button L2Button;
    public Button C1Button;
    public Button L3Button;
    public Button L4Button;
    public Button C2Button;
    public Button L5Button;
    public Button C3Button;
    public Button endButton;

    // unlock button On/Off
    private int L2;
    private int C1;
    private int L3;
    private int L4;
    private int C2;
    private int L5;
    private int C3;
    private int end;

    // Start is called before the first frame update
    void Start()
    {
        // A button is enabled only when its flag is exactly 1. A missing key reads as 0 and any
        // other value also leaves the button disabled, so PlayerPref1 writing L2 = 0 relocks level
        // two.
        if(L2 == 1 )
        {
            L2Button.interactable = true;
        }
        else
        {
            L2Button.interactable = false;
        }
         if(C1 == 1 )
        {
            C1Button.interactable = true;
        }
        else
        {
            C1Button.interactable = false;
        }
        if(L3 == 1 )
        {
            L3Button.interactable = true;
        }
        else
        {
            L3Button.interactable = false;
        }
        if(L4 == 1 )
        {
            L4Button.interactable = true;
        }
        else
        {
            L4Button.interactable = false;
        }
        if(C2 == 1 )
        {
            C2Button.interactable = true;
        }
        else
        {
            C2Button.interactable = false;
        }
        if(L5 == 1 )
        {
            L5Button.interactable = true;
        }
        else
        {
            L5Button.interactable = false;
        }
        if(C3 == 1 )
        {
            C3Button.interactable = true;
        }
        else
        {
            C3Button.interactable = false;
        }
        if(end == 1 )
        {
            endButton.interactable = true;
        }
        else
        {
            endButton.interactable = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void levelOne()
    {

        // Scenes are found by name string, so each name must match a scene included in the build.
        SceneManager.LoadSceneAsync("LevelOnePlayingScene");

    }

     public void levelTwo()
    {

        SceneManager.LoadSceneAsync("LevelTwoPlayingScene");

    }

     public void ChallengeOne()
    {

        SceneManager.LoadSceneAsync("ChallengeOneScene");

    }

     public void levelThree()
    {

        SceneManager.LoadSceneAsync("LevelThreePlayingScene");

    }

     public void levelFour()
    {

        SceneManager.LoadSceneAsync("LevelFourPlayingScene");

    }

     public void ChallengeTwo()
    {

        SceneManager.LoadSceneAsync("ChallengeTwoScene");

    }

     public void levelFive()
    {

        SceneManager.LoadSceneAsync("LevelFivePlayingScene");

    }
     public void ChallengeThree()
    {

        SceneManager.LoadSceneAsync("ChallengeThreeScene");

    }
     public void Castle()
    {

        SceneManager.LoadSceneAsync("CastleScene");

    }



     public void BackToStart()
    {

        SceneManager.LoadSceneAsync("SampleScene");

    }

    /// <summary>
    /// This runs before Start, so the fields are filled by the time Start reads them. On a later
    /// re-enable the fields refresh, but button states are not reapplied, since Start runs only
    /// once.
    /// </summary>
    void OnEnable()
    {
        L2 = PlayerPrefs.GetInt("L2");
        C1 = PlayerPrefs.GetInt("C1");
        L3 = PlayerPrefs.GetInt("L3");
        L4 = PlayerPrefs.GetInt("L4");
        C2 = PlayerPrefs.GetInt("C2");
        L5 = PlayerPrefs.GetInt("L5");
        C3 = PlayerPrefs.GetInt("C3");
        end = PlayerPrefs.GetInt("end");
    }
}
