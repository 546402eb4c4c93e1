/*
 * These tests check the objective sets kept in PlayerPrefs. objSet picks the current set, obj1 to
 * obj3 flag its three goals, and the player's objective counters feed those flags. A set completes
 * only when all three flags are met: then objSet and extramultiplier rise and the flags clear. The
 * notification shows the level and the multiplier, and it hides or keeps its reminder depending on
 * checkedobjectives and the game count.
 */
using UnityEngine;
using Xunit;

public class ObjectivesTests : SceneTest {

    [Fact]
    public void theCurrentSetChecksItsObjectivesASecondAfterATouch()
    {
        PlayerManager player = startRun("pref objSet 1");
        run("send Player dive");
        Assert.Equal(1, player.objDive);
        player.objJump = 5;
        player.objRoll = 5;
        // The stationary touch at (1300, 700) starts the check. Nothing is saved 30 frames later,
        // but the flags are set after 61 frames.
        run("touch Stationary 1300 700", "frames 30");
        Assert.Equal(0, PlayerPrefs.GetInt("obj1"));
        run("frames 31");
        Assert.Equal(1, PlayerPrefs.GetInt("obj1"));
        Assert.Equal(1, PlayerPrefs.GetInt("obj2"));
        // Two goals of set 1 are met and the third is not, so objSet stays at 1.
        Assert.Equal(0, PlayerPrefs.GetInt("obj3"));
        Assert.Equal(1, PlayerPrefs.GetInt("objSet"));
    }

    [Fact]
    public void aSetAdvancesTheLevelAndMultiplierOnlyWhenAllThreeAreMet()
    {
        PlayerManager player = startRun("pref objSet 2", "pref obj1 1", "pref obj2 1");
        player.objColorSwitch = 19;
        run("touch Stationary 1300 700", "frames 61");
        // 19 colour switches fall short of the last goal, so set 2 stays.
        Assert.Equal(2, PlayerPrefs.GetInt("objSet"));
        player.objColorSwitch = 20;
        run("touch Stationary 1300 700", "frames 61");
        // With 20 switches all three goals hold, so the set goes from 2 to 3, extramultiplier from
        // 0 to 1, and all three flags reset to 0.
        Assert.Equal(3, PlayerPrefs.GetInt("objSet"));
        Assert.Equal(1, PlayerPrefs.GetInt("extramultiplier"));
        Assert.Equal(0, PlayerPrefs.GetInt("obj1") + PlayerPrefs.GetInt("obj2") + PlayerPrefs.GetInt("obj3"));
        Assert.Equal(3, player.objSetToCall);
    }

    [Fact]
    public void theNotificationShowsLevelAndMultiplierAndKeepsOrHidesTheReminder()
    {
        run("pref objSet 13", "pref extramultiplier 2", "pref activeoutfit 2", "pref Total Games 2", "load");
        NotificationManager notification = Scene.one<NotificationManager>();
        Assert.Equal("LEVEL 13", notification.levelText.text);
        // A stored extramultiplier of 2 is shown as 3X, one above the count.
        Assert.Equal("3X", notification.scoreMultiplierText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("obj3"));
        Assert.True(notification.notificationObjectives.activeSelf);

        run("send NotificationManager checkObjectives");
        // checkObjectives hides the reminder, and it stays hidden through a disable and enable
        // cycle.
        Assert.False(notification.notificationObjectives.activeSelf);
        notification.gameObject.SetActive(false);
        notification.gameObject.SetActive(true);
        Assert.False(notification.notificationObjectives.activeSelf);
        run("send NotificationManager unCheckObjectives");
        Assert.True(notification.notificationObjectives.activeSelf);
        // unCheckObjectives shows the reminder again and stores checkedobjectives as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("checkedobjectives"));

        run("pref checkedobjectives 1", "load");
        // With checkedobjectives 1 and two games played, a fresh load starts with the reminder
        // hidden.
        Assert.False(Scene.one<NotificationManager>().notificationObjectives.activeSelf);
    }

    [Fact]
    public void upToOneGameTheReminderKeepsItsState()
    {
        // With only one game played, the reminder stays shown even though checkedobjectives is 1.
        run("pref Total Games 1", "pref checkedobjectives 1", "load");
        Assert.True(Scene.one<NotificationManager>().notificationObjectives.activeSelf);
    }
}
