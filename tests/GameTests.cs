using System;
using System.IO;
using UnityEngine;
using Xunit;

// Drives the game through the start as a player does. The engine's state is static, so the tests
// stay in this one class, where they run one after another.
public class GameTests
{
    readonly StringWriter log = new StringWriter();

    public GameTests() { Console.SetOut(log); }

    static string Play(int level)
    {
        PlayerPrefs.SetInt("Level" + level + "Lock", 1);
        Game.Start();
        Game.Run("click Play");
        return Game.Run("click Level" + level);
    }

    [Fact]
    public void MainMenuOpensLevelSelectReachesAdsAndAsksToQuit()
    {
        Assert.DoesNotContain("QuitPopup", Game.Start());
        Game.Run("click MoreGames");
        Game.Run("click RateUs");
        Game.Run("click Privacy");
        Assert.Contains("| QuitPopup |", Game.Run("escape"));
        Assert.StartsWith("LevelSelect", Game.Run("click Play"));
        foreach (var shown in new[] { "more apps", "rate us", "privacy policy", "icon hidden" })
            Assert.Contains(shown, log.ToString());
    }
}
