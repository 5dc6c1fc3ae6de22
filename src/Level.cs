using UnityEngine;

/// <summary>
/// One mission or business mission as Levels and BusinessLevels build it; gameDuration is in
/// seconds and lockDays in days.
/// </summary>
public class Level
{
    public enum LevelType { Mission, Business, Training }

    public enum GoalType { Attack, Defend, Run, Waves, Survive, Find, Training }

    public GameObject gameObject;

    public int id;
    public string name;
    public LevelType type;
    public GoalType goalType;
    public string scene;
    public string description;
    public int price;
    public float gameDuration;
    public string possibleEarnings;
    public string earningType;
    public int earningAmmount;
    public float lockDays;
    public int killsCount;
    public int headshotsCount;
    public int wavesCount;
    public int moneyBonus;
    public Vector3 startPosition;
    public Vector3 startRotation;

    public Level(int id, string name, LevelType type, GoalType goalType, string scene)
    {
        this.id = id;
        this.name = name;
        this.type = type;
        this.goalType = goalType;
        this.scene = scene;
    }
}
