/*
 * Runs one base on the map. The base shows a force number that floats in 3D, belongs to one of
 * five nations, and receives moving units. Awake sets the starting number, moves the base for
 * iPhone screen shapes, loads the 25 base textures and creates the text, halo, guide rings and the
 * player highlight rectangle. AddVehicleList adds a unit in flight toward this base, and Update
 * moves it each frame. On arrival, Update adds the unit's value to the number for the same nation
 * or subtracts it otherwise, and hands the base to a new owner through SetChangeNation when the
 * result is zero or less. The force number exists only as the string in m_TextMeshClone.text,
 * which is read back with int.Parse, so that text must always hold a plain integer. StartTarget
 * shows a blinking ring for an attacking nation, and Update hides it again once no active unit of
 * that nation is in flight.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForceScript : MonoBehaviour {
	public int m_EasyValue; //유저 입장의 난이도
	public int m_NormalValue; //유저 입장의 난이도
	public int m_HardValue; //유저 입장의 난이도
	[HideInInspector]
	public int m_SetTextName;
	[HideInInspector]
	public GameObject m_Text3DOBjClone = null;
	[HideInInspector]
	public TextMesh m_TextMeshClone = null;
	[HideInInspector]
	public GameObject m_HaloClone = null;
	public GameObject m_Text3DObj = null;

	public GameObject m_HaloPrefab = null;
	public GameObject m_CircleHaloPrefab = null;
	public GameObject m_TankPrefab = null;
	public bool TwoSize_7_9 = true;
	public bool Com0_Sov1_Neu2_Weh3_Jap4	= true;
	public bool Bunk0_Stog1_Fact2_MFact3_Air4	= true;
	[HideInInspector]
	public int m_SizeKind = 5;

	public int m_NationIndex = 0;		//0:Combined, 1:Soviet Union, 2:Neutral, 3:Wehrmacht, 4:Japan
	public int m_BaseCampKind = 0; //0:Bunker, 1:Storage, 2:Factory, 3:Munitions factory, 4:Aerodrome
	/// <summary>
	/// Holds one texture per nation and base kind, filled in Awake and chosen in SetChangeNation.
	/// The prefixes follow m_NationIndex order: Com 0, Sovi 1, Un 2, Ger 3, Jap 4.
	/// </summary>
	private Texture2D m_Com_Aerodrome = null;
	private Texture2D m_Com_Bunker = null;
	private Texture2D m_Com_Factory = null;
	private Texture2D m_Com_MuFactory = null;
	private Texture2D m_Com_Storage = null;
	private Texture2D m_Sovi_Aerodrome = null;
	private Texture2D m_Sovi_Bunker = null;
	private Texture2D m_Sovi_Factory = null;
	private Texture2D m_Sovi_MuFactory = null;
	private Texture2D m_Sovi_Storage = null;
	private Texture2D m_Un_Aerodrome = null;
	private Texture2D m_Un_Bunker = null;
	private Texture2D m_Un_Factory = null;
	private Texture2D m_Un_MuFactory = null;
	private Texture2D m_Un_Storage = null;
	private Texture2D m_Ger_Aerodrome = null;
	private Texture2D m_Ger_Bunker = null;
	private Texture2D m_Ger_Factory = null;
	private Texture2D m_Ger_MuFactory = null;
	private Texture2D m_Ger_Storage = null;
	private Texture2D m_Jap_Aerodrome = null;
	private Texture2D m_Jap_Bunker = null;
	private Texture2D m_Jap_Factory = null;
	private Texture2D m_Jap_MuFactory = null;
	private Texture2D m_Jap_Storage = null;
	/// <summary>
	/// Set in Awake to the current real time plus a random offset of 0 to 0.3 seconds.
	/// </summary>
	[HideInInspector]
	public double m_lastSample = 0.0;		// recovery nation program


	public GameObject m_SelectGuideObj = null;
	[HideInInspector]
	public GameObject m_SelectGuideClone = null;
	public GameObject m_TargetGuideObj = null;
	[HideInInspector]
	public GameObject m_TargetGuideClone = null;
	public GameObject m_UserRectSelObj = null;
	[HideInInspector]
	public GameObject m_UserRectClone = null;

	/// <summary>
	/// Holds one target ring per nation that can attack. Neutral (index 2) has no ring.
	/// </summary>
	[HideInInspector]
	public GameObject m_TargetCombClone = null;
	[HideInInspector]
	public GameObject m_TargetSoviClone = null;
	[HideInInspector]
	public GameObject m_TargetGerClone = null;
	[HideInInspector]
	public GameObject m_TargetJapClone = null;
	/// <summary>
	/// Awake resets this to 3.7. All ring sizes come from it: the select guide is 3.7*2+3 = 10.4,
	/// the target rings are 3.7*2+1.5 = 8.9, and the player rectangle shrinks from 12.4 down to
	/// 8.2.
	/// </summary>
	[HideInInspector]
	public float m_RealLandRadius = 3.7f;
	/// <summary>
	/// Counts down in real seconds from 4 after StartTarget. m_LastTimeOut keeps the previous
	/// frame's realtimeSinceStartup so each Update can subtract the elapsed real time.
	/// </summary>
	private double m_TimeOut = 0.0f;		// Target
	private double m_LastTimeOut = 0.0f;		// Target
	public GameObject m_3DLinePrefab = null;
	/// <summary>
	/// Seconds left for the player-nation highlight, which starts at 5.5.
	/// </summary>
	private double m_UShowTime = 0.0f;		// user isi nation
	/// <summary>
	/// Length of the current blink period and the time left in it. The rectangle is visible during
	/// the first half of each period.
	/// </summary>
	private double m_OldSubUShowTime;
	private double m_SubUShowTime;

	/// <summary>
	/// Units heading to this base. Update moves them and removes each one when it arrives.
	/// </summary>
	[HideInInspector]
	public List<MoveVehicle_Info> m_MoveVehicleList = new List<MoveVehicle_Info>();
	/// <summary>
	/// Speed in world units per second. AddVehicleList fixes each unit's arrival time from this
	/// value when the unit is added, so changing it later changes how fast units move but not when
	/// they arrive.
	/// </summary>
	[HideInInspector]
	public float m_MoveSpeed = 3.0f;
	/// <summary>
	/// After each Update, true only if at least one in-flight unit of the player's nation carries a
	/// positive value. m_AliveEnemy is the same test for every other nation, neutral included.
	/// </summary>
	[HideInInspector]
	public bool m_AliveUser = false;
	[HideInInspector]
	public bool m_AliveEnemy = false;

	/// <summary>
	/// Rebuilt every Update from active tanks. A zero count hides that nation's target ring.
	/// </summary>
	private int[] m_NationVehicleCount = new int[5]; // nation vehicle count
	/// <summary>
	/// Blink phase for each nation, counting down from 1 toward 0. Index 2 is never used because
	/// neutral has no ring.
	/// </summary>
	float[] m_NictationCount = new float[5];
	/// <summary>
	/// Gates the one-time read of MainGameScript on the first Update.
	/// </summary>
	private bool m_StartOnce = true;
	/// <summary>
	/// This divisor grows by 1 after each blink period, so the periods run 1, 1, 1/2, 1/3 and so
	/// on, and the rectangle flashes faster over time.
	/// </summary>
	private double m_DivUShowTime = 1.0f;
	/// <summary>
	/// Stays -1 until the first Update copies the player's nation. If MainGameScript is not found
	/// it stays -1, and every unit then counts as enemy.
	/// </summary>
	private int m_UserNationInx = -1;

	void Awake () {		// before first update

		// On a random stage this block is skipped, so m_SetTextName keeps its inspector value.
		bool IsRandomStage = GMain.GetInstance().m_isRandomStage;
		if(!IsRandomStage)
		{
			int iDifficultyLevel = GMain.GetInstance().m_iModeLevel;
			// Any level at or above GM_HARD uses the hard value, only an exact GM_NORMAL uses the
			// normal value, and everything else falls to easy.
			if((int)GAME_MODE.GM_HARD <= iDifficultyLevel)
			{
				m_SetTextName = m_HardValue;
			}
			else if((int)GAME_MODE.GM_NORMAL == iDifficultyLevel)
			{
				m_SetTextName = m_NormalValue;
			}
			else
			{
				m_SetTextName = m_EasyValue;
			}
		}

		// The base is flattened to ground height before the optional iPhone adjustment.
		Vector3 setPos = transform.position;
		setPos.y = 0.0f;
		
		// The test compares width with 1.5 times height in integer math. At 1024x768, 1024 < 384*3
		// = 1152, so z is scaled by 8/7. At 960x640, 960 < 960 fails, so x is scaled by 15/17.
		// Both scalings are about the world origin.
		if(Application.platform == RuntimePlatform.IPhonePlayer) // mobile
		{
			int iWidth = Screen.width;
			int iHeight = Screen.height;
			int iIdx = iHeight / 2;
										
			if(iWidth < (iIdx * 3))
			{
				setPos.z = setPos.z*(8.0f/7.0f);
			}
			else
			{
				setPos.x = setPos.x*(15.0f/17.0f);
			}
		}
		transform.position = setPos;
		
		float ranTime = Random.Range(0f, 0.3f);		// recovery nation program
		m_lastSample = Time.realtimeSinceStartup + ranTime;
		
		// A missing resource comes back null, and SetChangeNation would then assign null as the
		// base texture.
		m_Com_Aerodrome = (Texture2D) Resources.Load ("Island/combined_aerodrome");
		m_Com_Bunker = (Texture2D) Resources.Load ("Island/combined_bunker");
		m_Com_Factory = (Texture2D) Resources.Load ("Island/combined_factory");
		m_Com_MuFactory = (Texture2D) Resources.Load ("Island/combined_munitions factory");
		m_Com_Storage = (Texture2D) Resources.Load ("Island/combined_storage");
		m_Sovi_Aerodrome = (Texture2D) Resources.Load ("Island/soviet_aerodrome");
		m_Sovi_Bunker = (Texture2D) Resources.Load ("Island/soviet_bunker");
		m_Sovi_Factory = (Texture2D) Resources.Load ("Island/soviet_factory");
		m_Sovi_MuFactory = (Texture2D) Resources.Load ("Island/Soviet_munitions factory");
		m_Sovi_Storage = (Texture2D) Resources.Load ("Island/Soviet_storage");
		m_Un_Aerodrome = (Texture2D) Resources.Load ("Island/un_aerodrome");
		m_Un_Bunker = (Texture2D) Resources.Load ("Island/un_bunker");
		m_Un_Factory = (Texture2D) Resources.Load ("Island/un_factory");
		m_Un_MuFactory = (Texture2D) Resources.Load ("Island/un_munitions factory");
		m_Un_Storage = (Texture2D) Resources.Load ("Island/un_storage");
		m_Ger_Aerodrome = (Texture2D) Resources.Load ("Island/germany_aerodrome");
		m_Ger_Bunker = (Texture2D) Resources.Load ("Island/germany_bunker");
		m_Ger_Factory = (Texture2D) Resources.Load ("Island/germany_factory");
		m_Ger_MuFactory = (Texture2D) Resources.Load ("Island/germany_munitions factory");
		m_Ger_Storage = (Texture2D) Resources.Load ("Island/germany_storage");
		m_Jap_Aerodrome = (Texture2D) Resources.Load ("Island/japan_aerodrome");
		m_Jap_Bunker = (Texture2D) Resources.Load ("Island/japan_bunker");
		m_Jap_Factory = (Texture2D) Resources.Load ("Island/japan_factory");
		m_Jap_MuFactory = (Texture2D) Resources.Load ("Island/japan_munitions factory");
		m_Jap_Storage = (Texture2D) Resources.Load ("Island/japan_storage");
		
		Vector3 pos;
		Quaternion rot;
		
		// The value text sits 1.5 units up and 3.4 toward +z, tipped 90° about X.
		pos = new Vector3(transform.position.x,1.5f,transform.position.z + 3.4f);		// creat 3D ForceText
		rot = Quaternion.Euler(90f, 0f, 0f);
		m_Text3DOBjClone = Instantiate (m_Text3DObj, pos, rot) as GameObject;
		// Later methods use m_TextMeshClone with no null check, so m_Text3DObj must be assigned
		// for the base to work.
		if(m_Text3DOBjClone != null){
			m_TextMeshClone = m_Text3DOBjClone.GetComponent<TextMesh>();
			// Starts cyan as the default, which stays for any index outside 0 to 4.
			// SetChangeNation and AddVehicleList use the same colour table.
			m_TextMeshClone.renderer.material.color = new Color (0.4f, 1f, 1f, 1.0f);
			if(m_NationIndex == 0)
				m_TextMeshClone.renderer.material.color = new Color (0.4f, 1f, 1f, 1.0f);
			else if(m_NationIndex == 1)
				m_TextMeshClone.renderer.material.color = new Color (0f, 1f, 0f, 1.0f);
			else if(m_NationIndex == 2)
				m_TextMeshClone.renderer.material.color = new Color (1f, 1f, 1f, 1.0f);
			else if(m_NationIndex == 3)
				m_TextMeshClone.renderer.material.color = new Color (1f, 0.3f, 0.3f, 1.0f);
			else if(m_NationIndex == 4)
				m_TextMeshClone.renderer.material.color = new Color (1f, 0.8f, 0.1f, 1.0f);
			// From here on this string is the base's force count.
			m_TextMeshClone.text = m_SetTextName.ToString();
			m_TextMeshClone.transform.localScale = new Vector3 (4f,4f,1f);
		}

		pos = new Vector3(transform.position.x,1.2f,transform.position.z + 2.9f);
		rot = Quaternion.Euler(0f, 180f, 0f);
		m_HaloClone = Instantiate (m_HaloPrefab, pos, rot) as GameObject;
		if(m_HaloClone != null){
			m_HaloClone.renderer.material.color = new Color (0.2f, 0.2f, 0.2f, 1.0f);
		}
		
		// select unit halo
		pos = new Vector3(transform.position.x,-0.2f,transform.position.z);
		// Blue at 40% alpha just below the base, hidden at start. SetChangeNation hides it again.
		m_SelectGuideClone = Instantiate (m_SelectGuideObj, pos, Quaternion.identity) as GameObject;
		m_SelectGuideClone.renderer.material.color = new Color (0.0f, 0.0f, 1.0f, 0.4f);
		m_SelectGuideClone.active = false;
		
		float offset0_5 = 3.0f;
		m_RealLandRadius = 3.7f;
		// 3.7*2 + 3 = 10.4.
		float sizeLen = (m_RealLandRadius * 2) + offset0_5;
		
		m_SelectGuideClone.transform.localScale = new Vector3 (sizeLen, 0.2f, sizeLen);
		
		// target guide
		pos = new Vector3(transform.position.x,1f,transform.position.z);
		// All four rings share one position at height 1 and stay hidden until StartTarget turns
		// one on.
		m_TargetCombClone = Instantiate (m_TargetGuideObj, pos, Quaternion.identity) as GameObject;
		m_TargetCombClone.active = false;
		m_TargetSoviClone = Instantiate (m_TargetGuideObj, pos, Quaternion.identity) as GameObject;
		m_TargetSoviClone.active = false;
		m_TargetGerClone = Instantiate (m_TargetGuideObj, pos, Quaternion.identity) as GameObject;
		m_TargetGerClone.active = false;
		m_TargetJapClone = Instantiate (m_TargetGuideObj, pos, Quaternion.identity) as GameObject;
		m_TargetJapClone.active = false;
		
		// user guide
		m_UserRectClone = Instantiate (m_UserRectSelObj, pos, Quaternion.identity) as GameObject;
		// Starts at 12.4. Update shrinks it to 8.2 before it begins to blink.
		m_UserRectClone.transform.localScale = new Vector3 (sizeLen+2.0f, 0.2f, sizeLen+2.0f);
		m_UserRectClone.renderer.material.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		m_UserRectClone.active = false;
		// Blink state begins with a one-second period. Update restarts the countdown only when
		// this base belongs to the player.
		m_DivUShowTime = 1.0f;
		m_UShowTime = 0.0f;
		m_OldSubUShowTime = 1.0f;
		m_SubUShowTime = 1.0f;

		m_TimeOut = 0.0f;		// Target
		m_MoveSpeed = 3f;

		// With phases at 0, the first Update drops each below zero and wraps it to 1.
		m_NictationCount[0] = 0f;
		m_NictationCount[1] = 0f;
		m_NictationCount[2] = 0f;
		m_NictationCount[3] = 0f;
		m_NictationCount[4] = 0f;

	}
	void Update () {
		// First frame only: read the test difficulty and the player's nation from MainGameScript.
		if(m_StartOnce)
		{
			// Requires an object named exactly "Main Camera". If it is missing, GetComponent is
			// called on null.
			GameObject mainCam1 = GameObject.Find("Main Camera");
			MainGameScript main1 = (MainGameScript)mainCam1.GetComponent("MainGameScript");
			if(main1 != null)
			{
				// A positive test level overrides the difficulty: 2 or more gives hard, 1 gives
				// normal. The text is rewritten to the new value.
				if(0 < main1.m_TestDifficultyLevel)
				{
					if(2 <= main1.m_TestDifficultyLevel) {
						m_SetTextName = m_HardValue;
					} else if(1 == main1.m_TestDifficultyLevel) {
						m_SetTextName = m_NormalValue;
					} else {
						m_SetTextName = m_EasyValue;
					}
					m_TextMeshClone.text = m_SetTextName.ToString();
				}

				m_UserNationInx = main1.m_UserNation;
				// If the player owns this base, the highlight rectangle shows for 5.5 seconds.
				if(main1.m_UserNation == m_NationIndex)
				{
					m_DivUShowTime = 1.0f;
					m_UShowTime = 5.5f;
					m_UserRectClone.active = true;
				}
			}
			m_StartOnce = false;
		}
		else 
		{
			// The rectangle shrinks by 1.5 units per second. From 12.4 to the 8.2 limit takes 2.8
			// seconds, then it stays at 8.2 and blinks.
			if(m_UserRectClone.active)
			{
				Vector3 curScale = m_UserRectClone.transform.localScale;
				float cursVal = curScale.x - Time.deltaTime * 1.5f;
				float limVal = m_RealLandRadius * 2.0f + 0.8f;
				if(cursVal < limVal)
				{
					// Visible while at least half the current period remains, hidden for the
					// second half.
					double halfData = m_OldSubUShowTime / 2.0f;
					if(halfData <= m_SubUShowTime)
						m_UserRectClone.renderer.material.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
					else
						m_UserRectClone.renderer.material.color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
					
					m_SubUShowTime -= Time.deltaTime;
					if(m_SubUShowTime <= 0.0f)
					{
						// When a period ends, the next one is 1/m_DivUShowTime seconds and the
						// divisor grows by 1.
						double data2 = 1.0f / m_DivUShowTime; m_DivUShowTime += 1f;
						m_OldSubUShowTime = 1.0f * data2;
						m_SubUShowTime = 1.0f * data2;
					}
					
					cursVal = limVal;
				}
				m_UserRectClone.transform.localScale = new Vector3 (cursVal, 0.2f, cursVal);
				
				// The 5.5 seconds include the shrink phase, so the blinking lasts about 2.7
				// seconds before the rectangle hides.
				m_UShowTime -= Time.deltaTime;
				if(m_UShowTime <= 0.0f)
				{
					m_UserRectClone.active = false;
					m_UShowTime = 0.0f;
				}
			}
		}
		// Uses real time, so Time.timeScale has no effect here. On the first frame the difference
		// is the whole time since startup, because m_LastTimeOut starts at 0.
		double timeout = Time.realtimeSinceStartup;
		double data = timeout - m_LastTimeOut;
		m_LastTimeOut = timeout;
		m_TimeOut -= data;

		// Each ring's phase drops 0.7 per second and wraps from below 0 back to 1, a cycle of
		// about 1.43 seconds. The ring is opaque while the phase is above 0.5 and transparent
		// below. Only alpha changes, and this also runs while the ring is inactive.
		if(m_TargetCombClone != null)
		{
			Color data2 = m_TargetCombClone.renderer.material.color;
			float oldVal = m_NictationCount[0];
			oldVal -= Time.deltaTime * 0.7f;
			if(oldVal < 0.0f) oldVal = 1.0f;
			m_NictationCount[0] = oldVal;
			float setVal = oldVal;
			if(0.5f < oldVal)
				setVal = 1.0f;
			else
				setVal = 0.0f;

			m_TargetCombClone.renderer.material.color = new Color (data2.r,data2.g, data2.b, setVal);
		}

		if(m_TargetGerClone != null)
		{
			Color data2 = m_TargetGerClone.renderer.material.color;
			float oldVal = m_NictationCount[3];
			oldVal -= Time.deltaTime * 0.7f;
			if(oldVal < 0.0f) oldVal = 1.0f;
			m_NictationCount[3] = oldVal;
			float setVal = oldVal;
			if(0.5f <= oldVal)
				setVal = 1.0f;
			else
				setVal = 0.0f;
			
			m_TargetGerClone.renderer.material.color = new Color (data2.r,data2.g, data2.b, setVal);
		}

		if(m_TargetSoviClone != null)
		{
			Color data2 = m_TargetSoviClone.renderer.material.color;
			float oldVal = m_NictationCount[1];
			oldVal -= Time.deltaTime * 0.7f;
			if(oldVal < 0.0f) oldVal = 1.0f;
			m_NictationCount[1] = oldVal;
			float setVal = oldVal;
			if(0.5f <= oldVal)
				setVal = 1.0f;
			else
				setVal = 0.0f;
			
			m_TargetSoviClone.renderer.material.color = new Color (data2.r,data2.g, data2.b, setVal);
		}

		if(m_TargetJapClone != null)
		{
			Color data2 = m_TargetJapClone.renderer.material.color;
			float oldVal = m_NictationCount[4];
			oldVal -= Time.deltaTime * 0.7f;
			if(oldVal < 0.0f) oldVal = 1.0f;
			m_NictationCount[4] = oldVal;
			float setVal = oldVal;
			if(0.5f <= oldVal)
				setVal = 1.0f;
			else
				setVal = 0.0f;
			
			m_TargetJapClone.renderer.material.color = new Color (data2.r,data2.g, data2.b, setVal);
		}
		m_AliveUser = false;
		m_AliveEnemy = false;
		bool bUserNotMinus = true;
		bool bEnemyNotMinus = true;
		// Each unit is classed as player's or enemy before its arrival check, so units that arrive
		// this frame still count toward the alive flags.
		for(int i = 0;  i < m_MoveVehicleList.Count; ++i)
		{
			if(m_UserNationInx == m_MoveVehicleList [i].m_Nationindex) {
				m_AliveUser = true;
				if(0 < m_MoveVehicleList [i].m_MinusVal) 
					bUserNotMinus = false;
			} else {
				m_AliveEnemy = true;
				if(0 < m_MoveVehicleList [i].m_MinusVal) 
					bEnemyNotMinus = false;
			}

			// Uses scaled deltaTime, while the unit's arrival time came from distance divided by
			// m_MoveSpeed.
			m_MoveVehicleList [i].m_ArriveTime -= Time.deltaTime;
			
			if(m_MoveVehicleList [i].m_ArriveTime <= 0.0f)
			{
				m_MoveVehicleList [i].m_ArriveTime = 0.0f;

				// Throws if the text is not an integer.
				int iValue = int.Parse (m_TextMeshClone.text);

				// A unit of the base's own nation reinforces it: its value is added.
				if(m_MoveVehicleList [i].m_Nationindex == m_NationIndex){
					int setVal = iValue + m_MoveVehicleList [i].m_MinusVal;
					m_TextMeshClone.text = setVal.ToString();
				}
				else{
					Vector3 BoomPos;
					// Explosion lasts one second. Random.Range(0,10) returns 0 to 9, so values 6
					// to 9 play EXPLO1 (4 in 10 chance) and the rest play EXPLO2.
					if(m_MoveVehicleList [i].m_MinusVal > 0)
					{
						BoomPos = m_TextMeshClone.transform.position;
						BoomPos.z = BoomPos.z-3.0f;
						Destroy( Instantiate( Resources.Load( "Boom/BoomPrefab"),BoomPos,transform.rotation ) , 1.0f );
						if( Random.Range( 0,10 ) > 5 )
							GMain.GetInstance().PlayToSound( GAME_SND.SND_EXPLO1 );
						else
							GMain.GetInstance().PlayToSound( GAME_SND.SND_EXPLO2 );
					}
					// For example, a base holding 10 hit by 14 gives -4, so the sender takes the
					// base and the text shows 4. Hit by exactly 10, it gives 0 and the base turns
					// neutral (2) showing 0.
					int setVal = iValue - m_MoveVehicleList [i].m_MinusVal;
					int UseVal = setVal;
					if(setVal < 0)
					{
						UseVal = Mathf.Abs (setVal);
						SetChangeNation (m_MoveVehicleList [i].m_Nationindex);

						if(GMain.GetInstance().GetVibration() == 1)
						   iPhoneUtils.Vibrate();
					}
					else if(setVal == 0)
					{
						SetChangeNation (2);

						if(GMain.GetInstance().GetVibration() == 1)
						   iPhoneUtils.Vibrate();

					}
					m_TextMeshClone.text = UseVal.ToString();
				}
				
				// The unit's visuals are destroyed at once, before it is removed from the list.
				DestroyImmediate(m_MoveVehicleList [i].m_Text3DClone);
				DestroyImmediate(m_MoveVehicleList [i].m_HaloClone);
				DestroyImmediate(m_MoveVehicleList [i].m_TankClone);
				DestroyImmediate(m_MoveVehicleList [i].m_3DLineClone);
				// Removing from the list while iterating shifts later entries down; the index
				// steps back one so the loop's increment lands on the entry that moved into i.
				m_MoveVehicleList.Remove(m_MoveVehicleList [i]);
				i--;
			}
			else
			{
				// Text, tank and halo each move by direction * deltaTime * m_MoveSpeed in X and Z,
				// and each keeps its own height.
				Vector3 tPos = m_MoveVehicleList [i].m_Text3DClone.transform.position;
				Vector3 cPos = tPos + (m_MoveVehicleList [i].m_vDirPos * (Time.deltaTime * m_MoveSpeed));		// 구조체 안에.
				m_MoveVehicleList [i].m_Text3DClone.transform.position = new Vector3(cPos.x, tPos.y, cPos.z);

				Vector3 tPos1 = m_MoveVehicleList [i].m_TankClone.transform.position;
				Vector3 cPos1 = tPos1 + (m_MoveVehicleList [i].m_vDirPos * (Time.deltaTime * m_MoveSpeed));		// 구조체 안에.
				m_MoveVehicleList [i].m_TankClone.transform.position = new Vector3(cPos1.x, tPos1.y, cPos1.z);
				
				Vector3 tPosHalo = m_MoveVehicleList [i].m_HaloClone.transform.position;
				Vector3 cPosHalo = tPosHalo + (m_MoveVehicleList [i].m_vDirPos * (Time.deltaTime * m_MoveSpeed));		// 구조체 안에.
				m_MoveVehicleList [i].m_HaloClone.transform.position = new Vector3(cPosHalo.x, tPosHalo.y, cPosHalo.z);
			}
		}
		// The flags stay true only when some matching unit carried a positive value.
		if(m_AliveUser)
		{
			if(bUserNotMinus)
				m_AliveUser = false;
		}

		if(m_AliveEnemy)
		{
			if(bEnemyNotMinus)
				m_AliveEnemy = false;
		}

		m_NationVehicleCount [0] = 0;
		m_NationVehicleCount [1] = 0;
		m_NationVehicleCount [2] = 0;
		m_NationVehicleCount [3] = 0;
		m_NationVehicleCount [4] = 0;
		for(int i = 0;  i < m_MoveVehicleList.Count; ++i)
		{
			// Only active tanks count, so a ring hides when its nation's remaining tanks are
			// inactive.
			if(m_MoveVehicleList [i].m_TankClone.active)
			{
				if(m_MoveVehicleList [i].m_Nationindex == 0)
					m_NationVehicleCount [0]++;
				else if(m_MoveVehicleList [i].m_Nationindex == 1)
					m_NationVehicleCount [1]++;
				else if(m_MoveVehicleList [i].m_Nationindex == 2)
					m_NationVehicleCount [2]++;
				else if(m_MoveVehicleList [i].m_Nationindex == 3)
					m_NationVehicleCount [3]++;
				else if(m_MoveVehicleList [i].m_Nationindex == 4)
					m_NationVehicleCount [4]++;
			}
		}

		// Neutral (index 2) has no ring to hide.
		if(m_NationVehicleCount [0] == 0)
			m_TargetCombClone.active = false;
		if(m_NationVehicleCount [1] == 0)
			m_TargetSoviClone.active = false;
		if(m_NationVehicleCount [3] == 0)
			m_TargetGerClone.active = false;
		if(m_NationVehicleCount [4] == 0)
			m_TargetJapClone.active = false;
	}

	/// <summary>
	/// Sends a unit carrying a_ShareNum from a_StartPos to a_EndPos, using only X and Z. Start and
	/// end closer than 0.1 add the value to this base at once, whatever the nation. Otherwise the
	/// unit arrives after (distance - 2.2) / m_MoveSpeed seconds, never less than 0. For example, a
	/// distance of 14.2 at speed 3 gives 4 seconds.
	/// </summary>
	public void AddVehicleList(int a_ShareNum, Vector3 a_StartPos, Vector3 a_EndPos, int a_Nationindex)
	{
		Vector3 setStartPos = new Vector3(a_StartPos.x, 0.0f, a_StartPos.z);
		Vector3 setEndPos = new Vector3(a_EndPos.x, 0.0f, a_EndPos.z);

		float dis = Vector3.Distance(setEndPos, setStartPos);
		// This shortcut adds even when a_Nationindex differs from the owner, and creates no unit.
		if(dis < 0.1f) {
			int iValue = int.Parse (m_TextMeshClone.text);
			iValue += a_ShareNum;
			m_TextMeshClone.text = iValue.ToString ();
			return;
		}
		
		MoveVehicle_Info AddData = new MoveVehicle_Info ();
		AddData.m_MinusVal = a_ShareNum;
		// The unit stops 2.2 short of the centre.
		float moveDis= dis - 2.2f;
		if(moveDis < 0.0f) moveDis = 0.0f;
		AddData.m_ArriveTime = moveDis / m_MoveSpeed;
		
		Vector3 dir = (setEndPos - setStartPos);
		dir.Normalize ();
		
		Vector3 pos = setStartPos;
		Vector3 rePos = new Vector3(pos.x, 1.8f, pos.z);
		Quaternion rot = Quaternion.Euler(0f, 180f, 0f);
		AddData.m_TankClone = Instantiate (m_TankPrefab, rePos, rot) as GameObject;
		// Picks the sprite tier by size: under 20 uses group 0 at scale 5, 20 to 29 uses group 1
		// at scale 7, and 30 or more uses group 2 at scale 8.5. The two larger tiers animate twice
		// as fast. Without AnimationScript the prefab's own scale stays.
		AnimationScript animation = (AnimationScript) AddData.m_TankClone.GetComponent ("AnimationScript");
		if (animation != null) {
			animation.SetImageGroup (0, 1);
			if(a_ShareNum < 20) {
				animation.SetImageGroup (a_Nationindex, 0);
				AddData.m_TankClone.transform.localScale = new Vector3 (5.0f, 1.0f, 5.0f);	// 트럭 객체.
				animation.m_EachTickDelay = 0.1f;
			}
			else if(20 <= a_ShareNum && a_ShareNum < 30){
				animation.SetImageGroup (a_Nationindex, 1);
				AddData.m_TankClone.transform.localScale = new Vector3 (7.0f, 1.0f, 7.0f);	// 트럭 객체.
				animation.m_EachTickDelay = 0.05f;
			}
			else if(30 <= a_ShareNum){
				animation.SetImageGroup (a_Nationindex, 2);
				AddData.m_TankClone.transform.localScale = new Vector3 (8.5f, 1.0f, 8.5f);	// 트럭 객체.
				animation.m_EachTickDelay = 0.05f;
			}
		}
		
		// A unit heading toward -x flips its texture horizontally. Any other heading resets the
		// scale to normal.
		if (a_EndPos.x < a_StartPos.x) {
			Vector2 texScale = Vector2.zero;
			texScale.x = -1.0f; texScale.y = 1.0f;
			GameObject obj1 = AddData.m_TankClone;
			obj1.renderer.material.SetTextureScale ("_MainTex", texScale);
		} else {
			Vector2 texScale = Vector2.zero;
			texScale.x = 1.0f; texScale.y = 1.0f;
			GameObject obj1 = AddData.m_TankClone;
			obj1.renderer.material.SetTextureScale ("_MainTex", texScale);
		}

		// The halo and text ride 2.7 toward +z above the tank, with the text at 2.2 just above the
		// halo at 1.9.
		Vector3 pos2 = new Vector3(pos.x, 1.9f, pos.z + 2.7f);
		Quaternion rot2 = Quaternion.Euler(0f, 180f, 0f);
		AddData.m_HaloClone = Instantiate (m_CircleHaloPrefab, pos2, rot2) as GameObject;
		AddData.m_HaloClone.renderer.material.color = new Color (0.2f, 0.2f, 0.2f, 0.8f);

		Vector3 pos3 = new Vector3(pos.x, 2.2f, pos.z + 2.7f);
		Quaternion rot3 = Quaternion.Euler(90f, 0f, 0f);
		AddData.m_Text3DClone = Instantiate (m_Text3DObj, pos3, rot3) as GameObject;
		TextMesh TextMeshData = AddData.m_Text3DClone.GetComponent<TextMesh>();
		// The label shows the carried value, coloured by the sending nation.
		TextMeshData.text = a_ShareNum.ToString ();
		TextMeshData.renderer.material.color = new Color (0.4f, 1f, 1f, 1.0f);
		if(a_Nationindex == 0)
			TextMeshData.renderer.material.color = new Color (0.4f, 1f, 1f, 1.0f);
		else if(a_Nationindex == 1)
			TextMeshData.renderer.material.color = new Color (0f, 1f, 0f, 1.0f);
		else if(a_Nationindex == 2)
			TextMeshData.renderer.material.color = new Color (1f, 1f, 1f, 1.0f);
		else if(a_Nationindex == 3)
			TextMeshData.renderer.material.color = new Color (1f, 0.3f, 0.3f, 1.0f);
		else if(a_Nationindex == 4)
			TextMeshData.renderer.material.color = new Color (1f, 0.8f, 0.1f, 1.0f);
		TextMeshData.transform.localScale = new Vector3 (4f,4f,1f);
		
		AddData.m_Nationindex = a_Nationindex;
		AddData.m_vStartPos = setStartPos;
		AddData.m_vEndPos = setEndPos;
		AddData.m_vDirPos = dir;
		m_MoveVehicleList.Add(AddData);
	}

	/// <summary>
	/// Shows the ring for a nation and seeds its blink phase by how many rings are already on: 0
	/// gives 1, 1 gives 0.18, 2 gives 0.39, 3 gives 0.57, and 4 leaves 1, so rings shown together
	/// blink out of step. The count includes this nation's own ring if it is already on. Index 2 or
	/// any unknown index shows no ring but still restarts m_TimeOut.
	/// </summary>
	public void StartTarget(int a_Nationindex)
	{
		int iTargetCount = 0;
		if (m_TargetCombClone.active)
			++iTargetCount;
		if (m_TargetGerClone.active)
			++iTargetCount;
		if (m_TargetSoviClone.active)
			++iTargetCount;
		if (m_TargetJapClone.active)
			++iTargetCount;

		float rate = 1.0f;
		if (iTargetCount == 0)
			rate = 1.0f;
		else if (iTargetCount == 1)
			rate = 0.18f;
		else if (iTargetCount == 2)
			rate = 0.39f;
		else if (iTargetCount == 3)
			rate = 0.57f;

		// 3.7*2 + 1.5 = 8.9.
		float setVal = m_RealLandRadius * 2 + 1.5f;
		if (a_Nationindex == 0) {
			m_NictationCount[0] = rate;
			m_TargetCombClone.renderer.material.color = new Color (0.5f, 0.8f, 1.0f, 1.0f);
			setVal = m_RealLandRadius * 2 + 1.5f;
			m_TargetCombClone.transform.localScale = new Vector3 (setVal, 0.2f, setVal);
			m_TargetCombClone.active = true;
		} else if (a_Nationindex == 3) {
			m_NictationCount[3] = rate;
			setVal = m_RealLandRadius * 2 + 1.5f;
			m_TargetGerClone.renderer.material.color = new Color (1f, 0f,0f, 1.0f);
			m_TargetGerClone.transform.localScale = new Vector3 (setVal, 0.2f, setVal);
			m_TargetGerClone.active = true;
		} else if (a_Nationindex == 1) {
			m_NictationCount[1] = rate;
			setVal = m_RealLandRadius * 2 + 1.5f;
			m_TargetSoviClone.renderer.material.color = new Color (0.2f, 1f, 0.2f, 1.0f);
			m_TargetSoviClone.transform.localScale = new Vector3 (setVal, 0.2f, setVal);
			m_TargetSoviClone.active = true;
		} else if (a_Nationindex == 4) {
			m_NictationCount[4] = rate;
			setVal = m_RealLandRadius * 2 + 1.5f;
			m_TargetJapClone.renderer.material.color = new Color (1f, 1f, 0f, 1.0f);
			m_TargetJapClone.transform.localScale = new Vector3 (setVal, 0.2f, setVal);
			m_TargetJapClone.active = true;
		}
		m_TimeOut = 4.0f;
	}

	/// <summary>
	/// Gives the base to a_Nationindex by recolouring the text, swapping the base texture for the
	/// nation and kind, resetting the halo and hiding the select guide. The force number is left
	/// unchanged.
	/// </summary>
	public void SetChangeNation(int a_Nationindex)
	{
		m_NationIndex = a_Nationindex;
		m_TextMeshClone.renderer.material.color = new Color (0.4f, 1f, 1f, 1.0f);
		if(m_NationIndex == 0)
			m_TextMeshClone.renderer.material.color = new Color (0.4f, 1f, 1f, 1.0f);
		else if(m_NationIndex == 1)
			m_TextMeshClone.renderer.material.color = new Color (0f, 1f, 0f, 1.0f);
		else if(m_NationIndex == 2)
			m_TextMeshClone.renderer.material.color = new Color (1f, 1f, 1f, 1.0f);
		else if(m_NationIndex == 3)
			m_TextMeshClone.renderer.material.color = new Color (1f, 0.3f, 0.3f, 1.0f);
		else if(m_NationIndex == 4)
			m_TextMeshClone.renderer.material.color = new Color (1f, 0.8f, 0.1f, 1.0f);
		
		// The combined texture is set first as a fallback, so a nation index outside 0 to 4 still
		// shows the combined texture for this base kind.
		if(m_BaseCampKind == 0) // Bunk0_Stog1_Fact2_MFact3_Air4
			renderer.material.SetTexture("_MainTex", m_Com_Bunker);	// combined
		else if(m_BaseCampKind == 1)
			renderer.material.SetTexture("_MainTex", m_Com_Storage);	// combined
		else if(m_BaseCampKind == 2)
			renderer.material.SetTexture("_MainTex", m_Com_Factory);	// combined
		else if(m_BaseCampKind == 3)
			renderer.material.SetTexture("_MainTex", m_Com_MuFactory);	// combined	
		else if(m_BaseCampKind == 4)
			renderer.material.SetTexture("_MainTex", m_Com_Aerodrome);	// combined

		if(m_NationIndex == 0)		//0:Combined, 1:Soviet Union, 2:Neutral, 3:Wehrmacht, 4:Japan
		{
			if(m_BaseCampKind == 0) // Bunk0_Stog1_Fact2_MFact3_Air4
				renderer.material.SetTexture("_MainTex", m_Com_Bunker);	// combined
			else if(m_BaseCampKind == 1)
				renderer.material.SetTexture("_MainTex", m_Com_Storage);	// combined
			else if(m_BaseCampKind == 2)
				renderer.material.SetTexture("_MainTex", m_Com_Factory);	// combined
			else if(m_BaseCampKind == 3)
				renderer.material.SetTexture("_MainTex", m_Com_MuFactory);	// combined	
			else if(m_BaseCampKind == 4)
				renderer.material.SetTexture("_MainTex", m_Com_Aerodrome);	// combined
		}
		else if(m_NationIndex == 1)
		{
			if(m_BaseCampKind == 0)
				renderer.material.SetTexture("_MainTex", m_Sovi_Bunker);
			else if(m_BaseCampKind == 1)
				renderer.material.SetTexture("_MainTex", m_Sovi_Storage);
			else if(m_BaseCampKind == 2)
				renderer.material.SetTexture("_MainTex", m_Sovi_Factory);
			else if(m_BaseCampKind == 3)
				renderer.material.SetTexture("_MainTex", m_Sovi_MuFactory);
			else if(m_BaseCampKind == 4)
				renderer.material.SetTexture("_MainTex", m_Sovi_Aerodrome);
		}
		else if(m_NationIndex == 2)
		{
			if(m_BaseCampKind == 0)
				renderer.material.SetTexture("_MainTex", m_Un_Bunker);
			else if(m_BaseCampKind == 1)
				renderer.material.SetTexture("_MainTex", m_Un_Storage);
			else if(m_BaseCampKind == 2)
				renderer.material.SetTexture("_MainTex", m_Un_Factory);
			else if(m_BaseCampKind == 3)
				renderer.material.SetTexture("_MainTex", m_Un_MuFactory);
			else if(m_BaseCampKind == 4)
				renderer.material.SetTexture("_MainTex", m_Un_Aerodrome);
		}
		else if(m_NationIndex == 3)
		{
			if(m_BaseCampKind == 0)
				renderer.material.SetTexture("_MainTex", m_Ger_Bunker);
			else if(m_BaseCampKind == 1)
				renderer.material.SetTexture("_MainTex", m_Ger_Storage);
			else if(m_BaseCampKind == 2)
				renderer.material.SetTexture("_MainTex", m_Ger_Factory);
			else if(m_BaseCampKind == 3)
				renderer.material.SetTexture("_MainTex", m_Ger_MuFactory);
			else if(m_BaseCampKind == 4)
				renderer.material.SetTexture("_MainTex", m_Ger_Aerodrome);
		}
		else if(m_NationIndex == 4)
		{
			if(m_BaseCampKind == 0)
				renderer.material.SetTexture("_MainTex", m_Jap_Bunker);
			else if(m_BaseCampKind == 1)
				renderer.material.SetTexture("_MainTex", m_Jap_Storage);
			else if(m_BaseCampKind == 2)
				renderer.material.SetTexture("_MainTex", m_Jap_Factory);
			else if(m_BaseCampKind == 3)
				renderer.material.SetTexture("_MainTex", m_Jap_MuFactory);
			else if(m_BaseCampKind == 4)
				renderer.material.SetTexture("_MainTex", m_Jap_Aerodrome);
		}

		// The halo goes back to its Awake grey.
		m_HaloClone.renderer.material.color = new Color (0.2f, 0.2f, 0.2f, 1.0f);
		m_SelectGuideClone.active = false;
	}


}
