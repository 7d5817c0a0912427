using UnityEngine;

public class wolfBite : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Sheep")
        {
            // The sheep must have a Die receiver, such as WolfFear, or Unity logs an error.
            collision.gameObject.SendMessage("Die");
        }
    }
}
