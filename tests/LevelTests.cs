/*
 * Plays the five level scenes through Host.Run key, touch, hit, place and wait commands. It checks
 * the player's movement, collisions, collectables, hearts, boxes and exit, and the progress saved
 * in PlayerPrefs. Each test loads its scene with Play.Load, so prefs start from the given values.
 * Win chains the exit steps that finish a level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Finishes the current level by touching Exit, waiting the 30 seconds that keep ExitButton
    /// locked, then clicking it; it returns the screen that follows.
    /// </summary>
    static string Win()
    {
        Host.Run("hit Exit");
        Host.Run("wait 30");
        return Host.Run("click ExitButton");
    }

    [Fact]
    public void KeysMoveTurnAndJumpThePlayerWithinTheLevel()
    {
        Play.Load("LevelThreePlayingScene");
        // Left gives a speed of 3 to the left and sets the Animator's Move to 1.
        Assert.Contains("Player: at (0.00, 0.00), velocity (-3.00, 0.00) facing left", Host.Run("key left 1"));
        Assert.Equal(1f, GameObject.Find("Player").GetComponent<Animator>().GetFloat("Move"));
        Assert.Contains("velocity (3.00, 0.00) facing right", Host.Run("key right 0.5"));
        // Space sets an upward velocity of 7.
        Assert.Contains("velocity (0.00, 7.00) facing right", Host.Run("key space"));
        // Placed at x -20, the player ends at x -8.19, inside the level's left edge; falling to y
        // -7 shows game over, yet space still gives a jump.
        string fallen = Host.Run("place Player -20 -7");
        Assert.Contains("Player: at (-8.19, -7.00)", fallen);
        Assert.Contains("GameOverUI: GameOverUI", fallen);
        Assert.Contains("velocity (0.00, 7.00)", Host.Run("key space"));
    }

    [Fact]
    public void TouchArrowsMoveTurnJumpAndStop()
    {
        Play.Load("LevelThreePlayingScene");
        Assert.Contains("velocity (-3.00, 0.00) facing left", Host.Run("hold Left 1"));
        // One frame after the hold ends, the velocity drops to zero while the facing stays.
        Assert.Contains("velocity (0.00, 0.00) facing left", Host.Run("wait 0"));
        Assert.Contains("velocity (3.00, 0.00) facing right", Host.Run("hold Right 1"));
        Assert.Contains("velocity (0.00, 7.00) facing right", Host.Run("hold Jump 1"));
    }

    [Fact]
    public void GroundLandsAndPlatformsAboveLetThePlayerThrough()
    {
        Play.Load("LevelThreePlayingScene");
        GameObject player = GameObject.Find("Player");
        Host.Run("key right 1");
        // The first Ground hit shows the run state and clears isJumping; a second hit shows idle.
        Assert.Contains("facing right, run", Host.Run("hit Ground"));
        Assert.False(player.GetComponent<Animator>().GetBool("isJumping"));
        Assert.Contains("facing right, idle", Host.Run("hit Ground"));
        // Leaving the ground sets isJumping, while IsGrounded still reports true.
        Host.Run("leave Ground");
        Assert.True(player.GetComponent<Animator>().GetBool("isJumping"));
        Assert.True(player.GetComponent<PlayerController>().IsGrounded());
        // Under a platform at (0, 1) the collider becomes a trigger so the player passes up
        // through it; at (10, 1) it stays solid, and at (20, 3) the player is not grounded.
        Host.Run("place Player 0 1");
        Assert.True(player.GetComponent<BoxCollider2D>().isTrigger);
        Host.Run("place Player 10 1");
        Assert.False(player.GetComponent<BoxCollider2D>().isTrigger);
        Host.Run("place Player 20 3");
        Assert.False(player.GetComponent<PlayerController>().IsGrounded());
    }

    [Fact]
    public void CollectablesAreCountedByKindAndRemoved()
    {
        Play.Load("LevelOnePlayingScene");
        Host.Run("hit Key");
        Host.Run("hit Coin1");
        string screen = Host.Run("hit Diamond");
        // A picked-up key vanishes from the screen, and each kind of collectable has its own
        // counter.
        Assert.DoesNotContain("Key:", screen);
        Assert.Contains("CoinCounter: x1\nDiamondCounter: x1\nKeyCounter: x1\n", screen);
        Play.Load("LevelFivePlayingScene");
        // LevelFive lists no KeyCounter line after the diamond counter.
        Assert.Contains("CoinCounter: x0\nDiamondCounter: x0\nLeft", Host.Run("hit Key"));
    }

    [Fact]
    public void EnemiesTakeAStepThenTheGameIsOver()
    {
        Play.Load("LevelTwoPlayingScene");
        // One enemy hit halves the heart; a second hit empties it and plays die.
        Assert.Contains("Heart: half heart", Host.Run("hit Enemy"));
        string dying = Host.Run("hit Enemy");
        Assert.Contains("Heart: empty heart", dying);
        Assert.Contains("facing right, die", dying);
        // Game over appears between 0.75 and 1 second after the fatal hit, with time frozen.
        Assert.DoesNotContain("GameOverUI", Host.Run("wait 0.75"));
        Assert.StartsWith("== LevelTwoPlayingScene (time frozen)\n", Host.Run("wait 0.25"));
        Play.Load("LevelTwoPlayingScene");
        // A thorn empties the heart in one hit.
        Assert.Contains("Heart: empty heart", Host.Run("hit Thorn"));
    }

    [Fact]
    public void WormsGoBackAndForthAndHurt()
    {
        Play.Load("LevelThreePlayingScene");
        Transform worm = GameObject.Find("Worm").transform;
        List<float> xs = new List<float>();
        HashSet<float> facings = new HashSet<float>();
        // Samples the worm's x and facing over 20 frames: it stays between 15 and 18.95 and turns
        // between exactly two y rotations.
        for (int i = 0; i < 20; i++)
        {
            Host.Run("wait 0");
            xs.Add(worm.position.x);
            facings.Add(worm.rotation.eulerAngles.y);
        }
        Assert.Equal(15f, xs.Min(), 2);
        Assert.Equal(18.95f, xs.Max(), 2);
        Assert.Equal(2, facings.Count);
        Assert.Contains("Heart: half heart", Host.Run("hit Worm"));
    }

    [Fact]
    public void BoxesOpenWithAKeyAndTheExitUnlocksAfterThirtySeconds()
    {
        Play.Load("LevelOnePlayingScene");
        Host.Run("hit Key");
        // Opening a box uses up the key, freezes time, pauses the music and shows the box's video
        // panel.
        string opened = Host.Run("hit Box1");
        Assert.StartsWith("== LevelOnePlayingScene (time frozen)\nMusic: paused", opened);
        Assert.Contains("KeyCounter: x0", opened);
        Assert.Contains("VideoOneUI: VideoOneUI\nBack: button", opened);
        Host.Run("click Back");
        // The exit's info panel keeps ExitButton locked at 29 seconds and unlocks it at 30.
        Assert.Contains("InfoUI: InfoUI\nExitButton: button locked", Host.Run("hit Exit"));
        Assert.Contains("ExitButton: button locked", Host.Run("wait 29"));
        Assert.Contains("ExitButton: button\n", Host.Run("wait 1"));
    }

    [Fact]
    public void FlagsRiseInTheirColours()
    {
        Play.Load("LevelFourPlayingScene");
        // In LevelFour the boxes open without a key, and each raises its flag: Box3 green, Box4
        // red.
        string raised = Host.Run("hit Box3");
        Assert.StartsWith("== LevelFourPlayingScene (time frozen)\nMusic: paused", raised);
        Assert.Contains("Flag3: green flag", raised);
        Assert.Contains("VideoThreeUI: VideoThreeUI", raised);
        Host.Run("click Back");
        Assert.Contains("Flag4: red flag", Host.Run("hit Box4"));
        Assert.Contains("InfoUI: InfoUI\nExitButton: button locked", Host.Run("hit Exit"));
    }

    [Fact]
    public void PanelsCloseWithBackAndExitWins()
    {
        Play.Load("LevelThreePlayingScene");
        Host.Run("hit Box2");
        string back = Host.Run("click Back");
        // Back closes the panel and restarts time and music.
        Assert.StartsWith("== LevelThreePlayingScene\nMusic: playing", back);
        Assert.DoesNotContain("VideoTwoUI", back);
        Assert.StartsWith("== WinScene", Win());
    }

    [Fact]
    public void ProgressIsSavedOnLeavingAndOpensTheMap()
    {
        Play.Load("LevelOnePlayingScene", ("Coins", 9));
        // LevelOne sets Coins to 0 on loading, dropping the 9.
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Host.Run("hit Coin1");
        Host.Run("hit Diamond");
        Win();
        // Winning saves one coin and one diamond and unlocks L2.
        Assert.Equal((1, 1, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Dimond"), PlayerPrefs.GetInt("L2")));
        Assert.Contains("L2: button\n", Host.Run("click Map"));
        Host.Run("click L2");
        Host.Run("hit Coin2");
        Win();
        // LevelTwo is reached through the map, so prefs carry over; its coin brings Coins to 2,
        // and winning unlocks C1.
        Assert.Equal((2, 1, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Dimond"), PlayerPrefs.GetInt("C1")));
        (string level, string opens)[] later = { ("LevelThreePlayingScene", "L4"), ("LevelFourPlayingScene", "C2"), ("LevelFivePlayingScene", "C3") };
        // Later levels keep the loaded 50 coins, add one, and unlock the next map entry.
        foreach ((string level, string opens) in later)
        {
            Play.Load(level, ("Coins", 50));
            Host.Run("hit Coin1");
            Win();
            Assert.Equal((51, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt(opens)));
        }
    }

    [Fact]
    public void ABoxWithoutAKeyStaysShutButAnOpenedOneOpensAgain()
    {
        Play.Load("LevelTwoPlayingScene");
        Assert.DoesNotContain("VideoTwoUI", Host.Run("hit Box2"));
        Host.Run("hit Key");
        Host.Run("hit Box1");
        Host.Run("click Back");
        Assert.Contains("VideoOneUI: VideoOneUI", Host.Run("hit Box1"));
    }

    [Fact]
    public void ACollectableCountsOnceWhenTouchedTwiceInAFrame()
    {
        Play.Load("LevelOnePlayingScene");
        GameObject key = GameObject.Find("Key");
        // Two contacts before a frame runs count the key only once.
        Host.Contact(key, true);
        Host.Contact(key, true);
        Assert.Contains("KeyCounter: x1", Host.Run("wait 0"));
    }

    [Fact]
    public void ALostLevelOneLocksLevelTwoAgain()
    {
        // Dying in LevelOne after L2 was already unlocked locks L2 again on the map.
        Play.Load("LevelOnePlayingScene", ("L2", 1));
        Host.Run("hit Thorn");
        Host.Run("wait 2");
        Assert.Contains("L2: button locked", Host.Run("click Map"));
    }

    [Fact]
    public void AWormTouchedWhileJumpingDies()
    {
        Play.Load("LevelThreePlayingScene");
        // Touching a worm mid-jump removes the worm and costs no heart.
        Host.Run("key space");
        string screen = Host.Run("hit Worm");
        Assert.DoesNotContain("Worm:", screen);
        Assert.Contains("Heart: full heart", screen);
    }
}
