using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Theory]
    [InlineData("HomeMenu_ShopButton", "ShopMenu")]
    [InlineData("HomeMenu_MissionButton", "LevelMenu")]
    [InlineData("HomeMenu_BusinessButton", "BusinessMenu")]
    public void homeButtonOpensItsPage(string button, string page)
    {
        Play.start();
        Play.run("tap " + button);
        Assert.NotNull(Play.shown(page));
        Assert.Null(Play.shown("HomeMenu"));
        Assert.True(Play.logged("sound: buttonClick3"));
    }

    [Fact]
    public void privacyOpensThePolicy()
    {
        Play.start();
        Play.run("tap HomeMenu_PrivacyButton");
        // The link is checked as the line that Application.OpenURL writes to the log.
        Assert.True(Play.logged("url: https://game-policy.example/privacy-policy.html"));
    }

    [Fact]
    public void backClosesThePopupThenGoesBackAPageThenQuits()
    {
        Play.start();
        Play.run("tap HomeMenu_ShopButton", "tap ShopMenu_AidsButton");
        Assert.NotNull(Play.shown("InfoPopup"));

        // The first back closes only the popup shown after the aids tap, the second returns to
        // home, and the third quits.
        Play.run("back");
        Assert.Null(Play.shown("InfoPopup"));
        Assert.NotNull(Play.shown("ShopMenu"));

        Play.run("back");
        Assert.NotNull(Play.shown("HomeMenu"));
        Assert.False(Engine.quitRequested);

        Play.run("back");
        Assert.True(Play.logged("application: quit"));
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void failButtonsGiveTheFailSound()
    {
        Play.start();
        // The first rifle's slide shows OwnedButton, and tapping it plays the fail sound.
        Play.run("tap HomeMenu_ShopButton", "tap SniperSlide0", "tap OwnedButton");
        Assert.True(Play.logged("sound: buttonClickFail"));
    }

    [Fact]
    public void interstitialShowsUnlessMoneyIsExactly4000()
    {
        Play.start();
        Play.run("tap HomeMenu_ShopButton", "back", "tap HomeMenu_TrainingButton");
        // With the starting 4000 no "ad: video" line appears; at 4001 the next page change logs
        // one.
        Assert.False(Play.logged("ad: video"));

        PlayerModel.instance.setMoney(4001);
        Play.run("back", "tap HomeMenu_BusinessButton");
        Assert.True(Play.logged("ad: video"));
    }

    [Theory]
    [InlineData("Missions", "LevelMenu")]
    [InlineData("Business", "BusinessMenu")]
    public void menuOpensOnTheDefaultPageAboveHome(string defaultPage, string page)
    {
        Play.fresh();
        // The stored default page opens above home, so one back returns to home.
        Registry.setString("defaultMainMenuPage", defaultPage);
        Commands.start();
        Assert.NotNull(Play.shown(page));

        Play.run("back");
        Assert.NotNull(Play.shown("HomeMenu"));
    }

    [Fact]
    public void headerShowsBarsAndMedalsAtTheirThresholds()
    {
        Play.start();
        Func<string, string> medal = name => Play.shown(name)?.GetComponent<MeshRenderer>().material.mainTexture.name;
        // Money and level move together at each step, so both medals go from none through red and
        // orange to green.
        int[] money = { 19999, 20000, 60000, 95000 };
        int[] levels = { 5, 6, 32, 33 };
        string[] expected = { null, "redMedal", "orangeMedal", "greenMedal" };
        for (int i = 0; i < expected.Length; i++)
        {
            PlayerModel.instance.setMoney(money[i]);
            PlayerModel.instance.setAchievedLevel(levels[i]);
            Play.run("wait 1");
            Assert.Equal(expected[i], medal("MoneyMedal"));
            Assert.Equal(expected[i], medal("LevelMedal"));
        }
        // LevelText shows one above the achieved 33; the level bar is 33 of 35, and 95000 money
        // fills 0.95 of its bar.
        Assert.Equal("LEVEL 34", Play.text("LevelText"));
        Assert.Equal(0.95f, Play.shown("MoneyBar").transform.localScale.x, 3);
        Assert.Equal(33f / 35f, Play.shown("LevelBar").transform.localScale.x, 3);
    }

    [Fact]
    public void shopShowsThePlayersValues()
    {
        Play.start();
        PlayerModel.instance.setGold(3);
        Play.run("tap HomeMenu_ShopButton");
        Assert.Equal("3", Play.text("PlayerInfo_Gold"));
        Assert.Equal("4000", Play.text("PlayerInfo_Money"));
    }

    [Fact]
    public void rewardedVideoPaysThenLocksUntilItsTimeHasPassed()
    {
        Play.start();
        Play.run("tap HomeMenu_RewardedVideoLookButton");
        Assert.True(Play.logged("ad: rewardedVideo"));
        Assert.True(Play.logged("music: pause menuMusic"));
        Assert.True(Play.logged("music: play menuMusic"));
        // The ad's Finished report, which arrives a frame later, adds 500 to the starting 4000,
        // and the lock that follows shows a little under three minutes.
        Assert.Equal(4500, PlayerModel.instance.getMoney());
        Assert.Null(Play.shown("RewardedVideoOffer"));
        Assert.StartsWith("00:02:5", Play.text("RewardedVideoTimer"));

        Play.run("tap HomeMenu_RewardedVideoLookButton");
        Assert.True(Play.logged("sound: buttonClickFail"));
        // A second tap within the lock logs no new ad, only the fail sound.
        Assert.False(Play.logged("ad: rewardedVideo"));

        // A lock one second in the past, followed by the wait, brings the offer back.
        PlayerPrefs.SetString("rewarded_video_locked_until", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
        Play.run("wait 175");
        Assert.NotNull(Play.shown("RewardedVideoOffer"));
        Assert.Null(Play.shown("RewardedVideoLocked"));
    }
}
