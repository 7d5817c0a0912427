/*
 * Checks the level's interface. The intro panel stops time and then hides. A tool press selects
 * the tool and starts its button's countdown. A click places the selected tool, or is refused near
 * a blocking object or off the ground. Restart, next and menu load their scenes. Sheep sounds play
 * at intervals.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void TheIntroPanelHoldsTimeForItsSecondsThenHides()
    {
        Game.Start();
        Game.Press("play");
        // The wait of one frame lets the scene load before the panel is read. Time.time must then
        // stay still through 1.8 s while timeScale is 0, and by 2.1 s the panel is hidden.
        Game.Wait(0.02f);
        GameObject panel = Play.Find<Global>().presPannel;
        float time = Time.time;
        Game.Wait(1.8f);
        Assert.True(panel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(time, Time.time);
        Game.Wait(0.3f);
        Assert.False(panel.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AToolPressSelectsItAndCountsTheButtonDownRoundingUp()
    {
        Play.Level();
        Game.Press("fire");
        Assert.Equal(HAZARD.Fire, Global.Selected);
        Assert.Same(Play.Find<Global>().FirePrefab, Global.ToolPrefab);
        GameObject button = Play.Find<ButtonScript>().Buttons[1];
        // The readings fit a three-second cooldown shown rounded up: 2.3 s left shows "3", 1.3 s
        // left shows "2", and at 3.1 s the button is enabled again with empty text.
        Game.Wait(0.7f);
        Assert.False(button.GetComponent<Button>().interactable);
        Assert.Equal("3", button.GetComponentInChildren<Text>().text);
        Game.Wait(1);
        Assert.Equal("2", button.GetComponentInChildren<Text>().text);
        Game.Wait(1.4f);
        Assert.True(button.GetComponent<Button>().interactable);
        Assert.Equal("", button.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void AClickOnTheGroundPlacesTheSelectedToolOnceWithASound()
    {
        Play.Level();
        Game.Press("food");
        Game.Click(-4, 2);
        GameObject food = Assert.Single(Play.Tagged("Hazard"));
        Assert.Equal("Food(Clone)", food.name);
        Assert.Equal(new Vector3(-4, 0.5f, 2), food.transform.position);
        // Placing clears the selection, so the second click places nothing and one hazard remains.
        Assert.Equal(HAZARD.None, Global.Selected);
        Assert.Single(Play.Find<AudioSource>().played);
        Game.Click(4, 2);
        Assert.Single(Play.Tagged("Hazard"));
    }

    [Fact]
    public void PlacingIsRefusedNearABlockingObjectAndOffTheGround()
    {
        Play.Level();
        Game.Press("box");
        // The first click lands near a blocking object and the second lands off the ground.
        // Neither places a box, and the box stays selected.
        Game.Click(-1, 0);
        Game.Click(15, 0);
        Assert.Empty(Play.Tagged("Hazard"));
        Assert.Equal(HAZARD.Box, Global.Selected);
    }

    [Fact]
    public void RestartNextAndMenuLoadTheirScenes()
    {
        Play.Level();
        Game.Press("food");
        Game.Click(-4, 2);
        Game.Press("restart");
        Assert.Equal("Level1", Play.Scene);
        Assert.Empty(Play.Tagged("Hazard"));
        // The wait gets past the reloaded level's intro before Victory.
        Game.Wait(2.1f);
        Play.Victory();
        Game.Press("next");
        Assert.Equal("Level2", Play.Scene);
        Play.Level();
        Play.Victory();
        Game.Press("menu");
        Assert.Equal("Menu", Play.Scene);
    }

    [Fact]
    public void SheepSoundsPlayEveryFourToSevenSeconds()
    {
        Play.Level();
        AudioSource audio = Play.Find<AudioSource>();
        Game.Wait(3.9f);
        Assert.Empty(audio.played);
        // No sound plays in the first 3.9 s, and exactly one, one of the sheep sounds, plays by
        // 7.1 s.
        Game.Wait(3.2f);
        Assert.Contains(Assert.Single(audio.played), Play.Find<SoundManager>().SoundSheeps);
    }
}
