/*
 * These tests exercise the obstacle holders named Obstacle Position 1 and 2. The holders scroll
 * left at the obstacle speed and jump back to x 23 once they pass -12.79, and they may spawn one
 * obstacle clone into a lane. Every case starts from returningPlayerWithSpeed6. The tests cover
 * the scroll rate, the chosen lane and its helper arrow, the states that block a spawn, the
 * tutorial's fixed lane order, a pending reset, and the states that stop the scroll.
 */
using UnityEngine;
using Xunit;

public class ObstacleTests : SceneTest {

    static Transform holder(int number)
    {
        return find("Obstacle Position " + number).transform;
    }

    static void returningPlayerWithSpeed6()
    {
        // The static speed is set after load. resetGame is held true for exactly one frame and
        // then cleared.
        run("pref TutorialSaved 1", "load", "set ObstacleManager.staticObstacleSpeed 6", "set PlayerManager.resetGame true", "frames 1", "set PlayerManager.resetGame false");
    }

    [Fact]
    public void aHolderScrollsWrapsAndSpawnsOneObstacleInItsLane()
    {
        returningPlayerWithSpeed6();
        float start = holder(1).position.x;
        run("frames 60");
        // After 60 frames at speed 6 the holder is expected to have moved 6 × 0.5 = 3 units left.
        Assert.Equal(start - 6f * 0.5f, holder(1).position.x, 3);

        // -12.79 is just past the wrap point, so one frame later the holder sits at 23 with a
        // single new clone parented to it.
        holder(1).position = new Vector3(-12.79f, 0f);
        run("frames 1");
        Assert.Equal(23f, holder(1).position.x);
        string[] spawned = clones();
        Assert.Single(spawned);
        Transform clone = find(spawned[0]).transform;
        Assert.Same(holder(1), clone.parent);
        float arrow = find("Helper Arrow").transform.rotation.eulerAngles.z;
        // The helper arrow's z angle marks the lane: 90 for top, 0 for centre and -90 for down.
        Assert.Equal(spawned[0] == "Obstacle Top(Clone)" ? 90f : spawned[0] == "Obstacle Center(Clone)" ? 0f : -90f, arrow);

        // The holder is placed so that the clone's world x is exactly -6.99. Two frames later the
        // clone is gone.
        holder(1).position = new Vector3(-6.99f - clone.localPosition.x, 0f);
        run("frames 2");
        Assert.Empty(clones());
    }

    [Fact]
    public void noObstacleSpawnsWithNoLivesOrDuringAColourLevelChange()
    {
        returningPlayerWithSpeed6();
        run("set LivesManager.playerLives 0");
        holder(1).position = new Vector3(-12.79f, 0f);
        // With no lives the holder still wraps to 23 but spawns nothing. Holder 2 behaves the same
        // way during a colour level change.
        run("frames 1");
        Assert.Equal(23f, holder(1).position.x);
        run("set LivesManager.playerLives 1", "set LaserManager.changeColorLevel true");
        holder(2).position = new Vector3(-12.79f, 0f);
        run("frames 1");
        Assert.Equal(23f, holder(2).position.x);
        Assert.Empty(clones());
    }

    [Fact]
    public void tutorialLanesGoTopCentreDownTopAndTheObstaclesStartFrozen()
    {
        // TutorialSaved 0 with one game played runs the tutorial, which starts with the obstacle
        // speed at 0.
        run("pref TutorialSaved 0", "pref Total Games 1", "set ObstacleManager.staticObstacleSpeed 6", "load", "frames 1");
        Assert.Equal(0f, ObstacleManager.obstacleSpeed);
        string[] lanes = { "Obstacle Top(Clone)", "Obstacle Center(Clone)", "Obstacle Down(Clone)", "Obstacle Top(Clone)" };
        for (int progress = 0; progress < 4; progress++)
        {
            run("set TutorialManager.tutorialProgress " + progress);
            holder(1).position = new Vector3(-12.8f, 0f);
            run("frames 1");
            // Entry n of the clone list is the obstacle spawned at tutorial progress n, giving
            // top, centre, down, then top again.
            Assert.Equal(lanes[progress], clones()[progress]);
        }
    }

    [Fact]
    public void aPendingResetSendsHoldersOnTo40AndAHalfAndShowsTheHelpersAgain()
    {
        returningPlayerWithSpeed6();
        find("Helper Arrow").GetComponent<SpriteRenderer>().enabled = false;
        run("set LaserManager.resetObstacles true", "frames 1");
        // A pending reset moves both holders to 40.5 within one frame.
        Assert.Equal(40.5f, holder(1).position.x);
        Assert.Equal(40.5f, holder(2).position.x);

        holder(1).position = new Vector3(-12.79f, 0f);
        run("frames 1");
        Assert.True(find("Helper Arrow").GetComponent<SpriteRenderer>().enabled);
        // The next wrap shows the hidden helper arrow again and clears the reset flag.
        Assert.False(LaserManager.resetObstacles);
    }

    [Fact]
    public void saveMeOrATutorialSuccessStopsTheScroll()
    {
        returningPlayerWithSpeed6();
        run("set LaserManager.saveMeActive true");
        holder(1).position = new Vector3(-12.79f, 0f);
        run("frames 1");
        // A wrap while save-me is on offer drops the obstacle speed from 6 to 0.
        Assert.Equal(0f, ObstacleManager.obstacleSpeed);

        run("set ObstacleManager.obstacleSpeed 6", "set LaserManager.saveMeActive false", "set TutorialManager.tutorialActive true", "set LaserManager.tutorialSuccess true", "set TutorialManager.tutorialProgress 3");
        holder(1).position = new Vector3(-12.79f, 0f);
        run("frames 1");
        // A tutorial success at progress 3 stops the scroll the same way.
        Assert.Equal(0f, ObstacleManager.obstacleSpeed);
    }
}
