/*
 * Drives the three challenge scenes through Host.Run commands and reads the returned screen text.
 * Cards open timed questions, answers colour the buttons and play sounds, and hints spend coins or
 * diamonds. The door leads to the win scene only after five answers with four of them right. Each
 * test starts with Play.Load, which clears PlayerPrefs and then sets the values it is given.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ChallengeTests
{
    /// <summary>
    /// Pulls the question number out of a screen; a screen without a question line gives an empty
    /// string, because a failed Regex match leaves its groups empty.
    /// </summary>
    static string Question(string screen)
    {
        return Regex.Match(screen, @"Image: question (\d+)").Groups[1].Value;
    }

    [Fact]
    public void FiveCardsWithFourRightOpenTheDoorToTheWinScene()
    {
        // Right after loading, no question is shown.
        Assert.Equal("", Question(Play.Load("ChallengeOneScene", ("Coins", 7), ("Dimond", 3))));
        HashSet<string> seen = new HashSet<string>();
        string screen = "";
        for (int card = 1; card <= 5; card++)
        {
            screen = Host.Run("click Card" + card);
            Assert.Contains("Seconds: 20\nImage: question", screen);
            Assert.Contains("Hint: button", screen);
            seen.Add(Question(screen));
            // Card 3 gets the wrong answer B and the others get the right answer A, so four of
            // five are right; wrong answers turn red and right ones green.
            screen = Host.Run(card == 3 ? "click B" : "click A");
            Assert.Contains(card == 3 ? "B: RGBA(1.000, 0.000, 0.000" : "A: RGBA(0.000, 1.000, 0.000", screen);
            Assert.Contains(card == 3 ? "WrongSound: playing" : "RightSound: playing", screen);
            // A quarter second after answering, the card locks; the door unlocks only once the
            // fifth card is done.
            screen = Host.Run("wait 0.25");
            Assert.Contains("Card" + card + ": button locked", screen);
            Assert.Contains(card == 5 ? "OpenDoor: button\n" : "OpenDoor: button locked", screen);
        }
        // Five distinct numbers show that each card drew a different question.
        Assert.Equal(5, seen.Count);
        // The third password slot stays blank because card 3 was answered wrong.
        Assert.Contains("Password1: *\nPassword2: *\nPassword3: _\nPassword4: *\nPassword5: *", screen);
        Assert.StartsWith("== WinScene", Host.Run("click OpenDoor"));
        // Winning leaves coins and diamonds at their loaded values and sets L3 to 1.
        Assert.Equal((7, 3, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Dimond"), PlayerPrefs.GetInt("L3")));
    }

    [Fact]
    public void TheTimerCountsDownAndClosesTheQuestionAtZero()
    {
        Play.Load("ChallengeTwoScene");
        Host.Run("click Card1");
        // Five seconds into the 20-second question the timer reads 15; fifteen more seconds close
        // the question, lock Card1 and hide the hint button.
        Assert.Contains("Fill: fill 0.74\nSeconds: 15\n", Host.Run("wait 5"));
        string closed = Host.Run("wait 15");
        Assert.Equal("", Question(closed));
        Assert.Contains("Card1: button locked\nCard2: button\n", closed);
        Assert.DoesNotContain("Hint: button", closed);
    }

    [Fact]
    public void HintsSwapForADiamondAndSolveForFiftyCoins()
    {
        Play.Load("ChallengeThreeScene", ("Coins", 60), ("Dimond", 2));
        string first = Question(Host.Run("click Card1"));
        // The hint panel shows the current balances, 60 coins and 2 diamonds.
        Assert.Contains("HintUI: HintUI\nBack: button\nNewQuestion: button\nSolve: button\nHintCoins: x60\nHintDiamonds: x2", Host.Run("click Hint"));
        Assert.DoesNotContain("HintUI", Host.Run("click Back"));
        Host.Run("click Hint");
        string swapped = Host.Run("click NewQuestion");
        Assert.NotEqual(first, Question(swapped));
        Assert.DoesNotContain("HintUI", swapped);
        // NewQuestion cost one diamond, so 2 became 1.
        Assert.Contains("HintDiamonds: x1", Host.Run("click Hint"));
        // Solve marks A green; the question is still up at 1.5 seconds, and the first password
        // slot is filled by 2 seconds.
        Assert.Contains("A: RGBA(0.000, 1.000, 0.000", Host.Run("click Solve"));
        Assert.NotEqual("", Question(Host.Run("wait 1.5")));
        Assert.Contains("Password1: *", Host.Run("wait 0.5"));
        Host.Run("click Card2");
        // Solve cost 50 coins, so 60 became 10.
        Assert.Contains("HintCoins: x10\nHintDiamonds: x1", Host.Run("click Hint"));
    }

    [Fact]
    public void TooFewCoinsOrDiamondsLeaveTheHintsWithoutEffect()
    {
        // With 49 coins and one diamond neither NewQuestion nor Solve acts: the question stays, no
        // answer is coloured, the panel stays open and both balances are unchanged.
        Play.Load("ChallengeOneScene", ("Coins", 49), ("Dimond", 1));
        string question = Question(Host.Run("click Card1"));
        Host.Run("click Hint");
        Host.Run("click NewQuestion");
        string after = Host.Run("click Solve");
        Assert.Equal(question, Question(after));
        Assert.DoesNotContain("RGBA", after);
        Assert.Contains("HintUI: HintUI", after);
        Host.Run("click Back");
        Assert.Contains("HintCoins: x49\nHintDiamonds: x1", Host.Run("click Hint"));
    }

    [Fact]
    public void FewerThanFourRightEndsFrozenBehindGameOver()
    {
        Play.Load("ChallengeOneScene");
        for (int card = 1; card <= 5; card++)
        {
            Host.Run("click Card" + card);
            // The first three cards get A and the last two get C, each clicked twice, which leaves
            // fewer than four right.
            Host.Run(card <= 3 ? "click A" : "click C");
            Host.Run(card <= 3 ? "click A" : "click C");
            Host.Run("wait 0.25");
        }
        string over = Host.Run("click OpenDoor");
        // Opening the door then freezes time and shows the game-over panel, and leaving by Map
        // keeps L3 at 0.
        Assert.StartsWith("== ChallengeOneScene (time frozen)\n", over);
        Assert.Contains("GameOverUI: GameOverUI\nTryAgain: button\nMap: button\n", over);
        Host.Run("click Map");
        Assert.Equal(0, PlayerPrefs.GetInt("L3"));
    }
}
