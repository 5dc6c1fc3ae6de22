/*
 * Routes home-menu clicks, read each frame from InputManager.clickedButton. Each case clears the
 * click so it acts once and plays a click sound, then opens the named menu or an external page.
 * Training first builds its own level.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class HomeMenuScript : MonoBehaviour {
	void Update () {
		
		switch (InputManager.clickedButton) {
		case "HomeMenu_ShopButton":
			{
				InputManager.clickedButton=null;
				SoundEffects.playSound (SoundEffects.instance.clicks.buttonClick3);
				MainMenuController.instance.openNextMenu ("Shop");
				break;
			}
		case "HomeMenu_MissionButton":
			{
				InputManager.clickedButton=null;
				SoundEffects.playSound (SoundEffects.instance.clicks.buttonClick3);
				MainMenuController.instance.openNextMenu ("Level");
				break;
			}
		case "HomeMenu_BusinessButton":
			{
				InputManager.clickedButton=null;
				SoundEffects.playSound (SoundEffects.instance.clicks.buttonClick3);
				MainMenuController.instance.openNextMenu ("Business");
				break;
			}		
		case "HomeMenu_TrainingButton":
			{
				InputManager.clickedButton=null;
				SoundEffects.playSound (SoundEffects.instance.clicks.buttonClick3);
				// Training sets a fresh Level as current before Equip opens, because the equip
				// screen reads the current level's goal type on enable to list every weapon.
				Level level=new Level(1,"Training",Level.LevelType.Training,Level.GoalType.Training,"training");
				level.description="TRAIN YOUR\nSHOOTING SKILLS";
				GameManager.instance.setCurrentLevel(level);
				MainMenuController.instance.openNextMenu ("Equip");
				break;
			}
        case "HomeMenu_PrivacyButton":
            {
                InputManager.clickedButton = null;
                SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
                NativeFunctions.openUrl("https://game-policy.example/privacy-policy.html");
                break;
            }

		}

	}
}
