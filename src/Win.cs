/*
 * Win-scene button that loads the map scene asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Win : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void GoToMap()
    {
        SceneManager.LoadSceneAsync("MapScene");
    }
}
