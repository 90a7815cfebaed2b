/*
 * Runs one match of an island-capture game. Awake and Start fix the difficulty, build or replay a
 * random map, collect the tagged islands and size the AI scratch arrays to that list. Each Update
 * grows troop counts, ends the match when a side is gone, turns clicks, drags and skill drops into
 * sends, runs EnemyAIType2 or EnemyAIType3 and settles vehicle collisions; OnGUI draws the drag
 * box, play time and reward. Troop counts are integer text in each island's TextMesh, parsed and
 * rewritten at every step. Positions in m_ForceIslandList act as island indices everywhere.
 */
using UnityEngine;

public class MainGameScript : MonoBehaviour {
	// < InputBoxBar
	public bool		GameMust_Test_ZeroValue = true;
	/// <summary>
	/// Start overwrites this with the single bit of the MyIsland layer, so the inspector value does
	/// not survive into play.
	/// </summary>
	[HideInInspector]
	public LayerMask	m_layerMask = -1;

	/// <summary>
	/// One white pixel made in Start; OnGUI stretches it over the drag rectangle at 20% alpha.
	/// </summary>
	private Texture2D	bgImage;
	/// <summary>
	/// Drag rectangle. Update feeds it corner points while the button is held, OnGUI draws its
	/// m_DrawRect, and on release its m_LineLength decides whether the gesture counts as a box
	/// selection (above 2) or a plain click.
	/// </summary>
	private Box_Info	m_MyBox0;
	/// <summary>
	/// Saved at the top of OnGUI and restored at its end so the colour set for the drag box does
	/// not carry into later GUI calls.
	/// </summary>
	private Color		m_OldGuiCol = Color.white;
	/// <summary>
	/// Screen position where the current press began, the fixed corner of the drag box; it is reset
	/// on every press and release.
	/// </summary>
	private Vector3		m_OldCursorPos = Vector3.zero;
	// InputBoxBar >

	// < AI
	private EnemyAIValue m_EnemyAIBase;		// AI 불변의 고정값
	/// <summary>
	/// Start derives this from m_EnemyAIBase and m_Difficulty; both AI planners read its cycle
	/// lengths and probabilities on every attack cycle.
	/// </summary>
	private EnemyAIValue m_EnemyAIValue;	// AI 난이도에 따른 변화값
	/// <summary>
	/// One entry per nation index 0..4. Every ForceScript.m_NationIndex is used directly as an
	/// index into this array, so island nations must stay in that range.
	/// </summary>
	private EnemyAIPattern[] m_EachNationAI = new EnemyAIPattern[5];
	/// <summary>
	/// Real time of the previous AI call; each call adds the gap since then to m_GoAICount and to
	/// every enemy nation's attack timer.
	/// </summary>
	private double	m_LastTimeOut;
	/// <summary>
	/// Warm-up accumulator: the planners return at once until it reaches 7 seconds, then it is
	/// pinned at 7.1 so every later call goes through.
	/// </summary>
	private double	m_GoAICount;
	/// <summary>
	/// How many front entries of m_ForSortForce hold the planning nation's real bases.
	/// </summary>
	private int		m_LiveSortCount;
	/// <summary>
	/// The planning nation's own bases with their troop counts, sorted largest first by MyCompare.
	/// </summary>
	private ForSortArray[] m_ForSortForce;
	private int		m_CopySortCount;
	/// <summary>
	/// Copy of m_ForSortForce made for one target at a time, with each base's squared XZ distance
	/// to that target added.
	/// </summary>
	private ForSortArray[] m_ForSortCopyIs;
	/// <summary>
	/// Number of capturable targets found in the current planning pass; m_GoAttackNum,
	/// m_CandidateEInx, m_CandidateEValue and m_EachCandidateEm are filled in step at this index.
	/// </summary>
	private int		m_CandidateECount;
	private int[]	m_GoAttackNum;
	private int[]	m_CandidateEInx;
	private int[]	m_CandidateEValue;
	/// <summary>
	/// Per candidate target, the sending bases strongest first and the sum of their squared
	/// distances to the target, which the planners compare as a nearness score.
	/// </summary>
	private EachEmArray[] m_EachCandidateEm;
	// AI엔 루프횟수가 많아서 스크립트 변수로 선언해서 사용한다.

	private double m_BeforeMonitTerm;
	/// <summary>
	/// Time of the latest user send; m_BeforeMonitTerm holds the gap before that one. EnemyAIType2
	/// skips its random extra delay when both gaps are under 2 seconds.
	/// </summary>
	private double m_LastMonitTime;

	/// <summary>
	/// Time of the last user click that really moved troops; another send needs more than one
	/// second since this.
	/// </summary>
	private double m_LastAttackTime;

	/// <summary>
	/// Seconds between +1 growth steps for island kinds 4, 3, 2, 1 and 0 in that order. The
	/// planners divide a predicted travel time by the same delay to estimate how many units grow
	/// before an attack lands.
	/// </summary>
	private float m_BestBigDelay	= 1.2f;
	private float m_BigDelay		= 1.6f;
	private float m_SmallDelay		= 2.0f;
	private float m_BestSmallDelay	= 2.4f;
	private float m_MiniDelay		= 2.8f;

	public  bool Comb_0___Sovi_1	= true;
	/// <summary>
	/// Nation index of the player. Random maps set it to the drawn 0 or 1, and the affinity setup
	/// in Start marks exactly this index as the user.
	/// </summary>
	public  int m_UserNation		= 0;
	[HideInInspector]
	public int m_Difficulty		= 100;

	/// <summary>
	/// Copied into m_Difficulty by Awake from the mode level, or by Start when
	/// m_TestDifficultyLevel is above zero.
	/// </summary>
	public int m_EasyDifficulty		= 100;
	public int m_NormalDifficulty	= 100;
	public int m_HardDifficulty		= 100;
	/// <summary>
	/// Per target-nation thresholds used only by EnemyAIType2; Start fills all five with 100000 and
	/// each planning pass overwrites entries 1, 3 and 4.
	/// </summary>
	private int[] m_CheckMinVal = new int[5];
	private float[] m_CheckDist = new float[5];
	// AI >

	// < Test Tick ( Atk->Extra & Extra->Atk & Atk->Extra->Atk )
	public int	m_TestDifficultyLevel;
	// Test Tick >

	// < Search Objects
	private GameObject[] m_ForceIslandList;
	// Search Objects >
	private bool		m_OneTwoStepState;

	/// <summary>
	/// Set when Android pauses the app and the music is stopped; the next key press once this
	/// component runs again restarts the current BGM.
	/// </summary>
	private bool		m_bPause;

	private GameObject m_RefMapObj;
	/// <summary>
	/// Null means a fixed scene map: only then are the skill icons built, skill presses accepted
	/// and the background chosen from the scene name.
	/// </summary>
	private RandomMapScript m_RandomMapCs;
	/// <summary>
	/// Holds whichever island Instantiate produced last during placement, whatever its faction.
	/// </summary>
	private GameObject	m_CloneUserIsland;
	/// <summary>
	/// 0 easy, 1 normal, 2 hard, 3 crazy. Below 2 Update runs EnemyAIType2, otherwise EnemyAIType3,
	/// and the random-stage reward depends on it as well.
	/// </summary>
	private int			m_RanDifficulty;	// 0, 1, 2*, 3*
	private Texture2D	m_LabelImage;
	private GUIStyle	m_HelpTxtStyle;
	private GUIStyle	m_ResultTxtStyle;

	/// <summary>
	/// Skill item counts loaded from GMain; each use lowers one, writes it back through the
	/// matching setter and saves with WriteFile.
	/// </summary>
	private int m_AkItemCount;
	private int m_AddArmyCount;
	private int m_HiddenCount;

	/// <summary>
	/// 0 and 1 select the two text variants in Update and OnGUI; any other value leaves those
	/// labels at their defaults.
	/// </summary>
	private	int m_iLanguage;

	private GUIStyle m_GUITextStyle;
	private Rect m_GUIRect;
	private Matrix4x4 m_OldMainMat;
	/// <summary>
	/// Scales the 800x480 layout space onto the real screen; OnGUI multiplies it by a further 1.2.
	/// </summary>
	private Matrix4x4 m_uiMainMat;
	private float m_ScaleGUIOffset = 1.2f;

	/// <summary>
	/// Coloured circle that follows the cursor while a skill is held and no valid target is under
	/// it.
	/// </summary>
	private GameObject m_SkillHaloObj;
	/// <summary>
	/// Target mark over a valid island while a skill is dragged. Update hides it at the top of each
	/// frame and shows it again only on a hit, so a missed frame clears it.
	/// </summary>
	private GameObject m_MarkSkillHaloObj;
	private Texture2D	m_NuclearSelImg;
	/// <summary>
	/// At most one of these is set per press, because each later icon test requires the earlier
	/// flags to be false.
	/// </summary>
	private bool m_PickAttack;
	private bool m_PickAddArmy;
	private bool m_PickHidden;
	/// <summary>
	/// Last pointer position in 800x480 space with y measured from the top; the release handler
	/// aims the skill here rather than at the release point.
	/// </summary>
	private Vector2 m_PickSkillPos;
	/// <summary>
	/// Ring around the island under a dragged skill, sized to the island's diameter plus 3 world
	/// units.
	/// </summary>
	private GameObject m_SSelectRect;
	private Texture2D m_BoomMark;
	private Texture2D m_AirArmyMark;

	/// <summary>
	/// Count labels next to the three skill icons on fixed maps, refreshed from the item counts
	/// every frame.
	/// </summary>
	private GameObject m_ATText3DNumObj;
	private GameObject m_AAText3DNumObj;
	private GameObject m_HDText3DNumObj;
	private TextMesh m_ATVText3DMesh;
	private TextMesh m_AAVText3DMesh;
	private TextMesh m_HDVText3DMesh;

	/// <summary>
	/// Play time as HH:MM:SS, rebuilt every frame and drawn by OnGUI.
	/// </summary>
	private string	strPlayTime;
	/// <summary>
	/// Time.time when Start ran. Time.time does not advance while timeScale is 0, so paused time is
	/// not counted.
	/// </summary>
	private float	m_fPlayTime;

	/// <summary>
	/// 1 to 3 medals, recomputed every frame from play time; OnGUI draws that many on fixed stages.
	/// </summary>
	private int		m_iMedalCount;
	private Texture2D	m_imgMedalBG;
	private Texture2D	m_imgMedal;
	/// <summary>
	/// Horizontal offset of the medal strip, chosen per platform and language in Start and again in
	/// ResetLanguage.
	/// </summary>
	private float	m_fMedalOffset = 130.0f;

	/// <summary>
	/// Background paths for random maps; the drawn index 0..5 is stored so a replayed stage shows
	/// the same background.
	/// </summary>
	private string[] m_MapPathName;

	/// <summary>
	/// Set on the hardest mode; Start then forces m_RanDifficulty to 3, which selects EnemyAIType3
	/// and its hard rules.
	/// </summary>
	private bool m_CrazyMode;

	//==================================================================================================
	private static int MyCompare(ForSortArray a_XX, ForSortArray a_YY) {
		return a_YY.m_Value.CompareTo(a_XX.m_Value);		// 내림차순
	}

	/// <summary>
	/// Orders entries from the smallest m_Distance to the largest.
	/// </summary>
	private static int DistCompare(ForSortArray a_XX, ForSortArray a_YY) {
		return a_XX.m_Distance.CompareTo(a_YY.m_Distance);
	}

	//==================================================================================================
	void Awake() {
		// Mode level sets the difficulty only for fixed stages; random stages keep m_Difficulty
		// until Start reads the random difficulty. Mode 2 or above also turns on crazy mode.
		bool bRandomStage = GMain.GetInstance().m_isRandomStage;
		if (false == bRandomStage) {
			int iModeLevel = GMain.GetInstance().m_iModeLevel;
			if ((int)GAME_MODE.GM_HARD <= iModeLevel) {	// GMain.Hard : 2
				m_Difficulty = m_HardDifficulty;
				m_CrazyMode = true;
			}
			else if ((int)GAME_MODE.GM_NORMAL == iModeLevel) {	// GMain.Normal : 1
				m_Difficulty = m_NormalDifficulty;
			}
			else {	// GMain.Easy : 0
				m_Difficulty = m_EasyDifficulty;
			}
		}
		// PauseMenuScript is added once here; Update and OnApplicationPause later enable it while
		// disabling this component.
		if (Application.isPlaying) {
			gameObject.AddComponent<PauseMenuScript>();
		}
	}
	/// <summary>
	/// Builds the match in a set order: text styles, map and islands, the tagged island list, AI
	/// tables sized to that list, skill icons, then rewards. The island search must follow
	/// placement, because islands created later are never seen by the AI tables.
	/// </summary>
	void Start() {
		m_iLanguage = GMain.GetInstance().GetLanguage();

		// A test level above zero overrides Awake: 1 gives normal, 2 or more gives hard with crazy
		// mode.
		if (0 < m_TestDifficultyLevel) {
			if (2 <= m_TestDifficultyLevel) {	// GMain.Hard : 2
				m_Difficulty = m_HardDifficulty;
				m_CrazyMode = true;
			}
			else if (1 == m_TestDifficultyLevel) {	// GMain.Normal : 1
				m_Difficulty = m_NormalDifficulty;
			}
			else {	// GMain.Easy : 0
				m_Difficulty = m_EasyDifficulty;
			}
		}

		GMain gMain = GMain.GetInstance();
		// True when a random stage is being replayed. Every random draw below is then read back
		// from the GetRandStageInfo lists by index instead of drawn and appended, so reads must
		// come in the same order and number as the original writes.
		bool bRandomStage = gMain.m_bRandRestart;

		// The help label background is one tinted, half-transparent pixel, created only if none is
		// set yet.
		if (false == m_LabelImage) {
			m_LabelImage = new Texture2D(1, 1);
			Color labelColor = new Color(0.26f, 0.60f, 1.0f, 0.4f);
			m_LabelImage.SetPixel(0, 0, labelColor);
			m_LabelImage.Apply();
		}
		m_HelpTxtStyle = new GUIStyle();
		m_HelpTxtStyle.normal.textColor = Color.white;
		m_HelpTxtStyle.normal.background = m_LabelImage;
		m_HelpTxtStyle.font = (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
		// Medal offset depends on platform and language; ResetLanguage repeats these values, so
		// both places must change together.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			m_HelpTxtStyle.alignment = TextAnchor.UpperRight;
			m_HelpTxtStyle.padding.right = 10;

			if (m_iLanguage == 0) {
				m_fMedalOffset = 130.0f;
			} else if (m_iLanguage == 1) {
				m_fMedalOffset = 165.0f;
			}
		} else {
			m_HelpTxtStyle.alignment = TextAnchor.UpperLeft;
			m_HelpTxtStyle.padding.left = 10;

			if (m_iLanguage == 0) {
				m_fMedalOffset = 130.0f;
			} else if (m_iLanguage == 1) {
				m_fMedalOffset = 140.0f;
			}
		}

		//------------------------------------------------------------------------
		m_ResultTxtStyle = new GUIStyle();
		m_ResultTxtStyle.normal.textColor = Color.white;
		m_ResultTxtStyle.font = (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
		m_ResultTxtStyle.alignment = TextAnchor.UpperLeft;
		//------------------------------------------------------------------------

		m_RandomMapCs = null;
		// Found by name; the random-map branch runs only when this object exists and carries
		// RandomMapScript.
		m_RefMapObj = GameObject.Find("MainLandPrefab");
		m_RanDifficulty = 0;
		// Island kind
		// 0: Bunk
		// 1: Storage
		// 2: Factory
		// 3: MuFactory
		// 4: Air Base
		if (null != m_RefMapObj) {
			// On iPhone the map is stretched for screens narrower than 3:2. For 1024x768, 384 * 3
			// = 1152 exceeds 1024, giving the larger map and orthographic size 24; for 960x640,
			// 320 * 3 = 960 is not greater than 960, giving the 60 x 42 map.
			if(Application.platform == RuntimePlatform.IPhonePlayer) {
				int iWidth	= Screen.width;
				int iHeight	= Screen.height;
				int iStand = iHeight / 2;
				if (iWidth < (iStand * 3)) {
					Camera mainCamera = Camera.main;
					mainCamera.orthographicSize = 24.0f;
					m_RefMapObj.transform.localScale = new Vector3(68.0f , 1.0f , 48.0f);
				} else {
					m_RefMapObj.transform.localScale = new Vector3(60.0f , 1.0f , 42.0f);
				}
			}

			m_RandomMapCs = (RandomMapScript)m_RefMapObj.GetComponent("RandomMapScript");
			if(null != m_RandomMapCs) {
				m_MapPathName = new string[6];
				m_MapPathName[0] = "Background/cwk/00";
				m_MapPathName[1] = "Background/cwk/01";
				m_MapPathName[2] = "Background/cwk/07";
				m_MapPathName[3] = "Background/cwk/09";
				m_MapPathName[4] = "Background/cwk/18";
				m_MapPathName[5] = "Background/cwk/19";

				int iRandomMapInx = 0;
				// A fresh draw uses Random.Range(0, 6), whose integer upper bound is exclusive,
				// giving 0..5, and stores the result for replay.
				if (bRandomStage) {
					iRandomMapInx = gMain.GetRandStageInfo().iRandomSelMapInx;
				} else {
					iRandomMapInx = Random.Range(0, 6);
					if (5 < iRandomMapInx) {
						iRandomMapInx = 0;
					}
					gMain.GetRandStageInfo().iRandomSelMapInx = iRandomMapInx;
				}
				Texture2D randomMap = (Texture2D)Resources.Load(m_MapPathName[iRandomMapInx]);
				m_RefMapObj.renderer.material.SetTexture("_MainTex", randomMap);


				// Hard and crazy also raise m_Difficulty to 120 and 130, which feeds the AI
				// formulas later in Start.
				int iRanDifficulty = 0;
				iRanDifficulty = gMain.GetRandomDifficulty();
				if (0 == iRanDifficulty) {
					m_RanDifficulty = 0;	//  0 : Easy
				} else if (1 == iRanDifficulty) {
					m_RanDifficulty = 1;	//  1 : Normal
				} else if (2 == iRanDifficulty) {
					m_RanDifficulty = 2;	//  2* : Hard
					m_Difficulty = 120;
				} else if(3 == iRanDifficulty) {
					m_RanDifficulty = 3;	//  3* : Crazy
					m_Difficulty = 130;
				}

				m_RandomMapCs.InitRandMap(10.0f, 66.0f, 40.0f);
				int iRanCombORSovi;
				int iRanUserCount;
				int iRanEnemyCount;
				int iRanNeutralCount;
				// Fresh draws give 1 or 2 user islands, 1 or 2 enemies and 4..10 neutrals; hard
				// forces one enemy and crazy two, both with 8..11 neutrals. The results are stored
				// for replay.
				if (bRandomStage) {
					iRanCombORSovi		= gMain.GetRandStageInfo().iRanCombORSovi;
					iRanUserCount		= gMain.GetRandStageInfo().iRanUserCount;
					iRanEnemyCount		= gMain.GetRandStageInfo().iRanEnemyCount;
					iRanNeutralCount	= gMain.GetRandStageInfo().iRanNeutralCount;
				} else {
					iRanCombORSovi		= Random.Range(0, 2);
					iRanUserCount		= Random.Range(1, 3);		// min : 1, max : 3(no include)
					iRanEnemyCount		= Random.Range(1, 3);
					iRanNeutralCount	= Random.Range(4, 11);

					if (2 == m_RanDifficulty) {
						iRanEnemyCount =  1;
						iRanNeutralCount = Random.Range(8, 12);
					} else if (3 == m_RanDifficulty) {
						iRanEnemyCount = 2;
						iRanNeutralCount = Random.Range(8, 12);
					}

					gMain.GetRandStageInfo().iRanCombORSovi = iRanCombORSovi;
					gMain.GetRandStageInfo().iRanUserCount = iRanUserCount;
					gMain.GetRandStageInfo().iRanEnemyCount = iRanEnemyCount;
					gMain.GetRandStageInfo().iRanNeutralCount = iRanNeutralCount;
				}

				// Islands are placed only for positions with x above -10000, the value vecPos
				// starts with.
				Vector2 vecPos = new Vector2(-10000.0f, -10000.0f);
				m_UserNation = iRanCombORSovi;
				int iUserTotalValCount = 0;
				// User islands: kind drawn from 0..4 and stored, nation set to the user's,
				// starting count 24, or 48 for kinds 3 and 4.
				for (int i = 0; i < iRanUserCount; i++) {
					if (bRandomStage) {
						vecPos = (Vector2)gMain.GetRandStageInfo().RanUserPosList[i];
					} else {
						m_RandomMapCs.GetRanPos(ref vecPos);
						gMain.GetRandStageInfo().RanUserPosList.Add(vecPos);
					}

					if (-10000.0f < vecPos.x) {
						Vector3 objePos = new Vector3(vecPos.x , 0.0f , vecPos.y);
						Quaternion objRot = Quaternion.Euler(0 , 180.0f , 0);
						int iLandInxKind = 0;
						if (bRandomStage) {
							iLandInxKind = (int)gMain.GetRandStageInfo().RanKindIslandList[i];
						} else {
							iLandInxKind = Random.Range(0, 5);
							gMain.GetRandStageInfo().RanKindIslandList.Add(iLandInxKind);
						}

						// The same kind-to-prefab chain is used for all three factions; any kind
						// outside 0..3 takes the fourth-branch prefab.
						if (0 == iLandInxKind) {
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefBunkPrefab, objePos , objRot);
						} else if (1 == iLandInxKind) {
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefStoragePrefab, objePos , objRot);
						} else if (2 == iLandInxKind) {
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefFactoryPrefab , objePos , objRot);
						} else if (3 == iLandInxKind) {
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefMuFactoryPfab , objePos , objRot);
						} else {	// 4
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefAirPrefab , objePos , objRot);
						}

						ForceScript uScript = (ForceScript)m_CloneUserIsland.GetComponent("ForceScript");
						uScript.SetChangeNation(iRanCombORSovi);
						uScript.m_SetTextName			= 24;
						if ((3 == iLandInxKind) || (4 == iLandInxKind)) {
							uScript.m_SetTextName		= 48;
						}

						// On hard and crazy a lone user island starts with 54..59 units and that
						// value is stored; with two islands the 24 or 48 stays.
						if(2 <= m_RanDifficulty) {	// hard, crazy
							int iSplitExpUserVal = uScript.m_SetTextName;
							if (iRanUserCount < 2) {
								iSplitExpUserVal = Random.Range(54, 60);
								if (bRandomStage) {
									iSplitExpUserVal = (int)gMain.GetRandStageInfo().SplitExpUserVal[i];
								} else {
									gMain.GetRandStageInfo().SplitExpUserVal.Add(iSplitExpUserVal);
								}
							}
							uScript.m_SetTextName = iSplitExpUserVal;
						}
						// The summed user counts set the enemy budget below.
						iUserTotalValCount += uScript.m_SetTextName;

						if (uScript.m_TextMeshClone != null) {
							uScript.m_TextMeshClone.text = uScript.m_SetTextName.ToString();
						}
					}
				}

				// Starting counts for up to two enemy islands, filled from the budget below.
				int[] iAddEnemyValCount = new int[3];
				iAddEnemyValCount[2] = 1;
				if ((0 <= m_RanDifficulty) && (m_RanDifficulty < 4)) {		// 0:easy, 1:normal, 2:hard, 3:crazy
					float fMulVal = 0.8f;
					float fRandMulVal = 0.8f;
					if (0 == m_RanDifficulty) {		// easy
						fMulVal = 0.8f;
						fRandMulVal = 0.8f;
					} else if (1 == m_RanDifficulty) {		// normal
						fMulVal = 0.8f;
						fRandMulVal = 1.4f;
					} else if (2 == m_RanDifficulty) {		// hard
						fMulVal = 2.0f;
						fRandMulVal = 2.1f;
					} else {		// crazy
						fMulVal = 2.6f;
						fRandMulVal = 2.7f;
					}

					// Enemy budget = user total * fMulVal. Example: user total 48 on easy gives
					// (int)(48 * 0.8) = 38.
					int iTotalVal = (int)(iUserTotalValCount * fMulVal);

					// From normal up, the budget is drawn from [total * fMulVal, total *
					// fRandMulVal). Example: 48 on normal gives Random.Range(38, 67), so 38..66.
					// Both ends are kept at 1 or more.
					if ((1 <= m_RanDifficulty) && (m_RanDifficulty < 4)) {		// 1:normal, 2:hard, 3:crazy
						int iRndMinVal = (int)(iUserTotalValCount * fMulVal);
						if (iRndMinVal <= 0) {
							iRndMinVal = 1;
						}
						int iRndMaxVal = (int)(iUserTotalValCount * fRandMulVal);
						if (iRndMaxVal <= 0) {
							iRndMaxVal = 1;
						}
						iTotalVal = Random.Range(iRndMinVal, iRndMaxVal);
					}

					// One enemy takes the whole budget, at least 1. Two enemies each take half
					// with the remainder dropped: a budget of 39 gives 19 and 19; below 2 each
					// gets 1.
					if (1 == iRanEnemyCount) {
						if (iTotalVal <= 0) {
							iTotalVal = 1;
						}
						iAddEnemyValCount[0] = iTotalVal;
					} else if (2 == iRanEnemyCount) {
						int iSplit = iTotalVal / iRanEnemyCount;
						if (iSplit <= 0) {
							iAddEnemyValCount[0] = 1;
							iAddEnemyValCount[1] = 1;
						} else {
							iAddEnemyValCount[0] = iSplit;
							iAddEnemyValCount[1] = iSplit;
						}
					}
				}

				int iADMinusSum = 0;
				for (int i = 0; i < iRanEnemyCount; i++) {
					if (bRandomStage) {
						vecPos = (Vector2)gMain.GetRandStageInfo().RanEnemyList[i];
					} else {
						m_RandomMapCs.GetRanPos(ref vecPos);
						gMain.GetRandStageInfo().RanEnemyList.Add(vecPos);
					}
					if (-10000.0f < vecPos.x) {
						Vector3 objePos = new Vector3(vecPos.x , 0.0f , vecPos.y);
						Quaternion objRot = Quaternion.Euler(0 , 180.0f , 0);
						int iLandInxKind = 0;
						if (bRandomStage) {
							iLandInxKind = (int)gMain.GetRandStageInfo().RanKindIslandList2[i];
						} else {
							iLandInxKind = Random.Range(0, 5);
							gMain.GetRandStageInfo().RanKindIslandList2.Add(iLandInxKind);
						}

						if (0 == iLandInxKind) {
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefBunkPrefab, objePos , objRot);
						} else if (1 == iLandInxKind) {
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefStoragePrefab, objePos , objRot);
						} else if (2 == iLandInxKind) {
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefFactoryPrefab , objePos , objRot);
						} else if (3 == iLandInxKind) {
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefMuFactoryPfab , objePos , objRot);
						} else {	// 4
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefAirPrefab , objePos , objRot);
						}

						ForceScript rScript = (ForceScript)m_CloneUserIsland.GetComponent("ForceScript");
						// The first enemy island belongs to nation 3 and the second to nation 4;
						// affinity setup makes both enemies.
						if (1 == i) {
							rScript.SetChangeNation(4);
						} else {
							rScript.SetChangeNation(3);
						}
						// Replay reads the stored enemy count; a fresh stage uses its budget share
						// and stores it.
						int iSelRTextOnOffList = 48;
						if (bRandomStage) {
							iSelRTextOnOffList = (int)gMain.GetRandStageInfo().SelRTextOnOffList[i];
						} else {
							iSelRTextOnOffList = iAddEnemyValCount[i];
							gMain.GetRandStageInfo().SelRTextOnOffList.Add(iSelRTextOnOffList);
						}
						rScript.m_SetTextName		= iSelRTextOnOffList;
						iADMinusSum += rScript.m_SetTextName;
						if (rScript.m_TextMeshClone != null) {
							rScript.m_TextMeshClone.text = rScript.m_SetTextName.ToString();
						}
					}
				}

				// Neutral islands use nation 2 and start with 5..23 units (Random.Range(5, 24)
				// excludes 24).
				for (int i = 0; i < iRanNeutralCount; i++) {
					if (bRandomStage) {
						vecPos = (Vector2)gMain.GetRandStageInfo().RanNeutralPosList[i];
					} else {
						m_RandomMapCs.GetRanPos(ref vecPos);
						gMain.GetRandStageInfo().RanNeutralPosList.Add(vecPos);
					}
					if (-10000.0f < vecPos.x) {
						Vector3 objePos = new Vector3(vecPos.x , 0.0f , vecPos.y);
						Quaternion objRot = Quaternion.Euler(0 , 180.0f , 0);
						int iLandInxKind = 0;
						if (bRandomStage) {
							iLandInxKind = (int)gMain.GetRandStageInfo().RanKindIslandList3[i];
						} else {
							iLandInxKind = Random.Range(0, 5);
							gMain.GetRandStageInfo().RanKindIslandList3.Add(iLandInxKind);
						}

						if (0 == iLandInxKind) {
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefBunkPrefab, objePos , objRot);
						} else if (1 == iLandInxKind) {
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefStoragePrefab, objePos , objRot);
						} else if (2 == iLandInxKind) {
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefFactoryPrefab , objePos , objRot);
						} else if (3 == iLandInxKind) {
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefMuFactoryPfab , objePos , objRot);
						} else {	// 4
							m_CloneUserIsland = (GameObject)Instantiate(m_RandomMapCs.m_RefAirPrefab , objePos , objRot);
						}
						ForceScript cScript = (ForceScript)m_CloneUserIsland.GetComponent("ForceScript");
						cScript.SetChangeNation(2);
						int iRanValueList = 0;
						if (bRandomStage) {
							iRanValueList = (int)gMain.GetRandStageInfo().RanValueList[i];
						} else {
							iRanValueList = Random.Range(5, 24);
							gMain.GetRandStageInfo().RanValueList.Add(iRanValueList);
						}
						cScript.m_SetTextName = iRanValueList;
						if (cScript.m_TextMeshClone != null) {
							cScript.m_TextMeshClone.text = cScript.m_SetTextName.ToString();
						}
					}
				}
			}
		}

		// Fixed maps load the background named by characters 13 and 14 of the scene name, so the
		// scene name must be at least 15 characters long or Substring throws.
		if (null == m_RandomMapCs) {
			string randMapPath = "Background/cwk/" + Application.loadedLevelName.Substring(13, 2);
			Texture2D randomMap = (Texture2D)Resources.Load(randMapPath);

			m_RefMapObj.renderer.material.SetTexture("_MainTex", randomMap);
		}

		//------------------------------------------------------------------------
		// KnowAI
		m_GoAICount = 0.0;
		//------------------------------------------------------------------------

		m_ForceIslandList = GameObject.FindGameObjectsWithTag("ForceIaland");
		// < InputBoxBar
		m_layerMask = (1 << LayerMask.NameToLayer("MyIsland"));

		// Only the default for bgImage is built here; an assigned texture is kept.
		if(! bgImage) {
			bgImage = new Texture2D(1, 1);
			bgImage.SetPixel(0, 0, Color.white);
			bgImage.Apply();
		}
		m_MyBox0 = new Box_Info();
		// Starts the drag anchor at the current pointer so the first drag has a valid corner.
		m_OldCursorPos = Input.mousePosition;
		// InputBoxBar >

		// < AI
		m_EnemyAIBase.m_StartTerm = 3;
		// Base AI values; each derived value below moves away from its base by (100 -
		// m_Difficulty) times a per-field factor.
		m_EnemyAIBase.m_AttackCycle = 8.0;
		m_EnemyAIBase.m_ExtraAttackCycle = 2.0;
		m_EnemyAIBase.m_AttackPartRate = 0.1f;
		m_EnemyAIBase.m_ExtraAttackPartRate = 0.7f;
		m_EnemyAIBase.m_VengProbability = 100;
		m_EnemyAIBase.m_UserATProbability = 100;
		//--------------------------------------
		if (m_CrazyMode) {
			m_RanDifficulty = 3;
		}
		//--------------------------------------
		m_EnemyAIValue.m_AttackCycle = m_EnemyAIBase.m_AttackCycle + ((100.0f - m_Difficulty) * 0.05f);
		// The attack cycle shortens by 0.05 s per difficulty point above 100: 120 gives 8.0 - 1.0
		// = 7.0 s and 130 gives 6.5 s; it never drops below 0.5 s.
		if (m_EnemyAIValue.m_AttackCycle < 0.5) {
			m_EnemyAIValue.m_AttackCycle = 0.5;
		}
		// Random extra cycle length: 2.0 at difficulty 100, 1.8 at 120, 1.7 at 130, never below
		// zero.
		m_EnemyAIValue.m_ExtraAttackCycle = m_EnemyAIBase.m_ExtraAttackCycle + ((100.0f - m_Difficulty) * 0.01f);
		if (m_EnemyAIValue.m_ExtraAttackCycle < 0.0) {
			m_EnemyAIValue.m_ExtraAttackCycle = 0.0;
		}

		// 0.1 at difficulty 100 plus 0.05 per point above: 120 gives 1.1, which is cut to 1.0.
		m_EnemyAIValue.m_AttackPartRate = m_EnemyAIBase.m_AttackPartRate + ((m_Difficulty - 100) * 0.05f);
		if (m_EnemyAIValue.m_AttackPartRate < 0.0f) {
			m_EnemyAIValue.m_AttackPartRate = 0.0f;
		}
		if (1.0f < m_EnemyAIValue.m_AttackPartRate) {
			m_EnemyAIValue.m_AttackPartRate = 1.0f;
		}

		m_EnemyAIValue.m_ExtraAttackPartRate = m_EnemyAIBase.m_ExtraAttackPartRate + ((m_Difficulty - 100) * 0.01f);
		if (m_EnemyAIValue.m_ExtraAttackPartRate < 0.0f) {
			m_EnemyAIValue.m_ExtraAttackPartRate = 0.0f;
		}

		// The two part rates together may not exceed 1. At difficulty 120 the extra rate would be
		// 0.9 beside 1.0, so it becomes 1.0 - 1.0 = 0.
		float fTempExtraPartRate = 1.0f - m_EnemyAIValue.m_AttackPartRate;
		if (1.0f < (m_EnemyAIValue.m_AttackPartRate + m_EnemyAIValue.m_ExtraAttackPartRate)) {
			m_EnemyAIValue.m_ExtraAttackPartRate = fTempExtraPartRate;
			if (m_EnemyAIValue.m_ExtraAttackPartRate < 0.0f) {
				m_EnemyAIValue.m_ExtraAttackPartRate = 0.0f;
			}
		}

		// Random.Range(0, N) hits 0 with chance 1/N. At difficulty 100, N = 100 (1%); at 120, N =
		// 100 + (int)(-98.0) = 2 (50%); at 130, N = 100 - 147 is clamped to 1, so the roll always
		// hits.
		m_EnemyAIValue.m_VengProbability = m_EnemyAIBase.m_VengProbability + ((int)((100.0f - m_Difficulty) * 4.9f));
		if (m_EnemyAIValue.m_VengProbability < 1) {
			m_EnemyAIValue.m_VengProbability = 1;
		}

		// Same formula and floor as the vengeance chance; it decides how often a candidate owned
		// by the user is taken at once.
		m_EnemyAIValue.m_UserATProbability = m_EnemyAIBase.m_UserATProbability + ((int)((100.0f - m_Difficulty) * 4.9f));
		if (m_EnemyAIValue.m_UserATProbability < 1) {
			m_EnemyAIValue.m_UserATProbability = 1;
		}

		//------------------------------------------------------------------------
		int iStartTermNum = m_EnemyAIBase.m_StartTerm + (int)((100.0f - m_Difficulty) * 0.1f);
		// Start lock: 3 + (int)((100 - m_Difficulty) * 0.1) attack cycles during which a nation
		// leaves user islands alone; difficulty 120 gives 3 - 2 = 1. Hard and crazy override it to
		// 2 and 3.
		for (int i=0; i<5; i++) {
			if (bRandomStage) {
				// Each nation's timer starts at a random point within one base cycle, stored for
				// replay, so nations do not all reach their first attack together.
				m_EachNationAI[i].m_AddTimerCount = (double)gMain.GetRandStageInfo().AddTimerCountList[i];
			} else {
				m_EachNationAI[i].m_AddTimerCount = Random.Range(0.0f, (float)m_EnemyAIBase.m_AttackCycle);
				gMain.GetRandStageInfo().AddTimerCountList.Add(m_EachNationAI[i].m_AddTimerCount);
			}
			m_EachNationAI[i].m_NextAttackCycle	= m_EnemyAIValue.m_AttackCycle;
			m_EachNationAI[i].m_NowAttackOnOff	= false;
			m_EachNationAI[i].m_NowAliveCount = 0;
			m_EachNationAI[i].m_NowStartTermNum = iStartTermNum;
			if (m_EachNationAI[i].m_NowStartTermNum < 0) {
				m_EachNationAI[i].m_NowStartTermNum = 0;
			}

			if (2 == m_RanDifficulty) {
				m_EachNationAI[i].m_NowStartTermNum = 2;
			} else if (2 < m_RanDifficulty) {
				m_EachNationAI[i].m_NowStartTermNum = 3;
			}

			// -1 means no nation to avenge; a send against this nation's island records the sender
			// here.
			m_EachNationAI[i].m_VengeanceNIndex = -1;
			m_EachNationAI[i].m_HoldLimitCount = 0;
		}
		// Starts the AI clock here so the first planner call adds only the time since Start.
		m_LastTimeOut = Time.realtimeSinceStartup;

		// Affinity
		for (int i = 0; i < 5; ++i) {
			// The user nation is the user, nation 2 is neutral and every other index is an enemy.
			// AT_Alliance, skipped by both planners, is never assigned here.
			if (i == m_UserNation) {
				m_EachNationAI[i].m_AffinityType = (int)AffinityType.AT_User;
			} else if ( i == 2 ) {
				m_EachNationAI[i].m_AffinityType = (int)AffinityType.AT_Neutral;
			} else {
				m_EachNationAI[i].m_AffinityType = (int)AffinityType.AT_Enemy;
			}
		}
		//------------------------------------------------------------------------

		//------------------------------------------------------------------------
		// KnowAI
		m_LiveSortCount = 0;
		// Every scratch array is sized to the island count, the most bases one nation can own or
		// candidates one pass can find; the planners reset entries instead of reallocating.
		m_ForSortForce = new ForSortArray[m_ForceIslandList.Length];
		m_CopySortCount = 0;
		m_ForSortCopyIs = new ForSortArray[m_ForceIslandList.Length];
		m_CandidateECount = 0;
		m_GoAttackNum = new int[m_ForceIslandList.Length];
		m_CandidateEInx = new int[m_ForceIslandList.Length];
		m_CandidateEValue = new int[m_ForceIslandList.Length];
		m_EachCandidateEm = new EachEmArray[m_ForceIslandList.Length];
		for (int i=0; i<m_ForceIslandList.Length; i++) {
			m_EachCandidateEm[i].m_CandidateGoAtCount = 0;
			m_EachCandidateEm[i].m_TotalDistance = 0.0f;
			m_EachCandidateEm[i].m_CandidateGoAtList = new ForSortArray[m_ForceIslandList.Length];
		}
		//KnowAI

		m_BeforeMonitTerm = 0.0;
		// The user-send monitor starts at Start time with a zero previous gap.
		m_LastMonitTime = Time.realtimeSinceStartup;

		// AI 공격 틱 체크
		m_LastAttackTime = Time.realtimeSinceStartup;

		// Large starting thresholds; EnemyAIType2 replaces entries 1, 3 and 4 on each pass before
		// reading them.
		m_CheckMinVal[0] = 100000;
		m_CheckDist[0] = 100000.0f;
		m_CheckMinVal[1] = 100000;
		m_CheckDist[1] = 100000.0f;
		m_CheckMinVal[2] = 100000;
		m_CheckDist[2] = 100000.0f;
		m_CheckMinVal[3] = 100000;
		m_CheckDist[3] = 100000.0f;
		m_CheckMinVal[4] = 100000;
		m_CheckDist[4] = 100000.0f;

		//------------------------------------------------------------------------
		GMain.GetInstance().m_bRandRestart = false;
		//------------------------------------------------------------------------

		// Sound
		GMain.GetInstance().PlayToBGM(GAME_SND.SND_BGM5);
		GMain.GetInstance().ResetEffectSound();

		//
		m_GUITextStyle = new GUIStyle();
		m_GUITextStyle.normal.textColor = Color.white;
		m_GUITextStyle.font = (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
		m_GUITextStyle.alignment = TextAnchor.MiddleCenter;

		m_ScaleGUIOffset = 1.2f;
		// For a 1600x960 screen this scales by 2 on both axes, so layout coordinates can stay in
		// 800x480.
		m_uiMainMat = Matrix4x4.Scale(new Vector3(Screen.width / 800.0f, Screen.height / 480.0f, 1.0f));

		m_NuclearSelImg = (Texture2D)Resources.Load("KindsOfElement/Nuclear", typeof(Texture2D));

		// The cursor halo and target mark are created once, hidden, and only moved and toggled
		// afterwards.
		Vector3 hPos = new Vector3(0 , 3.0f , 0);
		m_SkillHaloObj = (GameObject)Instantiate(Resources.Load("Boom/SkillHaloPrefab") , hPos , Quaternion.Euler(0 , 180.0f , 0));
		m_SkillHaloObj.active = false;

		m_MarkSkillHaloObj = (GameObject)Instantiate(Resources.Load("KindsOfElement/UserRectSelPrefab") , hPos , Quaternion.Euler(0 , 180.0f , 0));
		Texture2D BoomMarkImg = (Texture2D)Resources.Load("KindsOfElement/ww2_skill01_01", typeof(Texture2D));
		m_MarkSkillHaloObj.renderer.material.SetTexture("_MainTex", BoomMarkImg);
		m_MarkSkillHaloObj.renderer.material.color = new Color(1 , 1 , 1 , 0.5f);
		m_MarkSkillHaloObj.active = false;


		m_PickAttack = false;
		m_PickAddArmy = false;
		m_PickHidden = false;
		m_PickSkillPos = Vector2.zero;

		m_AkItemCount = gMain.GetAkItemCount();
		m_AddArmyCount = gMain.GetAAItemCount();
		m_HiddenCount = gMain.GetHdItemCount();
		hPos.y = 1.0f;
		// The island ring is created once at height 1, hidden until a skill drag finds a target.
		m_SSelectRect = (GameObject)Instantiate(Resources.Load("KindsOfElement/UserRectSelPrefab") , hPos , Quaternion.identity);
		m_SSelectRect.active = false;

		// Fixed maps get three skill icons along the bottom-left: for each a textured square, a
		// tinted halo and a count label. Screen x is scaled from the 800-wide layout, screen y is
		// 22 scaled from the bottom, and the world heights 3.0, 3.2 and 3.4 stack square, halo and
		// text.
		if(null == m_RandomMapCs) {

			hPos.x = 33.0f * (Screen.width / 800.0f);
			hPos.y = 22.0f * (Screen.height / 480.0f);
			hPos.z = 3.0f;
			Vector3 WPos = Camera.main.ScreenToWorldPoint(hPos);
			WPos.y = 3.0f;
			GameObject rectAObj = (GameObject)Instantiate(Resources.Load("KindsOfElement/UserRectSelPrefab") , WPos , Quaternion.Euler(0 , 180.0f , 0));
			Texture2D boomAImg = (Texture2D)Resources.Load("KindsOfElement/ww2_skill01_01", typeof(Texture2D));
			rectAObj.renderer.material.SetTexture("_MainTex", boomAImg);
			rectAObj.transform.localScale = new Vector3(4.0f , 0.2f , 4.0f);

			hPos.x = 66.0f * (Screen.width / 800.0f);
			hPos.y = 22.0f * (Screen.height / 480.0f);
			hPos.z = 3.0f;
			WPos = Camera.main.ScreenToWorldPoint(hPos);
			WPos.y = 3.2f;
			GameObject hHaloAtObj = (GameObject)Instantiate(Resources.Load("Boom/SkillHaloPrefab") , WPos , Quaternion.Euler(0 , 180.0f , 0));
			hHaloAtObj.renderer.material.color = new Color(0.26f , 0.60f , 1.00f , 0.4f);
			hHaloAtObj.transform.localScale = new Vector3(4.0f , 0.2f , 4.0f);

			WPos.y = 3.4f;
			m_ATText3DNumObj = (GameObject)Instantiate(Resources.Load("Boom/SkillText3DPrefab") , WPos , Quaternion.Euler(90.0f , 0 , 0));
			if (null != m_ATText3DNumObj) {
				m_ATVText3DMesh = m_ATText3DNumObj.GetComponent<TextMesh>();
				if (null != m_ATVText3DMesh) {
					m_ATVText3DMesh.renderer.material.color = new Color(1.0f , 1.0f , 1.0f , 1.0f);

					m_ATVText3DMesh.text = m_AkItemCount.ToString();
					m_ATVText3DMesh.transform.localScale = new Vector3(1.4f , 1.4f , 1.0f);
				}
			}


			hPos.x = 110.0f * (Screen.width / 800.0f);
			hPos.y = 22.0f * (Screen.height / 480.0f);
			hPos.z = 3.0f;
			WPos = Camera.main.ScreenToWorldPoint(hPos);
			WPos.y = 3.0f;
			GameObject rectBObj = (GameObject)Instantiate(Resources.Load("KindsOfElement/UserRectSelPrefab") , WPos , Quaternion.Euler(0 , 180.0f , 0));
			Texture2D boomBImg = (Texture2D)Resources.Load("KindsOfElement/ww2_skill01_03", typeof(Texture2D));
			rectBObj.renderer.material.SetTexture("_MainTex", boomBImg);
			rectBObj.transform.localScale = new Vector3(4.0f , 0.2f , 4.0f);


			hPos.x = 143.0f * (Screen.width / 800.0f);
			hPos.y = 22.0f * (Screen.height / 480.0f);
			hPos.z = 3.0f;
			WPos = Camera.main.ScreenToWorldPoint(hPos);
			WPos.y = 3.2f;
			GameObject hHaloArmyObj = (GameObject)Instantiate(Resources.Load("Boom/SkillHaloPrefab") , WPos , Quaternion.Euler(0 , 180.0f , 0));
			hHaloArmyObj.renderer.material.color = new Color(0.26f , 0.60f , 1.00f , 0.4f);
			hHaloArmyObj.transform.localScale = new Vector3(4.0f , 0.2f , 4.0f);

			WPos.y = 3.4f;
			m_AAText3DNumObj = (GameObject)Instantiate(Resources.Load("Boom/SkillText3DPrefab") , WPos , Quaternion.Euler(90.0f , 0 , 0));
			if (null != m_AAText3DNumObj) {
				m_AAVText3DMesh = m_AAText3DNumObj.GetComponent<TextMesh>();
				if (null != m_AAVText3DMesh) {
					m_AAVText3DMesh.renderer.material.color = new Color(1.0f , 1.0f , 1.0f , 1.0f);

					m_AAVText3DMesh.text = m_AddArmyCount.ToString();
					m_AAVText3DMesh.transform.localScale = new Vector3(1.4f , 1.4f , 1.0f);
				}
			}


			hPos.x = 187.0f * (Screen.width / 800.0f);
			hPos.y = 22.0f * (Screen.height / 480.0f);
			hPos.z = 3.0f;
			WPos = Camera.main.ScreenToWorldPoint(hPos);
			WPos.y = 3.0f;
			GameObject rectCObj = (GameObject)Instantiate(Resources.Load("KindsOfElement/UserRectSelPrefab") , WPos , Quaternion.Euler(0 , 180.0f , 0));
			Texture2D boomCImg = (Texture2D)Resources.Load("KindsOfElement/ww2_skill01_02", typeof(Texture2D));
			rectCObj.renderer.material.SetTexture("_MainTex", boomCImg);
			rectCObj.transform.localScale = new Vector3(4.0f , 0.2f , 4.0f);


			hPos.x = 220.0f * (Screen.width / 800.0f);
			hPos.y = 22.0f * (Screen.height / 480.0f);
			hPos.z = 3.0f;
			WPos = Camera.main.ScreenToWorldPoint(hPos);
			WPos.y = 3.2f;
			GameObject hHaloMinus30Obj = (GameObject)Instantiate(Resources.Load("Boom/SkillHaloPrefab") , WPos , Quaternion.Euler(0 , 180.0f , 0));
			hHaloMinus30Obj.renderer.material.color = new Color(0.26f , 0.60f , 1.00f , 0.4f);
			hHaloMinus30Obj.transform.localScale = new Vector3(4.0f , 0.2f , 4.0f);

			WPos.y = 3.4f;
			m_HDText3DNumObj = (GameObject)Instantiate(Resources.Load("Boom/SkillText3DPrefab") , WPos , Quaternion.Euler(90.0f , 0 , 0));
			if (null != m_HDText3DNumObj) {
				m_HDVText3DMesh = m_HDText3DNumObj.GetComponent<TextMesh>();
				if (null != m_HDVText3DMesh) {
					m_HDVText3DMesh.renderer.material.color = new Color(1.0f , 1.0f , 1.0f , 1.0f);

					m_HDVText3DMesh.text = m_HiddenCount.ToString();
					m_HDVText3DMesh.transform.localScale = new Vector3(1.4f , 1.4f , 1.0f);
				}
			}
		}


		// Mark textures swapped onto m_MarkSkillHaloObj by the skill being dragged.
		m_BoomMark = (Texture2D)Resources.Load("KindsOfElement/ww2_skill01_01", typeof(Texture2D));
		m_AirArmyMark = (Texture2D)Resources.Load("KindsOfElement/ww2_skill01_03", typeof(Texture2D));

		// 팝업출력용 이미지 리소스 load
		m_imgMedalBG	= (Texture2D)Resources.Load("ResultMenuFolder/ui_medal_bg",	typeof(Texture2D));
		m_imgMedal		= (Texture2D)Resources.Load("ResultMenuFolder/ui_medal",		typeof(Texture2D));

		// No medals until the first Update works out the count from play time.
		m_iMedalCount = 0;

		m_fPlayTime = Time.time;

		// Called last so the match starts only after the map, AI and UI are ready.
		gMain.StartGame();
	}

	//==================================================================================================
	void Update() {

		// PlayTime
		int iPlayTime = 0;
		// Whole seconds since Start split into hours, minutes and seconds: 3725 s gives 01:02:05.
		iPlayTime = (int)(Time.time - m_fPlayTime);
		int iHour	= iPlayTime / 3600;
		int iMinute	= (iPlayTime % 3600) / 60;
		int iSecond	= (iPlayTime % 3600) % 60;
		strPlayTime = iHour.ToString("00") + ":" + iMinute.ToString("00") + ":" + iSecond.ToString("00");

		// On iPhone the label also carries the two-finger menu hint in the chosen language.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			if (m_iLanguage == 0) {	// 한국어
				strPlayTime += "                        두손가락 터치 : 메뉴";
			} else if (m_iLanguage == 1) {	// 영어
				strPlayTime += "                        Two touch: Menu";
			}
		}

		// 메달 갯수 계산
		if (GMain.GetInstance().m_isRandomStage) {
			// Random stages pay by time band: above the max, 1 medal and 10 points (15 on normal);
			// between min and max, 2 medals with a sliding value; at or below the min, 3 medals
			// and 25 (30 on normal). Hard and crazy then replace the value with 60 and 100.
			int iADDCash = 0;
			int iCheckMin = GMain.GetInstance().GetRandomResultMin(m_RanDifficulty);
			int iCheckMax = GMain.GetInstance().GetRandomResultMax(m_RanDifficulty);
			if (iPlayTime > iCheckMax) {
				m_iMedalCount = 1;
				iADDCash = 10;
				if (1 == m_RanDifficulty) {	// normal
					iADDCash = 15;
				}
			} else if (iPlayTime > iCheckMin) {
				// The middle band slides from 25 toward 11. With min 60 and max 200 the step is 14
				// / 140 = 0.1 per second, so 130 s gives 25 - 7 = 18 points, or 30 - 7 = 23 on
				// normal.
				float fMiddleScale = (25.0f - 11.0f) / (iCheckMax - iCheckMin);
				float fCurrentSub = (iPlayTime - iCheckMin) * fMiddleScale;

				m_iMedalCount = 2;
				iADDCash = (int)(25 - fCurrentSub);
				if (1 == m_RanDifficulty) {	// normal
					iADDCash = (int)(30 - fCurrentSub);
				}
			} else {
				m_iMedalCount = 3;
				iADDCash = 25;
				if (1 == m_RanDifficulty) {	// normal
					iADDCash = 30;
				}
			}
			if (2 == m_RanDifficulty) {	// hard
				iADDCash = 60;
			} else if (3 <= m_RanDifficulty) {	// crazy
				iADDCash = 100;
			}

			GMain.GetInstance().m_iAddSkillPoint = iADDCash;
		} else {
			// Fixed stages use the same three medal bands from GMain's stage limits.
			if (iPlayTime > GMain.GetInstance().GetCheckResultMax()) {
				m_iMedalCount = 1;
			} else if (iPlayTime > GMain.GetInstance().GetCheckResultMin()) {
				m_iMedalCount = 2;
			} else {
				m_iMedalCount = 3;
			}

			// Skill Point
			StageInfo[] cStageInfo = (StageInfo[])GMain.GetInstance().GetGameInfo().m_StageInfo[GMain.GetInstance().GetCurrentStage()];
			// The 15-point reward is paid only while this stage has no clear time recorded for the
			// current mode.
			if (0 < cStageInfo[GMain.GetInstance().m_iModeLevel].iClearTime) {
				GMain.GetInstance().m_iAddSkillPoint = 0;
			} else {
				GMain.GetInstance().m_iAddSkillPoint = 15;
			}
		}

		// 자동 군사값 증가
		double nowTime = Time.realtimeSinceStartup;
		ForceScript scriptF;

		int iAddNum = 0;
		bool bAliveUser = false;
		bool bAliveEnemy = false;
		int iUserCount = 0;
		int iEnemyCount = 0;
		// Every owned island gains 1 unit after its kind's delay, up to a cap. Neutral islands
		// never grow, and the win and loss tallies are gathered in the same pass.
		foreach (GameObject islandObj in m_ForceIslandList) {
			if (null == islandObj) {
				continue;
			}

			scriptF = (ForceScript)islandObj.GetComponent("ForceScript");
			if (scriptF.m_AliveUser) {
				bAliveUser = true;
			}
			if (scriptF.m_AliveEnemy) {
				bAliveEnemy = true;
			}

			// Islands are counted by faction for the end check, neutrals included in neither
			// tally.
			if ((int)AffinityType.AT_User == m_EachNationAI[scriptF.m_NationIndex].m_AffinityType) {
				++iUserCount;
			} else if ((int)AffinityType.AT_Enemy == m_EachNationAI[scriptF.m_NationIndex].m_AffinityType) {
				++iEnemyCount;
			}

			if ((int)AffinityType.AT_Neutral == m_EachNationAI[scriptF.m_NationIndex].m_AffinityType) {
				continue;
			}

			// Kind 4 grows every 1.2 s to 150, kind 3 every 1.6 s to 120, kind 2 every 2.0 s to
			// 100, kind 1 every 2.4 s to 80 and kind 0 every 2.8 s to 50. At most one unit is
			// added per frame, even after a long gap.
			if (scriptF.m_TextMeshClone != null) {
				if ( scriptF.m_BaseCampKind == 4) {
					if ((nowTime - scriptF.m_lastSample) > m_BestBigDelay) {
						iAddNum = int.Parse(scriptF.m_TextMeshClone.text);
						if (iAddNum < 150) {
							iAddNum++;
							scriptF.m_TextMeshClone.text = iAddNum.ToString();
						}
						// The sample time moves on even at the cap, so growth resumes one full
						// delay after a count drops below it.
						scriptF.m_lastSample = nowTime;
					}
				} else if ( scriptF.m_BaseCampKind == 3) {
					if ((nowTime - scriptF.m_lastSample) > m_BigDelay) {
						iAddNum = int.Parse(scriptF.m_TextMeshClone.text);
						if (iAddNum < 120) {
							iAddNum++;
							scriptF.m_TextMeshClone.text = iAddNum.ToString();
						}
						scriptF.m_lastSample = nowTime;
					}
				} else if (scriptF.m_BaseCampKind == 2) {
					if ((nowTime - scriptF.m_lastSample) > m_SmallDelay) {
						iAddNum = int.Parse(scriptF.m_TextMeshClone.text);
						if (iAddNum < 100) {
							iAddNum++;
							scriptF.m_TextMeshClone.text = iAddNum.ToString();
						}
						scriptF.m_lastSample = nowTime;
					}
				} else if (scriptF.m_BaseCampKind == 1) {
					if ((nowTime - scriptF.m_lastSample) > m_BestSmallDelay) {
						iAddNum = int.Parse(scriptF.m_TextMeshClone.text);
						if (iAddNum < 80) {
							iAddNum++;
							scriptF.m_TextMeshClone.text = iAddNum.ToString();
						}
						scriptF.m_lastSample = nowTime;
					}
				} else if (scriptF.m_BaseCampKind == 0) {
					if ((nowTime - scriptF.m_lastSample) > m_MiniDelay) {
						iAddNum = int.Parse(scriptF.m_TextMeshClone.text);
						if (iAddNum < 50) {
							iAddNum++;
							scriptF.m_TextMeshClone.text = iAddNum.ToString();
						}
						scriptF.m_lastSample = nowTime;
					}
				}
			}
		}

		//------------------------------------------------------------------------
		if ((0 == iUserCount) && (false == bAliveUser)) {
			GMain.GetInstance().EndGame();
			GMain.GetInstance().SetResult(false);
			Application.LoadLevel("ResultScene");
			GMain.GetInstance().PlayToBGM(GAME_SND.SND_STAGELOSE_BGM);
		}
		if ((0 == iEnemyCount) && (false == bAliveEnemy)) {
			GMain.GetInstance().EndGame();
			GMain.GetInstance().SetResult(true);
			Application.LoadLevel("ResultScene");
			GMain.GetInstance().PlayToBGM(GAME_SND.SND_STAGEWIN_BGM);
		}
		//------------------------------------------------------------------------

		if (null != m_SSelectRect) {
			m_SSelectRect.active = false;
		}
		if (null != m_MarkSkillHaloObj) {
			m_MarkSkillHaloObj.active = false;
		}

		// A press first tests the skill icons and falls back to island picking only when no icon
		// was hit.
		if (Input.GetMouseButtonDown(0) ) {
			m_PickAttack = false;
			m_PickAddArmy = false;
			m_PickHidden = false;

			// Icons are hit within 32 layout pixels of (40, 460), (112, 460) and (192, 460), and
			// only while that item count is above zero. A press at (50, 455) is 10² + 5² = 125
			// from the first centre, well under 1024.
			if (null == m_RandomMapCs) {
				float iMoveW = 0.0f;
				float iMoveH = 0.0f;
				float iBaseX = 0.0f;
				float iBaseY = 0.0f;
				float iDistance = 0.0f;

				Vector3 MousePos = Input.mousePosition;
				float BeforeScaleX = MousePos.x * (800.0f / Screen.width);
				float BeforeScaleY = MousePos.y * (480.0f / Screen.height);
				// Flips y so layout coordinates run from the top, matching the icon centres.
				BeforeScaleY = 480.0f - BeforeScaleY;

				if (0 < m_AkItemCount) {
					iBaseX = 40.0f;
					iBaseY = 460.0f;
					iMoveW = iBaseX - BeforeScaleX;
					iMoveH = iBaseY - BeforeScaleY;
					iDistance = (iMoveW * iMoveW) + (iMoveH * iMoveH);
					if (iDistance < (32.0f * 32.0f)) {
						m_PickSkillPos.x = BeforeScaleX;
						m_PickSkillPos.y = BeforeScaleY;
						m_PickAttack = true;
					}
				}

				// The icon tests run in a fixed order and each requires the earlier flags to be
				// false, so one press picks at most one skill.
				if ((0 < m_AddArmyCount) && (false == m_PickAttack) && (false == m_PickHidden)) {
					iBaseX = 112.0f;
					iBaseY = 460.0f;
					iMoveW = iBaseX - BeforeScaleX;
					iMoveH = iBaseY - BeforeScaleY;
					iDistance = (iMoveW * iMoveW) + (iMoveH * iMoveH);
					if (iDistance < (32.0f * 32.0f)) {
						m_PickSkillPos.x = BeforeScaleX;
						m_PickSkillPos.y = BeforeScaleY;
						m_PickAddArmy = true;
					}
				}

				if ((0 < m_HiddenCount) && (false == m_PickAttack) && (false == m_PickAddArmy)) {
					iBaseX = 192.0f;
					iBaseY = 460.0f;
					iMoveW = iBaseX - BeforeScaleX;
					iMoveH = iBaseY - BeforeScaleY;
					iDistance = (iMoveW * iMoveW) + (iMoveH * iMoveH);
					if (iDistance < (32.0f * 32.0f)) {
						m_PickSkillPos.x = BeforeScaleX;
						m_PickSkillPos.y = BeforeScaleY;
						m_PickHidden = true;
					}
				}
			}


			// Island clicks run in two steps tracked by m_OneTwoStepState: the first click selects
			// a user island, the second sends from every selected island to the clicked one.
			if ((false == m_PickAttack) && (false == m_PickAddArmy) && (false == m_PickHidden)) {
				Vector3 forWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				forWorldPos.y = 0;
				GameObject finObj = null;
				// Only the x and z of the world point matter to PickingForce.
				if (PickingForce(forWorldPos, ref finObj)) {
					if (null != finObj) {
						ForceScript finScript = (ForceScript)finObj.GetComponent("ForceScript");
						// In the first step a click on a non-user island does nothing; a user
						// island becomes the only selected one.
						if (false == m_OneTwoStepState) {	// FirstState
							if (m_EachNationAI[finScript.m_NationIndex].m_AffinityType == (int)AffinityType.AT_User ) {
								foreach (GameObject islandObj in m_ForceIslandList) {
									if (null == islandObj) {
										continue;
									}
									ForceScript eachScript = (ForceScript)islandObj.GetComponent("ForceScript");
									eachScript.m_SelectGuideClone.active = false;
								}
								finScript.m_SelectGuideClone.active = true;
								m_OneTwoStepState = true;
							}
						} else {	// MultiState
							// Any island can be the destination, including the user's own, which
							// moves troops between user islands.
							double attackNowTime = Time.realtimeSinceStartup;
							double aMinusSampleTime = attackNowTime - m_LastAttackTime;
							bool bSent = false;
							bool bSharknose = false;
							bool bFishback = false;
							bool bGunboat = false;
							int iSelNational = 0;

							ForceScript srcScript = null;
							foreach (GameObject islandObj in m_ForceIslandList) {
								if (null == islandObj) {
									continue;
								}
								srcScript = (ForceScript)islandObj.GetComponent("ForceScript");
								// A send needs more than one second since the last real send; a
								// negative gap also passes. When blocked, the selection is still
								// cleared below.
								if ((aMinusSampleTime < 0.0) || (1.0 < aMinusSampleTime)) {
									if (true == srcScript.m_SelectGuideClone.active) {
										int iAttackedNum = int.Parse(srcScript.m_TextMeshClone.text);
										// An island with 2 or more units sends half rounded down
										// and keeps the rest: 15 sends 7 and keeps 8. Islands with
										// fewer than 2 units send nothing.
										if (2 <= iAttackedNum) {
											int iSendCount = 1;
											int iKeepCount = 1;
											if (2 <= iAttackedNum) {
												iSendCount = iAttackedNum / 2;
												iKeepCount = iAttackedNum - iSendCount;
											}
											srcScript.m_TextMeshClone.text = iKeepCount.ToString();

											Vector3 stPos = islandObj.transform.position;
											Vector3 lastPos = finObj.transform.position;

											// Send size picks the sound type: above 29 is type 2,
											// 20..29 type 1, and less type 0.
											if (29 < iSendCount) {
												bGunboat = true;
											} else if (19 < iSendCount) {
												bFishback = true;
											} else {
												bSharknose = true;
											}
											// The vehicle is registered on the destination
											// island's script with the source position,
											// destination and the sender's nation.
											finScript.AddVehicleList(iSendCount, stPos, lastPos, srcScript.m_NationIndex);
											iSelNational = srcScript.m_NationIndex;

											double sampleTime = Time.realtimeSinceStartup;
											// Records the gap between this send and the previous
											// one for EnemyAIType2's delay rule.
											m_BeforeMonitTerm = sampleTime - m_LastMonitTime;
											m_LastMonitTime = sampleTime;
											bSent = true;

											// The attacked nation remembers the user's nation as
											// the one to avenge on its next attack cycle.
											if (0 <= finScript.m_NationIndex && finScript.m_NationIndex < 5) {
												m_EachNationAI[finScript.m_NationIndex].m_VengeanceNIndex = srcScript.m_NationIndex;
											}
										}
									}
								}
								// Every island's selection guide is cleared, whether or not it
								// sent.
								srcScript.m_SelectGuideClone.active = false;
							}

							// Each size class present plays once, all with the nation of the last
							// island that sent.
							if (bGunboat) {
								VehicleSoundPlay(iSelNational , 2);
							}
							if (bFishback) {
								VehicleSoundPlay(iSelNational , 1);
							}
							if (bSharknose) {
								VehicleSoundPlay(iSelNational , 0);
							}

							if (bSent) {
								m_LastAttackTime = attackNowTime;
							}

							// The destination is told about the send even when the cooldown
							// stopped every source.
							finScript.StartTarget(iSelNational);
							m_OneTwoStepState = false;
						}
					}
				}
				// Any island-click press restarts the drag box from this point.
				m_OldCursorPos = Input.mousePosition;
				m_MyBox0.m_LineLength = 0;
			}
		}
		// While held, a picked skill tracks its target; otherwise the drag box grows.
		if(Input.GetMouseButton(0)) {
			Vector3 MousePos = Input.mousePosition;
			if ((true == m_PickAttack) || (true == m_PickAddArmy) || m_PickHidden) {
				Vector3 MousePos2 = Input.mousePosition;
				Vector3 forWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				float iMoveW = 0.0f;
				float iMoveH = 0.0f;
				float iDistance = 0.0f;
				Vector3 vecPos = Vector3.zero;
				Vector3 vecWPos = Vector3.zero;

				// 800x480 화면 기준으로 보정
				float BeforeScaleX = MousePos2.x * (800.0f / Screen.width);
				float BeforeScaleY = MousePos2.y * (480.0f / Screen.height);
				BeforeScaleY = 480.0f - BeforeScaleY;
				// The release handler reads this stored position, so the skill lands where the
				// pointer was on the last held frame.
				m_PickSkillPos.x = BeforeScaleX;
				m_PickSkillPos.y = BeforeScaleY;

				// Island screen positions go through the same 800x480 top-origin conversion as the
				// pointer before the 32-pixel test.
				foreach (GameObject islandObj in m_ForceIslandList) {
					if (null != islandObj) {
						ForceScript pickScript = (ForceScript)islandObj.GetComponent("ForceScript");
						vecPos = islandObj.transform.position;
						vecWPos = Camera.main.WorldToScreenPoint(vecPos);
						float rBeforeScaleX = vecWPos.x * (800.0f / Screen.width);
						float rBeforeScaleY = vecWPos.y * (480.0f / Screen.height);
						rBeforeScaleY = 480.0f - rBeforeScaleY;
						iMoveW = rBeforeScaleX - BeforeScaleX;
						iMoveH = rBeforeScaleY - BeforeScaleY;
						iDistance = (iMoveW * iMoveW) + (iMoveH * iMoveH);
						if (iDistance < (32.0f * 32.0f)) {
							// The attack item shows its mark only over enemy islands; the add-army
							// item only over user islands.
							if (true == m_PickAttack) {	// AkItem
								if ((int)AffinityType.AT_Enemy == m_EachNationAI[pickScript.m_NationIndex].m_AffinityType) {
									m_MarkSkillHaloObj.transform.position = new Vector3(forWorldPos.x , 4.0f , forWorldPos.z);
									m_MarkSkillHaloObj.transform.localScale = new Vector3(12.0f , 0.2f , 12.0f);
									m_MarkSkillHaloObj.renderer.material.SetTexture("_MainTex", m_BoomMark);
									m_MarkSkillHaloObj.active = true;

									if (null != m_SSelectRect) {
										float fRemainSafetyGap = 3.0f;
										// Ring width is the island diameter plus a 3-unit margin:
										// radius 4 gives 8 + 3 + 0.2 = 11.2.
										float fRemainScaleGap = (pickScript.m_RealLandRadius * 2.0f) + fRemainSafetyGap;
										m_SSelectRect.transform.localScale = new Vector3(fRemainScaleGap + 0.2f , 0.3f , fRemainScaleGap + 0.2f);
										m_SSelectRect.renderer.material.color = new Color(0.60f , 0.80f , 1.00f , 1.00f);
										m_SSelectRect.transform.position = new Vector3(vecPos.x , 1.5f , vecPos.z);
										m_SSelectRect.active = true;
									}
								}
							} else if (true == m_PickAddArmy) {	// AddArmyItem
								if ((int)AffinityType.AT_User == m_EachNationAI[pickScript.m_NationIndex].m_AffinityType) {
									m_MarkSkillHaloObj.transform.position = new Vector3(forWorldPos.x , 4.0f , forWorldPos.z);
									m_MarkSkillHaloObj.transform.localScale = new Vector3(12.0f , 0.2f , 12.0f);
									m_MarkSkillHaloObj.renderer.material.SetTexture("_MainTex", m_AirArmyMark);
									m_MarkSkillHaloObj.active = true;

									if (null != m_SSelectRect) {
										float fRemainSafetyGap = 3.0f;
										float fRemainScaleGap = (pickScript.m_RealLandRadius * 2.0f) + fRemainSafetyGap;
										m_SSelectRect.transform.localScale = new Vector3(fRemainScaleGap + 0.2f , 0.3f , fRemainScaleGap + 0.2f);
										m_SSelectRect.renderer.material.color = new Color(0.60f , 0.80f , 1.00f , 1.00f);
										m_SSelectRect.transform.position = new Vector3(vecPos.x , 1.5f , vecPos.z);
										m_SSelectRect.active = true;
									}
								}
							} else if (true == m_PickHidden) {	// HiddenItem
								// The hidden item also needs an enemy island, with a 48-unit mark
								// matching its wide area.
								if ((int)AffinityType.AT_Enemy == m_EachNationAI[pickScript.m_NationIndex].m_AffinityType) {
									m_MarkSkillHaloObj.transform.position = new Vector3(forWorldPos.x , 4.0f , forWorldPos.z);
									m_MarkSkillHaloObj.transform.localScale = new Vector3(48.0f , 0.2f , 48.0f);
									m_MarkSkillHaloObj.renderer.material.SetTexture("_MainTex", m_NuclearSelImg);
									m_MarkSkillHaloObj.active = true;

									if (null != m_SSelectRect) {
										float fRemainSafetyGap = 3.0f;
										float fRemainScaleGap = (pickScript.m_RealLandRadius * 2.0f) + fRemainSafetyGap;
										m_SSelectRect.transform.localScale = new Vector3(fRemainScaleGap + 0.2f , 0.3f , fRemainScaleGap + 0.2f);
										m_SSelectRect.renderer.material.color = new Color(0.60f , 0.80f , 1.00f , 1.00f);
										m_SSelectRect.transform.position = new Vector3(vecPos.x , 1.5f , vecPos.z);
										m_SSelectRect.active = true;
									}
								}
							}
						}
					}
				}
			} else {
				// The box is only refreshed when the pointer has moved; y is flipped for GUI
				// coordinates, which run from the top.
				if ((m_OldCursorPos.x != MousePos.x) || (m_OldCursorPos.y != MousePos.y)) {
					m_MyBox0.CreateBox(new Vector2(m_OldCursorPos.x, Screen.height - m_OldCursorPos.y),
					                   new Vector2(MousePos.x, Screen.height - MousePos.y));
				}
			}
		}
		// Release hides both markers, then applies a held skill or completes a box selection.
		if(Input.GetMouseButtonUp(0)) {
			if (null != m_MarkSkillHaloObj) {
				m_MarkSkillHaloObj.active = false;
			}
			if (null != m_SSelectRect) {
				m_SSelectRect.active = false;
			}

			if ((true == m_PickAttack) || (true == m_PickAddArmy) || m_PickHidden) {
				Vector3 MousePos2 = Input.mousePosition;
				float iMoveW = 0.0f;
				float iMoveH = 0.0f;
				float iDistance = 0.0f;
				Vector3 vecPos = Vector3.zero;
				Vector3 vecWPos = Vector3.zero;
				float BeforeScaleX = MousePos2.x * (800.0f / Screen.width);
				float BeforeScaleY = MousePos2.y * (480.0f / Screen.height);
				BeforeScaleY = 480.0f - BeforeScaleY;
				// The release point computed just above is replaced by the last held position
				// stored during the drag.
				BeforeScaleX = m_PickSkillPos.x;
				BeforeScaleY = m_PickSkillPos.y;
				Vector3 forWorldPos = Vector3.zero;

				// Only the first island within 32 layout pixels is used: the break at the end
				// stops the loop even when that island was not a valid target.
				foreach (GameObject islandObj in m_ForceIslandList) {
					if (null != islandObj) {
						ForceScript pickScript = (ForceScript)islandObj.GetComponent("ForceScript");
						vecPos = islandObj.transform.position;
						vecWPos = Camera.main.WorldToScreenPoint(vecPos);
						float rBeforeScaleX = vecWPos.x * (800.0f / Screen.width);
						float rBeforeScaleY = vecWPos.y * (480.0f / Screen.height);
						rBeforeScaleY = 480.0f - rBeforeScaleY;
						iMoveW = rBeforeScaleX - BeforeScaleX;
						iMoveH = rBeforeScaleY - BeforeScaleY;
						iDistance = (iMoveW * iMoveW) + (iMoveH * iMoveH);
						if (iDistance < (32.0f * 32.0f)) {
							if (pickScript == null) {
								continue;
							}
							if (pickScript.m_TextMeshClone == null) {
								continue;
							}

							// The island's count text must hold an integer, or int.Parse throws.
							int iAttackedNum = int.Parse(pickScript.m_TextMeshClone.text);
							if (true == m_PickAttack) {
								if ((int)AffinityType.AT_Enemy == m_EachNationAI[pickScript.m_NationIndex].m_AffinityType) {
									if ((0 < m_AkItemCount)) {
										// The attack item takes 20 units; at 0 or below the island
										// turns neutral with 0. An enemy island with 14 ends at 0
										// under nation 2.
										int attackRemainNum = iAttackedNum - 20;
										if (attackRemainNum <= 0) {
											attackRemainNum = 0;
											pickScript.SetChangeNation(2);
										}
										pickScript.m_TextMeshClone.text = attackRemainNum.ToString();

										// The item is used and saved only when the target was
										// valid.
										m_AkItemCount--;
										if (m_AkItemCount < 0) {
											m_AkItemCount = 0;
										}
										GMain.GetInstance().SetAkItemCount(m_AkItemCount);
										GMain.GetInstance().WriteFile();

										// Effects are spawned beside the island and destroyed
										// after one second.
										Vector3 atPos = vecPos;
										atPos.y = 2.0f;
										atPos.z = vecPos.z + 3.0f;
										GameObject skillBoomObj = null;
										skillBoomObj = (GameObject)Instantiate(Resources.Load("Boom/SkillAniPrefab") , atPos , Quaternion.Euler(0 , 180.0f , 0));
										if (null != skillBoomObj) {
											SkillAniScript scriptSA = (SkillAniScript)skillBoomObj.GetComponent("SkillAniScript");
											if (null != scriptSA) {
												scriptSA.SetTexture((int)SKILL_TYPE.SKILL_ATTACK);
											}
										}
										Destroy(skillBoomObj, 1.0f);

										atPos = vecPos;
										atPos.x = vecPos.x + 3.0f;
										atPos.y = 2.0f;
										atPos.z = vecPos.z + 3.4f;
										GameObject hCircleAtObj = null;
										hCircleAtObj = (GameObject)Instantiate(Resources.Load("Boom/SkillHaloPrefab") , atPos , Quaternion.Euler(0 , 180.0f , 0));
										hCircleAtObj.transform.localScale = new Vector3(4.0f , 0.2f , 4.0f);
										hCircleAtObj.renderer.material.color = new Color(0.20f , 0.20f , 0.20f , 0.8f);
										Destroy(hCircleAtObj, 1.0f);


										atPos = vecPos;
										atPos.x = vecPos.x + 3.0f;
										atPos.y = 2.2f;
										atPos.z = vecPos.z + 3.4f;
										GameObject hTextAtObj = null;
										hTextAtObj = (GameObject)Instantiate(Resources.Load("Boom/SkillText3DPrefab") , atPos , Quaternion.Euler(90.0f , 0 , 0));
										if (null != hTextAtObj) {
											TextMesh cMesh = null;
											cMesh = hTextAtObj.GetComponent<TextMesh>();
											if (null != cMesh) {
												cMesh.renderer.material.color = new Color(1.0f , 1.0f , 1.0f , 1.0f);

												cMesh.text = "-20";
												cMesh.transform.localScale = new Vector3(1.2f , 1.2f , 1.0f);
											}
										}
										Destroy(hTextAtObj, 1.0f);

										atPos = vecPos;
										atPos.y = 2.0f;
										Destroy(Instantiate(Resources.Load("Boom/BoomPrefab") , atPos , Quaternion.Euler(0 , 180.0f , 0)) , 1);

										// <----------------------- Sound
										GMain.GetInstance().PlayToSound(GAME_SND.SND_PROP);
										// Random.Range(0, 10) gives 0..9, so 6..9 (40%) play the
										// first explosion and 0..5 (60%) the second.
										if (0 < Random.Range(0, 10) - 5) {
											GMain.GetInstance().PlayToSound(GAME_SND.SND_EXPLO1);
										} else {
											GMain.GetInstance().PlayToSound(GAME_SND.SND_EXPLO2);
										}
										// Sound ----------------------->
									}
								}
							} else if (true == m_PickAddArmy) {
								if ((int)AffinityType.AT_User == m_EachNationAI[pickScript.m_NationIndex].m_AffinityType) {
									if (0 < m_AddArmyCount) {
										// Adds 30 with no cap. Update only grows counts below the
										// kind's cap, so a count pushed above it stays until
										// spent.
										int iRemainNum = iAttackedNum + 30;
										pickScript.m_TextMeshClone.text = iRemainNum.ToString();

										m_AddArmyCount--;
										if (m_AddArmyCount < 0) {
											m_AddArmyCount = 0;
										}
										GMain cGMain = GMain.GetInstance();
										cGMain.SetAAItemCount(m_AddArmyCount);
										cGMain.WriteFile();

										Vector3 atPos = vecPos;
										atPos.y = 2.0f;
										atPos.z = vecPos.z + 3.0f;
										GameObject skillBoomObj = null;
										skillBoomObj = (GameObject)Instantiate(Resources.Load("Boom/SkillAniPrefab") , atPos , Quaternion.Euler(0 , 180.0f , 0));
										if (null != skillBoomObj) {
											SkillAniScript scriptSA = (SkillAniScript)skillBoomObj.GetComponent("SkillAniScript");
											if (null != scriptSA) {
												scriptSA.SetTexture((int)SKILL_TYPE.SKILL_ADD);
											}
										}
										Destroy(skillBoomObj, 1.0f);

										atPos = vecPos;
										atPos.x = vecPos.x + 3.0f;
										atPos.y = 2.0f;
										atPos.z = vecPos.z + 3.4f;
										GameObject hCirclePlObj = null;
										hCirclePlObj = (GameObject)Instantiate(Resources.Load("Boom/SkillHaloPrefab") , atPos , Quaternion.Euler(0 , 180.0f , 0));
										hCirclePlObj.transform.localScale = new Vector3(4.0f , 0.2f , 4.0f);
										hCirclePlObj.renderer.material.color = new Color(0.20f , 0.20f , 0.20f , 0.8f);
										Destroy(hCirclePlObj, 1.0f);


										atPos = vecPos;
										atPos.x = vecPos.x + 3.0f;
										atPos.y = 2.2f;
										atPos.z = vecPos.z + 3.4f;
										GameObject hTextPlObj = null;
										hTextPlObj = (GameObject)Instantiate(Resources.Load("Boom/SkillText3DPrefab") , atPos , Quaternion.Euler(90.0f , 0 , 0));
										if (null != hTextPlObj) {
											TextMesh cMesh = null;
											cMesh = hTextPlObj.GetComponent<TextMesh>();
											if (null != cMesh) {
												cMesh.renderer.material.color = new Color(1.0f , 1.0f , 1.0f , 1.0f);

												cMesh.text = "+30";
												cMesh.transform.localScale = new Vector3(1.2f , 1.2f , 1.0f);
											}
										}
										Destroy(hTextPlObj, 1.0f);

										// <----------------------- Sound
										GMain.GetInstance().PlayToSound(GAME_SND.SND_PROP);
										// The soldier sound plays only for nations 0 and 1.
										if (0 == pickScript.m_NationIndex) {
											GMain.GetInstance().PlayToSound(GAME_SND.SND_COMBINE_SOLDIER);
										} else if (1 == pickScript.m_NationIndex) {
											GMain.GetInstance().PlayToSound(GAME_SND.SND_SOVIET_SOLDIER);
										}
										// Sound ----------------------->
									}
								}
							} else if (true == m_PickHidden) {
								if ((int)AffinityType.AT_Enemy == m_EachNationAI[pickScript.m_NationIndex].m_AffinityType) {
									if (0 < m_HiddenCount) {
										//------------------------------------------------------------
										Vector3 atPos = vecPos;
										// A large nuclear effect is drawn near the picked island
										// before the area damage.
										atPos.y = 2.0f;
										atPos.z = vecPos.z + 8.0f;
										GameObject skillBoomObj = null;
										skillBoomObj = (GameObject)Instantiate(Resources.Load("Boom/SkillAniPrefab"), atPos, Quaternion.Euler(0, 180.0f, 0));
										if(null != skillBoomObj) {
											SkillAniScript scriptSA = (SkillAniScript)skillBoomObj.GetComponent("SkillAniScript");
											if (null != scriptSA) {
												scriptSA.SetTexture((int)SKILL_TYPE.SKILL_NUCLEAR);
											}
											skillBoomObj.transform.localScale = new Vector3(30.0f, 0.2f, 30.0f);
											skillBoomObj.renderer.material.color = new Color(1.0f , 1.0f , 1.0f , 0.6f);
										}
										Destroy(skillBoomObj, 1.0f);
										//------------------------------------------------------------
										int iResultCount = 0;
										ForceScript cScript;
										int attackRemainNum = 0;
										// Every enemy island within 300 layout pixels of the pick
										// point loses 30 units and turns neutral at 0 or below; a
										// count of 25 ends at 0 under nation 2.
										foreach (GameObject eachIsland in m_ForceIslandList) {
											if (null == eachIsland) {
												continue;
											}
											cScript = (ForceScript)eachIsland.GetComponent("ForceScript");
											if ((int)AffinityType.AT_Enemy != m_EachNationAI[cScript.m_NationIndex].m_AffinityType) {
												continue;
											}

											forWorldPos = eachIsland.transform.position;
											vecWPos = Camera.main.WorldToScreenPoint(forWorldPos);
											rBeforeScaleX = vecWPos.x * (800.0f / Screen.width);
											rBeforeScaleY = vecWPos.y * (480.0f / Screen.height);
											rBeforeScaleY = 480.0f - rBeforeScaleY;
											iMoveW = rBeforeScaleX - BeforeScaleX;
											iMoveH = rBeforeScaleY - BeforeScaleY;
											iDistance = (iMoveW * iMoveW) + (iMoveH * iMoveH);
											if (iDistance < (300.0f * 300.0f)) {
												iResultCount = int.Parse(cScript.m_TextMeshClone.text);
												attackRemainNum = iResultCount - 30;
												if (attackRemainNum <= 0) {
													attackRemainNum = 0;
													cScript.SetChangeNation(2);
												}
												cScript.m_TextMeshClone.text = attackRemainNum.ToString();
												//------------------------------------------------------------
												atPos = forWorldPos;
												atPos.x = forWorldPos.x + 3.0f;
												atPos.y = 2.0f;
												atPos.z = forWorldPos.z + 3.4f;
												GameObject hCircleMinusObj = null;
												hCircleMinusObj = (GameObject)Instantiate(Resources.Load("Boom/SkillHaloPrefab") , atPos , Quaternion.Euler(0 , 180.0f , 0));
												hCircleMinusObj.transform.localScale = new Vector3(4.0f , 0.2f , 4.0f);
												hCircleMinusObj.renderer.material.color = new Color(0.20f , 0.20f , 0.20f , 0.8f);
												Destroy(hCircleMinusObj, 1.0f);

												atPos = forWorldPos;
												atPos.x = forWorldPos.x + 3.0f;
												atPos.y = 2.2f;
												atPos.z = forWorldPos.z + 3.4f;
												GameObject hTextMinusObj = null;
												hTextMinusObj = (GameObject)Instantiate(Resources.Load("Boom/SkillText3DPrefab") , atPos , Quaternion.Euler(90.0f , 0 , 0));
												if (null != hTextMinusObj) {
													TextMesh cMesh = null;
													cMesh = hTextMinusObj.GetComponent<TextMesh>();
													if (null != cMesh) {
														cMesh.renderer.material.color = new Color(1.0f , 1.0f , 1.0f , 1.0f);

														cMesh.text = "-30";
														cMesh.transform.localScale = new Vector3(1.2f , 1.2f , 1.0f);
													}
												}
												Destroy(hTextMinusObj, 1.0f);
												//------------------------------------------------------------
												atPos = forWorldPos;
												atPos.y = 2.0f;
												Destroy(Instantiate(Resources.Load("Boom/BoomPrefab") , atPos , Quaternion.Euler(0 , 180.0f , 0)) , 1);

											}
										}
										// <----------------------- Sound
										int iSoundCount = 0;
										// Three explosion sounds are rolled with the same 40/60
										// split as the attack item.
										for (iSoundCount=0; iSoundCount<3; iSoundCount++) {
											if (0 < Random.Range(0, 10) - 5) {
												GMain.GetInstance().PlayToSound(GAME_SND.SND_EXPLO1);
											} else {
												GMain.GetInstance().PlayToSound(GAME_SND.SND_EXPLO2);
											}
										}
										// Sound ----------------------->


										m_HiddenCount--;
										if (m_HiddenCount < 0) {
											m_HiddenCount = 0;
										}
										GMain cGMain = GMain.GetInstance();
										cGMain.SetHdItemCount(m_HiddenCount);
										cGMain.WriteFile();
									}
								}
							}
							// Stops after the first island near the pick point, valid or not.
							break;
						}
					}
				}
			} else {
				// A drag longer than 2 selects instead of clicking, and every earlier selection is
				// dropped first.
				if (2 < m_MyBox0.m_LineLength) {	// 드래그 사이즈
					m_OneTwoStepState = false;
					Vector3 curMousePos = Input.mousePosition;
					Vector2 sState = new Vector2(m_OldCursorPos.x, m_OldCursorPos.y);
					Vector2 eState = new Vector2(curMousePos.x, curMousePos.y);
					// Sorts the two corners so sState holds the smaller x and y and eState the
					// larger.
					if (eState.x < sState.x) {
						sState.x = curMousePos.x;
						eState.x = m_OldCursorPos.x;
					}
					if (eState.y < sState.y) {
						sState.y = curMousePos.y;
						eState.y = m_OldCursorPos.y;
					}

					Vector3 vecSTART = Vector3.zero;
					Vector3 vecEND = Vector3.zero;
					Vector3 worldSTART = Vector3.zero;
					Vector3 worldEND = Vector3.zero;
					Vector3 selIslandPos = Vector3.zero;
					float safetyMoveVal = 2.5f;
					foreach (GameObject eachIslandObj in m_ForceIslandList) {
						if (null != eachIslandObj) {
							ForceScript cScriptF = (ForceScript)eachIslandObj.GetComponent("ForceScript");
							cScriptF.m_SelectGuideClone.active = false;

							if((int)AffinityType.AT_User != m_EachNationAI[cScriptF.m_NationIndex].m_AffinityType)
								continue;

							// The box is widened by each island's radius, so an island whose
							// centre is just outside but whose body overlaps is still selected.
							safetyMoveVal = cScriptF.m_RealLandRadius;

							vecSTART.x = sState.x;
							vecSTART.y = sState.y;
							vecSTART.z = 0;

							vecEND.x = eState.x;
							vecEND.y = eState.y;
							vecEND.z = 0;

							worldSTART = Camera.main.ScreenToWorldPoint(vecSTART);
							worldEND = Camera.main.ScreenToWorldPoint(vecEND);
							worldSTART.x = worldSTART.x - safetyMoveVal;
							worldSTART.z = worldSTART.z - safetyMoveVal;
							worldEND.x = worldEND.x + safetyMoveVal;
							worldEND.z = worldEND.z + safetyMoveVal;

							selIslandPos = eachIslandObj.transform.position;

							// Selection goes by world x and z, and only user islands can be
							// picked.
							if ( (worldSTART.x < selIslandPos.x) && (selIslandPos.x < worldEND.x)
							   && (worldSTART.z < selIslandPos.z) && (selIslandPos.z < worldEND.z) ) {
								cScriptF.m_SelectGuideClone.active = true;
								m_OneTwoStepState = true;
							}
						}
					}
				}
				// The next drag starts from this release point.
				m_OldCursorPos = Input.mousePosition;
				m_MyBox0.m_LineLength = 0;
			}
			// Skill picks last for one press only.
			m_PickAttack = false;
			m_PickAddArmy = false;
			m_PickHidden = false;
		}

		// On fixed maps the cursor halo shows while a skill is held and no target mark is up: red
		// for attack, blue for add army, green for hidden.
		if (null == m_RandomMapCs) {
			if ((true == m_PickAttack) || (true == m_PickAddArmy) || (true == m_PickHidden)) {
				if (false == m_MarkSkillHaloObj.active) {
					Vector3 forWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					forWorldPos.y = 3.8f;
					m_SkillHaloObj.transform.position = forWorldPos;
					m_SkillHaloObj.transform.localScale = new Vector3(12.0f , 0.2f , 12.0f);

					if (true == m_PickAttack) {
						m_SkillHaloObj.renderer.material.color = new Color(1 , 0 , 0 , 0.5f);
					}
					if (true == m_PickAddArmy) {
						m_SkillHaloObj.renderer.material.color = new Color(0 , 0 , 1 , 0.5f);
					}
					if (true == m_PickHidden) {
						m_SkillHaloObj.renderer.material.color = new Color(0 , 1 , 0 , 0.5f);
					}

					m_SkillHaloObj.active = true;
				} else {
					m_SkillHaloObj.active = false;
				}
			} else {
				m_SkillHaloObj.active = false;
			}


			// Count labels follow the item counts, which change when skills are used.
			if (null != m_ATVText3DMesh) {
				m_ATVText3DMesh.text = m_AkItemCount.ToString();
			}

			if (null != m_AAVText3DMesh) {
				m_AAVText3DMesh.text = m_AddArmyCount.ToString();
			}

			if (null != m_HDVText3DMesh) {
				m_HDVText3DMesh.text = m_HiddenCount.ToString();
			}
		}


		// Both planners share the same timers, scratch arrays and warm-up counter, so only one
		// runs per frame.
		if (m_RanDifficulty < 2) {
			EnemyAIType2();
		} else {
			EnemyAIType3();
		}


		// Collisions are settled after all sends of the frame, including those the AI just made.
		CollisionSetoff();


		// Pausing freezes time, enables the pause menu and disables this component, so Update
		// stops until the menu turns it back on.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			if (1 < Input.touchCount) {	// 일시정지 2개손가락
				if (Input.GetTouch(0).phase == TouchPhase.Began) {
					Time.timeScale = 0.0f;
					GetComponent<PauseMenuScript>().enabled = true;
					this.enabled = false;
				}
			}
		} else {
			if(Input.GetKeyDown("escape")) {
				Time.timeScale = 0.0f;
				GetComponent<PauseMenuScript>().enabled = true;
				this.enabled = false;
			}
			// The flag is set only on Android in OnApplicationPause.
			if (m_bPause && Input.anyKeyDown) {
				GMain.GetInstance().PlayToBGM(GMain.GetInstance().GetNowBGM());
				m_bPause = false;
			}
		}
	}

	//==================================================================================================
	// < InputBoxBar
	void OnGUI() {
		// GUI matrix and colour are saved here and restored at the end of OnGUI.
		m_OldMainMat = GUI.matrix;
		m_OldGuiCol = GUI.color;

		Color iniCol = Color.white;

		// The drag box is drawn in raw screen coordinates before the layout matrix is applied.
		if ((null != m_MyBox0) && (0.5f < m_MyBox0.m_LineLength)) {
			GUI.color = new Color(1 , 1 , 1 , 0.2f);
			GUI.DrawTexture(m_MyBox0.m_DrawRect, bgImage, ScaleMode.StretchToFill);
		}


		m_ScaleGUIOffset = 1.2f;
		// From here drawing uses 800x480 layout space scaled again by 1.2, so positions are
		// divided by 1.2 to land at layout coordinates.
		GUI.matrix = m_uiMainMat * Matrix4x4.Scale(new Vector3(m_ScaleGUIOffset , m_ScaleGUIOffset , 1.0f));

		//--
		GUI.color = iniCol;


		float strLen = 450.0f;	// Normal
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			strLen = 350.0f;
		} else {
			strLen = 550.0f;
		}
		// On desktop strLen is 550: x = 550 / 1.2 ≈ 458.3, y = 450 / 1.2 = 375, width = 250 / 1.2
		// ≈ 208.3, which the 1.2 scale turns back into 550, 450 and 250 layout units.
		m_GUIRect.x = strLen / m_ScaleGUIOffset;
		m_GUIRect.y = 450.0f / m_ScaleGUIOffset;
		m_GUIRect.width = (800.0f - strLen) / m_ScaleGUIOffset;
		m_GUIRect.height = 40.0f / m_ScaleGUIOffset;
		GUI.Label(m_GUIRect, "" + strPlayTime, m_HelpTxtStyle);

		// 메달 갯수별 골드 증가
		string strGold = string.Empty;
		// Random stages show the reward points as a number; fixed stages show only the label
		// followed by medals.
		if (GMain.GetInstance().m_isRandomStage) {
			if (m_iLanguage == 0) {	// 한국어
				strGold = "보상 : " + GMain.GetInstance().m_iAddSkillPoint.ToString() + " 포인트";
				GUI.Label(new Rect(m_GUIRect.x + 80.0f, m_GUIRect.y, 150.0f, 24.0f), strGold, m_ResultTxtStyle);
			} else if (m_iLanguage == 1) {	// 영어
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
					strGold = "     Reward: " + GMain.GetInstance().m_iAddSkillPoint.ToString() + " Point";
				} else {
					strGold = "Reward: " + GMain.GetInstance().m_iAddSkillPoint.ToString() + " Point";
				}
				GUI.Label(new Rect(m_GUIRect.x + 75.0f, m_GUIRect.y, 170.0f, 24.0f), strGold, m_ResultTxtStyle);
			}
		} else {
			if (m_iLanguage == 0) {	// 한국어
				strGold = "보상 : ";
			} else if (m_iLanguage == 1) {	// 영어
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
					strGold = "    Reward: ";
				} else {
					strGold = "Reward: ";
				}
			}

			GUI.Label(new Rect(m_GUIRect.x + 80.0f, m_GUIRect.y, 100.0f, 24.0f), strGold, m_ResultTxtStyle);

			// 메달 갯수 만큼 출력
			GUI.DrawTexture(new Rect(m_GUIRect.x + m_fMedalOffset, m_GUIRect.y + 1.0f, 60.0f, 24.0f), m_imgMedalBG, ScaleMode.StretchToFill);
			// Medals are 13 x 20 and spaced 23 apart over their background strip.
			for (int i = 0; i < m_iMedalCount; i++) {
				GUI.DrawTexture(new Rect(m_GUIRect.x + m_fMedalOffset + (i * 23), m_GUIRect.y + 2.0f, 13.0f, 20.0f), m_imgMedal, ScaleMode.StretchToFill);
			}
		}
		GUI.color = m_OldGuiCol;
		GUI.matrix = m_OldMainMat;
	}
	// InputBoxBar >

	//==================================================================================================
	// < Pick Island
	bool PickingForce(Vector3 a_WMousePos, ref GameObject a_FindObj) {
		// Returns the first island whose centre lies within its land radius plus 0.6 of the point
		// in the x-z plane, so list order decides overlapping hits; a_FindObj is left untouched
		// when nothing is hit.
		Vector3 checkIslandVector = Vector3.zero;
		ForceScript scriptF;
		foreach (GameObject islandObj in m_ForceIslandList) {
			if (islandObj == null) {
				continue;
			}
			checkIslandVector.x = islandObj.transform.position.x;
			checkIslandVector.y = 0.0f;
			checkIslandVector.z = islandObj.transform.position.z;
			scriptF = (ForceScript)islandObj.GetComponent("ForceScript");
			float fSafetyRadius = scriptF.m_RealLandRadius + 0.6f;

			Vector3 disForward = a_WMousePos - checkIslandVector;
			float disXZ = (disForward.x * disForward.x) + (disForward.z * disForward.z);
			if (disXZ <= (fSafetyRadius * fSafetyRadius)) {
				a_FindObj = islandObj;
				return true;
			}
		}
		return false;
	}
	// Pick Island >

	//==================================================================================================
	// < AIType2
	void EnemyAIType2() {
		// Plans enemy attacks: per enemy nation, when its timer expires, it finds every island its
		// sorted bases could take, picks one by the rules below and sends half of each needed
		// base.
		double nowTime = Time.realtimeSinceStartup;
		double aMinusSampleTime = nowTime - m_LastTimeOut;
		m_LastTimeOut = nowTime;

		// Real time is used, so after the component is paused and re-enabled the first call adds
		// the whole pause to the warm-up and to every timer.
		m_GoAICount += aMinusSampleTime;
		if (m_GoAICount < 7.0) {
			return;
		}
		m_GoAICount = 7.1;


		ForceScript scriptF;
		int iNationCount = 0;
		int iRedCount = 0;
		int iYellowCount = 0;
		int iBlueCount = 0;
		int iRoyalBlueCount = 0;
		int iPinkCount = 0;
		// Non-user islands are tallied by nation: nation 2 islands go into iYellowCount, enemy
		// nations into their own counts.
		foreach (GameObject islandObj in m_ForceIslandList) {
			if (null == islandObj) {
				continue;
			}

			scriptF = (ForceScript)islandObj.GetComponent("ForceScript");
			if ((int)AffinityType.AT_User == m_EachNationAI[scriptF.m_NationIndex].m_AffinityType) {
				continue;
			}

			if (2 == scriptF.m_NationIndex) {
				++iYellowCount;
			}

			if ((int)AffinityType.AT_Neutral == m_EachNationAI[scriptF.m_NationIndex].m_AffinityType) {
				continue;
			}

			if (0 == scriptF.m_NationIndex) {
				++iRedCount;
			}
			if (1 == scriptF.m_NationIndex) {
				++iBlueCount;
			}
			if (3 == scriptF.m_NationIndex) {
				++iRoyalBlueCount;
			}
			if (4 == scriptF.m_NationIndex) {
				++iPinkCount;
			}
		}

		//
		int iFactionCount = 0;
		// Counts enemy nations that still own islands; it limits the random extra delay below.
		if (0 < iRedCount) {
			++iFactionCount;
		}
		if (0 < iBlueCount) {
			++iFactionCount;
		}
		if (0 < iRoyalBlueCount) {
			++iFactionCount;
		}
		if (0 < iPinkCount) {
			++iFactionCount;
		}

		int iNationForceCount = m_ForceIslandList.Length;
		// Each enemy nation runs its own timer; the user and neutral nations are skipped.
		for (int iNation=0; iNation<5; iNation++) {
			m_EachNationAI[iNation].m_NowAttackOnOff = false;

			if ((int)AffinityType.AT_User == m_EachNationAI[iNation].m_AffinityType) {	// 유저
				continue;
			}

			if ((int)AffinityType.AT_Neutral == m_EachNationAI[iNation].m_AffinityType) {	// 중립
				continue;
			}

			// When the timer passes the cycle it restarts at zero and the next cycle is drawn
			// between AttackCycle and AttackCycle plus ExtraAttackCycle, 8..10 s at difficulty
			// 100.
			m_EachNationAI[iNation].m_AddTimerCount = m_EachNationAI[iNation].m_AddTimerCount + aMinusSampleTime;
			if (m_EachNationAI[iNation].m_NextAttackCycle < m_EachNationAI[iNation].m_AddTimerCount) {
				m_EachNationAI[iNation].m_AddTimerCount = 0;
				double minusAttackTimeVal = m_EnemyAIValue.m_AttackCycle;
				double plusAttackTimeVal = m_EnemyAIValue.m_AttackCycle + m_EnemyAIValue.m_ExtraAttackCycle;
				m_EachNationAI[iNation].m_NextAttackCycle = Random.Range((float)minusAttackTimeVal, (float)plusAttackTimeVal);


				//----
				double plusMonitTerm = nowTime - m_LastMonitTime;
				bool bPlusOffsetCycle = false;
				// The extra delay is skipped when the user's last send and the gap before it were
				// both under 2 seconds.
				if ((plusMonitTerm < 2.0) && (m_BeforeMonitTerm < 2.0)) {
					bPlusOffsetCycle = true;
				}

				if (false == bPlusOffsetCycle) {
					// Otherwise 0..2 whole attack cycles are added. No enemy faction or hard mode
					// gives 0; two factions or normal mode cap it at 1, and a test level does the
					// same.
					int iRandTimer = Random.Range(0, 3);
					if (iFactionCount < 1) {
						iRandTimer = 0;
					} else if ((2 == iFactionCount) && (1 < iRandTimer)) {	// 2팩션 일때 3번째 루틴을 제외
						iRandTimer = 1;
					}
					//----
					int iGameLevel = GMain.GetInstance().m_iModeLevel;
					if (2 <= iGameLevel) {
						iRandTimer = 0;
					} else if ((1 == iGameLevel) && (1 < iRandTimer)) {
						iRandTimer = 1;	// Normal;
					}
					//----
					if (0 < m_TestDifficultyLevel) {
						if (2 <= m_TestDifficultyLevel) {
							iRandTimer = 0;
						} else if ((1 == m_TestDifficultyLevel) && (1 < iRandTimer)) {
							iRandTimer = 1;	// Normal;
						}
					}
					//----
					if (1 == iRandTimer) {
						// With a drawn cycle of 9.1 s and AttackCycle 8.0, a roll of 2 makes the
						// next cycle 25.1 s.
						m_EachNationAI[iNation].m_NextAttackCycle = m_EachNationAI[iNation].m_NextAttackCycle + minusAttackTimeVal;
					} else if (2 == iRandTimer) {
						m_EachNationAI[iNation].m_NextAttackCycle = m_EachNationAI[iNation].m_NextAttackCycle + minusAttackTimeVal;
						m_EachNationAI[iNation].m_NextAttackCycle = m_EachNationAI[iNation].m_NextAttackCycle + minusAttackTimeVal;
					}
				}
				//----

				int smallForceIndex;
				// The whole sort array is reset to value 0, so after the descending sort the live
				// entries with positive counts come first.
				for (smallForceIndex=0; smallForceIndex<iNationForceCount; smallForceIndex++) {
					m_ForSortForce[smallForceIndex].m_IslandIndex = smallForceIndex;
					m_ForSortForce[smallForceIndex].m_Value = 0;
					m_ForSortForce[smallForceIndex].m_Distance = 0;
				}
				for (smallForceIndex=0; smallForceIndex<iNationForceCount; smallForceIndex++) {
					m_GoAttackNum[smallForceIndex] = 0;
					m_CandidateEInx[smallForceIndex] = -1;
					m_CandidateEValue[smallForceIndex] = 0;
					m_EachCandidateEm[smallForceIndex].m_CandidateGoAtCount = 0;
					m_EachCandidateEm[smallForceIndex].m_TotalDistance = 0.0f;
				}
				m_CandidateECount = 0;

				// 내병력 큰순
				m_LiveSortCount = 0;
				//------------------------------------------------------------------------
				ForceScript eachScriptF;
				int iBuildIndex = 0;
				int iTextVal = 0;
				// iBuildIndex - 1 is the island's position in m_ForceIslandList, the index used by
				// every later lookup.
				foreach (GameObject islandObj in m_ForceIslandList) {
					++iBuildIndex;
					if (null == islandObj) {
						continue;
					}

					eachScriptF = (ForceScript)islandObj.GetComponent("ForceScript");
					if (iNation != eachScriptF.m_NationIndex) {				// 자기 기지만 취한다.
						continue;
					}
					iTextVal = int.Parse(eachScriptF.m_TextMeshClone.text);
					m_ForSortForce[m_LiveSortCount].m_IslandIndex = iBuildIndex - 1;
					m_ForSortForce[m_LiveSortCount].m_Value = iTextVal;
					m_ForSortForce[m_LiveSortCount].m_Distance = 0;
					++m_LiveSortCount;
				}
				System.Array.Sort(m_ForSortForce, MyCompare);			// 내림차순으로 정리

				//------------------------------------------------------------------------
				m_EachNationAI[iNation].m_NowTargetFIndex = 0;
				int myIndex = 0;
				double tmpTimerCK = 0.0;
				int iTmpVarA, iTmpVarB;
				int iElemTmp = 0;
				int temp = 0;
				int minGap = 0;
				int maxGap = 0;
				float realGap = 0.0f;
				Vector3 copyVolume = Vector3.zero;
				Vector3 vecPos = Vector3.zero;
				GameObject BeObj = null;
				ForceScript BeS = null;
				Vector3 BeVec = Vector3.zero;
				float BeGap = 0.0f;
				// Each island not owned by this nation and not an ally is checked as a target;
				// user islands are skipped while the start lock is above zero.
				foreach (GameObject islandObj in m_ForceIslandList) {
					m_EachNationAI[iNation].m_NowAttackNum = 0;
					++myIndex;
					if (null == islandObj) {
						continue;
					}
					scriptF = (ForceScript)islandObj.GetComponent("ForceScript");
					if (iNation == scriptF.m_NationIndex) {
						continue;
					}

					if ((int)AffinityType.AT_Alliance == m_EachNationAI[scriptF.m_NationIndex].m_AffinityType) {
						continue;
					}
					if (0 < m_EachNationAI[iNation].m_NowStartTermNum) {	// 보내는 적이 Lock 상태
						if ((int)AffinityType.AT_User == m_EachNationAI[scriptF.m_NationIndex].m_AffinityType) {
							continue;
						}
					}
					iNationCount = int.Parse(scriptF.m_TextMeshClone.text);
					// Unused copy entries get distance 100000 and value 0, so stale data from an
					// earlier target does not carry over.
					for (int lint=0; lint<iNationForceCount; lint++) {
						m_ForSortCopyIs[lint].m_IslandIndex = lint;
						m_ForSortCopyIs[lint].m_Value = 0;
						m_ForSortCopyIs[lint].m_Distance = 100000.0f;
					}
					vecPos = islandObj.transform.position;
					vecPos.y = 0.0f;
					m_CopySortCount = m_LiveSortCount;
					// The sorted own bases are copied with their squared x-z distance to the
					// current target.
					for (smallForceIndex=0; smallForceIndex<m_LiveSortCount; smallForceIndex++) {
						m_ForSortCopyIs[smallForceIndex].m_IslandIndex = m_ForSortForce[smallForceIndex].m_IslandIndex;
						m_ForSortCopyIs[smallForceIndex].m_Value = m_ForSortForce[smallForceIndex].m_Value;
						iElemTmp = m_ForSortForce[smallForceIndex].m_IslandIndex;
						BeObj = m_ForceIslandList[iElemTmp];
						BeS = (ForceScript)BeObj.GetComponent("ForceScript");
						if (null != BeS) {
							BeVec = BeObj.transform.position;
							BeVec.y = 0.0f;
							copyVolume = BeVec - vecPos;
							BeGap = (copyVolume.x * copyVolume.x) + (copyVolume.z * copyVolume.z);
							m_ForSortCopyIs[smallForceIndex].m_Distance = BeGap;
						}
					}
					iElemTmp = 0;
					vecPos = islandObj.transform.position;
					vecPos.y = 0.0f;
					int iValue = 0;
					BeVec = Vector3.zero;
					BeObj = null;
					BeS = null;
					// Bases are added strongest first: the target's count rises by its expected
					// growth during travel and falls by half of each base. Target 20 against bases
					// 30 and 16 with no growth: 20 - 15 = 5, then 5 - 8 = -3, so two bases are
					// needed.
					for (smallForceIndex=0; smallForceIndex<m_CopySortCount; smallForceIndex++) {
						iValue = 0;
						iElemTmp = m_ForSortCopyIs[smallForceIndex].m_IslandIndex;
						if (iNationForceCount <= iElemTmp) {
							continue;
						}
						BeObj = m_ForceIslandList[iElemTmp];
						BeS = (ForceScript)BeObj.GetComponent("ForceScript");
						if (null != BeS) {
							BeVec = BeObj.transform.position;
							BeVec.y = 0.0f;
							copyVolume = BeVec - vecPos;
							BeGap = (copyVolume.x * copyVolume.x) + (copyVolume.z * copyVolume.z);
							BeGap = Mathf.Sqrt(BeGap);
							// Travel time is the distance minus 2.2 divided by the sending base's
							// move speed, and growth is that time over the delay for the sending
							// base's kind. 14.2 units at speed 2 take 6 s; over 2.0 s that adds 3
							// units.
							if(0.1f <= BeGap) {
								realGap = BeGap - 2.2f;
								if(realGap < 0.0f) {
									realGap = 0.0f;
								}
								tmpTimerCK = realGap / BeS.m_MoveSpeed;
								if (4 == BeS.m_BaseCampKind) {	// Best
									iValue = (int)(tmpTimerCK / m_BestBigDelay);
								} else if (3 == BeS.m_BaseCampKind) {	// Big
									iValue = (int)(tmpTimerCK / m_BigDelay);
								}else if (2 == BeS.m_BaseCampKind) {	// Small
									iValue = (int)(tmpTimerCK / m_SmallDelay);
								} else if (1 == BeS.m_BaseCampKind) {	// BestSmall
									iValue = (int)(tmpTimerCK / m_BestSmallDelay);
								} else if (0 == BeS.m_BaseCampKind) {	// Midium
									iValue = (int)(tmpTimerCK / m_MiniDelay);
								}
							}
							iNationCount += iValue;
							iTmpVarA = m_ForSortCopyIs[smallForceIndex].m_Value;
							iTmpVarB = 0;
							if (2 <= iTmpVarA) {
								iTmpVarB = iTmpVarA / 2;
							}
							iNationCount -= iTmpVarB;

							// Once the target would fall to zero or below, the number of bases
							// needed, their list, total squared distance, island index and current
							// count are stored as one candidate.
							if (iNationCount <= 0) {
								m_GoAttackNum[m_CandidateECount] = smallForceIndex + 1;
								m_EachCandidateEm[m_CandidateECount].m_CandidateGoAtCount = smallForceIndex + 1;
								int nGoAtCount = m_EachCandidateEm[m_CandidateECount].m_CandidateGoAtCount;
								float aTotalDist = 0.0f;
								for (int ni=0; ni<nGoAtCount; ni++) {
									m_EachCandidateEm[m_CandidateECount].m_CandidateGoAtList[ni].m_IslandIndex = m_ForSortCopyIs[ni].m_IslandIndex;
									m_EachCandidateEm[m_CandidateECount].m_CandidateGoAtList[ni].m_Distance = m_ForSortCopyIs[ni].m_Distance;
									m_EachCandidateEm[m_CandidateECount].m_CandidateGoAtList[ni].m_Value = m_ForSortCopyIs[ni].m_Value;
									aTotalDist += m_ForSortCopyIs[ni].m_Distance;
								}
								m_EachCandidateEm[m_CandidateECount].m_TotalDistance = aTotalDist;
								m_CandidateEInx[m_CandidateECount] = myIndex - 1;
								m_CandidateEValue[m_CandidateECount] = int.Parse(scriptF.m_TextMeshClone.text);

								m_CandidateECount++;
								m_EachNationAI[iNation].m_NowAttackOnOff = true;
								break;
							}
						}
					}
				}

				////////////////////////////////////////////////////////////////////////
				int maMinVal = 0;
				int tempMax = -1000000;
				int tempMin = 1000000;
				int tempVal = 0;
				float tempA = 0.0f;
				float tempMaxA = -1000000.0f;
				float tempMinA = 1000000.0f;
				// Minimum and maximum candidate counts and total distances set the acceptance
				// thresholds below.
				for(maMinVal=0; maMinVal<m_CandidateECount; maMinVal++) {
					tempVal = m_CandidateEValue[maMinVal];
					if (tempVal < tempMin) {
						tempMin = tempVal;
					}
					if (tempMax < tempVal) {
						tempMax = tempVal;
					}

					tempA = m_EachCandidateEm[maMinVal].m_TotalDistance;
					if (tempA < tempMinA) {
						tempMinA = tempA;
					}
					if (tempMaxA < tempA) {
						tempMaxA = tempA;
					}
				}
				// With counts 10 and 30 the spread is 20: the general and nation-4 limit is 10 +
				// 10 = 20, and the nation-3 limit is (int)(20 * 0.8) = 16.
				minGap = tempMax - tempMin;
				maxGap = (int)(minGap * 0.5f);
				maMinVal = tempMin + maxGap;
				float distGap = tempMaxA - tempMinA;

				m_CheckMinVal[1] = tempMin + maxGap;
				m_CheckDist[1] = tempMinA + (distGap * 0.8f);

				maxGap = (int)(minGap * 0.8f);
				m_CheckMinVal[3] = maxGap;
				m_CheckDist[3] = tempMinA + (distGap * 0.5f);

				maxGap = (int)(minGap * 0.5f);
				m_CheckMinVal[4] = tempMin + maxGap;
				m_CheckDist[4] = tempMinA + (distGap * 0.5f);

				if (m_EachNationAI[iNation].m_NowAttackOnOff) {
					m_EachNationAI[iNation].m_NowTargetFIndex = -1;
					int sFoundC = -1;
					GameObject foundObj = null;
					ForceScript foundScript = null;
					int tempVal2 = 0;
					int iVCount = 0;
					bool bFVSet = false;
					// Up to five random candidates are tried. Each sets the target, so if no rule
					// accepts, the last one assigned is still attacked.
					for (int eTry=0; eTry<5; eTry++) {
						temp = Random.Range(0, m_CandidateECount);
						if (m_CandidateECount <= temp) {
							continue;
						}

						sFoundC = m_CandidateEInx[temp];
						if (sFoundC < 0) {
							continue;
						}
						if (iNationForceCount <= sFoundC) {
							continue;
						}
						foundObj = m_ForceIslandList[sFoundC];
						foundScript = (ForceScript)foundObj.GetComponent("ForceScript");
						iVCount = foundScript.m_MoveVehicleList.Count;
						// A candidate this nation is already sending vehicles to is skipped.
						if (0 < iVCount) {
							bFVSet = false;
							for (int i_iVCount=0; i_iVCount<iVCount; i_iVCount++) {
								if (foundScript.m_MoveVehicleList[i_iVCount].m_Nationindex == iNation) {
									bFVSet = true;
									break;
								}
							}
							if (bFVSet) {
								continue;
							}
						}

						m_EachNationAI[iNation].m_NowTargetFIndex = sFoundC;
						m_EachNationAI[iNation].m_NowAttackNum = m_EachCandidateEm[temp].m_CandidateGoAtCount;

						// A vengeance roll hit against the nation recorded as the last attacker
						// accepts at once, as does a user-attack roll hit on a user island.
						iVCount = Random.Range(0, m_EnemyAIValue.m_VengProbability);
						if ( (iVCount == 0) && (m_EachNationAI[iNation].m_VengeanceNIndex == foundScript.m_NationIndex)) {			// 복수
							break;
						}
						tempVal2 = Random.Range(0, m_EnemyAIValue.m_UserATProbability);
						if (    (tempVal2 == 0)
						     && (m_EachNationAI[foundScript.m_NationIndex].m_AffinityType == (int)AffinityType.AT_User)) {
							break;
						}

						// Rules by target nation: 1 is taken when neutral, or, once no nation 2
						// islands remain, when weak or near; 3 and 4 when near, weak or neutral;
						// any other nation when its count is below the general limit.
						tempVal2 = int.Parse(foundScript.m_TextMeshClone.text);
						if (1 == foundScript.m_NationIndex) {
							if ((int)AffinityType.AT_Neutral == m_EachNationAI[foundScript.m_NationIndex].m_AffinityType) {
								break;
							}

							if(iYellowCount <= 0) {
								if (   (tempMin != 1000000)
									&& (tempVal2 < m_CheckMinVal[1])) {
									break;
								}
								if (   (tempMinA != 1000000.0f)
									&& (m_EachCandidateEm[temp].m_TotalDistance < m_CheckDist[1])) {
									break;
								}
							}
						} else if (3 == foundScript.m_NationIndex) {
							if (  (tempMinA != 1000000.0f)
								&&(m_EachCandidateEm[temp].m_TotalDistance < m_CheckDist[3])) {
								break;
							}
							if ((int)AffinityType.AT_Neutral == m_EachNationAI[foundScript.m_NationIndex].m_AffinityType) {
								break;
							}
							if (   (tempMin != 1000000)
								&&(tempVal2 < m_CheckMinVal[3])) {
								break;
							}
						} else if (4 == foundScript.m_NationIndex) {
							if (   (tempMin != 1000000)
								&&(tempVal2 < m_CheckMinVal[4])) {
								break;
							}
							if (   (tempMinA != 1000000.0f)
								&& (m_EachCandidateEm[temp].m_TotalDistance < m_CheckDist[4])) {
								break;
							}
							if ((int)AffinityType.AT_Neutral == m_EachNationAI[foundScript.m_NationIndex].m_AffinityType) {
								break;
							}
						} else if(    (tempMin != 1000000)
								   && (tempVal2 < maMinVal)) {
							break;
						}
					}
				}
				// A nation with no chosen target does not attack this cycle.
				if(m_EachNationAI[iNation].m_NowTargetFIndex < 0) {
					m_EachNationAI[iNation].m_NowAttackOnOff = false;
				}
				////////////////////////////////////////////////////////////////////////

				m_EachNationAI[iNation].m_VengeanceNIndex = -1;		// 초기화하고 반격 발생시 다시 정의
				m_EachNationAI[iNation].m_NowStartTermNum--;				// 시작터울수 감산
				if (m_EachNationAI[iNation].m_NowStartTermNum < 0) {
					m_EachNationAI[iNation].m_NowStartTermNum = 0;
				}

				// The chosen candidate's bases are emptied by half in order, up to the stored
				// attack count.
				if (m_EachNationAI[iNation].m_NowAttackOnOff) {
					int stTIndex = 0;
					int sAKIndex = 0;
					GameObject ctargetObj = null;
					ForceScript ctargetScript = null;
					GameObject csrcObj = null;
					ForceScript csrcScript = null;
					int csrcC = 0;
					int csrcCP = 1;
					int csrcCM = 1;
					Vector3 stState = Vector3.zero;
					Vector3 lastState = Vector3.zero;
					bool bSharknose = false;
					bool bFishback = false;
					bool bGunboat = false;
					// temp still holds the index of the last candidate drawn, the one whose target
					// was kept.
					for (int sC = m_EachCandidateEm[temp].m_CandidateGoAtCount, rC2 = 0; rC2 < sC; rC2++) {
						if (m_EachNationAI[iNation].m_NowAttackNum <= rC2) {
							break;
						}

						// Names are reversed here: ctargetObj is the sending base and csrcObj the
						// attacked island.
						sAKIndex = m_EachCandidateEm[temp].m_CandidateGoAtList[rC2].m_IslandIndex;
						ctargetObj = m_ForceIslandList[sAKIndex];
						ctargetScript = (ForceScript)ctargetObj.GetComponent("ForceScript");
						if (null != ctargetScript) {
							stTIndex = m_EachNationAI[iNation].m_NowTargetFIndex;
							csrcObj = m_ForceIslandList[stTIndex];
							csrcScript = (ForceScript)csrcObj.GetComponent("ForceScript");
							if (null != csrcScript) {
								csrcC = int.Parse(ctargetScript.m_TextMeshClone.text);
								csrcCP = 1;
								csrcCM = 1;

								// A base with 2 or more units sends half rounded down: 21 sends 10
								// and keeps 11. With fewer it sends 1 and its count is set to 1.
								if (2 <= csrcC) {
									csrcCP = csrcC / 2;
									csrcCM = csrcC - csrcCP;
								}
								ctargetScript.m_TextMeshClone.text = csrcCM.ToString();

								stState = ctargetObj.transform.position;
								lastState = csrcObj.transform.position;

								if (29 < csrcCP) {
									bGunboat = true;
								} else if (19 < csrcCP) {
									bFishback = true;
								} else {
									bSharknose = true;
								}
								// The vehicle is registered on the attacked island, and that
								// island's nation records the sender for vengeance.
								csrcScript.AddVehicleList(csrcCP, stState, lastState, ctargetScript.m_NationIndex);
								csrcScript.StartTarget(ctargetScript.m_NationIndex);
								if (0 <= csrcScript.m_NationIndex && csrcScript.m_NationIndex < 5) {
									 m_EachNationAI[csrcScript.m_NationIndex].m_VengeanceNIndex = ctargetScript.m_NationIndex;
								}
							}
						}
					}

					////////////////////////////////////////////////////////////////////////
					if (bGunboat) {
						// The sound uses the nation of the last base that sent.
						VehicleSoundPlay(ctargetScript.m_NationIndex , 2);
					}
					if (bFishback) {
						VehicleSoundPlay(ctargetScript.m_NationIndex , 1);
					}
					if (bSharknose) {
						VehicleSoundPlay(ctargetScript.m_NationIndex , 0);
					}
				}
			}
		}
	}
	// AIType2 >

	//==================================================================================================
	// < AIType3
	void EnemyAIType3() {
		// Same timer, candidate search and sending as EnemyAIType2, without the random extra delay
		// or per-nation thresholds. It accepts a candidate weaker than the midpoint, applies
		// hard-mode targeting, and on hard and above may redirect a cycle to reinforce its own
		// bases.
		double nowTime = Time.realtimeSinceStartup;
		double aMinusSampleTime = nowTime - m_LastTimeOut;
		m_LastTimeOut = nowTime;

		m_GoAICount += aMinusSampleTime;
		if (m_GoAICount < 7.0) {
			return;
		}
		m_GoAICount = 7.1;


		// 중립 기지수
		ForceScript scriptF;
		// Nation 2 islands are counted so hard mode can keep choosing neutral targets while any
		// remain.
		int iNeutralCount = 0;
		foreach (GameObject islandObj in m_ForceIslandList) {
			if (null == islandObj) {
				continue;
			}

			scriptF = (ForceScript)islandObj.GetComponent("ForceScript");
			if ((int)AffinityType.AT_User == m_EachNationAI[scriptF.m_NationIndex].m_AffinityType) {
				continue;
			}

			if (2 == scriptF.m_NationIndex) {	// 중립 기지
				++iNeutralCount;
			}
		}

		//
		int iNationCount = 0;
		int iNationForceCount = m_ForceIslandList.Length;
		for (int iNation=0; iNation<5; iNation++) {
			m_EachNationAI[iNation].m_NowAttackOnOff = false;

			if ((int)AffinityType.AT_User == m_EachNationAI[iNation].m_AffinityType) {	// 유저
				continue;
			}

			if ((int)AffinityType.AT_Neutral == m_EachNationAI[iNation].m_AffinityType) {	// 중립
				continue;
			}

			m_EachNationAI[iNation].m_AddTimerCount = m_EachNationAI[iNation].m_AddTimerCount + aMinusSampleTime;
			if (m_EachNationAI[iNation].m_NextAttackCycle < m_EachNationAI[iNation].m_AddTimerCount) {
				m_EachNationAI[iNation].m_AddTimerCount = 0;
				double minusAttackTimeVal = m_EnemyAIValue.m_AttackCycle;
				double plusAttackTimeVal = m_EnemyAIValue.m_AttackCycle + m_EnemyAIValue.m_ExtraAttackCycle;
				m_EachNationAI[iNation].m_NextAttackCycle = Random.Range((float)minusAttackTimeVal, (float)plusAttackTimeVal);

				int smallForceIndex;
				for (smallForceIndex=0; smallForceIndex<iNationForceCount; smallForceIndex++) {
					m_ForSortForce[smallForceIndex].m_IslandIndex = smallForceIndex;
					m_ForSortForce[smallForceIndex].m_Value = 0;
					m_ForSortForce[smallForceIndex].m_Distance = 0;
				}
				for (smallForceIndex=0; smallForceIndex<iNationForceCount; smallForceIndex++) {
					m_GoAttackNum[smallForceIndex] = 0;
					m_CandidateEInx[smallForceIndex] = -1;
					m_CandidateEValue[smallForceIndex] = 0;
					m_EachCandidateEm[smallForceIndex].m_CandidateGoAtCount = 0;
					m_EachCandidateEm[smallForceIndex].m_TotalDistance = 0.0f;
				}
				m_CandidateECount = 0;

				// 내병력 큰순
				m_LiveSortCount = 0;
				//------------------------------------------------------------------------
				ForceScript eachScriptF;
				int iBuildIndex = 0;
				int iTextVal = 0;
				foreach (GameObject islandObj in m_ForceIslandList) {
					++iBuildIndex;
					if (null == islandObj) {
						continue;
					}

					eachScriptF = (ForceScript)islandObj.GetComponent("ForceScript");
					if (iNation != eachScriptF.m_NationIndex) {				// 자기 기지만 취한다.
						continue;
					}
					iTextVal = int.Parse(eachScriptF.m_TextMeshClone.text);
					m_ForSortForce[m_LiveSortCount].m_IslandIndex = iBuildIndex - 1;
					m_ForSortForce[m_LiveSortCount].m_Value = iTextVal;
					m_ForSortForce[m_LiveSortCount].m_Distance = 0;
					++m_LiveSortCount;
				}
				System.Array.Sort(m_ForSortForce, MyCompare);					// 내림차순으로 정리

				//------------------------------------------------------------------------
				m_EachNationAI[iNation].m_NowTargetFIndex = 0;
				int myIndex = 0;
				double tmpTimerCK = 0.0;
				int iTmpVarA, iTmpVarB;
				int iElemTmp = 0;
				int temp = 0;
				float realGap = 0.0f;
				int maMinVal = 0;
				int tempMax = -1000000;
				int tempMin = 1000000;
				int tempVal = 0;
				Vector3 copyVolume = Vector3.zero;
				Vector3 vecPos = Vector3.zero;
				GameObject BeObj = null;
				ForceScript BeS = null;
				Vector3 BeVec = Vector3.zero;
				float BeGap = 0.0f;
				foreach (GameObject islandObj in m_ForceIslandList) {
					m_EachNationAI[iNation].m_NowAttackNum = 0;
					++myIndex;
					if (null == islandObj) {
						continue;
					}
					scriptF = (ForceScript)islandObj.GetComponent("ForceScript");
					if (iNation == scriptF.m_NationIndex) {
						continue;
					}

					if ((int)AffinityType.AT_Alliance == m_EachNationAI[scriptF.m_NationIndex].m_AffinityType) {
						continue;
					}
					if (0 < m_EachNationAI[iNation].m_NowStartTermNum) {	// 보내는 적이 Lock 상태
						if ((int)AffinityType.AT_User == m_EachNationAI[scriptF.m_NationIndex].m_AffinityType) {
							continue;
						}
					}
					iNationCount = int.Parse(scriptF.m_TextMeshClone.text);
					for (int lint=0; lint<iNationForceCount; lint++) {
						m_ForSortCopyIs[lint].m_IslandIndex = lint;
						m_ForSortCopyIs[lint].m_Value = 0;
						m_ForSortCopyIs[lint].m_Distance = 100000.0f;
					}
					vecPos = islandObj.transform.position;
					vecPos.y = 0.0f;
					m_CopySortCount = m_LiveSortCount;
					for (smallForceIndex=0; smallForceIndex<m_LiveSortCount; smallForceIndex++) {
						m_ForSortCopyIs[smallForceIndex].m_IslandIndex = m_ForSortForce[smallForceIndex].m_IslandIndex;
						m_ForSortCopyIs[smallForceIndex].m_Value = m_ForSortForce[smallForceIndex].m_Value;
						iElemTmp = m_ForSortForce[smallForceIndex].m_IslandIndex;
						BeObj = m_ForceIslandList[iElemTmp];
						BeS = (ForceScript)BeObj.GetComponent("ForceScript");
						if (null != BeS) {
							BeVec = BeObj.transform.position;
							BeVec.y = 0.0f;
							copyVolume = BeVec - vecPos;
							BeGap = (copyVolume.x * copyVolume.x) + (copyVolume.z * copyVolume.z);
							m_ForSortCopyIs[smallForceIndex].m_Distance = BeGap;
						}
					}
					iElemTmp = 0;
					vecPos = islandObj.transform.position;
					vecPos.y = 0.0f;
					int iValue = 0;
					BeVec = Vector3.zero;
					BeObj = null;
					BeS = null;
					for (smallForceIndex=0; smallForceIndex<m_CopySortCount; smallForceIndex++) {
						iValue = 0;
						iElemTmp = m_ForSortCopyIs[smallForceIndex].m_IslandIndex;
						if (iNationForceCount <= iElemTmp) {
							continue;
						}
						BeObj = m_ForceIslandList[iElemTmp];
						BeS = (ForceScript)BeObj.GetComponent("ForceScript");
						if (null != BeS) {
							BeVec = BeObj.transform.position;
							BeVec.y = 0.0f;
							copyVolume = BeVec - vecPos;
							BeGap = (copyVolume.x * copyVolume.x) + (copyVolume.z * copyVolume.z);
							BeGap = Mathf.Sqrt(BeGap);
							if(0.1f <= BeGap) {
								realGap = BeGap - 2.2f;
								if(realGap < 0.0f) {
									realGap = 0.0f;
								}
								tmpTimerCK = realGap / BeS.m_MoveSpeed;
								if (4 == BeS.m_BaseCampKind) {	// Best
									iValue = (int)(tmpTimerCK / m_BestBigDelay);
								} else if (3 == BeS.m_BaseCampKind) {	// Big
									iValue = (int)(tmpTimerCK / m_BigDelay);
								}else if (2 == BeS.m_BaseCampKind) {	// Small
									iValue = (int)(tmpTimerCK / m_SmallDelay);
								} else if (1 == BeS.m_BaseCampKind) {	// BestSmall
									iValue = (int)(tmpTimerCK / m_BestSmallDelay);
								} else if (0 == BeS.m_BaseCampKind) {	// Midium
									iValue = (int)(tmpTimerCK / m_MiniDelay);
								}
							}
							iNationCount += iValue;
							iTmpVarA = m_ForSortCopyIs[smallForceIndex].m_Value;
							iTmpVarB = 0;
							if (2 <= iTmpVarA) {
								iTmpVarB = iTmpVarA / 2;
							}
							iNationCount -= iTmpVarB;

							if (iNationCount <= 0) {
								m_GoAttackNum[m_CandidateECount] = smallForceIndex + 1;
								m_EachCandidateEm[m_CandidateECount].m_CandidateGoAtCount = smallForceIndex + 1;
								// Candidates here record their sending bases but no total
								// distance, since no distance rule is used.
								for (int ni=m_EachCandidateEm[m_CandidateECount].m_CandidateGoAtCount, ncW=0; ncW<ni; ncW++) {
									m_EachCandidateEm[m_CandidateECount].m_CandidateGoAtList[ncW].m_IslandIndex = m_ForSortCopyIs[ncW].m_IslandIndex;
									m_EachCandidateEm[m_CandidateECount].m_CandidateGoAtList[ncW].m_Distance = m_ForSortCopyIs[ncW].m_Distance;
									m_EachCandidateEm[m_CandidateECount].m_CandidateGoAtList[ncW].m_Value = m_ForSortCopyIs[ncW].m_Value;
								}
								m_CandidateEInx[m_CandidateECount] = myIndex - 1;
								m_CandidateEValue[m_CandidateECount] = int.Parse(scriptF.m_TextMeshClone.text);
								m_CandidateECount++;
								m_EachNationAI[iNation].m_NowAttackOnOff = true;
								break;
							}
						}
					}
				}

				////////////////////////////////////////////////////////////////////////
				tempMax = -1000000;
				tempMin = 1000000;
				tempVal = 0;

				for(maMinVal=0; maMinVal<m_CandidateECount; maMinVal++) {
					tempVal = m_CandidateEValue[maMinVal];
					if (tempVal < tempMin) {
						tempMin = tempVal;
					}
					if (tempMax < tempVal) {
						tempMax = tempVal;
					}
				}
				// The acceptance limit is the midpoint of the candidate counts: 10 and 30 give 20.
				maMinVal = (tempMin + tempMax) / 2;

				// Reset before the draw so a nation without candidates ends with no target.
				m_EachNationAI[iNation].m_NowTargetFIndex = -1;
				if (m_EachNationAI[iNation].m_NowAttackOnOff) {
					int sFoundC = -1;
					GameObject foundObj = null;
					ForceScript foundScript = null;
					int tempVal2 = 0;
					int iVCount = 0;
					bool bFVSet = false;
					for (int eTry=0; eTry<5; eTry++) {
						temp = Random.Range(0, m_CandidateECount);
						if (m_CandidateECount <= temp) {
							continue;
						}

						sFoundC = m_CandidateEInx[temp];
						if (sFoundC < 0) {
							continue;
						}
						if (iNationForceCount <= sFoundC) {
							continue;
						}
						foundObj = m_ForceIslandList[sFoundC];
						foundScript = (ForceScript)foundObj.GetComponent("ForceScript");
						iVCount = foundScript.m_MoveVehicleList.Count;
						if (0 < iVCount) {
							bFVSet = false;
							for (int i_iVCount=0; i_iVCount<iVCount; i_iVCount++) {
								if (foundScript.m_MoveVehicleList[i_iVCount].m_Nationindex == iNation) {
									bFVSet = true;
									break;
								}
								// On hard and above, a target with incoming vehicles from any
								// non-user nation is also skipped.
								if ( 2 <= m_RanDifficulty) {
									int iFNation = foundScript.m_MoveVehicleList[i_iVCount].m_Nationindex;
									int iFAffinity = m_EachNationAI[iFNation].m_AffinityType;
									if ((int)AffinityType.AT_User != iFAffinity) {
										bFVSet = true;
										break;
									}
								}
							}
							if (bFVSet) {
								continue;
							}
						}


						// On hard and above only user and neutral islands are attacked.
						if (2 <= m_RanDifficulty) {	// hard: 유저와 중립 팩션만 공격
							int iTargetAffinity = m_EachNationAI[foundScript.m_NationIndex].m_AffinityType;
							if (((int)AffinityType.AT_User != iTargetAffinity) && ((int)AffinityType.AT_Neutral != iTargetAffinity)) {
								continue;
							}
						}

						m_EachNationAI[iNation].m_NowTargetFIndex = sFoundC;
						m_EachNationAI[iNation].m_NowAttackNum = m_EachCandidateEm[temp].m_CandidateGoAtCount;

						iVCount = Random.Range(0, m_EnemyAIValue.m_VengProbability);
						if ( (iVCount == 0) && (m_EachNationAI[iNation].m_VengeanceNIndex == foundScript.m_NationIndex)) {			// 복수
							break;
						}
						tempVal2 = Random.Range(0, m_EnemyAIValue.m_UserATProbability);
						if (    (tempVal2 == 0)
							&& (m_EachNationAI[foundScript.m_NationIndex].m_AffinityType == (int)AffinityType.AT_User)) {
							break;
						}

						tempVal2 = int.Parse(foundScript.m_TextMeshClone.text);
						// Accept any candidate whose count is below the midpoint.
						if (   (tempMin != 1000000)
							&& (tempVal2 < maMinVal)) {							// for all condition
							break;
						}
						// On hard and above a neutral candidate is accepted at once while neutral
						// islands remain.
						if (   (2 <= m_RanDifficulty)
							&& (0 < iNeutralCount)
							&& ((int)AffinityType.AT_Neutral == m_EachNationAI[foundScript.m_NationIndex].m_AffinityType)) {
							break;
						}
					}
				}
				if(m_EachNationAI[iNation].m_NowTargetFIndex < 0) {
					m_EachNationAI[iNation].m_NowAttackOnOff = false;
				}


				m_EachNationAI[iNation].m_VengeanceNIndex = -1;		// 초기화하고 반격 발생시 다시 정의
				m_EachNationAI[iNation].m_NowStartTermNum--;				// 시작터울수 감산
				if (m_EachNationAI[iNation].m_NowStartTermNum < 0) {
					m_EachNationAI[iNation].m_NowStartTermNum = 0;
				}

				{
					// Unless this cycle already targets a user island with 5 or fewer units, hard
					// and above may replace the plan with a reinforcement of one of the nation's
					// own bases.
					bool bDebugCrazy = false;
					if (m_EachNationAI[iNation].m_NowAttackOnOff) {
						int iDebugTargetFIndex = m_EachNationAI[iNation].m_NowTargetFIndex;
						GameObject debugTargetObj = m_ForceIslandList[iDebugTargetFIndex];
						ForceScript debugTargetScript = (ForceScript)debugTargetObj.GetComponent("ForceScript");
						if (null != debugTargetScript) {
							int iDebugAffinityType = m_EachNationAI[debugTargetScript.m_NationIndex].m_AffinityType;
							if ((int)AffinityType.AT_User == iDebugAffinityType) {
								int iDebugGetText = int.Parse(debugTargetScript.m_TextMeshClone.text);
								if (iDebugGetText <= 5) {
									bDebugCrazy = true;
								}
							}
						}
					}
					if ((false == bDebugCrazy) && (2 <= m_RanDifficulty)) {
						bool bCrazy = false;
						int iTNCount = 0;
						int iGetTNCount = 0;
						int iLocalTmpCount = 0;
						// Each own base with user vehicles inbound sums their m_MinusVal as the
						// threat.
						for (int cSkipValA=0; cSkipValA<m_CopySortCount; cSkipValA++) {
							iElemTmp = m_ForSortCopyIs[cSkipValA].m_IslandIndex;
							if (iNationForceCount <= iElemTmp) {
								continue;
							}
							BeObj = m_ForceIslandList[iElemTmp];
							BeS = (ForceScript)BeObj.GetComponent("ForceScript");
							if (null == BeS) {
								continue;
							}
							iTNCount = BeS.m_MoveVehicleList.Count;
							if (0 < iTNCount) {
								iGetTNCount = 0;
								for (int cSkipValB=0; cSkipValB<iTNCount; cSkipValB++) {
									int iNationGet = BeS.m_MoveVehicleList[cSkipValB].m_Nationindex;
									int iAffinityGet = m_EachNationAI[iNationGet].m_AffinityType;
									if ((int)AffinityType.AT_User == iAffinityGet) {
										iGetTNCount += BeS.m_MoveVehicleList[cSkipValB].m_MinusVal;
									}
								}
								if (0 < iGetTNCount) {
									// Halves of the other bases, strongest first, are subtracted
									// from the threat; past -5 the base becomes the target and
									// those bases are sent. A threat of 12 against bases of 30 and
									// 20 gives 12 - 15 = -3, then -3 - 10 = -13.
									for (int cSkipValC=0; cSkipValC<m_CopySortCount; cSkipValC++) {
										if (cSkipValA == cSkipValC) {
											continue;
										}

										iTmpVarA = m_ForSortCopyIs[cSkipValC].m_Value;
										iTmpVarB = 0;
										if (2 <= iTmpVarA) {
											iTmpVarB = iTmpVarA / 2;
										}
										iGetTNCount -= iTmpVarB;
										if (iGetTNCount < -5) {
											bCrazy = true;
											temp = 0;
											m_EachNationAI[iNation].m_NowAttackOnOff = true;
											m_GoAttackNum[0] = cSkipValC + 1;
											m_EachCandidateEm[0].m_CandidateGoAtCount = cSkipValC + 1;
											m_EachNationAI[iNation].m_NowAttackNum = cSkipValC + 1;
											iLocalTmpCount = cSkipValC + 1;
											for (int ni=0; ni<iLocalTmpCount; ni++) {
												m_EachCandidateEm[0].m_CandidateGoAtList[ni].m_IslandIndex = m_ForSortCopyIs[ni].m_IslandIndex;
												m_EachCandidateEm[0].m_CandidateGoAtList[ni].m_Distance = m_ForSortCopyIs[ni].m_Distance;
												m_EachCandidateEm[0].m_CandidateGoAtList[ni].m_Value = m_ForSortCopyIs[ni].m_Value;
											}
											m_CandidateEInx[0] = iElemTmp;
											m_EachNationAI[iNation].m_NowTargetFIndex = iElemTmp;
											// Only the inner search stops here; later threatened
											// bases in the outer loop can overwrite the plan, so
											// the last one that qualifies is reinforced.
											break;
										}
									}
								}
							}
						}

						// Without a threatened base, an own base under 10 units may be topped up.
						// Starting at 10, halves of the other bases are subtracted; the search
						// stops at the first half below 10. Bases of 40 and a weak 4: 10 - 20 =
						// -10 sends the 40 base.
						if (false == bCrazy) {
							for (int cSkipValA=0; cSkipValA<m_CopySortCount; cSkipValA++) {
								iElemTmp = m_ForSortCopyIs[cSkipValA].m_IslandIndex;
								if (iNationForceCount <= iElemTmp) {
									continue;
								}
								if (10 > m_ForSortCopyIs[cSkipValA].m_Value) {
									int iThreshold = 10;
									for (int cSkipValC=0; cSkipValC<m_CopySortCount; cSkipValC++) {
										if (cSkipValA == cSkipValC) {
											continue;
										}
										iTmpVarA = m_ForSortCopyIs[cSkipValC].m_Value;
										iTmpVarB = 0;
										if (2 <= iTmpVarA) {
											iTmpVarB = iTmpVarA / 2;
										}
										iThreshold -= iTmpVarB;

										if (iTmpVarB < 10) {
											break;
										}

										if (iThreshold < -5) {
											temp = 0;
											m_EachNationAI[iNation].m_NowAttackOnOff = true;
											m_GoAttackNum[0] = cSkipValC + 1;
											m_EachCandidateEm[0].m_CandidateGoAtCount = cSkipValC + 1;
											m_EachNationAI[iNation].m_NowAttackNum = cSkipValC + 1;
											iLocalTmpCount = cSkipValC + 1;
											for (int ni=0; ni<iLocalTmpCount; ni++) {
												m_EachCandidateEm[0].m_CandidateGoAtList[ni].m_IslandIndex = m_ForSortCopyIs[ni].m_IslandIndex;
												m_EachCandidateEm[0].m_CandidateGoAtList[ni].m_Distance = m_ForSortCopyIs[ni].m_Distance;
												m_EachCandidateEm[0].m_CandidateGoAtList[ni].m_Value = m_ForSortCopyIs[ni].m_Value;
											}
											m_CandidateEInx[0] = iElemTmp;
											m_EachNationAI[iNation].m_NowTargetFIndex = iElemTmp;
											break;
										}
									}
								}
							}
						}
					}
				}

				if (m_EachNationAI[iNation].m_NowAttackOnOff) {
					int stTIndex = 0;
					int sAKIndex = 0;
					GameObject ctargetObj = null;
					ForceScript ctargetScript = null;
					GameObject csrcObj = null;
					ForceScript csrcScript = null;
					int csrcC = 0;
					int csrcCP = 1;
					int csrcCM = 1;
					Vector3 stState = Vector3.zero;
					Vector3 lastState = Vector3.zero;
					bool bSharknose = false;
					bool bFishback = false;
					bool bGunboat = false;
					// temp is set to 0 for reinforcement plans, which are stored in candidate slot
					// 0.
					for (int sC = m_EachCandidateEm[temp].m_CandidateGoAtCount, rC2 = 0; rC2 < sC; rC2++) {
						if (m_EachNationAI[iNation].m_NowAttackNum <= rC2) {
							break;
						}

						sAKIndex = m_EachCandidateEm[temp].m_CandidateGoAtList[rC2].m_IslandIndex;
						// A reinforcement plan lists the strongest bases first and can hold the
						// threatened base itself, which does not send to itself.
						if (sAKIndex == m_EachNationAI[iNation].m_NowTargetFIndex) {
							continue;
						}
						ctargetObj = m_ForceIslandList[sAKIndex];
						ctargetScript = (ForceScript)ctargetObj.GetComponent("ForceScript");
						if (null != ctargetScript) {
							stTIndex = m_EachNationAI[iNation].m_NowTargetFIndex;
							csrcObj = m_ForceIslandList[stTIndex];
							csrcScript = (ForceScript)csrcObj.GetComponent("ForceScript");
							if (null != csrcScript) {
								csrcC = int.Parse(ctargetScript.m_TextMeshClone.text);
								csrcCP = 1;
								csrcCM = 1;

								if (2 <= csrcC) {
									csrcCP = csrcC / 2;
									csrcCM = csrcC - csrcCP;
								}
								ctargetScript.m_TextMeshClone.text = csrcCM.ToString();

								stState = ctargetObj.transform.position;
								lastState = csrcObj.transform.position;
								if (29 < csrcCP) {
									bGunboat = true;
								} else if (19 < csrcCP) {
									bFishback = true;
								} else {
									bSharknose = true;
								}
								csrcScript.AddVehicleList(csrcCP, stState, lastState, ctargetScript.m_NationIndex);
								csrcScript.StartTarget(ctargetScript.m_NationIndex);
								if (0 <= csrcScript.m_NationIndex && csrcScript.m_NationIndex < 5) {
									 m_EachNationAI[csrcScript.m_NationIndex].m_VengeanceNIndex = ctargetScript.m_NationIndex;
								}
							}
						}
					}

					////////////////////////////////////////////////////////////////////////
					if (bGunboat) {
						VehicleSoundPlay(ctargetScript.m_NationIndex, 2);
					}
					if (bFishback) {
						VehicleSoundPlay(ctargetScript.m_NationIndex, 1);
					}
					if (bSharknose) {
						VehicleSoundPlay(ctargetScript.m_NationIndex, 0);
					}
				}
			}
		}
	}
	// AIType3 >

	//==================================================================================================
	// < Collision
	void CollisionSetoff() {
		// Compares every moving vehicle with every other in the x-z plane; different nations
		// within 2 units fight. Equal strengths both drop to 0 and are hidden; otherwise the
		// weaker is hidden and the stronger keeps the difference.
		ForceScript scriptF;
		int sV = 0;
		MoveVehicle_Info cell0;
		Vector3 vL = Vector3.zero;
		Vector3 vLs = Vector3.zero;
		Vector3 vLe = Vector3.zero;
		ForceScript eachScriptF;
		int osV = 0;
		MoveVehicle_Info cell1;
		float val = 0.0f;
		int IndexA = 0;
		int iCursorA = 0;
		int iCursorB = 0;
		int iGapVal = 0;
		AnimationScript AnimScript = null;
		foreach (GameObject islandObj in m_ForceIslandList) {
			IndexA++;
			if (null == islandObj) {
				continue;
			}
			scriptF = (ForceScript)islandObj.GetComponent("ForceScript");
			sV = scriptF.m_MoveVehicleList.Count;

			for (int i=0; i<sV; i++) {
				cell0 = scriptF.m_MoveVehicleList[i];
				iCursorA = 0;
				foreach (GameObject eachIslandObj in m_ForceIslandList) {
					iCursorA++;
					if (null == eachIslandObj) {
						continue;
					}
					eachScriptF = (ForceScript)eachIslandObj.GetComponent("ForceScript");
					osV = eachScriptF.m_MoveVehicleList.Count;

					for (int j=0; j<osV; j++) {
						cell1 = eachScriptF.m_MoveVehicleList[j];
						vL = cell0.m_TankClone.transform.position;
						vLe = cell1.m_TankClone.transform.position;
						vL.y = 0.0f;
						vLe.y = 0.0f;
						vLs = vLe - vL;
						val = (vLs.x * vLs.x) + (vLs.z * vLs.z);
						// A vehicle is never compared with itself: same island position and same
						// list index.
						if ((IndexA-1 == iCursorA-1) && (i == j)) {
							continue;
						}

						// Squared distance below 4 means the vehicles are closer than 2 units.
						if (val < 4.0f) {
							if (cell0.m_Nationindex != cell1.m_Nationindex) {
								if (cell0.m_MinusVal == cell1.m_MinusVal) {	// 동수는 둘 다 소멸
									// The explosion plays only if both labels are still visible,
									// so vehicles already hidden make no effect.
									if (cell0.m_Text3DClone.active && cell1.m_Text3DClone.active) {
										Vector3 atPos = vL;
										atPos.y = 2.0f;
										Destroy(Instantiate(Resources.Load("Boom/BoomPrefab") , atPos , Quaternion.Euler(0 , 180.0f , 0)) , 1);

										// <----------------------- Sound
										if (0 < Random.Range(0, 10) - 5) {
											GMain.GetInstance().PlayToSound(GAME_SND.SND_EXPLO1);
										} else {
											GMain.GetInstance().PlayToSound(GAME_SND.SND_EXPLO2);
										}
										// Sound ----------------------->
									}

									cell0.m_MinusVal = 0;
									cell1.m_MinusVal = 0;

									iGapVal = 0;

									TextMesh textMesh = cell0.m_Text3DClone.GetComponent<TextMesh>();
									textMesh.text = iGapVal.ToString();

									textMesh = cell1.m_Text3DClone.GetComponent<TextMesh>();
									textMesh.text = iGapVal.ToString();

									cell0.m_Text3DClone.active = false;
									cell0.m_HaloClone.active = false;
									cell0.m_TankClone.active = false;
									AnimScript = (AnimationScript)cell0.m_TankClone.GetComponent("AnimationScript");
									AnimScript.ClearImage();

									cell1.m_Text3DClone.active = false;
									cell1.m_HaloClone.active = false;
									cell1.m_TankClone.active = false;
									AnimScript = (AnimationScript)cell1.m_TankClone.GetComponent("AnimationScript");
									AnimScript.ClearImage();
								} else if (cell0.m_MinusVal < cell1.m_MinusVal) {
									if (cell0.m_Text3DClone.active) {
										Vector3 atPos = vL;
										atPos.y = 2.0f;
										Destroy(Instantiate(Resources.Load("Boom/BoomPrefab") , atPos , Quaternion.Euler(0 , 180.0f , 0)) , 1);

										// <----------------------- Sound
										if (0 < Random.Range(0, 10) - 5) {
											GMain.GetInstance().PlayToSound(GAME_SND.SND_EXPLO1);
										} else {
											GMain.GetInstance().PlayToSound(GAME_SND.SND_EXPLO2);
										}
										// Sound ----------------------->
									}

									// Strengths 5 against 12 leave the stronger with 12 - 5 = 7
									// and hide the weaker.
									iGapVal = cell1.m_MinusVal - cell0.m_MinusVal;

									cell0.m_MinusVal = 0;
									cell1.m_MinusVal = iGapVal;

									iCursorB = 0;
									TextMesh textMesh = cell0.m_Text3DClone.GetComponent<TextMesh>();
									textMesh.text = iCursorB.ToString();

									textMesh = cell1.m_Text3DClone.GetComponent<TextMesh>();
									textMesh.text = iGapVal.ToString();

									cell0.m_Text3DClone.active = false;
									cell0.m_HaloClone.active = false;
									cell0.m_TankClone.active = false;
									AnimScript = (AnimationScript)cell0.m_TankClone.GetComponent("AnimationScript");
									AnimScript.ClearImage();
								} else if (cell1.m_MinusVal < cell0.m_MinusVal) {
									if (cell1.m_Text3DClone.active) {
										Vector3 atPos = vL;
										atPos.y = 2.0f;
										Destroy(Instantiate(Resources.Load("Boom/BoomPrefab") , atPos , Quaternion.Euler(0 , 180.0f , 0)) , 1);

										// <----------------------- Sound
										if (0 < Random.Range(0, 10) - 5) {
											GMain.GetInstance().PlayToSound(GAME_SND.SND_EXPLO1);
										} else {
											GMain.GetInstance().PlayToSound(GAME_SND.SND_EXPLO2);
										}
										// Sound ----------------------->
									}

									// The mirror case: 12 against 5 leaves the first vehicle with
									// 7 and hides the second.
									iGapVal = cell0.m_MinusVal - cell1.m_MinusVal;

									cell0.m_MinusVal = iGapVal;
									cell1.m_MinusVal = 0;

									TextMesh textMesh = cell0.m_Text3DClone.GetComponent<TextMesh>();
									textMesh.text = iGapVal.ToString();

									iCursorB = 0;
									textMesh = cell1.m_Text3DClone.GetComponent<TextMesh>();
									textMesh.text = iCursorB.ToString();

									cell1.m_Text3DClone.active = false;
									cell1.m_HaloClone.active = false;
									cell1.m_TankClone.active = false;
									AnimScript = (AnimationScript)cell1.m_TankClone.GetComponent("AnimationScript");
									AnimScript.ClearImage();
								}
							}
						}
					}
				}
			}
		}
	}
	// Collision >

	//==================================================================================================
	void VehicleSoundPlay(int iNation, int iType) {
		// Type 0 plays a soldier sound chosen by nation, with none for nation 2; type 1 plays the
		// tank sound and type 2 the prop sound.
		if(0 == iType) {	// Man
			if (0 == iNation) {
				GMain.GetInstance().PlayToSound(GAME_SND.SND_COMBINE_SOLDIER);
			} else if (1 == iNation) {
				GMain.GetInstance().PlayToSound(GAME_SND.SND_SOVIET_SOLDIER);
			} else if (3 == iNation) {
				GMain.GetInstance().PlayToSound(GAME_SND.SND_WEHRMACHT_SOLDIER);
			} else if (4 == iNation) {
				GMain.GetInstance().PlayToSound(GAME_SND.SND_JAPAN_SOLDIER);
			}
		} else if(1 == iType) {	// Tank
			GMain.GetInstance().PlayToSound(GAME_SND.SND_TANK);
		} else if(2 == iType) {	// Body
			GMain.GetInstance().PlayToSound(GAME_SND.SND_PROP);
		}
	}

	void OnApplicationPause(bool pause) {
		// On any platform a pause freezes time and hands control to the pause menu; Android also
		// stops the music and sets m_bPause so a later key press restarts it.
		if (pause) {
			if (RuntimePlatform.Android == Application.platform) {
				GMain.GetInstance().StopToBGM();
				m_bPause = true;
			}

			Time.timeScale = 0.0f;

			GetComponent<PauseMenuScript>().enabled = true;
			this.enabled = false;
		}
	}

	public void ResetLanguage() {

		// Rereads the language and reapplies the medal offsets from Start; both places must keep
		// the same values.
		m_iLanguage = GMain.GetInstance().GetLanguage();

		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			if (m_iLanguage == 0) {
				m_fMedalOffset = 130.0f;
			} else if (m_iLanguage == 1) {
				m_fMedalOffset = 165.0f;
			}
		} else {
			if (m_iLanguage == 0) {
				m_fMedalOffset = 130.0f;
			} else if (m_iLanguage == 1) {
				m_fMedalOffset = 140.0f;
			}
		}
	}
}
