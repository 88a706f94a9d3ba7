/// <summary>
/// A bonus task waiting in a game's task queue: which bonus it is, how its trigger is shown and
/// which payout events it adds when it runs.
/// </summary>
public class BonusInformation
{
	public BonusRoundTasks eTaskType;
	public int iUniqueID;
	public WinningLineInfo line = new WinningLineInfo();
	public float fTimeToShowTriggered;
	public bool bHideHUDItems;
	public bool bNeedsToShowPaylineInfo;
	public bool bAddPaylinePayoutsEvent;
	public bool bAddScatterPayoutsEvent;
}
