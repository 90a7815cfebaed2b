/// <summary>
/// Per-stage record of clear time, badge and open state, all as ints.
/// </summary>
public struct StageInfo
{
	public int		iClearTime;
	public int		iBadge;
	public int		iOpen;
};
