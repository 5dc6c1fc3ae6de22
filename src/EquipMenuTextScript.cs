/*
 * Keeps a weapon name label in step with a slider selector: it caches the selector's slide index,
 * and whenever that index changes it looks up Snipers by it and shows the name.
 */
using UnityEngine;

public class EquipMenuTextScript : MonoBehaviour {

	public TextMesh weaponName;
	[ReadOnlyAttribute]
	public SliderSelectorScript slider;

	private Sniper currentWeapon;
	private int currenWeaponIndex;

	void Start () {
		currenWeaponIndex = slider.currentSlideIndex;
		setTextByIndex ();
	}

	void Update () {

		if (currenWeaponIndex != slider.currentSlideIndex) {
			currenWeaponIndex = slider.currentSlideIndex;
			setTextByIndex ();
		} 
	}

	private void setTextByIndex(){
		currentWeapon = Snipers.instance.getByIndex (currenWeaponIndex);
		weaponName.text = currentWeapon.name;
	}


}
