/*
 * Relays trigger contact with any object named ConectivityArea into messages to that object:
 * entering or staying sends Connect then setColor, and leaving sends Disconnect then resetColor.
 */
using UnityEngine;

public class Anode : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ConectivityArea")
        {
            other.gameObject.SendMessage("Connect");
            other.gameObject.SendMessage("setColor");
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "ConectivityArea")
        {
            other.gameObject.SendMessage("Connect");
            other.gameObject.SendMessage("setColor");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ConectivityArea")
        {
            // Exit uses DontRequireReceiver so a missing handler raises no error, unlike the enter
            // and stay sends.
            other.gameObject.SendMessage("Disconnect", SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("resetColor", SendMessageOptions.DontRequireReceiver);
        }
    }
}
