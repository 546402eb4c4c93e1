/*
 * These tests cover continuing a run after death. Paying orbs or watching an ad restores one life,
 * clears saveMeActive and sends one analytics event. With too few orbs the not-enough-orbs screen
 * shows instead. Orbs, orbsSpent and totalSaveMe live in PlayerPrefs, and the price is read from
 * saveMeValues.orbsNeeded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class SaveMeTests : SceneTest {

    [Fact]
    public void anOrbContinueChargesThePriceAndRestoresThePlayer()
    {
        PlayerManager player = startRun("pref Orbs 25");
        // The save-me screen appears between 120 and 130 frames after death, and the score stays
        // frozen while it shows.
        run("set LaserManager.saveMeActive true", "set LivesManager.playerLives 0", "send Player callDeathFunction", "frames 120");
        Assert.False(player.saveMeScreen.activeSelf);
        run("frames 10");
        Assert.True(player.saveMeScreen.activeSelf);
        Assert.True(ScoreManager.freezeScore);
        // The holder is moved away from 23 so the continue can be seen sending it back.
        find("Obstacle Position 1").transform.position = new Vector3(5f, 0f);

        run("send Player saveMeUsed");
        // The first continue costs 10 orbs (25 down to 15) and raises the next price to 20.
        Assert.Equal(15, PlayerPrefs.GetInt("Orbs"));
        Assert.Equal(10, PlayerPrefs.GetInt("orbsSpent"));
        Assert.Equal(1, PlayerPrefs.GetInt("totalSaveMe"));
        Assert.Equal(1, player.objSaveMe);
        Assert.Equal(20, player.saveMeValues.orbsNeeded);
        Assert.Equal(1, LivesManager.playerLives);
        Assert.False(LaserManager.saveMeActive);
        Assert.False(player.saveMeManager.invokeOnce);
        Assert.Equal(23f, find("Obstacle Position 1").transform.position.x);
        Assert.True(find("Player").GetComponent<SpriteRenderer>().enabled);
        Assert.True(player.flashScreen.activeSelf);
        Assert.Equal("saveMe", Analytics.sent.Single().Key);
        // Ten frames after the continue, the glitch is off and the score runs again.
        run("frames 10");
        Assert.False(find("Main Camera").GetComponent<GlitchEffect>().enabled);
        Assert.False(ScoreManager.freezeScore);
    }

    [Fact]
    public void withoutEnoughOrbsNothingIsChargedAndTheNotEnoughOrbsScreenShows()
    {
        PlayerManager player = startRun("pref Orbs 9");
        run("set LaserManager.saveMeActive true", "frames 130", "send Player saveMeUsed");
        // At 9 orbs, below the price of 10, nothing is charged and save-me stays active.
        Assert.Equal(9, PlayerPrefs.GetInt("Orbs"));
        Assert.True(player.notEnoughOrbs.activeSelf);
        Assert.False(player.saveMeScreen.activeSelf);
        Assert.True(LaserManager.saveMeActive);
    }

    [Fact]
    public void thePriceFallsToOneWhenTheOwnedSaveMesCoverIt()
    {
        PlayerManager player = startRun("pref Orbs 100", "pref savemeOwned 25");
        run("send Player saveMeUsed");
        // 25 owned save-mes bring the price down to 1.
        Assert.Equal(1, player.saveMeValues.orbsNeeded);
    }

    [Fact]
    public void theAdContinueRestoresWithoutCharging()
    {
        PlayerManager player = startRun("pref Orbs 25");
        run("set LaserManager.saveMeActive true", "set LivesManager.playerLives 0", "send Player callDeathFunction", "send Player watchAdSaveMe");
        Assert.Equal(25, PlayerPrefs.GetInt("Orbs"));
        Assert.Equal(1, LivesManager.playerLives);
        Assert.False(LaserManager.saveMeActive);
        // Unlike the paid continue, the ad continue adds nothing to objSaveMe.
        Assert.Equal(0, player.objSaveMe);
        Assert.True(find("Player").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("saveMeAd", Analytics.sent.Single().Key);
    }
}
