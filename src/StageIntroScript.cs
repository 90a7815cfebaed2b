/*
 * Shows the intro screen for the current stage: a background picture, a date line, a title and a
 * description that is typed out one character at a time, followed by a previous button and a GO
 * button. Start loads styles and textures for the language, fills the three text arrays through
 * InitDescList, reads the stage index and calls InitStageIntro, which starts the repeating
 * ShowDescription calls and makes the fade material fully opaque. ShowDescription appends
 * characters to m_strTemp until m_iDescIndex reaches m_iDescLength, then schedules
 * StartButtonEnable, which sets m_bIsEnd and unlocks the buttons. A click, the escape key, a touch
 * or an Android pause skips straight to the full text. OnGUI draws everything in an 800x480
 * virtual space and ends with ShowFadeScreen. Each button starts a fade-out and invokes SelectMenu
 * or StartGame after m_fEndFadeTime.
 */
using UnityEngine;

public class StageIntroScript : MonoBehaviour
{
	/// <summary>
	/// The 800x480 virtual screen rectangle set in InitStageIntro; the background and the fade
	/// overlay are both stretched over it.
	/// </summary>
	private Rect m_rcScreen;
	/// <summary>
	/// Copy of m_rcScreen taken each OnGUI; the button positions come from its edges, e.g. GO at
	/// xMax 800 - 180 = 620 and both buttons at yMax 480 - 100 = 380.
	/// </summary>
	private Rect m_rcTemp;
	private Texture2D m_backTex;
	private Texture2D m_FadeTex;
	/// <summary>
	/// The part of the description typed so far, drawn by OnGUI; setting it to the whole string is
	/// how every skip path shows the full text at once.
	/// </summary>
	private string m_strTemp;
	/// <summary>
	/// Set by either button so that further clicks during the fade-out start no second fade or
	/// scene change.
	/// </summary>
	private bool m_bGoButtonClick;
	/// <summary>
	/// Becomes true one second after typing ends; until then the buttons are not drawn, and escape
	/// or touch only complete the text instead of returning to StageSelect.
	/// </summary>
	private bool m_bIsEnd;
	/// <summary>
	/// Index into the three string arrays and the number appended to the background texture name.
	/// </summary>
	private int m_iSelectStage;
	private string[] m_strDescList;
	private string[] m_strWarDayList;
	private string[] m_strTitleList;
	/// <summary>
	/// 0 selects the Korean strings and button captions, 1 the English ones.
	/// </summary>
	private int m_iLanguage;
	/// <summary>
	/// Scale for the description text, set per language in InitDescList (1.6 Korean, 1.3 English).
	/// </summary>
	private float m_fDescFontSize;
	/// <summary>
	/// Set by OnApplicationPause on Android; Update clears it and restarts the BGM on the next key
	/// press.
	/// </summary>
	private bool m_bPause;

	/// <summary>
	/// Position of the next character to type; making it equal m_iDescLength ends typing on the
	/// next ShowDescription tick.
	/// </summary>
	private int m_iDescIndex;
	private int m_iDescLength;

	/// <summary>
	/// -1 fades in (alpha 1 down to 0), 1 fades out (alpha 0 up to 1), 0 stops ShowFadeScreen from
	/// touching the color.
	/// </summary>
	private int m_iFadeMode;
	/// <summary>
	/// Length of a fade in seconds; also the delay before SelectMenu or StartGame runs, so the
	/// scene changes just as the fade-out completes.
	/// </summary>
	private float m_fEndFadeTime;
	/// <summary>
	/// Time.time when the current fade began; ShowFadeScreen measures elapsed time from it.
	/// </summary>
	private float m_fNowFadeTime;
	/// <summary>
	/// Material whose _Color alpha holds the fade level; ShowFadeScreen reads it, changes it and
	/// copies it into GUI.color.
	/// </summary>
	private Material m_fadeMaterial;

	private GUIStyle m_uiStyle;
	private GUIStyle m_uiWarDayStyle;
	private GUIStyle m_uiTitleStyle;
	private GUIStyle m_PrevButtonGUIStyle;
	private GUIStyle m_NextButtonGUIStyle;
	private Texture2D m_texButtonPrev;
	private Texture2D m_texButtonGO;
	/// <summary>
	/// Factor that turns raw mouse pixels into the 800x480 space used by the hover test in Update.
	/// </summary>
	private Vector2 m_vScreenScale;
	/// <summary>
	/// Index 0 is the previous button and 1 the GO button; while true, that button is drawn shifted
	/// by 10 units.
	/// </summary>
	private bool[] m_bButtonHover;

	// Use this for initialization
	void Start()
	{
		m_uiStyle = new GUIStyle ();
		m_uiWarDayStyle = new GUIStyle ();
		m_uiTitleStyle = new GUIStyle ();
		m_PrevButtonGUIStyle = new GUIStyle ();
		m_NextButtonGUIStyle = new GUIStyle ();

		m_bGoButtonClick = false;
		m_bIsEnd = false;
		// Mode -1 with the start time taken now makes the screen fade in from the opaque state
		// InitStageIntro sets.
		m_iFadeMode = -1;
		m_fEndFadeTime = 1.0f;
		m_fNowFadeTime = Time.time;
		m_bPause = false;

		m_uiStyle.normal.textColor = Color.white;
		m_uiStyle.font = (Font)Resources.Load ("Fonts/MALGUN", typeof(Font));
		m_uiStyle.alignment = TextAnchor.UpperLeft;

		m_uiWarDayStyle.normal.textColor = Color.white;
		m_uiWarDayStyle.font = (Font)Resources.Load ("Fonts/MALGUN", typeof(Font));
		m_uiWarDayStyle.alignment = TextAnchor.LowerRight;

		m_uiTitleStyle.normal.textColor = Color.white;
		m_uiTitleStyle.font = (Font)Resources.Load ("Fonts/MALGUN", typeof(Font));
		m_uiTitleStyle.alignment = TextAnchor.MiddleRight;

		// Both buttons share the same background images; the GO button is mirrored in OnGUI so the
		// same arrow faces the other way.
		m_PrevButtonGUIStyle.normal.background = (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
		m_PrevButtonGUIStyle.hover.background = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
		m_PrevButtonGUIStyle.active.background = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
		m_NextButtonGUIStyle.normal.background = (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
		m_NextButtonGUIStyle.hover.background = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
		m_NextButtonGUIStyle.active.background = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
	
		m_FadeTex = (Texture2D)Resources.Load ("Background/fadeScreen", typeof(Texture2D));

		// Must be read before InitDescList at the end of Start, which picks the text set from
		// m_iLanguage.
		m_iLanguage = GMain.GetInstance ().GetLanguage ();
		if (m_iLanguage == 0) {
			m_texButtonPrev = (Texture2D)Resources.Load ("Background/ui_previous_button01", typeof(Texture2D));
			m_texButtonGO	= (Texture2D)Resources.Load ("Background/ui_go_button01", typeof(Texture2D));
		} 
		else if (m_iLanguage == 1) {
			m_texButtonPrev = (Texture2D)Resources.Load ("Background/ui_previous_button01_e", typeof(Texture2D));
			m_texButtonGO	= (Texture2D)Resources.Load ("Background/ui_go_button01_e", typeof(Texture2D));
		}
		else if (m_iLanguage == 2) {
			// 중문
		}
		m_vScreenScale = GMain.GetInstance ().GetScreenScale ();
		m_bButtonHover = new bool[2];
		m_bButtonHover [0] = false;
		m_bButtonHover [1] = false;
		InitDescList ();
		// The stage index must be known before InitStageIntro, which uses it for the description
		// length and the background texture.
		m_iSelectStage = GMain.GetInstance ().GetCurrentStage ();
		InitStageIntro ();

		GMain.GetInstance ().ResetEffectSound ();
	}

	// Update is called once per frame
	void Update()
	{
		// A left click while the intro has not ended copies the whole description and jumps the
		// index to the end, so the next ShowDescription tick cancels the typing and schedules
		// StartButtonEnable.
		if (Input.GetMouseButtonDown (0) && !m_bIsEnd) {
			m_strTemp = m_strDescList [m_iSelectStage];
			m_iDescIndex = m_iDescLength;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer) {	
			// On iPhone a touch acts as the back action only when more than one finger is down and
			// the first touch has just begun.
			if (Input.touchCount > 1) {	
				if (Input.GetTouch (0).phase == TouchPhase.Began) {	
					if (m_bIsEnd) {
						Application.LoadLevel ("StageSelect");
					} else {
						m_strTemp = m_strDescList [m_iSelectStage];
						m_iDescIndex = m_iDescLength;
					}
				}
			}		
		}
		else {	
			// Escape does the same on other platforms: it completes the text while typing, or
			// returns to StageSelect once the buttons are showing.
			if (Input.GetKeyDown ("escape")) {	
				if (m_bIsEnd) {
					Application.LoadLevel ("StageSelect");
				} else {
					m_strTemp = m_strDescList [m_iSelectStage];
					m_iDescIndex = m_iDescLength;
				}
			}
			// Resumes the BGM that OnApplicationPause stopped, on the first key press after
			// returning.
			if (m_bPause && Input.anyKeyDown) {
				GMain.GetInstance ().PlayToBGM (GMain.GetInstance ().GetNowBGM ()); 
				m_bPause = false;
			}
		}
		// Hover flags are cleared every frame and set again only while the left button is held, so
		// they mean pressed rather than hovering.
		m_bButtonHover [0] = false;
		m_bButtonHover [1] = false;
		if (Input.GetMouseButton (0)) {
			Rect buttonRect = new Rect (30.0f, 380.0f, 150.0f, 50.0f);
			Rect buttonRect2 = new Rect (620.0f, 380.0f, 150.0f, 50.0f);
			// Input.mousePosition counts y from the bottom and GUI from the top, hence 480 minus
			// the scaled y. Example at scale 1: a press at (700, 60) maps to (700, 420), which
			// falls inside buttonRect2 (x 620–770, y 380–430).
			Vector2 vMousePos = new Vector2 (Input.mousePosition.x * m_vScreenScale.x, 480.0f - Input.mousePosition.y * m_vScreenScale.y);
			if (buttonRect.Contains(vMousePos)) {
				m_bButtonHover [0] = true;
			} else if (buttonRect2.Contains(vMousePos)) {
				m_bButtonHover [1] = true;
			}
		}
	}

	void OnGUI()
	{
		// Lets every later rect be written in 800x480 units whatever the real resolution.
		Matrix4x4 m = Matrix4x4.Scale (new Vector3 (Screen.width / 800.0f, Screen.height / 480.0f, 1));
		GUI.matrix = m;
		m_rcTemp = m_rcScreen;
		GUI.DrawTexture( m_rcTemp,m_backTex, ScaleMode.StretchToFill);
		float fTempSize = 1.4f;
		// The rect is divided by the text scale because the next matrix multiplies it back: 90 /
		// 1.4 ≈ 64.3 lands at y 90 in virtual space while the text is drawn 1.4 times larger.
		Rect rcTemp = new Rect (0.0f, 90.0f / fTempSize, 745.0f / fTempSize, 50.0f / fTempSize);
		GUI.matrix = m * Matrix4x4.Scale (new Vector3 (fTempSize, fTempSize, 1));
		// A black pass, then a white pass with the right and bottom edges pulled in by one unit;
		// with lower-right alignment the white text moves up and left, leaving the black as a drop
		// shadow.
		m_uiWarDayStyle .normal.textColor = Color.black;
		GUI.Label (rcTemp, m_strWarDayList [m_iSelectStage], m_uiWarDayStyle);
		rcTemp.xMax -= 1.0f;
		rcTemp.yMax -= 1.0f;
		m_uiWarDayStyle.normal.textColor = Color.white;
		GUI.Label (rcTemp, m_strWarDayList [m_iSelectStage], m_uiWarDayStyle);

		GUI.matrix = m;
		fTempSize = 1.8f;
		// Same technique for the title at scale 1.8, so a 54-unit-high box at y 90 in virtual
		// space.
		rcTemp = new Rect (0.0f, 90.0f / fTempSize, 745.0f / fTempSize, 54.0f / fTempSize);
		GUI.matrix = m * Matrix4x4.Scale (new Vector3 (fTempSize, fTempSize, 1));
		m_uiTitleStyle.normal.textColor = Color.black;
		GUI.Label (rcTemp, m_strTitleList [m_iSelectStage], m_uiTitleStyle);
		rcTemp.xMax -= 1.0f;
		rcTemp.yMax -= 1.0f;
		m_uiTitleStyle.normal.textColor = Color.white;
		GUI.Label (rcTemp, m_strTitleList [m_iSelectStage], m_uiTitleStyle);
		// Growing the rect up and left leaves the right-aligned text in place horizontally and
		// moves the middle-aligned text half a unit up, so this third pass thickens the white
		// title.
		rcTemp.xMin -= 1.0f;
		rcTemp.yMin -= 1.0f;
		GUI.Label (rcTemp, m_strTitleList [m_iSelectStage], m_uiTitleStyle);

		GUI.matrix = m;
		fTempSize = m_fDescFontSize;
		// Description box at (60, 180) in virtual space, scaled by the per-language font size.
		rcTemp = new Rect (60.0f / fTempSize, 180.0f / fTempSize, 700.0f / fTempSize, 500.0f / fTempSize);
		GUI.matrix = m * Matrix4x4.Scale (new Vector3 (fTempSize, fTempSize, 1));
		m_uiStyle.normal.textColor = Color.black;
		GUI.Label (rcTemp, m_strTemp, m_uiStyle);

		m_uiStyle.normal.textColor = Color.white;
		// With upper-left alignment, moving the top-left corner moves the white text one scaled
		// unit up and left of the black pass (1.6 virtual units in Korean), forming the shadow.
		rcTemp.xMin -= 1.0f;
		rcTemp.yMin -= 1.0f;
		GUI.Label (rcTemp, m_strTemp, m_uiStyle);
		GUI.matrix = m;
		// Buttons appear only after typing has ended and StartButtonEnable has run.
		if (m_bIsEnd) {
			int iOffset;
			if (m_bButtonHover [0]) {
				iOffset = -10;
			} else {
				iOffset = 0;
			}
			// The button has no text and shows only its style background; a click fills in the
			// text, starts the fade-out at mode 1 from now and calls SelectMenu once the fade has
			// had m_fEndFadeTime.
			if (GUI.Button (new Rect (m_rcTemp.xMin + 30.0f + iOffset, m_rcTemp.yMax - 100, 150.0f, 50.0f), string.Empty, m_PrevButtonGUIStyle) && !m_bGoButtonClick) {
				m_bGoButtonClick = true;
				m_strTemp = m_strDescList [m_iSelectStage];
				m_iDescIndex = m_iDescLength;
				m_fNowFadeTime = Time.time;
				m_iFadeMode = 1;
				Invoke ("SelectMenu", m_fEndFadeTime);
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			}
			// Draws the language-specific caption image over the button, 10 units further right
			// and moving with it when pressed.
			GUI.Label (new Rect (m_rcTemp.xMin + 30.0f + iOffset + 10.0f, 380.0f, 150.0f, 50.0f), m_texButtonPrev);
			// ScaleAroundPivot applies its pivot after the current GUI.matrix, so the virtual
			// point is converted to screen space first; (695, 405) is the centre of the GO rect,
			// 620–770 by 380–430.
			Vector2 PivotPoint = m.MultiplyPoint3x4(new Vector3(695.0f , 405.0f, 0.0f));
			// Mirrors x around that centre so the shared arrow background faces the other way.
			GUIUtility.ScaleAroundPivot(new Vector2(-1.0f, 1.0f), PivotPoint);	
			if (m_bButtonHover [1]) {
				iOffset = -10;
			} else {
				iOffset = 0;
			}
			// Because of the mirror, a rect moved left appears moved right: when pressed, 610–760
			// mirrors to 630–780, so the GO button shifts outward as the previous button does.
			if (GUI.Button (new Rect (m_rcTemp.xMax - 180.0f + iOffset, m_rcTemp.yMax - 100, 150.0f, 50.0f), string.Empty, m_NextButtonGUIStyle) && !m_bGoButtonClick) {
				m_bGoButtonClick = true;
				m_strTemp = m_strDescList [m_iSelectStage];
				m_iDescIndex = m_iDescLength;
				m_fNowFadeTime = Time.time;
				m_iFadeMode = 1;
				Invoke ("StartGame", m_fEndFadeTime);
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			}
			// A second mirror by -1 cancels the first, so the caption below is drawn unmirrored.
			GUIUtility.ScaleAroundPivot(new Vector2(-1.0f, 1.0f), PivotPoint);	
			if (m_bButtonHover [1]) {
				// Turns -10 into +10 so the unmirrored caption follows the mirrored button to the
				// right: 610 normally, 620 when pressed.
				iOffset += 20;
			}
			GUI.Label (new Rect (m_rcTemp.xMax - 190.0f + iOffset, 380.0f, 150.0f, 50.0f), m_texButtonGO);
		}
		// Called last so the fade overlay covers everything drawn above.
		ShowFadeScreen ();
	}
	
	/// <summary>
	/// Runs by Invoke when the fade-out from the previous button has had its full time.
	/// </summary>
	void SelectMenu()
	{
		string sName = "StageSelect";
		Application.LoadLevelAsync(sName);
		GMain.GetInstance().StopToBGM();
		// Mode 0 stops ShowFadeScreen from changing the fade color while the next scene loads.
		m_iFadeMode = 0;
	}

	/// <summary>
	/// Runs by Invoke after the GO button's fade-out and loads the Loading scene synchronously.
	/// </summary>
	void StartGame()
	{
		GMain.GetInstance().StopToBGM();
		m_iFadeMode = 0;
		Application.LoadLevel ("Loading");
	}

	/// <summary>
	/// Called by InvokeRepeating every 0.1 s (Korean) or 0.07 s (English) after a 1.5 s delay; each
	/// tick adds one character and plays the typing sound. Example: a 300-character English text
	/// takes about 300 × 0.07 = 21 s.
	/// </summary>
	void ShowDescription()
	{
		if (m_iDescIndex < m_iDescLength) {
			string strTemp = m_strDescList [m_iSelectStage];
			m_strTemp += strTemp [m_iDescIndex];
			m_iDescIndex++;
			GMain.GetInstance().PlayToSound (GAME_SND.SND_TYPING);
		} else {
			// Stops the repeating calls and unlocks the buttons one second later; a skip reaches
			// this branch on the very next tick.
			CancelInvoke ("ShowDescription");
			Invoke ("StartButtonEnable", 1.0f);
		}
	}

	/// <summary>
	/// Computes the fade alpha from elapsed time, stores it in the material and GUI.color, then
	/// draws the fade texture with it.
	/// </summary>
	void ShowFadeScreen()
	{
		if (m_iFadeMode != 0) {
			Color tempColor;
			float fElapsedTime = Time.time - m_fNowFadeTime; 
			float CurrentAlpha;
			tempColor = m_fadeMaterial.GetColor ("_Color");
			if (fElapsedTime < m_fEndFadeTime) {
			   // Mode sets the sign. Fade-in at 0.25 s: CurrentAlpha is -0.25, so alpha is 1 -
			   // 0.25 = 0.75. Fade-out at 0.25 s: alpha is 0.25, and the BGM gets 0.75.
			   CurrentAlpha = m_iFadeMode*(fElapsedTime / m_fEndFadeTime);
				if(m_iFadeMode == -1){
					tempColor.a = 1.0f+CurrentAlpha;
				}
				else if(m_iFadeMode == 1){
					tempColor.a = CurrentAlpha;
					GMain.GetInstance ().BGMFadeOut (1.0f - tempColor.a);
				}
			} else {
				// Once the time is up, Clamp01 turns mode -1 into alpha 0 (transparent) and mode 1
				// into alpha 1 (opaque).
				CurrentAlpha = Mathf.Clamp01 (m_iFadeMode);
				tempColor.a = CurrentAlpha;
			}
			m_fadeMaterial.SetColor ("_Color", tempColor);
			GUI.color = tempColor;
		}
		// Drawn every frame, even in mode 0, using whatever GUI.color holds at this point.
		GUI.DrawTexture (m_rcScreen, m_FadeTex, ScaleMode.StretchToFill);
	}

	/// <summary>
	/// Scheduled by ShowDescription one second after the last character.
	/// </summary>
	void StartButtonEnable()
	{
		m_bIsEnd = true;
	}

	//스트링리스트에 선택된 곳의 String 집어넣기
	void InitDescList()
	{
		// The arrays are sized by the stage count from game info, and entry i belongs to stage i;
		// each language block fills indices 0 to 21.
		int iDescCount = GMain.GetInstance ().GetGameInfo ().m_iStageCount;
		m_strDescList = new string[iDescCount];
		m_strWarDayList = new string[iDescCount];
		m_strTitleList = new string[iDescCount];
		// Korean description, date and title for each stage, with line breaks placed by hand for
		// the description box.
		if (m_iLanguage == 0) {
			m_strDescList [0] = "독일은 1939년 8월 비밀리에 소련과 독소불가침조약을\n채결하고 1차 대전에 독일영토였던 단치히 반환을 요구하자\n폴란드는 이를 단호히 거부,\n2차대전의 서막을 올리는 전쟁이 시작된다.";
			m_strDescList [1] = "소련이 핀란드를 침공하여 시작된 전쟁으로\n압도적인 군사력으로 손쉽게 정복할 것이라 생각했지만\n핀란드의 강력한 저항, 험준한 지형,그리고 혹독한 추위에\n예상과는 다르게 치열한 전투가 벌어진다.";
			m_strDescList [2] = "별 다른 피해없이 덴마크를 점령한 독일은\n질 좋은 철과 풍부한 자원 그리고 영국을 견제하기에\n전략적으로 좋은 위치에 있는 노르웨이를 침략한다.";
			m_strDescList [3] = "독일군대는 프랑스 국경을 넘어\n프랑스군과 영국군을 추격하면서\n40만에 달하는 연합군을 덩케르크 항구에 포위.\n연합군은 영국으로 역사상 유례없는\n대대적인 철군을 하게 된다.";
			m_strDescList [4] = "서유럽을 점령한 독일은\n영국과 휴전을 제안하지만 이를 거부,\n독일은 영국에 대규모 공습을 감행했으나\n신 레이더 기술로 독일공군의 공격을 미리 예측,\n피해를 최소화 하고 이를 저지,\n독일군과 영국군의 대규모 항공전이 발발한다.";
			m_strDescList [5] = "이탈리아군이 그리스를 침공했다가 패배하여\n독일에 도움을 요청하였고 독일은 영국점령하에 있는\n수에즈운하를 공격할 때 전진기지로 사용 할 목적으로\n공수부대를 투입시켜서 중요거점을 점령한다.";
			m_strDescList [6] = "독일은 일방적으로 불가침 조약을 깨고 소련을 침공.\n병력400만을 크게 3 집단군으로 나눠\n전략상 중요한 대도시를 공격하게 된다.\n2차 대전 중 가장 거대한 군사작전이며\n2천만이라는 사상자를 낳게 된다.";
			m_strDescList [7] = "독일은 소련 제2의 도시인 레닌 그라드를 공격했지만\n혹독한 추위와 더불어\n시민들까지 합세하여 장기전으로 돌입,\n다수가 굶어 죽어 가면서 까지 항전하여\n독일군의 점령을 면한다.";
			m_strDescList [8] = "독일군의 남부 집단 군이\n우크라이나의 수도이자 러시아 문명의 기초가 된\n소련의 키예프를 점령한 전투로 독소 전쟁 초기 독일군이\n포로 66만5000명, 탱크900여대, 포3700문을 포획하는\n경이로운 전과를 거두며 가장 크게 승리한 전투이다.";
			m_strDescList [9] = "소련의 가장 큰 도시이자 수도인 모스크바를 함락하는 것은\n군사적,정치적으로 매우 중요한 일이였다.\n독일군은 키에프를 함락 후 레닌그라드와 키에프전선에서\n집결하여 모스크바를 공격한다.\n2차 대전의 최대규모의 전투 중 하나로 독일군이\n1939년 이래 처음으로 대규모로 패퇴한 전투.";
			m_strDescList [10] = "일본이 아시아지역에 전쟁을 발발하자\n미국이 경제적으로 압박, 이를 해결 할 수 있는 방법은\n전쟁뿐이라 생각한 일본은\n진주만에 배치된 함대를 불시에 기습한다.\n이를 계기로 미국은 본격적으로 전쟁에 참여하게 된다.";
			m_strDescList [11] = "일본은 동남아 교두보를 거점으로 영국의 식민지인\n버마, 말레이반도를 점령하였으며\n일본군에 의해 영국군은 후퇴하지만\n험준한 지형과 길어진 보급로로 말미암아\n일본군은 연합군에 의해 후퇴하고 만다.";
			m_strDescList [12] = "모스크바 공략을 실패한 독일은\n소련의 남부전선으로 진출하기 위해\n세바스토풀을 공격하지만 해안포격으로 피해가 예상되자.\n독일의 강력한 비밀 무기인\n구스타프 열차포를 사용하여 진격에 나선다.";
			m_strDescList [13] = "미해군의 암호해독능력과 전략적인 작전으로\n군사력 우위에 있는 일본 연함 함대를\n괴멸 시키게 되며 미드웨이 해전을 계기로\n제공권은 미국으로 넘어가게 된다.";
			m_strDescList [14] = "독일군의 대공세로 영국군은 잠정적 후퇴를 하게 되고.\n영국 본토에서 지원을 받은 영국군은 강력한 화력으로\n독일의 롬멜 전차군단을 튀니지까지 장기 후퇴하게 만든다.";
			m_strDescList [15] = "스탈린 그라드는 발전된 산업도시로 이념적이나\n선전면으로 소련군에 막대한 타격을 입힐 수 있는\n중요한 요충지로 독일군은 대규모 군대를 진격시키지만\n소련의 강추위와 원만하지 않은 보급 때문에\n독일군은 전사자 속출, 결국 소련군에게 항복하고 만다.";
			m_strDescList [16] = "미국과 영국을 주축으로 연합군이 벌인 상륙작전.\n북아프리카와 시실리, 이탈리아 본토에서\n경험을 쌓은 미군과 오랫동안 준비해온 영국이\n본격적으로 벌인 유럽 진공의 시작.\n이 작전을 시점으로 독일은 패망의 길에 놓이게 된다.";
			m_strDescList [17] = "일본군은 미군과의 전투에서 연패를 거듭하면서 결국,\n일본군의 점령하에 있던 필리핀 레이테만에 진입 성공,\n이로서 미군이 태평양을 지배하는 전기를 마련하게 된다.";
			m_strDescList [18] = "독일군 최후의 대반격으로\n서부전선 연합국을 탱크부대로 진압,\n아르덴 삼림지형을 공격하여 연합군 전선을 분단시키는\n작전으로 진행되었으나 연합군의 반격에\n번번히 작전이 실패, 결국 주도권은 연합군에게 넘어가며\n독일의 패망을 앞당기게 된다.";
			m_strDescList [19] = "독일 최대의 공업도시이자 문화의 도시.\n소련군 진입을 지원하기 위해 고심하던 연합군은\n대규모 폭격으로 지원하기로 결정한다.\n도시 전체가 완전히 파괴되었고,\n수많은 독일 시민이 사망하였다.";
			m_strDescList [20] = "계속되는 패배에 수세로 몰린 일본군은\n이오지마에서 방어진 구축한다.\n이에 연합군은 이오지마 항공 기지의 격퇴와\n폭격기 착륙장의 확보를 위해\n이오지마를 공격하기로 결정 한다 .";
			m_strDescList [21] = "일본의 마지막 전투이며 일본의 최후의 저항.\n본토를 공략하기 위해 점령해야만 했던 전략적 요충지.\n이 전투를 통해 연합군은\n히로시마에 원자폭탄을 사용하게 되며\n2차대전의 막이 내린다.";
			m_strWarDayList [0] = "1939년 9월";
			m_strWarDayList [1] = "1939년 11월";
			m_strWarDayList [2] = "1940년 4월";
			m_strWarDayList [3] = "1940년 5월";
			m_strWarDayList [4] = "1940년 8월";
			m_strWarDayList [5] = "1941년 5월";
			m_strWarDayList [6] = "1941년 6월";
			m_strWarDayList [7] = "1941년 7월";
			m_strWarDayList [8] = "1941년 9월";
			m_strWarDayList [9] = "1941년 10월";
			m_strWarDayList [10] = "1941년 12월";
			m_strWarDayList [11] = "1942년 1월";
			m_strWarDayList [12] = "1942년 6월";
			m_strWarDayList [13] = "1942년 6월";
			m_strWarDayList [14] = "1942년 7월";
			m_strWarDayList [15] = "1942년 8월";
			m_strWarDayList [16] = "1944년 6월";
			m_strWarDayList [17] = "1944년 10월";
			m_strWarDayList [18] = "1944년 12월";
			m_strWarDayList [19] = "1945년 2월";
			m_strWarDayList [20] = "1945년 2월";
			m_strWarDayList [21] = "1945년 4월";
			m_strTitleList [0] = "폴란드 침공";
			m_strTitleList [1] = "겨울전쟁";
			m_strTitleList [2] = "노르웨이 전쟁";
			m_strTitleList [3] = "덩케르크 철수";
			m_strTitleList [4] = "영국 공습";
			m_strTitleList [5] = "크레타섬 전투";
			m_strTitleList [6] = "바바롯사 작전";
			m_strTitleList [7] = "레닌그라드 전투";
			m_strTitleList [8] = "키예프 전투";
			m_strTitleList [9] = "모스크바 공방전";
			m_strTitleList [10] = "진주만 기습";
			m_strTitleList [11] = "버마 원정";
			m_strTitleList [12] = "세바스토풀 전투";
			m_strTitleList [13] = "미드웨이 해전";
			m_strTitleList [14] = "엘 알라메인 전투";
			m_strTitleList [15] = "스탈린그라드 전투";
			m_strTitleList [16] = "노르망디 상륙작전";
			m_strTitleList [17] = "레이테만 전투";
			m_strTitleList [18] = "발지 전투";
			m_strTitleList [19] = "드레스덴 폭격";
			m_strTitleList [20] = "이오지마 전투";
			m_strTitleList [21] = "오키나와 전투";
			// Larger scale than English because the Korean strings have fewer characters per line.
			m_fDescFontSize = 1.6f;
		}
		else if( m_iLanguage == 1 )
		{
			// English texts, wrapped by hand with \n to fit the 700-unit-wide description box at
			// scale 1.3.
			m_strDescList[0] = "In August 1939, Germany secretly signed its Treaty of Non-Aggression with\nthe Soviet Union (Molotov-Ribbentrop Pact), and demanded Poland restore\nDanzig, a German territory during World War I, to Germany. When Poland\nfirmly rejected this demand, the prelude war to World War II began.";
			m_strDescList[1] = "The Winter War was a military conflict that began with the Soviet\nUnion's offensive against Finland. Despite expecting to easily\noccupy Finland with its overwhelming military might,\na fierce battle erupted due to Finland’s surprisingly strong resistance,\nthe rugged terrain and the fierce cold.";
			m_strDescList[2] = "After occupying Denmark with ease, Germany invaded Norway for\nits high-quality steel, abundant resources and strategically\ngood location for keeping the United Kingdom in check.";
			m_strDescList[3] = "400,000 Allied forces were cut off from the beaches and\nharbor of Dunkirk by the German army when it crossed the French border\nin pursuit of the French and British armies.\nThe Allied forces then committed to an evacuation of\nunprecedented scale to the United Kingdom.";
			m_strDescList[4] = "Occupying Western Europe, Germany proposes an armistice to the\nUnited Kingdom. When the United Kingdom refuses, Germany launches\na large-scale air raid against the United Kingdom. But the United Kingdom\nuses its new radar technology to predict the German Air Force (Luftwaffe)\nattacks, minimizing damages and deterring attacks. Consequently,\na massive aerial campaign breaks out between the German Air Force and\nthe Royal Air Force (RAF, the United Kingdom).";
			m_strDescList[5] = "When the Italian Army attacked Greece and was initially repulsed,\nItaly requests aid from Germany. Consequently,\nGermany launched an airborne invasion of Crete to capture the\nkey points of the island with the purpose of using it as a forward\noperating base for attacking the Suez Canal,\nwhich was occupied by the United Kingdom.";
			m_strDescList[6] = "Germany unilaterally breached the Treaty of Non-Aggression, and invaded\nthe Soviet Union. Dividing its 4,000,000 troops into 3 army groups\n(Army Group North, Army Group Center, Army Group South), the German\nArmy launched attacks on strategically important cities.\nIt was the largest military operation during World War II,\nand resulted in 20 million casualties.";
			m_strDescList[7] = "Germany committed a large-scale attack against Leningrad,\nthe second largest city in the Soviet Union.\nBut the severe cold and the large number of civilians that\njoined in the fighting turned the siege into a drawn-out war of attrition,\nin which many starved to death to repulse the German attack.";
			m_strDescList[8] = "The Army Group South of Germany occupied Kiev in the Soviet Union,\nthe capital of Ukraine and the foundation of the Russian civilization.\nIt is considered the largest encirclement of Soviet Union forces by the\nGerman Army, which trapped 665,000 POWs,\n900 tanks and 3,700 artillery guns and mortars.";
			m_strDescList[9] = "The offensive against Moscow, the largest city of the\nSoviet Union and its capital, was the most critical campaign in\nterms of military and politics. After capturing Kiev,\nthe German forces amassed at the fighting lines of\nLeningrad and Kiev to attack Moscow.\nIt was one of the largest battles in World War II, and the first battle\nsince 1939 in which the German Army committed to a large-scale retreat.";			
			m_strDescList[10] = "When Japan waged war in Asia, the United States enforced economic\nsanctions against Japan. Considering war to be the only solution,\nJapan launched a surprise attack on the United States\nfleet in Pearl Harbor. Consequently, the United States was\ndirectly drawn into World War II.";			
			m_strDescList[11] = "Using the Southeast Asian bridgehead as a staging point,\nJapan occupied Burma and the Malay Peninsula, which were colonies\nof the British Commonwealth (U.K.). Although the U.K.\nforces retreated from the Japanese attack, Japanese forces later\nretreated from the Allied counteroffensive due to the\nrugged terrain and prolonged supply route.";			
			m_strDescList[12] = "Failing to capture Moscow, Germany attacked Sevastopol to advance\ntowards the southern lines of the Soviet Union.\nAfter expecting heavy losses from the coastal bombardment, Germany\nadvanced by employing a powerful secret weapon, the Gustav railway gun.";			
			m_strDescList[13] = "In the Battle of Midway, the United States Navy destroyed the more\npowerful Imperial Japanese Navy fleet with its code-breaking capability\nand strategic operations. By dealing a decisive blow, the United States\ngained control of the air through this operation.";			
			m_strDescList[14] = "The United Kingdom’s forces temporarily retreated from the\nlarge-scale offensive by German forces.\nAfter being reinforced from its mainland, the United Kingdom\nwielded stunning firepower, making Rommel’s Panzer Division\nretreat all the way back to Tunisia.";			
			m_strDescList[15] = "Stalingrad was a highly developed industrial city that could be used\nas an important strategic point for inflicting massive damage against\nthe Soviet forces in terms of ideology or propaganda.\nThe German forces advanced a large-sized army,\nbut the fierce cold and disrupted supply operations in the Soviet Union\nultimately led to massive casualties.\nThe Germans ultimately surrendered to the Soviet forces.";			
			m_strDescList[16] = "A key Allied landing operation, mainly led by U.S. and U.K. forces;\nThe United States forces, which had gained experience in Northern Africa,\nSicily and the mainland of Italy, joined forces with the long-prepared\nBritish forces to advance into Europe. This operation was the\nturning point that puts Germany on the road to defeat.";			
			m_strDescList[17] = "Japanese forces repeatedly faced defeat in\nbattles against the United States forces. U.S.\nforces eventually succeeded in advancing to Leyte Gulf in the\nPhilippines, which was under Japanese rule.\nThis battle resulted in the U.S. Navy ruling the Pacific Ocean.";			
			m_strDescList[18] = "This battle was the final large-scale counteroffensive by the\nGerman forces. Panzer tank forces were commanded to counter the\nWestern Allied front and to attack the densely forested Ardennes\nregion with the goal of isolating the Allied front.\nHowever, the Allied counteroffensive repeatedly\nthwarted the German operations. Ultimately, the initiative\nshifted to the Allied forces, and Germany’s demise was quickened.";			
			m_strDescList[19] = "The largest industrial and cultural city in Germany;\nAfter contemplating supporting the entry of Soviet forces into Germany,\nthe Allied forces decide to launch a large-scale bombing.\nThe entire city was completely leveled, and countless\nGerman citizens were killed in this bombing.";			
			m_strDescList[20] = "Continuously facing defeat,\nthe Japanese forces establish a defensive position in Iwo Jima.\nAgainst this defense, the Allied forces decided to attack Iwo\nJima to destroy its airbase and to capture the landing point for\nits bomber airplanes.";			
			m_strDescList[21] = "The final battle and resistance of Japan;\nA strategic point that must be captured to attack the mainland of Japan;\nThe Allied forces employ nuclear bombs on Hiroshima through this battle,\nwhich brought about the end of World War II.";			
			
			m_strWarDayList [0] = "September 1939";
			m_strWarDayList [1] = "November 1939";
			m_strWarDayList [2] = "April 1940";
			m_strWarDayList [3] = "May 1940";
			m_strWarDayList [4] = "August 1940";
			m_strWarDayList [5] = "May 1941";
			m_strWarDayList [6] = "June 1941";
			m_strWarDayList [7] = "July 1941";
			m_strWarDayList [8] = "September 1941";
			m_strWarDayList [9] = "October 1941";
			m_strWarDayList [10] = "December 1941";
			m_strWarDayList [11] = "January 1942";
			m_strWarDayList [12] = "June 1942";
			m_strWarDayList [13] = "June 1942";
			m_strWarDayList [14] = "July 1942";
			m_strWarDayList [15] = "August 1942";
			m_strWarDayList [16] = "June 1944";
			m_strWarDayList [17] = "October 1944";
			m_strWarDayList [18] = "December 1944";
			m_strWarDayList [19] = "February 1945";
			m_strWarDayList [20] = "February 1945";
			m_strWarDayList [21] = "April 1945";

			m_strTitleList [0] = "Invasion of Poland";
			m_strTitleList [1] = "Winter War";
			m_strTitleList [2] = "Norwegian Campaign";
			m_strTitleList [3] = "Dunkirk Evacuation";
			m_strTitleList [4] = "Battle of Britain";
			m_strTitleList [5] = "Battle of Crete";
			m_strTitleList [6] = "Operation Barbarossa";
			m_strTitleList [7] = "Siege of Leningrad";
			m_strTitleList [8] = "Battle of Kiev";
			m_strTitleList [9] = "Battle of Moscow";
			m_strTitleList [10] = "Attack on Pearl Harbor";
			m_strTitleList [11] = "Burma Campaign";
			m_strTitleList [12] = "Siege of Sevastopol";
			m_strTitleList [13] = "Battle of Midway";
			m_strTitleList [14] = "First Battle of El Alamein";
			m_strTitleList [15] = "Battle of Stalingrad";
			m_strTitleList [16] = "Invasion of Normandy";
			m_strTitleList [17] = "Battle of Leyte Gulf";
			m_strTitleList [18] = "Battle of the Bulge";
			m_strTitleList [19] = "Bombing of Dresden";
			m_strTitleList [20] = "Battle of Iwo Jima";
			m_strTitleList [21] = "Battle of Okinawa";
			m_fDescFontSize = 1.3f;
		} else if (m_iLanguage == 2) {
			// 중문
		}
	}

	/// <summary>
	/// On Android, pausing the app stops the music and skips to the full description. m_bPause
	/// marks that Update must restart the BGM on the next key press.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		if (Application.platform == RuntimePlatform.Android) {
			if (pause) {
				GMain.GetInstance ().StopToBGM ();
				m_strTemp = m_strDescList [m_iSelectStage];
				m_iDescIndex = m_iDescLength;
				m_bPause = true;
			}
		}
	}

	/// <summary>
	/// Resets typing from the first character and loads the stage background and the fade material;
	/// Start calls it after the stage index is known.
	/// </summary>
	public void InitStageIntro()
	{
		string strTemp = m_strDescList [m_iSelectStage];
		m_iDescIndex = 0;
		m_iDescLength = strTemp.Length;

		if (GMain.GetInstance ().GetLanguage () == 0) {
			// The typing interval depends on the language: 0.1 s for Korean and 0.07 s for
			// English, both starting after 1.5 s.
			InvokeRepeating ("ShowDescription", 1.5f, 0.1f);
		} else if (GMain.GetInstance ().GetLanguage () == 1) {
			InvokeRepeating ("ShowDescription", 1.5f, 0.07f);
		}

		m_rcScreen = new Rect (0.0f, 0.0f, 800.0f, 480.0f );
		// The texture name is built from the stage index, e.g. stage 3 loads
		// "Background/Intro/scenario3".
		m_backTex = (Texture2D)Resources.Load ("Background/Intro/scenario"+m_iSelectStage);
		m_fadeMaterial = (Material)Resources.Load ("Background/Materials/screen_fade");
		Color tempColor = m_fadeMaterial.GetColor ("_Color");
		// Starting alpha 1 makes the first frame fully covered, matching the fade-in mode -1 that
		// Start sets.
		tempColor.a = 1.0f;
		m_fadeMaterial.SetColor ("_Color", tempColor);
	}
}
