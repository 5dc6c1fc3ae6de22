using UnityEngine;

/// <summary>
/// Keeps the chosen level and rifle from the menu to the mission scene, starts the mission type for
/// the level's goal and applies the mission's result once.
/// </summary>
public class GameManager
{
    public enum MissionFailReason { Defence, Time }

    public bool hasArmor;
    public AbstractType missionType;

    private Level currentLevel;
    private int selectedSniperId;
    private bool isMissionEnded;

    private static GameManager _instance;

    public static GameManager instance
    {
        get
        {
            if (_instance == null) _instance = new GameManager();
            return _instance;
        }
    }

    public void setCurrentLevel(Level level)
    {
        currentLevel = level;
    }

    public Level getCurrentLevel()
    {
        return currentLevel;
    }

    public void setSelectedSniperId(int id)
    {
        selectedSniperId = id;
    }

    public int getSelectedSniperId()
    {
        return selectedSniperId;
    }

    public void startGame()
    {
        isMissionEnded = false;
        switch (currentLevel.goalType)
        {
            case Level.GoalType.Defend:
                missionType = new DefendType();
                break;
            case Level.GoalType.Find:
                missionType = new FindType();
                break;
            case Level.GoalType.Training:
                missionType = new TrainingType();
                break;
            default:
                // Attack, Run, Waves and Survive have no type yet.
                missionType = null;
                return;
        }
        missionType.gameStart();
    }

    public void doWinAction()
    {
        if (isMissionEnded) return;
        isMissionEnded = true;
        if (currentLevel.type == Level.LevelType.Mission)
        {
            PlayerModel.instance.addMoney(currentLevel.moneyBonus);
            // Replaying an earlier mission pays again but never moves the progress back.
            if (currentLevel.id >= Levels.instance.getCurrentLevelID())
            {
                Levels.instance.setLevel(currentLevel.id + 1);
                PlayerModel.instance.setAchievedLevel(currentLevel.id + 1);
            }
        }
        GameMenuController.instance.showHint("MISSION COMPLETE");
        Time.timeScale = 0f;
    }

    public void doDeathAction(MissionFailReason reason)
    {
        if (isMissionEnded) return;
        isMissionEnded = true;
        // The result goes under the hint that a type may have set for it, such as "Time Passed...".
        GameMenuController menu = GameMenuController.instance;
        menu.showHint(menu.hint.text + "\nMISSION FAILED: " + reason);
        Time.timeScale = 0f;
    }

    public void openMainMenu()
    {
        string page = "";
        if (currentLevel.type == Level.LevelType.Mission)
        {
            page = "Missions";
        }
        else if (currentLevel.type == Level.LevelType.Business)
        {
            page = "Business";
        }
        Registry.setString("defaultMainMenuPage", page);
        SceneLoaderScript.loadScene("MainMenu");
    }

    public void revardedVideoWatchingDone()
    {
        PlayerModel.instance.addMoney(500);
        MusicScript.play();
    }
}
