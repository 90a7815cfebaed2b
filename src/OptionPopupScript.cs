/*
 * An options popup drawn with immediate-mode GUI: a background panel, slide switches for music,
 * effect sound and vibration, two language check boxes, a reset button and a close button. Start
 * lays everything out on an 800x480 virtual screen and scales it to the real screen. It then reads
 * the saved switch states from GMain and disables the component, so OnGUI and Update run only
 * after another script enables it. Update turns mouse presses into knob drags and, on release,
 * snaps each knob to one end and saves that setting through GMain. OnGUI draws from the same
 * positions, and its language and close buttons reach the menu scripts on the same GameObject.
 */
using UnityEngine;

public class OptionPopupScript : MonoBehaviour {

	//===============================
	//	Private Var
	//===============================

	private Texture2D	m_BGImage;
	private Texture2D	m_ButtonBackImg;
	private Texture2D	m_ButtonImg;
	
	private Texture2D	m_BoxCheckImg;

	private Rect		m_GuiRect;
	/// <summary>
	/// Track of the first (music) switch. OnGUI shifts its y down for the other two rows and must
	/// shift it back, because Update reads its x and width as the track centre.
	/// </summary>
	private Rect		m_ButtonBackRect;
	/// <summary>
	/// Knob rect in the off (left) position of the first row. The on position is 66 virtual pixels
	/// to its right, and the rows are 60 virtual pixels apart.
	/// </summary>
	private Rect		m_ButtonRect;
	
	/// <summary>
	/// Language check mark; ResetLanguage sets its whole rect from the current language.
	/// </summary>
	private Rect		m_CheckRect;

	// On/Off
	private int			m_iBGMOn;
	/// <summary>
	/// Like the music flag above, 1 means on and 0 means off, the same values Update passes back to
	/// GMain.
	/// </summary>
	private int 		m_iSoundOn;
	private int 		m_iVibrationOn;

	/// <summary>
	/// Language index from GMain: 0 selects Korean text, 1 English, and 2 only moves the check
	/// mark.
	/// </summary>
	private int			m_iLanguage;

	// Pos
	private float		m_fOriginPos;
	/// <summary>
	/// Top-left screen positions of the three knobs. Only x changes while dragging, and each x
	/// stays between m_ButtonRect.x and that value plus 66 scaled pixels.
	/// </summary>
	private Vector2		m_vBGMPos;
	private Vector2		m_vSoundPos;
	private Vector2		m_vVibPos;
	/// <summary>
	/// Pointer position from the last press or drag step. Its y is flipped into GUI space for hit
	/// testing, while x is refreshed each drag frame so DragButton gets a per-frame delta.
	/// </summary>
	private Vector2		m_vDragPoint;
	private bool		m_bIsDrag;
	
	// Private Function
	private OP_BUTTON	m_SelButton;
	/// <summary>
	/// Real screen size divided by the 800x480 layout size; every layout number is in that virtual
	/// space and is multiplied by this.
	/// </summary>
	private Vector2		vScale;

	private GUIStyle ResetButton;	// 게임 초기화
	
	private GUIStyle CheckButton;	// 언어 체크
	
	private GUIStyle ResumeButtonStyle; // 환경설정 창 닫기
	private GUIStyle m_UIFontStyle;
	

	// Pirvate Font Text
	private string		m_strTitle;
	private string 		m_strBGM;
	private string 		m_strEffect;
	private string 		m_strVibration;

	// Language
	private string		m_strKOR;
	private string		m_strENG;

	//iOS 수정사항
	private float m_fFit;
	/// <summary>
	/// Virtual y of the first language check box; the second box sits 60 below it.
	/// </summary>
	private float m_fCheckBoxFit;

	/// <summary>
	/// Set in Start on a first-generation iPad, where the vibration row and its label are not
	/// drawn.
	/// </summary>
	private bool m_bIsIPadOne;
	/// <summary>
	/// While set, OnGUI draws the reset, close and language buttons as plain textures and Update
	/// ignores input, so this popup takes no clicks.
	/// </summary>
	public bool onPopup;
	//===============================
	//	Function
	//===============================
	
	// Use this for initialization
	void Start () {
		// The reset popup shares this GameObject, and the reset button later enables it through
		// GetComponent.
		gameObject.AddComponent<ResetPopupScript>();

		m_BGImage		= Resources.Load("OptionMenu/ui_option01") as Texture2D;
		m_ButtonBackImg = Resources.Load("OptionMenu/ui_option_onoff01") as Texture2D;
		m_ButtonImg		= Resources.Load("OptionMenu/ui_option_slide01") as Texture2D;
		ResumeButtonStyle = new GUIStyle();
		ResumeButtonStyle.normal.background	= Resources.Load("OptionMenu/close_ui_01") as Texture2D;
		ResumeButtonStyle.hover.background	= Resources.Load("OptionMenu/close_ui_02") as Texture2D;
		ResumeButtonStyle.active.background	= Resources.Load("OptionMenu/close_ui_03") as Texture2D;
		
		ResetButton = new GUIStyle();
		CheckButton = new GUIStyle();
		CheckButton.normal.background	= Resources.Load("OptionMenu/Check_Window") as Texture2D;
		CheckButton.hover.background	= Resources.Load("OptionMenu/Check_Window") as Texture2D;
		CheckButton.active.background	= Resources.Load("OptionMenu/Check_Window") as Texture2D;
		
		m_BoxCheckImg = Resources.Load("OptionMenu/Check") as Texture2D;

		m_UIFontStyle = new GUIStyle();
		m_UIFontStyle.normal.textColor = Color.white;
		m_UIFontStyle.font 			   = (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
		m_UIFontStyle.alignment 	   = TextAnchor.UpperLeft;
		
		// Texture Rect
		m_GuiRect.x			= 400 - m_BGImage.width * 0.5f - 50;
		m_GuiRect.y			= 240 - m_BGImage.height * 0.5f;
		m_GuiRect.width		= m_BGImage.width	+ 100;
		m_GuiRect.height	= m_BGImage.height;

		m_ButtonBackRect.x		= m_GuiRect.x + 155;
		m_ButtonBackRect.y		= m_GuiRect.y + 50;
		m_ButtonBackRect.width	= m_ButtonBackImg.width; 
		m_ButtonBackRect.height	= m_ButtonBackImg.height;

		m_ButtonRect.x		= m_ButtonBackRect.x + 13.0f;
		m_ButtonRect.y		= m_ButtonBackRect.y + 21.0f;
		m_ButtonRect.width	= m_ButtonImg.width;
		m_ButtonRect.height	= m_ButtonImg.height;

		// Ajust Scale
		vScale = new Vector2(Screen.width / 800.0f, Screen.height / 480.0f);
		
		// Texture Rect
		m_GuiRect.x			*= vScale.x;
		m_GuiRect.y			*= vScale.y;
		m_GuiRect.width		*= vScale.x;
		m_GuiRect.height	*= vScale.y;
		
		m_ButtonBackRect.x		*= vScale.x;
		m_ButtonBackRect.y		*= vScale.y;
		m_ButtonBackRect.width	*= vScale.x; 
		m_ButtonBackRect.height	*= vScale.y;
		
		m_ButtonRect.x		*= vScale.x;
		m_ButtonRect.y		*= vScale.y;
		m_ButtonRect.width	*= vScale.x;
		m_ButtonRect.height	*= vScale.y;

		// Get BGM On/Off
		m_iBGMOn	 = GMain.GetInstance().GetBGM();
		m_iSoundOn	 = GMain.GetInstance().GetSound();
		m_iVibrationOn = GMain.GetInstance().GetVibration();

		if (m_iBGMOn == 1)
		{
			m_vBGMPos.x = m_ButtonRect.x + 66.0f * vScale.x;
		}
		else
		{
			m_vBGMPos.x = m_ButtonRect.x;
		}

		m_vBGMPos.y	= m_ButtonRect.y;

		// Sound
		if (m_iSoundOn == 1)
		{
			m_vSoundPos.x = m_ButtonRect.x + 66.0f * vScale.x;
		}
		else
		{
			m_vSoundPos.x = m_ButtonRect.x;
		}

		m_vSoundPos.y = m_ButtonRect.y + 60 * vScale.y;
		
		// Vibration
		if (m_iVibrationOn == 1)
		{
			m_vVibPos.x = m_ButtonRect.x + 66.0f * vScale.x;
		}
		else
		{
			m_vVibPos.x = m_ButtonRect.x;
		}
		
		m_vVibPos.y = m_ButtonRect.y + 60.0f * 2 * vScale.y;
		
		//iOS 수정사항
		m_fFit = 0.0f;
			if(Screen.width > 1000)
			{
				m_fFit=-6.0f;
				m_fCheckBoxFit=61.0f;
			}
			else
			{
				m_fCheckBoxFit=63.0f;
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					m_fFit = 2.5f;
				}
				else
				{
					m_fFit = -4.0f;
				}
			}
		
		m_bIsIPadOne = false;
		if(iPhoneSettings.generation == iPhoneGeneration.iPad1Gen)
		{
			m_bIsIPadOne = true;
		}
		
		// Set Language
        ResetLanguage();

		m_bIsDrag = false;
		// Leaves the popup hidden and inert until another script sets enabled to true.
		enabled = false;
	}
	
	/// <summary>
	/// Draws the labels first, then the switch tracks and knobs, then either inert images or live
	/// buttons depending on onPopup. The check mark comes last so it lies above the check boxes.
	/// </summary>
	void OnGUI () 
	{
		Rect		fontRect;
		
		float		fSize = 1.0f;
		float		fMoveX = 0.0f;
		float		fMoveY = 0.0f;

		Matrix4x4	oldMatrix = GUI.matrix;

		GUI.depth = 0;
		GUI.DrawTexture(m_GuiRect, m_BGImage, ScaleMode.StretchToFill);

		// Title
		fSize = 1.6f;

		m_UIFontStyle.alignment	= TextAnchor.UpperCenter;

		// Scaling GUI.matrix scales the rect's position as well as the text, so this label lands
		// at 1.6 times the given x and y.
		GUI.matrix = oldMatrix * Matrix4x4.Scale(new Vector3(fSize, fSize, 1.0f));
		fontRect = new Rect	(m_GuiRect.x - 15 * vScale.x, m_GuiRect.y - (27 + m_fFit) * vScale.y,
							 m_GuiRect.width - 290 * vScale.x, 100);
		
		// The same label is drawn three times at one spot, overlaying the glyphs.
		GUI.Label(fontRect, m_strTitle, m_UIFontStyle);GUI.Label(fontRect, m_strTitle, m_UIFontStyle);
		GUI.Label(fontRect, m_strTitle, m_UIFontStyle);
 		
		GUI.matrix = oldMatrix;

		// BGM
		fSize	= 1.2f;
		fMoveX	= -5.0f;
		fMoveY	= 52.0f;
		
		m_UIFontStyle.alignment = TextAnchor.UpperLeft;
		
		// The same matrix effect applies at 1.2, so the row labels sit 1.2 times further from the
		// screen origin than these numbers give.
		GUI.matrix = oldMatrix * Matrix4x4.Scale(new Vector3(fSize, fSize, 1.0f));
		fontRect = new Rect(m_GuiRect.x + fMoveX * vScale.x, m_GuiRect.y + fMoveY * vScale.y, 
							100, 80);
		GUI.Label(fontRect, m_strBGM, m_UIFontStyle);GUI.Label(fontRect, m_strBGM, m_UIFontStyle);
		GUI.Label(fontRect , m_strBGM, m_UIFontStyle);
		GUI.matrix = oldMatrix;

		// Effect Sound
		fMoveY = 102.0f;
		
		GUI.matrix = oldMatrix * Matrix4x4.Scale(new Vector3(fSize, fSize, 1.0f));
		fontRect = new Rect(m_GuiRect.x + fMoveX * vScale.x, m_GuiRect.y + fMoveY * vScale.y, 
							100, 80);
		GUI.Label(fontRect, m_strEffect, m_UIFontStyle);GUI.Label(fontRect, m_strEffect, m_UIFontStyle);
		GUI.Label(fontRect, m_strEffect, m_UIFontStyle);
		GUI.matrix = oldMatrix;

		// Vibration
		if (!m_bIsIPadOne)
		{
			fMoveY = 152.0f;
			
			GUI.matrix = oldMatrix * Matrix4x4.Scale(new Vector3(fSize, fSize, 1.0f));
			fontRect = new Rect(m_GuiRect.x + fMoveX * vScale.x, m_GuiRect.y + fMoveY * vScale.y, 
								100, 80);
			GUI.Label(fontRect, m_strVibration, m_UIFontStyle);GUI.Label(fontRect, m_strVibration, m_UIFontStyle);
			GUI.Label(fontRect, m_strVibration, m_UIFontStyle);
		}

		// Language
		// Korean
		fMoveX = 270.0f;
		fMoveY = 52.0f;
		
		GUI.matrix = oldMatrix * Matrix4x4.Scale(new Vector3(fSize, fSize, 1.0f));
		fontRect = new Rect(m_GuiRect.x + fMoveX * vScale.x, m_GuiRect.y + fMoveY * vScale.y, 
							100, 80);
		GUI.Label(fontRect, m_strKOR, m_UIFontStyle);GUI.Label(fontRect, m_strKOR, m_UIFontStyle);
		GUI.Label(fontRect, m_strKOR, m_UIFontStyle);
		GUI.matrix = oldMatrix;
		
		// English
		fMoveY = 102.0f;
		
		GUI.matrix = oldMatrix * Matrix4x4.Scale(new Vector3(fSize, fSize, 1.0f));
		fontRect = new Rect(m_GuiRect.x + fMoveX * vScale.x, m_GuiRect.y + fMoveY * vScale.y, 
							100, 80);
		GUI.Label(fontRect, m_strENG, m_UIFontStyle);GUI.Label(fontRect, m_strENG, m_UIFontStyle);
		GUI.Label(fontRect, m_strENG, m_UIFontStyle);
		GUI.matrix = oldMatrix;

		// BGM
		GUI.DrawTexture(m_ButtonBackRect, m_ButtonBackImg, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(m_vBGMPos.x, m_vBGMPos.y, m_ButtonRect.width, m_ButtonRect.height), m_ButtonImg
								, ScaleMode.StretchToFill);

		// Sound
		m_ButtonBackRect.y += 60.0f * vScale.y;
		GUI.DrawTexture(m_ButtonBackRect, m_ButtonBackImg, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(m_vSoundPos.x, m_vSoundPos.y, m_ButtonRect.width, m_ButtonRect.height), m_ButtonImg
								, ScaleMode.StretchToFill);

		// Vibration
		m_ButtonBackRect.y += 60.0f * vScale.y;
		if (!m_bIsIPadOne)
		{
			GUI.DrawTexture(m_ButtonBackRect, m_ButtonBackImg, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(m_vVibPos.x, m_vVibPos.y, m_ButtonRect.width, m_ButtonRect.height), m_ButtonImg
								, ScaleMode.StretchToFill);
		}
		// Restores the music-row position that Update reads as the track centre on release.
		m_ButtonBackRect.y -= 120.0f * vScale.y;
		// With the reset popup open, these calls draw the same images as the buttons below, but
		// with no click handling.
		if(onPopup)
		{
			GUI.DrawTexture(new Rect(m_GuiRect.x + 160 * vScale.x, m_GuiRect.y + 250 * vScale.y, 227 * vScale.x, 47 * vScale.y),
				ResetButton.normal.background);
			
			GUI.DrawTexture(new Rect(m_GuiRect.x + 460 * vScale.x, m_GuiRect.y - 19 * vScale.y, 100 * vScale.x, 100 * vScale.y),
				ResumeButtonStyle.normal.background);

			//iOS 수정사항
			fMoveX = 440;
			fMoveY = m_fCheckBoxFit;

			GUI.DrawTexture(new Rect(m_GuiRect.x + fMoveX * vScale.x, m_GuiRect.y + fMoveY * vScale.y, 
									100 * vScale.x, 64 * vScale.y) ,CheckButton.normal.background);

			fMoveY += 60;

			GUI.DrawTexture(new Rect(m_GuiRect.x + fMoveX * vScale.x, m_GuiRect.y + fMoveY * vScale.y, 
									100 * vScale.x, 64 * vScale.y) ,CheckButton.normal.background);
		}
		else
		{
			// Reset
			if (GUI.Button(new Rect(m_GuiRect.x + 160 * vScale.x, m_GuiRect.y + 250 * vScale.y, 227 * vScale.x, 47 * vScale.y),
				"", ResetButton))
			{
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			

				// Hands input to the reset popup; setting onPopup also makes Update return early.
				GetComponent<ResetPopupScript>().enabled = true;
				onPopup=true;
			}

			//iOS 수정사항
			fMoveX = 440;
			fMoveY = m_fCheckBoxFit;

			if (GUI.Button(new Rect(m_GuiRect.x + fMoveX * vScale.x, m_GuiRect.y + fMoveY * vScale.y, 
									100 * vScale.x, 64 * vScale.y), "", CheckButton))
			{	
				// Clicking the language that is already selected does nothing, so no sound, save
				// or refresh happens.
				if (m_iLanguage != 0)
				{
					GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
						
					// Korean
					m_CheckRect.y	= 145.0f * vScale.y;
					m_iLanguage		= 0;
					// GMain is updated before ResetLanguage because ResetLanguage reads the
					// language back from it; WriteFile then saves it.
					GMain.GetInstance().SetLanguage(0);
				
					ResetLanguage();
					GMain.GetInstance().WriteFile();
				
					// The receivers are looked up on this GameObject. The main menu scene
					// therefore needs MainMenuScript here, and any other scene needs
					// PauseMenuScript and MainGameScript.
					if (Application.loadedLevelName == "Mainmenu")
					{
						GetComponent<MainMenuScript>().SendMessage("ResetLanguage");
						GetComponent<ResetPopupScript>().SendMessage("ResetLanguage");
						GMain.GetInstance().ResetLanguage();
					}
					else
					{
						GetComponent<PauseMenuScript>().SendMessage("ResetLanguage");
						GetComponent<MainGameScript>().SendMessage("ResetLanguage");
						GMain.GetInstance().ResetLanguage();
					}
				}
			}

			//iOS 수정사항
			fMoveY += 60;

			if (GUI.Button(new Rect(m_GuiRect.x + fMoveX * vScale.x, m_GuiRect.y + fMoveY * vScale.y, 
				100 * vScale.x, 64 * vScale.y), "", CheckButton))	
			{
				// Same steps as the Korean box, using index 1.
				if (m_iLanguage != 1)
				{
					GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
				
					// English
					m_CheckRect.y	= 205.0f * vScale.y;
					m_iLanguage		= 1;
					GMain.GetInstance().SetLanguage(1);

					ResetLanguage();
					GMain.GetInstance().WriteFile();
				
					if (Application.loadedLevelName == "Mainmenu")
					{
						GetComponent<MainMenuScript>().SendMessage("ResetLanguage");
						GetComponent<ResetPopupScript>().SendMessage("ResetLanguage");
						GMain.GetInstance().ResetLanguage();
					}
					else
					{
						GetComponent<PauseMenuScript>().SendMessage("ResetLanguage");
						GetComponent<MainGameScript>().SendMessage("ResetLanguage");
						GMain.GetInstance().ResetLanguage();
					}
				}
			}

			// Resume
			if (GUI.Button(new Rect(m_GuiRect.x + 460 * vScale.x, m_GuiRect.y - 19 * vScale.y, 100 * vScale.x, 100 * vScale.y),
				"", ResumeButtonStyle))	
			{
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

				// Tells the owning menu that the popup is closed and restores its button images
				// before this component disables itself.
				if (Application.loadedLevelName == "Mainmenu")
				{
					GetComponent<MainMenuScript>().onOptionPopup = false;
					GetComponent<MainMenuScript>().ButtonImgReset();
				}
				else
				{
					GetComponent<PauseMenuScript>().onOptionPopup = false;
					GetComponent<PauseMenuScript>().ButtonImgReset();
				}

				enabled = false;
			}
		}
		// Drawn outside the onPopup branch, so the check mark shows in both states.
		GUI.DrawTexture(m_CheckRect, m_BoxCheckImg);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// 방치
		if(onPopup)
		{
			// While the reset popup is open, no press, release or drag is processed.
			return;
		}

		// 마우스 클릭 이벤트
		// Down - touch
		if (Input.GetMouseButtonDown(0))
		{
			// Hit tests use GUI coordinates, whose origin is top-left, so y is flipped from the
			// bottom-left mouse origin.
			m_vDragPoint.x = Input.mousePosition.x;
			m_vDragPoint.y = Screen.height - Input.mousePosition.y;
			
			// BGM
			if (m_vDragPoint.x >= m_vBGMPos.x && m_vDragPoint.x <= m_vBGMPos.x + m_ButtonRect.width &&
				m_vDragPoint.y >= m_vBGMPos.y && m_vDragPoint.y <= m_vBGMPos.y + m_ButtonRect.height)
			{
				m_SelButton	= OP_BUTTON.OP_BGM;
				m_bIsDrag	= true;
			}
			// Sound
			else if (m_vDragPoint.x >= m_vSoundPos.x && m_vDragPoint.x <= m_vSoundPos.x + m_ButtonRect.width &&
				m_vDragPoint.y >= m_vSoundPos.y && m_vDragPoint.y <= m_vSoundPos.y + m_ButtonRect.height)
			{
				m_SelButton	= OP_BUTTON.OP_SOUND;
				m_bIsDrag	= true;
			}
			// Vibration
			else if (m_vDragPoint.x >= m_vVibPos.x && m_vDragPoint.x <= m_vVibPos.x + m_ButtonRect.width &&
				m_vDragPoint.y >= m_vVibPos.y && m_vDragPoint.y <= m_vVibPos.y + m_ButtonRect.height)
			{
				m_SelButton	= OP_BUTTON.OP_VIBRATION;
				m_bIsDrag	= true;
			}
			else
			{
				// A press outside every knob clears the selection, so the next release changes
				// nothing.
				m_SelButton	= OP_BUTTON.OP_NONE;
				m_bIsDrag	= false;
			}
		}
		
		float fHalfWidth;
		float fPosX;
		
		// 마우스 클릭 이벤트
		// Up - touch
		if (Input.GetMouseButtonUp(0))
		{
			// Centre of the track in screen pixels; on release, each knob is compared with it to
			// choose on or off.
			fPosX = m_ButtonBackRect.width * 0.5f + m_ButtonBackRect.x;

			if (m_SelButton == OP_BUTTON.OP_BGM)
			{
				// The knob's centre is taken from the scaled button rect, like the track's.
				fHalfWidth = m_ButtonRect.width * 0.5f + m_vBGMPos.x;
				
				// A knob centre left of the track centre means off: the knob snaps to the left
				// end. Otherwise it snaps to the right end. For example, a track centre of 200
				// with a knob centre of 190 gives off, and a knob centre of 210 gives on.
				if (fPosX  > fHalfWidth)
				{
					m_vBGMPos.x = m_ButtonRect.x;
					
					if (m_iBGMOn == 1)
					{
						GMain.GetInstance().SetBGM(0);
						GMain.GetInstance().WriteFile();
						GMain.GetInstance().StopToBGM();
						
						m_iBGMOn = 0;
					}
				}
				else
				{
					m_vBGMPos.x = m_ButtonRect.x + 66.0f * vScale.x;
					
					// Only a real change is saved, so releasing an on knob on the on side writes
					// nothing.
					if (m_iBGMOn == 0)
					{
						GMain.GetInstance().SetBGM(1);
						GMain.GetInstance().WriteFile();
						// Restarts whatever track GMain reports as current.
						GMain.GetInstance().PlayToBGM(GMain.GetInstance().GetNowBGM());
						
						m_iBGMOn = 1;
					}
				}
			}
			else if (m_SelButton == OP_BUTTON.OP_SOUND)
			{
				fHalfWidth = m_ButtonRect.width * 0.5f + m_vSoundPos.x;
				
				if (fPosX  > fHalfWidth)
				{
					m_vSoundPos.x = m_ButtonRect.x;
					
					if (m_iSoundOn == 1)
					{
						GMain.GetInstance().SetSound(0);
						GMain.GetInstance().WriteFile();
						GMain.GetInstance().StopToSound();
						
						m_iSoundOn = 0;
					}
				}
				else
				{
					m_vSoundPos.x = m_ButtonRect.x + 66.0f * vScale.x;
					
					// Turning effect sound on only saves the flag; nothing is started here.
					if (m_iSoundOn == 0)
					{
						GMain.GetInstance().SetSound(1);
						GMain.GetInstance().WriteFile();
						
						m_iSoundOn = 1;
					}
				}
			}
			else if (m_SelButton == OP_BUTTON.OP_VIBRATION)
			{
				fHalfWidth = m_ButtonRect.width * 0.5f + m_vVibPos.x;
				
				if (fPosX  > fHalfWidth)
				{
					m_vVibPos.x = m_ButtonRect.x;
					
					// Vibration changes are only saved; nothing is triggered here.
					if (m_iVibrationOn == 1)
					{
						GMain.GetInstance().SetVibration(0);
						GMain.GetInstance().WriteFile();
						
						m_iVibrationOn = 0;
					}
				}
				else
				{
					m_vVibPos.x = m_ButtonRect.x + 66.0f * vScale.x;
					
					if (m_iVibrationOn == 0)
					{
						GMain.GetInstance().SetVibration(1);
						GMain.GetInstance().WriteFile();
						
						m_iVibrationOn = 1;
					}
				}
			}
			
			// Every release ends the drag, whether or not a knob was selected.
			m_SelButton = OP_BUTTON.OP_NONE;
			m_bIsDrag  = false;
		}

		// Runs after the press and release checks, so a press and release in the same frame never
		// drags.
		if (m_bIsDrag)
		{
			DragButton();
		}
	}
	
	/// <summary>
	/// Moves the selected knob by the horizontal pointer movement since the last frame and clamps
	/// it to its track. The on/off decision waits for the release in Update.
	/// </summary>
	void DragButton()
	{
		// 선택한 게 없으면 리턴
		if (m_SelButton == OP_BUTTON.OP_NONE)
			return;
		
		float fCurXPos;
		
		Vector3	v3MousePos;
		v3MousePos = Input.mousePosition;
		
		// Raw x is used here; only y needed flipping, so x stays in the same space as the press
		// position.
		fCurXPos		= v3MousePos.x - m_vDragPoint.x;
		m_vDragPoint.x	= Input.mousePosition.x;
		
		// BGM
		if (m_SelButton == OP_BUTTON.OP_BGM)
		{
			m_vBGMPos.x = m_vBGMPos.x + fCurXPos;
			
			// With a scale of 2, for example, the knob cannot go left of m_ButtonRect.x or right
			// of m_ButtonRect.x + 132.
			if (m_vBGMPos.x < m_ButtonRect.x)
			{
				m_vBGMPos.x = m_ButtonRect.x;
			}
			else if (m_vBGMPos.x > m_ButtonRect.x + 66.0f * vScale.x)
			{
				m_vBGMPos.x = m_ButtonRect.x + 66.0f * vScale.x;
			}
		}
		// Sound
		else if (m_SelButton == OP_BUTTON.OP_SOUND)
		{
			m_vSoundPos.x = m_vSoundPos.x + fCurXPos;
			
			if (m_vSoundPos.x < m_ButtonRect.x)
			{
				m_vSoundPos.x = m_ButtonRect.x;
			}
			else if (m_vSoundPos.x > m_ButtonRect.x + 66.0f * vScale.x)
			{
				m_vSoundPos.x = m_ButtonRect.x + 66.0f * vScale.x;
			}
		}
		// Vibration
		else if (m_SelButton == OP_BUTTON.OP_VIBRATION)
		{
			m_vVibPos.x = m_vVibPos.x + fCurXPos;
			
			if (m_vVibPos.x < m_ButtonRect.x)
			{
				m_vVibPos.x = m_ButtonRect.x;
			}
			else if (m_vVibPos.x > m_ButtonRect.x + 66.0f * vScale.x)
			{
				m_vVibPos.x = m_ButtonRect.x + 66.0f * vScale.x;
			}
		}
	}
	
	/// <summary>
	/// Reads the language from GMain and sets the texts, the reset button's textures and the check
	/// mark position. Index 2 changes only the check mark and keeps the earlier texts.
	/// </summary>
	void ResetLanguage()
	{		
		// Language
        m_iLanguage = GMain.GetInstance().GetLanguage();

		m_strKOR = "한국어";
		m_strENG = "English";

		// The check mark column sits at virtual x 605 and is 30x30, scaled like everything else.
		m_CheckRect.x      = 605.0f * vScale.x;
        m_CheckRect.width  = 30.0f * vScale.x;
        m_CheckRect.height = 30.0f * vScale.y;

		// Korean
		if (m_iLanguage == 0)
		{
			m_strTitle		= "환경설정";
			m_strBGM		= "배경음";
			m_strEffect		= "효과음";
			m_strVibration  = "진동";
			
			ResetButton.normal.background	= Resources.Load("OptionMenu/ui_gamedate_reset_01") as Texture2D;
			ResetButton.hover.background	= Resources.Load("OptionMenu/ui_gamedate_reset_02") as Texture2D;
			ResetButton.active.background   = Resources.Load("OptionMenu/ui_gamedate_reset_03") as Texture2D;

			// Check mark y for Korean; English is 60 virtual pixels lower, and index 2 is another
			// 60 lower.
			m_CheckRect.y = 153.0f * vScale.y;
		}
		else if (m_iLanguage == 1)
		{
			m_strTitle = "OPTION";
			m_strBGM = "Music";
			m_strEffect = "Sound";
			m_strVibration = "Vibration";

			ResetButton.normal.background = Resources.Load("OptionMenu/ui_gamedate_reset_e_01") as Texture2D;
			ResetButton.hover.background = Resources.Load("OptionMenu/ui_gamedate_reset_e_02") as Texture2D;
			ResetButton.active.background = Resources.Load("OptionMenu/ui_gamedate_reset_e_03") as Texture2D;

			m_CheckRect.y = 213.0f * vScale.y;
		}
		//iOS 수정사항
		else if(m_iLanguage == 2)
		{
			m_CheckRect.y = 273.0f * vScale.y;
		}
	}
}
