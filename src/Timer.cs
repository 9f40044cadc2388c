/*
 * Counts down a question's time limit. starttimer resets timer to t and arms it. On each frame
 * while armed and above zero, it takes off the frame time, shows the remaining seconds as two
 * digits and sets the fill to the fraction left. When an armed countdown runs out, it disarms and
 * calls endtime on the StartChallenge found on gameObject.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    [SerializeField] private Image uiFill;
    [SerializeField] private TMP_Text uiText;
    public GameObject gameObject;
    public float timer;
    public float t;
    private float secound;
    private bool start;
    // Start is called before the first frame update
    void Start()
    {
        start = false;
    }

    // Update is called once per frame
    void Update()
    {
        StopWatchCalcul();
    }
    private void StopWatchCalcul()
    {
        if (start && timer > 0)
        {
            timer -= Time.deltaTime;
            secound = timer;
            uiText.text = secound.ToString("00");
            // InverseLerp gives timer / t clamped to 0..1; for example t = 10 and timer = 2.5 give
            // a fill of 0.25.
            uiFill.fillAmount = Mathf.InverseLerp(0, t, timer);
        }
        else if (start)
        {
            start = false;
            gameObject.GetComponent<StartChallenge>().endtime();
        }
    }
    public void starttimer()
    {
        timer = t;
        uiText.text = secound.ToString("00");
        start = true;
    }
}
