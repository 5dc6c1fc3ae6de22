/*
 * Shows the player's armory, aids, gold and money from PlayerModel in four text meshes, polling
 * them on a timer.
 */
using UnityEngine;

public class PlayerInfoScript : MonoBehaviour {

	public TextMesh armory;
	public TextMesh aids;
	public TextMesh gold;
	public TextMesh money;

	public float refreshRate = 0.5f;

	void Start () {
		// refreshRate is read once here, so changing it later leaves the interval as it was; the
		// first refresh runs at once.
		InvokeRepeating("refreshValues",0,refreshRate);
	}

	public void refreshValues () {
		armory.text = PlayerModel.instance.getArmory().ToString();
		aids.text = PlayerModel.instance.getAids().ToString();
		gold.text = PlayerModel.instance.getGold().ToString();
		money.text = PlayerModel.instance.getMoney().ToString();
	}
}
