/*
 * Each test plays whole scenes through Game.Start and Game.Run. It checks the returned screen
 * line, the saved prefs file and the printed log. PlayerPrefs values carry over between tests, so
 * each test first sets the lock keys it relies on.
 */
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

    /// <summary>
    /// The level is unlocked first so that its LevelSelect button works. The result is the level's
    /// first screen.
    /// </summary>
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
        // The surrounding " | " separators make the match the whole element QuitPopup and not part
        // of another name.
        Assert.Contains("| QuitPopup |", Game.Run("escape"));
        Assert.StartsWith("LevelSelect", Game.Run("click Play"));
        foreach (var shown in new[] { "more apps", "rate us", "privacy policy", "icon hidden" })
            Assert.Contains(shown, log.ToString());
    }

    [Fact]
    public void LevelSelectShowsSavedUnlocksAndStartsTheChosenLevel()
    {
        PlayerPrefs.SetInt("Level2Lock", 1);
        PlayerPrefs.SetInt("Level3Lock", 0);
        Game.Start();
        var screen = Game.Run("click Play");
        // Level3's lock was saved as 0, so its locked text shows instead of its button.
        Assert.Contains("| Level1 | Level2 | Level3Locked |", screen);
        Assert.StartsWith("MainMenu", Game.Run("escape"));
        Game.Run("click Play");
        Assert.StartsWith("MainMenu", Game.Run("click Back"));
        Game.Run("click Play");
        // Clicking a locked level leaves the player on LevelSelect.
        Assert.StartsWith("LevelSelect", Game.Run("click Level3"));
        Assert.StartsWith("MainGame", Game.Run("click Level2"));
        Assert.Equal(2, PlayerPrefs.GetInt("Currentlevel"));
    }

    [Fact]
    public void ThievesDriveTheirPathsTheClockCountsDownAndChaseBustsOne()
    {
        Assert.Contains("| 0/2 |", Play(2));
        var thief = GameObject.Find("ThiefCar").transform;
        var start = thief.position;
        // Only a prefix is checked after five of the sixty seconds have run.
        Assert.Contains("Time: 0:5", Game.Run("wait 5"));
        Assert.NotEqual(start, thief.position);
        Assert.Contains("| 1/2 |", Game.Run("chase"));
    }

    [Fact]
    public void BustingAllInTimeUnlocksTheNextLevelAndTimeOutFails()
    {
        PlayerPrefs.SetInt("Level2Lock", 0);
        Play(1);
        Assert.StartsWith("levelComplete", Game.Run("chase"));
        // Finishing level 1 saves Level2's unlock to the prefs file.
        Assert.Contains("Level2Lock 1", File.ReadAllText("playerprefs.txt"));
        Play(1);
        Assert.StartsWith("MainGame", Game.Run("wait 59"));
        // 59 seconds leave the level running, and 2 more pass the one-minute limit.
        Assert.StartsWith("LevelFailed", Game.Run("wait 2"));
    }

    [Fact]
    public void PauseFreezesTheGameUntilResumedAndItsButtonsReplayOrLeave()
    {
        Play(1);
        var thief = GameObject.Find("ThiefCar").transform;
        var paused = Game.Run("escape");
        Assert.Contains("| Paused | Resume |", paused);
        var position = thief.position;
        // Frames still run while paused, yet the screen and the car stay unchanged.
        Assert.Equal(paused, Game.Run("wait 5"));
        Assert.Equal(position, thief.position);
        Assert.Contains("Ad: interstitial", log.ToString());
        Assert.DoesNotContain("Paused", Game.Run("click Resume"));
        Assert.NotEqual(position, thief.position);
        Game.Run("click Pause");
        // Replay restarts the clock at a full minute.
        Assert.Contains("Time: 1:", Game.Run("click Replay"));
        Assert.DoesNotContain("Time: 1:", Game.Run("wait 1"));
        Game.Run("click Pause");
        Assert.StartsWith("MainMenu", Game.Run("click Menu"));
    }

    [Fact]
    public void ResultScreensLeadOnToTheNextLevelOrBack()
    {
        Play(1);
        Game.Run("chase");
        Assert.Contains("| 0/1 |", Game.Run("click Replay"));
        Game.Run("chase");
        Assert.Contains("| 0/2 |", Game.Run("click Next"));
        Game.Run("wait 61");
        Assert.StartsWith("MainGame", Game.Run("click Replay"));
        Game.Run("wait 61");
        Game.Run("click MoreGames");
        Assert.Contains("Ad: more apps", log.ToString());
        Assert.StartsWith("MainMenu", Game.Run("click Menu"));
    }

    [Fact]
    public void EachLevelHasItsTimeLimitAndThieves()
    {
        // The number of thieves in levels 1 to 10.
        var thieves = new[] { 1, 2, 1, 1, 2, 2, 3, 3, 3, 3 };
        for (int level = 1; level <= 10; level++)
            Assert.Contains("Time: 1:00 | 0/" + thieves[level - 1] + " |", Play(level));
    }

    [Fact]
    public void NextHidesOnlyAfterTheLastLevel()
    {
        foreach (var level in new[] { 9, 10 })
        {
            Play(level);
            // Three chases catch every thief, since no level has more than three. Run("") then
            // redraws the result screen.
            for (int thief = 0; thief < 3; thief++) Game.Run("chase");
            Assert.Equal(level < 10, Game.Run("").Contains("| Next |"));
        }
    }
}
