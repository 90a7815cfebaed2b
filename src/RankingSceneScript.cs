/*
 * Shows an online ranking table on an 800×480 design canvas scaled to the screen, plus a tab bar
 * and a back button that returns to the main menu. When GMain reports server access, Start first
 * uploads the player's level and points, then downloads the ranking array, finds the player's
 * position in it and loads one level icon per entry. OnGUI redraws the table every frame from that
 * array, using m_TopOrUserList to choose between the first ten rows and a window around the
 * player's own row. Update only turns input into the back-button hover flag and the return to the
 * main menu, and OnApplicationPause pairs with it to stop and resume the background music on
 * Android.
 */
using UnityEngine;
using System;
using BrateBex.Ranking.Prilevik.CommGame2Prilevik;

public class RankingSceneScript : MonoBehaviour {

	/// <summary>
	/// m_uiMat maps design coordinates (800×480) to the real screen; m_OldMat keeps the caller's
	/// GUI.matrix so OnGUI can restore it at the end.
	/// </summary>
	Matrix4x4 m_OldMat, m_uiMat;

	Texture2D bgImage;

	BrateBex.Ranking.Prilevik.CommGame2Prilevik.UserRankingInfo[] userRankingInfos;
	/// <summary>
	/// Result of the last GetRankingInfo call. It keeps 100u when no request is made, and OnGUI
	/// prints it in the connection error label whenever it differs from Execute_Success.
	/// </summary>
	uint m_GetInfoOK = 100u;

	GUIStyle m_TextStyle;

	Texture2D[] m_imgRankList;
	Texture2D m_imgRank;

	bool m_bButtonHover;
	GUIStyle m_NextButtonGUIStyle;

	/// <summary>
	/// True shows at most ten rows from the top; false shows rows starting a few places above the
	/// player. It is kept in step with m_iTabIndex by the tab buttons.
	/// </summary>
	bool m_TopOrUserList = true;
	Texture2D m_imgNextButtonText;
	
	GUIStyle m_Tab1GUIStyle, m_Tab2GUIStyle;
	Texture2D m_imgTab1_On, m_imgTab1_Off;
	Texture2D m_imgTab2_On, m_imgTab2_Off;
	int		m_iTabIndex;

	Vector2 m_vScreenScale;
	bool	m_bPause;
	/// <summary>
	/// Zero-based index of the player's entry in userRankingInfos; it equals the array length when
	/// the player's ID is not found.
	/// </summary>
	int m_iMyRank;

	void Start () {
		m_uiMat = Matrix4x4.Scale (new Vector3 (Screen.width / 800f, Screen.height / 480f, 1.0f));
		bgImage = (Texture2D)Resources.Load("Ranking/ui_Ranking_bg",typeof(Texture2D));

		// Falls back to a 1×1 white texture so the background and the divider line can still be
		// drawn when the resource is missing.
		if(!bgImage)
		{
			bgImage = new Texture2D(1, 1);
			bgImage.SetPixel(0, 0, Color.white);
			bgImage.Apply();
		}

		m_TextStyle = new GUIStyle();
		m_TextStyle.normal.textColor = Color.white;
		m_TextStyle.font = (Font)Resources.Load("Fonts/MALGUN",typeof(Font));
		m_TextStyle.alignment = TextAnchor.MiddleCenter;
		m_bButtonHover = false;

		m_Tab1GUIStyle = new GUIStyle ();
		m_Tab2GUIStyle = new GUIStyle ();

		m_NextButtonGUIStyle = new GUIStyle();

		m_imgTab1_On = (Texture2D)Resources.Load("Ranking/ui_Ranking_bg_TOP-10_01");
		m_imgTab1_Off = (Texture2D)Resources.Load("Ranking/ui_Ranking_bg_TOP-10_00");
		m_imgTab2_On = (Texture2D)Resources.Load("Ranking/ui_Ranking_bg_MYRANK-10_01");
		m_imgTab2_Off = (Texture2D)Resources.Load("Ranking/ui_Ranking_bg_MYRANK-10_00");

		m_NextButtonGUIStyle.normal.background = (Texture2D)Resources.Load("Background/ui_previous_button01_c");
		m_NextButtonGUIStyle.hover.background = (Texture2D)Resources.Load("Background/ui_previous_button01_a");
		m_NextButtonGUIStyle.active.background = (Texture2D)Resources.Load("Background/ui_previous_button01_a");

		m_Tab1GUIStyle.normal.background = m_imgTab1_Off;
		m_Tab1GUIStyle.hover.background = m_imgTab1_Off;
		m_Tab1GUIStyle.active.background = m_imgTab1_Off;

		m_Tab2GUIStyle.normal.background = m_imgTab2_Off;
		m_Tab2GUIStyle.hover.background = m_imgTab2_Off;
		m_Tab2GUIStyle.active.background = m_imgTab2_Off;


		m_imgNextButtonText = (Texture2D)Resources.Load("Background/ui_main_button01_e");

		m_vScreenScale = GMain.GetInstance ().GetScreenScale ();
		
		m_bPause = false;

		// The upload runs before the request, so the downloaded list already holds the player's
		// new score.
		if (GMain.GetInstance ().GetServerAccessState ()) {
			NetWork_UpdateRankingData ();		
			NetWork_RequestRankingInfo ();
		}

		// Builds one icon per ranking entry in array order; OnGUI looks icons up by that same
		// index, so the two arrays must stay the same length.
		if (m_GetInfoOK == (uint)Result.Execute_Success && userRankingInfos !=null) {
			m_imgRankList = new Texture2D[userRankingInfos.Length];
			int i = 0;
						foreach (BrateBex.Ranking.Prilevik.CommGame2Prilevik.UserRankingInfo info in userRankingInfos) {
								m_imgRankList [i++] = (Texture2D)Resources.Load (
					GMain.GetInstance().GetLevelImgPath((int)info.Level), 
					typeof(Texture2D));
						}
				}
			
	}

	void NetWork_UpdateRankingData()
	{
		SecondWorldWar skyWorld = SecondWorldWar.Instance;
		BrateBex.Ranking.Prilevik.CommGame2Prilevik.UserRankingInfo rankingInfo = new BrateBex.Ranking.Prilevik.CommGame2Prilevik.UserRankingInfo ();
		rankingInfo.UserInfo = new BrateBex.Ranking.Prilevik.CommGame2Prilevik.UserInfo ();

		rankingInfo.UserInfo.UserID = GMain.GetInstance ().m_MyUniqueID;
		// Points sent are the skill points plus weighted item counts, e.g. 2 Ak items and 1 AA
		// item add 2×150 + 1×300 = 600. Convert.ToUInt32 throws on a negative value.
		int levelPoint = GMain.GetInstance ().GetLevelPoint ();
		int skillPoint = GMain.GetInstance ().GetSkillPoint ();
		skillPoint += GMain.GetInstance ().GetGameInfo ().m_iAkItemCount * 150;
		skillPoint += GMain.GetInstance ().GetGameInfo ().m_iAAItemCount * 300;
		skillPoint += GMain.GetInstance ().GetGameInfo ().m_iHdItemCount * 900;
		rankingInfo.Level = Convert.ToUInt32 (levelPoint);
		rankingInfo.Point = Convert.ToUInt32 (skillPoint);

		uint GetInfoOK = skyWorld.UpdateRankingData (rankingInfo);

		// One retry on failure; the result of the retry is not used.
		if(GetInfoOK != (uint)Result.Execute_Success)
		{
			GetInfoOK = skyWorld.UpdateRankingData (rankingInfo);
		}
	}


	void NetWork_RequestRankingInfo()
	{
		SecondWorldWar skyWorld = SecondWorldWar.Instance;
		
		BrateBex.Ranking.Prilevik.CommGame2Prilevik.UserInfo userInfo = new BrateBex.Ranking.Prilevik.CommGame2Prilevik.UserInfo ();
		userInfo.UserID = GMain.GetInstance ().m_MyUniqueID;


		m_GetInfoOK = skyWorld.GetRankingInfo (userInfo, ref userRankingInfos);
		
		// Retries once; whatever the second call returns is what OnGUI later tests.
		if (m_GetInfoOK != (uint)Result.Execute_Success) {
			m_GetInfoOK = skyWorld.GetRankingInfo (userInfo, ref userRankingInfos);
		}

		if (m_GetInfoOK == (uint)Result.Execute_Success && userRankingInfos != null) {
			m_iMyRank = 0;
			// Counts entries before the player's own; e.g. if the player is the fourth entry,
			// m_iMyRank becomes 3.
			foreach (BrateBex.Ranking.Prilevik.CommGame2Prilevik.UserRankingInfo info in userRankingInfos)
			{
				if(GMain.GetInstance().m_MyUniqueID == info.UserInfo.UserID)
				{
					break;
				}					
				m_iMyRank ++;
			}
		}
		
	}

	// Update is called once per frame
	void Update () {

		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// On iPhone, leaving needs at least two fingers on the screen with the first touch
			// just beginning.
			if(Input.touchCount > 1)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began) 
				{
					GMain.GetInstance().m_isRankingCall = false;
					Application.LoadLevel("Mainmenu");
				}
			}
		}else{
			if (Input.GetKeyDown("escape")) {
				GMain.GetInstance().m_isRankingCall = false;
				Application.LoadLevel("Mainmenu");
			}			
			
			// Set by OnApplicationPause on Android; any key press resumes the music that GetNowBGM
			// reports.
			if(m_bPause)
			{
				if (Input.anyKeyDown){
					GMain.GetInstance ().PlayToBGM (GMain.GetInstance().GetNowBGM());
					m_bPause = false;
				}
			}
		}
		
		m_bButtonHover = false;
		if (Input.GetMouseButton (0))
		{
			Rect rc = new Rect(590f, 425f, 150f, 50f);
			
			Vector2 vMousePos;
			// Converts the mouse position to design coordinates with the y axis flipped (Unity's
			// mouse origin is bottom-left, GUI's is top-left), so it can be tested against the
			// back button rectangle.
			vMousePos = new Vector2(Input.mousePosition.x * m_vScreenScale.x, 480f - Input.mousePosition.y*m_vScreenScale.y);
			
			if(rc.Contains(vMousePos))
				m_bButtonHover = true;
		}
	}

	void OnGUI() {
		
		m_OldMat = GUI.matrix;
		GUI.matrix = m_uiMat;
		
		Rect TxtPos = new Rect (0, 0, 0, 0);
		//배경
		Rect bgPos = new Rect (0, 0, 800, 480);
		
		GUI.DrawTexture(bgPos, bgImage, ScaleMode.StretchToFill);
		//== 글씨 OnGUI ==
		float Bigger = 1.5f;	
		// Text is drawn 1.5× larger; x and y are divided by Bigger so each label still starts at
		// the intended design coordinate, e.g. 300 / 1.5 = 200 scaled back to 300.
		GUI.matrix = m_uiMat * Matrix4x4.Scale (new Vector3 (Bigger, Bigger, 1.0f));
		
		GUI.color = new Color (0.5f, 0.9f, 1f, 1);
		TxtPos.x = 80f / Bigger; TxtPos.y = 5f / Bigger; TxtPos.width = 40f; TxtPos.height = 28f;
		GUI.Label(TxtPos, "Rank", m_TextStyle);

		TxtPos.x = 300f / Bigger; TxtPos.y = 5f / Bigger; TxtPos.width = 50f; TxtPos.height = 28f;
		GUI.Label(TxtPos, "UserID", m_TextStyle);

		TxtPos.x = 545/ Bigger; TxtPos.y = 5f / Bigger; TxtPos.width = 40f; TxtPos.height = 28f;
		GUI.Label(TxtPos, "Level", m_TextStyle);
		
		TxtPos.x = 660/ Bigger; TxtPos.y = 5f / Bigger; TxtPos.width = 40f; TxtPos.height = 28f;
		GUI.Label(TxtPos, "Point", m_TextStyle);

		//== 원래크기로 초기화 ==
		GUI.matrix = m_uiMat;

		//분리선
		TxtPos.x = 0; TxtPos.y = 50f; TxtPos.width = 800f; TxtPos.height = 2f;
		GUI.color = new Color (1, 1, 1, 1);
		GUI.DrawTexture(TxtPos, bgImage, ScaleMode.StretchToFill);

		//== 글씨 정원대로 OnGUI ==
		GUI.matrix = m_uiMat * Matrix4x4.Scale (new Vector3 (Bigger, Bigger, 1.0f));
		int iRank = 0;

		int Display = 0;
		float Position_y = 55;
		if (m_GetInfoOK == (uint)Result.Execute_Success && userRankingInfos !=null) {
						int RowID = userRankingInfos.Length;

						foreach (BrateBex.Ranking.Prilevik.CommGame2Prilevik.UserRankingInfo info in userRankingInfos) {
								iRank++;
				// With more than ten rows on the player tab, rows up to three places before the
				// player are skipped. Example: m_iMyRank 7 skips iRank 1 to 4, so the list starts
				// at the fifth entry, three rows above the player's.
				if(10 < RowID && false == m_TopOrUserList)
				{
					if(iRank <= m_iMyRank-3)
						continue;
				}	

				// iRank is 1-based here, hence the -1 to index the icon array built in Start.
				m_imgRank = m_imgRankList[(iRank-1)];

								string UserID = info.UserInfo.UserID;
								int Level = 0;
								int level = (int)info.Level;
								// Level is derived (e.g. 400 / 20 = 20, then 21 since 400 ≥ 396),
								// but the label below prints the raw level value.
								Level = level / 20;
								if (level >= 396)
										Level++;
				
								GUI.color = new Color (1, 1, 1, 1);
								GUI.DrawTexture (new Rect (530 / Bigger, (Position_y + 9) / Bigger, 20, 20), m_imgRank, ScaleMode.StretchToFill);
			
								// The player's own row is tinted; GUI.color is reset to white at
								// the start of each row so the tint does not carry over.
								if (GMain.GetInstance().m_MyUniqueID == info.UserInfo.UserID) {
										UserID = GMain.GetInstance ().m_MyUniqueID;
										GUI.color = new Color (1, 0.5f, 1, 1);
								}
				
				TxtPos.x = 47 / Bigger;TxtPos.y = Position_y / Bigger;TxtPos.width = 80f; TxtPos.height = 28f;
				GUI.Label (TxtPos, info.Rank.ToString (), m_TextStyle);

								// m_TextStyle is shared by every label, so the alignment is
								// switched per column and set back to centre before the next row
								// and the headers.
								m_TextStyle.alignment = TextAnchor.MiddleLeft;

				TxtPos.x = 170 / Bigger;TxtPos.y = Position_y / Bigger;TxtPos.width = 230f; TxtPos.height = 28f;
								GUI.Label (TxtPos, UserID, m_TextStyle);

				TxtPos.x = 565f / Bigger;TxtPos.y = Position_y / Bigger;TxtPos.width = 80f; TxtPos.height = 28f;
								GUI.Label (TxtPos, ":", m_TextStyle);

				TxtPos.x = 574f / Bigger;TxtPos.y = Position_y / Bigger;TxtPos.width = 80f; TxtPos.height = 28f;
								GUI.Label (TxtPos, level.ToString ("000"), m_TextStyle);

								m_TextStyle.alignment = TextAnchor.MiddleRight;

				TxtPos.x = 592 / Bigger;TxtPos.y = Position_y / Bigger;TxtPos.width = 100f; TxtPos.height = 28f;
								GUI.Label (TxtPos, info.Point.ToString (), m_TextStyle);

								m_TextStyle.alignment = TextAnchor.MiddleCenter;
								Position_y+=35;
				Display++;
				// The ten-row limit applies only to the top tab; the player tab draws every row
				// left after the skip.
				if(10 < RowID && true == m_TopOrUserList && 10 <= Display)
				{
					break;
				}

						}
				} else {
						TxtPos.x = 0;
						TxtPos.y = 150f / Bigger;
						TxtPos.width = 800f / Bigger;
						TxtPos.height = 100f / Bigger;
						GUI.Label (TxtPos, "Network Can't Connect : " + m_GetInfoOK.ToString (), m_TextStyle);
				}

		//== 원래크기로 초기화 ==
		Bigger = 1.0f;	
		GUI.matrix = m_uiMat * Matrix4x4.Scale (new Vector3 (Bigger, Bigger, 1.0f));

		// Tab
		GUI.color = new Color (1, 1, 1, 1);
		// Only the inactive tab is a button; clicking it swaps the images and switches the list
		// mode for the next frame.
		if (m_iTabIndex == 0)
		{
			GUI.DrawTexture(new Rect(46, 417, m_imgTab1_On.width, m_imgTab1_On.height), m_imgTab1_On);
			GUI.DrawTexture(new Rect(218, 417, m_imgTab2_Off.width, m_imgTab2_Off.height), m_imgTab2_Off);

			if(GUI.Button(new Rect(218, 417, m_imgTab2_Off.width, m_imgTab2_Off.height), string.Empty, m_Tab2GUIStyle))
			{
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

				m_TopOrUserList = false;
				m_iTabIndex = 1;
			}
		}
		else if(m_iTabIndex == 1)
		{
			GUI.DrawTexture(new Rect(46, 417, m_imgTab1_Off.width, m_imgTab1_Off.height), m_imgTab1_Off);
			if(GUI.Button(new Rect(46, 417, m_imgTab1_Off.width, m_imgTab1_Off.height), string.Empty, m_Tab1GUIStyle))
			{
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

				m_TopOrUserList = true;
				m_iTabIndex = 0;
			}
			GUI.DrawTexture(new Rect(218, 417, m_imgTab2_On.width, m_imgTab2_On.height), m_imgTab2_On);
		}

		//다음버튼
		int ptx = 0;
		{
			Vector2 pivotPoint = m_uiMat.MultiplyPoint3x4 (new Vector3 (665f, 372f, 0f));
			
			// Mirrors the button image horizontally around x 665, the centre of the 590–740
			// rectangle, so the unhovered button flips in place. A second identical call below
			// undoes the mirror before the text label is drawn.
			GUIUtility.ScaleAroundPivot (new Vector2 (-1, 1), pivotPoint);
			
			if(m_bButtonHover)
				ptx = 580;
			else
				ptx = 590;

			if(GUI.Button(new Rect(ptx, 425f, 150f, 50f), string.Empty, m_NextButtonGUIStyle))
			{
				GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

				GMain.GetInstance().m_isRankingCall = false;
				// Leaving through this button also shuts down the network, which the escape and
				// touch exits in Update do not do.
				GMain.GetInstance().NetWork_Uninitialize();
				Application.LoadLevel("Mainmenu");
			}

			GUIUtility.ScaleAroundPivot (new Vector2 (-1, 1), pivotPoint);
			if(m_bButtonHover)
				ptx+=20;

			GUI.Label(new Rect(ptx-10, 425f, 150f, 50f), m_imgNextButtonText);

			GUI.matrix = m_OldMat;
		}
	}

	void OnApplicationPause(bool pause) {
		if(Application.platform == RuntimePlatform.Android)
		{
			// Only a pause is handled; resuming the music is done in Update on the next key press.
			if (pause) {
				GMain.GetInstance().StopToBGM();
				m_bPause = true;
			}
		}
	}
}
