// 비정상작동하는 AI 처리용 구조체
internal struct EachEmArray
{
	/// <summary>
	/// Copies of this struct share the same m_CandidateGoAtList array.
	/// </summary>
	public int		m_CandidateGoAtCount;
	public float	m_TotalDistance;

	public ForSortArray[] m_CandidateGoAtList;
}
