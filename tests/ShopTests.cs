/*
 * Checks the shop reached from the menu: paging through rifles, buying one, buying armory and
 * aids, and a payment object driven directly. Each test starts fresh with 4000 money, one armory,
 * one aids and no gold, and every balance below is traced from those values.
 */
using Xunit;

public class ShopTests
{
    [Fact]
    public void buyingARifleOnThePageAddsItToEquip()
    {
        Play.start();
        Play.run("tap HomeMenu_ShopButton");
        // The page opens on RD-12, which can still be bought.
        Assert.Equal("RD-12 :", Play.text("SniperName"));
        Assert.NotNull(Play.shown("ShopMenu_BuyButton"));

        Play.run("tap SniperSlide1");
        Assert.Equal("L115A1 :", Play.text("SniperName"));
        Assert.Equal("2000$", Play.text("SniperPrice"));
        Assert.Equal("3", Play.text("SniperClipSize"));

        // Buying L115A1 takes its 2000 from 4000 and swaps Buy for Owned.
        Play.run("tap ShopMenu_BuyButton");
        Assert.Equal(2000, PlayerModel.instance.getMoney());
        Assert.Equal("PAYMENT SUCCEED", Play.text("InfoPopup_Title"));
        Assert.Equal("You have bought L115A1\nfor 2000$", Play.text("InfoPopup_Message"));
        Assert.NotNull(Play.shown("OwnedButton"));
        Assert.Null(Play.shown("ShopMenu_BuyButton"));

        Play.run("back", "back", "tap HomeMenu_MissionButton", "tap LevelMenu_StartButton");
        // The equip selector then lists two rifles, the free one and the one just bought.
        Assert.Equal(2, Play.script<SliderSelectorScript>("EquipMenu_Selector").indexList.Count);
    }

    [Fact]
    public void arrowsWrapAndShowNoMoneyForTooDearARifle()
    {
        Play.start();
        // Left from the first slide wraps to M200, which 4000 cannot pay for, so NoMoney replaces
        // both Buy and Owned.
        Play.run("tap HomeMenu_ShopButton", "tap SniperSlide0", "tap SniperSelector_LeftArrowButton");
        Assert.Equal("M200 :", Play.text("SniperName"));
        Assert.NotNull(Play.shown("NoMoneyButton"));
        Assert.Null(Play.shown("ShopMenu_BuyButton"));
        Assert.Null(Play.shown("OwnedButton"));

        Play.run("tap SniperSelector_RightArrowButton");
        Assert.Equal("AWC G2 :", Play.text("SniperName"));
    }

    [Fact]
    public void armoryAndAidsAreBoughtOnlyWithEnoughMoney()
    {
        Play.start();
        // Armory and aids each go from 1 to 2; aids cost 500 per the message, so armory took the
        // other 1000 of the 1500 spent.
        Play.run("tap HomeMenu_ShopButton", "tap ShopMenu_ArmoryButton", "tap ShopMenu_AidsButton");
        Assert.Equal(2, PlayerModel.instance.getArmory());
        Assert.Equal(2, PlayerModel.instance.getAids());
        Assert.Equal(2500, PlayerModel.instance.getMoney());
        Assert.Equal("You have bought 1 AIDS\nfor 500$", Play.text("InfoPopup_Message"));

        // With 999, one short of that 1000, the armory tap only plays the fail sound.
        PlayerModel.instance.setMoney(999);
        Play.run("tap ShopMenu_ArmoryButton");
        Assert.True(Play.logged("sound: buttonClickFail"));
        Assert.Equal(2, PlayerModel.instance.getArmory());
        Assert.Equal(999, PlayerModel.instance.getMoney());
    }

    [Fact]
    public void paymentChecksBothBalancesAndClearsItsFields()
    {
        Play.start();
        PaymentController payment = new PaymentController();
        payment.money = 100;
        payment.gold = 1;
        payment.aids = 2;
        // The player holds no gold, so the 1 gold asked blocks the whole payment: money and aids
        // stay put, yet every field is cleared.
        payment.Pay();
        Assert.Equal(4000, PlayerModel.instance.getMoney());
        Assert.Equal(1, PlayerModel.instance.getAids());
        Assert.Equal(0, payment.money + payment.gold + payment.aids);

        // Once gold covers the price, the aids are granted and the popup names the gold price.
        PlayerModel.instance.setGold(1);
        payment.gold = 1;
        payment.aids = 2;
        payment.Pay();
        Assert.Equal(0, PlayerModel.instance.getGold());
        Assert.Equal(3, PlayerModel.instance.getAids());
        Assert.Equal("You have bought 2 AIDS\nfor 1 GOLD", MainMenuController.instance.infoPopup.messageText.text);

        payment.money = 100;
        payment.armory = 1;
        // Paying with a name clears money but leaves the armory field at 1, and the player's
        // armory is unchanged.
        payment.Pay("a scope");
        Assert.Equal(1, payment.armory);
        Assert.Equal(0, payment.money);
        Assert.Equal(1, PlayerModel.instance.getArmory());

        payment.armory = 0;
        payment.money = 100;
        payment.Pay();
        Assert.Equal("You have spent 100$", MainMenuController.instance.infoPopup.messageText.text);
    }
}
