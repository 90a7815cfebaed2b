using UnityEngine;


public struct COLLISION_BOX		// 점돌기 처리를 못하는 부분을 위해서 쓰임
{
	public Vector3 m_center;

	/// <summary>
	/// The box is given by a center, three axis vectors and an extent vector.
	/// </summary>
	public Vector3 m_axis00;
	public Vector3 m_axis01;
	public Vector3 m_axis02;

	public Vector3 m_extent;
};
