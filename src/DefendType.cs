/*
 * Plays a defend mission: it hides the menu bar and shows the level's description. An
 * enter-position event fails the mission with the Defence reason, and a finished timer wins it.
 */
using System;

public class DefendType : AbstractType
{
	public DefendType()
	{
	}
	
	public override void gameStart()
	{
		GameMenuController.instance.menuBar.gameObject.SetActive(false);
		GameMenuController.instance.showHint(GameManager.instance.getCurrentLevel().description);
	}
	
	public override void enterPositionEvent()
	{
		GameManager.instance.doDeathAction(GameManager.MissionFailReason.Defence);
	}
	
	public override void timerFinished()
	{
		GameManager.instance.doWinAction();
	}
	
	public override void shotEvent(String info)
	{
	}
}
