using UnityEngine;

public class Cathode : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Clears the shared flag at scene start so a new attempt does not open on victory.
        Global.Conducting = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Connect()
    {
        Global.Conducting = true;

    }

    void Disconnect()
    {
        Global.Conducting = false;

    }
}
