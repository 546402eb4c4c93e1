/*
 * Drives a loaded scene with text commands that set preferences and static fields and advance
 * frames, then asserts on tutorial state. The tests cover step progression, what completing the
 * tutorial turns on, reading the saved preference, and when the key hint shows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : SceneTest {

    [Fact]
    public void aFreshInstallRunsTheTutorialUntilItIsComplete()
    {
        run("pref slowmotionOwned 1", "load", "frames 1");
        Assert.True(TutorialManager.tutorialActive);
        ObstacleManager obstacle2 = find("Obstacle Position 2").GetComponent<ObstacleManager>();
        Assert.False(obstacle2.enabled);
        run("set TutorialManager.tutorialProgress 6");
        // With progress at 6, putting obstacle 1 at x -12.5 should advance progress to 7 within
        // one frame and stop obstacle movement.
        find("Obstacle Position 1").transform.position = new Vector3(-12.5f, 0f);
        run("frames 1");
        Assert.Equal(7, TutorialManager.tutorialProgress);
        Assert.Equal(0f, ObstacleManager.obstacleSpeed);

        // After completion, watchcolorCheck is expected to read back as 1 rather than 3.
        run("set PlayerManager.watchcolorCheck 3", "set TutorialManager.tutorialComplete true", "frames 1");
        Assert.Equal(1, PlayerManager.watchcolorCheck);
        Assert.True(find("Lives").GetComponent<Image>().enabled);
        Assert.True(find("livesBG").activeSelf);
        Assert.True(SlowmotionManager.slowmotionBought && find("slowmotionMeter").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialSaved"));
        Assert.True(obstacle2.enabled);
        // The manager object should still exist 179 frames after completion and be gone by frame
        // 181.
        run("frames 178");
        Assert.NotNull(find("TutorialManager"));
        run("frames 2");
        Assert.Null(find("TutorialManager"));
    }

    [Fact]
    public void checkTutorialReadsTheSavedTutorial()
    {
        run("load", "frames 1", "pref TutorialSaved 1", "send TutorialManager checkTutorial");
        Assert.False(TutorialManager.tutorialActive);
        Assert.Equal(1, TutorialManager.tutorialSaved);
    }

    [Fact]
    public void theKeyHintShowsAtSteps3To5WhileTheObstacleIsNearAndTheColourIsNotHeld()
    {
        run("load", "frames 1", "set TutorialManager.tutorialProgress 4", "set PlayerManager.watchcolorCheck 3");
        find("Obstacle Position 1").transform.position = new Vector3(5f, 0f);
        SpriteRenderer hint = find("QWERIndicator").GetComponent<SpriteRenderer>();
        run("frames 4");
        Assert.False(hint.enabled);
        // With watchcolorCheck at 3 the hint stays hidden, but at 2 it shows the eKey sprite
        // within five frames.
        run("set PlayerManager.watchcolorCheck 2", "frames 5");
        Assert.True(hint.enabled);
        Assert.Same(Scene.one<QWERIndicator>().eKey, hint.sprite);
    }
}
