using UnityEngine;

public class ElectricArc : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<MeshRenderer>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Activation is one-way: nothing here hides the arc again.
        if (Global.Conducting)
        {
            GetComponent<MeshRenderer>().enabled = true;
        }
    }

}
