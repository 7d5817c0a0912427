/*
 * Checks the win condition. When the sheep's areas bridge anode and cathode, the level is won: the
 * areas turn red and light up, the arc shows, the tool buttons hide, the victory panel opens, and
 * time stops. A second test builds a scene by hand and moves the bridge away. This clears
 * Conducting, puts out the area's light and lets the wolf move again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class VictoryTests
{
    [Fact]
    public void TheCircuitFromAnodeToCathodeWinsTheLevel()
    {
        Play.Level();
        ElectricArc arc = Play.Find<ElectricArc>();
        // The arc's renderer starts disabled, so enabling it is part of the win.
        Assert.False(arc.GetComponent<MeshRenderer>().enabled);
        Play.Victory();
        Assert.True(Global.Conducting);
        foreach (GameObject sheep in Play.Tagged("Sheep"))
        {
            Assert.True(sheep.GetComponentInChildren<Conductivity>().Connected);
            Assert.Equal(Color.red, sheep.GetComponentInChildren<MeshRenderer>().material.color);
            Assert.True(sheep.GetComponent<Light>().intensity > 0);
        }
        Assert.True(arc.gameObject.activeInHierarchy && arc.GetComponent<MeshRenderer>().enabled);
        ButtonScript tools = Play.Find<ButtonScript>();
        Assert.All(tools.Buttons.Append(tools.RButton), button => Assert.False(button.activeSelf));
        Assert.True(tools.VictoryPannel.activeSelf);
        GameObject wolf = Play.Find<wolfAI>().gameObject;
        Vector3 at = wolf.transform.position;
        float time = Time.time;
        // With timeScale at 0, Time.time and the wolf's position must stay the same over a second
        // of frames.
        Game.Wait(1);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(time, Time.time);
        Assert.Equal(at, wolf.transform.position);
    }

    [Fact]
    public void AnAreaLeavingTheCathodeClearsConductingAndTheWolfGoesOn()
    {
        Game.Start();
        SceneManager.LoadScene("Empty");
        Game.Wait(0.02f);
        Trigger("Anode", -1.5f).AddComponent<Anode>();
        Trigger("Cathode", 1.5f).AddComponent<Cathode>();
        GameObject area = Trigger("ConectivityArea", 0);
        // An area 3 wide centred at x 0 reaches both triggers, which stand 1.5 units to either
        // side.
        area.transform.localScale = new Vector3(3, 1, 3);
        area.AddComponent<Conductivity>();
        area.AddComponent<MeshRenderer>();
        area.AddComponent<Light>();
        area.AddComponent<Glow>();
        Game.Wait(0.1f);
        Assert.True(Global.Conducting);
        Material red = area.GetComponent<MeshRenderer>().material;
        Transform wolf = new GameObject("Wolf").transform;
        wolf.gameObject.AddComponent<Rigidbody>();
        wolf.gameObject.AddComponent<wolfAI>();
        Game.Wait(0.1f);
        // The material read while the area was first seen conducting is gone a frame later.
        Assert.False(red);
        // While Conducting is set, the wolf stays at the origin.
        Assert.Equal(new Vector3(0, 0, 0), wolf.position);
        // Moving the area 10 units along z takes it off both triggers. This should clear
        // Conducting and the area's connection, put its light out and free the wolf.
        area.transform.position = new Vector3(0, 0, 10);
        Game.Wait(0.1f);
        Assert.False(Global.Conducting);
        Assert.False(area.GetComponent<Conductivity>().Connected);
        Assert.Equal(0, area.GetComponent<Light>().intensity);
        Assert.NotEqual(new Vector3(0, 0, 0), wolf.position);
    }

    /// <summary>
    /// Builds a named trigger object at x on the x axis, with a collider marked isTrigger.
    /// </summary>
    static GameObject Trigger(string name, float x)
    {
        GameObject trigger = new GameObject(name);
        trigger.transform.position = new Vector3(x, 0, 0);
        trigger.AddComponent<Collider>().isTrigger = true;
        return trigger;
    }
}
