/*
 * Runs per-button cooldowns and, once Global.Conducting turns true, hides every button and shows
 * the victory panel. Deactivate disables a button and loads its cooldown; Update counts down,
 * labels remaining seconds and re-enables it at zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonScript : MonoBehaviour
{
    public GameObject[] Buttons;
    public GameObject RButton;
    public GameObject VictoryPannel;
    public float[] Cooldowns;
    float[] timers;

    // Use this for initialization
    void Start ()
	{
        timers = new float[Cooldowns.Length];

        //sets all buttons off cooldown
        for (int i=0; i<Cooldowns.Length; ++i)
        {
            timers[i] = 0;
         }

        VictoryPannel.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
       if(Global.Conducting)
        {
            RButton.SetActive(false);
            // Loops over timers, so Buttons needs at least as many entries as Cooldowns.
            for (int i = 0; i < timers.Length; ++i)
            {
                Buttons[i].SetActive(false);
               
            }
            VictoryPannel.SetActive(true);
        }
        else
        {
            for (int i = 0; i < timers.Length; ++i)
            {
                if (timers[i] >= 0)
                {
                    // Truncating and adding one labels 2.4 seconds as 3 and 0.3 as 1.
                    Buttons[i].GetComponentInChildren<Text>().text = ((int)timers[i] + 1).ToString();
                    timers[i] -= Time.deltaTime;

                }
                else
                {
                    Buttons[i].GetComponentInChildren<Text>().text = string.Empty;

                }

                // Any value in (-5, 0] reactivates once, then -6 parks the timer below that window
                // so it stays idle until Deactivate reloads it.
                if(timers[i] > -5 && timers[i] <= 0 )
                {
                    Activate(i);
                    timers[i] = -6;
                }
            }
        }
    }

    void Activate(int index)
    {
        Buttons[index].GetComponent<Button>().interactable = true;
    }

    public void Deactivate(int index)
    {
        Buttons[index].GetComponent<Button>().interactable = false;
        timers[index] = Cooldowns[index];
    }
}
