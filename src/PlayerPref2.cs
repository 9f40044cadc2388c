/*
 * Saves progress across scenes through PlayerPrefs. OnEnable caches the stored Coins and Dimond
 * totals, and OnDisable picks its action from the active scene's name. In a regular level it adds
 * this run's Inventory counts to the cached totals and sets the next unlock flag, but only on a
 * win. In a challenge scene it always overwrites the totals with StartChallenge's values and
 * unlocks the next stage only if winChallenge is set. LoadLevels reads these flags to enable its
 * buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerPref2 : MonoBehaviour
{
    private int coins;
    private int dimond;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnEnable()
    {
        coins = PlayerPrefs.GetInt("Coins");
        dimond = PlayerPrefs.GetInt("Dimond");
    }

    void OnDisable()
    {
        // Unlock chain: level two sets C1, challenge one sets L3, level three L4, level four C2,
        // challenge two L5, level five C3 and challenge three end. Any other scene name writes
        // nothing.
        if (SceneManager.GetActiveScene().name == "LevelTwoPlayingScene")
        {
            if (gameObject.GetComponent<BoxView>().winState == true)
            {
                // Totals accumulate only on a win: with 10 coins stored and 5 collected, Coins
                // becomes 15. After a loss the stored totals stay as they were.
                PlayerPrefs.SetInt("Coins", gameObject.GetComponent<Inventory>().coin + coins);
                PlayerPrefs.SetInt("Dimond", gameObject.GetComponent<Inventory>().diamound + dimond);
                PlayerPrefs.SetInt("C1", 1);
            }
        }
        else if (SceneManager.GetActiveScene().name == "ChallengeOneScene")
        {
            // Challenge totals are written whether or not the challenge was won, so
            // StartChallenge's values replace the stored ones outright.
            PlayerPrefs.SetInt("Coins", gameObject.GetComponent<StartChallenge>().coins);
            PlayerPrefs.SetInt("Dimond", gameObject.GetComponent<StartChallenge>().dimond);
            if (gameObject.GetComponent<StartChallenge>().winChallenge == true )
            {
                PlayerPrefs.SetInt("L3", 1);
            }
        }
        else if (SceneManager.GetActiveScene().name == "LevelThreePlayingScene")
        {
            if (gameObject.GetComponent<FlagView>().winState == true)
            {
                PlayerPrefs.SetInt("Coins", gameObject.GetComponent<Inventory>().coin + coins);
                PlayerPrefs.SetInt("Dimond", gameObject.GetComponent<Inventory>().diamound + dimond);
                PlayerPrefs.SetInt("L4", 1);
            }
        }
          else if (SceneManager.GetActiveScene().name == "LevelFourPlayingScene")
        {
            if (gameObject.GetComponent<FlagView>().winState == true)
            {
                PlayerPrefs.SetInt("Coins", gameObject.GetComponent<Inventory>().coin + coins);
                PlayerPrefs.SetInt("Dimond", gameObject.GetComponent<Inventory>().diamound + dimond);
                PlayerPrefs.SetInt("C2", 1);
            }
        }
        else if (SceneManager.GetActiveScene().name == "ChallengeTwoScene")
        {
            PlayerPrefs.SetInt("Coins", gameObject.GetComponent<StartChallenge>().coins);
            PlayerPrefs.SetInt("Dimond", gameObject.GetComponent<StartChallenge>().dimond);
             if (gameObject.GetComponent<StartChallenge>().winChallenge == true )
            {
                PlayerPrefs.SetInt("L5", 1);
            }
        }
        else if (SceneManager.GetActiveScene().name == "LevelFivePlayingScene")
        {
            if (gameObject.GetComponent<FlagView>().winState == true)
            {
                PlayerPrefs.SetInt("Coins", gameObject.GetComponent<Inventory>().coin + coins);
                PlayerPrefs.SetInt("Dimond", gameObject.GetComponent<Inventory>().diamound + dimond);
                PlayerPrefs.SetInt("C3", 1);
            }
        }else if (SceneManager.GetActiveScene().name == "ChallengeThreeScene")
        {
            PlayerPrefs.SetInt("Coins", gameObject.GetComponent<StartChallenge>().coins);
            PlayerPrefs.SetInt("Dimond", gameObject.GetComponent<StartChallenge>().dimond);
             if (gameObject.GetComponent<StartChallenge>().winChallenge == true )
            {
                PlayerPrefs.SetInt("end", 1);
            }
        }
    }
}
