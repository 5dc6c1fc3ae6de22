/*
 * Charges the player's money and gold held by PlayerModel, credits armory and aids, and reports
 * the result in a main-menu popup with a sound. Callers set the public price and quantity fields,
 * then call a Pay overload, and each call zeroes the prices afterwards, so a setting applies to
 * one purchase only. A purchase goes through only when both balances cover their prices; otherwise
 * a fail sound plays and no balance changes.
 */
using UnityEngine;

public class PaymentController {

	public int money;
	public int gold;
	public int armory;
	public int aids;

	public enum PaymentCurrency {
		MONEY,
		GOLD
	}
	public void Pay(){
		// Both balances are checked before either is charged, so neither is touched unless both
		// suffice; a zero price always passes its check.
		if (PlayerModel.instance.getGold()>=gold&&PlayerModel.instance.getMoney()>=money){
			string boughtString = string.Empty;
			string parametrString = string.Empty;
			if (money >0){
				PlayerModel.instance.setMoney(PlayerModel.instance.getMoney()-money);
				boughtString = money+"$";
			}
			if (gold>0){
				PlayerModel.instance.setGold(PlayerModel.instance.getGold()-gold);
				boughtString = gold+" GOLD";
			}
			if (aids>0){
				PlayerModel.instance.setAids(PlayerModel.instance.getAids()+aids);
				parametrString = aids+" AIDS";
			}
			if (armory>0){
				PlayerModel.instance.setArmory(PlayerModel.instance.getArmory()+armory);
				parametrString = armory+" ARMORY";
			}
			SoundEffects.playSound(SoundEffects.instance.clicks.buySound);
			// parametrString stays empty when no armory or aids were bought, which picks the
			// shorter "spent" message. When both money and gold are charged, boughtString keeps
			// only the gold text because it is assigned last.
			if (parametrString==string.Empty){
				MainMenuController.instance.infoPopup
					.show("PAYMENT SUCCEED","You have spent "+boughtString);
			}
			else{
				MainMenuController.instance.infoPopup
					.show("PAYMENT SUCCEED","You have bought "+parametrString+"\nfor "+boughtString);
			}
		}
		else {
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClickFail);
			Debug.Log("not possible");
		}
		// The reset runs on success and failure alike, so fields must be set again before every
		// call.
		money =0;
		gold =0;
		armory =0;
		aids =0;
	}

	public void Pay(string boughtItem){
		if (PlayerModel.instance.getGold()>=gold&&PlayerModel.instance.getMoney()>=money){
			string boughtString = string.Empty;
			if (money >0){
				PlayerModel.instance.setMoney(PlayerModel.instance.getMoney()-money);
				boughtString = money+"$";
			}
			if (gold>0){
				PlayerModel.instance.setGold(PlayerModel.instance.getGold()-gold);
				boughtString = gold+" GOLD";
			}
			SoundEffects.playSound(SoundEffects.instance.clicks.buySound);
			MainMenuController.instance.infoPopup
				.show("PAYMENT SUCCEED","You have bought "+boughtItem+"\nfor "+boughtString);
		}
		else {
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClickFail);
			Debug.Log("not possible");
		}
		// Only the two prices are reset here; armory and aids keep whatever was set.
		money =0;
		gold =0;
	}
}
