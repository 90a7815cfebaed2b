/*
 * Asks the player whether to connect to the server for rankings, using the same 800x480 layout and
 * mirrored-button drawing as the quit box. Start loads art and localized text, then disables the
 * component until another one enables it. OnGUI draws the panel, title, message and the Yes, No
 * and close buttons, and Update dismisses on escape or a multi-touch and records which button is
 * held. Yes runs RankingPage, which either opens account creation through CreateUserScript or
 * flags a ranking request in GMain and loads the Loading scene; No, close and escape go through
 * ClosePopup back to MainMenuScript.
 */
using UnityEngine;


public class NetworkMsgScript : MonoBehaviour
{    
	Texture2D m_BGImage;

	GUIStyle	YesButtonStyle;
	Texture2D 	m_YesNormalImg;
	Texture2D 	m_YesHoverImg;
	Texture2D 	m_YesActiveImg;
	
	GUIStyle	NoButtonStyle;
	Texture2D 	m_NoNormalImg;
	Texture2D 	m_NoHoverImg;
	Texture2D 	m_NoActiveImg;

	/// <summary>
	/// Close button for the panel's top-right corner, with separate normal, hover and pressed
	/// images.
	/// </summary>
	GUIStyle	XButtonStyle;
	GUIStyle	TxtStyle;

	Rect	m_GuiRect = new Rect(0f,0f,0f,0f);
	
	Matrix4x4 	m_matGUI;
	
	Texture2D	m_texButtonYes = null;
	Texture2D	m_texButtonNo = null;
	
	Vector2		m_vScreenScale = new Vector2(0f,0f);

	bool[]		m_bButtonHover = null;
	
	// 문자열
	string		m_strTitle = "";
	string		m_strMSG = "";
	
	// 언어
	int			m_iLanguage = 0;
	
	void Start()
	{
		YesButtonStyle		= new GUIStyle();
		NoButtonStyle		= new GUIStyle();
		XButtonStyle		= new GUIStyle();
		TxtStyle			= new GUIStyle();
		
		m_BGImage = (Texture2D)Resources.Load("OptionMenu/ui_option01", typeof(Texture2D));
		m_YesNormalImg = (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
		m_YesHoverImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
		m_YesActiveImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
		m_NoNormalImg = (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
		m_NoHoverImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
		m_NoActiveImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
		
		YesButtonStyle.normal.background = m_YesNormalImg;
		// Hover art is set from the start here; Update and ClosePopup still reassign it.
		YesButtonStyle.hover.background = m_YesHoverImg;
		YesButtonStyle.active.background = m_YesActiveImg;
		
		NoButtonStyle.normal.background = m_NoNormalImg;						
		NoButtonStyle.hover.background = m_NoHoverImg;						
		NoButtonStyle.active.background	= m_NoActiveImg;	
		
		XButtonStyle.normal.background = (Texture2D)Resources.Load("OptionMenu/close_ui_01");
		XButtonStyle.hover.background = (Texture2D)Resources.Load("OptionMenu/close_ui_02");
		XButtonStyle.active.background = (Texture2D)Resources.Load("OptionMenu/close_ui_03");						
			
		TxtStyle.normal.textColor = Color.white;
		TxtStyle.font			= (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
		TxtStyle.alignment		= TextAnchor.MiddleCenter;
		
		// Used by Update to bring mouse coordinates into layout units.
		m_vScreenScale = GMain.GetInstance().GetScreenScale();
		
		m_bButtonHover = new bool[2];
		m_bButtonHover[0] = false;
		m_bButtonHover[1] = false;
		
		ResetLanguage();
		
		// GUI 출력 매트릭스 초기화
		m_matGUI = Matrix4x4.Scale( new Vector3(Screen.width / 800.0f, Screen.height / 480.0f, 1f ) );
		
		// Starts hidden until another component enables it.
		this.enabled = false;		
	}
	
	
	void OnGUI()
	{
		GUI.depth = 0;
		
		GUI.matrix = m_matGUI;
		
		// The panel is centered on the 800x480 layout: 150 units on each side and 100 above and
		// below.
		m_GuiRect.x = 150;
		m_GuiRect.y = 100;
		m_GuiRect.width = 500;
		m_GuiRect.height = 280;
		GUI.DrawTexture( m_GuiRect, m_BGImage, ScaleMode.StretchToFill );
		
		// The button row starts 50 units into the panel and 210 down, at layout y 310.
		float fDrawX = m_GuiRect.x + 50;
		float fDrawY = m_GuiRect.y + 210;
	
		int		adjustX;
		
		// 문구출력
		float	fLabelScale = 1.3f;

		// Under the extra 1.3 label scale, positions are divided by 1.3; the title's (100 - 40) /
		// 1.3 ≈ 46.2 maps back to layout y 60 and the message to y 130, while the undivided
		// heights 100 and 150 grow to 130 and 195.
		GUI.matrix = m_matGUI * Matrix4x4.Scale( new Vector3( fLabelScale, fLabelScale, 1f ) );
		GUI.Label( new Rect( m_GuiRect.x / fLabelScale, (m_GuiRect.y - 40) / fLabelScale, m_GuiRect.width / fLabelScale, 100 ), m_strTitle, TxtStyle );
		GUI.Label( new Rect( m_GuiRect.x / fLabelScale, (m_GuiRect.y + 30) / fLabelScale, m_GuiRect.width / fLabelScale, 150 ), m_strMSG, TxtStyle );
		GUI.matrix = m_matGUI;
		
		// ScaleAroundPivot works in screen coordinates, so the pivot is converted first.
		Vector2 vAdjust = m_matGUI.MultiplyPoint3x4( new Vector3(290f, 135f, 0f) );
		// Mirrors the button around the pivot; the matching call after it flips back.
		GUIUtility.ScaleAroundPivot( new Vector2(-1,1), vAdjust );	// 화면 전환
		// A -10 shift in mirrored space moves the held button 10 units right on screen.
		adjustX = m_bButtonHover[0] ? -10 : 0; 
		if (GUI.Button( new Rect( fDrawX + 20 + adjustX, fDrawY, 128, 53 ), string.Empty, YesButtonStyle ) )
		{
			GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			// After the 0.2 second delay RankingPage chooses between account creation and the
			// ranking scene.
			Invoke("RankingPage", 0.2f);
		}
		GUIUtility.ScaleAroundPivot( new Vector2(-1,1), vAdjust );	// 화면 전환
		// Unmirrored, -10 + 20 = +10 keeps the label moving with its held button.
		adjustX += m_bButtonHover[0] ? 20 : 0;		
		GUI.Label( new Rect( fDrawX + 32 + adjustX, fDrawY, 150, 50 ), m_texButtonYes );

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

		// The close button is neither mirrored nor offset when held, and acts like No.
		if( GUI.Button( new Rect( m_GuiRect.x + 420, m_GuiRect.y - 22, 100, 100 ), string.Empty, XButtonStyle ) )
		{												
			GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			Invoke("ClosePopup", 0.2f);
		}
		
	}
		
	
	
	void Update()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			// On iPhone, two or more touches with the first just beginning act as the escape key.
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

		// From the first press on, the buttons show hover art until ClosePopup restores the normal
		// images.
		if( Input.GetMouseButtonDown(0) )
		{		
			YesButtonStyle.hover.background = m_YesHoverImg;
			NoButtonStyle.hover.background = m_NoHoverImg;

		}
		
		// 버튼 마우스입력 체크
		m_bButtonHover[0] = false;
		// Flags are cleared every frame, so only a button under a held mouse stays marked, and
		// else-if marks at most one.
		m_bButtonHover[1] = false;
		if( Input.GetMouseButton(0) )
		{
				
			// 버튼중 하나이 선택됐는지 체크
			Rect rtButton1 = new Rect( 220f, 310f, 150f, 50f );
			Rect rtButton2 = new Rect( 427f, 310f, 150f, 50f );
		
			// 좌표 계산
			Vector3	vMousePos = Input.mousePosition;
			// Scaled mouse y is flipped against 480 because Input.mousePosition counts from the
			// bottom; a scaled y of 150 becomes 330, inside the rows from 310 to 360.
			Vector2 vMouseCheckPos = new Vector2(vMousePos.x * m_vScreenScale.x, 480.0f - (Input.mousePosition.y * m_vScreenScale.y) );
			
			// 버튼 선택 여부 체크
			if( rtButton1.Contains( vMouseCheckPos ) )
				m_bButtonHover[0] = true;
			else if( rtButton2.Contains( vMouseCheckPos ) )
				m_bButtonHover[1] = true;										
		}				
	}		


	public void RankingPage()
	{
		// Network setup runs on every Yes, before the ID check.
		GMain.GetInstance().NetWork_Initialize();

		// With no unique ID the popup hides itself, restores normal hover art and enables
		// CreateUserScript on the same object, leaving MainMenuScript's onNetworkMsgPopup flag as
		// it was.
		if(GMain.GetInstance().m_MyUniqueID == string.Empty)
		{
			this.enabled = false;
			YesButtonStyle.hover.background = m_YesNormalImg;
			NoButtonStyle.hover.background = m_NoNormalImg;
			GetComponent<CreateUserScript>().enabled = true;
		}
		else
		{
			// Otherwise the ranking request is flagged in GMain before the Loading scene is
			// loaded.
			GMain.GetInstance().m_isRankingCall = true;
			Application.LoadLevel("Loading");
		}
	}
	
	void ClosePopup()
	{
		// Clearing the menu's flag and resetting its button images returns input to MainMenuScript
		// on the same GameObject.
		GetComponent<MainMenuScript>().onNetworkMsgPopup = false;
		GetComponent<MainMenuScript>().ButtonImgReset();
		this.enabled = false;
		YesButtonStyle.hover.background = m_YesNormalImg;
		NoButtonStyle.hover.background = m_NoNormalImg;				
	}
	

	
	/// <summary>
	/// Chooses captions and text by language index; 0 and 1 set their own assets and strings, and
	/// any other value keeps the earlier ones, which are null and empty if never set.
	/// </summary>
	void ResetLanguage()
	{
		int	nLanguage = GMain.GetInstance().GetLanguage();
		if( nLanguage == 0 )	// 한글
		{
			m_texButtonYes = (Texture2D)Resources.Load("Background/ui_yes_button01", typeof(Texture2D));
			m_texButtonNo = (Texture2D)Resources.Load("Background/ui_cancel_button01", typeof(Texture2D));
			
			m_strTitle = "랭킹";
			m_strMSG = "서버에 접속하여 현재 랭킹을 확인 하시겠습니까?\n\n(3G 환경에서 접속 시 데이터통화료가 발생하므로\n사용하는 요금제를 확인 후 접속하시기 바랍니다.)";
		}
		else if( nLanguage == 1 )	// 영어
		{
			m_texButtonYes = (Texture2D)Resources.Load("Background/ui_yes_button01_e", typeof(Texture2D));
			m_texButtonNo = (Texture2D)Resources.Load("Background/ui_cancel_button01_e", typeof(Texture2D));
			
			m_strTitle = "Ranking";	
			m_strMSG = "Check your ranking?\n\n(There is no additional charges in Wi-Fi zones\nbut if you use 3G, extra charges\nmay apply according to your payment plan)";
		}
		else if( nLanguage == 2 )	// 인도
		{
			
		}		
	}	
	
}
