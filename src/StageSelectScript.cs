/*
 * Draws and drives a stage-select screen laid out in an 800×480 virtual space that m_uiMat scales
 * to the real screen. The current stage sits in a centre panel, with the previous and next stages
 * drawn one screen width to its left and right, each showing three difficulty rows with lock keys,
 * badges and clear times. Start loads textures and styles, builds the localized stage title list
 * and then calls InitStageSelect, which fills all three panels from GMain's stage data. Update
 * turns drags and arrow-button nudges into changes of the shared m_fCenterOffset, and
 * ChangeStageSelect animates it back to the resting centre of 400 or off screen, after which
 * GMain's stage is stepped and InitStageSelect runs again. OnGUI redraws everything from that
 * offset each frame and loads another scene when a button is pressed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class StageSelectScript : MonoBehaviour
{
    /// <summary>
    /// States of the slide animation: LEFTMOVE and RIGHTMOVE carry the panels a full screen to the
    /// next or previous stage, the two CENTERMOVE values pull them back to the centre, and
    /// AUTO_NULL means no animation, which is also the only state in which Update reads new mouse
    /// input.
    /// </summary>
    enum AUTOMOVE_MODE
    {
        AUTO_NULL = 0,
        AUTO_LEFTMOVE,
        AUTO_RIGHTMOVE,
        AUTO_R_CENTERMOVE,
        AUTO_L_CENTERMOVE,
        AUTO_MAX
    }

    /**	@brief	배경 이미지.	*/
    Texture2D	m_BGImage;

	/**	@brief	Mode 개수	*/
	int			m_iModeCount;
	
	/**	@brief	선택된 화면 중점.	*/
	float 			m_fCenterOffset;
	
	/**	@brief	오리지널 중점.	*/
	Vector2			m_vOriginCenter;
	
	/**	@brief	좌측 오리지널 중점.	*/
	float			m_fOriginLeftCenter;
	
	/**	@brief	우즉 오리지널 중점.	*/
	float			m_fOriginRightCenter;
	
	/**	@brief	현재 잠기 유무.	*/
	bool[]			m_bIsCenterLock;
	
	/**	@brief	현재 뱃지 개수.	*/
	int[]			m_iCenterBadgeCount;
	
	/**	@brief	현재 클리어 타임.	*/
	string[]		m_strCenterTime;
	
	/**	@brief	좌측 잠기 유무.	*/
	bool[]			m_bIsLeftLock;
	
	/**	@brief	좌측 뱃지 개수.	*/
	int[]			m_iLeftBadgeCount;
	
	/**	@brief	좌측 클리어 타임.	*/
	string[]		m_strLeftTime;
	
	/**	@brief	우측 잠기 유무.	*/
	bool[]			m_bIsRightLock;
	
	/**	@brief	우측 뱃지 개수.	*/
	int[]			m_iRightBadgeCount;
	
	/**	@brief	우측 클리어 타임.	*/
	string[]		m_strRightTime;
	
	/**	@brief	UI 화면 매트릭스.	*/
	private Matrix4x4		m_uiMat;
	
	/**	@brief	현재 스테이지 번호.	*/
	int				m_iCurrentStage;
	
	/**	@brief	현재 스테이지 타이틀.	*/
	string			m_strCenterTitle;
	
	/**	@brief	좌측 스테이지 타이틀.	*/
	string			m_strLeftTitle;
	
	/**	@brief	우측 스테이지 타이틀.	*/
	string			m_strRightTitle;
	
	/**	@brief	레벨 명.	*/
	string			m_strLevel;
	
	/**	@brief	레벨 경험치.	*/
	string			m_strExp;
	
	/**	@brief	스테이지 이름 리스트.	*/
	string[] m_titleList;
	
	/**	@brief	드래그 포인트 저장소.	*/
	float			m_fDragPoint;
	
	/**	@brief	방향키 선택시 왼쪽 Auto 이동 값.	*/
	float			m_fAutoLeftPos;
	/**	@brief	방향키 선택시 오른쪽 Auto 이동 값.	*/
	float			m_fAutoRightPos;
	
	/**	@brief	방향키 선택시 Auto 이동 스피드.	*/
	float			m_fAutoSpeed;
	
	/**	@brief	드래그 여부.	*/
	bool			m_bIsDrag;
	
	/**	@brief	버튼 클릭 여부.	*/
	bool			m_bButtonClick;
	
	/**	@brief	자동 이동 모드.	*/
	AUTOMOVE_MODE			m_autoMode;
	
	/**	@brief	미션 배경.	*/
	private Texture2D	m_MissionBG;
	
	/**	@brief	미션 UI 스타일.	*/
	private GUIStyle 	m_MissionUIStyle;
	
	/**	@brief	레벨 UI 스타일.	*/
	private GUIStyle 	m_LevelUIStyle;
	
	/**	@brief	쉬움 모드.	*/
	private GUIStyle 	m_EasyModeUIStyle;
	
	/**	@brief	보통 모드.	*/
	private GUIStyle 	m_NormalModeUIStyle;
	
	/**	@brief	어려움 모드.	*/
	private GUIStyle 	m_HardModeUIStyle;
	
	/**	@brief	좌측 이동 버튼.	*/
	private GUIStyle 	m_LeftButtonUIStyle;
	
	/**	@brief	우측 이동 버튼.	*/
	private GUIStyle 	m_RightButtonUIStyle;

#region Play 버튼, 이전 버튼, 스킬스토어
	/**	@brief	재생 버튼.	*/
	private GUIStyle	m_PlayButtonUIStyle;
#endregion

	/**	@brief	초기 쉬움 모드 안전.	*/
	bool				m_bEasyNoClear;

	/**	@brief	마지막 시간.	*/
	float				m_fLastTime;

	/**	@brief	Tab to Start 텍스처.	*/
	Texture2D			m_texTabToStart;

	/**	@brief	Tab 보여 줄 지 여부.	*/
	bool				m_bIsShowTabToStart;

	/**	@brief	Level 텍스처.	*/
	Texture2D			m_texLevel;

	/**	@brief	Badge 텍스처.	*/
	Texture2D			m_texBadge;

	/**	@brief	열쇠 텍스처.	*/
	Texture2D			m_texKey;

#region	Previous, NextButtonTexture
	
	/**	@brief	이전 버튼 GUI 스타일.	*/
	private GUIStyle	m_PrevButtonGUIStyle;
	
	/**	@brief	다음 버튼 GUI 스타일.	*/
	private GUIStyle	m_NextButtonGUIStyle;
	
	/**	@brief	다음 버튼 글씨 이미지.	*/
	Texture2D			m_imgNextButtonText;

	/**	@brief	이전 버튼 글씨 이미지.	*/
	Texture2D			m_imgPrevButtonText;

#endregion	

#region	Mode Images
	/**	@brief	이미지 에지 01.	*/
	Texture2D			m_imgEdge01;
	
	/**	@brief	이미지 에지 02.	*/
	Texture2D			m_imgEdge02;
	
	/**	@brief	쉬움 BG.	*/
	Texture2D			m_imgEasyBG;
	
	/**	@brief	보통 BG.	*/
	Texture2D			m_imgNormalBG;
	
	/**	@brief	어려움 BG.	*/
	Texture2D			m_imgHardBG;
	
	/**	@brief	쉬움 텍스트.	*/
	Texture2D			m_imgEasyText;
	
	/**	@brief	보통 텍스트.	*/
	Texture2D			m_imgNormalText;
	
	/**	@brief	어려움 텍스트.	*/
	Texture2D			m_imgHardText;
	
#endregion
	
	/**	@brief	화면 비율.	*/
	private Vector2		m_vScreenScale;

	/**	@brief	버튼 마우스뮤 유무.	*/
	bool[]				m_bButtonHover;

	/**	@brief	언어.	*/
	int					m_iLanguage;
	
	/**	@brief	일시 정기 여부.	*/
	bool				m_bPause;

	// Use this for initialization
	void Start()
	{
		// 초기화.
		m_MissionUIStyle 	= new GUIStyle();
		// Each style starts empty, so it shows only the backgrounds, font and alignment assigned
		// below; the three mode-row styles get no normal background and so draw nothing until
		// hovered or pressed.
		m_LevelUIStyle		= new GUIStyle();
		m_EasyModeUIStyle	= new GUIStyle();
		m_NormalModeUIStyle	= new GUIStyle();
		m_HardModeUIStyle	= new GUIStyle();
		m_LeftButtonUIStyle = new GUIStyle();
		m_RightButtonUIStyle= new GUIStyle();
		m_PlayButtonUIStyle	= new GUIStyle();
		m_PrevButtonGUIStyle= new GUIStyle();
		m_NextButtonGUIStyle= new GUIStyle();
	
		// 배경 텍스처 로드.
		m_BGImage = (Texture2D)Resources.Load("StageSelect/back_ui");
		
		// UI 텍스처 로드.
		m_MissionBG = (Texture2D)Resources.Load("StageSelect/ui_mission01");
		
		// UI 스타일 배경 텍스처 로드.
		m_MissionUIStyle.normal.textColor = Color.white;
		m_MissionUIStyle.font = (Font)Resources.Load("Fonts/MALGUN",typeof(Font));

		m_MissionUIStyle.alignment = TextAnchor.MiddleLeft;

		#region EasyModeFont Color & Font Style
		m_LevelUIStyle.normal.textColor = Color.white;
		m_LevelUIStyle.font = (Font)Resources.Load("Fonts/MALGUN",typeof(Font));
		m_LevelUIStyle.alignment = TextAnchor.MiddleCenter;
		#endregion

		m_texTabToStart	= (Texture2D)Resources.Load("StageSelect/Tap To Start");
		m_bEasyNoClear	= false;
		m_bIsShowTabToStart = false;
		#region EasyMode Image
		// All three difficulty rows share one background texture; only the per-language text
		// images differ.
		m_imgEasyBG		= (Texture2D)Resources.Load("StageSelect/ui_mode01");
		#endregion
		#region NormalMode Image
		m_imgNormalBG		= (Texture2D)Resources.Load("StageSelect/ui_mode01");
		#endregion
		#region HardMode Image
		m_imgHardBG		= (Texture2D)Resources.Load("StageSelect/ui_mode01");
		#endregion

		// 언어 타입 값을 얻어옴.
		m_iLanguage = GMain.GetInstance().GetLanguage();
		
		// Language 0 loads the Korean text images and titles and language 1 the English ones; any
		// other value leaves m_titleList and the text textures unassigned.
		if( m_iLanguage == 0 )
		{
			// 언어 본문을 읽어온다. (KOR)
			#region EasyMode Image
			m_imgEasyText	= (Texture2D)Resources.Load("StageSelect/Easy_k");
			#endregion
			#region NormalMode Image
			m_imgNormalText	= (Texture2D)Resources.Load("StageSelect/Normal_k");
			#endregion
			#region HardMode Image
			m_imgHardText	= (Texture2D)Resources.Load("StageSelect/Hard_k");
			#endregion

			#region	Previous, NextButtonTexture
			m_imgNextButtonText		= (Texture2D)Resources.Load("Background/ui_armory_button01");
			m_imgPrevButtonText		= (Texture2D)Resources.Load("Background/ui_main_button01_reverse");
			#endregion	

			// 스테이지 이름 리스트 미리 생성.
			int iCount = 0;
			// Holds 22 titles indexed by stage number; InitStageSelect reads it with the current
			// stage and its wrapped neighbours.
			m_titleList = new string[22];
			// The element index is evaluated before the right-hand side, so iCount++ has already
			// advanced when the text is built: slot 0 receives "1. ...", slot 1 "2. ...", giving
			// 1-based numbers in 0-based slots.
			m_titleList[iCount++] = iCount + ". 폴란드 침공";
			m_titleList[iCount++] = iCount + ". 겨울전쟁";
			m_titleList[iCount++] = iCount + ". 노르웨이 전쟁";
			m_titleList[iCount++] = iCount + ". 덩케르크 철수";
			m_titleList[iCount++] = iCount + ". 영국 공습";
			m_titleList[iCount++] = iCount + ". 크레타섬 전투";
			m_titleList[iCount++] = iCount + ". 바바롯사 작전";
			m_titleList[iCount++] = iCount + ". 레닌그라드 전투";
			m_titleList[iCount++] = iCount + ". 키예프 전투";
			m_titleList[iCount++] = iCount + ". 모스크바 공방전";
			m_titleList[iCount++] = iCount + ". 진주만 기습";
			m_titleList[iCount++] = iCount + ". 버마 원정";
			m_titleList[iCount++] = iCount + ". 세바스토풀 전투";
			m_titleList[iCount++] = iCount + ". 미드웨이 해전";
			m_titleList[iCount++] = iCount + ". 엘 알라메인 전투";
			m_titleList[iCount++] = iCount + ". 스탈린그라드 전투";
			m_titleList[iCount++] = iCount + ". 노르망디 상륙작전";
			m_titleList[iCount++] = iCount + ". 레이테만 전투";
			m_titleList[iCount++] = iCount + ". 발지 전투";
			m_titleList[iCount++] = iCount + ". 드레스덴 폭격";
			m_titleList[iCount++] = iCount + ". 이오지마 전투"; 
			m_titleList[iCount++] = iCount + ". 오키나와 전투";
		}
		else if( m_iLanguage == 1 )
		{
			// 언어 본문을 읽어온다. (ENG)
			#region EasyMode Image
			m_imgEasyText	= (Texture2D)Resources.Load("StageSelect/Easy");
			#endregion
			#region NormalMode Image
			m_imgNormalText	= (Texture2D)Resources.Load("StageSelect/Normal");
			#endregion
			#region HardMode Image
			m_imgHardText	= (Texture2D)Resources.Load("StageSelect/Hard");
			#endregion

			#region	Previous, NextButtonTexture
			m_imgNextButtonText		= (Texture2D)Resources.Load("Background/ui_armory_button01_e");
			m_imgPrevButtonText		= (Texture2D)Resources.Load("Background/ui_main_button01_e");
			#endregion	

#region STAGE NAME
			// 스테이지 이름 리스트 미리 생성.
			int iCount = 0;
			// Same 22-entry layout and 1-based numbering as the Korean list, so a stage index maps
			// to the same slot in either language.
			m_titleList = new string[22];
			m_titleList[iCount++] = iCount + ". Invasion of Poland";
			m_titleList[iCount++] = iCount + ". Winter War";
			m_titleList[iCount++] = iCount + ". Norwegian Campaign";
			m_titleList[iCount++] = iCount + ". Dunkirk Evacuation";
			m_titleList[iCount++] = iCount + ". Battle of Britain";
			m_titleList[iCount++] = iCount + ". Battle of Crete";
			m_titleList[iCount++] = iCount + ". Operation Barbarossa";
			m_titleList[iCount++] = iCount + ". Siege of Leningrad";
			m_titleList[iCount++] = iCount + ". Battle of Kiev";
			m_titleList[iCount++] = iCount + ". Battle of Moscow";
			m_titleList[iCount++] = iCount + ". Attack on Pearl Harbor";
			m_titleList[iCount++] = iCount + ". Burma Campaign";
			m_titleList[iCount++] = iCount + ". Siege of Sevastopol";
			m_titleList[iCount++] = iCount + ". Battle of Midway";
			m_titleList[iCount++] = iCount + ". First Battle of El Alamein";
			m_titleList[iCount++] = iCount + ". Battle of Stalingrad";
			m_titleList[iCount++] = iCount + ". Invasion of Normandy";
			m_titleList[iCount++] = iCount + ". Battle of Leyte Gulf ";
			m_titleList[iCount++] = iCount + ". Battle of the Bulge";
			m_titleList[iCount++] = iCount + ". Bombing of Dresden";
			m_titleList[iCount++] = iCount + ". Battle of Iwo Jima"; 
			m_titleList[iCount++] = iCount + ". Battle of Okinawa";
#endregion
		}
		else if( m_iLanguage == 2 )
		{
		}

		#region Mode Edge Images
		// OnGUI draws each row's background with DrawTexture and lays an empty button over it, so
		// these edge textures appear only as a highlight while an unlocked row is hovered or
		// pressed.
		m_imgEdge01			= (Texture2D)Resources.Load("StageSelect/ui_mode01_edge01");
		m_EasyModeUIStyle.hover.background		= m_imgEdge01;
		m_NormalModeUIStyle.hover.background	= m_imgEdge01;
		m_HardModeUIStyle.hover.background		= m_imgEdge01;
		
		m_imgEdge02			= (Texture2D)Resources.Load("StageSelect/ui_mode01_edge02");
		m_EasyModeUIStyle.active.background		= m_imgEdge02;
		m_NormalModeUIStyle.active.background	= m_imgEdge02;
		m_HardModeUIStyle.active.background		= m_imgEdge02;
		#endregion
		
		m_LeftButtonUIStyle.normal.background 	= (Texture2D)Resources.Load("StageSelect/ui_left_button01");
		m_RightButtonUIStyle.normal.background 	= (Texture2D)Resources.Load("StageSelect/ui_right_button01");
		
		m_PlayButtonUIStyle.normal.background	= (Texture2D)Resources.Load("StageSelect/ui_Button_01");
		m_PlayButtonUIStyle.hover.background	= (Texture2D)Resources.Load("StageSelect/ui_Button_02");
		m_PlayButtonUIStyle.active.background	= (Texture2D)Resources.Load("StageSelect/ui_Button_03");
		
		m_PrevButtonGUIStyle.normal.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_c");
		m_PrevButtonGUIStyle.hover.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_a");
		m_PrevButtonGUIStyle.active.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_a");

		// The next button reuses the previous button's textures; OnGUI mirrors it horizontally
		// with ScaleAroundPivot so it faces the other way.
		m_NextButtonGUIStyle.normal.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_c");
		m_NextButtonGUIStyle.hover.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_a");
		m_NextButtonGUIStyle.active.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_a");
		
		// UI Style Position Modify
		m_EasyModeUIStyle.alignment		= TextAnchor.MiddleLeft;
		m_NormalModeUIStyle.alignment	= TextAnchor.MiddleLeft;
		m_HardModeUIStyle.alignment		= TextAnchor.MiddleLeft;
		
		// 선택된 화면 중점 오프셋을 설정.
		m_vOriginCenter.x = 400.0f;
		m_vOriginCenter.y = 240.0f;
		// The neighbour panels sit one full virtual screen width away: the previous stage at -800
		// and the next stage at +800 from the centre panel.
		m_fOriginLeftCenter = -( m_vOriginCenter.x * 2.0f );
		m_fOriginRightCenter = ( m_vOriginCenter.x * 2.0f );
		// m_fCenterOffset is the centre panel's x in virtual units; 400 is its resting position,
		// and Update, OnGUI and ChangeStageSelect compare it exactly against m_vOriginCenter.x to
		// tell rest from motion.
		m_fCenterOffset = m_vOriginCenter.x;
		
		// 드래그 포인트 설정.
		m_fDragPoint = 0.0f;
		
		// 자동 오프셋 설정.
		m_fAutoLeftPos 	= m_fCenterOffset * 0.5f;
		// Release thresholds: m_fAutoLeftPos is 400 × 0.5 = 200 and m_fAutoRightPos is 400 + 200 =
		// 600, so letting go more than 200 units from the centre commits to a stage change and
		// anything closer springs back.
		m_fAutoRightPos = m_fCenterOffset + m_fAutoLeftPos;
		// Slides and snap-backs move the offset 30 virtual units per frame, and the arrow buttons
		// nudge it by the same amount.
		m_fAutoSpeed	= 30.0f;
		
		// 드래그 여부 초기화.
		m_bIsDrag = false;
		
		// 버튼 클릭 여부 초기화.
		m_bButtonClick = false;
		
		// 자동 이동 모드 초기화.
		m_autoMode = AUTOMOVE_MODE.AUTO_NULL;

		// 일시 정지 여부.
		m_bPause = false;
		
		// 화면 비율 값을 받아옴.
		m_vScreenScale = GMain.GetInstance().GetScreenScale();
		
		// Index 0 is the previous-screen button and index 1 the skill store button; Update
		// recomputes both each frame and OnGUI uses them to shift the pressed button.
		m_bButtonHover 	   = new bool[2];
		m_bButtonHover[0] = false;
		m_bButtonHover[1] = false;
		
		// Mode 개수 지정.
		m_iModeCount = 3;
		
		// 잠김 정보 초기화.
		m_bIsCenterLock		= new bool[m_iModeCount];
		m_bIsLeftLock		= new bool[m_iModeCount];
		m_bIsRightLock		= new bool[m_iModeCount];
		
		// 잠김 정보를 초기화.
		for( int i = 0; i < m_iModeCount; i++ )
		{
			// Every mode starts locked with zero badges; InitStageSelect replaces these from
			// GMain's stage data, so the arrays must exist before it is called.
			m_bIsCenterLock[i] 	= true;
			m_bIsLeftLock[i] 	= true;
			m_bIsRightLock[i] 	= true;
		}
		
		// 뱃지 개수 초기화.
		m_iCenterBadgeCount	= new int[m_iModeCount];
		m_iLeftBadgeCount	= new int[m_iModeCount];
		m_iRightBadgeCount	= new int[m_iModeCount];
		
		for( int i = 0; i < m_iModeCount; i++ )
		{
			m_iCenterBadgeCount[i] 	= 0;
			m_iLeftBadgeCount[i] 	= 0;
			m_iRightBadgeCount[i] 	= 0;
		}
		
		// 클리어 타임 초기화.
		m_strCenterTime 	= new string[m_iModeCount];
		m_strLeftTime	= new string[m_iModeCount];
		m_strRightTime	= new string[m_iModeCount];
		
		// UI 화면 매트릭스를 설정.
		m_uiMat = Matrix4x4.Scale(new Vector3(Screen.width / 800.0f, Screen.height / 480.0f, 1));
		
		// 스테이지 선택 화면 초기화.
		InitStageSelect();
		
		// 화면 변환 텍스처들 로드.
		m_texLevel = (Texture2D)Resources.Load(GMain.GetInstance().GetLevelImgPath(), typeof(Texture2D));
		m_texBadge	= (Texture2D)Resources.Load("ResultMenuFolder/ui_medal", typeof(Texture2D));
		m_texKey = (Texture2D)Resources.Load("StageSelect/ui_key01", typeof(Texture2D));
		
		// BGM 재생.
		GMain.GetInstance().PlayToBGM(GAME_SND.SND_BGM5);
	}
	
	// Update is called once per frame
	void Update()
	{
		// On iPhone a touch beginning while more than one finger is down returns to the main menu;
		// escape and pause handling apply only on other platforms.
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			if( Input.touchCount > 1 )
			{
				if( Input.GetTouch(0).phase == TouchPhase.Began )
				{
					Application.LoadLevel( "Mainmenu" );
				}
			}
		}
		else
		{
			// ESC 버튼 체크.
			if (Input.GetKeyDown("escape")) 
			{
				Application.LoadLevel( "Mainmenu" );
			}	
				
			// OnApplicationPause sets m_bPause on Android after stopping the music; the first key
			// press afterwards restarts the current BGM and clears the flag.
			if( m_bPause )
			{
				if( Input.anyKeyDown )
				{
					GMain.GetInstance().PlayToBGM(GMain.GetInstance().GetNowBGM());
					m_bPause = false;
				}
			}
		}

		// While dragging, the offset follows the mouse; otherwise an off-centre offset is stepped
		// by ChangeStageSelect, and at rest the mode is cleared.
		if( m_bIsDrag )
		{
			// 두 점 사이 거리를 구합니다.
			float fDist = Mathf.Abs( m_fDragPoint - Input.mousePosition.x );
	
			// Moves of 6 screen pixels or less leave m_fDragPoint unchanged, so small jitters
			// accumulate until they pass the threshold.
			if( fDist > 6.0f )
			{
				// The pixel delta is scaled into virtual units: with a scale of 0.5 and the mouse
				// moving from x 500 to 420, the offset drops by 80 × 0.5 = 40, shifting the panels
				// left toward the next stage.
				m_fCenterOffset -= ( m_fDragPoint - Input.mousePosition.x ) * m_vScreenScale.x;
				m_fDragPoint = Input.mousePosition.x;
			}
		}
		else if( m_fCenterOffset != m_vOriginCenter.x )
		{
			// 정비율로 변환.			
			ChangeStageSelect();
		}
		else
		{
			m_autoMode = AUTOMOVE_MODE.AUTO_NULL;
		}
		
		// Drags and releases during an animation are ignored; after an arrow click the mode is
		// still AUTO_NULL here, which lets CheckMouseEvent turn the nudge into a slide.
		if( m_autoMode == AUTOMOVE_MODE.AUTO_NULL )
		{
			// Mouse Button 체크.
			CheckMouseEvent();
		}
		
		
		// 버튼 초기화.
		m_bButtonHover[0]	= false;
		m_bButtonHover[1]	= false;
		
		// The flags are set only while the left button is held over a button, so they act as press
		// feedback.
		if( Input.GetMouseButton(0) )
		{
			// Same virtual rectangles as the previous-screen and skill store buttons drawn in
			// OnGUI.
			Rect LButton =  new Rect(60,400,150,50);
			Rect RButton =  new Rect(590,400,150,50);
			
			// 좌표를 변환해서 넣어준다.
			Vector2 vPos = new Vector2(Input.mousePosition.x * m_vScreenScale.x, 480.0f - (Input.mousePosition.y * m_vScreenScale.y));
			
			// Input.mousePosition has its origin at the bottom-left, so after scaling, y is
			// flipped against 480 to match GUI rectangles measured from the top.
			if( LButton.Contains( vPos ) )
			{
				m_bButtonHover[0]	= true;
			}
			else if( RButton.Contains( vPos ) )
			{
				m_bButtonHover[1]	= true;
			}
		}
	}
	
	/// <summary>
	/// Each pass draws with GUI.matrix set to m_uiMat so all rectangles are in the 800×480 virtual
	/// space; scaled text multiplies in an extra scale that is reset before the next element.
	/// </summary>
	void OnGUI()
	{
		GUI.matrix = m_uiMat;
		// 배경 이미지 그림.
		GUI.DrawTexture(new Rect(0,0,800,480), m_BGImage, ScaleMode.StretchToFill );

#region 현재 포인트
		// Positions are divided by the scale so they land at the intended virtual point: x 300 /
		// 1.6 = 187.5 becomes 300 again after scaling, while the 200 × 28 box grows to 320 × 44.8.
		float fcRatio = 1.6f;
		GUI.matrix = m_uiMat * Matrix4x4.Scale(new Vector3(fcRatio, fcRatio, 1));
		GUI.color = new Color(0.5f, 0.9f, 1.0f, 1.0f);
		Rect rCenterInfo = new Rect(0,0,0,0);
		rCenterInfo.x = 300/fcRatio;
		rCenterInfo.y = 402/fcRatio;
		rCenterInfo.width = 200;
		rCenterInfo.height = 28;
		GMain GameInst = GMain.GetInstance();
		int skPoint = GameInst.GetSkillPoint();
		if( m_iLanguage == 0 )
		{
			GUI.Label(rCenterInfo, "내 포인트 : " + skPoint.ToString(), m_LevelUIStyle);
		}
		else if( m_iLanguage == 1 )
		{
			GUI.Label(rCenterInfo, "My Point : " + skPoint.ToString(), m_LevelUIStyle);
		}
		
		// original ui vector 
		GUI.matrix = m_uiMat;
		// GUI.color and GUI.matrix persist for every later draw in this pass, so both are reset
		// here.
		GUI.color = new Color(1,1,1,1);
#endregion

		// 중점 스테이지를 보여줍니다.
		ShowStage( 0, ref m_strCenterTitle, ref m_strCenterTime );
		
		// 좌측 스테이지를 보여줍니다.
		ShowStage( m_fOriginLeftCenter, ref m_strLeftTitle, ref m_strLeftTime );
		
		// 우측 스테이지를 보여줍니다.
		ShowStage( m_fOriginRightCenter, ref m_strRightTitle, ref m_strRightTime );
		
		// 정중앙인 경우 버튼을 생성
		if( m_fCenterOffset == m_vOriginCenter.x )
		{
			// The arrow buttons exist only while the panels rest exactly at the centre; -390 and
			// +350 place them at virtual x 10 and 750.
			float fPosX1 = m_fCenterOffset - 390.0f;
			float fPosY = m_vOriginCenter.y - 45.0f;
			
			if( GUI.Button(new Rect( fPosX1, fPosY, 40.0f, 100.0f ), string.Empty, m_LeftButtonUIStyle ) )
			{
				// Play Button Sound
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

				m_bButtonClick = true;
				// The offset becomes 430, which CheckMouseEvent reads on the next Update as right
				// of centre with m_bButtonClick set, starting AUTO_RIGHTMOVE to the previous
				// stage.
				m_fCenterOffset += m_fAutoSpeed;
			}
			
			float fPosX2 = m_fCenterOffset + 350.0f;
			if( GUI.Button(new Rect( fPosX2, fPosY, 40.0f, 100.0f ), string.Empty, m_RightButtonUIStyle ) )
			{
				// Play Button Sound
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

				m_bButtonClick = true;
				// The offset becomes 370, which CheckMouseEvent turns into AUTO_LEFTMOVE toward
				// the next stage.
				m_fCenterOffset -= m_fAutoSpeed;
			}
		}
		
		// 잠김 정보를 보여줍니다.
		ShowLockKey();
		
		// 뱃지 정보를 보여줍니다.
		ShowBadge();

#region 이전 화면 스테이지, 스킬스토어 버튼
		int iOffset;
	
		#region 이전 화면 버튼
		Vector2 vPivot = m_uiMat.MultiplyPoint3x4(new Vector3(135f, 372f, 0f));
		// A pressed previous-screen button is drawn 10 units further left, and its text label
		// follows the same offset.
		if( m_bButtonHover[0] )
			iOffset = 50;
		else
			iOffset = 60;
		
		if( GUI.Button( new Rect(iOffset,400,150,50), string.Empty, m_PrevButtonGUIStyle ) )
		{
			// Play Button Sound
			GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			Application.LoadLevel("Mainmenu");
		}
		if( m_iLanguage == 0 )
			GUI.Label (new Rect(iOffset + 10,400,150,50), m_imgPrevButtonText);
		else if( m_iLanguage == 1 )
			GUI.Label (new Rect(iOffset,400,150,50), m_imgPrevButtonText);

		#endregion

		#region 스킬스토어 화면 버튼
		// ScaleAroundPivot applies its pivot in screen space, so the virtual point is mapped
		// through m_uiMat first; 665 is the centre of the 590–740 button, so the mirror flips the
		// texture in place.
		vPivot = m_uiMat.MultiplyPoint3x4(new Vector3(665f, 372f, 0f));
		GUIUtility.ScaleAroundPivot(new Vector2(-1.0f, 1.0f), vPivot );
		if( m_bButtonHover[1] )
			iOffset = 580;
		else
			iOffset = 590;
		
		if( GUI.Button( new Rect(iOffset,400,150,50), string.Empty, m_NextButtonGUIStyle ) )
		{
			// Play Button Sound
			GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			Application.LoadLevel( "SkillStore" );
		}
		// Applying the same mirror a second time undoes the first, so the text label below is
		// drawn unmirrored.
		GUIUtility.ScaleAroundPivot(new Vector2(-1.0f, 1.0f), vPivot );
	
		// Mirrored around 665, the pressed button's rectangle at 580–730 appears at 600–750, so
		// adding 20 moves the unmirrored label to 600 with it.
		if( m_bButtonHover[1] )
			iOffset+=20;
		
		if( m_iLanguage == 0 )
		{
			GUI.Label (new Rect(iOffset,400,150,50), m_imgNextButtonText);
		}
		else if( m_iLanguage == 1 )
		{
			GUI.Label (new Rect(iOffset-10,400,150,50), m_imgNextButtonText);
		}
		#endregion
#endregion
	}
	
	/**	@brief	Stage를 그립니다.
		@param	fOffset			움직인 오프셋.
		@param	strTitle			중앙에 표시할 제목.
		@param	strClearTime	클리어 타임.	*/
	void ShowStage( float fOffset, ref string strTitle, ref string[] strClearTime )
	{
		// 정확한 중심점.
		float fCenter = m_fCenterOffset + 80;
		// fCenter was taken before the shift below, which is why the level icon adds fOffset
		// itself; fCenter is later reused as the left edge of the mode rows.
		float fRatio;
		Rect uiRect;

		// The panel's offset is added to the shared m_fCenterOffset for this call and subtracted
		// at the end, so every position below, including the exact-centre test on the mode
		// buttons, sees this panel's own x.
		m_fCenterOffset += fOffset;
		
		// UI 미션 배경을 생성.
		GUI.DrawTexture(new Rect(m_fCenterOffset-340, m_vOriginCenter.y - 220, 680, 100 ), m_MissionBG, ScaleMode.StretchToFill );
		
		GUI.Label(new Rect( fCenter + fOffset +30 , 
							m_vOriginCenter.y - 200, 
							64, 64), m_texLevel);
		
		// 원본 포지션 영역.
		uiRect = new Rect((m_fCenterOffset - 325) / 1.4f,( m_vOriginCenter.y - 255.0f) / 1.4f, 128, 70 );		

		// Text here is drawn under an extra 1.4 scale, so the rectangle above already divides its
		// position by the same factor.
		GUI.matrix = m_uiMat * Matrix4x4.Scale(new Vector3(1.4f, 1.4f, 1));
	
			if( m_iLanguage == 0 )
				{
					// 원본 포지션 영역.
					GUI.Label( uiRect, "현재 전장", m_MissionUIStyle );
				} 
			else if( m_iLanguage == 1 )
				{
					// 원본 포지션 영역.
					GUI.Label( uiRect, "Current Battlefield", m_MissionUIStyle );
				}
			
			// Mission Level
			if( m_iLanguage == 0 )
			{
				// Korean titles use a 2.3 scale in a 200-wide box, English titles 1.9 in a
				// 300-wide box.
				fRatio = 2.3f;
				uiRect = new Rect((m_fCenterOffset - 325) / fRatio,( m_vOriginCenter.y - 235.0f) / fRatio, 200, 64 );
				GUI.matrix = m_uiMat * Matrix4x4.Scale(new Vector3(fRatio, fRatio, 1));
				
				GUI.Label( uiRect, strTitle, m_MissionUIStyle );
			} else if( m_iLanguage == 1 )
			{
				fRatio = 1.9f;
				uiRect = new Rect((m_fCenterOffset - 325) / fRatio,( m_vOriginCenter.y - 220.0f) / fRatio, 300, 64 );
				GUI.matrix = m_uiMat * Matrix4x4.Scale(new Vector3(fRatio, fRatio, 1));
				
				GUI.Label( uiRect, strTitle, m_MissionUIStyle );
			}

			// Level name and experience come from InitStageSelect and are the same on every panel;
			// the second line sits 20 units lower before scaling, 32 after.
			fRatio = 1.6f;
			GUI.matrix = m_uiMat * Matrix4x4.Scale(new Vector3(fRatio, fRatio, 1));
			uiRect = new Rect((m_fCenterOffset + 10) / fRatio,( m_vOriginCenter.y - 213.0f) / fRatio, 300, 32 );
			GUI.Label( uiRect, m_strLevel, m_LevelUIStyle );
			uiRect.y += 20;
			GUI.Label( uiRect, m_strExp, m_LevelUIStyle );
		
		GUI.matrix = m_uiMat;
		
		// The 680-wide rows start 340 left of the panel centre, at y 130, 220 and 310, 90 apart;
		// ShowLockKey and ShowBadge use the same 90-unit step.
		fCenter = m_fCenterOffset - 340;
		GUI.DrawTexture(new Rect(fCenter, m_vOriginCenter.y - 110, 680, 80 ), m_imgEasyBG, ScaleMode.StretchToFill );
		// A mode button exists only if the mode is unlocked and this panel's shifted x is exactly
		// 400, so a panel accepts a start only while sitting at the resting centre.
		if( m_bIsCenterLock[0] == false && m_vOriginCenter.x == m_fCenterOffset )
		{
			if( GUI.Button( new Rect(fCenter, m_vOriginCenter.y - 110, 680, 80 ), string.Empty, m_EasyModeUIStyle ) )
			{
				// Play Button Sound
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

				// The chosen stage and difficulty are handed to GMain before the StageIntro scene
				// loads.
				GMain.GetInstance().SetStageInfo( m_iCurrentStage, (int)GAME_MODE.GM_EASY );
				Application.LoadLevel( "StageIntro" );
			}
		}
		GUI.Label (new Rect(fCenter+40, m_vOriginCenter.y - 110, 680, 80 ), m_imgEasyText );
		// Tab to Start 간헐적으로 적용하도록 한다.
		if( m_bIsShowTabToStart )
		{
			// m_bIsShowTabToStart toggles every 0.6 s in CheckMouseEvent, making this overlay
			// blink; the flag is shared, so the overlay is drawn on the Easy row of all three
			// panels.
			GUI.Label (new Rect(fCenter+20, m_vOriginCenter.y - 110, 680, 80 ), m_texTabToStart );
		}
		
		GUI.DrawTexture(new Rect(fCenter, m_vOriginCenter.y - 20, 680, 80 ), m_imgNormalBG, ScaleMode.StretchToFill );
		if( m_bIsCenterLock[1] == false && m_vOriginCenter.x == m_fCenterOffset )
		{
			if( GUI.Button( new Rect(fCenter, m_vOriginCenter.y - 20, 680, 80 ), string.Empty, m_NormalModeUIStyle ) )
			{
				// Play Button Sound
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

				GMain.GetInstance().SetStageInfo( m_iCurrentStage, (int)GAME_MODE.GM_NORMAL );
				Application.LoadLevel( "StageIntro" );
			}
		}
		GUI.Label (new Rect(fCenter+40, m_vOriginCenter.y - 20, 680, 80 ), m_imgNormalText );
				
		GUI.DrawTexture(new Rect(fCenter, m_vOriginCenter.y + 70, 680, 80 ), m_imgHardBG, ScaleMode.StretchToFill );
		if( m_bIsCenterLock[2] == false && m_vOriginCenter.x == m_fCenterOffset )
		{
			if( GUI.Button( new Rect(fCenter, m_vOriginCenter.y + 70, 680, 80 ), string.Empty, m_HardModeUIStyle ) )
			{
				// Play Button Sound
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

				GMain.GetInstance().SetStageInfo( m_iCurrentStage, (int)GAME_MODE.GM_HARD );
				Application.LoadLevel( "StageIntro" );
			}
		}
		GUI.Label (new Rect(fCenter+40, m_vOriginCenter.y + 70, 680, 80 ), m_imgHardText );
		
		// 클리어 타임을 보여줍니다.
		fRatio = 2.3f;
		// Clear times use a 2.3 scale at virtual y 92, 192 and 292 before division, one per mode,
		// with empty strings for locked or uncleared modes.
		GUI.matrix = m_uiMat * Matrix4x4.Scale(new Vector3(fRatio, fRatio, 1));
		uiRect = new Rect((m_fCenterOffset - 60) / fRatio,( m_vOriginCenter.y - 148.0f) / fRatio, 200, 64 );
		GUI.Label( uiRect, strClearTime[0], m_MissionUIStyle );
		uiRect = new Rect((m_fCenterOffset - 60) / fRatio,( m_vOriginCenter.y - 148.0f + 100) / fRatio, 200, 64 );
		GUI.Label( uiRect, strClearTime[1], m_MissionUIStyle );
		uiRect = new Rect((m_fCenterOffset - 60) / fRatio,( m_vOriginCenter.y - 148.0f + 200) / fRatio, 200, 64 );
		GUI.Label( uiRect, strClearTime[2], m_MissionUIStyle );
		
		// original ui vector 
		GUI.matrix = m_uiMat;
		
		// Restores the shared offset so the next ShowStage call and the arrow buttons see the
		// unshifted value.
		m_fCenterOffset -= fOffset;
	}
		
	/**	@brief	Lock 정보를 보여줍니다.	*/
	void ShowLockKey()
	{
		// Keys for all three panels are drawn from the unshifted offset plus each panel's ±800,
		// one per locked mode row.
		for( int i = 0; i < m_iModeCount; i++ )
		{
			if( m_bIsCenterLock[i] )
			{
				GUI.Label( new Rect( m_fCenterOffset - 24f, m_vOriginCenter.y - 105.0f + ( i * 90 ), 100f, 100f ), m_texKey );
			}
			
			if( m_bIsLeftLock[i] )
			{
				GUI.Label( new Rect( m_fCenterOffset - 24f + m_fOriginLeftCenter, m_vOriginCenter.y - 105.0f + ( i * 90 ), 100f, 100f ), m_texKey );
			}
			
			if( m_bIsRightLock[i] )
			{
				GUI.Label( new Rect( m_fCenterOffset - 24f + m_fOriginRightCenter, m_vOriginCenter.y - 105.0f + ( i * 90 ), 100f, 100f ), m_texKey );
			}
		}
	}
	
	/**	@brief	Badge 정보를 보여줍니다.	*/
	void ShowBadge()
	{
		// 뱃지 개수 보여줌.
		int iCount;
		// Each count draws that many medals in a row starting 140 right of the panel centre, 54
		// apart: three badges at rest land at x 540, 594 and 648.
		for( int i = 0; i < m_iModeCount; i++ )
		{
			iCount = m_iCenterBadgeCount[i];
			for( int j = 0; j < iCount; j++ )
			{
				GUI.Label( new Rect( m_fCenterOffset + 140f + ( j * 54 ), m_vOriginCenter.y - 103.0f + ( i * 90 ), 100f, 100f ), m_texBadge );
			}
			
			iCount = m_iLeftBadgeCount[i];
			for( int j = 0; j < iCount; j++ )
			{
				GUI.Label( new Rect( m_fCenterOffset + 140f + ( j * 54 ) + m_fOriginLeftCenter, m_vOriginCenter.y - 103.0f + ( i * 90 ), 100f, 100f ), m_texBadge );
			}
			
			iCount = m_iRightBadgeCount[i];
			for( int j = 0; j < iCount; j++ )
			{
				GUI.Label( new Rect( m_fCenterOffset + 140f + ( j * 54 ) + m_fOriginRightCenter, m_vOriginCenter.y - 103.0f + ( i * 90 ), 100f, 100f ), m_texBadge );
			}
		}
	}
	
	/**	@brief	스테이지 셀렉 변형.	*/
	void ChangeStageSelect()
	{
		// fDist is measured before this frame's step, so the return-to-centre modes react one
		// frame after crossing 400: from 380 the offset goes to 410, and the next call steps to
		// 440 and then sets it to 400.
		float fDist = m_vOriginCenter.x - m_fCenterOffset;
		
		// 자동 이동 중인가?
		if( m_autoMode == AUTOMOVE_MODE.AUTO_L_CENTERMOVE )
		{
			m_fCenterOffset += m_fAutoSpeed;
			
			if( fDist < 0.0f )
			{
				m_fCenterOffset = m_vOriginCenter.x;
				m_autoMode = AUTOMOVE_MODE.AUTO_NULL;
			}
		}
		else if( m_autoMode == AUTOMOVE_MODE.AUTO_R_CENTERMOVE )
		{
			m_fCenterOffset -= m_fAutoSpeed;

			if( fDist > 0.0f )
			{
				m_fCenterOffset = m_vOriginCenter.x;
				m_autoMode = AUTOMOVE_MODE.AUTO_NULL;
			}
		}
		else if( m_autoMode == AUTOMOVE_MODE.AUTO_LEFTMOVE )
		{
			// Slides until the offset passes -400, the point where the next-stage panel, drawn at
			// +800, reaches the centre.
			m_fCenterOffset -= m_fAutoSpeed;
			
			if( m_fCenterOffset < -m_vOriginCenter.x )
			{
				// The offset is clamped, GMain advances its stage and the offset is put back to
				// 400 in the same call, so the new centre panel appears where the neighbour ended
				// and InitStageSelect refills all three panels.
				m_fCenterOffset = -m_vOriginCenter.x;
				m_autoMode = AUTOMOVE_MODE.AUTO_NULL;
				
				// 다음 스테이지 정보로 넘어 갑니다.
				GMain.GetInstance().SetNextStage();
				
				m_fCenterOffset = m_vOriginCenter.x;
				
				InitStageSelect();
			}
		}
		else if( m_autoMode == AUTOMOVE_MODE.AUTO_RIGHTMOVE )
		{
			// Mirror of AUTO_LEFTMOVE: past 1200 the previous-stage panel, drawn at -800, is
			// centred, GMain steps back and the panels reset.
			m_fCenterOffset += m_fAutoSpeed;
			
			if( m_fCenterOffset > ( m_vOriginCenter.x + 800f ) )
			{
				m_fCenterOffset = ( m_vOriginCenter.x + 800f );
				m_autoMode = AUTOMOVE_MODE.AUTO_NULL;
				
				// 이전 스테이지 정보로 돌아 갑니다.
				GMain.GetInstance().SetPrevStage();
				
				m_fCenterOffset = m_vOriginCenter.x;
				
				InitStageSelect();
			}
		}
	}
	
	/**	@brief	마우스 이벤트 처리	*/
	void CheckMouseEvent()
	{
		// 드래그 시작.
		if( Input.GetMouseButtonDown(0) )
		{
			// A press anywhere starts a drag, including on a GUI button, since Update runs before
			// OnGUI handles the click.
			m_fDragPoint = Input.mousePosition.x;
			m_bIsDrag = true;
		}
		
		// An arrow button answers in OnGUI after this frame's release was read here, so its nudge
		// is taken up on the next frame as a release.
		if( Input.GetMouseButtonUp(0) || m_bButtonClick )
		{
			// Below 200 or above 600 commits to a full slide; in between, an off-centre offset
			// springs back, unless an arrow click caused it, in which case a full slide starts;
			// exactly 400 starts nothing.
			float fDist = m_vOriginCenter.x - m_fCenterOffset;
			
			if( m_fCenterOffset < m_fAutoLeftPos )
			{
				m_autoMode = AUTOMOVE_MODE.AUTO_LEFTMOVE;
			}
			else if( m_fCenterOffset > m_fAutoRightPos )
			{
				m_autoMode = AUTOMOVE_MODE.AUTO_RIGHTMOVE;
			}
			else if( fDist > 0.0f )
			{
				if( m_bButtonClick )
				{
					m_autoMode = AUTOMOVE_MODE.AUTO_LEFTMOVE;
					m_bButtonClick = false;
				}
				else
				{
					m_autoMode = AUTOMOVE_MODE.AUTO_L_CENTERMOVE;
				}
			}
			else if( fDist < 0.0f )
			{
				if( m_bButtonClick )
				{
					m_autoMode = AUTOMOVE_MODE.AUTO_RIGHTMOVE;
					m_bButtonClick = false;
				}
				else
				{
					m_autoMode = AUTOMOVE_MODE.AUTO_R_CENTERMOVE;
				}
			}
			
			m_bIsDrag = false;
		}
		
		// Tab to Start를 체크
		if( m_bEasyNoClear && m_bIsDrag == false && m_autoMode == AUTOMOVE_MODE.AUTO_NULL )
		{
			// The prompt blinks only while Easy is open but uncleared and the panels are at rest
			// and not dragged; otherwise it is hidden.
			if( Time.time - m_fLastTime > 0.6f )
			{
				m_fLastTime = Time.time;
				m_bIsShowTabToStart = !m_bIsShowTabToStart;
			}		
		}
		else
		{
			m_bIsShowTabToStart = false;
		}
	}
	
	/**	@brief	어플 중지.
	 * @pram	pause.	중지 유무.	*/
	void OnApplicationPause( bool pause )
	{
		// Only Android reacts; resuming is left to Update, which restarts the music on the next
		// key press.
		if( Application.platform == RuntimePlatform.Android )
		{
			if( pause )
			{
				GMain.GetInstance().StopToBGM();
				m_bPause = true;
			}
		}
	}
	
	/**	@brief	스테이지 선택 화면을 초기화 합니다.	*/
	void InitStageSelect()
	{
		GMain GameInst = GMain.GetInstance();
		
		// m_iCurrentStage indexes both m_titleList and GMain's m_StageInfo, whose entry is cast to
		// a StageInfo array read at indices 0 to 2, one per difficulty.
		m_iCurrentStage = GameInst.GetCurrentStage();
		m_strCenterTitle = m_titleList[m_iCurrentStage];
		
		m_strLevel = GameInst.GetLevelName();
		// The experience text shows GMain's level points over a fixed 396.
		m_strExp = GameInst.GetLevelPoint() +" / 396";
		
		int iHour, iMin, iSec, iTotal;
		
		StageInfo[] pStageInfo = (StageInfo[])GameInst.GetGameInfo().m_StageInfo[m_iCurrentStage];
		int i;
		for( i = 0; i < 3; i++ )
		{
			// An open mode unlocks its row; a stored clear time of 0 leaves the time blank.
			if( pStageInfo[i].iOpen == 1 )
			{
				m_bIsCenterLock[i] = false;
				
				iTotal = pStageInfo[i].iClearTime;

				if( iTotal == 0 )
				{
					m_strCenterTime[i] = string.Empty;
					
					// 쉬움인 경우 No Clear Check
					if( i == 0 )
					{
						// An open but uncleared Easy mode enables the blinking prompt and restarts
						// its 0.6 s timer; a cleared or locked Easy mode turns it off.
						m_bEasyNoClear = true;
						m_fLastTime = Time.time;
					}
				}
				else
				{
					// Seconds split into h:m:s: 3725 gives 1 hour, remainder 125, 2 minutes and 5
					// seconds, shown as 01:02:05; the "00" format pads but does not cap, so 100
					// hours shows as 100.
					iHour = iTotal / 3600;
					iSec = iTotal % 3600;
					iMin = iSec / 60;
					iSec = iSec % 60;
				
					m_strCenterTime[i] = iHour.ToString("00") + ":" + iMin.ToString("00") + ":" + iSec.ToString("00");

					// 쉬움인 경우 No Clear Check
					if( i == 0 )
					{
						m_bEasyNoClear = false;
						m_bIsShowTabToStart = false;
					}
				}
			}
			else
			{
				m_bIsCenterLock[i] = true;
				m_strCenterTime[i] = string.Empty;
				
				// 쉬움인 경우 No Clear Check
				if( i == 0 )
				{
					m_bEasyNoClear = false;
					m_bIsShowTabToStart = false;
				}
			}
			
			// Badge counts are copied whatever the lock state.
			m_iCenterBadgeCount[i] = pStageInfo[i].iBadge;
		}
		
		// Neighbours wrap: before stage 0 comes stage m_iStageCount - 1, and after the last stage
		// comes 0, so the panels form a loop.
		int iTemp = m_iCurrentStage - 1;
		if( iTemp < 0 )
		{
			iTemp = GMain.GetInstance().GetGameInfo().m_iStageCount - 1;
		}
		m_strLeftTitle = m_titleList[iTemp];
		
		// The left panel gets the same lock, time and badge handling as the centre, without
		// touching the Tap to Start state.
		pStageInfo = (StageInfo[])GameInst.GetGameInfo().m_StageInfo[iTemp];
		int j;
		for( j = 0; j < 3; j++ )
		{
			if( pStageInfo[j].iOpen == 1 )
			{
				m_bIsLeftLock[j] = false;
				
				iTotal = pStageInfo[j].iClearTime;

				if( iTotal == 0 )
				{
					m_strLeftTime[j] = string.Empty;
				}
				else
				{
					iHour = iTotal / 3600;
					iSec = iTotal % 3600;
					iMin = iSec / 60;
					iSec = iSec % 60;
				
					m_strLeftTime[j] = iHour.ToString("00") + ":" + iMin.ToString("00") + ":" + iSec.ToString("00");
				}
			}
			else
			{
				m_bIsLeftLock[j] = true;
				m_strLeftTime[j] = string.Empty;
			}
			
			m_iLeftBadgeCount[j] = pStageInfo[j].iBadge;
		}
		
		// The right neighbour repeats the left panel's handling for the next stage index.
		iTemp = m_iCurrentStage + 1;
		if( iTemp >= GameInst.GetGameInfo().m_iStageCount )
		{
			iTemp = 0;
		}
        m_strRightTitle = m_titleList[iTemp];
		
		pStageInfo = (StageInfo[])GameInst.GetGameInfo().m_StageInfo[iTemp];
		for( j = 0; j < 3; j++ )
		{
			if( pStageInfo[j].iOpen == 1 )
			{
				m_bIsRightLock[j] = false;
				
				iTotal = pStageInfo[j].iClearTime;

				if( iTotal == 0 )
				{
					m_strRightTime[j] = string.Empty;
				}
				else
				{
					iHour = iTotal / 3600;
					iSec = iTotal % 3600;
					iMin = iSec / 60;
					iSec = iSec % 60;
				
					m_strRightTime[j] = iHour.ToString("00") + ":" + iMin.ToString("00") + ":" + iSec.ToString("00");
				}
			}
			else
			{
				m_bIsRightLock[j] = true;
				m_strRightTime[j] = string.Empty;
			}
			
			m_iRightBadgeCount[j] = pStageInfo[j].iBadge;
		}
	}
}
