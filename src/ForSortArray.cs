// 비정상작동 처리를 위한 구조체
internal struct ForSortArray
{
	/// <summary>
	/// Sorting an array of this value type moves whole copies of it.
	/// </summary>
	public int		m_IslandIndex;
	public int		m_Value;
	public float	m_Distance;
};
