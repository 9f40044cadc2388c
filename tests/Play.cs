using UnityEngine;

// Loads a scene as the example does, with fresh progress and time running.
public static class Play
{
    public static string Load(string scene, params (string key, int value)[] prefs)
    {
        Host.Start("SampleScene");
        PlayerPrefs.DeleteAll();
        foreach ((string key, int value) in prefs)
        {
            PlayerPrefs.SetInt(key, value);
        }
        Time.timeScale = 1f;
        return Host.Start(scene);
    }
}
