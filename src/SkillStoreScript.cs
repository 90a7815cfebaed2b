/*
 * A skill-item shop screen drawn with Unity's immediate-mode GUI on a fixed 800x480 design canvas
 * that is stretched to the real screen. Start copies the skill points and three item counts from
 * the GMain singleton and loads textures and strings for the chosen language. Update turns mouse
 * press, drag and release into drag-and-drop purchases, and it advances the timers for the warning
 * blink and the looping hint animation. OnGUI only draws from the flags, positions and timers that
 * Update leaves behind. A successful drop spends points, pushes the new counts and points back to
 * GMain and calls WriteFile.
 */
using UnityEngine;

/// <summary>
/// Unity also runs Start, Update and OnGUI in edit mode, not only in play mode.
/// </summary>
[ExecuteInEditMode]
public class SkillStoreScript : MonoBehaviour
{
    /// <summary>
    /// Local copy of the skill points, shown in OnGUI; each purchase lowers it and then writes it
    /// back through SetSkillPoint.
    /// </summary>
    private int m_PointValue;
	private int m_AkItemCount;
	private int m_AddArmyCount;
	private int m_HiddenCount;

	/// <summary>
	/// Each cost is compared with m_PointValue using &lt;=, so having exactly the price is enough:
	/// 150 points buys one attack item and leaves 0.
	/// </summary>
	private int m_AttackItemCost = 150;
	private int m_AddArmyItemCost = 300;
	private int m_HiddenItemCost = 900;

	private Texture2D m_BGImage;
    private Matrix4x4 m_uiMat;
    private GUIStyle m_LevelUIStyle;
	private GUIStyle m_HelpTxtStyle;

	private Texture2D m_texFinger;
	private Texture2D m_texTarget;

	private Texture2D m_BoomMark;
	private Texture2D m_AirArmyMark;
	private Texture2D m_NuclearMark;

	/// <summary>
	/// Blink clock: Update counts it up and resets it once it passes m_TickTockCycle. OnGUI shows
	/// the warning only during the first half of each cycle.
	/// </summary>
	private double m_CacCurrentTime;
	private double m_TickTockCycle = 0.6;
	/// <summary>
	/// Time since the last failed purchase, capped at 4. The warning shows only while it is below
	/// 4, so starting at 4 hides it until a purchase fails.
	/// </summary>
	private double m_TickTockPlayTime = 4;

	/// <summary>
	/// Set on a press near an item icon and cleared on every release. While it is set, the icon
	/// follows the pointer and can be dropped on its buy spot.
	/// </summary>
	private bool m_PickAttack;
	private Vector2 m_PickAttackPos;
	private bool m_AttackBuyOn;

	private bool m_PickAddArmy;
	private Vector2 m_PickAddArmyPos;
	private bool m_AddArmyBuyOn;

	private bool m_PickHidden;
	private Vector2 m_PickHiddenPos;
	private bool m_HiddenBuyOn;

	/// <summary>
	/// Hint animation state: m_AddFingerPosXX slides from 0 to 204 at 80 units per second, then
	/// m_AddSubTime holds it at 204 for 1.5 seconds before both reset.
	/// </summary>
	private double m_AddSubTime;
	private float m_AddFingerPosXX;

	private GUIStyle m_PrevButtonGUIStyle;
	private Texture2D m_texPrevTex;
	/// <summary>
	/// Used only for the back-button hover test. The item hit tests compute their own
	/// 800/Screen.width and 480/Screen.height factors.
	/// </summary>
	private Vector2 m_vScreenScale;
	private string m_strWarningMSG;
	private string m_strBuy;

	/// <summary>
	/// True while the mouse is held inside the back button's box; OnGUI then draws the button 10
	/// units further left.
	/// </summary>
	private bool m_bButtonHover;
	/// <summary>
	/// Set when the app is paused on Android; Update clears it on the next key press and restarts
	/// the music.
	/// </summary>
	private bool m_bPause		= false;
	private void Start()
    {
        GMain gmain = GMain.GetInstance();
        m_PointValue= gmain.GetSkillPoint();
		m_AkItemCount = gmain.GetAkItemCount();
		m_AddArmyCount = gmain.GetAAItemCount();
		m_HiddenCount = gmain.GetHdItemCount();
		
		// Maps 800x480 design units to screen pixels. On a 1600x960 screen both factors are 2, so
		// a rect at (386,198) lands at pixel (772,396).
		m_uiMat = Matrix4x4.Scale(new Vector3(Screen.width / 800.0f, Screen.height / 480.0f, 1.0f));
		
		int iLanguage = GMain.GetInstance().GetLanguage();
		// Only 0 and 1 assign the background, the back-button picture and both strings. For 2 or
		// any other value these four fields stay null.
		if( iLanguage == 0)		// Korean
		{
			m_BGImage = (Texture2D)Resources.Load("Background/ww2_skill00");
			m_texPrevTex = (Texture2D)Resources.Load("Background/ui_previous_button01");
			m_strWarningMSG = "포인트가 부족합니다";
			m_strBuy = "구입";
		}
		else if(iLanguage == 1)		// english
		{
			m_BGImage = (Texture2D)Resources.Load("Background/ww2_skill00_e");
			m_texPrevTex = (Texture2D)Resources.Load("Background/ui_previous_button01_e");
			m_strWarningMSG = "Not enough Point";
			m_strBuy = "Buy";
		}
		else if(iLanguage == 2)		// Japanese
		{
			
		}

		m_LevelUIStyle = new GUIStyle();
		m_LevelUIStyle.normal.textColor = new Color(1f, 1f, 1f, 1f);
		m_LevelUIStyle.font = (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
		m_LevelUIStyle.alignment = TextAnchor.MiddleCenter;

		m_HelpTxtStyle = new GUIStyle();
		m_HelpTxtStyle.normal.textColor = new Color(1f, 1f, 1f, 1f);
		m_HelpTxtStyle.font = (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
		m_HelpTxtStyle.alignment = TextAnchor.UpperLeft;

		m_texFinger = (Texture2D)Resources.Load("KindsOfElement/ww2_touch01", typeof(Texture2D));
		m_texTarget = (Texture2D)Resources.Load("Background/point02", typeof(Texture2D));

		m_BoomMark = (Texture2D)Resources.Load("KindsOfElement/ww2_skill01_01", typeof(Texture2D));
		m_AirArmyMark = (Texture2D)Resources.Load("KindsOfElement/ww2_skill01_03", typeof(Texture2D));
		m_NuclearMark = (Texture2D)Resources.Load("KindsOfElement/ww2_skill01_02", typeof(Texture2D));

		m_PrevButtonGUIStyle = new GUIStyle ();
		m_PrevButtonGUIStyle.normal.background = (Texture2D)Resources.Load("Background/ui_previous_button01_c");
		m_PrevButtonGUIStyle.hover.background= (Texture2D)Resources.Load("Background/ui_previous_button01_a");
		m_PrevButtonGUIStyle.active.background = (Texture2D)Resources.Load("Background/ui_previous_button01_a");

		// Same values as the field initializers, so a re-run of Start begins with the warning
		// hidden and the blink at the start of its cycle.
		m_TickTockPlayTime = 4;
		m_CacCurrentTime = 0;
		m_TickTockCycle = 0.6;

		m_PickAttackPos = Vector2.zero;
		m_PickAddArmyPos = Vector2.zero;
		m_PickHiddenPos = Vector2.zero;

		m_PickAttack = false;
		m_AttackBuyOn = false;

		m_PickAddArmy = false;
		m_AddArmyBuyOn = false;

		m_PickHidden = false;
		m_HiddenBuyOn = false;

		m_vScreenScale = GMain.GetInstance().GetScreenScale();

		m_bButtonHover = false;

		// Starting at the end of the hold makes the first Update see m_AddSubTime over 1.5, so the
		// hint animation restarts from x 0 at once.
		m_AddSubTime = 1.5;
		m_AddFingerPosXX = 204.0f;
	}
	
	private void Update()
    {
    	// Cleared each frame so a buy spot is highlighted only while a drag is held over it in
    	// this frame.
    	m_AttackBuyOn = false;
		m_AddArmyBuyOn = false;
		m_HiddenBuyOn = false;

		Vector2 fingerPos = Vector2.zero;
		Vector2 tempPos = Vector2.zero;
		Vector2 subPos = Vector2.zero;
		
		float kX = 0.0f;
		float kY = 0.0f;
		float k = 0.0f;
		
		if( Input.GetMouseButtonDown(0) == true )
		{
			Vector3 Pos = Input.mousePosition;
			
			// Converts mouse pixels to design units and flips y, because Input measures from the
			// bottom and GUI from the top. On 1600x960, mouse (772,564) becomes (386,282) and then
			// y 480-282 = 198, the attack icon's centre.
			float fPosX =  Pos.x * (800.0f / Screen.width);
			float fPosY =  Pos.y * (480.0f / Screen.height);
			fPosY = 480.0f - fPosY;
			
			kX = 386.0f;
			kY = 198.0f;
			
			fingerPos.x = fPosX;
			fingerPos.y = fPosY;
			
			tempPos.x = kX;
			tempPos.y = kY;
			
			subPos = tempPos - fingerPos;
			
			// Squared distance, compared with 43 squared (1849) to test a 43-unit circle without a
			// square root.
			k = subPos.x * subPos.x + subPos.y * subPos.y;
			
			if( k < 43.0f * 43.0f )
			{
				m_PickAttackPos.x = fPosX;
				m_PickAttackPos.y = fPosY;
				m_PickAttack = true;
			}

			// The icon circles at y 198, 276 and 357 are 78 and 81 apart with radius 43, so they
			// overlap. Testing in this order means a press in an overlap picks the upper item and
			// only one item is picked.
			if( m_PickAttack != true
			 && m_PickHidden != true )
			{
				kX = 386.0f;
				kY = 276.0f;
				
				tempPos.x = kX;
				tempPos.y = kY;
				
				subPos = tempPos - fingerPos;
				
				k = subPos.x * subPos.x + subPos.y * subPos.y;
				
				if( k < 43.0f * 43.0f )
				{
					m_PickAddArmyPos.x = fPosX;
					m_PickAddArmyPos.y = fPosY;
					
					m_PickAddArmy = true;
				}
			}

			if( m_PickAttack != true
			 && m_PickAddArmy != true)
			{
				kX = 386.0f;
				kY = 357.0f;
				
				tempPos.x = kX;
				tempPos.y = kY;
				
				subPos = tempPos - fingerPos;
				
				k = subPos.x * subPos.x + subPos.y * subPos.y;
				
				if( k < 43.0f * 43.0f )
				{
					m_PickHiddenPos.x = fPosX;
					m_PickHiddenPos.y = fPosY;
					
					m_PickHidden = true;
				}
			}
		}

		m_bButtonHover = false;
		if( Input.GetMouseButton(0) == true )
		{
			if( m_PickAttack == true )
			{
				Vector3 Pos = Input.mousePosition;
				
				float fPosX =  Pos.x * (800.0f / Screen.width);
				float fPosY =  Pos.y * (480.0f / Screen.height);
				fPosY = 480.0f - fPosY;
				
				m_PickAttackPos.x = fPosX;
				m_PickAttackPos.y = fPosY;
				
				// The attack buy spot is centred at (654,202). The other two are at (654,272) and
				// (654,357), each 268 units to the right of its icon.
				kX = 386.0f + 268.0f;
				kY = 198.0f + 4.0f;
				
				fingerPos.x = fPosX;
				fingerPos.y = fPosY;
				
				tempPos.x = kX;
				tempPos.y = kY;
				
				subPos = tempPos - fingerPos;
				
				k = subPos.x * subPos.x + subPos.y * subPos.y;

				if( k < 43.0f * 43.0f )
				{
					m_AttackBuyOn = true;
				}
			}

			if( m_PickAddArmy == true )
			{
				Vector3 Pos = Input.mousePosition;
				
				float fPosX =  Pos.x * (800.0f / Screen.width);
				float fPosY =  Pos.y * (480.0f / Screen.height);
				fPosY = 480.0f - fPosY;
				
				m_PickAddArmyPos.x = fPosX;
				m_PickAddArmyPos.y = fPosY;
				
				kX = 386.0f + 268.0f;
				kY = 276.0f - 4.0f;
				
				fingerPos.x = fPosX;
				fingerPos.y = fPosY;
				
				tempPos.x = kX;
				tempPos.y = kY;
				
				subPos = tempPos - fingerPos;
				
				k = subPos.x * subPos.x + subPos.y * subPos.y;

				if( k < 43.0f * 43.0f )
				{
					m_AddArmyBuyOn = true;
				}
			}

			if( m_PickHidden == true )
			{
				Vector3 Pos = Input.mousePosition;
				
				float fPosX =  Pos.x * (800.0f / Screen.width);
				float fPosY =  Pos.y * (480.0f / Screen.height);
				fPosY = 480.0f - fPosY;
				
				m_PickHiddenPos.x = fPosX;
				m_PickHiddenPos.y = fPosY;
				
				kX = 386.0f + 268.0f;
				kY = 357.0f;
				
				fingerPos.x = fPosX;
				fingerPos.y = fPosY;
				
				tempPos.x = kX;
				tempPos.y = kY;
				
				subPos = tempPos - fingerPos;
				
				k = subPos.x * subPos.x + subPos.y * subPos.y;

				if( k < 43.0f * 43.0f )
				{
					m_HiddenBuyOn = true;
				}
			}

			// Back-button area in design units, matching the rect OnGUI uses for the unhovered
			// button.
			Rect PrevButtonBox = new Rect(60, 417, 150, 50);
			Vector2 touch_pos = new Vector2(Input.mousePosition.x*m_vScreenScale.x, 480-(Input.mousePosition.y*m_vScreenScale.y) );
			if (PrevButtonBox.Contains(touch_pos))
			{
				m_bButtonHover = true;
			}
		}

		// On release, a purchase happens only if the pointer is within 43 units of the picked
		// item's buy spot. A release anywhere else drops the item without buying.
		if( Input.GetMouseButtonUp(0) == true )
		{
			if( m_PickAttack == true )
			{
				Vector3 Pos = Input.mousePosition;
				
				float fPosX =  Pos.x * (800.0f / Screen.width);
				float fPosY =  Pos.y * (480.0f / Screen.height);
				fPosY = 480.0f - fPosY;
				
				kX = 386.0f + 268.0f;
				kY = 198.0f + 4.0f;
				
				fingerPos.x = fPosX;
				fingerPos.y = fPosY;
				
				tempPos.x = kX;
				tempPos.y = kY;
				
				subPos = tempPos - fingerPos;
				
				k = subPos.x * subPos.x + subPos.y * subPos.y;
				
				if( k < 43.0f * 43.0f )
				{
					// With 400 points, one attack purchase raises the count by one, saves 250 as
					// the new points and persists both through WriteFile.
					if( m_AttackItemCost <= m_PointValue )
					{
						++m_AkItemCount;
						GMain gMain = GMain.GetInstance();
						gMain.PlayToButtonSound(GAME_SND.SND_BUTTON);
						gMain.SetAkItemCount(m_AkItemCount);
						
						m_PointValue -= m_AttackItemCost;
						gMain.SetSkillPoint(m_PointValue);
						
						gMain.WriteFile();
					}
					else
					{
						// Restarts the warning countdown, so the "not enough points" text blinks
						// for the next 4 seconds.
						m_TickTockPlayTime = 0.0f;
					}
				}
			}

			if( m_PickAddArmy == true )
			{
				Vector3 Pos = Input.mousePosition;
				
				float fPosX =  Pos.x * (800.0f / Screen.width);
				float fPosY =  Pos.y * (480.0f / Screen.height);
				fPosY = 480.0f - fPosY;
				
				kX = 386.0f + 268.0f;
				kY = 276.0f - 4.0f;
				
				fingerPos.x = fPosX;
				fingerPos.y = fPosY;
				
				tempPos.x = kX;
				tempPos.y = kY;
				
				subPos = tempPos - fingerPos;
				
				k = subPos.x * subPos.x + subPos.y * subPos.y;
				
				if( k < 43.0f * 43.0f )
				{
					if( m_AddArmyItemCost <= m_PointValue )
					{
						++m_AddArmyCount;
						GMain gMain = GMain.GetInstance();
						gMain.PlayToButtonSound(GAME_SND.SND_BUTTON);
						gMain.SetAAItemCount(m_AddArmyCount);
						
						m_PointValue -= m_AddArmyItemCost;
						gMain.SetSkillPoint(m_PointValue);
						
						gMain.WriteFile();
					}
					else
					{
						m_TickTockPlayTime = 0.0f;
					}
				}
			}

			if( m_PickHidden == true )
			{
				Vector3 Pos = Input.mousePosition;

				float fPosX =  Pos.x * (800.0f / Screen.width);
				float fPosY =  Pos.y * (480.0f / Screen.height);
				fPosY = 480.0f - fPosY;
				
				kX = 386.0f + 268.0f;
				kY = 357.0f;
				
				fingerPos.x = fPosX;
				fingerPos.y = fPosY;
				
				tempPos.x = kX;
				tempPos.y = kY;
				
				subPos = tempPos - fingerPos;
				
				k = subPos.x * subPos.x + subPos.y * subPos.y;
				
				if( k < 43.0f * 43.0f )
				{
					if( m_HiddenItemCost <= m_PointValue )
					{
						++m_HiddenCount;
						GMain gMain = GMain.GetInstance();
						gMain.PlayToButtonSound(GAME_SND.SND_BUTTON);
						gMain.SetHdItemCount(m_HiddenCount);
						
						m_PointValue -= m_HiddenItemCost;
						gMain.SetSkillPoint(m_PointValue);
						
						gMain.WriteFile();
					}
					else
					{
						m_TickTockPlayTime = 0.0f;
					}
				}
			}

			// All picks are cleared on every release, whether or not anything was bought.
			m_PickAttack = false;
			m_PickAddArmy = false;
			m_PickHidden = false;
		}

		// With a 0.6 cycle, the clock runs from 0 to just over 0.6 and wraps. OnGUI shows the
		// warning while it is below 0.3.
		m_CacCurrentTime += Time.deltaTime;
		if( m_TickTockCycle < m_CacCurrentTime )
		{
			m_CacCurrentTime = 0.0f;
		}

		// Clamped at 4 so the value stays small, and the warning stays hidden until the next
		// failed purchase resets it to 0.
		m_TickTockPlayTime += Time.deltaTime;
		if( m_TickTockPlayTime > 4.0f)
		{
			m_TickTockPlayTime = 4.0f;
		}

		// Example: after about 2.55 s the slide passes 204. Each later frame pins it at 204 and
		// adds to m_AddSubTime, and once that passes 1.5 both go back to 0.
		m_AddFingerPosXX += Time.deltaTime * 80.0f;
		if( 204.0f < m_AddFingerPosXX )
		{
			m_AddSubTime += Time.deltaTime;
			if( 1.5f < m_AddSubTime )
			{
				m_AddSubTime = 0.0f;
				m_AddFingerPosXX = 0.0f;
			}
			else
			{
				m_AddFingerPosXX = 204.0f;
			}
		}
		
		// On iPhone, leaving is triggered by a new first touch while more than one finger is down.
		// Other platforms use the Escape key.
		if( Application.platform  == RuntimePlatform.IPhonePlayer )
		{
			if( Input.touchCount > 1 )
			{
				
				Touch myTouch = Input.GetTouch(0);
				if( myTouch.phase == TouchPhase.Began)
				{
					if( GMain.GetInstance().m_isRandomStage == true )
					{
						Application.LoadLevel("Mainmenu");
					}
					else 
						Application.LoadLevel("StageSelect");
				}
				
			}
		}
		else
		{
		    if( Input.GetKeyDown("escape") ) 
		    {
				if( GMain.GetInstance().m_isRandomStage == true )
				{
					Application.LoadLevel("Mainmenu");
				}
				else 
					Application.LoadLevel("StageSelect");
            }
		
				// Resumes the background music that OnApplicationPause stopped, on the first key
				// press after the pause.
				if(m_bPause)
				{
					if(Input.anyKeyDown)
					{
						GMain.GetInstance().PlayToBGM(GMain.GetInstance().GetNowBGM());
						m_bPause	= false;
					}
				}
		}
	}


private void OnGUI()
	{
		// Design-unit matrix for the background; text sections add the extra font scale on top of
		// it and then switch back.
		GUI.matrix = m_uiMat;
		GUI.DrawTexture(new Rect(0, 0, 800, 480), m_BGImage, ScaleMode.StretchToFill);

		float fScaleFont = 1.6f;
		Color prevColor = GUI.color;

		Rect rectBound = new Rect(0, 0, 0, 0);
		// The text is drawn under an extra 1.6x scale, so layout positions are divided by
		// fScaleFont to land at their 800x480 spots; for example 680/1.6 = 425 puts the point
		// count at x 680.
		GUI.matrix = m_uiMat * Matrix4x4.Scale(new Vector3(fScaleFont,fScaleFont, 1));
		GUI.color = new Color(0.5f, 0.9f, 1.0f, 1.0f);

		rectBound.x = 680 / fScaleFont;
		rectBound.y = 77 / fScaleFont;
		rectBound.width = 160;
		rectBound.height = 28;
		m_LevelUIStyle.alignment = TextAnchor.UpperLeft;
		
		string pointCount = m_PointValue.ToString( );


		GUI.Label(rectBound,pointCount, m_LevelUIStyle);
		
		m_LevelUIStyle.alignment = TextAnchor.MiddleCenter;

		// Alpha alternates between 1 and 0 on the blink clock, and the label is drawn at all only
		// while the warning countdown is below 4.
		if( m_TickTockPlayTime < 4.0f )
		{
			if( m_CacCurrentTime < (m_TickTockCycle/2.0f))
			{
				GUI.color = new Color(1, 0, 1, 1.0f);
			}
			else
			{
				GUI.color = new Color(1, 0, 1, 0.0f);
			}


			rectBound.x = 364 / fScaleFont;
			rectBound.y = 116 / fScaleFont;
			rectBound.width = 160;
			rectBound.height = 28;
			GUI.Label(rectBound,m_strWarningMSG, m_LevelUIStyle);
		}

		GUI.matrix = m_uiMat;
		GUI.color = new Color(1.0f, 0.0f, 0.0f, 0.3f);
		// The hint bomb icon slides from x 192 to 396 as m_AddFingerPosXX goes from 0 to 204.
		rectBound.x = 192 + m_AddFingerPosXX;
		rectBound.y = 8;
		rectBound.width = 64;
		rectBound.height = 64;
		GUI.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
		GUI.DrawTexture(rectBound, m_BoomMark, ScaleMode.StretchToFill);

		// Once the slide passes 164, the hint shows the target ring and, below, the Buy label, as
		// if the icon had reached its spot.
		if( 92.0f + 72.0f < m_AddFingerPosXX )
		{
			GUI.color = new Color(0.5f, 0.9f, 1.0f, 1.0f);
			rectBound.x = 390;
			rectBound.y = -1;
			rectBound.width = 80;
			rectBound.height = 80;
			GUI.Label(rectBound, m_texTarget);
		}

		// m_AddSubTime stays 0 during the slide and grows during the hold, so the finger shows for
		// the whole slide and the first 0.8 s of the hold.
		if( m_AddSubTime < 0.8f )
		{
			GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			rectBound.x = 216 + m_AddFingerPosXX;
			rectBound.y = 24;
			rectBound.width = 64;
			rectBound.height = 64;
			GUI.Label(rectBound, m_texFinger);
		}

		GUI.matrix = m_uiMat * Matrix4x4.Scale(new Vector3(fScaleFont,fScaleFont, 1));
		if( 92.0f + 72.0f < m_AddFingerPosXX )
		{
			GUI.color = new Color(0.5f, 0.9f, 1.0f, 1.0f);
			rectBound.x = 445 / fScaleFont;
			rectBound.y = 12 / fScaleFont;
			rectBound.width = 60;
			rectBound.height = 28;
			GUI.Label(rectBound,m_strBuy, m_LevelUIStyle);
		}

		GUI.matrix = m_uiMat;

		GUI.color = new Color(1.0f, 0.0f, 0.0f, 0.5f);
		// A 120-unit ring drawn around the attack buy spot while a drag is held over it; the two
		// blocks below do the same for the other items.
		if( m_AttackBuyOn == true )
		{
			GUI.color = new Color(0.5f, 0.9f, 1.0f, 1.0f);
			rectBound.x = 386 + 206;
			rectBound.y = 198 - 60;
			rectBound.width = 120;
			rectBound.height = 120;
			GUI.DrawTexture(rectBound ,m_texTarget , ScaleMode.StretchToFill);
		}
		GUI.matrix = m_uiMat * Matrix4x4.Scale(new Vector3(fScaleFont,fScaleFont, 1));
		GUI.color = new Color(0.5f, 0.9f, 1.0f, 1.0f);
		
		rectBound.x = 270 / fScaleFont;
		rectBound.y = 173 / fScaleFont;
		rectBound.width = 40;
		rectBound.height = 28;
		GUI.Label(rectBound, m_AttackItemCost.ToString(), m_LevelUIStyle);
		
		GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		
		rectBound.x = 620 / fScaleFont;
		rectBound.y = 173 / fScaleFont;
		rectBound.width = 40;
		rectBound.height = 28;
		GUI.Label(rectBound, m_AkItemCount.ToString(), m_LevelUIStyle);
		GUI.matrix = m_uiMat;

		GUI.color = new Color(0.0f, 0.0f, 1.0f, 0.5f);
		if( m_AddArmyBuyOn == true )
		{
			GUI.color = new Color(0.5f, 0.9f, 1.0f, 1.0f);
			rectBound.x = 386 + 206;
			rectBound.y = 276 - 62;
			rectBound.width = 120;
			rectBound.height = 120;
			GUI.DrawTexture(rectBound ,m_texTarget , ScaleMode.StretchToFill);
		}
		GUI.matrix = m_uiMat * Matrix4x4.Scale(new Vector3(fScaleFont,fScaleFont, 1));
		GUI.color = new Color(0.5f, 0.9f, 1.0f, 1.0f);
		
		rectBound.x = 270 / fScaleFont;
		rectBound.y = 250 / fScaleFont;
		rectBound.width = 40;
		rectBound.height = 28;
		GUI.Label(rectBound, m_AddArmyItemCost.ToString(), m_LevelUIStyle);
		
		GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		
		rectBound.x = 620 / fScaleFont;
		rectBound.y = 250 / fScaleFont;
		rectBound.width = 40;
		rectBound.height = 28;
		GUI.Label(rectBound, m_AddArmyCount.ToString(), m_LevelUIStyle);
		GUI.matrix = m_uiMat;

		GUI.color = new Color(0.0f, 1.0f, 0.0f, 0.5f);
		if( m_HiddenBuyOn == true )
		{
			GUI.color = new Color(0.5f, 0.9f, 1.0f, 1.0f);
			rectBound.x = 386 + 206;
			rectBound.y = 357 - 61;
			rectBound.width = 120;
			rectBound.height = 120;
			GUI.DrawTexture(rectBound ,m_texTarget , ScaleMode.StretchToFill);
		}
		GUI.matrix = m_uiMat * Matrix4x4.Scale(new Vector3(fScaleFont,fScaleFont, 1));
		GUI.color = new Color(0.5f, 0.9f, 1.0f, 1.0f);
		
		rectBound.x = 270 / fScaleFont;
		rectBound.y = 334 / fScaleFont;
		rectBound.width = 40;
		rectBound.height = 28;
		GUI.Label(rectBound, m_HiddenItemCost.ToString(), m_LevelUIStyle);
		
		GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		
		rectBound.x = 622 / fScaleFont;
		rectBound.y = 334 / fScaleFont;
		rectBound.width = 40;
		rectBound.height = 28;
		GUI.Label(rectBound, m_HiddenCount.ToString(), m_LevelUIStyle);
		
		GUI.matrix = m_uiMat;
		GUI.color = prevColor;

		GUI.matrix = m_uiMat;
		
		// The picked item's icon, 140 units wide, drawn centred on the last pointer position
		// stored by Update.
		if( m_PickAttack == true )
		{
			rectBound.x = m_PickAttackPos.x - 140.0f * 0.5f;
			rectBound.y = m_PickAttackPos.y - 140.0f * 0.5f;
			rectBound.width = 140;
			rectBound.height = 140;
			GUI.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
			GUI.DrawTexture(rectBound ,m_BoomMark , ScaleMode.StretchToFill);
		}
		
		if( m_PickAddArmy == true )
		{
			rectBound.x = m_PickAddArmyPos.x - 140.0f * 0.5f;
			rectBound.y = m_PickAddArmyPos.y - 140.0f * 0.5f;
			rectBound.width = 140;
			rectBound.height = 140;
			GUI.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
			GUI.DrawTexture(rectBound ,m_AirArmyMark , ScaleMode.StretchToFill);
		}
		
		if( m_PickHidden == true )
		{
			rectBound.x = m_PickHiddenPos.x - 140.0f * 0.5f;
			rectBound.y = m_PickHiddenPos.y - 140.0f * 0.5f;
			rectBound.width = 140;
			rectBound.height = 140;
			GUI.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
			GUI.DrawTexture(rectBound ,m_NuclearMark , ScaleMode.StretchToFill);
		}

		GUI.color = prevColor;

		#region 뒤로이동 버튼

		// Moves the button 10 units left while the hover flag from Update is set, as a pressed
		// effect.
		int iMovePos;
		if( m_bButtonHover == true )
			iMovePos = 50;
		else
			iMovePos = 60;
		// The button has no text; its picture is drawn by the label just after it, 10 units
		// further right. A click plays the button sound and leaves the scene the same way as
		// Escape does.
		if (GUI.Button(new Rect(iMovePos,417,150,50),"",m_PrevButtonGUIStyle))
		{
			GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);


			
			if( GMain.GetInstance().m_isRandomStage == true )
			{
				Application.LoadLevel("Mainmenu");
			}
			else 
				Application.LoadLevel("StageSelect");
		
		}
		GUI.Label(new Rect(iMovePos+10,417,150,50), m_texPrevTex);

		#endregion

	}


		private void OnApplicationPause(bool pause) 
		{
			// Only Android stops the music on pause; the m_bPause flag set here is read by the key
			// check in Update to start it again.
			if(Application.platform == RuntimePlatform.Android)
			{
				if(pause)
				{
					GMain.GetInstance().StopToBGM();
					m_bPause	= true;
				}
			}
		}
	
	
}
