using UnityEngine;

/// <summary>
/// Shop page: sells the rifle browsed in the viewer, and armory and aid kits, through
/// PaymentController.
/// </summary>
public class ShopMenuScript : MonoBehaviour {

	public SniperViewerScript viewer;
	public GameObject buyButton;
	public GameObject ownedButton;
	public GameObject noMoneyButton;

	public int armoryPrice = 1000;
	public int aidsPrice = 500;

	private PaymentController payment = new PaymentController ();

	void Update () {
		Sniper sniper = Snipers.instance.getByIndex (viewer.newSniperIndex);

		switch (InputManager.clickedButton) {
		case "ShopMenu_BuyButton":
			{
				InputManager.clickedButton = null;
				payment.money = sniper.price;
				payment.Pay (sniper.name);
				sniper.setIsBought (1);
				break;
			}
		case "ShopMenu_ArmoryButton":
			{
				InputManager.clickedButton = null;
				payment.money = armoryPrice;
				payment.armory = 1;
				payment.Pay ();
				break;
			}
		case "ShopMenu_AidsButton":
			{
				InputManager.clickedButton = null;
				payment.money = aidsPrice;
				payment.aids = 1;
				payment.Pay ();
				break;
			}
		}

		// Exactly one of the three shows for the browsed rifle, so Buy is only there when it can be paid.
		bool isBought = sniper.getIsBought () > 0;
		bool hasMoney = sniper.price <= PlayerModel.instance.getMoney ();
		ownedButton.SetActive (isBought);
		buyButton.SetActive (!isBought && hasMoney);
		noMoneyButton.SetActive (!isBought && !hasMoney);
	}
}
