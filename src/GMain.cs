/*
 * Holds the game's global state as a lazily created singleton: player progress, per-stage records,
 * settings, effect textures, sound playback and the ranking-server connection. The constructor
 * builds GameInfo and the clear-time tables, then either seeds PlayerPrefs with defaults on a
 * first run (no "PlayCount" key) or loads them. During play, callers pick a stage and mode with
 * SetStageInfo, bracket the battle with StartGame and EndGame, store the outcome with SetResult,
 * and then call SetStageResult, which updates records, level points and skill points and saves
 * them through WriteFile. Sound methods check the on/off flags loaded from PlayerPrefs and need
 * InitSound first to supply the BGM and button objects.
 */
using UnityEngine;
using System.Collections;
using System;

public class GMain
{
	/// <summary>
	/// Backing field for GetInstance; created on the first call and never replaced afterwards.
	/// </summary>
	private static GMain _GMain = null;

	/// <summary>
	/// The numeric values match the m_iLanguage codes that ResetLanguage switches on.
	/// </summary>
	public enum LANGUAGE_TYPE
	{
		KOREA = 0,
		INTERNATIONAL = 1,
		CHINA = 2
	}

	/// <summary>
	/// 게임 플레이 시간
	/// </summary>
	private float m_fPlayTime;

	/// <summary>
	/// Indexes both m_gameInfo.m_StageInfo and m_aCheckResultList, so it must stay within 0 to
	/// m_iStageCount - 1.
	/// </summary>
	private int		m_iCurStage; 	// 현재 스테이지 번호
	/// <summary>
	/// The stage saved under "CurrentStage"; SetStageResult moves it to the newly opened stage, and
	/// ReadFile loads it back into both this field and m_iCurStage.
	/// </summary>
	private int		m_iLastStage;	// 마지막 스테이지 번호
	/// <summary>
	/// Used as the index into each stage's three-entry StageInfo array and into the iMin/iMax
	/// tables, so it must be 0, 1 or 2.
	/// </summary>
	public int 		m_iModeLevel; 	// 난이도 번
	/// <summary>
	/// Added to the skill points only when SetStageResult runs after a win, and then reset to 0.
	/// </summary>
	public int		m_iAddSkillPoint;// 스테이지 승전으로 인해 얻은 스킬 포인트

	/// <summary>
	/// 게임 승패여부
	/// </summary>
	bool			m_isWin;

	/// <summary>
	/// 서버 접속 여부
	/// </summary>
	bool			m_bServerAccess = false;

	// Sound Effect
	bool			m_bSoundInit = false;

	/// <summary>
	/// The on/off flags hold 0 for off and any other value for on; they are persisted only by
	/// WriteFile, not by their setters.
	/// </summary>
	int				m_iBGMOn;
	int				m_iSoundOn;
	int				m_iVibrationOn;
	int				m_iLanguage; // 0<ko, 1<en, 2=ch

	GameObject		m_sndBGM;
	GameObject		m_sndButton;
	/// <summary>
	/// Pool of effect-sound GameObjects that PlayToSound reuses or grows to at most four entries.
	/// </summary>
	ArrayList		m_sndList;
	/// <summary>
	/// Last track asked of PlayToBGM, even when it did not play; SND_MAX means none has been asked
	/// for yet.
	/// </summary>
	GAME_SND		m_NowBGM;

	/// <summary>
	/// Game info
	/// </summary>
	GameInfo		m_gameInfo;
	
	/// <summary>
	/// 이펙트 사운드
	/// </summary>
	int				m_iSndIndex;

	/// <summary>
	/// uGUI resolution(800x480) to device resolution과의 비율
	/// </summary>
	Vector2			m_ScreenScale;

	private RandomStageInfo	m_RandStageInfo;
	/// <summary>
	/// Per-stage clear-time ranges, one entry per stage with iMin/iMax indexed by mode level;
	/// filled by InitCheckResultList.
	/// </summary>
	private CheckResultInfo[]		m_aCheckResultList;

	/// <summary>
	/// The single set of clear-time ranges for random stages, read by GetRandomResultMin and
	/// GetRandomResultMax.
	/// </summary>
	private CheckResultInfo m_RandomResultList;

	/// <summary>
	///  Stage 계급
	/// </summary>
	public string[]	strLevel;

	/// <summary>
	/// Stage FX Image
	/// </summary>
	public Texture2D[] m_texAddArmyFX;
	public Texture2D[] m_texAttackFX;
	public Texture2D[] m_texNuclearFX;


	/// <summary>
	/// Unique ID
	/// </summary>
	public string		m_MyUniqueID;

	// Ranking Server 
	string	m_ServerIp = "203.0.113.10";

	/// <summary>
	/// Both address and port are only defaults; NetWork_Initialize replaces them with "ServerIp"
	/// and "ServerPort" from PlayerPrefs when those keys exist.
	/// </summary>
	int		m_ServerPort = 50001;
	int		m_SocketTimeout = 10000;

	private GMain()
	{
		// The three properties are reset here so that a new instance starts outside random mode
		// and ranking calls.
		m_RandStageInfo = new RandomStageInfo();
		m_bRandRestart = false;
		m_isRandomStage = false;
		m_isRankingCall = false;

		// On iOS, the keyboard's auto-rotation to every orientation is switched off and the screen
		// is kept from dimming.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			iPhoneKeyboard.autorotateToPortrait = false;
			iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
			iPhoneKeyboard.autorotateToLandscapeRight = false;
			iPhoneKeyboard.autorotateToLandscapeLeft = false;
			iPhoneSettings.screenCanDarken = false;
		}

		// GameInfo has to exist before InitCheckResultList, which sizes its table from
		// m_gameInfo.m_iStageCount.
		m_gameInfo = new GameInfo();
		InitCheckResultList();

		// One name per rank, 0 to 20, filled by ResetLanguage and indexed by GetLevelName.
		strLevel = new string[21];
		// A missing "PlayCount" key is taken to mean a first run; ResetFile writes the defaults
		// and then loads them itself, so only the else branch needs its own ReadFile and
		// ResetLanguage calls.
		if (!PlayerPrefs.HasKey("PlayCount"))
		{
			ResetFile();
		}
		else
		{
			ReadFile();
			ResetLanguage();
		}

		m_bSoundInit = false;
		m_sndBGM = null;
		m_sndButton = null;
		m_NowBGM = GAME_SND.SND_MAX;
		m_sndList = new ArrayList();
		m_iSndIndex = 0;
		m_iAddSkillPoint = 0;

		int i = 0;
		m_texAddArmyFX = new Texture2D[8];
		for (i = 0; i < 8; i++)
		{
			// Loads eight frames named with a one-digit suffix, "..._skill2_00" through
			// "..._skill2_07"; the next loop does the same for the skill1 frames.
			m_texAddArmyFX[i] = (Texture2D)Resources.Load("Boom/ww2_B29_fighter_skill2_0" + i);
		}

		m_texAttackFX = new Texture2D[8];
		for (i = 0; i < 8; i++)
		{
			m_texAttackFX[i] = (Texture2D)Resources.Load("Boom/ww2_B29_fighter_skill1_0" + i);
		}

		m_texNuclearFX = new Texture2D[4];
		for (i = 0; i < 4; i++)
		{
			// The suffix is offset by 3, so the four frames are "ww2_explosion03" through
			// "ww2_explosion06".
			m_texNuclearFX[i] = (Texture2D)Resources.Load("Boom/ww2_explosion0" + (i + 3));
		}

		// Ratio from device pixels to the 800x480 layout; on a 1600x960 screen it is (0.5, 0.5).
		m_ScreenScale = new Vector2(800f / Screen.width, 480f / Screen.height);
	}

	public bool m_isRandomStage
	{
		get;
		set;
	}
	public bool m_isRankingCall
	{
		get;
		set;
	}
	public bool m_bRandRestart
	{
		get;
		set;
	}

	public GameInfo GetGameInfo()
	{
		return m_gameInfo;
	}

	/// <summary>
	/// Creates the instance on the first call; the constructor runs PlayerPrefs reads or writes and
	/// Resources.Load at that moment.
	/// </summary>
	public static GMain GetInstance()
	{
		if (_GMain == null)
		{
			_GMain = new GMain();
		}

		return _GMain;
	}

	public bool GetServerAccessState()
	{
		return m_bServerAccess;
	}

	/// <summary>
	/// Returns true and sets m_bServerAccess only when Initialize reports Execute_Success; on any
	/// other code, it logs the address, port, timeout and code and leaves the flag false.
	/// </summary>
	public bool NetWork_Initialize()
	{
		// 랭킹 서버 접속
		BrateBex.Ranking.Prilevik.CommGame2Prilevik.SecondWorldWar commGame = BrateBex.Ranking.Prilevik.CommGame2Prilevik.SecondWorldWar.Instance;
		m_ServerIp = PlayerPrefs.GetString("ServerIp", m_ServerIp);
		m_ServerPort = PlayerPrefs.GetInt("ServerPort", m_ServerPort);

		uint result = commGame.Initialize(m_ServerIp, m_ServerPort, m_SocketTimeout);
		// Cleared before the check so that a failed retry after an earlier success does not leave
		// a stale true.
		m_bServerAccess = false;
		if (result != (uint)Result.Execute_Success)
		{
			// 실패
			string sData = string.Format("SecondWorldWar.Initialize({0}, {1}, {2}) error : error code = {3}.\r\n", m_ServerIp, m_ServerPort, m_SocketTimeout, result);
			Debug.Log(sData);
			return false;
		}

		// 성공
		m_bServerAccess = true;
		return true;
	}

	/// <summary>
	/// Always clears m_bServerAccess, whatever Uninitialize does.
	/// </summary>
	public void NetWork_Uninitialize()
	{
		BrateBex.Ranking.Prilevik.CommGame2Prilevik.SecondWorldWar commGame = BrateBex.Ranking.Prilevik.CommGame2Prilevik.SecondWorldWar.Instance;
		commGame.Uninitialize();
		m_bServerAccess = false;
	}

	/// <summary>
	/// 게임시작 알림
	/// </summary>
	public void StartGame()
	{
		// 베틀 시작을 기록
		m_fPlayTime = Time.time;
	}
	/// <summary>
	/// 게임종료 알림
	/// </summary>
	public void EndGame()
	{
		// 베틀 시간 측정
		m_fPlayTime = Time.time - m_fPlayTime;
	}

	/// <summary>
	/// Must be called after SetLanguage for the rank names to change, since SetLanguage only stores
	/// the code.
	/// </summary>
	public void ResetLanguage()
	{
		if(m_iLanguage == 0){
			// 한국어
			strLevel[0] = "훈련병";
			strLevel[1] = "이등병";
			strLevel[2] = "일병";
			strLevel[3] = "상병";
			strLevel[4] = "병장";
			strLevel[5] = "하사";
			strLevel[6] = "중사";
			strLevel[7] = "상사";
			strLevel[8] = "원사";
			strLevel[9] = "준위";
			strLevel[10] = "소위";
			strLevel[11] = "중위";
			strLevel[12] = "대위";
			strLevel[13] = "소령";
			strLevel[14] = "중령";
			strLevel[15] = "대령";
			strLevel[16] = "준장";
			strLevel[17] = "소장";
			strLevel[18] = "중장";
			strLevel[19] = "대장";
			strLevel[20] = "원수";
		}else if(m_iLanguage == 1){
			// 영어
			strLevel[0] = "PV1";
			strLevel[1] = "PVT";
			strLevel[2] = "PFC";
			strLevel[3] = "CPL";
			strLevel[4] = "SGT";
			strLevel[5] = "SSG";
			strLevel[6] = "SFC";
			strLevel[7] = "MSG";
			strLevel[8] = "SGM";
			strLevel[9] = "WO1";
			strLevel[10] = "2Lt.";
			strLevel[11] = "Lt.";
			strLevel[12] = "CPT";
			strLevel[13] = "MAJ";
			strLevel[14] = "LCL";
			strLevel[15] = "COL";
			strLevel[16] = "BG";
			strLevel[17] = "MG";
			strLevel[18] = "LG";
			strLevel[19] = "GEN";
			strLevel[20] = "GA";
		}else if(m_iLanguage == 2){
			// 중국어
		}
	}

	public float GetPlayTime()
	{
		return m_fPlayTime;
	}

	public void SetResult(bool bWin)
	{
		m_isWin = bWin;
	}

	public bool IsWin()
	{
		return m_isWin;
	}

	public int GetLevelPoint()
	{
		return m_gameInfo.m_iLevelPoint;
	}

	public int GetSkillPoint()
	{
		return m_gameInfo.m_iSkillPoint;
	}
	public int GetAkItemCount()
	{
		return m_gameInfo.m_iAkItemCount;
	}
	public int GetAAItemCount()
	{
		return m_gameInfo.m_iAAItemCount;
	}
	public int GetHdItemCount()
	{
		return m_gameInfo.m_iHdItemCount;
	}
	public int GetRandomDifficulty()
	{
		return m_gameInfo.m_iRandomDifficult;
	}

	/// <summary>
	/// Rank is levelPoint / 20, lifted by one from 396 points up: 250 gives 12 ("Level_12"), 395
	/// gives 19, 396 gives 20.
	/// </summary>
	public string GetLevelImgPath()
	{
		int iLevel = 0;
		iLevel = m_gameInfo.m_iLevelPoint / 20;

		if( m_gameInfo.m_iLevelPoint >= 396 ){
			// Level 20
			iLevel++;
		}

		return string.Format("Level/Level_{0}", iLevel.ToString("00"));
	}
	/// <summary>
	/// Same rank rule as the overload above, applied to a given point value, for example another
	/// player's.
	/// </summary>
	public string GetLevelImgPath(int iLevelPoint)
	{
		int iLevel = 0;
		iLevel = iLevelPoint / 20;

		if(iLevelPoint >= 396 ){
			// Level 20
			iLevel++;
		}

		return string.Format("Level/Level_{0}", iLevel.ToString("00"));
	}

	public void SetLevelPoint(int iLevelPoint)
	{
		m_gameInfo.m_iLevelPoint = iLevelPoint;
	}
	public void SetSkillPoint(int iSkillPoint)
	{
		m_gameInfo.m_iSkillPoint = iSkillPoint;
	}
	public void SetAkItemCount(int iAkItemCount)
	{
		m_gameInfo.m_iAkItemCount = iAkItemCount;
	}
	public void SetAAItemCount(int iAAItemCount)
	{
		m_gameInfo.m_iAAItemCount = iAAItemCount;
	}
	public void SetHdItemCount(int iHdItemCount)
	{
		m_gameInfo.m_iHdItemCount = iHdItemCount;
	}
	public void SetRandomDifficulty(int iDifficulty)
	{
		m_gameInfo.m_iRandomDifficult = iDifficulty;
	}

	/// <summary>
	/// Set the next stage.
	/// </summary>
	public void SetNextStage()
	{
		m_iCurStage++;
		if (m_iCurStage >= m_gameInfo.m_iStageCount)
			m_iCurStage = 0;
	}

	/// <summary>
	/// Set the prev stage.
	/// </summary>
	public void SetPrevStage()
	{
		m_iCurStage--;
		if (m_iCurStage < 0)
			m_iCurStage = m_gameInfo.m_iStageCount - 1;
	}
	public void SetStageInfo(int iNumStage, int iModeLevel)
	{
		m_iCurStage = iNumStage;
		m_iModeLevel = iModeLevel;
	}

	/// <summary>
	/// 현재 스테이지 번호
	/// </summary>
	/// <returns>The current stage.</returns>
	public int GetCurrentStage()
	{
		return m_iCurStage;
	}

	/// <summary>
	/// 현재 난이도
	/// </summary>
	/// <returns>The current mode level.</returns>
	public int GetCurrentModeLevel()
	{
		return m_iModeLevel;
	}

	/// <summary>
	/// On a random stage, it counts the play (and the win) and saves only those two keys right
	/// away, so these counters cover random stages only. On a normal stage, it updates records only
	/// after a win. In both cases it then adds won skill points and calls WriteFile; after a
	/// normal-stage loss only WriteFile runs.
	/// </summary>
	public void SetStageResult(int iClearTime, int iBadge)
	{
		if (m_isRandomStage)
		{
			m_gameInfo.m_iPlayCount += 1;
			PlayerPrefs.SetInt("PlayCount", m_gameInfo.m_iPlayCount);
			
			if (m_isWin)
			{
				m_gameInfo.m_iWinCount += 1;
				PlayerPrefs.SetInt("WinCount", m_gameInfo.m_iWinCount);
			}
		}
		else if (m_isWin)
		{
			// StageInfo is assigned field by field inside the array, which needs a value type;
			// writing through info[...] therefore changes the array stored in m_StageInfo, not a
			// copy.
			StageInfo[] info = (StageInfo[])m_gameInfo.m_StageInfo[m_iCurStage];
			
			// A clear time of 0 or less means no record yet; otherwise only a faster time replaces
			// the record, so 95 replaces 120, but 130 does not.
			if (info[m_iModeLevel].iClearTime <= 0 || info[m_iModeLevel].iClearTime > iClearTime)
			{
				info[m_iModeLevel].iClearTime = iClearTime;
			}
			// Keeps the best badge ever earned; a lower badge never lowers the record.
			if (info[m_iModeLevel].iBadge < iBadge)
			{
				info[m_iModeLevel].iBadge = iBadge;
			}
			// 마지막 스테이지 오픈
			m_iLastStage = 0;
			
			// 다음 스테이지 오픈
			if (m_iCurStage < 21)
			{
				StageInfo[] infoNext = (StageInfo[])m_gameInfo.m_StageInfo[m_iCurStage + 1];
				infoNext[m_iModeLevel].iOpen = 1;
				m_iLastStage = m_iCurStage + 1;
			}
			else
			{
				if (m_iModeLevel < (int)GAME_MODE.GM_HARD)
				{
					StageInfo[] infoNext = (StageInfo[])m_gameInfo.m_StageInfo[0];
					infoNext[m_iModeLevel + 1].iOpen = 1;
				}
			}
			
			// 스테이지의 완료에 따른 레벨 포인트 변경
			m_gameInfo.m_iLevelPoint = 0;
			
			for (int i = 0; i < m_gameInfo.m_iStageCount; i++)
			{
				info = (StageInfo[])m_gameInfo.m_StageInfo[i];
				
				for (int j = 0; j < 3; j++)
				{
					if (info[j].iBadge == 1)
					{
						m_gameInfo.m_iLevelPoint += 1;
					}
					else if (info[j].iBadge == 2)
					{
						m_gameInfo.m_iLevelPoint += 3;
					}
					else if (info[j].iBadge == 3)
					{
						m_gameInfo.m_iLevelPoint += 6;
					}
				}
			}
		}

		if (m_isWin)
		{
			// 스테이지 승전으로 인해 스킬 포인트가 증가한 경우에만 계산한다.
			m_gameInfo.m_iSkillPoint += m_iAddSkillPoint;
			m_iAddSkillPoint = 0;
			// Caps the total at 10,000,000; m_iAddSkillPoint is cleared first, so a second call
			// adds nothing.
			if (10000000 < m_gameInfo.m_iSkillPoint)
			{
				m_gameInfo.m_iSkillPoint = 10000000;
			}
		}

		// 파일 쓰기
		WriteFile();
	}

	/// <summary>
	/// Same rank rule as GetLevelImgPath; the result indexes strLevel, which has entries 0 to 20.
	/// </summary>
	public string GetLevelName()
	{
		int iLevel = 0;
		iLevel = m_gameInfo.m_iLevelPoint / 20;
		
		if( m_gameInfo.m_iLevelPoint >= 396 ){
			// Level 20
			iLevel++;
		}
		
		return strLevel[iLevel];
	}

	/// <summary>
	/// Copies every setting and record to PlayerPrefs. "CurrentStage" takes m_iLastStage, not
	/// m_iCurStage.
	/// </summary>
	public void	WriteFile()
	{
		PlayerPrefs.SetString("UserID", m_MyUniqueID);
		PlayerPrefs.SetInt("PlayCount", m_gameInfo.m_iPlayCount);
		PlayerPrefs.SetInt("WinCount", m_gameInfo.m_iWinCount);
		PlayerPrefs.SetInt("LevelPoint", m_gameInfo.m_iLevelPoint);
		PlayerPrefs.SetInt("SkillPoint", m_gameInfo.m_iSkillPoint);
		PlayerPrefs.SetInt("AkItemCount", m_gameInfo.m_iAkItemCount);
		PlayerPrefs.SetInt("AAItemCount", m_gameInfo.m_iAAItemCount);
		PlayerPrefs.SetInt("HdItemCount", m_gameInfo.m_iHdItemCount);
		PlayerPrefs.SetInt("RanDifficulty", m_gameInfo.m_iRandomDifficult);
		PlayerPrefs.SetInt("CurrentStage", m_iLastStage);
		PlayerPrefs.SetInt("BGMSound", m_iBGMOn);
		PlayerPrefs.SetInt("EffectSound", m_iSoundOn);
		PlayerPrefs.SetInt("Vibration", m_iVibrationOn);
		PlayerPrefs.SetInt("Language", m_iLanguage);
		
		// 스테이지 Data
		StageInfo[] m_myStageInfo;
		for (int i = 0; i < m_gameInfo.m_iStageCount; i++)
		{
			m_myStageInfo = (StageInfo[])m_gameInfo.m_StageInfo[i];
			
			for (int j = 0; j < 3; j++)
			{
				// Keys are built as the two-digit stage, a name and the two-digit mode, so stage 3
				// in mode 1 uses "03ClearTime01", "03iStar01" and "03iOpen01"; ReadFile and
				// ResetFile must build them the same way.
				PlayerPrefs.SetInt(i.ToString("00") + "ClearTime" + j.ToString("00"), m_myStageInfo[j].iClearTime);
				PlayerPrefs.SetInt(i.ToString("00") + "iStar" + j.ToString("00"), m_myStageInfo[j].iBadge);
				PlayerPrefs.SetInt(i.ToString("00") + "iOpen" + j.ToString("00"), m_myStageInfo[j].iOpen);
			}
		}
	}

	/// <summary>
	/// Rebuilds all state from PlayerPrefs. The stage list is cleared first, so calling this again
	/// replaces the entries instead of adding to them. Missing int keys read as 0.
	/// </summary>
	public void ReadFile()
	{
		// Data Clear
		m_gameInfo.m_StageInfo.Clear();
		// User Unique ID
		m_MyUniqueID = PlayerPrefs.GetString("UserID");

		// User Data Read
		m_gameInfo.m_iPlayCount = PlayerPrefs.GetInt("PlayCount");
		m_gameInfo.m_iWinCount = PlayerPrefs.GetInt("WinCount");
		m_gameInfo.m_iLevelPoint = PlayerPrefs.GetInt("LevelPoint");
		m_gameInfo.m_iSkillPoint = PlayerPrefs.GetInt("SkillPoint");
		m_gameInfo.m_iAkItemCount = PlayerPrefs.GetInt("AkItemCount");
		m_gameInfo.m_iAAItemCount = PlayerPrefs.GetInt("AAItemCount");
		m_gameInfo.m_iHdItemCount = PlayerPrefs.GetInt("HdItemCount");
		m_gameInfo.m_iRandomDifficult = PlayerPrefs.GetInt("RanDifficulty");
		m_iCurStage = PlayerPrefs.GetInt("CurrentStage");
		m_iLastStage = m_iCurStage;
		m_iBGMOn = PlayerPrefs.GetInt("BGMSound");
		m_iSoundOn = PlayerPrefs.GetInt("EffectSound");
		m_iVibrationOn = PlayerPrefs.GetInt("Vibration");
		m_iLanguage = PlayerPrefs.GetInt("Language");
		
		StageInfo[] stageInfo;
		for (int i = 0; i < m_gameInfo.m_iStageCount; i++)
		{
			// A fresh array starts with every field 0 and is then filled from the three keys of
			// each mode.
			stageInfo = new StageInfo[3];
			for (int j = 0; j < 3; j++)
			{
				stageInfo[j].iClearTime = PlayerPrefs.GetInt(i.ToString("00") + "ClearTime" + j.ToString("00"));
				stageInfo[j].iBadge = PlayerPrefs.GetInt(i.ToString("00") + "iStar" + j.ToString("00"));
				stageInfo[j].iOpen = PlayerPrefs.GetInt(i.ToString("00") + "iOpen" + j.ToString("00"));
			}
			
			m_gameInfo.m_StageInfo.Add(stageInfo);
		}
	}

	/// <summary>
	/// Writes first-run defaults: two each of the Ak and AA items, one Hd item, all sounds and
	/// vibration on, language 1, and only stage 0 in mode 0 open. It then calls ReadFile, which
	/// clears the entries added in this loop and loads the same values back from PlayerPrefs.
	/// </summary>
	public void ResetFile()
	{
		// 초기 아이템 카운팅
		m_gameInfo.m_iAkItemCount = 2;
		m_gameInfo.m_iAAItemCount = 2;
		m_gameInfo.m_iHdItemCount = 1;

		PlayerPrefs.SetString("UserID", string.Empty);
		PlayerPrefs.SetInt("PlayCount", 0);
		PlayerPrefs.SetInt("WinCount", 0);
		PlayerPrefs.SetInt("LevelPoint", 0);
		PlayerPrefs.SetInt("SkillPoint", 0);
		PlayerPrefs.SetInt("AkItemCount", m_gameInfo.m_iAkItemCount);
		PlayerPrefs.SetInt("AAItemCount", m_gameInfo.m_iAAItemCount);
		PlayerPrefs.SetInt("HdItemCount", m_gameInfo.m_iHdItemCount);
		// Written from whatever m_gameInfo already holds, unlike the other counters, which are
		// written as literal zeros.
		PlayerPrefs.SetInt("RanDifficulty", m_gameInfo.m_iRandomDifficult);
		PlayerPrefs.SetInt("CurrentStage", 0);
		PlayerPrefs.SetInt("BGMSound", 1);
		PlayerPrefs.SetInt("EffectSound", 1);
		PlayerPrefs.SetInt("Vibration", 1);
		PlayerPrefs.SetInt("Language", 1);
		
		StageInfo[] stageInfo;
		for (int i = 0; i < m_gameInfo.m_iStageCount; i++)
		{
			stageInfo = new StageInfo[3];

			for (int j = 0; j < 3; j++)
			{
				PlayerPrefs.SetInt(i.ToString("00") + "ClearTime" + j.ToString("00"), stageInfo[j].iClearTime);
				PlayerPrefs.SetInt(i.ToString("00") + "iStar" + j.ToString("00"), stageInfo[j].iBadge);
				if (i == 0 && j == 0)
					stageInfo[j].iOpen = 1;
				else
					stageInfo[j].iOpen = 0;
				PlayerPrefs.SetInt(i.ToString("00") + "iOpen" + j.ToString("00"), stageInfo[j].iOpen);
			}

			m_gameInfo.m_StageInfo.Add(stageInfo);
		}
		
		ReadFile();

		ResetLanguage();
	}

	/// <summary>
	/// Takes the two objects whose AudioSource components PlayToBGM, StopToBGM, BGMFadeOut and
	/// PlayToButtonSound use; before this call, those methods return without playing.
	/// </summary>
	public void InitSound(ref GameObject bgmOBJ, ref GameObject buttonOBJ)
	{
		m_bSoundInit = true;

		m_sndBGM = bgmOBJ;
		m_sndButton = buttonOBJ;
	}

	public bool GetSoundInit()
	{
		return m_bSoundInit;
	}
	public void PlayToBGM(GAME_SND gameBGM)
	{
		// Recorded before the checks, so GetNowBGM reports the requested track even with music
		// off.
		m_NowBGM = gameBGM;

		if( m_iBGMOn == 0 || m_sndBGM == null )
			return;

		string strPath = "Sounds/BGM/";
		// Each call resets looping and volume; the win and defeat tracks turn looping off, and
		// volume 1 undoes any BGMFadeOut.
		m_sndBGM.audio.loop = true;
		m_sndBGM.audio.volume = 1;
		int iRand;

		switch(gameBGM){
		case GAME_SND.SND_MAINMENU_BGM:
			strPath += "MainMenu_bgm";
			break;
		case GAME_SND.SND_STAGESEL_BGM:
			strPath += "StageSel_bgm";
			break;
		case GAME_SND.SND_MAINGAME_BGM:
			strPath += "MOTIVE1";
			break;
		case GAME_SND.SND_STAGEWIN_BGM:
			m_sndBGM.audio.loop = false;
			strPath += "Victory";
			break;
		case GAME_SND.SND_BGM5:
			// Picks one of the two tracks with equal odds, since Range(0, 2) returns 0 or 1.
			iRand = UnityEngine.Random.Range(0, 2);
			if( iRand == 0){
				strPath += "LineOfDefence";
			}else{
				strPath += "Enemy Attack";
			}
			break;
		case GAME_SND.SND_STAGELOSE_BGM:
			m_sndBGM.audio.loop = false;
			strPath += "Defeat";
			break;
		}

		m_sndBGM.audio.clip = (AudioClip)Resources.Load(strPath);
		m_sndBGM.audio.Play();
	}

	public void StopToBGM()
	{
		if( m_sndBGM == null )
			return;

		m_sndBGM.audio.Stop();
	}

	/// <summary>
	/// Picks a clip path, with some sounds chosen at random from variants, then plays it on the
	/// first idle pooled source. If none is idle, a new source is created while the pool holds at
	/// most three; once it holds four, sources are taken in turn by m_iSndIndex, cutting off the
	/// oldest sound.
	/// </summary>
	public void PlayToSound(GAME_SND gameSound)
	{
		if( m_iSoundOn == 0 )
			return;

		string strPath = "Sounds/";
		int iRand = 0;

		switch(gameSound){
		case GAME_SND.SND_EXPLO1:
			strPath += "EXPLO_1";
			break;
		case GAME_SND.SND_EXPLO2:
			strPath += "EXPLO_2";
			break;
		case GAME_SND.SND_TYPING:
			strPath += "TYPE_01";
			break;
		case GAME_SND.SND_TANK:
			strPath += "TANK_01";
			break;
		case GAME_SND.SND_PROP:
			strPath += "PROP_01";
			break;
		case GAME_SND.SND_COMBINE_SOLDIER:
			iRand = UnityEngine.Random.Range(0, 3);
			if( iRand == 0 ){
				strPath += "GOGO_05";
			}else if( iRand == 1 ){
				strPath += "GOGO_06";
			}else{
				strPath += "GOGO_07";
			}
			break;
		case GAME_SND.SND_SOVIET_SOLDIER:
			// Five outcomes with URA_03 on two of them, so it plays twice as often as each other
			// clip.
			iRand = UnityEngine.Random.Range(0, 5);
			if( iRand == 0 ){
				strPath += "URA_02";
			}else if( iRand == 1 ){
				strPath += "URA_03";
			}else if( iRand == 2 ){
				strPath += "URA_04";
			}else if( iRand == 3 ){
				strPath += "URA_05";
			}else{
				strPath += "URA_03";
			}
			break;
		case GAME_SND.SND_WEHRMACHT_SOLDIER:
			iRand = UnityEngine.Random.Range(0, 6);
			if( iRand == 0 ){
				strPath += "LOS_2";
			}else if( iRand == 1 ){
				strPath += "LOS_3";
			}else if( iRand == 2 ){
				strPath += "LOS_4";
			}else if( iRand == 3 ){
				strPath += "LOS_7";
			}else if( iRand == 4 ){
				strPath += "LOS_8";
			}else{
				strPath += "LOS_9";
			}
			break;
		case GAME_SND.SND_JAPAN_SOLDIER:
			iRand = UnityEngine.Random.Range(0, 3);
			if( iRand == 0 ){
				strPath += "BANZAI_02";
			}else if( iRand == 1 ){
				strPath += "BANZAI_03";
			}else{
				strPath += "BANZAI_04";
			}
			break;
		}
		
		bool bFind = false;
		GameObject soundOBJ;
		int iCount = m_sndList.Count;
		for( int i=0 ; i<iCount ; i++ ){
			soundOBJ = (GameObject)m_sndList[i];
			if( soundOBJ.audio.isPlaying == false ){
				bFind = true;
				soundOBJ.audio.clip = (AudioClip)Resources.Load( strPath );
				soundOBJ.audio.Play();
				break;
			}
		}

		if( bFind == false ){
			// Round-robin over indexes 0 to 3: after index 3 is used, m_iSndIndex becomes 4 and is
			// wrapped to 0.
			if( iCount > 3 ){
				soundOBJ = (GameObject)m_sndList[m_iSndIndex++];
				soundOBJ.audio.clip = (AudioClip)Resources.Load( strPath );
				soundOBJ.audio.Play();

				if( m_iSndIndex > 3 )
					m_iSndIndex = 0;
			}else{
				GameObject soundNewOBJ = new GameObject();
				soundNewOBJ.AddComponent<AudioSource>();
				soundNewOBJ.audio.playOnAwake = false;
				soundNewOBJ.name = "Sound Effect";
				
				soundNewOBJ.audio.clip = (AudioClip)Resources.Load( strPath );
				soundNewOBJ.audio.Play();

				m_sndList.Add(soundNewOBJ);
			}
		}
	}

	/// <summary>
	/// Only forgets the pooled objects; it neither stops them nor destroys them, and the next
	/// PlayToSound starts a new pool.
	/// </summary>
	public void StopToSound()
	{
		m_sndList.Clear();
	}

	public void PlayToButtonSound(GAME_SND buttonSound)
	{
		if( m_iSoundOn == 0 || m_sndButton == null )
			return;

		string strPath = "Sounds/";

		// Only SND_BUTTON has a clip; any other value returns without playing.
		switch(buttonSound){
		case GAME_SND.SND_BUTTON:
			strPath += "RELOAD_02";
			break;
		default:
			return;
		}

		m_sndButton.audio.clip = (AudioClip)Resources.Load( strPath );
		m_sndButton.audio.Play();
	}

	public void SetBGM(int iBGM)
	{
		m_iBGMOn = iBGM;
	}
	public void SetSound(int iSound)
	{
		m_iSoundOn = iSound;
	}
	public void SetVibration(int iVIbration)
	{
		m_iVibrationOn = iVIbration;
	}
	public void SetLanguage(int iType)
	{
		m_iLanguage = iType;
	}
	public int GetBGM()
	{
		return m_iBGMOn;
	}
	public int GetSound()
	{
		return m_iSoundOn;
	}
	public int GetVibration()
	{
		return m_iVibrationOn;
	}

	public int GetLanguage()
	{
		return m_iLanguage;
	}

	/// <summary>
	/// Same as StopToSound: clears the pool list only.
	/// </summary>
	public void ResetEffectSound()
	{
		m_sndList.Clear();
	}

	/// <summary>
	/// Sets the BGM volume directly to the given value; PlayToBGM sets it back to 1.
	/// </summary>
	public void BGMFadeOut(float fVol)
	{
		if( m_sndBGM == null )
			return;

		m_sndBGM.audio.volume = fVol;
	}

	public GAME_SND GetNowBGM()
	{
		return m_NowBGM;
	}

	/// <summary>
	/// Fills the clear-time ranges: the random-stage table uses 120 to 180 for all three modes, and
	/// the per-stage table gets a range per mode. It writes indexes 0 to 21, so m_iStageCount must
	/// be at least 22.
	/// </summary>
	private void InitCheckResultList()
	{
		int i;

		m_RandomResultList = new CheckResultInfo();
		m_RandomResultList.iMin = new int[3];
		m_RandomResultList.iMax = new int[3];

		m_RandomResultList.iMin[0] = 120;
		m_RandomResultList.iMax[0] = 180;
		m_RandomResultList.iMin[1] = 120;
		m_RandomResultList.iMax[1] = 180;
		m_RandomResultList.iMin[2] = 120;
		m_RandomResultList.iMax[2] = 180;

		m_aCheckResultList = new CheckResultInfo[m_gameInfo.m_iStageCount];
		for (i = 0; i < m_gameInfo.m_iStageCount; i++)
		{
			// Setting fields on array elements directly works because CheckResultInfo is used as a
			// value type; each element needs its own pair of three-entry arrays.
			m_aCheckResultList[i].iMin = new int[3];
			m_aCheckResultList[i].iMax = new int[3];
		}

		// 훈련병
		m_aCheckResultList[0].iMin[0] = 60;
		m_aCheckResultList[0].iMax[0] = 90;
		m_aCheckResultList[0].iMin[1] = 75;
		m_aCheckResultList[0].iMax[1] = 105;
		m_aCheckResultList[0].iMin[2] = 60;
		m_aCheckResultList[0].iMax[2] = 100;

		// 이등병
		m_aCheckResultList[1].iMin[0] = 90;
		m_aCheckResultList[1].iMax[0] = 120;
		m_aCheckResultList[1].iMin[1] = 105;
		m_aCheckResultList[1].iMax[1] = 140;
		m_aCheckResultList[1].iMin[2] = 60;
		m_aCheckResultList[1].iMax[2] = 100;

		// 일병
		m_aCheckResultList[2].iMin[0] = 90;
		m_aCheckResultList[2].iMax[0] = 120;
		m_aCheckResultList[2].iMin[1] = 105;
		m_aCheckResultList[2].iMax[1] = 140;
		m_aCheckResultList[2].iMin[2] = 60;
		m_aCheckResultList[2].iMax[2] = 100;

		// 상병
		m_aCheckResultList[3].iMin[0] = 90;
		m_aCheckResultList[3].iMax[0] = 120;
		m_aCheckResultList[3].iMin[1] = 105;
		m_aCheckResultList[3].iMax[1] = 135;
		m_aCheckResultList[3].iMin[2] = 60;
		m_aCheckResultList[3].iMax[2] = 100;

		// 병장
		m_aCheckResultList[4].iMin[0] = 120;
		m_aCheckResultList[4].iMax[0] = 150;
		m_aCheckResultList[4].iMin[1] = 135;
		m_aCheckResultList[4].iMax[1] = 150;
		m_aCheckResultList[4].iMin[2] = 80;
		m_aCheckResultList[4].iMax[2] = 100;

		// 하사
		m_aCheckResultList[5].iMin[0] = 100;
		m_aCheckResultList[5].iMax[0] = 140;
		m_aCheckResultList[5].iMin[1] = 90;
		m_aCheckResultList[5].iMax[1] = 120;
		m_aCheckResultList[5].iMin[2] = 90;
		m_aCheckResultList[5].iMax[2] = 120;

		// 중사
		m_aCheckResultList[6].iMin[0] = 120;
		m_aCheckResultList[6].iMax[0] = 150;
		m_aCheckResultList[6].iMin[1] = 120;
		m_aCheckResultList[6].iMax[1] = 150;
		m_aCheckResultList[6].iMin[2] = 90;
		m_aCheckResultList[6].iMax[2] = 120;

		// 상사
		m_aCheckResultList[7].iMin[0] = 140;
		m_aCheckResultList[7].iMax[0] = 170;
		m_aCheckResultList[7].iMin[1] = 160;
		m_aCheckResultList[7].iMax[1] = 180;
		m_aCheckResultList[7].iMin[2] = 120;
		m_aCheckResultList[7].iMax[2] = 150;

		// 원사
		m_aCheckResultList[8].iMin[0] = 200;
		m_aCheckResultList[8].iMax[0] = 230;
		m_aCheckResultList[8].iMin[1] = 150;
		m_aCheckResultList[8].iMax[1] = 170;
		m_aCheckResultList[8].iMin[2] = 120;
		m_aCheckResultList[8].iMax[2] = 150;

		// 준위
		m_aCheckResultList[9].iMin[0] = 120;
		m_aCheckResultList[9].iMax[0] = 150;
		m_aCheckResultList[9].iMin[1] = 120;
		m_aCheckResultList[9].iMax[1] = 150;
		m_aCheckResultList[9].iMin[2] = 90;
		m_aCheckResultList[9].iMax[2] = 120;

		// 소위
		m_aCheckResultList[10].iMin[0] = 120;
		m_aCheckResultList[10].iMax[0] = 150;
		m_aCheckResultList[10].iMin[1] = 100;
		m_aCheckResultList[10].iMax[1] = 140;
		m_aCheckResultList[10].iMin[2] = 140;
		m_aCheckResultList[10].iMax[2] = 170;

		// 중위
		m_aCheckResultList[11].iMin[0] = 170;
		m_aCheckResultList[11].iMax[0] = 200;
		m_aCheckResultList[11].iMin[1] = 170;
		m_aCheckResultList[11].iMax[1] = 190;
		m_aCheckResultList[11].iMin[2] = 140;
		m_aCheckResultList[11].iMax[2] = 180;

		// 대위
		m_aCheckResultList[12].iMin[0] = 180;
		m_aCheckResultList[12].iMax[0] = 210;
		m_aCheckResultList[12].iMin[1] = 210;
		m_aCheckResultList[12].iMax[1] = 230;
		m_aCheckResultList[12].iMin[2] = 130;
		m_aCheckResultList[12].iMax[2] = 170;

		// 소령
		m_aCheckResultList[13].iMin[0] = 130;
		m_aCheckResultList[13].iMax[0] = 150;
		m_aCheckResultList[13].iMin[1] = 140;
		m_aCheckResultList[13].iMax[1] = 160;
		m_aCheckResultList[13].iMin[2] = 90;
		m_aCheckResultList[13].iMax[2] = 130;

		// 중령
		m_aCheckResultList[14].iMin[0] = 220;
		m_aCheckResultList[14].iMax[0] = 240;
		m_aCheckResultList[14].iMin[1] = 180;
		m_aCheckResultList[14].iMax[1] = 210;
		m_aCheckResultList[14].iMin[2] = 120;
		m_aCheckResultList[14].iMax[2] = 160;

		// 대령
		m_aCheckResultList[15].iMin[0] = 170;
		m_aCheckResultList[15].iMax[0] = 200;
		m_aCheckResultList[15].iMin[1] = 140;
		m_aCheckResultList[15].iMax[1] = 170;
		m_aCheckResultList[15].iMin[2] = 100;
		m_aCheckResultList[15].iMax[2] = 140;

		// 준장
		m_aCheckResultList[16].iMin[0] = 170;
		m_aCheckResultList[16].iMax[0] = 200;
		m_aCheckResultList[16].iMin[1] = 140;
		m_aCheckResultList[16].iMax[1] = 170;
		m_aCheckResultList[16].iMin[2] = 100;
		m_aCheckResultList[16].iMax[2] = 140;

		// 소장
		m_aCheckResultList[17].iMin[0] = 220;
		m_aCheckResultList[17].iMax[0] = 240;
		m_aCheckResultList[17].iMin[1] = 150;
		m_aCheckResultList[17].iMax[1] = 170;
		m_aCheckResultList[17].iMin[2] = 120;
		m_aCheckResultList[17].iMax[2] = 160;

		// 중장
		m_aCheckResultList[18].iMin[0] = 180;
		m_aCheckResultList[18].iMax[0] = 210;
		m_aCheckResultList[18].iMin[1] = 150;
		m_aCheckResultList[18].iMax[1] = 170;
		m_aCheckResultList[18].iMin[2] = 140;
		m_aCheckResultList[18].iMax[2] = 180;

		// 대장
		m_aCheckResultList[19].iMin[0] = 180;
		m_aCheckResultList[19].iMax[0] = 210;
		m_aCheckResultList[19].iMin[1] = 150;
		m_aCheckResultList[19].iMax[1] = 170;
		m_aCheckResultList[19].iMin[2] = 120;
		m_aCheckResultList[19].iMax[2] = 160;

		// 원수
		m_aCheckResultList[20].iMin[0] = 180;
		m_aCheckResultList[20].iMax[0] = 210;
		m_aCheckResultList[20].iMin[1] = 150;
		m_aCheckResultList[20].iMax[1] = 170;
		m_aCheckResultList[20].iMin[2] = 110;
		m_aCheckResultList[20].iMax[2] = 150;

		// 원수
		m_aCheckResultList[21].iMin[0] = 210;
		m_aCheckResultList[21].iMax[0] = 260;
		m_aCheckResultList[21].iMin[1] = 180;
		m_aCheckResultList[21].iMax[1] = 210;
		m_aCheckResultList[21].iMin[2] = 120;
		m_aCheckResultList[21].iMax[2] = 160;
	}

	public RandomStageInfo GetRandStageInfo()
	{
		return m_RandStageInfo;
	}

	/// <summary>
	/// Reads the range for the current stage and mode, so SetStageInfo (or ReadFile) must have set
	/// both first.
	/// </summary>
	public int GetCheckResultMax()
	{
		return m_aCheckResultList[m_iCurStage].iMax[m_iModeLevel];
	}

	public int GetCheckResultMin()
	{
		return m_aCheckResultList[m_iCurStage].iMin[m_iModeLevel];
	}

	/// <summary>
	/// Levels 0 to 2 read the table; any higher level falls back to 180, the same value the table
	/// holds.
	/// </summary>
	public int GetRandomResultMax(int Level)
	{
		int iMax = 0;
		if (Level < 3)
		{
			iMax = m_RandomResultList.iMax[Level];
		}
		else
		{
			iMax = 180;
		}
		return iMax;
	}

	/// <summary>
	/// Levels 0 to 2 read the table; any higher level falls back to 120, matching the table.
	/// </summary>
	public int GetRandomResultMin(int Level)
	{
		int iMin = 0;
		if (Level < 3)
		{
			iMin = m_RandomResultList.iMin[Level];
		}
		else
		{
			iMin = 120;
		}
		return iMin;
	}

	public Vector2 GetScreenScale()
	{
		return m_ScreenScale;
	}
}
