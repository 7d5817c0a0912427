using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the example does: its scenes, presses, clicks, keys and frames.
static class Play
{
    // Level1 from the menu, with the intro over.
    public static void Level()
    {
        Game.Start();
        Game.Press("play");
        Game.Wait(2.1f);
    }

    // Holds the two sheep where their areas join the anode to the cathode.
    public static void Victory()
    {
        GameObject[] sheep = Tagged("Sheep");
        Hold(sheep[0], -1, 1);
        Hold(sheep[1], 1.5f, 1);
        Game.Wait(0.1f);
    }

    public static void Hold(GameObject sheep, float x, float z)
    {
        sheep.GetComponent<enemy1AI>().speed = 0;
        sheep.transform.position = new Vector3(x, 0.5f, z);
    }

    public static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    public static GameObject[] Tagged(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag);
    }

    public static T Find<T>() where T : Component
    {
        return Game.All<T>().First();
    }
}
