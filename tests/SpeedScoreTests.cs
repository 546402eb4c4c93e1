/*
 * These tests check how game speed drives the background animators and the score band, and how the
 * score grows. The band scales with the slow-motion divider, and a speed outside every band keeps
 * the previous band. They also check that the score holds still while save-me is on offer.
 */
using UnityEngine;
using Xunit;

public class SpeedScoreTests : SceneTest {

    [Fact]
    public void theBackgroundRunsAtGameSpeedWhichMapsToAScoreBand()
    {
        run("load", "set SpeedManager.gameSpeed 1.05", "frames 1");
        foreach (string background in new[] { "bridgeBottom", "MG_lightpost", "BG_lightpost", "BG_trainRail", "FBG_buildings" })
        {
            Assert.Equal(1.05f, find(background).GetComponent<Animator>().speed);
        }
        // A speed of 1.05 falls in band 7.
        Assert.Equal(7, ScoreManager.speedToScore);

        run("set PlayerManager.resetGame true", "frames 1");
        // A one-frame reset puts the speed back at 0.5.
        Assert.Equal(0.5f, SpeedManager.gameSpeed);
    }

    [Fact]
    public void theBandsScaleWithTheDividerAndASpeedOutsideThemKeepsTheLast()
    {
        run("load", "frames 1", "set SpeedManager.gameSpeed 0.5", "frames 1");
        Assert.Equal(1, ScoreManager.speedToScore);
        // Speed 0.3 with divider 3.5 counts as 0.3 × 3.5 = 1.05, band 7 again.
        run("set SpeedManager.slowmotionDivider 3.5", "set SpeedManager.gameSpeed 0.3", "frames 1");
        Assert.Equal(7, ScoreManager.speedToScore);
        // Speed 3 matches no band, so the band stays at 7.
        run("set SpeedManager.gameSpeed 3", "frames 1");
        Assert.Equal(7, ScoreManager.speedToScore);
    }

    [Fact]
    public void theScoreGrowsBySpeedTimesMultiplierAndFreezesWhileSaveMeIsOnOffer()
    {
        startRun();
        // The score is zeroed after the first frame, then ten frames at speed 0.7 with multiplier
        // 2 are expected to reach 60.
        run("set SpeedManager.gameSpeed 0.7", "set ScoreManager.scoreMultiplier 2", "frames 1", "set ScoreManager.score 0", "frames 10");
        Assert.Equal(60, ScoreManager.score);
        Assert.Equal("60", find("Score").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("2X", find("Multiplier").GetComponent<UnityEngine.UI.Text>().text);

        run("set LaserManager.saveMeActive true", "frames 10");
        // While save-me is on offer the score stays at 60.
        Assert.Equal(60, ScoreManager.score);
    }
}
