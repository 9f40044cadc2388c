/*
 * Counts the keys, coins and diamonds the player picks up through trigger contact, sorting each
 * Collectable by its subclass, and writes the totals to the on-screen counters. BoxView spends
 * keys and PlayerPref2 saves coins and diamonds from these public fields.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Inventory : MonoBehaviour
{
    public TMP_Text diamondcounter;
    public TMP_Text coincounter;
    public TMP_Text keycounter;
    public int coin;
    public int key;
    public int diamound;
    public AudioClip coinaudio;
    private AudioSource aScorce;
    private GameObject obj;

    private void Start() 
    {
        obj= GameObject.Find("AudioCoin");
         if (obj != null)
         {
            aScorce = obj.GetComponent<AudioSource>();
         }
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if (other.CompareTag("Collectable"))
        {
            collect(other.GetComponent<Collectable>());
            // The pickup sound plays for any Collectable trigger, including one that Collect has
            // already marked.
            AudioSource.PlayClipAtPoint(coinaudio, transform.position);
        }
    }

    void collect (Collectable collectable) 
    {
        // Collect returns true only once per object, so a second trigger before the object is
        // destroyed adds nothing.
        if(collectable.Collect())
        {
          if (collectable is KeyCollectable) 
          {
                key ++;
          }
          else if (collectable is CoinCollectable)
          {
                coin ++;
          }
          else if (collectable is DiamondCollectable)
          {
                diamound ++;
          }
          UpdateGUI();
        }
    }

    public void UpdateGUI()
    {
        coincounter.text = "x" + coin;
        // Keys are shown only in the two scenes named here; elsewhere keycounter is left as it
        // was.
        if(SceneManager.GetActiveScene().name == "LevelOnePlayingScene" || SceneManager.GetActiveScene().name == "LevelTwoPlayingScene" )
        {
            keycounter.text = "x" + key;
        }
        diamondcounter.text = "x" + diamound;
    }
}
