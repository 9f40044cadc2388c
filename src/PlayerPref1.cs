using UnityEngine;

public class PlayerPref1 : MonoBehaviour
{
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

        PlayerPrefs.SetInt("Coins", 0);
        PlayerPrefs.SetInt("Dimond", 0);


    }

    void OnDisable()
    {
        if (gameObject.GetComponent<BoxView>().winState == true)
        {
            PlayerPrefs.SetInt("Coins", gameObject.GetComponent<Inventory>().coin);
            PlayerPrefs.SetInt("Dimond", gameObject.GetComponent<Inventory>().diamound);
            PlayerPrefs.SetInt("L2", 1);  //L2 Button buka
        }
        else
        {
            PlayerPrefs.SetInt("L2", 0);
        }
    }
}
