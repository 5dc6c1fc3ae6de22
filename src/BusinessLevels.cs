/*
 * Builds a fixed catalogue of six business levels once, inside a lazily created singleton, and
 * tracks the player's current business level ID, which is saved in PlayerPrefs under
 * "BusinessLevel". Each level is registered in two dictionaries. levelNameMap maps a sequential
 * integer ID to the level name, and levels maps that name to the Level object, so getByIndex
 * resolves ID to name to Level. The constructor loads the saved ID before building the list.
 * increaseLevel and setLevel write every change straight back to PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public class BusinessLevels  {

    /// <summary>
    /// Created on the first read of instance and reused after that.
    /// </summary>
    static BusinessLevels _instance;
    /// <summary>
    /// Static, so its value does not depend on which instance reads it. It holds the player's
    /// progress, not the ID of any one level.
    /// </summary>
    static int currentLevelID;
    /// <summary>
    /// Keyed by the exact level name, spelled "BUsiness 1" and so on. Dictionary.Add throws on a
    /// repeated key, so every name registered in the constructor must be unique.
    /// </summary>
    Dictionary<string, Level> levels = new Dictionary<string, Level>();
    /// <summary>
    /// Maps IDs 0 to 5 to level names, and its count is what getLevelCount reports.
    /// </summary>
    Dictionary<int, string> levelNameMap = new Dictionary<int, string>();

    private BusinessLevels() {
        setupCurrentLevel();
        //---------------------
        Level level;
        string name;
        // ID starts at 0 and is incremented after each level is added, so the six levels get IDs 0
        // through 5 in the order they appear here.
        int ID = 0;
        name = "BUsiness 1";
        level = new Level(ID, name, Level.LevelType.Business, Level.GoalType.Attack, "city1_day");
        level.price = 600;
        level.gameDuration = 80;
        level.possibleEarnings = "money";
        level.earningType = "kill";
        level.earningAmmount = 80;
        // The interpolated string is built at this moment, so earningAmmount must already be set
        // before it. For this level the text reads 80$.
        level.description = $"Each kill will bring\n{level.earningAmmount}$ profit";
        level.lockDays = 0.5f;
        level.startPosition = new Vector3(81.7f, 3.49f, 151.606f);
        level.startRotation = new Vector3(0.0f, 181.8f, 0.0f);
        //---------------------
        levelNameMap.Add(ID, name);
        levels.Add(name, level);
        ID++;
        //--------------------
        name = "BUsiness 2";
        level = new Level(ID, name, Level.LevelType.Business, Level.GoalType.Attack, "city1_day");
        level.price = 700;
        level.possibleEarnings = "money";
        level.earningType = "headshot";
        level.earningAmmount = 300;
        level.lockDays = 1;
        level.gameDuration = 100;
        // The description comes after earningAmmount is set, so the text shows 300$.
        level.description = $"Each headshot will\nbring {level.earningAmmount}$ profit";
        level.startPosition = new Vector3(104f, 41.1f, 48.1f);
        level.startRotation = new Vector3(0.0f, 175.0f, 0.0f);
        //------------------
        levelNameMap.Add(ID, name);
        levels.Add(name, level);
        ID++;
        //-------------------------------
        name = "BUsiness 3";
        level = new Level(ID, name, Level.LevelType.Business, Level.GoalType.Attack, "city2_day");
        level.price = 1000;
        level.possibleEarnings = "gold";
        level.earningType = "win";
        level.killsCount = 50;
        level.gameDuration = 240f;
        level.lockDays = 1;
        level.earningAmmount = 1;
        level.startPosition = new Vector3(442.9f, 14.72f, 561.21f);
        level.startRotation = new Vector3(0.0f, 339.6f, 0.0f);
        level.description = "Earn GOLD by killing\n60 enemies in 4 minutes";
        //-----------------------
        levelNameMap.Add(ID, name);
        levels.Add(name, level);
        ID++;
        //-------------------------------
        name = "BUsiness 4";
        level = new Level(ID, name, Level.LevelType.Business, Level.GoalType.Attack, "city2_night");
        level.price = 1200;
        level.gameDuration = 180;
        level.possibleEarnings = "money";
        level.earningType = "kill";
        level.earningAmmount = 150;
        level.description = $"Each kill will bring\n{level.earningAmmount}$ profit";
        level.lockDays = 1;
        level.startPosition = new Vector3(365.1f, 92.37403f, 427.4f);
        level.startRotation = new Vector3(0f, 0f, 0f);
        //------------------------
        levelNameMap.Add(ID, name);
        levels.Add(name, level);
        ID++;
        //-----------------------------

        name = "BUsiness 5";
        level = new Level(ID, name, Level.LevelType.Business, Level.GoalType.Attack, "city2_day");
        level.price = 1500;
        level.gameDuration = 320f;
        level.possibleEarnings = "money";
        level.earningType = "kill";
        level.earningAmmount = 150;
        level.description = $"Each kill will bring\n{level.earningAmmount}$ profit";
        level.lockDays = 1.5f;
        level.startPosition = new Vector3(340.2f, 30.2f, 699.8f);
        level.startRotation = new Vector3(0f, 180f, 0f);

        levelNameMap.Add(ID, name);
        levels.Add(name, level);
        ID++;
        name = "BUsiness 6";
        level = new Level(ID, name, Level.LevelType.Business, Level.GoalType.Attack, "city1_day");
        level.price = 1000;
        level.possibleEarnings = "gold";
        level.earningType = "win";
        level.headshotsCount = 25;
        level.gameDuration = 420f;
        level.lockDays = 2;
        level.earningAmmount = 3;
        // The cast applies before the division, so (int)420 / 60 = 7 and the text says 7 minutes.
        // Integer division drops any leftover seconds.
        level.description = $"Earn {level.earningAmmount} gold by doing\n{level.headshotsCount} headshots in\n{(int)level.gameDuration/60} minutes";
        level.startPosition = new Vector3(-140.6f, 64.8f, -111.5f);
        level.startRotation = new Vector3(0f, 90f, 0f);

        levelNameMap.Add(ID, name);
        levels.Add(name, level);
        ID++;
    }
    public static BusinessLevels instance
    {
        get
        {
            if (_instance == null)
                _instance = new BusinessLevels();
            return _instance;
        }
    }
    public int getLevelCount() {
        return levelNameMap.Count;
    }
    /// <summary>
    /// Returns the singleton's own dictionary, so any change a caller makes to it changes the
    /// catalogue.
    /// </summary>
    public Dictionary<string, Level> getLevels() {
        return levels;
    }
    /// <summary>
    /// Finds the level whose name equals the object's name and stores the object on that level. The
    /// object's name must be one of the registered level names for the lookup to yield a level.
    /// </summary>
    public void attachGameObject(GameObject gameObject) {
        Level level;
        levels.TryGetValue(gameObject.name, out level);
        level.gameObject = gameObject;
    }
    /// <summary>
    /// Resolves in two steps, ID to name and then name to Level. Returns null if either lookup
    /// misses, for example for getByIndex(6) or any negative index.
    /// </summary>
    public Level getByIndex(int index) {
        string levelName;
        Level level;
        if (levelNameMap.TryGetValue(index, out levelName) &&
            levels.TryGetValue(levelName, out level))
        {
            return level;
        }
        return null;
    }
    public int getCurrentLevelID()
    {
        return currentLevelID;
    }
    /// <summary>
    /// On first run no key is saved yet, so the ID starts at 0 and 0 is written at once so that
    /// later reads find it.
    /// </summary>
    public void setupCurrentLevel() {
        if (PlayerPrefs.HasKey("BusinessLevel"))
        {
            currentLevelID = PlayerPrefs.GetInt("BusinessLevel");
        }
        else {
            currentLevelID = 0;
            PlayerPrefs.SetInt("BusinessLevel", 0);
        }
    }
    /// <summary>
    /// Saves the new value at once so it survives a restart. Once it passes 5, getByIndex on it
    /// returns null.
    /// </summary>
    public void increaseLevel() {
        currentLevelID++;
        PlayerPrefs.SetInt("BusinessLevel", currentLevelID);
    }
    /// <summary>
    /// Stores whatever int is given and saves it at once.
    /// </summary>
    public void setLevel(int id) {
        currentLevelID = id;
        PlayerPrefs.SetInt("BusinessLevel", currentLevelID);
    }
}
