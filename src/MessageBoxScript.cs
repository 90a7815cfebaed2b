/*
 * Shows a modal quit confirmation over the main menu, laid out on an 800x480 layout canvas that
 * one scale matrix stretches to the real screen. Start loads the art and localized text, then
 * disables the component, so OnGUI and Update run only after something enables it again. OnGUI
 * draws the panel and two mirrored buttons, and Update dismisses the box on escape or a
 * multi-touch and records which button is held so OnGUI can nudge it. Yes plays a sound and quits
 * after a short delay, while No hands control back to the sibling MainMenuScript through
 * CloseQuitPopup.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;


public class MessageBoxScript : MonoBehaviour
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
	
	GUIStyle TxtStyle;

	Rect	m_GuiRect = new Rect(0f,0f,0f,0f);
	
	Matrix4x4 	m_matGUI;
	
	Texture2D	m_texButtonOK = null;
	Texture2D	m_texButtonCancel = null;
	
	Vector2		m_vScreenScale = new Vector2(0f,0f);

	/// <summary>
	/// Held state for the Yes (0) and No (1) buttons, rebuilt every frame by Update and read by
	/// OnGUI to offset the pressed button.
	/// </summary>
	bool[]		m_bButtonHover = null;
	
	// 문자열
	string		m_strTitle = "";
	string		m_strMSG = "";
	
	void Start()
	{
		YesButtonStyle		= new GUIStyle();
		NoButtonStyle		= new GUIStyle();
		TxtStyle			= new GUIStyle();
		
		m_BGImage = (Texture2D)Resources.Load("MessageBoxMenu/ui_massage01", typeof(Texture2D));
		m_YesNormalImg = (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
		m_YesHoverImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
		m_YesActiveImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
		m_NoNormalImg = (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
		m_NoHoverImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
		m_NoActiveImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));		
		
		YesButtonStyle.normal.background = m_YesNormalImg;
		// Hover starts out as the normal image; Update swaps in the hover art only once the mouse
		// is pressed, and CloseQuitPopup swaps it back.
		YesButtonStyle.hover.background = m_YesNormalImg;
		YesButtonStyle.active.background = m_YesActiveImg;
		
		NoButtonStyle.normal.background = m_NoNormalImg;						
		NoButtonStyle.hover.background = m_NoNormalImg;						
		NoButtonStyle.active.background	= m_NoActiveImg;						

		TxtStyle.normal.textColor = Color.white;
		TxtStyle.font			= (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
		TxtStyle.alignment		= TextAnchor.UpperCenter;
		TxtStyle.padding.top	= 70;
		
		// Used by Update to bring mouse coordinates into the 800x480 layout space.
		m_vScreenScale = GMain.GetInstance().GetScreenScale();
		
		m_bButtonHover = new bool[2];
		m_bButtonHover[0] = false;
		m_bButtonHover[1] = false;
		
		ResetLanguage();
		
		// GUI 출력 매트릭스 초기화
		m_matGUI = Matrix4x4.Scale( new Vector3(Screen.width / 800.0f, Screen.height / 480.0f, 1f ) );
		
		// Starts hidden; the popup appears when another component sets enabled back to true.
		this.enabled = false;
	}
	
	
	void OnGUI()
	{
		GUI.depth = 0;
		
		GUI.matrix = m_matGUI;
		
		// The panel rectangle is in 800x480 units and m_matGUI maps it to the screen, so on a
		// 1600x960 screen the x of 250 lands at 500 pixels.
		m_GuiRect.x = 250;
		m_GuiRect.y = 144;
		m_GuiRect.width = 300;
		m_GuiRect.height = 192;
		GUI.DrawTexture( m_GuiRect, m_BGImage, ScaleMode.StretchToFill );
		
		float fDrawX = m_GuiRect.x + 10;
		float fDrawY = m_GuiRect.y + 125;
	
		int		adjustX;
		
		// 문구출력
		float	fLabelScale = 1.3f;

		// Labels get an extra 1.3 scale for larger text, so each rectangle coordinate is divided
		// by 1.3 to land back in place; 250 / 1.3 ≈ 192.3, which the matrix multiplies back to
		// 250.
		GUI.matrix = m_matGUI * Matrix4x4.Scale( new Vector3( fLabelScale, fLabelScale, 1f ) );
		GUI.Label( new Rect( m_GuiRect.x / fLabelScale - 80, m_GuiRect.y - (60 / fLabelScale) - 53, m_GuiRect.width / fLabelScale, m_GuiRect.height / fLabelScale ), m_strTitle, TxtStyle );
		GUI.Label( new Rect( m_GuiRect.x / fLabelScale, m_GuiRect.y - (60 / fLabelScale), m_GuiRect.width / fLabelScale, m_GuiRect.height / fLabelScale ), m_strMSG, TxtStyle );
		GUI.matrix = m_matGUI;

		// ScaleAroundPivot takes its pivot in screen space, so the layout point goes through
		// m_matGUI first.
		Vector2 vAdjust = m_matGUI.MultiplyPoint3x4( new Vector3(344f, 135f, 0f) );
		// Mirrors horizontally so the button background draws flipped; the matching call after the
		// button flips back, since two flips cancel.
		GUIUtility.ScaleAroundPivot( new Vector2(-1,1), vAdjust );	// 화면 전환
		// Inside the mirrored space a -10 shift moves the held button 10 units right on screen.
		adjustX = m_bButtonHover[0] ? -10 : 0; 
		if (GUI.Button( new Rect( fDrawX + 20 + adjustX, fDrawY, 128, 53 ), string.Empty, YesButtonStyle ) )
		{
			GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			// The 0.2 second delay lets the click sound start before the application quits.
			Invoke("GameExit", 0.2f);
		}
		GUIUtility.ScaleAroundPivot( new Vector2(-1,1), vAdjust );	// 화면 전환
		// The label is drawn unmirrored, so -10 + 20 = +10 moves it right by the same 10 units as
		// the held button.
		adjustX += m_bButtonHover[0] ? 20 : 0;		
		GUI.Label( new Rect( fDrawX + 20 + adjustX, fDrawY, 150, 50 ), m_texButtonOK );

		vAdjust = m_matGUI.MultiplyPoint3x4( new Vector3(474f, 135f, 0f) );
		GUIUtility.ScaleAroundPivot( new Vector2(-1,1), vAdjust );	// 화면 전환
		adjustX = m_bButtonHover[1] ? -10 : 0; 
		if (GUI.Button( new Rect( fDrawX + 150 + adjustX, fDrawY, 128, 53 ), string.Empty, NoButtonStyle ) )
		{
			GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			Invoke("CloseQuitPopup", 0.2f);
		}
		GUIUtility.ScaleAroundPivot( new Vector2(-1,1), vAdjust );	// 화면 전환
		adjustX += m_bButtonHover[1] ? 20 : 0;
		GUI.Label( new Rect( fDrawX + 150 + adjustX, fDrawY, 150, 50 ), m_texButtonCancel );		
	}	
	
	
	void Update()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			// Two or more fingers, with the first just touching down, dismiss the popup on iPhone
			// in place of the escape key.
			if( Input.touchCount > 1 )
			{					
				if( Input.GetTouch(0).phase == TouchPhase.Began)
				{
					Invoke("CloseQuitPopup", 0.2f);
				}
			}					
		}
		else
		{
			if (Input.GetKeyDown("escape"))
			{
				Invoke("CloseQuitPopup", 0.2f);
			}		
		}

		if( Input.GetMouseButtonDown(0) )
		{		
			YesButtonStyle.hover.background = m_YesHoverImg;
			NoButtonStyle.hover.background = m_NoHoverImg;

		}
		
		// 버튼 마우스입력 체크
		m_bButtonHover[0] = false;
		// Both flags are cleared each frame, so a button counts as held only while the mouse
		// button stays down over it.
		m_bButtonHover[1] = false;
		if( Input.GetMouseButton(0) )
		{
				
			// 버튼중 하나이 선택됐는지 체크
			Rect rtButton1 = new Rect( 280f, 269f, 150f, 50f );
			// Hit areas are in 800x480 layout units with the origin at the top left.
			Rect rtButton2 = new Rect( 410f, 269f, 150f, 50f );
		
			// 좌표 계산
			Vector3	vMousePos = Input.mousePosition;
			// Input.mousePosition has its origin at the bottom left, so the scaled y is subtracted
			// from 480; a scaled y of 190 becomes 290, inside the button row from 269 to 319.
			Vector2 vMouseCheckPos = new Vector2(vMousePos.x * m_vScreenScale.x, 480.0f - (Input.mousePosition.y * m_vScreenScale.y) );
			
			// 버튼 선택 여부 체크
			if( rtButton1.Contains( vMouseCheckPos ) )
				m_bButtonHover[0] = true;
			else if( rtButton2.Contains( vMouseCheckPos ) )
				m_bButtonHover[1] = true;			
			
		}				
	}		


	void CloseQuitPopup()
	{
		// Clearing the menu's popup flag and resetting its button images hands input back to
		// MainMenuScript, which must sit on the same GameObject.
		GetComponent<MainMenuScript>().onPopup = false;
		GetComponent<MainMenuScript>().ButtonImgReset();
		this.enabled = false;
		// Normal art goes back into hover so the next opening shows no hover art until a press.
		YesButtonStyle.hover.background = m_YesNormalImg;
		NoButtonStyle.hover.background = m_NoNormalImg;
	}
	
	
	void GameExit()
	{
		if (Application.platform == RuntimePlatform.Android) 
		{
			// On Android GMain.ReadFile runs before the quit.
			GMain.GetInstance().ReadFile();
		}
			
		Application.Quit();
	}

	void OnApplicationQuit()
	{
		
		if (Application.platform == RuntimePlatform.Android) 
		{
			// Reads the cache directory path from the native javabridge plugin and converts it
			// from an ANSI C string.
			IntPtr jniRes = getCacheDir();
	        string value = Marshal.PtrToStringAnsi(jniRes);
		}
	}
	
	[DllImport ("javabridge")]
    private static extern IntPtr getCacheDir();
	
	/// <summary>
	/// Picks button captions and text by GMain's language index: 0 and 1 load their own art and
	/// strings, and any other value leaves the previous ones, which are null textures and empty
	/// strings if nothing was set yet.
	/// </summary>
	public void ResetLanguage()
	{
		int	nLanguage = GMain.GetInstance().GetLanguage();
		if( nLanguage == 0 )	// 한글
		{
			m_texButtonOK = (Texture2D)Resources.Load("Background/ui_yes_button01", typeof(Texture2D));
			m_texButtonCancel = (Texture2D)Resources.Load("Background/ui_cancel_button01", typeof(Texture2D));
			
			m_strTitle = "알림";
			m_strMSG = "종료하시겠습니까?";
		}
		else if( nLanguage == 1 )	// 영어
		{
			m_texButtonOK = (Texture2D)Resources.Load("Background/ui_yes_button01_e", typeof(Texture2D));
			m_texButtonCancel = (Texture2D)Resources.Load("Background/ui_cancel_button01_e", typeof(Texture2D));
			
			m_strTitle = "Notice";	
			m_strMSG = "Do you want to quit?";
		}
		else if( nLanguage == 2 )	// 인도
		{
			
		}		
	}	
	
}
