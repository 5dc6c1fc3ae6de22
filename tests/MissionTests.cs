/*
 * Drives the menu and the game through scripted taps and commands, then reads visible text, money
 * and saved progress to check mission paging, the defend, find and training modes, payout and
 * where Back returns. Each test begins from Play.start or Play.mission, which clear saved prefs
 * and the game's singletons, so no value carries over from an earlier test.
 */
using UnityEngine;
using Xunit;

public class MissionTests
{
    [Fact]
    public void missionsPageBrowsesFromTheSavedProgress()
    {
        Play.start();
        // Saved level 34 is shown one-based as MISSION 35, and the missing right arrow makes it
        // the furthest page the player can reach.
        Levels.instance.setLevel(34);
        Play.run("tap HomeMenu_MissionButton");
        Assert.Equal("MISSION 35", Play.text("LevelMenu_Name"));
        Assert.Equal("DO 25 HEADSHOTS\nIN 5 MINUTES", Play.text("LevelMenu_Description"));
        Assert.Equal("2500$", Play.text("LevelMenu_Reward"));
        Assert.Equal("00:05:00", Play.text("LevelMenu_Duration"));
        Assert.Null(Play.shown("LevelMenu_RightArrowButton"));

        Levels.instance.setLevel(35);
        // Back leaves the page and the button reopens it after the level moved to 35; one left tap
        // from there must show MISSION 34.
        Play.run("back", "tap HomeMenu_MissionButton", "tap LevelMenu_LeftArrowButton");
        Assert.Equal("MISSION 34", Play.text("LevelMenu_Name"));
    }

    [Fact]
    public void defendIsLostWhenAnEnemyEntersAndWonByOutlastingTheTimer()
    {
        Play.start();
        // Two right taps from the page that saved level 0 opens on reach the same mission that
        // Play.mission(2) starts below.
        Play.run("tap HomeMenu_MissionButton", "tap LevelMenu_RightArrowButton", "tap LevelMenu_RightArrowButton",
            "tap LevelMenu_StartButton", "tap EquipMenu_BuyButton", "tap EquipMenu_StartButton");
        Assert.Equal("city1_day", Engine.sceneName);
        Assert.Null(Play.shown("MenuBar"));
        Assert.Equal("Defend the helicopter", Play.text("Hint"));

        // A single entering enemy fails the defence at once, and the failure line is appended
        // under the hint.
        Play.run("enter");
        Assert.Equal("Defend the helicopter\nMISSION FAILED: Defence", Play.text("Hint"));

        Play.mission(2);
        // After 42 seconds the defence is still running and one more second completes it, so its
        // timer ends between 42 and 43 seconds.
        Play.run("wait 42");
        Assert.Equal("Defend the helicopter", Play.text("Hint"));
        Play.run("wait 1");
        Assert.Equal("MISSION COMPLETE", Play.text("Hint"));
        Assert.Equal(5500, PlayerModel.instance.getMoney());
    }

    [Fact]
    public void findIsWonByTheLastKillAndLostWhenTimeRunsOut()
    {
        Play.mission(6);
        Assert.Equal("Find and Kill all enemies", Play.text("Hint"));
        // The menu bar counts kills against the enemy total, so the first kill of two shows 1/2
        // and the second wins.
        Play.run("enemies 2", "kill");
        Assert.Equal("1/2", Play.text("MenuBar"));
        Play.run("kill");
        Assert.Equal("MISSION COMPLETE", Play.text("Hint"));

        Play.mission(6);
        // One enemy left alive for 250 seconds fails the mission on time, and money stays at the
        // fresh 4000.
        Play.run("enemies 1", "wait 250");
        Assert.Equal("Time Passed...\nMISSION FAILED: Time", Play.text("Hint"));
        Assert.Equal(4000, PlayerModel.instance.getMoney());
    }

    [Fact]
    public void trainingCountsKillsAndReturnsHome()
    {
        Play.start();
        Play.run("tap HomeMenu_TrainingButton", "tap EquipMenu_StartButton", "kill", "kill");
        Assert.Equal("Training", Play.text("Hint"));
        Assert.Equal("2", Play.text("MenuBar"));

        Play.run("back");
        Assert.Equal("MainMenu", Engine.sceneName);
        Assert.NotNull(Play.shown("HomeMenu"));
    }

    [Fact]
    public void winIsPaidOnceAndMovesTheProgressOnlyForward()
    {
        Play.mission(6);
        Play.run("enemies 1", "kill", "kill", "enter");
        Assert.Equal("MISSION COMPLETE", Play.text("Hint"));
        // Mission index 6 pays 1200 over the fresh 4000 only once, despite the later kill and
        // enter, and the complete screen holds time at scale 0 until Back.
        Assert.Equal(5200, PlayerModel.instance.getMoney());
        Assert.Equal(0f, Time.timeScale);

        Play.run("back");
        Assert.Equal(1f, Time.timeScale);
        // Winning index 6 raises progress to 7, shown one-based as LEVEL 8 and as the page
        // Missions now opens on.
        Assert.Equal("LEVEL 8", Play.text("LevelText"));
        Assert.Equal("MISSION 8", Play.text("LevelMenu_Name"));

        // Replaying index 6 without buying ammo pays its 1200 again (5200 to 6400), but progress
        // stays at 7 rather than moving back.
        Play.run("tap LevelMenu_LeftArrowButton", "tap LevelMenu_StartButton", "tap EquipMenu_StartButton", "enemies 1", "kill");
        Assert.Equal(6400, PlayerModel.instance.getMoney());
        Assert.Equal(7, Levels.instance.getCurrentLevelID());
        Assert.Equal(7, PlayerModel.instance.getAchievedLevel());
    }

    [Fact]
    public void menuOpensOnThePageOfTheMissionLeft()
    {
        Play.mission(0);
        // Mission index 0 sets no mission type, yet Back still returns to the Missions page.
        Assert.Null(GameManager.instance.missionType);
        Play.run("back");
        Assert.NotNull(Play.shown("LevelMenu"));

        Play.start();
        // A run started from the Business menu returns there on Back instead of to home.
        Play.run("tap HomeMenu_BusinessButton", "tap BusinessMenu_BuyButton", "tap BusinessMenu_StartButton",
            "tap EquipMenu_BuyButton", "tap EquipMenu_StartButton", "back");
        Assert.NotNull(Play.shown("BusinessMenu"));
    }
}
