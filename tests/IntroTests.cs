/*
 * These tests drive the new-game intro with scripted commands. Prefs seed the save, load builds
 * the scene, frames advance time, and send calls the intro's event methods in a fixed order. Each
 * test then checks the run state that StartGame leaves behind: lives, multipliers, slow motion,
 * the UI shown and which managers are switched on. The cases cover a plain returning player, a
 * head start, turbo mode, and a first game followed by a replay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class IntroTests : SceneTest {

    [Fact]
    public void theIntroEventsPlayInOrderAndStartGameSetsUpTheRun()
    {
        // The prefs describe a returning player with three games played, outfit 3, two slow-motion
        // and three extra-heart purchases, flawless bonus level 2 and one extra multiplier. All of
        // them are set before load.
        run("pref TutorialSaved 1", "pref Total Games 3", "pref activeoutfit 3", "pref slowmotionOwned 2", "pref extraheartOwned 3", "pref flawlessbonuslevel 2", "pref extramultiplier 1", "pref scoremultiplierOwned 1", "load");
        NewGameIntro intro = Scene.one<NewGameIntro>();
        // The saved outfit 3 appears on the animator as 2, one below the stored value.
        Assert.Equal(2, intro.playerAnim.GetInteger("outfit"));
        run("frames 1");
        Assert.False(find("Main Camera").GetComponent<GlitchEffect>().enabled);
        run("send NewGameIntro watchStart");
        // watchStart counts the game, so Total Games goes from 3 to 4.
        Assert.Equal(4, PlayerPrefs.GetInt("Total Games"));
        Assert.True(intro.music_b.isPlaying && intro.crash.isPlaying && !intro.greenMusic.isPlaying);
        run("send NewGameIntro Electricity", "send NewGameIntro Glitch");
        // Only one clone exists after both sends, the electricity effect, so Glitch spawns
        // nothing.
        Assert.Equal("ElectricityPrefab(Clone)", Assert.Single(clones()));
        Assert.Equal(0.3f, CameraShake.shakeAmount);
        run("frames 10", "send NewGameIntro LandingWeight");
        // The shake rises from 0.3 after Glitch to 0.4 after LandingWeight.
        Assert.Equal(0.4f, CameraShake.shakeAmount);
        Assert.True(intro.introLanding.isPlaying);
        run("frames 3", "send NewGameIntro CameraMove", "frames 40");
        // Forty frames after CameraMove the camera has settled at (0, 0.1) to four decimals, and
        // its shake component is back on.
        Assert.Equal(0.1f, find("Main Camera").transform.position.y, 4);
        Assert.Equal(0f, find("Main Camera").transform.position.x, 4);
        Assert.True(find("Main Camera").GetComponent<CameraShake>().enabled);
        // slowDownSpeed takes the target speed as its argument. In normal mode lateIntroComplete
        // leaves introComplete false, while the turbo test expects it true.
        run("send NewGameIntro slowDownSpeed 0.7", "send NewGameIntro showScoreBooster", "send NewGameIntro lateIntroComplete", "send NewGameIntro pauseButtonEnter");
        Assert.Equal(0.7f, SpeedManager.gameSpeed);
        Assert.True(intro.scoreBooster.activeSelf);
        Assert.False(MenuManager.introComplete);
        Assert.True(intro.exitButton.activeSelf);

        run("send NewGameIntro StartGame");
        // Flawless bonus level 2 is expected to give 50 for blue and 200 for red.
        Assert.Equal(50, intro.colorLevelDisplay.blueFlawlessBonus);
        Assert.Equal(200, intro.colorLevelDisplay.redFlawlessBonus);
        Assert.Equal(1, intro.scoreManager.extraMultiplier);
        Assert.True(SlowmotionManager.slowmotionBought);
        // Two slow-motion purchases show a full meter of 75/75.
        Assert.Equal("75/75", intro.slowmotionManager.slowmotionMeterText.text);
        // Three extra hearts give 4 lives on a later game, while the first-game test expects 5
        // from the same three.
        Assert.Equal(4, LivesManager.playerLives);
        Assert.True(MenuManager.introComplete);
        Assert.False(find("MenuManager").activeSelf);
        Assert.True(intro.touchCross.activeSelf);
        Assert.True(find("Lives").GetComponent<Image>().enabled);
        Assert.True(ScoreManager.scoreText.enabled);
        Assert.True(intro.Player.enabled && intro.watchParticle.enableEmission);
        // Obstacle objectives are on (1) in normal mode; the turbo test expects 0.
        Assert.Equal(1, ConsumablesManager.objObstaclesOnOff);
        Assert.False(intro.gameObject.activeSelf);
    }

    [Fact]
    public void aHeadStartRampsTheSpeedFromSevenToAboutPointSevenAndStartsTheScoreAhead()
    {
        // headStartActive is set after load but before the first frame, unlike turboModeActive,
        // which the turbo test sets before load.
        run("pref TutorialSaved 1", "pref Total Games 3", "pref scoremultiplierOwned 1", "pref slowmotionOwned 3", "load", "set ConsumablesManager.headStartActive true", "frames 1", "send NewGameIntro watchStart", "send NewGameIntro headStartInitiate");
        NewGameIntro intro = Scene.one<NewGameIntro>();
        Assert.True(intro.greenMusic.isPlaying);
        Assert.Equal(7f, SpeedManager.gameSpeed);
        MotionBlur blur = find("Main Camera").GetComponent<MotionBlur>();
        Assert.True(blur.enabled);
        run("send NewGameIntro slowDownSpeed 0.5");
        // While the head start runs, slowDownSpeed has no effect and the speed stays at 7.
        Assert.Equal(7f, SpeedManager.gameSpeed);

        run("send NewGameIntro StartGame");
        Assert.Equal(13, ScoreManager.scoreMultiplier);
        Assert.Equal(50000, ScoreManager.score);
        Assert.True(LaserManager.resetObstacles);
        Assert.False(blur.enabled);
        // Two double taps (tap count 2 at x 900) come 60 frames apart, then 300 frames pass. The
        // speed is expected back at 0.7 to three decimals and the blur at -0.75.
        run("touch Began 900 300 2", "frames 60", "touch Began 900 300 2", "frames 300");
        Assert.Equal(0.7f, SpeedManager.gameSpeed, 3);
        Assert.Equal(-0.75f, blur.blurAmount, 2);
    }

    [Fact]
    public void turboModeGivesOneLifeNoSaveMeAndTheChallengerSetUp()
    {
        run("pref TutorialSaved 1", "pref Total Games 3", "pref extraheartOwned 3", "pref slowmotionOwned 2", "set ConsumablesManager.turboModeActive true", "load", "frames 1");
        run("send NewGameIntro watchStart", "send NewGameIntro LandingWeight", "send NewGameIntro lateIntroComplete");
        NewGameIntro intro = Scene.one<NewGameIntro>();
        Assert.True(intro.yellowMusic.isPlaying);
        // Turbo mode plays the yellow track at pitch 1.125 and puts the colour level into its
        // challenger state.
        Assert.Equal(1.125f, intro.yellowMusic.pitch);
        Assert.Equal("colorLevel_challengerMode", intro.colorLevel.state);
        Assert.False(find("ObjectivesManager").activeSelf);
        Assert.True(MenuManager.introComplete);

        run("send NewGameIntro StartGame");
        // Turbo ignores the three extra hearts: one life, no save-me, a pending obstacle reset, no
        // slow motion and a hidden lives icon.
        Assert.Equal(1, LivesManager.playerLives);
        Assert.False(LaserManager.saveMe);
        Assert.True(LaserManager.resetObstacles);
        Assert.True(intro.challengerScore.activeSelf);
        Assert.Equal(0, ConsumablesManager.objObstaclesOnOff);
        Assert.False(SlowmotionManager.slowmotionBought);
        Assert.False(find("Lives").GetComponent<Image>().enabled);
    }

    [Fact]
    public void theFirstGameGivesFiveLivesAndAReplayTakesThePlayAgainPath()
    {
        // With no Total Games pref the count reads 0 (the stub's default for a missing key), so
        // watchStart makes this game the first.
        run("pref TutorialSaved 1", "pref extraheartOwned 3", "load", "frames 1", "send NewGameIntro watchStart", "send NewGameIntro StartGame");
        Assert.Equal(5, LivesManager.playerLives);

        // playAgainClicked is set before reloading, so two frames later the dummy animator runs
        // and the real player sprite is hidden.
        run("set PlayerManager.playAgainClicked true", "load", "frames 2");
        Assert.True(Scene.one<NewGameIntro>().dummyAnimator.enabled);
        Assert.False(find("Player").GetComponent<SpriteRenderer>().enabled);
    }
}
