using UnityEngine;

public class WolfFear : MonoBehaviour
{
    private bool dying;
    public float DyingTime;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {

        dying = false;

    }
    // Update is called once per frame
    void Update()
    {
        if (dying)
        {
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                // The object is moved 100 units up rather than destroyed. It keeps its tag and
                // still shows up in tag searches.
                gameObject.transform.SetPositionAndRotation(new Vector3(0, 100, 0), new Quaternion(0, 0, 0, 1));
                dying = false;
            }

        }
    }

    public void Die()
    {

        // A repeated Die call restarts the countdown from DyingTime.
        timer = DyingTime;
        dying = true;
    }
}
