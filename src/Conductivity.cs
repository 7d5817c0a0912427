/*
 * Spreads a connected state through trigger contacts and shows it with colour and light. A
 * connected object uses SendMessage to push Connect into overlapping objects named ConectivityArea
 * or Cathode, and also turns the areas red. When it leaves, it sends Disconnect and resetColor.
 * Connect and Disconnect switch the parent's Glow light on or off.
 */
using UnityEngine;

public class Conductivity : MonoBehaviour
{

    public bool Connected;

    // Start is called before the first frame update
    void Start()
    {
        Connected = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Reached through SendMessage from a connected neighbour's trigger callbacks.
    /// </summary>
    void Connect()
    {
        Connected = true;
        SetGlow();
    }
    void Disconnect()
    {
        Connected = false;
        ResetGlow();

    }
    private void OnTriggerEnter(Collider other)
    {
        // Plain SendMessage requires a receiver, so these targets must handle Connect and
        // setColor, or Unity reports an error.
        if (other.gameObject.name == "ConectivityArea" && Connected)
        {
            other.gameObject.SendMessage("Connect");
            other.gameObject.SendMessage("setColor");

        }
        if (other.gameObject.name == "Cathode" && Connected)
        {
            other.gameObject.SendMessage("Connect");

        }
    }
    /// <summary>
    /// Repeats the enter logic every physics step, so an area disconnected by one object leaving is
    /// connected again while another connected object still overlaps it.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "ConectivityArea" && Connected)
        {
            other.gameObject.SendMessage("Connect");
            other.gameObject.SendMessage("setColor");
        }
        if (other.gameObject.name == "Cathode" && Connected)
        {
            other.gameObject.SendMessage("Connect");

        }
    }
    /// <summary>
    /// Sent whether or not this object is connected. DontRequireReceiver lets targets without these
    /// methods pass silently.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ConectivityArea")
        {
            other.gameObject.SendMessage("Disconnect", SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("resetColor", SendMessageOptions.DontRequireReceiver);

        }
        if (other.gameObject.name == "Cathode")
        {
            other.gameObject.SendMessage("Disconnect", SendMessageOptions.DontRequireReceiver);

        }
    }

    void setColor()
    {
        Color col = Color.red;
        var Renderer = GetComponent<MeshRenderer>();
        Material newMaterial = new Material(Shader.Find("Standard"));
        newMaterial.color = col;
        // Drops the renderer's current material instance before replacing it, so repeated colour
        // changes do not pile up materials.
        Destroy(Renderer.material);
        Renderer.material = newMaterial;

    }
    void resetColor()
    {
        Color col = new Color(0, 0, 0, 0);

        var Renderer = GetComponent<MeshRenderer>();
        Material newMaterial = new Material(Shader.Find("Standard"));
        newMaterial.color = col;
        Destroy(Renderer.material);
        Renderer.material = newMaterial;

    }

    void SetGlow()
    {
        GetComponentInParent<Glow>().glowing=true;
    }
    void ResetGlow()
    {
        GetComponentInParent<Glow>().glowing=false;

    }
}
