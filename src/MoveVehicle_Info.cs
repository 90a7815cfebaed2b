/*
 * Holds the state of one vehicle move in public fields: nation index, arrival time, spawned scene
 * objects, line script and start, end and direction vectors.
 */
using UnityEngine;
using System;



#region Single

public class MoveVehicle_Info
{
	public int m_Nationindex;
	public int m_MinusVal;
	public double m_ArriveTime;
	
	public GameObject m_Text3DClone;
	public GameObject m_HaloClone;
	public GameObject m_TankClone;
	public GameObject m_3DLineClone;
	
	public GuideLine3DScript m_D3DLineNodeCs;
	
	public Vector3 m_vStartPos;
	public Vector3 m_vEndPos;
	public Vector3 m_vDirPos;
	
	public GameObject m_Text3DBackClone;
	
	/// <summary>
	/// Zeroes the numbers and vectors; the GameObject and script references start null.
	/// </summary>
	public MoveVehicle_Info()
	{
		m_Nationindex = 0;
		m_MinusVal = 0;
		m_ArriveTime = 0;
		
		m_vStartPos = Vector3.zero;
		m_vEndPos = Vector3.zero;
		m_vDirPos = Vector3.zero;
	}
}

#endregion
