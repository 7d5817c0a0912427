/*
 * While continues is set, plays a random clip from SoundSheeps at random intervals between minTime
 * and maxTime seconds.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public AudioClip[] SoundSheeps;
    public float maxTime = 7.0f;
    public float minTime = 4.0f;
    private float waitTime;
    public bool continues;
    // Start is called before the first frame update
    void Start()
    {
        Random.InitState((int)Time.time);
        waitTime = Random.Range(minTime, maxTime);
    }

    // Update is called once per frame
    void Update()
    {
        if (continues)
        {
            if (waitTime <= 0)
            {
                PlayRandom();

                // With 4 and 7, the next sound comes 4 to 7 seconds of game time later.
                waitTime = Random.Range(minTime, maxTime);
            }
            else
            {
                waitTime -= Time.deltaTime;
            }



        }

    }

    public void PlayRandom()
    {
        // Integer Range excludes the upper bound, so the index runs from 0 to Length-1.
        transform.GetComponent<AudioSource>().clip = SoundSheeps[Random.Range(0, SoundSheeps.Length)];
        transform.GetComponent<AudioSource>().Play();

    }

}
