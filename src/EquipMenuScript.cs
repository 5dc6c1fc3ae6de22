/*
 * Runs the weapon-equip screen shown before a level. On each enable it rebuilds the list of
 * selectable weapons and feeds it to the slider selector, slider viewer and slide list: owned
 * weapons normally, all weapons in training. Each frame it then handles clicked button names from
 * InputManager and polls the selector's slide to refresh stats, clip icons and the ammo purchase
 * area. indexList links slide positions to weapon indices, so setOwnedWeapons must run before
 * OnEnable picks the slide. Start loads the level with the chosen weapon, and Use spends one
 * armory item.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EquipMenuScript : MonoBehaviour {

	[ReadOnlyAttribute]
	public ProgressBarScript accuracy;
	[ReadOnlyAttribute]
	public ProgressBarScript fireSpeed;
	[ReadOnlyAttribute]
	public ProgressBarScript distance;
	[ReadOnlyAttribute]
	public SliderSelectorScript sliderSelector;
	[ReadOnlyAttribute]
	public SliderViewerScript slider;
	[ReadOnlyAttribute]
	public SlideListScript slideList;

	[ReadOnlyAttribute]
	public GameObject useButton;
	[ReadOnlyAttribute]
	public GameObject armoryUsed;
	[ReadOnlyAttribute]
	public GameObject buyButton;
	[ReadOnlyAttribute]
	public GameObject noMoneyButton;
	[ReadOnlyAttribute]
	public GameObject armoryUseArea;
	[ReadOnlyAttribute]
	public GameObject trainingText;
	[ReadOnlyAttribute]
	public GameObject ammoArea;
	[ReadOnlyAttribute]
	public GameObject ammoTraining;

	[ReadOnlyAttribute]
	public TextMesh priceText;
	[ReadOnlyAttribute]
	public TextMesh nameText;
	[ReadOnlyAttribute]
	public TextMesh armoryText;
	[ReadOnlyAttribute]
	public TextMesh clipCountText;
	[ReadOnlyAttribute]
	public TextMesh clipPriceText;

	[ReadOnlyAttribute]
	public Renderer[] slideRendererList;
	[ReadOnlyAttribute]
	public GameObject[] slideObjectList;
	[ReadOnlyAttribute]
	public GameObject[] weaponList;
	[ReadOnlyAttribute]
	public GameObject[] clipObjectList;

	[ReadOnlyAttribute]
	public Vector3 defaultSlidePosition;
	[ReadOnlyAttribute]
	public Vector3 stepVector;

	/// <summary>
	/// Rounds added to the shown weapon's ammoCount for each purchase at its ammoPrice.
	/// </summary>
	public int ammoPackageAmmount = 10;

	/// <summary>
	/// Set on each enable from the current level's goal type; in training every weapon is listed,
	/// the ammo and armory areas are hidden and the preferred weapon is left unchanged.
	/// </summary>
	private bool isTraining;
	/// <summary>
	/// Slide position currently shown, compared each frame with the selector; -1 means no weapon
	/// info has been filled in yet.
	/// </summary>
	private int currentWeaponIndex = -1;
	/// <summary>
	/// Slide position to weapon index; e.g. owning weapons 0, 2 and 5 gives [0, 2, 5], so slide 1
	/// means weapon 2.
	/// </summary>
	private List<int> indexList = new List<int>();
	/// <summary>
	/// Sniper record of the shown weapon; the buy case adds ammo to it directly.
	/// </summary>
	private Sniper weaponInfo;
	/// <summary>
	/// Scroll limit as set in the scene, captured once in Awake before any rebuild changes it.
	/// </summary>
	private float defaultBottomScrollPosition;

	private void Awake() {
		defaultBottomScrollPosition = slideList.bottomScrollPosition;
	}

	private void OnEnable() {
		
		// Computed before setOwnedWeapons because it decides which weapons get listed.
		isTraining = (GameManager.instance.getCurrentLevel().goalType == Level.GoalType.Training);

		setOwnedWeapons();

		armoryUsed.SetActive(false);
		useButton.SetActive(true);

		armoryText.text = PlayerModel.instance.getArmory().ToString();

		if (isTraining) {
			trainingText.SetActive(true);
			armoryUseArea.SetActive(false);
			ammoArea.SetActive(false);
			ammoTraining.SetActive(true);
		} else {
			trainingText.SetActive(false);
			armoryUseArea.SetActive(true);
			ammoArea.SetActive(true);
			ammoTraining.SetActive(false);
		}

		// The list was rebuilt, so the weapon info is filled in anew even if the slide index is the same.
		currentWeaponIndex = -1;
		// IndexOf turns the saved weapon id into a slide position and gives -1 when that weapon is
		// not in the rebuilt list.
		sliderSelector.setCurrentSlide(indexList.IndexOf(PlayerModel.instance.preferedSniperId));
		slider.enableCurrentWeapon();
	}

	void Update() {

		switch (InputManager.clickedButton) {
		case "EquipMenu_StartButton":
			InputManager.clickedButton = null;

			// Starting is refused when the selected weapon has no ammo, unless the level type is
			// Training.
			if (Snipers.instance.getByIndex(indexList[currentWeaponIndex]).ammoCount <= 0 && 
			    GameManager.instance.getCurrentLevel().type!=Level.LevelType.Training) {
				
				SoundEffects.playSound (SoundEffects.instance.clicks.buttonClickFail);

				MainMenuController.instance.infoPopup.show ("NO AMMO", "You can't start without\nbuying ammo");
				NativeController.trackEvent("no ammo problem");
			} else {
				// Business levels use up their ticket at the moment the level is started.
				if(GameManager.instance.getCurrentLevel().type == Level.LevelType.Business){
					PlayerModel.instance.setBusinessTicketUsed(GameManager.instance.getCurrentLevel());
				}
				MainMenuController.instance.loadLevel (GameManager.instance.getCurrentLevel());
				// The stored id is the weapon index from indexList, not the slide position.
				GameManager.instance.setSelectedSniperId (indexList [currentWeaponIndex]);

				SoundEffects.playSound (SoundEffects.instance.clicks.buttonClick);
			}

			break;
		case "EquipMenu_UseButton":
			// One armory item per press; hiding the use button afterwards stops a second spend in
			// the same opening.
			if (PlayerModel.instance.getArmory () > 0) {
				GameManager.instance.hasArmor = true;

				PlayerModel.instance.setArmory (PlayerModel.instance.getArmory () - 1);
				armoryText.text = PlayerModel.instance.getArmory ().ToString ();

				useButton.SetActive (false);
				armoryUsed.SetActive (true);

				SoundEffects.playSound (SoundEffects.instance.clicks.buySound);

			} else {
				
				SoundEffects.playSound (SoundEffects.instance.clicks.buttonClickFail);
			}

			break;
		case "EquipMenu_BuyButton":

			// E.g. money 50, price 30, package 10: money becomes 20, ammoCount rises by 10, and
			// updateClipArea redraws the count and buttons; with too little money nothing changes.
			if(PlayerModel.instance.getMoney()>=weaponInfo.ammoPrice){
				
				SoundEffects.playSound (SoundEffects.instance.clicks.buySound);

				PlayerModel.instance.setMoney (PlayerModel.instance.getMoney ()-weaponInfo.ammoPrice);
				weaponInfo.ammoCount += ammoPackageAmmount;
				updateClipArea ();
				NativeController.trackEvent ("buy ammo");
			}
			break;
		}

		// Slide changes are polled each frame; currentWeaponIndex is -1 after each opening so the
		// first frame always fills in the weapon info.
		if (currentWeaponIndex != sliderSelector.currentSlideIndex) {
			currentWeaponIndex = sliderSelector.currentSlideIndex;
			// Saved only outside training, where just owned weapons can be selected.
			if(!isTraining)
				PlayerModel.instance.preferedSniperId = indexList [currentWeaponIndex];
			
			updateWaeponInfo();
		}
	}

	/// <summary>
	/// Resets every slide to the default position, then appends each bought weapon (or every weapon
	/// in training) to the parallel lists, placing the j-th listed slide j steps along stepVector;
	/// e.g. bought weapons 1 and 4 sit at steps 0 and 1. weaponList, slideObjectList and
	/// slideRendererList are indexed together, so they need the same order and length.
	/// </summary>
	private void setOwnedWeapons(){
		
		foreach (GameObject g in slideObjectList) {
			g.SetActive (false);
			g.transform.localPosition = defaultSlidePosition;
		}

		indexList.Clear ();
		sliderSelector.indexList.Clear ();
		// Reset here; OnEnable sets the real slide once the lists are filled.
		sliderSelector.currentSlideIndex = 0;
		slider.slideList.Clear ();
		slideList.slides.Clear ();
		slideList.slideList.Clear ();
		int j = 0;

		for (int i=0; i<weaponList.Length; i++) {

			if (Snipers.instance.getByIndex (i).getIsBought() > 0 || isTraining) {
				indexList.Add (i);
				sliderSelector.indexList.Add (i);
				slider.slideList.Add (weaponList [i]);
				slideList.slides.Add (slideObjectList [i]);
				slideList.slideList.Add (slideRendererList [i]);
				slideObjectList [i].transform.localPosition = defaultSlidePosition + j * stepVector;
				j++;
			}

		}

		// Every model is hidden and every slide texture reset; OnEnable then shows the selected
		// weapon through slider.enableCurrentWeapon.
		for (int i=0; i<weaponList.Length; i++) {
			weaponList[i].SetActive (false);
			slideRendererList [i].material.mainTexture = slideList.defaultTexture;
		}

		// Shifts the scene's scroll limit by 0.2 per listed weapon less 2, e.g. 5 weapons move it by
		// -1, on each opening from the same starting value.
		slideList.bottomScrollPosition=defaultBottomScrollPosition-2f+(0.2f*indexList.Count);

	}

	/// <summary>
	/// Looks up the Sniper for the current slide through indexList and fills price, name, clip
	/// icons, ammo area and the three stat bars.
	/// </summary>
	private void updateWaeponInfo(){
		weaponInfo = Snipers.instance.getByIndex (indexList [currentWeaponIndex]);
		priceText.text = weaponInfo.price + "$";
		nameText.text = weaponInfo.name;

		// Shows the first clipSize icons and hides the rest, e.g. clipSize 3 of 5 icons shows
		// icons 0 to 2.
		for (int i=0; i<clipObjectList.Length; i++) {
			if (i < weaponInfo.clipSize) {
				clipObjectList [i].SetActive (true);
				
			} else {
				clipObjectList [i].SetActive (false);
			}
		}

		clipPriceText.text = weaponInfo.ammoPrice + "$";

		updateClipArea ();

		// Stats are scaled by 20 into the bar value, e.g. accuracy 3 gives 60 and 5 gives 100.
		accuracy.setProgress (20f * weaponInfo.accuracy);
		fireSpeed.setProgress (20f * weaponInfo.fireSpeed);
		distance.setProgress (20f * weaponInfo.distance);
	}

	/// <summary>
	/// Called after each purchase as well as on weapon change, so the buy and no-money buttons
	/// follow the current balance.
	/// </summary>
	private void updateClipArea(){
		this.clipCountText.text = weaponInfo.ammoCount.ToString ();

		if (PlayerModel.instance.getMoney () >= weaponInfo.ammoPrice) {
			buyButton.SetActive (true);
			noMoneyButton.SetActive (false);
		} else {
			buyButton.SetActive (false);
			noMoneyButton.SetActive (true);
		}
	}

}
