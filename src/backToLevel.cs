/*
 * Closes the video and info panels and resumes play after BoxView or FlagView paused it, by
 * playing mSource again and restoring Time.timeScale to 1. YouWin loads WinScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backToLevel : MonoBehaviour
{
    public GameObject VideoOneUI;
    public GameObject VideoTwoUI;
    public GameObject VideoThreeUI;
    public GameObject VideoFourUI;
    public GameObject InfoUI;
    public AudioSource mSource;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void back()
    {
        VideoOneUI.SetActive(false);
        VideoTwoUI.SetActive(false);
        VideoThreeUI.SetActive(false);
        VideoFourUI.SetActive(false);
        InfoUI.SetActive(false);
        mSource.Play();
        // Without this reset, physics and scaled-time code stay frozen.
        Time.timeScale = 1f;
    }

    public void YouWin()
{

   SceneManager.LoadSceneAsync("WinScene");

    }
}
