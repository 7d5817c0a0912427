using UnityEngine;

public class MainButtons : MonoBehaviour
{

    public string Level1;
    public string CreditsLevel;
    public string Howtoplay;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            // Application.Quit has no effect in the editor; the log line shows the key was
            // handled.
            Application.Quit();
            Debug.Log("Quitting");
        }
    }
    /// <summary>
    /// Scene names come from inspector fields and must be in the build settings.
    /// </summary>
    public void Play()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(Level1);
    }
    public void Credits()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(CreditsLevel);
    }
    public void HowToPlay()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(Howtoplay);
    }
}
