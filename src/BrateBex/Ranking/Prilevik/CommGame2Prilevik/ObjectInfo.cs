namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	/// <summary>
	/// Subclasses set one bit of m_dataFlag when a field is assigned and clear it on invalidate.
	/// </summary>
	public abstract class ObjectInfo
	{
		// <summary>
		// Data flag
		// </summary>
		protected uint						m_dataFlag;

		protected ObjectInfo()
		{
		}
	}
}
