/*
 * Shows one mission at a time from Levels, starting at the saved progress, and lets the arrow
 * buttons step through the list. setLevelDetails reads the level at currentLevelId and refreshes
 * every text and button, so the index has to change before it is called. The start button hands
 * the shown level to GameManager and opens the Equip page.
 */
using UnityEngine;

/// <summary>
/// Missions page: browses the missions of Levels from the saved progress and starts the chosen one
/// through the Equip page.
/// </summary>
public class LevelMenuScript : MonoBehaviour
{
    public TextMesh levelNameText;
    public TextMesh missionDescriptionText;
    public TextMesh levelRewardText;
    public TextMesh levelDurationText;

    public GameObject timeZone;
    public GameObject leftArrowButton;
    public GameObject rightArrowButton;

    private int currentLevelId;
    private Level currentLevel;

    void OnEnable()
    {
        // Once every mission is done the saved progress is past the list, so the last one shows.
        currentLevelId = System.Math.Min(Levels.instance.getCurrentLevelID(), Levels.instance.getLevelCount() - 1);
        setLevelDetails();
    }

    void Update()
    {
        switch (InputManager.clickedButton)
        {
            case ("LevelMenu_RightArrowButton"):
                {
                    InputManager.clickedButton = null;
                    // At the last mission the touch is still taken, but nothing moves and no sound
                    // plays.
                    if (currentLevelId < Levels.instance.getLevelCount() - 1)
                    {
                        currentLevelId++;
                        setLevelDetails();
                        SoundEffects.playSound(SoundEffects.instance.clicks.swipeClick);
                    }
                    break;
                }
            case ("LevelMenu_LeftArrowButton"):
                {
                    InputManager.clickedButton = null;
                    if (currentLevelId > 0)
                    {
                        currentLevelId--;
                        setLevelDetails();
                        SoundEffects.playSound(SoundEffects.instance.clicks.swipeClick);
                    }
                    break;
                }
            case ("LevelMenu_StartButton"):
                {
                    InputManager.clickedButton = null;
                    SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick);
                    // Stored before leaving; the mission scene reads it back through
                    // GameManager.getCurrentLevel.
                    GameManager.instance.setCurrentLevel(currentLevel);
                    MainMenuController.instance.openNextMenu("Equip");
                    break;
                }
        }
    }

    void setLevelDetails()
    {
        currentLevel = Levels.instance.getByIndex(currentLevelId);

        levelNameText.text = currentLevel.name;
        missionDescriptionText.text = currentLevel.description.ToUpper();
        levelRewardText.text = currentLevel.moneyBonus + "$";

        // A duration of zero or less means no time limit, so timeZone and its duration text are
        // hidden.
        if (currentLevel.gameDuration > 0)
        {
            levelDurationText.text = TimerUtil.timeToString(currentLevel.gameDuration);
            timeZone.SetActive(true);
        }
        else
        {
            timeZone.SetActive(false);
        }

        // An arrow shows only when there is a mission on its side; with one mission both are
        // hidden.
        leftArrowButton.SetActive(currentLevelId > 0);
        rightArrowButton.SetActive(currentLevelId < Levels.instance.getLevelCount() - 1);
    }
}
