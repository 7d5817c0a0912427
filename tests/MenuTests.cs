/*
 * Checks the menu. Each button loads its scene, and back returns to the menu. Escape asks the
 * application to quit from the menu but goes to the menu from a level or the credits.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Theory]
    [InlineData("play", "Level1")]
    [InlineData("credits", "Credits")]
    [InlineData("howto", "HowToPlay")]
    public void MenuButtonsLoadTheirScenes(string button, string scene)
    {
        Game.Start();
        Game.Press(button);
        Assert.Equal(scene, Play.Scene);
    }

    [Fact]
    public void BackLoadsTheMenu()
    {
        Game.Start();
        Game.Press("howto");
        Game.Press("back");
        Assert.Equal("Menu", Play.Scene);
    }

    [Fact]
    public void EscapeQuitsTheMenuAndLeavesALevelOrTheCreditsForTheMenu()
    {
        Game.Start();
        // Escape on the menu only sets quitRequested, so the same run goes on to a level.
        Game.Key("escape");
        Assert.True(Application.quitRequested);
        Play.Level();
        Game.Key("escape");
        Assert.Equal("Menu", Play.Scene);
        Game.Press("credits");
        Game.Key("escape");
        Assert.Equal("Menu", Play.Scene);
    }
}
