/*
 * Drives the business page through Play's scripted taps, drags and back presses, and checks its
 * labels, arrows, ticket purchase, the lock that a used ticket leaves and the check against the
 * player's money. A lock is kept under a PlayerPrefs key as a DateTime's ToBinary value in string
 * form, so a test can write a past time there to end it.
 */
using System;
using UnityEngine;
using Xunit;

public class BusinessTests
{
    [Fact]
    public void pageBrowsesBuysAndStartsAMission()
    {
        Play.start();
        Play.run("tap HomeMenu_BusinessButton");
        Assert.Equal("BUsiness 1", Play.text("BusinessMenu_Name"));
        Assert.Equal("600$", Play.text("BusinessMenu_TicketPrice"));
        Assert.Equal("80 $", Play.text("BusinessMenu_Reward"));
        // 00:01:20 is the mission's 80 seconds written as HH:MM:SS, and the left arrow hides on
        // the first page.
        Assert.Equal("00:01:20", Play.text("BusinessMenu_Duration"));
        Assert.NotNull(Play.shown("MoneyIcon"));
        Assert.Null(Play.shown("BusinessMenu_LeftArrowButton"));

        // An arrow tap and a drag of -100 in x each move one page forward, so Business 1 becomes
        // Business 3.
        Play.run("tap BusinessMenu_RightArrowButton", "drag BusinessMenu_MissionIcon -100 0");
        Assert.Equal("BUsiness 3", Play.text("BusinessMenu_Name"));
        Assert.Equal("1 GOLD", Play.text("BusinessMenu_Reward"));
        Assert.Equal("50", Play.text("BusinessMenu_EnemyCount"));
        Assert.Equal("killsCountIcon", Play.shown("EnemyTypeIcon").GetComponent<MeshRenderer>().material.mainTexture.name);
        Assert.NotNull(Play.shown("GoldIcon"));

        Play.run("tap BusinessMenu_RightArrowButton", "tap BusinessMenu_RightArrowButton", "tap BusinessMenu_RightArrowButton", "tap BusinessMenu_RightArrowButton");
        Assert.Equal("BUsiness 6", Play.text("BusinessMenu_Name"));
        Assert.Null(Play.shown("BusinessMenu_RightArrowButton"));
        Assert.Equal("25", Play.text("BusinessMenu_EnemyCount"));
        Assert.Equal("headshotCountsIcon", Play.shown("EnemyTypeIcon").GetComponent<MeshRenderer>().material.mainTexture.name);

        // A drag of +100 goes back one page to Business 5, and 2500 is the starting money less
        // that mission's ticket.
        Play.run("drag BusinessMenu_MissionIcon 100 0", "tap BusinessMenu_BuyButton");
        Assert.Equal(2500, PlayerModel.instance.getMoney());
        Assert.Null(Play.shown("BusinessMenu_BuyButton"));

        Play.run("tap BusinessMenu_StartButton");
        Assert.NotNull(Play.shown("EquipMenu"));
        Assert.Equal("BUsiness 5", GameManager.instance.getCurrentLevel().name);
    }

    [Fact]
    public void aShortDragLeavesNothingForTheNextDrag()
    {
        Play.start();
        // The 40-pixel drag is too short to turn the page, and Play.touchAside afterwards must not
        // finish a page change from it, so Business 2 stays.
        Play.run("tap HomeMenu_BusinessButton", "tap BusinessMenu_RightArrowButton", "drag BusinessMenu_MissionIcon -40 0");
        Play.touchAside("BusinessMenu_MissionIcon", 100f, 0f);
        Assert.Equal("BUsiness 2", Play.text("BusinessMenu_Name"));
    }

    [Fact]
    public void usedTicketLocksTheMissionUntilItsLockHasPassed()
    {
        Play.start();
        Play.run("tap HomeMenu_BusinessButton", "tap BusinessMenu_BuyButton", "tap BusinessMenu_StartButton", "tap EquipMenu_BuyButton", "tap EquipMenu_StartButton");
        Assert.Equal("city1_day", Engine.sceneName);
        Assert.False(PlayerModel.instance.isBusinessTicketBought(0));

        Play.run("back");
        Assert.NotNull(Play.shown("BusinessMenu"));
        Assert.NotNull(Play.shown("LockedButton"));
        // The timer counts twelve hours down from the use, so it reads 12:00:00 or a few seconds
        // less when checked.
        Assert.Matches("^(11:59:5.|12:00:00)$", Play.text("BusinessMenu_LockTimer"));

        // With the stored lock one second in the past, browsing away and back gives the Buy button
        // again.
        PlayerPrefs.SetString("business_ticket_locked_till_0", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
        Play.run("tap BusinessMenu_RightArrowButton", "tap BusinessMenu_LeftArrowButton");
        Assert.NotNull(Play.shown("BusinessMenu_BuyButton"));
    }

    [Fact]
    public void lockCountsWholeDays()
    {
        Play.fresh();
        Level level = BusinessLevels.instance.getByIndex(5);
        PlayerModel.instance.setBusinessTicketUsed(level);
        float remaining = PlayerModel.instance.getBusinessLevelRemainingTime(5);
        // Business 6 locks for two days; the five-second range allows for time passing before the
        // check.
        Assert.InRange(remaining, 2 * 86400 - 5, 2 * 86400);
    }

    [Fact]
    public void noStoredLockMeansUnlocked()
    {
        Play.fresh();
        Assert.Equal(0f, PlayerModel.instance.getBusinessLevelRemainingTime(3));
        Assert.False(PlayerModel.instance.isBusinessTicketBought(3));
    }

    [Fact]
    public void ticketPricedOverTheMoneyShowsNoMoney()
    {
        Play.start();
        // 599 is one below the first ticket's 600, so NoMoney shows in place of Buy.
        PlayerModel.instance.setMoney(599);
        Play.run("tap HomeMenu_BusinessButton");
        Assert.NotNull(Play.shown("NoMoneyButton"));
        Assert.Null(Play.shown("BusinessMenu_BuyButton"));
    }
}
