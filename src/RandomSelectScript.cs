/*
 * Shows the random-mode difficulty picker, laid out in a fixed 800x480 virtual space that is
 * scaled to the real screen. Start loads textures and text for the language index and reads the
 * stored difficulty from GMain. Update turns the mouse into virtual coordinates: while the button
 * is held it sets hover flags, and on a press inside one of four rows it stores that difficulty
 * through GMain and writes it out. OnGUI draws the background, the labels and a frame on the
 * selected row, then a back button to "Mainmenu" and a mirrored start button to "Loading".
 * m_bGoButtonClick lets only one of those two buttons act.
 */
using UnityEngine;
// RandomSelect UI script
[ExecuteInEditMode]
public class RandomSelectScript : MonoBehaviour {

	/// <summary>
	/// Row index from 0 (top) to 3 (bottom), set in Start from GMain and by clicks in Update; OnGUI
	/// puts the frame on row 0 for any value outside 1 to 3.
	/// </summary>
	public int m_SelectIndex;			// current random level
	private Matrix4x4 m_uiMat;			// screen scale
	private Texture2D m_BGImage;		// background image
	private GUIStyle m_LevelUIStyle;	// gui style
	/// <summary>
	/// Whole virtual screen; buttons are placed from its edges, e.g. xMin + 30 = 30, yMax - 63 =
	/// 417, xMax - 180 = 620.
	/// </summary>
	private Rect m_rcTemp;

	/// <summary>
	/// Once set, both GUI buttons are ignored, so no second sound or scene load can start.
	/// </summary>
	private bool m_bGoButtonClick;		// button click input value

	private GUIStyle m_PrevButtonGUIStyle;	// previous button GUI style
	private Texture2D m_texPrevTex;			// previous scene button text

	private GUIStyle m_NextButtonGUIStyle;	// next scene button GUI style
	private Texture2D m_texButtonGO;		// Start button texture

	private Texture2D m_imgEdge01;

	private Vector2 m_vScreenScale;		// screen ratio
	/// <summary>
	/// Index 0 is the back button and 1 is the start button; Update rebuilds them every frame and
	/// OnGUI reads them to shift the buttons.
	/// </summary>
	private bool[] m_bButtonHover;		// mouse over flags

	private int m_iLanguage;

	// UI text
	private string m_strTitle;
	private string m_strEasyDesc1;
	private string m_strNormalDesc1;
	private string m_strHardDesc1;
	private string m_strCrazyDesc1;
	private string m_strEasyDesc2;
	private string m_strNormalDesc2;
	private string m_strHardDesc2;
	private string m_strCrazyDesc2;

	// Use this for initialization
	void Start () {
		m_SelectIndex = 0;
		// setting ui texture & material
		m_uiMat = Matrix4x4.Scale(new Vector3(Screen.width / 800.0f, Screen.height / 480.0f, 1.0f));
		m_BGImage = (Texture2D)Resources.Load("StageSelect/RandomDiff_Back");
		m_LevelUIStyle = new GUIStyle();
		m_LevelUIStyle.normal.textColor = Color.white;
		m_LevelUIStyle.font = (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
		m_LevelUIStyle.alignment = TextAnchor.MiddleLeft;

		m_rcTemp = new Rect(0.0f, 0.0f, 800.0f, 480.0f);

		m_bGoButtonClick = false;

		m_NextButtonGUIStyle = new GUIStyle();
		m_PrevButtonGUIStyle = new GUIStyle();

		// Only languages 0 and 1 fill the textures and strings; for 2 or any other value these
		// fields stay null.
		m_iLanguage = GMain.GetInstance().GetLanguage();
		if(m_iLanguage == 0)
		{
			m_PrevButtonGUIStyle.normal.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
			m_PrevButtonGUIStyle.hover.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
			m_PrevButtonGUIStyle.active.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
			m_texPrevTex							= (Texture2D)Resources.Load("Background/ui_main_button01_reverse");

			m_NextButtonGUIStyle.normal.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
			m_NextButtonGUIStyle.hover.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
			m_NextButtonGUIStyle.active.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
			m_texButtonGO							= (Texture2D)Resources.Load("Background/ui_go_button01", typeof(Texture2D));

			m_strTitle						= "랜덤 모드 난이도 선택";
			m_strEasyDesc1					= "쉬움";
			m_strNormalDesc1				= "보통";
			m_strHardDesc1					= "어려움";
			m_strCrazyDesc1					= "크레이지";

			m_strEasyDesc2					= ": 보상  10 ~ 25 포인트";
			m_strNormalDesc2				= ": 보상  15 ~ 30 포인트";
			m_strHardDesc2					= ": 보상  60 포인트";
			m_strCrazyDesc2					= ": 보상  100 포인트";
		}
		else if(m_iLanguage == 1)
		{
			m_PrevButtonGUIStyle.normal.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
			m_PrevButtonGUIStyle.hover.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
			m_PrevButtonGUIStyle.active.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
			m_texPrevTex							= (Texture2D)Resources.Load("Background/ui_main_button01_e");

			m_NextButtonGUIStyle.normal.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
			m_NextButtonGUIStyle.hover.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
			m_NextButtonGUIStyle.active.background	= (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
			m_texButtonGO							= (Texture2D)Resources.Load("Background/ui_go_button01_e", typeof(Texture2D));

			m_strTitle						= "Random Mode difficulty select";
			m_strEasyDesc1					= "Easy";
			m_strNormalDesc1				= "Normal";
			m_strHardDesc1					= "Hard";
			m_strCrazyDesc1					= "Crazy";

			m_strEasyDesc2					= ": Reward  10 ~ 25 Point";
			m_strNormalDesc2				= ": Reward  15 ~ 30 Point";
			m_strHardDesc2					= ": Reward  60 Point";
			m_strCrazyDesc2					= ": Reward  100 Point";
		}
		else if(m_iLanguage == 2)
		{

		}
		
		m_imgEdge01						= (Texture2D)Resources.Load("StageSelect/ui_Wire entanglement");
		GMain GMainInstance				= GMain.GetInstance();
		// Overrides the 0 set at the top of Start with the stored difficulty.
		m_SelectIndex					= GMainInstance.GetRandomDifficulty();

		// Used only by the hover test in Update, while the click test works out its own factors
		// from Screen.
		m_vScreenScale					= GMain.GetInstance().GetScreenScale();

		m_bButtonHover					= new bool[2];
		m_bButtonHover[0]				= false;
		m_bButtonHover[1]				= false;
	}
	
	// Update is called once per frame
	void Update() {
		// Flags are cleared every frame and set again only while the left button is held, so hover
		// ends as soon as it is released.
		m_bButtonHover[0] = m_bButtonHover[1] = false;
		if(Input.GetMouseButton(0))
		{
			// Same rectangles the two buttons are drawn at in OnGUI (30 and 620 on x, 417 on y,
			// 150x50).
			Rect prev = new Rect(30.0f, 417.0f, 150.0f, 50.0f);
			Rect next = new Rect(620.0f, 417.0f, 150.0f, 50.0f);
			Vector3 ptMouse = Input.mousePosition;
			// Mouse y counts up from the bottom, so it is flipped against 480 to match GUI space,
			// which counts down from the top.
			Vector2 pt = new Vector2(ptMouse.x * m_vScreenScale.x, (480 - Input.mousePosition.y * m_vScreenScale.y) );
			if (prev.Contains(pt))
			{
				m_bButtonHover[0] = true;
			}
			else if(next.Contains(pt))
			{
				m_bButtonHover[1] = true;
			}
		}

		// Example on 1600x960: a press at pixel (400, 700) gives x = 200 and y = 480 - 350 = 130,
		// which is in the 85 to 161 band, so row 0. The tests are strict, so a press exactly on
		// 161, 231 or 301 selects nothing.
		if(Input.GetMouseButtonDown(0)) {
			Vector3 vClick = Input.mousePosition;
			float x = vClick.x * (800.0f / Screen.width);
			float y = vClick.y * (480.0f / Screen.height);
			y = 480.0f - y;
			if(60.0f < x && x < 560.0f && 85.0f < y && y < 161.0f)
			{
				m_SelectIndex = 0;
				GMain GMainInstance = GMain.GetInstance();
				GMainInstance.SetRandomDifficulty(m_SelectIndex);
				// The choice is written out at once, not when the screen is left.
				GMainInstance.WriteFile();
			}
			else if(60.0f < x && x < 560.0f && 161.0f < y && y < 231.0f)
			{
				m_SelectIndex = 1;
				GMain GMainInstance = GMain.GetInstance();
				GMainInstance.SetRandomDifficulty(m_SelectIndex);
				GMainInstance.WriteFile();
			}
			else if(60.0f < x && x < 560.0f && 231.0f < y && y < 301.0f)
			{
				m_SelectIndex = 2;
				GMain GMainInstance = GMain.GetInstance();
				GMainInstance.SetRandomDifficulty(m_SelectIndex);
				GMainInstance.WriteFile();
			}
			else if(60.0f < x && x < 560.0f && 301.0f < y && y < 371.0f)
			{
				m_SelectIndex = 3;
				GMain GMainInstance = GMain.GetInstance();
				GMainInstance.SetRandomDifficulty(m_SelectIndex);
				GMainInstance.WriteFile();
			}
		}
	}

	// OnGUI function
	void OnGUI() {
		GUI.matrix = m_uiMat;
		GUI.DrawTexture(new Rect(0.0f, 0.0f, 800.0f, 480.0f), m_BGImage);

		float fTmpS = 2.0f;
		Rect rcTemp = new Rect(0.0f, 0.0f, 0.0f, 0.0f);

		// Text is drawn at twice the size, so positions are divided by fTmpS: 70 / 2 = 35 lands at
		// virtual x 70. Width 300 and height 28 are in the doubled units, so they cover 600x56
		// virtual.
		GUI.matrix = m_uiMat * Matrix4x4.Scale(new Vector3(fTmpS, fTmpS, 1.0f));

		GUI.color = new Color(0.5f, 0.9f, 1.0f, 1.0f);
		rcTemp.x = 70.0f / fTmpS;
		rcTemp.y = 10.0f / fTmpS;
		rcTemp.width = 300.0f;
		rcTemp.height = 28;
		// The three identical calls draw the title over itself in the same rectangle, as each
		// label below does.
		GUI.Label(rcTemp, m_strTitle, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strTitle, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strTitle, m_LevelUIStyle);

		GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		rcTemp.y = 85.0f / fTmpS;
		GUI.Label(rcTemp, m_strEasyDesc1, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strEasyDesc1, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strEasyDesc1, m_LevelUIStyle);

		rcTemp.y = 155.0f / fTmpS;
		GUI.Label(rcTemp, m_strNormalDesc1, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strNormalDesc1, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strNormalDesc1, m_LevelUIStyle);

		rcTemp.y = 225.0f / fTmpS;
		GUI.Label(rcTemp, m_strHardDesc1, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strHardDesc1, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strHardDesc1, m_LevelUIStyle);

		rcTemp.y = 295.0f / fTmpS;
		GUI.Label(rcTemp, m_strCrazyDesc1, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strCrazyDesc1, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strCrazyDesc1, m_LevelUIStyle);

		// The reward column starts at virtual x 210 for language 0 and 180 for language 1; other
		// languages keep the x of the names column.
		if(m_iLanguage == 0)
			rcTemp.x = 210.0f / fTmpS;
		else if(m_iLanguage == 1)
			rcTemp.x = 180.0f / fTmpS;

		rcTemp.y = 85.0f / fTmpS;
		rcTemp.width = 200.0f;
		rcTemp.height = 28;
		GUI.Label(rcTemp, m_strEasyDesc2, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strEasyDesc2, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strEasyDesc2, m_LevelUIStyle);

		rcTemp.y = 155.0f / fTmpS;
		GUI.Label(rcTemp, m_strNormalDesc2, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strNormalDesc2, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strNormalDesc2, m_LevelUIStyle);

		rcTemp.y = 225.0f / fTmpS;
		GUI.Label(rcTemp, m_strHardDesc2, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strHardDesc2, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strHardDesc2, m_LevelUIStyle);

		rcTemp.y = 295.0f / fTmpS;
		GUI.Label(rcTemp, m_strCrazyDesc2, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strCrazyDesc2, m_LevelUIStyle);
		GUI.Label(rcTemp, m_strCrazyDesc2, m_LevelUIStyle);
		// Returns to the plain virtual scale so the frame and buttons below use unscaled
		// coordinates.
		GUI.matrix = m_uiMat;

		// selected difficulty ui draw
		rcTemp.x = 60.0f;
		// Row 0 frame; rows 1 to 3 below move it down by 70 each (161, 231, 301).
		rcTemp.y = 91.0f;
		rcTemp.width = 500.0f;
		rcTemp.height = 50.0f;

		if(m_SelectIndex == 1)
		{
			rcTemp.x = 60.0f;
			rcTemp.y = 161.0f;
			rcTemp.width = 500.0f;
			rcTemp.height = 50.0f;
		}
		else if(m_SelectIndex == 2)
		{
			rcTemp.x = 60.0f;
			rcTemp.y = 231.0f;
			rcTemp.width = 500.0f;
			rcTemp.height = 50.0f;
		}
		else if(m_SelectIndex == 3)
		{
			rcTemp.x = 60.0f;
			rcTemp.y = 301.0f;
			rcTemp.width = 500.0f;
			rcTemp.height = 50.0f;
		}
		GUI.DrawTexture(rcTemp, m_imgEdge01);

		// previous button draw
		int iOffset = 0;;
		if(m_bButtonHover[0])
		{
			// While the button is held down on it, the back button moves 10 units left.
			iOffset = -10;
		}
		else
		{
			iOffset = 0;
		}

		// The button has no text; its caption is the texture label drawn just after it.
		if(GUI.Button(new Rect(m_rcTemp.xMin + 30.0f + iOffset, m_rcTemp.yMax - 63.0f, 150.0f, 50.0f), string.Empty, m_PrevButtonGUIStyle) == true && m_bGoButtonClick == false)
		{
			m_bGoButtonClick = true;
			GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			Application.LoadLevel("Mainmenu");
		}
		// The language 0 caption is drawn 10 units further right than the language 1 caption.
		if(m_iLanguage == 0)
			GUI.Label(new Rect(m_rcTemp.xMin + 30.0f + iOffset + 10, 417.0f, 150.0f, 50.0f), m_texPrevTex);
		else if(m_iLanguage == 1)
			GUI.Label(new Rect(m_rcTemp.xMin + 30.0f + iOffset, 417.0f, 150.0f, 50.0f), m_texPrevTex);

		// next button draw
		
		Vector2 pivot = m_uiMat.MultiplyPoint3x4(new Vector3(695.0f, 405.0f, 0.0f));
		// Mirrors the GUI across the vertical line through the start button's centre (695 = 620 +
		// 75), so the back-button textures show flipped. The pivot goes through m_uiMat because
		// ScaleAroundPivot works in screen space.
		GUIUtility.ScaleAroundPivot(new Vector2(-1.0f, 1.0f), pivot);
		if(m_bButtonHover[1])
		{
			iOffset = -10;
		}
		else
		{
			iOffset = 0;
		}
		if(GUI.Button(new Rect(m_rcTemp.xMax - 180.0f + iOffset, m_rcTemp.yMax - 63.0f, 150.0f, 50.0f), string.Empty, m_NextButtonGUIStyle) == true && m_bGoButtonClick == false) {
			m_bGoButtonClick = true;
			GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
			// Flag set on GMain before "Loading" is loaded.
			GMain.GetInstance().m_isRandomStage = true;
			Application.LoadLevel("Loading");

		}
		// Applying the same flip again undoes the mirror, so the caption below is drawn unflipped.
		GUIUtility.ScaleAroundPivot(new Vector2(-1.0f, 1.0f), pivot);
		if(m_bButtonHover[1])
		{
			// Under the mirror the hover offset of -10 moved the button right, from 610..760 to
			// 630..780. Adding 20 gives +10, so the caption moves right the same 10 units.
			iOffset += 20;
		}
		// The caption sits at x 610 normally and at 620 while the start button is held.
		GUI.Label(new Rect(m_rcTemp.xMax - 190.0f + iOffset, 417.0f, 150.0f, 50.0f), m_texButtonGO);
	}
}
