/*
 * Plays a find-and-kill mission, showing progress on the menu bar as "kills/target", for example
 * "3/7". The mission is won once the kills reach the target, and it fails when the timer finishes.
 */
using System;
using UnityEngine;

public class FindType : AbstractType
{
	public int currentKillsCount;

	/// <summary>
	/// Cached in gameStart, so gameStart must run before incrementKillsNeededCount or addKill write
	/// to it.
	/// </summary>
	private TextMesh menuBar;

	public FindType()
	{
	}
	
	public override void gameStart()
	{
		GameMenuController.instance.showHint("Find and Kill all enemies");
		currentWave = 1;
		
		menuBar = GameMenuController.instance.menuBar;
		menuBar.gameObject.SetActive(true);
	}
	
	public override void checkWin()
	{
		// Uses >= rather than ==, so a kill count that passes the target still wins.
		if (currentKillsCount >= killsNeededCount)
		{
			GameManager.instance.doWinAction();
		}
	}
	
	public override void incrementKillsNeededCount(int count)
	{
		killsNeededCount += count;
		menuBar.text = String.Concat(currentKillsCount, "/", killsNeededCount);
	}
	
	public override void addKill()
	{
		currentKillsCount++;
		menuBar.text = String.Concat(currentKillsCount, "/", killsNeededCount);
		checkWin();
	}
	
	public override void timerFinished()
	{
		GameMenuController.instance.showHint("Time Passed...");
		GameManager.instance.doDeathAction(GameManager.MissionFailReason.Time);
	}
}
