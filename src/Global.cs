/*
 * Holds the level's shared state and scene navigation. Static fields carry the selected hazard,
 * its tool prefab and the Conducting flag to other scripts. The Select buttons set a hazard and
 * raise changingTool, and Update then maps that hazard to one of the inspector prefabs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum HAZARD { None, Food, Fire,Box}
public class Global : MonoBehaviour
{
    public string thisLvl, nextLvl, MenuLvl;
    public static GameObject ToolPrefab;
    public GameObject FoodPrefab, FirePrefab,BoxPrefab;
    public static HAZARD Selected;
    public static bool changingTool,Conducting=false;



    public GameObject presPannel;
    public float presentationTimer = 2;
    private float initT;

    // Start is called before the first frame update
    void Start()
    {
        Selected = HAZARD.None;
        // The level starts paused. realtimeSinceStartup is used because it keeps running while
        // timeScale is 0. With Start at 10 s and presentationTimer 2, play resumes once real time
        // passes 12 s.
        Time.timeScale = 0;
        initT = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {
        if (changingTool)
        {
            // HAZARD.None has no case, so ToolPrefab keeps its last value.
            switch (Selected)
            {
                case HAZARD.Food:
                    ToolPrefab = FoodPrefab;
                    break;
                case HAZARD.Fire:
                    ToolPrefab = FirePrefab;
                    break;
                case HAZARD.Box:
                    ToolPrefab = BoxPrefab;
                    break;
            }
        }

        if (Input.GetKeyDown("escape"))
        {
            ToMenu();
        }
        if (Time.realtimeSinceStartup > initT + presentationTimer)
        {
            Time.timeScale = 1;
            presPannel.SetActive(false);
        }
        // Checked after the unpause step, which runs every frame once the presentation ends, so
        // this 0 overrides that 1 and keeps the game frozen while Conducting is set.
        if (Conducting)
        {
            Time.timeScale = 0;
        }

    }


    public void SelectFood()
    {
        Selected = HAZARD.Food;
        changingTool = true;
    }
    public void SelectFire()
    {
        Selected = HAZARD.Fire;
        changingTool = true;
    }
    public void SelectBox()
    {
        Selected = HAZARD.Box;
        changingTool = true;
    }

    public void Restart()
    {
        SceneManager.LoadScene(thisLvl);

    }
    public void ToMenu()
    {
        SceneManager.LoadScene(MenuLvl);
    }
    public void ToNext()
    {
        SceneManager.LoadScene(nextLvl);
    }

}
