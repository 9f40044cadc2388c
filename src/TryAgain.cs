/*
 * Retry and back buttons. tryagain hides its panel, sets timeScale back to 1 so the reloaded scene
 * is not left frozen, and reloads the current scene by build index. backToMap sets timeScale back to
 * 1 likewise and loads the map scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class TryAgain : MonoBehaviour
{
    public GameObject TryAgainUI;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void tryagain()
    {
        TryAgainUI.SetActive(false);
        Time.timeScale = 1f;
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
    }
    public void backToMap()
    {
        Time.timeScale = 1f;
        SceneManager.LoadSceneAsync("MapScene");
    }
}
