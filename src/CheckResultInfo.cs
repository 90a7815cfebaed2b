/// <summary>
/// Holds two int arrays, iMin and iMax, as a plain value type.
/// </summary>
public struct CheckResultInfo
{
	public int[] iMin;
	public int[] iMax;
}
