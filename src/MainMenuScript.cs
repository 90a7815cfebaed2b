/*
 * Draws and runs the main menu on a fixed 800 by 480 canvas, with seven image buttons stacked down
 * the right edge that load other scenes or open popups on this GameObject. Start loads the
 * background and, through ResetLanguage, the per-language button textures into the button styles;
 * OnGUI reads those textures for button sizes. The onPopup, onOptionPopup and onNetworkMsgPopup
 * flags are shared with the popup scripts, and while any is set OnGUI draws plain images that
 * cannot be clicked. Update turns the back input into closing options or opening the exit box.
 */
using UnityEngine;

/// <summary>
/// With this attribute Awake, Start and OnGUI also run in the editor, which is why component
/// creation, sound setup and BGM playback are guarded by Application.isPlaying.
/// </summary>
[ExecuteInEditMode()]

public class MainMenuScript : MonoBehaviour {

	/// <summary>
	/// OnGUI draws this string in the lower right of the canvas through VersionStyle.
	/// </summary>
	public string m_strVersion = "v1.0.0";

	private Texture2D m_BGImage;
	private Texture2D m_GradeMarkImg;
	/// <summary>
	/// Set by OnApplicationPause on Android and cleared in Update once a key press has restarted
	/// the BGM.
	/// </summary>
	private bool      m_bPause;

	[HideInInspector]
	public GUIStyle MissionButtonStyle;
	/// <summary>
	/// Each normal image also sets its button's size: OnGUI uses its width and height for the
	/// rectangle in both the clickable and the locked branch.
	/// </summary>
	private Texture2D m_MissionNormalImg;
	private Texture2D m_MissionHoverImg;
	private Texture2D m_MissionActiveImg;
	
	[HideInInspector]
	public GUIStyle QuickButtonStyle;
	private Texture2D m_QuickNormalImg;
	private Texture2D m_QuickHoverImg;
	private Texture2D m_QuickActiveImg;
	
	[HideInInspector]
	public GUIStyle OptionButtonStyle;
	private Texture2D m_OptionNormalImg;
	private Texture2D m_OptionHoverImg;
	private Texture2D m_OptionActiveImg;
	
	[HideInInspector]
	public GUIStyle HelpButtonStyle;
	private Texture2D m_HelpNormalImg;
	private Texture2D m_HelpHoverImg;
	private Texture2D m_HelpActiveImg;
	
	[HideInInspector]
	public GUIStyle ExitButtonStyle;
	private Texture2D m_ExitNormalImg;
	private Texture2D m_ExitHoverImg;
	private Texture2D m_ExitActiveImg;

	[HideInInspector]
	public GUIStyle StoreButtonStyle;
	private Texture2D m_StoreNormalImg;
	private Texture2D m_StoreHoverImg;
	private Texture2D m_StoreActiveImg;
	
	[HideInInspector]
	public GUIStyle RankingButtonStyle;
	private Texture2D m_RankingNormalImg;
	private Texture2D m_RankingHoverImg;
	private Texture2D m_RankingActiveImg;

	private GUIStyle VersionStyle;

	/// <summary>
	/// Set when the exit button or the back input enables MessageBoxScript; while true the exit
	/// image shows its hover state and no button takes clicks.
	/// </summary>
	public bool onPopup;
	/// <summary>
	/// Set by the ranking button; while true the ranking image is highlighted and the menu is
	/// locked.
	/// </summary>
	public bool onNetworkMsgPopup;
	/// <summary>
	/// Set by the option button and cleared by the back input in Update when no inner option popup
	/// is open.
	/// </summary>
	public bool onOptionPopup;
	/// <summary>
	/// Copy of the language index taken in ResetLanguage; 0 and 1 select texture sets, and only 0
	/// also shows the grade mark image.
	/// </summary>
	private int m_iLanguage;

	void Awake()
	{
		GMain.GetInstance();
		
		// OptionPopupScript is added only in play mode, so the GetComponent calls for it in OnGUI
		// and Update find it; MessageBoxScript, NetworkMsgScript and ResetPopupScript must already
		// be on this GameObject, since GetComponent returns null otherwise.
		if(Application.isPlaying)
		{
			//オプションスクリプトの追加
			gameObject.AddComponent<OptionPopupScript>();
		}
	}
	
	void Start ()
	{
		// Paths are relative to a Resources folder, and a missing asset yields null.
		m_BGImage = (Texture2D)Resources.Load("Background/main", typeof(Texture2D));
		m_GradeMarkImg = (Texture2D)Resources.Load("Background/all", typeof(Texture2D));

		{
			// Lower-right anchoring in the 780 by 470 label rectangle leaves a 20 by 10 margin
			// inside the 800 by 480 canvas.
			VersionStyle = new GUIStyle();
			VersionStyle.alignment = TextAnchor.LowerRight;
			VersionStyle.normal.textColor = Color.white;
		}

		//言語切り替え
		ResetLanguage();

		//スタティック変数は最初だけ初期化
		if(Application.isPlaying && false == GMain.GetInstance().GetSoundInit())
		{
			//BGM追加
			GameObject l_AudioObj = new GameObject();
			// These objects are built only while GetSoundInit reports false, and DontDestroyOnLoad
			// keeps them alive through the LoadLevel calls in OnGUI, so that check is what keeps a
			// return to the menu from adding more.
			l_AudioObj.AddComponent<AudioSource>();
			l_AudioObj.audio.playOnAwake = false;
			l_AudioObj.audio.loop = true;
			l_AudioObj.name = "Sound BGM";
			DontDestroyOnLoad(l_AudioObj);
			
			//SEオブジェクト生成
			GameObject l_ButtonAudioObj = new GameObject();
			l_ButtonAudioObj.AddComponent<AudioSource>();
			l_ButtonAudioObj.audio.playOnAwake = false;
			l_ButtonAudioObj.audio.loop = false;
			l_ButtonAudioObj.name = "Sound Button";
			DontDestroyOnLoad(l_ButtonAudioObj);

			GMain.GetInstance().InitSound(ref l_AudioObj, ref l_ButtonAudioObj);
		}

		// Runs on every Start, unlike the one-time setup above.
		GMain.GetInstance().ResetEffectSound();

		if(Application.isPlaying)
		{
			GMain.GetInstance().PlayToBGM(GAME_SND.SND_BGM5);
		}

		//ランダムステージの情報初期化
		GMain.GetInstance().GetRandStageInfo().Reset();	
	}

	void OnGUI ()
	{
		// Scales every GUI call from the 800 by 480 layout to the real screen; at 1600 by 960 both
		// factors are 2, so the background rect fills the screen, and other aspect ratios stretch
		// because x and y scale separately.
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 800f, Screen.height / 480f, 1f));

		Rect l_rect = new Rect(0, 0, 800, 480);
		GUI.DrawTexture(l_rect, m_BGImage, ScaleMode.StretchToFill);

		if(m_iLanguage == 0)
		{
			// Top-left position in canvas units, only for language 0.
			GUI.DrawTexture(new Rect(10,10,99,117),m_GradeMarkImg);
		}
		GUI.Label (new Rect(0,0,780,470), m_strVersion, VersionStyle);

		// Buttons are right-aligned to x 780 and stacked from y 18 every 62 units, so the seven
		// tops fall at 18, 80, 142, 204, 266, 328 and 390; both branches advance in the same order
		// so the images stay where the buttons were.
		float l_fButtonSpace = 62;
		float l_fButtonPosX = 780;
		float l_fButtonPosY = 18;

		//ポップアップウィンドウが開いている間はボタンは無効
		if(onPopup || onOptionPopup || onNetworkMsgPopup)
		{
			// This branch draws textures instead of buttons, so nothing reacts to clicks; only the
			// button whose popup is open switches to its hover image.
			GUI.DrawTexture( new Rect(l_fButtonPosX - m_MissionNormalImg.width, l_fButtonPosY, m_MissionNormalImg.width, m_MissionNormalImg.height), m_MissionNormalImg);
			l_fButtonPosY += l_fButtonSpace;
			GUI.DrawTexture( new Rect(l_fButtonPosX - m_QuickNormalImg.width,   l_fButtonPosY, m_QuickNormalImg.width,   m_QuickNormalImg.height),   m_QuickNormalImg);
			l_fButtonPosY += l_fButtonSpace;
			GUI.DrawTexture( new Rect(l_fButtonPosX - m_OptionNormalImg.width,l_fButtonPosY, m_OptionNormalImg.width,m_OptionNormalImg.height),(!onOptionPopup ? m_OptionNormalImg : m_OptionHoverImg) );
			l_fButtonPosY += l_fButtonSpace;
			GUI.DrawTexture( new Rect(l_fButtonPosX - m_StoreNormalImg.width,l_fButtonPosY, m_StoreNormalImg.width,m_StoreNormalImg.height),m_StoreNormalImg);
			l_fButtonPosY += l_fButtonSpace;
			GUI.DrawTexture( new Rect(l_fButtonPosX - m_RankingNormalImg.width,l_fButtonPosY, m_RankingNormalImg.width,m_RankingNormalImg.height), (!onNetworkMsgPopup ? m_RankingNormalImg : m_RankingHoverImg));
			l_fButtonPosY += l_fButtonSpace;
			GUI.DrawTexture( new Rect(l_fButtonPosX - m_HelpNormalImg.width,l_fButtonPosY, m_HelpNormalImg.width,m_HelpNormalImg.height),m_HelpNormalImg);
			l_fButtonPosY += l_fButtonSpace;
			GUI.DrawTexture( new Rect(l_fButtonPosX - m_ExitNormalImg.width,l_fButtonPosY, m_ExitNormalImg.width,m_ExitNormalImg.height),(!onPopup ? m_ExitNormalImg : m_ExitHoverImg));
		}
		else
		{
			//ミッションボタン
			if(GUI.Button(new Rect(
			l_fButtonPosX - m_MissionNormalImg.width,l_fButtonPosY, 
			m_MissionNormalImg.width,m_MissionNormalImg.height),
			string.Empty,
			MissionButtonStyle)
			        ) 
			{
				// Keeps the clicked button highlighted by giving its hover state the hover image;
				// ButtonImgReset restores the normal one.
				MissionButtonStyle.hover.background = m_MissionHoverImg;
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
				// Stage select gets false here, while quick start and the store both set true.
				GMain.GetInstance().m_isRandomStage = false;
				Application.LoadLevel("StageSelect");
			}
			l_fButtonPosY += l_fButtonSpace;

			//クイックスタートボタン
			if(GUI.Button(new Rect(
			l_fButtonPosX - m_QuickNormalImg.width,l_fButtonPosY, 
			m_QuickNormalImg.width,m_QuickNormalImg.height),
			string.Empty,
			QuickButtonStyle)
			        ) 
			{
				QuickButtonStyle.hover.background = m_QuickHoverImg;
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
				GMain.GetInstance().m_isRandomStage = true;
				Application.LoadLevel("RandomSelectMenu");

			}
			l_fButtonPosY += l_fButtonSpace;

			//オプションボタン
			if(GUI.Button(new Rect(
			l_fButtonPosX - m_OptionNormalImg.width,l_fButtonPosY, 
			m_OptionNormalImg.width,m_OptionNormalImg.height),
			string.Empty,
			OptionButtonStyle)
			        ) 
			{
				OptionButtonStyle.hover.background = m_OptionHoverImg;
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
				// Enabling OptionPopupScript shows the options, and the flag locks the buttons
				// from the next OnGUI pass.
				this.GetComponent<OptionPopupScript>().enabled = true;
				onOptionPopup = true;
			}
			l_fButtonPosY += l_fButtonSpace;

			if(GUI.Button(new Rect(
			l_fButtonPosX - m_StoreNormalImg.width,l_fButtonPosY, 
			m_StoreNormalImg.width,m_StoreNormalImg.height),
			string.Empty,
			StoreButtonStyle)
			        ) 
			{
				StoreButtonStyle.hover.background = m_StoreHoverImg;
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
				GMain.GetInstance().m_isRandomStage = true;
				Application.LoadLevel("SkillStore");  

			}
			l_fButtonPosY += l_fButtonSpace;

			//ランキングボタン
			if(GUI.Button(new Rect(
				l_fButtonPosX - m_RankingNormalImg.width,l_fButtonPosY, 
				m_RankingNormalImg.width,m_RankingNormalImg.height),
			              string.Empty,
			              RankingButtonStyle)
			   ) 
			{
				RankingButtonStyle.hover.background = m_RankingHoverImg;
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

				// On iPhone NetworkMsgScript opens the ranking page directly, elsewhere the script
				// is only enabled; both paths set the flag that locks the menu.
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					this.GetComponent<NetworkMsgScript>().RankingPage();
				}
				else
				{
					this.GetComponent<NetworkMsgScript>().enabled = true;
				}
				onNetworkMsgPopup = true;
			}
			l_fButtonPosY += l_fButtonSpace;
	
			//ヘルプボタン
			if(GUI.Button(new Rect(
				l_fButtonPosX - m_HelpNormalImg.width,l_fButtonPosY, 
				m_HelpNormalImg.width,m_HelpNormalImg.height),
			              string.Empty,
			              HelpButtonStyle)
			   ) 
			{
				HelpButtonStyle.hover.background = m_HelpHoverImg;
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
				Application.LoadLevel("Company"); 
			}
			l_fButtonPosY += l_fButtonSpace;

			//終了ボタン
			if(GUI.Button(new Rect(
				l_fButtonPosX - m_ExitNormalImg.width,l_fButtonPosY, 
				m_ExitNormalImg.width,m_ExitNormalImg.height),
			              string.Empty,
			              ExitButtonStyle)
			   ) 
			{
				ExitButtonStyle.hover.background = m_ExitHoverImg;
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
				// Exit does not quit here: it enables MessageBoxScript and sets onPopup, leaving
				// the choice to that box.
				this.GetComponent<MessageBoxScript>().enabled = true;
				onPopup = true;
			}
		}
	}


	/// <summary>
	/// Puts every hover background back to its normal image, undoing the click highlight; Update
	/// calls it on each back input before changing popups.
	/// </summary>
	public void ButtonImgReset()
	{
		MissionButtonStyle.hover.background = m_MissionNormalImg;
		QuickButtonStyle.hover.background   = m_QuickNormalImg;
		OptionButtonStyle.hover.background  = m_OptionNormalImg;
		StoreButtonStyle.hover.background   = m_StoreNormalImg;
		RankingButtonStyle.hover.background = m_RankingNormalImg;
		HelpButtonStyle.hover.background    = m_HelpNormalImg;
		ExitButtonStyle.hover.background    = m_ExitNormalImg;
	}

	/// <summary>
	/// Reads the language from GMain and reloads all seven texture sets into their fields and
	/// styles. Only 0 and 1 assign textures, and OnGUI reads their sizes, so one of those branches
	/// must have run before the first OnGUI.
	/// </summary>
	public void ResetLanguage()
	{
		m_iLanguage = GMain.GetInstance().GetLanguage();

		//日本語
		if(m_iLanguage == 0)
		{
			m_MissionNormalImg = (Texture2D)Resources.Load("MenuImage/mission01");
			m_MissionHoverImg = (Texture2D)Resources.Load("MenuImage/mission02");
			m_MissionActiveImg = (Texture2D)Resources.Load("MenuImage/mission03");
			// Hover is set to the normal image so hovering shows no change; the hover image
			// appears only after a click or while a popup is open.
			MissionButtonStyle.normal.background  = m_MissionNormalImg;
			MissionButtonStyle.hover.background   = m_MissionNormalImg;
			MissionButtonStyle.active.background  = m_MissionActiveImg;
			
			m_QuickNormalImg = (Texture2D)Resources.Load("MenuImage/quick_start01");
			m_QuickHoverImg = (Texture2D)Resources.Load("MenuImage/quick_start02");
			m_QuickActiveImg = (Texture2D)Resources.Load("MenuImage/quick_start03");
			QuickButtonStyle.normal.background    = m_QuickNormalImg;
			QuickButtonStyle.hover.background     = m_QuickNormalImg;
			QuickButtonStyle.active.background    = m_QuickActiveImg;
			
			m_OptionNormalImg = (Texture2D)Resources.Load("MenuImage/option01");
			m_OptionHoverImg = (Texture2D)Resources.Load("MenuImage/option02");
			m_OptionActiveImg = (Texture2D)Resources.Load("MenuImage/option03");
			OptionButtonStyle.normal.background   = m_OptionNormalImg;
			OptionButtonStyle.hover.background    = m_OptionNormalImg;
			OptionButtonStyle.active.background   = m_OptionActiveImg;
			
			m_StoreNormalImg = (Texture2D)Resources.Load("MenuImage/armory01");
			m_StoreHoverImg = (Texture2D)Resources.Load("MenuImage/armory02");
			m_StoreActiveImg = (Texture2D)Resources.Load("MenuImage/armory03");
			StoreButtonStyle.normal.background    = m_StoreNormalImg;
			StoreButtonStyle.hover.background     = m_StoreNormalImg;
			StoreButtonStyle.active.background    = m_StoreActiveImg;
			
			m_RankingNormalImg = (Texture2D)Resources.Load("MenuImage/ranking01");
			m_RankingHoverImg = (Texture2D)Resources.Load("MenuImage/ranking02");
			m_RankingActiveImg = (Texture2D)Resources.Load("MenuImage/ranking03");
			RankingButtonStyle.normal.background    = m_RankingNormalImg;
			RankingButtonStyle.hover.background     = m_RankingNormalImg;
			RankingButtonStyle.active.background    = m_RankingActiveImg;
			
			m_HelpNormalImg = (Texture2D)Resources.Load("MenuImage/help01");
			m_HelpHoverImg = (Texture2D)Resources.Load("MenuImage/help02");
			m_HelpActiveImg = (Texture2D)Resources.Load("MenuImage/help03");
			HelpButtonStyle.normal.background     = m_HelpNormalImg;
			HelpButtonStyle.hover.background      = m_HelpNormalImg;
			HelpButtonStyle.active.background     = m_HelpActiveImg;
			
			m_ExitNormalImg = (Texture2D)Resources.Load("MenuImage/exit01");
			m_ExitHoverImg = (Texture2D)Resources.Load("MenuImage/exit02");
			m_ExitActiveImg = (Texture2D)Resources.Load("MenuImage/exit03");
			ExitButtonStyle.normal.background     = m_ExitNormalImg;
			ExitButtonStyle.hover.background      = m_ExitNormalImg;
			ExitButtonStyle.active.background     = m_ExitActiveImg;
		}
		//英語
		else if(m_iLanguage == 1)
		{
			// English set, with the same three-state layout as the language 0 set.
			m_MissionNormalImg = (Texture2D)Resources.Load("MenuImage/main_en_Scenario mode00");
			m_MissionHoverImg = (Texture2D)Resources.Load("MenuImage/main_en_Scenario mode01");
			m_MissionActiveImg = (Texture2D)Resources.Load("MenuImage/main_en_Scenario mode02");
			MissionButtonStyle.normal.background  = m_MissionNormalImg;
			MissionButtonStyle.hover.background   = m_MissionNormalImg;
			MissionButtonStyle.active.background  = m_MissionActiveImg;
			
			m_QuickNormalImg = (Texture2D)Resources.Load("MenuImage/main_en_Random mode00");
			m_QuickHoverImg = (Texture2D)Resources.Load("MenuImage/main_en_Random mode01");
			m_QuickActiveImg = (Texture2D)Resources.Load("MenuImage/main_en_Random mode02");
			QuickButtonStyle.normal.background    = m_QuickNormalImg;
			QuickButtonStyle.hover.background     = m_QuickNormalImg;
			QuickButtonStyle.active.background    = m_QuickActiveImg;
			
			m_OptionNormalImg = (Texture2D)Resources.Load("MenuImage/main_en_Preferences00");
			m_OptionHoverImg = (Texture2D)Resources.Load("MenuImage/main_en_Preferences01");
			m_OptionActiveImg = (Texture2D)Resources.Load("MenuImage/main_en_Preferences02");
			OptionButtonStyle.normal.background   = m_OptionNormalImg;
			OptionButtonStyle.hover.background    = m_OptionNormalImg;
			OptionButtonStyle.active.background   = m_OptionActiveImg;
			
			m_StoreNormalImg = (Texture2D)Resources.Load("MenuImage/main_en_Weapons00");
			m_StoreHoverImg = (Texture2D)Resources.Load("MenuImage/main_en_Weapons01");
			m_StoreActiveImg = (Texture2D)Resources.Load("MenuImage/main_en_Weapons02");
			StoreButtonStyle.normal.background    = m_StoreNormalImg;
			StoreButtonStyle.hover.background     = m_StoreNormalImg;
			StoreButtonStyle.active.background    = m_StoreActiveImg;
			
			m_RankingNormalImg = (Texture2D)Resources.Load("MenuImage/ui_main_Ranking00_e");
			m_RankingHoverImg = (Texture2D)Resources.Load("MenuImage/ui_main_Ranking01_e");
			m_RankingActiveImg = (Texture2D)Resources.Load("MenuImage/ui_main_Ranking02_e");
			RankingButtonStyle.normal.background    = m_RankingNormalImg;
			RankingButtonStyle.hover.background     = m_RankingNormalImg;
			RankingButtonStyle.active.background    = m_RankingActiveImg;
			
			m_HelpNormalImg = (Texture2D)Resources.Load("MenuImage/main_en_Help00");
			m_HelpHoverImg = (Texture2D)Resources.Load("MenuImage/main_en_Help01");
			m_HelpActiveImg = (Texture2D)Resources.Load("MenuImage/main_en_Help02");
			HelpButtonStyle.normal.background     = m_HelpNormalImg;
			HelpButtonStyle.hover.background      = m_HelpNormalImg;
			HelpButtonStyle.active.background     = m_HelpActiveImg;
			
			m_ExitNormalImg = (Texture2D)Resources.Load("MenuImage/main_en_Exit00");
			m_ExitHoverImg = (Texture2D)Resources.Load("MenuImage/main_en_Exit01");
			m_ExitActiveImg = (Texture2D)Resources.Load("MenuImage/main_en_Exit02");
			ExitButtonStyle.normal.background     = m_ExitNormalImg;
			ExitButtonStyle.hover.background      = m_ExitNormalImg;
			ExitButtonStyle.active.background     = m_ExitActiveImg;
		}
		//ドイツ語
		else if(m_iLanguage == 2)
		{
		}
	}

	//更新処理
	void Update()
	{
		// On iPhone a touch with more than one finger whose first touch has just begun serves as
		// the back input; the handling below matches the Escape branch.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (Input.touchCount > 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{	
					ButtonImgReset();
					
					//オプション表示中は戻る
					if(onOptionPopup)
					{
						//オプション内の戻るボタンが効く
						if(this.GetComponent<OptionPopupScript>().onPopup)
						{
							// With the inner option popup open, back closes only that popup by
							// disabling ResetPopupScript and clearing OptionPopupScript's flag, so
							// the options stay open.
							this.GetComponent<ResetPopupScript>().enabled = false;
							this.GetComponent<OptionPopupScript>().onPopup = false;
						}
						else
						{
							// Otherwise the options close and the menu buttons unlock.
							this.GetComponent<OptionPopupScript>().enabled = false;
							onOptionPopup = false;
						}
					}
					else
					{
						//終了のポップアップを表示
						this.GetComponent<MessageBoxScript>().enabled = true;
						// Outside the options, back opens the exit box, even if it is already
						// showing.
						onPopup = true;
					}
				}
			}
		}
		//それ以外のターゲット
		else
		{
			// Every platform other than iPhone, Android included, takes this branch; on Android
			// the back button arrives as Escape.
			if(Input.GetKeyDown("escape"))
			{
				ButtonImgReset();
				
				//オプション表示中は戻る
				if(onOptionPopup)
				{
					//オプション内の戻るボタンが効く
					if(this.GetComponent<OptionPopupScript>().onPopup)
					{
						this.GetComponent<ResetPopupScript>().enabled = false;
						this.GetComponent<OptionPopupScript>().onPopup = false;
					}
					else
					{
						this.GetComponent<OptionPopupScript>().enabled = false;
						onOptionPopup = false;
					}
				}
				else
				{
					//終了のポップアップを表示
					this.GetComponent<MessageBoxScript>().enabled = true;
					onPopup = true;
				}
			}

			// After an Android pause, the first key press restarts the BGM that GMain reports as
			// current.
			if(m_bPause && Input.anyKeyDown)
			{
				GMain.GetInstance().PlayToBGM(GMain.GetInstance().GetNowBGM());
				m_bPause = false;
			}
		}
	}

	/// <summary>
	/// Only Android pauses are handled, and resuming does nothing here; the music returns in Update
	/// on the next key press.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(pause)
			{
				GMain.GetInstance().StopToBGM();

				m_bPause = true;
			}
		}
	}
}
