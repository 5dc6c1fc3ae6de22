/*
 * Walks the equip page that the mission list and training open: the rifle's values, armor use,
 * ammo purchase, the choice of rifle by arrows, swipes and slides, and where Start leads. Rifles
 * are marked as bought, and some are given ammo, through Snipers before the page opens, so the
 * choice has more than one entry. The scene name and GameManager's selected rifle show the outcome
 * of Start.
 */
using UnityEngine;
using Xunit;

public class EquipTests
{
    [Fact]
    public void pageUsesArmorBuysAmmoAndStartsTheMission()
    {
        Play.start();
        Play.run("tap HomeMenu_MissionButton", "tap LevelMenu_StartButton");
        Assert.Equal("AWC G2", Play.text("EquipMenu_Name"));
        Assert.Equal("0$", Play.text("EquipMenu_Price"));
        Assert.Equal("0", Play.text("EquipMenu_ClipCount"));
        Assert.NotNull(Play.shown("Clip1"));
        Assert.Null(Play.shown("Clip2"));
        // The bars are compared to three decimal places: AWC G2 shows 0.4 for accuracy and 0.6 for
        // fire speed.
        Assert.Equal(0.4f, Play.shown("AccuracyBar").transform.localScale.x, 3);
        Assert.Equal(0.6f, Play.shown("FireSpeedBar").transform.localScale.x, 3);

        Play.run("tap EquipMenu_UseButton");
        Assert.True(GameManager.instance.hasArmor);
        // Using armor sets GameManager's flag and leaves the player's armory at 0.
        Assert.Equal(0, PlayerModel.instance.getArmory());
        Assert.Null(Play.shown("EquipMenu_UseButton"));
        Assert.NotNull(Play.shown("ArmoryUsed"));

        Play.run("tap EquipMenu_BuyButton");
        // Buying ammo raises the shown count from 0 to 10.
        Assert.Equal("10", Play.text("EquipMenu_ClipCount"));

        Play.run("tap EquipMenu_StartButton");
        Assert.Equal("city2_day", Engine.sceneName);
        Assert.Equal(0, GameManager.instance.getSelectedSniperId());
    }

    [Fact]
    public void arrowsSwipesAndSlidesChooseTheOwnedRifle()
    {
        Play.start();
        Snipers.instance.getByIndex(4).setIsBought(1);
        Snipers.instance.getByIndex(4).ammoCount = 5;
        Play.run("tap HomeMenu_MissionButton", "tap LevelMenu_StartButton", "tap EquipMenu_NextArrowButton");
        Assert.Equal("L115A3", Play.text("EquipMenu_Name"));
        // Browsing during a mission also records the rifle as preferred, unlike in training.
        Assert.Equal(4, PlayerModel.instance.preferedSniperId);

        // A vertical drag of +100 on the slider moves back one rifle.
        Play.run("drag EquipMenu_WeaponSlider 0 100");
        Assert.Equal("AWC G2", Play.text("EquipMenu_Name"));

        Play.run("tap EquipMenu_Slide4", "tap EquipMenu_StartButton");
        Assert.Equal(4, GameManager.instance.getSelectedSniperId());
    }

    [Fact]
    public void aShortSwipeLeavesNothingForTheNextSwipe()
    {
        Play.start();
        Snipers.instance.getByIndex(4).setIsBought(1);
        Play.run("tap HomeMenu_MissionButton", "tap LevelMenu_StartButton", "drag EquipMenu_WeaponSlider 0 40");
        // The 40-pixel swipe is too short to change the rifle, and Play.touchAside afterwards must
        // not finish a change from it.
        Play.touchAside("EquipMenu_WeaponSlider", 0f, 100f);
        Assert.Equal("AWC G2", Play.text("EquipMenu_Name"));
    }

    [Fact]
    public void reopenedPageShowsThePreferredRifleAndKeepsItsScrollLimit()
    {
        Play.start();
        Snipers.instance.getByIndex(4).setIsBought(1);
        PlayerModel.instance.preferedSniperId = 4;
        // The three LastArrow taps in training leave the preference at 4, so the mission page
        // opens on L115A3, and buying gives it 10 ammo.
        Play.run("tap HomeMenu_TrainingButton", "tap EquipMenu_LastArrowButton", "tap EquipMenu_LastArrowButton", "tap EquipMenu_LastArrowButton", "back");
        Play.run("tap HomeMenu_MissionButton", "tap LevelMenu_StartButton", "tap EquipMenu_BuyButton");
        Assert.Equal("L115A3", Play.text("EquipMenu_Name"));
        Assert.Equal(10, Snipers.instance.getByIndex(4).ammoCount);

        SlideListScript list = Play.script<SlideListScript>("EquipMenu_SlideList");
        // The slide list's bottomScrollPosition must come out the same after going back and
        // reopening the page.
        float limit = list.bottomScrollPosition;
        Play.run("back", "tap LevelMenu_StartButton");
        Assert.Equal(limit, list.bottomScrollPosition);
    }

    [Fact]
    public void trainingListsEveryRifleAndKeepsThePreferredOne()
    {
        Play.start();
        Play.run("tap HomeMenu_TrainingButton");
        Assert.Equal(10, Play.script<SliderSelectorScript>("EquipMenu_Selector").indexList.Count);
        Assert.NotNull(Play.shown("TrainingText"));
        Assert.Null(Play.shown("AmmoArea"));

        Play.run("tap EquipMenu_NextArrowButton", "tap EquipMenu_StartButton");
        // Choosing rifle 1 in training starts training with it but leaves the preference at 0.
        Assert.Equal(0, PlayerModel.instance.preferedSniperId);
        Assert.Equal("training", Engine.sceneName);
        Assert.Equal(1, GameManager.instance.getSelectedSniperId());
    }

    [Fact]
    public void startWithoutAmmoShowsNoAmmo()
    {
        Play.start();
        Play.run("tap HomeMenu_MissionButton", "tap LevelMenu_StartButton", "tap EquipMenu_StartButton");
        // Start with no ammo keeps the MainMenu scene and opens the NO AMMO popup with the fail
        // sound.
        Assert.Equal("MainMenu", Engine.sceneName);
        Assert.Equal("NO AMMO", Play.text("InfoPopup_Title"));
        Assert.True(Play.logged("sound: buttonClickFail"));
    }

    [Fact]
    public void ammoAndArmorNeedWhatTheyCost()
    {
        Play.start();
        Snipers.instance.getByIndex(1).setIsBought(1);
        PlayerModel.instance.preferedSniperId = 1;
        PlayerModel.instance.setArmory(0);
        PlayerModel.instance.setMoney(4);
        // With 4 money, ammo for L115A1 can't be bought, so NoMoney shows in place of Buy; with an
        // armory of 0, Use only plays the fail sound.
        Play.run("tap HomeMenu_MissionButton", "tap LevelMenu_StartButton");
        Assert.Equal("L115A1", Play.text("EquipMenu_Name"));
        Assert.Null(Play.shown("EquipMenu_BuyButton"));
        Assert.NotNull(Play.shown("NoMoneyButton"));

        Play.run("tap EquipMenu_UseButton");
        Assert.True(Play.logged("sound: buttonClickFail"));
        Assert.False(GameManager.instance.hasArmor);
        Assert.Equal(0, Snipers.instance.getByIndex(1).ammoCount);
    }
}
