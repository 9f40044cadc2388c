/*
 * Waits seven seconds after the scene starts, then loads WinScene asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class WinCoins : MonoBehaviour
{
    float num1;
    float num2;
    void Start()
    {
        Invoke("win", 7f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void win()
    {
        SceneManager.LoadSceneAsync("WinScene");
    }

    
}
