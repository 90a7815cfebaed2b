/*
 * Cycles a renderer's main texture through a small set of frames to animate a unit sprite.
 * SetImageGroup chooses the frames and the frame count for a nation and unit kind. Update moves to
 * the next frame each time the accumulated time passes m_EachTickDelay. ClearImage swaps in a
 * blank texture. The frame slots start null, so nothing is drawn until a group is chosen.
 */
using UnityEngine;

public class AnimationScript : MonoBehaviour {

	/// <summary>
	/// Index of the frame to show on the next tick; the wrap in Update keeps it from 0 to
	/// m_TotalFrame-1.
	/// </summary>
	private int				m_AniFrameInx;
	/// <summary>
	/// Seconds accumulated since the last frame change. It is reset to zero rather than reduced, so
	/// any time beyond the delay is discarded.
	/// </summary>
	private double			m_AniTickCount;
	
	public double		m_EachTickDelay = 0.1;
	/// <summary>
	/// Number of frames in the loop. SetImageGroup overwrites it with 4 for soldiers and 3 for
	/// tanks and planes.
	/// </summary>
	public int			m_TotalFrame = 3;
	
	/// <summary>
	/// Texture shown by ClearImage.
	/// </summary>
	public Texture2D	m_ClearImg;
	//共和國兵
	public Texture2D	m_CombSoldier01;
	public Texture2D 	m_CombSoldier02;
	public Texture2D	m_CombSoldier03;
	public Texture2D	m_CombSoldier04;
	//共和國 坦克
	public Texture2D	m_CombTank01;
	public Texture2D 	m_CombTank02;
	public Texture2D	m_CombTank03;
	//共和國 戰鬥機
	public Texture2D	m_CombAirPlane01;
	public Texture2D 	m_CombAirPlane02;
	public Texture2D	m_CombAirPlane03;
	//德國兵
	public Texture2D m_GerSoldier01;
	public Texture2D m_GerSoldier02;
	public Texture2D m_GerSoldier03;
	public Texture2D m_GerSoldier04;
	//德國 坦克
	public Texture2D m_GerTank01;
	public Texture2D m_GerTank02;
	public Texture2D m_GerTank03;
	//德國 戰鬥機
	public Texture2D m_GerAirPlane01;
	public Texture2D m_GerAirPlane02;
	public Texture2D m_GerAirPlane03;
	//蘇聯兵
	public Texture2D	m_SovietSoldier01;
	public Texture2D 	m_SovietSoldier02;
	public Texture2D	m_SovietSoldier03;
	public Texture2D	m_SovietSoldier04;
	//蘇聯 坦克
	public Texture2D	m_SovietTank01;
	public Texture2D 	m_SovietTank02;
	public Texture2D	m_SovietTank03;
	//蘇聯 戰鬥機
	public Texture2D	m_SovietAirPlane01;
	public Texture2D 	m_SovietAirPlane02;
	public Texture2D	m_SovietAirPlane03;
	//日本兵
	public Texture2D	m_JapanSoldier01;
	public Texture2D 	m_JapanSoldier02;
	public Texture2D	m_JapanSoldier03;
	public Texture2D	m_JapanSoldier04;
	//日本 坦克
	public Texture2D	m_JapanTank01;
	public Texture2D 	m_JapanTank02;
	public Texture2D	m_JapanTank03;
	//日本 戰鬥機
	public Texture2D	m_JapanAirPlane01;
	public Texture2D 	m_JapanAirPlane02;
	public Texture2D	m_JapanAirPlane03;

	/// <summary>
	/// Frames of the current group, filled by SetImageGroup. Three-frame groups leave
	/// m_VehicleImg04 unchanged, but Update only draws it when m_TotalFrame exceeds 3.
	/// </summary>
	private Texture2D	m_VehicleImg01;
	private Texture2D	m_VehicleImg02;
	private Texture2D	m_VehicleImg03;
	private Texture2D	m_VehicleImg04;
	
	// Use this for initialization
	void Start () {
	
		// Start only clears the counters; a frame group must still be chosen through
		// SetImageGroup.
		m_AniTickCount = 0.0;
		m_AniFrameInx = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		m_AniTickCount += Time.deltaTime;
												
		// The comparison is strict. With a deltaTime of 0.03 s, three updates give 0.09 and four
		// give 0.12, so each frame stays on screen for about 0.12 s.
		if(m_EachTickDelay < m_AniTickCount){
			// A null slot sets nothing, so the material keeps the previous texture for that tick
			// while the index still advances.
			if(m_AniFrameInx == 0 && m_VehicleImg01 != null){												
				this.renderer.material.SetTexture("_MainTex", m_VehicleImg01);								
			}else if(m_AniFrameInx == 1 && m_VehicleImg02 != null){
				this.renderer.material.SetTexture("_MainTex", m_VehicleImg02);
			}else if(m_AniFrameInx == 2 && m_VehicleImg03 != null){
				this.renderer.material.SetTexture("_MainTex", m_VehicleImg03);
			}else if(m_AniFrameInx == 3 && 3 < m_TotalFrame && m_VehicleImg04 != null){
				this.renderer.material.SetTexture("_MainTex", m_VehicleImg04);
			}
			m_AniFrameInx ++;
			if(m_TotalFrame <= m_AniFrameInx){
				m_AniFrameInx = 0;
			}
			m_AniTickCount = 0.0;			
		}
	}

	/**
	 * @brief 設定動畫group
	 * 
	 * @param　int a_Nationindex 國家參數
	 * @param  int a_VehicleKind 載具種類
	 */	
	public void SetImageGroup(int a_Nationindex, int a_VehicleKind){
		// Nation indexes 0 and 2 load the same textures. An index outside 0 to 4, or a kind
		// outside 0 to 2, leaves the current group and frame count unchanged.
		if(a_Nationindex == 0){//共和國
			if(a_VehicleKind == 0){
				// Changing groups does not reset m_AniFrameInx; a switch from 4 to 3 frames while
				// at index 3 draws no fourth frame that tick, then wraps to 0.
				m_TotalFrame = 4;
				m_VehicleImg01 = this.m_CombSoldier01;
				m_VehicleImg02 = this.m_CombSoldier02;
				m_VehicleImg03 = this.m_CombSoldier03;
				m_VehicleImg04 = this.m_CombSoldier04;
			}else if(a_VehicleKind == 1){
				m_TotalFrame = 3;
				m_VehicleImg01 = this.m_CombTank01;
				m_VehicleImg02 = this.m_CombTank02;
				m_VehicleImg03 = this.m_CombTank03;
			}else if(a_VehicleKind == 2){
				m_TotalFrame = 3;
				m_VehicleImg01 = this.m_CombAirPlane01;
				m_VehicleImg02 = this.m_CombAirPlane02;
				m_VehicleImg03 = this.m_CombAirPlane03;
			}			
		}else if(a_Nationindex == 1){//蘇聯
			if(a_VehicleKind == 0){
				m_TotalFrame = 4;
				m_VehicleImg01 = this.m_SovietSoldier01;
				m_VehicleImg02 = this.m_SovietSoldier02;
				m_VehicleImg03 = this.m_SovietSoldier03;
				m_VehicleImg04 = this.m_SovietSoldier04;
			}else if(a_VehicleKind == 1){
				m_TotalFrame = 3;
				m_VehicleImg01 = this.m_SovietTank01;
				m_VehicleImg02 = this.m_SovietTank02;
				m_VehicleImg03 = this.m_SovietTank03;
			}else if(a_VehicleKind == 2){
				m_TotalFrame = 3;
				m_VehicleImg01 = this.m_SovietAirPlane01;
				m_VehicleImg02 = this.m_SovietAirPlane02;
				m_VehicleImg03 = this.m_SovietAirPlane03;
			}
		}else if(a_Nationindex == 2){//聯軍
			if(a_VehicleKind == 0){
				m_TotalFrame = 4;
				m_VehicleImg01 = this.m_CombSoldier01;
				m_VehicleImg02 = this.m_CombSoldier02;
				m_VehicleImg03 = this.m_CombSoldier03;
				m_VehicleImg04 = this.m_CombSoldier04;
			}else if(a_VehicleKind == 1){
				m_TotalFrame = 3;
				m_VehicleImg01 = this.m_CombTank01;
				m_VehicleImg02 = this.m_CombTank02;
				m_VehicleImg03 = this.m_CombTank03;
			}else if(a_VehicleKind == 2){
				m_TotalFrame = 3;
				m_VehicleImg01 = this.m_CombAirPlane01;
				m_VehicleImg02 = this.m_CombAirPlane02;
				m_VehicleImg03 = this.m_CombAirPlane03;
			}						
		}else if(a_Nationindex == 3){//德國
			if(a_VehicleKind == 0){
				m_TotalFrame = 4;
				m_VehicleImg01 = this.m_GerSoldier01;
				m_VehicleImg02 = this.m_GerSoldier02;
				m_VehicleImg03 = this.m_GerSoldier03;
				m_VehicleImg04 = this.m_GerSoldier04;
			}else if(a_VehicleKind == 1){
				m_TotalFrame = 3;
				m_VehicleImg01 = this.m_GerTank01;
				m_VehicleImg02 = this.m_GerTank02;
				m_VehicleImg03 = this.m_GerTank03;
			}else if(a_VehicleKind == 2){
				m_TotalFrame = 3;
				m_VehicleImg01 = this.m_GerAirPlane01;
				m_VehicleImg02 = this.m_GerAirPlane02;
				m_VehicleImg03 = this.m_GerAirPlane03;
			}
		}else if(a_Nationindex == 4){//軸心
			if(a_VehicleKind == 0){
				m_TotalFrame = 4;
				m_VehicleImg01 = this.m_JapanSoldier01;
				m_VehicleImg02 = this.m_JapanSoldier02;
				m_VehicleImg03 = this.m_JapanSoldier03;
				m_VehicleImg04 = this.m_JapanSoldier04;
			}else if(a_VehicleKind == 1){
				m_TotalFrame = 3;
				m_VehicleImg01 = this.m_JapanTank01;
				m_VehicleImg02 = this.m_JapanTank02;
				m_VehicleImg03 = this.m_JapanTank03;
			}else if(a_VehicleKind == 2){
				m_TotalFrame = 3;
				m_VehicleImg01 = this.m_JapanAirPlane01;
				m_VehicleImg02 = this.m_JapanAirPlane02;
				m_VehicleImg03 = this.m_JapanAirPlane03;
			}
		}
	}

	/**
	 * @brief 清除動畫圖示
	 */
	public void ClearImage(){
		// This only replaces the current texture. Update keeps running, so the next tick draws a
		// group frame over it wherever that slot is set.
		this.renderer.material.SetTexture("_MainTex", m_ClearImg);	
	}
}
