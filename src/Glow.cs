using UnityEngine;

public class Glow : MonoBehaviour
{

    private Light glow;
    public bool glowing = true;
    public float ChangeSpeed=3;
    // Start is called before the first frame update
    void Start()
    {
        glow = GetComponent<Light>();

    }

    // Update is called once per frame
    void Update()
    {
        var t = Time.time * ChangeSpeed;
        // Cos lies in [-1, 1], so intensity pulses between 0.5 and 1.5. ChangeSpeed 3 gives a
        // period of about 2.1 s.
        float targetS = (Mathf.Cos(t) * 0.5f) + 1;
        if (glowing)
        {
            glow.intensity = targetS;
        }
        else
        {
            glow.intensity = 0;
        }
    }
}
