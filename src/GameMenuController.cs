using UnityEngine;

/// <summary>
/// Controller of a mission scene: starts the mission, counts the level's time down to the mission
/// type's timerFinished and leaves for the menu on the back key.
/// </summary>
public class GameMenuController : MenuController<GameMenuController>
{
    public TextMesh menuBar;
    public TextMesh hint;

    private float remainingTime;

    void Start()
    {
        remainingTime = GameManager.instance.getCurrentLevel().gameDuration;
        GameManager.instance.startGame();
    }

    void Update()
    {
        if (InputManager.clickedButton == "BackButton" || Input.GetKeyDown(KeyCode.Escape))
        {
            InputManager.clickedButton = null;
            GameManager.instance.openMainMenu();
        }
        else if (remainingTime > 0f)
        {
            remainingTime -= Time.deltaTime;
            // Levels without a type of their own run no rules, so their timer ends nothing.
            if (remainingTime <= 0f && GameManager.instance.missionType != null)
            {
                GameManager.instance.missionType.timerFinished();
            }
        }
    }

    public void showHint(string text)
    {
        hint.text = text;
    }
}
