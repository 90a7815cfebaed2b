/// <summary>
/// Enemy attack tuning: start term, two attack cycles, two part rates and two probabilities.
/// </summary>
internal struct EnemyAIValue
{
	public int		m_StartTerm;
	public double	m_AttackCycle;
	public double	m_ExtraAttackCycle;
	public float	m_AttackPartRate;
	public float	m_ExtraAttackPartRate;
	
	public int		m_VengProbability;
	public int		m_UserATProbability;
};
