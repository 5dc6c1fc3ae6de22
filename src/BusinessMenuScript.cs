/*
 * Drives a level-selection screen for business missions. It keeps an index into BusinessLevels and
 * redraws the texts, icons and action buttons for the level at that index. Each frame it reacts to
 * button names and hold gestures reported by InputManager. Arrow buttons and horizontal drags over
 * the mission icon move the index by one within the level count. Buy goes through PlayerModel and
 * BusinessLevels and then redraws, while Start hands the level to GameManager and opens the Equip
 * menu. While the shown level is locked, Update refreshes its countdown and redraws once it
 * reaches zero.
 */
using UnityEngine;

public class BusinessMenuScript : MonoBehaviour
{
    public TextMesh levelNameText;
    public TextMesh misssionDescriptionText;
    public TextMesh levelRewardText;
    public TextMesh enemyCountText;
    public TextMesh enemyKillRewardText;
    public TextMesh levelDurationText;
    public TextMesh ticketPriceText;
    public TextMesh lockTimerText;

    /// <summary>
    /// Screen-space distance of accumulated horizontal drag needed to change level: with 50, a drag
    /// past -50 moves to the next level and one past +50 to the previous.
    /// </summary>
    public float maxDeltaTouchX = 50;

    public GameObject goldIcon;
    public GameObject moneyIcon;
    public GameObject armoryIcon;
    public GameObject aidsIcon;
    public GameObject timeZone;

    public GameObject lockedButton;
    public GameObject buyButton;
    public GameObject startButton;
    public GameObject noMoneyButton;
    public GameObject lockIcon;

    public GameObject leftArrowButton;
    public GameObject rightArrowButton;

    public GameObject actionCountGameObject;
    public Texture headshotCountsIcon;
    public Texture killsCountIcon;
    public Texture wavesCountIcon;
    public MeshRenderer enemyTypeIcon;

    /// <summary>
    /// Index passed to getByIndex and to the PlayerModel lookups; the guards in Update keep it
    /// between 0 and getLevelCount() - 1.
    /// </summary>
    private int currentLevelId;
    /// <summary>
    /// Set by setLevelDetails only when the ticket is not bought and lock time remains; Update uses
    /// it to decide whether to run the countdown.
    /// </summary>
    private bool isLevelLocked;
    private Level currentLevel;
    /// <summary>
    /// Limits one hold to a single level change; it is cleared only when a frame arrives without a
    /// hold on the mission icon.
    /// </summary>
    private bool isSliderScrollBlock = false;
    /// <summary>
    /// A value of 0 means no earlier sample in this hold, so the first frame of a drag adds no
    /// delta.
    /// </summary>
    private float lastTouchPositionX = 0;
    private float deltaTouchX = 0;

    void OnEnable()
    {
        // Each time the menu becomes active it starts from the level BusinessLevels reports as
        // current, not the one last browsed.
        currentLevelId = BusinessLevels.instance.getCurrentLevelID();
        setLevelDetails();
    }

    void Update()
    {
        switch (InputManager.clickedButton)
        {
            case ("BusinessMenu_ShopButton"):
                {
                    // Clearing clickedButton consumes the click so the same name is not handled
                    // again in a later frame.
                    InputManager.clickedButton = null;
                    MainMenuController.instance.openNextMenu("Shop");
                    SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
                    break;
                }
            case ("BusinessMenu_RightArrowButton"):
                {
                    InputManager.clickedButton = null;
                    // The index only advances while it is below the last one; at the end the click
                    // is consumed with no change and no sound.
                    if (currentLevelId < BusinessLevels.instance.getLevelCount() - 1)
                    {
                        currentLevelId++;
                        setLevelDetails();
                        SoundEffects.playSound(SoundEffects.instance.clicks.swipeClick);
                    }
                    break;
                }
            case ("BusinessMenu_LeftArrowButton"):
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
            case ("BusinessMenu_StartButton"):
                {
                    InputManager.clickedButton = null;
                    SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick);
                    // GameManager receives the level before the Equip menu opens, so the next page
                    // can read it.
                    GameManager.instance.setCurrentLevel(currentLevel);
                    MainMenuController.instance.openNextMenu("Equip");
                    break;
                }
            case ("BusinessMenu_BuyButton"):
                {
                    InputManager.clickedButton = null;
                    SoundEffects.playSound(SoundEffects.instance.clicks.buySound);
                    // The purchase is recorded before the redraw, so setLevelDetails sees the
                    // bought ticket and shows Start instead of Buy.
                    PlayerModel.instance.buyBusinessTicket(currentLevel);
                    BusinessLevels.instance.setLevel(currentLevel.id);
                    setLevelDetails();
                    break;
                }
        }

        // While the icon is held, its position is projected to screen space each frame and the x
        // change is summed. Example with samples 300, 280, 240: the first only records 300, then
        // -20 and -40 give -60, which passes -50 and opens the next level.
        if (InputManager.clickedHoldedObject == "BusinessMenu_MissionIcon")
        {
            Vector3 currentTouchPosition = MainMenuController.instance.uiCamera.WorldToScreenPoint(InputManager.clickedHoldedObjectPosition);
            float dX = currentTouchPosition.x - lastTouchPositionX;
            if (lastTouchPositionX != 0)
            {
                deltaTouchX += dX;
            }
            lastTouchPositionX = currentTouchPosition.x;
            // Both fields are cleared, so this branch runs again only if InputManager reports the
            // hold again in a later frame.
            InputManager.clickedButton = null;
            InputManager.clickedHoldedObject = null;

            // After one switch the rest of the same hold is ignored, so a long drag moves only one
            // level.
            if (isSliderScrollBlock)
            {
                return;
            }

            // A negative total means the finger moved left, which advances like the right arrow;
            // the opposite branch mirrors the left arrow.
            if (deltaTouchX < -maxDeltaTouchX)
            {
                isSliderScrollBlock = true;
                deltaTouchX = 0;
                lastTouchPositionX = 0;
                if (currentLevelId < BusinessLevels.instance.getLevelCount() - 1)
                {
                    currentLevelId++;
                    setLevelDetails();
                    SoundEffects.playSound(SoundEffects.instance.clicks.swipeClick);
                }
            }
            else if (deltaTouchX > maxDeltaTouchX)
            {
                isSliderScrollBlock = true;
                deltaTouchX = 0;
                lastTouchPositionX = 0;
                if (currentLevelId > 0)
                {
                    currentLevelId--;
                    setLevelDetails();
                    SoundEffects.playSound(SoundEffects.instance.clicks.swipeClick);
                }
            }
        }
        else if (InputManager.clickedHoldedObject != "BusinessMenu_MissionIcon")
        {
            // With no hold on the icon, the gesture state is reset so the next hold starts fresh.
            isSliderScrollBlock = false;
            deltaTouchX = 0;
            lastTouchPositionX = 0;
        }


        // The countdown is redrawn every frame only while the mission shows as locked; once it runs
        // out, the details are redrawn so Buy replaces Locked.
        if (isLevelLocked)
        {
            float remainingTime = PlayerModel.instance.getBusinessLevelRemainingTime(currentLevelId);
            lockTimerText.text = TimerUtil.timeToString(remainingTime);
            if (remainingTime <= 0)
            {
                // setLevelDetails clears isLevelLocked, which stops the countdown; if the price
                // exceeds the player's money, No money is shown instead of Buy.
                setLevelDetails();
            }
        }

    }

    /// <summary>
    /// Loads the level at currentLevelId. It hides every widget it controls before enabling the
    /// ones that apply, so nothing from the previously shown level stays visible.
    /// </summary>
    void setLevelDetails()
    {
        currentLevel = BusinessLevels.instance.getByIndex(currentLevelId);

        levelNameText.text = currentLevel.name;
        ticketPriceText.text = currentLevel.price.ToString() + "$";

        // All four reward icons are hidden first, so a possibleEarnings value other than the four
        // listed leaves none visible.
        moneyIcon.SetActive(false);
        goldIcon.SetActive(false);
        armoryIcon.SetActive(false);
        aidsIcon.SetActive(false);
        switch(currentLevel.possibleEarnings)
        {
            case "money":
                moneyIcon.SetActive(true);
                break;
            case "gold":
                goldIcon.SetActive(true);
                break;
            case "armory":
                armoryIcon.SetActive(true);
                break;
            case "aids":
                aidsIcon.SetActive(true);
                break;
        }

        misssionDescriptionText.text = currentLevel.description.ToUpper();

        int actionCount = 0;

        // For "win" levels the icon and count come from killsCount or headshotsCount, and
        // headshots win when both are positive because they are checked second. For "kill" and
        // "headshot" only the icon changes and actionCount stays 0, so the count is hidden. If
        // nothing matches, the icon keeps its previous texture.
        if (currentLevel.earningType == "win")
        {
            if (currentLevel.killsCount > 0) {

                enemyTypeIcon.material.mainTexture = killsCountIcon;
                actionCount = currentLevel.killsCount;
            }

            if (currentLevel.headshotsCount > 0) {

                enemyTypeIcon.material.mainTexture = headshotCountsIcon;
                actionCount = currentLevel.headshotsCount;
            }
        } else if (currentLevel.earningType == "kill")
        {
            enemyTypeIcon.material.mainTexture = killsCountIcon;
        } else if (currentLevel.earningType == "headshot")
        {
            enemyTypeIcon.material.mainTexture = headshotCountsIcon;

        }


        if (actionCount > 0)
        {
            enemyCountText.text = actionCount.ToString(); 
            actionCountGameObject.SetActive(true);
        }else
        {
            actionCountGameObject.SetActive(false);
        }

        // Money is shown as "$" and the other kinds by their upper-cased name; for example,
        // earningAmmount 100 with "gold" gives "100 GOLD".
        string currencyType = currentLevel.possibleEarnings == "money" ? "$" : currentLevel.possibleEarnings;
        enemyKillRewardText.text = currentLevel.earningAmmount + " " + currencyType.ToUpper();


        // A duration of zero or less hides the whole time area.
        if (currentLevel.gameDuration > 0)
        {
            levelDurationText.text = TimerUtil.timeToString(currentLevel.gameDuration);
            timeZone.SetActive(true);
        } else
        {
            timeZone.SetActive(false);
        }

        startButton.SetActive(false);
        lockedButton.SetActive(false);
        noMoneyButton.SetActive(false);
        buyButton.SetActive(false);
        lockIcon.SetActive(false);
        isLevelLocked = false;

        // Exactly one action button results. A bought ticket gives Start; otherwise remaining lock
        // time gives Locked with the icon and countdown; otherwise the price is compared with
        // money. A price equal to the player's money still gives Buy.
        if (PlayerModel.instance.isBusinessTicketBought(currentLevelId))          // if we buy etckit we must set at text
        {
            startButton.SetActive(true);
        }
        else
        {
            if (PlayerModel.instance.getBusinessLevelRemainingTime(currentLevelId) > 0)
            {
                lockedButton.SetActive(true);
                lockIcon.SetActive(true);
                isLevelLocked = true;
            } else
            {
                if (currentLevel.price > PlayerModel.instance.getMoney())
                {
                    noMoneyButton.SetActive(true);
                } else
                {
                    buyButton.SetActive(true);
                }
            }
        }

        // Each arrow is hidden at its end of the range; with a single level, both are hidden.
        if (currentLevelId == 0)
        {
            leftArrowButton.SetActive(false);
        } else
        {
            leftArrowButton.SetActive(true);
        }

        if (currentLevelId == BusinessLevels.instance.getLevelCount() - 1)
        {
            rightArrowButton.SetActive(false);
        } else
        {
            rightArrowButton.SetActive(true);
        }
    }

}
