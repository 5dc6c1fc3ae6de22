/// <summary>
/// Holds kill and headshot targets with their running counts, a wave number and a survive time, and
/// offers empty virtual hooks for game events (start, win check, kills, timer, entering a position,
/// shots) that subclasses can override.
/// </summary>
public abstract class AbstractType {
	//win conditions---
	public int killsNeededCount;
	public int headshotsNeededCount ;
	//check conditions---
	public int currentKillsCount;
	public int currentHeadshotsCount;
	//other props---
	public int currentWave;
	public float surviveTime;

	public virtual void gameStart (){}

	public virtual void checkWin(){}

	public virtual void addKill(){}
	
	public virtual void incrementKillsNeededCount (int count){}

	public virtual void timerFinished (){}

	public virtual void enterPositionEvent (){}

	public virtual void shotEvent(string info){}
}
