/*
 * Runs an ID sign-up popup laid out on an 800x480 virtual screen that m_matGUI scales to the real
 * one. Start loads the art, the language's texts and the scale, then disables the component until
 * other code enables it. While it is enabled, Update records which button the held mouse is over
 * and closes the popup on escape, and OnGUI draws the panel, the ID field and the buttons. Each
 * button schedules CreateUser or ClosePopup 0.2 seconds later through Invoke; CreateUser either
 * saves the ID and loads the Loading scene or shows why the ID was refused.
 */
using UnityEngine;
using System;
using BrateBex.Ranking.Prilevik.CommGame2Prilevik;


/// <summary>
/// Sign-up popup for the online ranking; NetworkMsgScript enables it when no ID is stored. It asks
/// for an ID, checks and creates it on the ranking server, then goes on to the ranking the way
/// NetworkMsgScript does. Same 800x480 layout and mirrored buttons as that popup.
/// </summary>
public class CreateUserScript : MonoBehaviour
{
	Texture2D m_BGImage;

	GUIStyle	YesButtonStyle;
	/// <summary>
	/// The yes and no buttons load the same two pictures; only the caption textures drawn over
	/// them, chosen in ResetLanguage, tell them apart.
	/// </summary>
	Texture2D 	m_YesNormalImg;
	Texture2D 	m_YesHoverImg;

	GUIStyle	NoButtonStyle;
	Texture2D 	m_NoNormalImg;
	Texture2D 	m_NoHoverImg;

	GUIStyle	XButtonStyle;
	GUIStyle	TxtStyle;

	Rect	m_GuiRect = new Rect(0f,0f,0f,0f);

	Matrix4x4 	m_matGUI;

	Texture2D	m_texButtonYes = null;
	Texture2D	m_texButtonNo = null;

	Vector2		m_vScreenScale = new Vector2(0f,0f);

	/// <summary>
	/// Index 0 is the yes button and 1 the no button; Update sets each flag, and OnGUI turns it
	/// into a 10-point shift of that button and its caption.
	/// </summary>
	bool[]		m_bButtonHover = null;

	// 입력한 아이디
	string		m_strUserID = "";

	// 문자열
	string		m_strTitle = "";
	/// <summary>
	/// The line under the title: the prompt m_strInput, or the last reason RefuseID was given;
	/// ClosePopup and ResetLanguage put the prompt back.
	/// </summary>
	string		m_strMSG = "";
	string		m_strInput = "";
	string		m_strIDSize = "";
	string		m_strIDTaken = "";
	string		m_strNetError = "";

	void Start()
	{
		YesButtonStyle		= new GUIStyle();
		NoButtonStyle		= new GUIStyle();
		XButtonStyle		= new GUIStyle();
		TxtStyle			= new GUIStyle();

		m_BGImage = (Texture2D)Resources.Load("OptionMenu/ui_option01", typeof(Texture2D));
		m_YesNormalImg = (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
		m_YesHoverImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
		m_NoNormalImg = (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
		m_NoHoverImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));

		YesButtonStyle.normal.background = m_YesNormalImg;
		YesButtonStyle.hover.background = m_YesNormalImg;
		YesButtonStyle.active.background = m_YesHoverImg;

		NoButtonStyle.normal.background = m_NoNormalImg;
		NoButtonStyle.hover.background = m_NoNormalImg;
		NoButtonStyle.active.background	= m_NoHoverImg;

		XButtonStyle.normal.background = (Texture2D)Resources.Load("OptionMenu/close_ui_01", typeof(Texture2D));
		XButtonStyle.hover.background = (Texture2D)Resources.Load("OptionMenu/close_ui_02", typeof(Texture2D));
		XButtonStyle.active.background = (Texture2D)Resources.Load("OptionMenu/close_ui_03", typeof(Texture2D));

		TxtStyle.normal.textColor = Color.white;
		TxtStyle.font			= (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
		TxtStyle.alignment		= TextAnchor.MiddleCenter;

		m_vScreenScale = GMain.GetInstance().GetScreenScale();

		m_bButtonHover = new bool[2];
		m_bButtonHover[0] = false;
		m_bButtonHover[1] = false;

		ResetLanguage();

		// GUI 출력 매트릭스 초기화
		m_matGUI = Matrix4x4.Scale( new Vector3(Screen.width / 800.0f, Screen.height / 480.0f, 1f ) );

		// Starts hidden; NetworkMsgScript.RankingPage enables it.
		this.enabled = false;
	}


	void OnGUI()
	{
		GUI.depth = 0;

		GUI.matrix = m_matGUI;

		m_GuiRect.x = 150;
		m_GuiRect.y = 100;
		m_GuiRect.width = 500;
		m_GuiRect.height = 280;
		GUI.DrawTexture( m_GuiRect, m_BGImage, ScaleMode.StretchToFill );

		float fDrawX = m_GuiRect.x + 50;
		float fDrawY = m_GuiRect.y + 210;

		int		adjustX;

		// 문구출력
		float	fLabelScale = 1.3f;

		// The extra 1.3 scale enlarges the text, and dividing x, y and width by 1.3 cancels it for
		// the position, so the title's left edge lands at 150 / 1.3 * 1.3 = 150; the undivided
		// heights 100 and 80 grow to 130 and 104.
		GUI.matrix = m_matGUI * Matrix4x4.Scale( new Vector3( fLabelScale, fLabelScale, 1f ) );
		GUI.Label( new Rect( m_GuiRect.x / fLabelScale, (m_GuiRect.y - 40) / fLabelScale, m_GuiRect.width / fLabelScale, 100 ), m_strTitle, TxtStyle );
		GUI.Label( new Rect( m_GuiRect.x / fLabelScale, (m_GuiRect.y + 20) / fLabelScale, m_GuiRect.width / fLabelScale, 80 ), m_strMSG, TxtStyle );
		GUI.matrix = m_matGUI;

		// 아이디 입력
		m_strUserID = GUI.TextField( new Rect( m_GuiRect.x + 100, m_GuiRect.y + 140, 300, 40 ), m_strUserID );

		// The buttons are mirrored around their pivots like NetworkMsgScript's, so the caption
		// drawn after each sits on its button.
		Vector2 vAdjust = m_matGUI.MultiplyPoint3x4( new Vector3(290f, 135f, 0f) );
		// Mirrors the GUI around x = 290 virtual points, converted to pixels through m_matGUI, so
		// the yes rect 220..348 shows at 232..360; the second call undoes the mirror before the
		// caption is drawn.
		GUIUtility.ScaleAroundPivot( new Vector2(-1,1), vAdjust );	// 화면 전환
		// When held, the rect moves to 210, which shows at 242..370, 10 points further right; the
		// later += makes adjustX 10, so the unmirrored caption moves to 242 with it.
		adjustX = m_bButtonHover[0] ? -10 : 0;
		if (GUI.Button( new Rect( fDrawX + 20 + adjustX, fDrawY, 128, 53 ), string.Empty, YesButtonStyle ) )
		{
			GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			Invoke("CreateUser", 0.2f);
		}
		GUIUtility.ScaleAroundPivot( new Vector2(-1,1), vAdjust );	// 화면 전환
		adjustX += m_bButtonHover[0] ? 20 : 0;
		GUI.Label( new Rect( fDrawX + 32 + adjustX, fDrawY, 150, 50 ), m_texButtonYes );

		// The no button mirrors around x = 500: its rect 427..555 shows at 445..573, and its
		// caption starts at 447, or at 457 while held.
		vAdjust = m_matGUI.MultiplyPoint3x4( new Vector3(500f, 135f, 0f) );
		GUIUtility.ScaleAroundPivot( new Vector2(-1,1), vAdjust );	// 화면 전환
		adjustX = m_bButtonHover[1] ? -10 : 0;
		if (GUI.Button( new Rect( fDrawX + 227 + adjustX, fDrawY, 128, 53 ), string.Empty, NoButtonStyle ) )
		{
			GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			Invoke("ClosePopup", 0.2f);
		}
		GUIUtility.ScaleAroundPivot( new Vector2(-1,1), vAdjust );	// 화면 전환
		adjustX += m_bButtonHover[1] ? 20 : 0;
		GUI.Label( new Rect( fDrawX + 247 + adjustX, fDrawY, 150, 50 ), m_texButtonNo );

		if( GUI.Button( new Rect( m_GuiRect.x + 420, m_GuiRect.y - 22, 100, 100 ), string.Empty, XButtonStyle ) )
		{
			GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			Invoke("ClosePopup", 0.2f);
		}
	}


	void Update()
	{
		// On iPhone, a touch count above one whose first touch has just begun closes the popup; on
		// other platforms escape does.
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			if( Input.touchCount > 1 )
			{
				if( Input.GetTouch(0).phase == TouchPhase.Began)
				{
					Invoke("ClosePopup", 0.2f);
				}
			}
		}
		else
		{
			if (Input.GetKeyDown("escape"))
			{
				Invoke("ClosePopup", 0.2f);
			}
		}

		// 버튼 마우스입력 체크
		m_bButtonHover[0] = false;
		m_bButtonHover[1] = false;
		// The hover flags are cleared every frame and set only while the left button is held, so
		// they show a pressed state, not a mouse-over.
		if( Input.GetMouseButton(0) )
		{
			// Hit rectangles are in virtual points with a top-left origin; 480 minus the scaled y
			// flips the mouse's bottom-left origin to match them.
			Rect rtButton1 = new Rect( 220f, 310f, 150f, 50f );
			Rect rtButton2 = new Rect( 427f, 310f, 150f, 50f );

			// 좌표 계산
			Vector2 vMouseCheckPos = new Vector2(Input.mousePosition.x * m_vScreenScale.x, 480.0f - (Input.mousePosition.y * m_vScreenScale.y) );

			if( rtButton1.Contains( vMouseCheckPos ) )
				m_bButtonHover[0] = true;
			else if( rtButton2.Contains( vMouseCheckPos ) )
				m_bButtonHover[1] = true;
		}
	}


	/// <summary>
	/// Checks the typed ID with the server and creates it. A refused ID clears the field and shows
	/// why; the popup stays open.
	/// </summary>
	void CreateUser()
	{
		SecondWorldWar commGame = SecondWorldWar.Instance;
		UserInfo userInfo = new UserInfo();

		// The UserID setter throws for fewer than 4 or more than 45 characters.
		try
		{
			userInfo.UserID = m_strUserID;
		}
		catch( ArgumentException )
		{
			RefuseID( m_strIDSize );
			return;
		}

		// A successful check that finds the ID taken refuses without creating it; any other
		// non-success code, from the check or from CreateUser, shows the network error text
		// followed by the number, such as "Network Error : 5" for code 5.
		bool isExist = false;
		uint result = commGame.CheckUserID( userInfo, ref isExist );
		if( result == (uint)Result.Execute_Success && isExist )
		{
			RefuseID( m_strIDTaken );
			return;
		}
		if( result == (uint)Result.Execute_Success )
		{
			result = commGame.CreateUser( userInfo );
		}
		if( result != (uint)Result.Execute_Success )
		{
			RefuseID( m_strNetError + result.ToString() );
			return;
		}

		// 가입 성공: 아이디 저장 후 랭킹으로
		GMain.GetInstance().m_MyUniqueID = m_strUserID;
		GMain.GetInstance().WriteFile();
		GMain.GetInstance().m_isRankingCall = true;
		Application.LoadLevel("Loading");
	}

	void RefuseID( string strMSG )
	{
		m_strMSG = strMSG;
		// Only the field is cleared; the popup stays enabled for another try.
		m_strUserID = "";
	}

	void ClosePopup()
	{
		GetComponent<MainMenuScript>().onNetworkMsgPopup = false;
		GetComponent<MainMenuScript>().ButtonImgReset();
		GMain.GetInstance().NetWork_Uninitialize();
		// The field is cleared and the prompt restored after disabling, so a refusal reason is not
		// shown again when the popup is next enabled.
		this.enabled = false;
		m_strUserID = "";
		m_strMSG = m_strInput;
	}


	void ResetLanguage()
	{
		int	nLanguage = GMain.GetInstance().GetLanguage();
		// Only 0 and 1 are handled; for any other value both caption textures stay null and every
		// text stays empty, because m_strMSG then copies an empty m_strInput.
		if( nLanguage == 0 )	// 한글
		{
			m_texButtonYes = (Texture2D)Resources.Load("Background/ui_yes_button01", typeof(Texture2D));
			m_texButtonNo = (Texture2D)Resources.Load("Background/ui_cancel_button01", typeof(Texture2D));

			m_strTitle = "아이디 등록";
			m_strInput = "랭킹에 사용할 아이디를 입력하세요.\n(영문, 숫자 4~45자)";
			m_strIDSize = "아이디는 4~45자로 입력하세요.";
			m_strIDTaken = "이미 사용 중인 아이디입니다.";
			m_strNetError = "Network Error : ";
		}
		else if( nLanguage == 1 )	// 영어
		{
			m_texButtonYes = (Texture2D)Resources.Load("Background/ui_yes_button01_e", typeof(Texture2D));
			m_texButtonNo = (Texture2D)Resources.Load("Background/ui_cancel_button01_e", typeof(Texture2D));

			m_strTitle = "Create ID";
			m_strInput = "Enter the ID to show in the ranking.\n(4 to 45 letters or digits)";
			m_strIDSize = "The ID must be 4 to 45 characters long.";
			m_strIDTaken = "This ID is already taken.";
			m_strNetError = "Network Error : ";
		}
		m_strMSG = m_strInput;
	}
}
