/// <summary>
/// A training mode: it shows a "Training" hint and displays the running kill count on the menu bar,
/// overriding only those two steps.
/// </summary>
public class TrainingType : AbstractType
{
	private int currentKillsCount;

	public TrainingType()
	{
	}
	
	public override void gameStart()
	{
		GameMenuController.instance.showHint("Training");
	}
	
	public override void addKill()
	{
		currentKillsCount++;
		GameMenuController.instance.menuBar.text = currentKillsCount.ToString();
	}
}
