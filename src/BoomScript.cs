/*
 * Plays a looping three-frame explosion by loading its textures from Resources and switching the
 * renderer's main texture every 0.1 seconds.
 */
using UnityEngine;

///
/// @brief    爆炸动画
/// 

public class BoomScript : MonoBehaviour {
	private int m_iIndex;
	private int m_iFrame;
	private Texture2D [] m_texBoom;
	
	private float m_fStartTime;
	
	// Use this for initialization
	void Start () {
		m_iIndex = 0;
		m_iFrame = 3; 
		m_texBoom = new Texture2D[m_iFrame];
		
		for (int i = 0; i < m_iFrame; i ++)
		{
			// Loads Boom/boom01 to boom03; the two-digit names only hold while m_iFrame stays
			// below 10.
			m_texBoom[i] = (Texture2D)Resources.Load("Boom/boom0" + (i + 1).ToString());
		}
		
		m_fStartTime = Time.time;
		
		this.renderer.material.SetTexture("_MainTex", m_texBoom[0]);
	}
	
	// Update is called once per frame
	void Update () {
		float fEndTime = Time.time - m_fStartTime;
		if (fEndTime > 0.1f)
		{
			m_iIndex ++;
			m_fStartTime = Time.time;
			
			if (m_iIndex >= m_iFrame)
			{
				m_iIndex = 0;			
			}
			this.renderer.material.SetTexture("_MainTex", m_texBoom[m_iIndex]);
		}
	}
}
