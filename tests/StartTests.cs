/*
 * Checks the time format and the values a fresh device starts with, in the player model and on the
 * home menu header.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void timeToStringCountsHoursPastADay()
    {
        // 125.9 seconds lose the fraction and give 2 minutes 5 seconds; 93609 seconds give 26
        // hours, since hours do not wrap at a day.
        Assert.Equal("00:02:05", TimerUtil.timeToString(125.9f));
        Assert.Equal("26:00:09", TimerUtil.timeToString(26 * 3600 + 9));
    }

    [Fact]
    public void firstRunSeedsThePlayer()
    {
        Play.fresh();
        Assert.Equal(4000, PlayerModel.instance.getMoney());
        Assert.Equal(1, PlayerModel.instance.getAids());
        Assert.Equal(1, PlayerModel.instance.getArmory());
        Assert.Equal(0, PlayerModel.instance.getGold());
        Assert.Equal(0, PlayerModel.instance.getAchievedLevel());
    }

    [Fact]
    public void menuStartsOnHomeWithTheHeaderAndMusic()
    {
        Play.start();
        Assert.NotNull(Play.shown("HomeMenu"));
        Assert.Null(Play.shown("ShopMenu"));
        Assert.Equal("1", Play.text("ArmoryText"));
        Assert.Equal("1", Play.text("AidsText"));
        Assert.Equal("0", Play.text("GoldText"));
        Assert.Equal("4000", Play.text("MoneyText"));
        // Achieved level 0 shows one-based as LEVEL 1.
        Assert.Equal("LEVEL 1", Play.text("LevelText"));
        Assert.True(Play.logged("music: play menuMusic"));
    }
}
