using UnityEngine;
using UnityEngine.SceneManagement;

public class Back : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("escape"))
        {
            ToMenu();
        }
	}

    public void ToMenu()
    {
        // The scene named "Menu" must be in the build for this load to succeed.
        SceneManager.LoadScene("Menu");
    }
}
