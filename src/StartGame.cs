/*
 * Main-menu buttons. Start_Game loads the map scene asynchronously and Quit_Game closes the
 * application; Start only logs the active scene's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(SceneManager.GetActiveScene().name);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Start_Game()
    {
        
        SceneManager.LoadSceneAsync("MapScene");
    }

    public void Quit_Game()
    {
        Application.Quit();
    }

    private void OnEnable()
    {
       
    }
}
