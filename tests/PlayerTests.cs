/*
 * These tests drive PlayerManager through touches and sent events. Touches on the left of the
 * screen switch the watch colour, swipes starting at x 900 set the animation state once per touch,
 * and sends fire the sound, speed, death and play-again handlers. Each test checks the statics and
 * components that PlayerManager changes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest {

    /// <summary>
    /// This is colour 2's green, with the 0 to 255 channels scaled to the 0 to 1 range.
    /// </summary>
    static readonly Color green = new Color(79f / 255f, 210f / 255f, 107f / 255f, 1f);

    static int animationState()
    {
        return find("Player").GetComponent<Animator>().GetInteger("animation_state");
    }

    [Fact]
    public void aTouchInTheGreenZoneSwitchesTheColour()
    {
        PlayerManager player = startRun();
        // A touch at (100, 300) selects colour 2. It counts one colour switch and tints the watch,
        // trail, angle and flash material green.
        run("touch Began 100 300", "frames 1");
        Assert.Equal(2, PlayerManager.watchcolorCheck);
        Assert.Equal(1, player.objColorSwitch);
        Assert.True(player.colorSwitch.isPlaying);
        Assert.Equal(green, PlayerManager.watchcolor.color);
        Assert.Equal(green, PlayerManager.trailcolor.startColor);
        Assert.Equal(green, player.greenAngle.color);
        Assert.Equal(green, find("Player").GetComponent<SpriteRenderer>().material.colors["_FlashColor"]);
        run("frames 10");
        // Ten frames later the green cross has faded to alpha 0.15.
        Assert.Equal(0.15f, player.greenCross.color.a);
    }

    [Fact]
    public void theHeldColourTheEdgeDir2TheDeadStripAndTheIntroAreIgnored()
    {
        PlayerManager player = startRun();
        // None of these three touches changes colour 1: a Moved touch at y 80, a Began touch at y
        // 142.2, or a Began touch at (500, 80).
        run("touch Moved 100 80", "touch Began 100 142.2", "touch Began 500 80", "frames 1");
        Assert.Equal(1, PlayerManager.watchcolorCheck);
        Assert.Equal(0, player.objColorSwitch);
        Assert.False(player.colorSwitch.isPlaying);

        // The same Moved touch at (300, 300) is ignored before the intro completes, and it selects
        // colour 4 after.
        run("set MenuManager.introComplete false", "touch Moved 300 300", "frames 1");
        Assert.Equal(1, PlayerManager.watchcolorCheck);
        run("set MenuManager.introComplete true", "touch Moved 300 300", "frames 1");
        Assert.Equal(4, PlayerManager.watchcolorCheck);
    }

    [Fact]
    public void swipesOnTheRightSideSetTheAnimationOncePerTouch()
    {
        startRun();
        // Each pair gives a Moved position after a start at (900, 300) and the expected state:
        // right 3, up 1, down 2, left 0.
        string[][] swipes = { new[] { "1000 300", "3" }, new[] { "900 400", "1" }, new[] { "900 200", "2" }, new[] { "800 300", "0" } };
        foreach (string[] swipe in swipes)
        {
            run("touch Began 900 300", "frames 1", "touch Moved " + swipe[0], "frames 1");
            Assert.Equal(int.Parse(swipe[1]), animationState());
            // A second move in the same touch keeps the first state, and ending the touch returns
            // it to 0.
            run("touch Moved 900 100", "frames 1");
            Assert.Equal(int.Parse(swipe[1]), animationState());
            run("touch Ended 900 100", "frames 1");
            Assert.Equal(0, animationState());
        }
    }

    [Fact]
    public void aSwipeOfFivePixelsOrLessDoesNothing()
    {
        startRun();
        // A move of 4 by 3 pixels has length √(16 + 9) = 5, which is not enough to count as a
        // swipe.
        run("touch Began 900 300", "frames 1", "touch Moved 904 303", "frames 1");
        Assert.Equal(0, animationState());
        Assert.False(PlayerManager.hasSwiped);
    }

    [Fact]
    public void soundsPlayOneOfEachSetAndTheRunPitchFollowsTheSpeed()
    {
        PlayerManager player = startRun();
        run("send Player FootStepsSound", "send Player RollingSound", "send Player JumpingSound", "send Player LandingSound");
        // Each sound event plays exactly one clip from its set.
        Assert.Single(new[] { player.footstep1, player.footstep2, player.footstep3, player.footstep4, player.footstep5, player.footstep6, player.footstep7 }.Where(s => s.isPlaying));
        Assert.Single(new[] { player.rolling1, player.rolling2 }.Where(s => s.isPlaying));
        Assert.True(player.jumping.isPlaying && player.landing.isPlaying);
        // The rolling and jumping sounds each count one objective step.
        Assert.Equal(1, player.objRoll);
        Assert.Equal(1, player.objJump);

        run("set SpeedManager.gameSpeed 1", "send Player updateSpeed");
        // At game speed 1 the run multiplier is ln(1 + 1.6) ≈ 0.956. It is shared by the animator
        // and the rolling and jumping pitch.
        float multiplier = Mathf.Log(1f + 1.6f);
        Assert.Equal(multiplier, find("Player").GetComponent<Animator>().floats["runMultiplier"]);
        Assert.Equal(multiplier, player.rolling2.pitch);
        Assert.Equal(multiplier, player.jumping.pitch);
    }

    [Fact]
    public void deathShowsTheEndScreenAndHidesThePlayer()
    {
        PlayerManager player = startRun();
        run("send Player callDeathFunction");
        Assert.True(find("EndGameStats").activeSelf);
        // Without save-me, death shows the challenger end screen and removes the player's
        // collider, sprite and watch colour.
        Assert.Equal("endGameChallenger", player.endGameAnimator.state);
        Assert.False(find("Player").GetComponent<BoxCollider2D>().enabled);
        Assert.False(find("Player").GetComponent<SpriteRenderer>().enabled);
        Assert.False(PlayerManager.watchcolor.enabled);
    }

    [Fact]
    public void playAgainHidesThePlayerLaterAndDeathWithSaveMeOnOfferKeepsTheCollider()
    {
        startRun();
        // callPlayAgain leaves the watch sprite visible for the current frame and hides it, with
        // the trail, on the next frame.
        run("send Player callPlayAgain");
        Assert.True(find("Watch").GetComponent<SpriteRenderer>().enabled);
        run("frames 1");
        Assert.False(find("Watch").GetComponent<SpriteRenderer>().enabled);
        Assert.False(PlayerManager.trailcolor.enableEmission);

        // With save-me on offer, death skips the end screen and keeps the collider on.
        run("set LaserManager.saveMeActive true", "send Player callDeathFunction");
        Assert.False(find("EndGameStats").activeSelf);
        Assert.True(find("Player").GetComponent<BoxCollider2D>().enabled);
    }
}
