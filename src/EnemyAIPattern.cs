/// <summary>
/// Per-enemy attack state: double timers, an on/off flag, int counters and indices, and a plain-int
/// affinity value.
/// </summary>
internal struct EnemyAIPattern
{
	public double	m_AddTimerCount;
	public double	m_NextAttackCycle;

	public bool		m_NowAttackOnOff;
	public int		m_NowAliveCount;
	public int		m_NowTargetFIndex;
	public int		m_NowStartTermNum;
	public int		m_NowAttackNum;
	public int		m_VengeanceNIndex;

	public int		m_HoldLimitCount;

	public int		m_AffinityType;
};
