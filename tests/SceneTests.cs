/*
 * Walks the menu, map, win and castle scenes through Host.Run clicks and waits. It checks which
 * scene each button or timer leads to and which map buttons the saved progress unlocks.
 */
using System;
using System.IO;
using Xunit;

public class SceneTests
{
    [Fact]
    public void MenuStartOpensTheMapAndQuitEnds()
    {
        // Console output is captured to check that loading logs the scene name.
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Play.Load("SampleScene");
        Assert.Contains("SampleScene", log.ToString());
        Assert.StartsWith("== MapScene", Host.Run("click Start"));
        Play.Load("SampleScene");
        Host.Run("click Quit");
        // Quitting is observed through Host.quit.
        Assert.True(Host.quit);
    }

    [Fact]
    public void MapOpensButtonsFromProgressAndEachLoadsItsScene()
    {
        string map = Play.Load("MapScene", ("L2", 1));
        // With only L2 saved, L1 and L2 are open and C1 stays locked; clicking C1 leaves the map
        // in place.
        Assert.Contains("L1: button\nL2: button\nC1: button locked\n", map);
        Assert.StartsWith("== MapScene", Host.Run("click C1"));
        string[] buttons = { "L1", "L2", "C1", "L3", "L4", "C2", "L5", "C3", "End", "Back" };
        string[] scenes = { "LevelOnePlayingScene", "LevelTwoPlayingScene", "ChallengeOneScene", "LevelThreePlayingScene", "LevelFourPlayingScene", "ChallengeTwoScene", "LevelFivePlayingScene", "ChallengeThreeScene", "CastleScene", "SampleScene" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // Each step reloads the map with all progress set, so the button at index i must open
            // the scene at index i; Back returns to SampleScene.
            Play.Load("MapScene", ("L2", 1), ("C1", 1), ("L3", 1), ("L4", 1), ("C2", 1), ("L5", 1), ("C3", 1), ("end", 1));
            Assert.StartsWith("== " + scenes[i] + "\n", Host.Run("click " + buttons[i]));
        }
    }

    [Fact]
    public void TryAgainReloadsTheSceneAndMapLeavesIt()
    {
        Play.Load("LevelThreePlayingScene");
        Host.Run("hit Thorn");
        // A thorn brings game over within two seconds; TryAgain reloads the level with a full
        // heart and time running.
        Assert.StartsWith("== LevelThreePlayingScene (time frozen)", Host.Run("wait 2"));
        string again = Host.Run("click TryAgain");
        Assert.StartsWith("== LevelThreePlayingScene\n", again);
        Assert.Contains("Heart: full heart", again);
        Host.Run("hit Thorn");
        Host.Run("wait 2");
        Assert.StartsWith("== MapScene\n", Host.Run("click Map"));
    }

    [Fact]
    public void WinSceneGoesToTheMap()
    {
        Play.Load("WinScene");
        Assert.StartsWith("== MapScene", Host.Run("click Map"));
    }

    [Fact]
    public void CastleGoesToTheWinSceneAfterSevenSeconds()
    {
        Play.Load("CastleScene");
        // The castle is still shown at 6.5 seconds and switches to WinScene by 7.
        Assert.StartsWith("== CastleScene", Host.Run("wait 6.5"));
        Assert.StartsWith("== WinScene", Host.Run("wait 0.5"));
    }
}
