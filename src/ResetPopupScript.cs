/*
 * Shows a modal Yes/No popup that asks whether all game data should be reset, drawn on an 800×480
 * design canvas scaled to the screen. Start loads the textures, calls ResetLanguage for the
 * localized labels, and then disables the component, so nothing is drawn until other code enables
 * it. Yes resets the time scale, calls GMain.ResetFile and reloads the main menu. No clears
 * OptionPopupScript.onPopup on the same GameObject and disables the popup again. Update switches
 * the buttons to their hover images on the first click and sets a pressed flag per button, which
 * OnGUI uses to shift that button's image and label.
 */
using UnityEngine;

public class ResetPopupScript : MonoBehaviour {

	private Texture2D m_BGImage;
	
	private GUIStyle YesButtonStyle;
	private Texture2D m_YesNormalImg;
	private Texture2D m_YesHoverImg;
	private Texture2D m_YesActiveImg;

	private GUIStyle NoButtonStyle;
	private Texture2D m_NoNormalImg;
	private Texture2D m_NoHoverImg;
	private Texture2D m_NoActiveImg;

	private GUIStyle TxtStyle;

	/// <summary>
	/// Popup frame in design units; OnGUI sets it to a 300×192 box centred on the 800×480 canvas,
	/// and the button positions are derived from it.
	/// </summary>
	private Rect	m_GuiRect = new Rect(0, 0, 0, 0);
	private Matrix4x4 m_matGUI;

	private Texture2D m_texButtonOK, m_texButtonCancel;
	private Vector2 m_vScreenScale;
	private bool[]  m_bButtonHover;
	private string m_strTitle, m_strMSG;
	
	void Start () {
		YesButtonStyle = new GUIStyle();
		NoButtonStyle = new GUIStyle();
		TxtStyle = new GUIStyle();
		
		m_BGImage = (Texture2D)Resources.Load("MessageBoxMenu/ui_massage02",typeof(Texture2D));
		m_YesNormalImg = (Texture2D)Resources.Load("Background/ui_previous_button01_c",typeof(Texture2D));
		m_YesHoverImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a",typeof(Texture2D));
		m_YesActiveImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a",typeof(Texture2D));
		m_NoNormalImg = (Texture2D)Resources.Load("Background/ui_previous_button01_c",typeof(Texture2D));
		m_NoHoverImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a",typeof(Texture2D));
		m_NoActiveImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a",typeof(Texture2D));
		
		ResetLanguage();
		
		YesButtonStyle.normal.background = m_YesNormalImg;
		YesButtonStyle.hover.background = m_YesNormalImg;
		YesButtonStyle.active.background = m_YesActiveImg;
		
		NoButtonStyle.normal.background = m_NoNormalImg;
		NoButtonStyle.hover.background = m_NoNormalImg;
		NoButtonStyle.active.background = m_NoActiveImg;

		TxtStyle.normal.textColor = Color.white;
		TxtStyle.font = (Font)Resources.Load("Fonts/MALGUN",typeof(Font));
		TxtStyle.alignment = TextAnchor.UpperCenter;
		TxtStyle.padding.top = 70;
		
		m_vScreenScale = GMain.GetInstance().GetScreenScale();
		
		m_bButtonHover = new bool[2];
		m_bButtonHover[0] = false;
		m_bButtonHover[1] = false;

		// OnGUI and Update stop running while disabled; setting enabled to true elsewhere shows
		// the popup.
		this.enabled = false;

		m_matGUI = Matrix4x4.Scale (new Vector3 (Screen.width / 800f, Screen.height / 480f, 1.0f));
	}

	void OnGUI()
	{
		// A lower depth draws this popup above GUI elements that have a higher depth.
		GUI.depth = -1;

		GUI.matrix = m_matGUI;
		
		m_GuiRect.x = 250;
		m_GuiRect.y = 144;
		m_GuiRect.width = 300;
		m_GuiRect.height = 192;

		GUI.DrawTexture(m_GuiRect, m_BGImage, ScaleMode.StretchToFill);
		
		float Pos_x = m_GuiRect.x+10;
		// Buttons sit 125 units below the frame top, at y 269, matching the hit rectangles in
		// Update.
		float Pos_y = m_GuiRect.y+125;

		float Bigger = 1.2f;		
		GUI.matrix = m_matGUI * Matrix4x4.Scale (new Vector3 (Bigger, Bigger, 1.0f));
		
		GUI.Label(new Rect(m_GuiRect.x/Bigger -90, m_GuiRect.y-80/Bigger-23, m_GuiRect.width / Bigger, m_GuiRect.height / Bigger),
		          m_strTitle, TxtStyle);
		
		GUI.Label(new Rect(m_GuiRect.x/Bigger, m_GuiRect.y-70/Bigger , m_GuiRect.width/Bigger, m_GuiRect.height/Bigger),
		          m_strMSG, TxtStyle);

		GUI.matrix = m_matGUI;

		int ptx;
		{
			Vector2 pivotPoint = m_matGUI.MultiplyPoint3x4 (new Vector3 (344f, 135f, 0f));
			
			// Pivot x 344 is the centre of the Yes button (260 + 20 + 128 / 2), so the mirror
			// flips it in place. While pressed, ptx -10 mirrors to a 10-unit move right, and the
			// label moves right by the same amount.
			GUIUtility.ScaleAroundPivot (new Vector2 (-1, 1), pivotPoint);
			
			if(m_bButtonHover[0])
				ptx = -10;
			else
				ptx = 0;
			
			if(GUI.Button(new Rect(Pos_x+20 + ptx, Pos_y, 128, 53), string.Empty, YesButtonStyle))
			{
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

				// Restores normal time before reloading, since the reloaded scene would otherwise
				// keep the current time scale.
				Time.timeScale = 1;
				GMain.GetInstance().ResetFile();
                Application.LoadLevel("Mainmenu");
            }
			
			GUIUtility.ScaleAroundPivot (new Vector2 (-1, 1), pivotPoint);
			if(m_bButtonHover[0])
				ptx+=20;
			
			GUI.Label(new Rect(Pos_x+20 + ptx, Pos_y, 150, 50),m_texButtonOK);
		}

		{
			// Pivot x 474 is the centre of the No button (260 + 150 + 128 / 2).
			Vector2 pivotPoint = m_matGUI.MultiplyPoint3x4 (new Vector3 (474f, 135f, 0f));

			GUIUtility.ScaleAroundPivot (new Vector2 (-1, 1), pivotPoint);

			if(m_bButtonHover[1])
				ptx = -10;
			else
				ptx = 0;

			if(GUI.Button(new Rect(Pos_x+150 + ptx, Pos_y, 128, 53), string.Empty, NoButtonStyle))
			{
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

				// Closing also clears the flag on OptionPopupScript and restores the plain hover
				// images, so the next opening starts without the hover look.
				base.GetComponent<OptionPopupScript>().onPopup = false;
				this.enabled = false;

				YesButtonStyle.hover.background = m_YesNormalImg;
				NoButtonStyle.hover.background = m_NoNormalImg;
			}

			GUIUtility.ScaleAroundPivot (new Vector2 (-1, 1), pivotPoint);
			if(m_bButtonHover[1])
				ptx+=20;
			GUI.Label(new Rect(Pos_x+150 + ptx, Pos_y, 150, 50),m_texButtonCancel);
		}
	}
	
	void Update () {
		// Hover images are switched on only after a click, so a mouse merely passing over the
		// buttons does not change them.
		if( Input.GetMouseButtonDown(0) ) {
			YesButtonStyle.hover.background = m_YesHoverImg;
			NoButtonStyle.hover.background = m_NoHoverImg;
		}

		m_bButtonHover[0] = false;
		m_bButtonHover[1] = false;
		
		if (Input.GetMouseButton (0))
		{
			Rect rc1 = new Rect(280f, 269f, 150f, 50f);
			Rect rc2 = new Rect(410f, 269f, 150f, 50f);
			
			Vector2 vMousePos;
			vMousePos = new Vector2(Input.mousePosition.x * m_vScreenScale.x, 480f - Input.mousePosition.y*m_vScreenScale.y);
			
			// Only one button can be flagged at a time; the Yes rectangle is tested first.
			if(rc1.Contains(vMousePos))
				m_bButtonHover[0] = true;
			else if(rc2.Contains(vMousePos))
				m_bButtonHover[1] = true;
		}
	}
	
	private void CloseResetPopup()
	{
		base.GetComponent<OptionPopupScript>().onPopup = false;
		this.enabled = false;

		YesButtonStyle.hover.background = m_YesNormalImg;
		NoButtonStyle.hover.background = m_NoNormalImg;
	}

	private void GameReset()
	{
		Time.timeScale = 1;
		GMain.GetInstance().ResetFile();
        Application.LoadLevel("Mainmenu");
    }

	public void ResetLanguage()
	{
		// Chooses textures and text for Korean or English; any other code, cn included, leaves the
		// current values as they are.
		int nLangIdx = GMain.GetInstance().GetLanguage();
		if(nLangIdx == (int)LangCode.ko) 
		{
			m_texButtonOK = (Texture2D)Resources.Load("Background/ui_yes_button01",typeof(Texture2D));
			m_texButtonCancel = (Texture2D)Resources.Load("Background/ui_cancel_button01",typeof(Texture2D));

			m_strTitle = "알림";
			m_strMSG = "모든 게임 데이터를\n초기화 하시겠습니까?\n(랭킹ID 포함)";
		}
		else if(nLangIdx == (int)LangCode.en) 
		{
			m_texButtonOK = (Texture2D)Resources.Load("Background/ui_yes_button01_e",typeof(Texture2D));
			m_texButtonCancel = (Texture2D)Resources.Load("Background/ui_cancel_button01_e",typeof(Texture2D));
			m_strTitle = "Notice";
			m_strMSG = "Do you want to\ninitialize all the game data?\n(Rank ID included)";
		}
		else if(nLangIdx == (int)LangCode.cn) 
		{
		}
	}
}
