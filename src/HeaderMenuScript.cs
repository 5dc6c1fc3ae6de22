/*
 * Refreshes the menu header from PlayerModel every 0.7 seconds, starting at once. Counts go into
 * text, two bars show level progress and money against PlayerModel.maxMoney, and each medal is
 * coloured by percentage band or hidden below 20%.
 */
using UnityEngine;

public class HeaderMenuScript : MonoBehaviour {

	[ReadOnlyAttribute]
	public ProgressBarScript levels;
	[ReadOnlyAttribute]
	public ProgressBarScript money;
	[ReadOnlyAttribute]
	public TextMesh armoryText;
	[ReadOnlyAttribute]
	public TextMesh aidsText;
	[ReadOnlyAttribute]
	public TextMesh goldText;
	[ReadOnlyAttribute]
	public TextMesh moneyText;
	[ReadOnlyAttribute]
	public TextMesh levelText;

	[ReadOnlyAttribute]
	public GameObject moneyMedalObject;
	[ReadOnlyAttribute]
	public GameObject levelMedalObject;
	[ReadOnlyAttribute]
	public MeshRenderer moneyMedal;
	[ReadOnlyAttribute]
	public MeshRenderer levelMedal;
	[ReadOnlyAttribute]
	public Texture redMedal;
	[ReadOnlyAttribute]
	public Texture orangeMedal;
	[ReadOnlyAttribute]
	public Texture greenMedal;


	// Use this for initialization
	void Start () {
		InvokeRepeating ("updateHeaderData", 0f, 0.7f);
	}

	private void updateHeaderData(){
		this.armoryText.text = PlayerModel.instance.getArmory ().ToString();
		this.aidsText.text = PlayerModel.instance.getAids().ToString();
		this.goldText.text = PlayerModel.instance.getGold ().ToString();
		this.moneyText.text = PlayerModel.instance.getMoney ().ToString();
		// Shown one-based: achieved level 0 reads "LEVEL 1".
		this.levelText.text = "LEVEL " + (PlayerModel.instance.getAchievedLevel () + 1);
		// The bar uses the achieved level without the +1 the medal uses; e.g. 4 of 20 levels gives
		// bar 20 and medal percent 25.
		levels.setProgress (100f * PlayerModel.instance.getAchievedLevel() / Levels.instance.getLevelCount());
		money.setProgress (100f * PlayerModel.instance.getMoney() / PlayerModel.maxMoney);

		float moneyProcent = PlayerModel.instance.getMoney () * 100f / PlayerModel.maxMoney;
		// Bands: below 20 hidden, 20 to under 60 red, 60 to under 95 orange, 95 and up green; e.g.
		// 3000 of a 5000 maximum is 60, orange.
		if (moneyProcent >= 20) {
			if (moneyProcent >= 20 && moneyProcent < 60) {
				this.moneyMedal.material.mainTexture = redMedal;
			} else if (moneyProcent >= 60 && moneyProcent < 95) {
				this.moneyMedal.material.mainTexture = orangeMedal;
			} else if (moneyProcent >= 95) {
				this.moneyMedal.material.mainTexture = greenMedal;
			}
			this.moneyMedalObject.SetActive (true);
		} else {
			this.moneyMedalObject.SetActive (false);
		}

		float levelProcent = (PlayerModel.instance.getAchievedLevel () + 1) * 100f / Levels.instance.getLevelCount ();
		// Level bands differ: orange runs from 70 up to and including 95, green only above 95;
		// e.g. 19 of 20 levels gives 100, green, since the +1 counts the next level.
		if (levelProcent >= 20) {
			if (levelProcent >= 20 && levelProcent < 70) {
				this.levelMedal.material.mainTexture = redMedal;
			} else if (levelProcent >= 70 && levelProcent <= 95) {
				this.levelMedal.material.mainTexture = orangeMedal;
			} else if(levelProcent>95){
				this.levelMedal.material.mainTexture = greenMedal;
			}
			this.levelMedalObject.SetActive (true);
		} else {
			this.levelMedalObject.SetActive (false);
		}
	}

}
