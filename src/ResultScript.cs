/*
 * Shows the end-of-battle result screen. Start reads play time, win state, language and the
 * random-stage flag from the GMain singleton, works out a star count, records the result with
 * SetStageResult, builds the localized strings and loads every texture once. OnGUI then draws
 * everything each frame in a fixed 800x480 layout and handles the three bottom buttons, each of
 * which loads a scene. Update records which bottom button the held left mouse button is over, so
 * OnGUI can shift that button and its label, and it also handles leaving to the main menu and
 * resuming music after an Android pause.
 */
using UnityEngine;
using System;

public class ResultScript : MonoBehaviour {

    /// <summary>
    /// Reset to the full 800x480 area at the start of every OnGUI; its width and height are also
    /// used there to centre the medal row and the play-count text.
    /// </summary>
    Rect		m_GuiRect = new Rect(0, 0, 0, 0);

    Texture2D	m_imgBG;
    Texture2D	m_imgRank;		// 계급 이미지

    Texture2D	m_imgMedalBG;	// 메달 밑판
    Texture2D	m_imgMedal;		// 메달

    GUIStyle	RankPointStyle;
    GUIStyle	ClearTimeStyle;
    GUIStyle    PlayCountStyle;

    // 다시 시도 버튼 이미지
    GUIStyle RestartButtonStyle;
    Texture2D m_RestartNormalImg;
    Texture2D m_RestartHoverImg;
    Texture2D m_RestartActiveImg;

    // 다음 버튼 이미지
    GUIStyle NextButtonStyle;
    Texture2D m_NextNormalImg;
    Texture2D m_NextHoverImg;
    Texture2D m_NextActiveImg;

    // 메인메뉴 버튼 이미지
    GUIStyle MainMenuButtonStyle;
    Texture2D m_MainMenuNormalImg;
    Texture2D m_MainMenuHoverImg;
    Texture2D m_MainMenuActiveImg;

    /// <summary>
    /// These strings are assigned only in the m_iLanguage 0 and 1 branches of Start, and OnGUI
    /// draws them every frame.
    /// </summary>
    string strRankTxt;
    string strRankPoint;
    string strClearTimeTitle;
    string strClearTime;
    string strSkillPoint;

    /// <summary>
    /// Set to 0 on a loss and to 1 to 3 on a win; OnGUI draws this many medals on normal stages.
    /// </summary>
    int iStarCount;
    /// <summary>
    /// Set by OnApplicationPause on Android and cleared in Update by the first key press, which
    /// also restarts the current BGM.
    /// </summary>
    bool m_bPause;

    Texture2D m_texMark;
    Texture2D m_texTitle;

    /// <summary>
    /// Taken from GMain in Start; Update multiplies Input.mousePosition by it to map the pointer
    /// into the 800x480 layout.
    /// </summary>
    Vector2 m_vScreenScale;
    /// <summary>
    /// Index 0 is the restart button (x 162), 1 the main menu button (x 332) and 2 the next button
    /// (x 504). Update writes them each frame and OnGUI reads them to offset the buttons.
    /// </summary>
    bool[] m_bButtonHover;

    Texture2D m_texRestart;
    Texture2D m_texMain;
    Texture2D m_texNext;

    string m_strGameText;
    string m_strWinText;

    /// <summary>
    /// Value 0 selects the Korean strings and textures, value 1 the English ones.
    /// </summary>
    int m_iLanguage;

    void Start()
    {
        RankPointStyle = new GUIStyle();
        ClearTimeStyle = new GUIStyle();
        PlayCountStyle = new GUIStyle();
        RestartButtonStyle = new GUIStyle();
        NextButtonStyle = new GUIStyle();
        MainMenuButtonStyle = new GUIStyle();
        
        m_imgRank = (Texture2D)Resources.Load("Level/Level_00", typeof(Texture2D));

        m_imgMedalBG = (Texture2D)Resources.Load("ResultMenuFolder/ui_medal_bg", typeof(Texture2D));
        m_imgMedal = (Texture2D)Resources.Load("ResultMenuFolder/ui_medal", typeof(Texture2D));

        // Next uses the same arrow art as Restart; OnGUI mirrors the Next button horizontally so
        // it points the other way.
        m_RestartNormalImg = (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
        m_RestartHoverImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
        m_RestartActiveImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));

        m_NextNormalImg = (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
        m_NextHoverImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
        m_NextActiveImg = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));

        m_MainMenuNormalImg = (Texture2D)Resources.Load("Background/ui_main_button01_b", typeof(Texture2D));
        m_MainMenuHoverImg = (Texture2D)Resources.Load("Background/ui_main_button01_a", typeof(Texture2D));
        m_MainMenuActiveImg = (Texture2D)Resources.Load("Background/ui_main_button01_a", typeof(Texture2D));

        RestartButtonStyle.normal.background = m_RestartNormalImg;
        RestartButtonStyle.hover.background = m_RestartHoverImg;
        RestartButtonStyle.active.background = m_RestartActiveImg;

        NextButtonStyle.normal.background = m_NextNormalImg;
        NextButtonStyle.hover.background = m_NextHoverImg;
        NextButtonStyle.active.background = m_NextActiveImg;

        MainMenuButtonStyle.normal.background = m_MainMenuNormalImg;
        MainMenuButtonStyle.hover.background = m_MainMenuHoverImg;
        MainMenuButtonStyle.active.background = m_MainMenuActiveImg;

        RankPointStyle.normal.textColor = Color.white;
        RankPointStyle.font = (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
        RankPointStyle.alignment = TextAnchor.UpperCenter;
        

        ClearTimeStyle.normal.textColor = Color.white;
        ClearTimeStyle.font = (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
        ClearTimeStyle.alignment = TextAnchor.UpperLeft;

        PlayCountStyle.normal.textColor = Color.white;
        PlayCountStyle.font = (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
        PlayCountStyle.alignment = TextAnchor.UpperCenter;

        // Play time is truncated to whole seconds; every later step, including SetStageResult,
        // uses this integer.
        int iTotalTime = 0;
        	iTotalTime = (int)GMain.GetInstance().GetPlayTime();

        // Example: 3725 seconds gives iHour 1, remainder 125, iMin 2 and iTmp 5, so strClearTime
        // becomes "01:02:05".
        int iHour = iTotalTime / 3600;
        int iSec = iTotalTime % 3600;
        int iMin = iSec / 60;
        int iTmp = iSec % 60;

        strClearTime = iHour.ToString("00") + ":" + iMin.ToString("00") + ":" + iTmp.ToString("00");

        NextButtonStyle.normal.background = m_NextNormalImg;
        NextButtonStyle.hover.background = m_NextHoverImg;
        NextButtonStyle.active.background = m_NextActiveImg;

        m_iLanguage = GMain.GetInstance().GetLanguage();

        if (GMain.GetInstance().IsWin())
        {
            m_imgBG = (Texture2D)Resources.Load("ResultMenuFolder/VICTORY_BG00", typeof(Texture2D));
            m_texMark = (Texture2D)Resources.Load("ResultMenuFolder/ui_victory_mark", typeof(Texture2D));
            if (m_iLanguage == 0)
            {
                m_texTitle = (Texture2D)Resources.Load("ResultMenuFolder/ui_result_victory01", typeof(Texture2D));
            }
            else if (m_iLanguage == 1)
            {
                m_texTitle = (Texture2D)Resources.Load("ResultMenuFolder/ui_result_victory", typeof(Texture2D));
            }
            

            // Longer times earn fewer stars. With a min of 60 and a max of 120, a time of 150
            // gives 1 star, 90 gives 2, and 60 or less gives 3. Both comparisons are strict, so a
            // time exactly equal to the max still gets 2 stars.
            if (iTotalTime > GMain.GetInstance().GetCheckResultMax())
            {
                iStarCount = 1;
            }
            else if (iTotalTime > GMain.GetInstance().GetCheckResultMin())
            {
                iStarCount = 2;
            }
            else
            {
                iStarCount = 3;
            }
        }
        else
        {
            m_imgBG = (Texture2D)Resources.Load("ResultMenuFolder/VICTORY_BG01", typeof(Texture2D));
            m_texMark = (Texture2D)Resources.Load("ResultMenuFolder/ui_fail_mark", typeof(Texture2D));
            if (m_iLanguage == 0)
            {
                m_texTitle = (Texture2D)Resources.Load("ResultMenuFolder/ui_result_fail01", typeof(Texture2D));
            }
            else if (m_iLanguage == 1)
            {
                m_texTitle = (Texture2D)Resources.Load("ResultMenuFolder/ui_result_fail_e", typeof(Texture2D));
            }

            if (GMain.GetInstance().m_isRandomStage == false)
            {
                //다음단계 버튼 이미지
                NextButtonStyle.normal.background = (Texture2D)Resources.Load("Background/ui_previous_button01_c", typeof(Texture2D));
                NextButtonStyle.hover.background = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
                NextButtonStyle.active.background = (Texture2D)Resources.Load("Background/ui_previous_button01_a", typeof(Texture2D));
            }
            // A loss zeroes both the stars and m_iAddSkillPoint before the reward text is built
            // and SetStageResult is called, so the earned line reads 0.
            iStarCount = 0;
            GMain.GetInstance().m_iAddSkillPoint = 0;
            
        }

        // SetStageResult runs after m_iAddSkillPoint is read and before GetSkillPoint, so the
        // owned-points line shows the total after the result is recorded. Only language branches 0
        // and 1 call SetStageResult.
        if (m_iLanguage == 0)
        {
            strSkillPoint = "획득 포인트 : ";
            if (GMain.GetInstance().IsWin())
                strSkillPoint += "+";

            strSkillPoint += GMain.GetInstance().m_iAddSkillPoint.ToString() + "\n";

            GMain.GetInstance().SetStageResult(iTotalTime, iStarCount);
            strSkillPoint += "보유 포인트 : " + GMain.GetInstance().GetSkillPoint().ToString();

            strRankTxt = GMain.GetInstance().GetLevelName();
            strRankPoint = GMain.GetInstance().GetLevelPoint() + " / " + "396";
            strClearTimeTitle = "임무완료시간";
            m_texRestart = (Texture2D)Resources.Load("Background/ui_again_button01", typeof(Texture2D));
            m_texMain = (Texture2D)Resources.Load("Background/ui_main_button01_reverse", typeof(Texture2D));
            m_texNext = (Texture2D)Resources.Load("Background/ui_next_button01", typeof(Texture2D));
            m_strGameText = "게임 / ";
            m_strWinText = "승";
        }
        else if (m_iLanguage == 1)
        {
            strSkillPoint = "Reward Point : ";
            if (GMain.GetInstance().IsWin())
                strSkillPoint += "+";

            strSkillPoint += GMain.GetInstance().m_iAddSkillPoint.ToString() + "\n";

            GMain.GetInstance().SetStageResult(iTotalTime, iStarCount);
            strSkillPoint += "Own Point : " + GMain.GetInstance().GetSkillPoint().ToString();

            strRankTxt = GMain.GetInstance().GetLevelName();
            strRankPoint = GMain.GetInstance().GetLevelPoint() + " / " + "396";
            strClearTimeTitle = "Clear Time";
            m_texRestart = (Texture2D)Resources.Load("Background/ui_again_button01_e", typeof(Texture2D));
            m_texMain = (Texture2D)Resources.Load("Background/ui_main_button01_e", typeof(Texture2D));
            m_texNext = (Texture2D)Resources.Load("Background/ui_next_button01_e", typeof(Texture2D));
            m_strGameText = "Game / ";
            m_strWinText = "Win";
        }
        else if (m_iLanguage == 2)
        {
            
        }



        // The rank image comes from the path GMain reports for the current level.
        m_imgRank = (Texture2D)Resources.Load(GMain.GetInstance().GetLevelImgPath(), typeof(Texture2D));

        // Only normal stages advance here. The restart handler in OnGUI calls SetPrevStage to step
        // back to the stage just played.
        if (GMain.GetInstance().m_isRandomStage == false)
        {
            GMain.GetInstance().SetNextStage();
        }

        m_vScreenScale = GMain.GetInstance().GetScreenScale();

        // All three flags start false, so OnGUI draws unshifted buttons until Update sees a press.
        m_bButtonHover = new bool[3];
        m_bButtonHover[0] = false;
        m_bButtonHover[1] = false;
        m_bButtonHover[2] = false;        
    }

    void OnGUI()
    {
        // 800x480 사이즈의 디스플레이 좌표 체계로 변경
        Matrix4x4 m = (Matrix4x4.Scale(new Vector3(Screen.width / 800.0f, Screen.height / 480.0f, 1)));
        GUI.matrix = m;

        m_GuiRect.x = 0;
        m_GuiRect.y = 0;
        m_GuiRect.width = 800;
        m_GuiRect.height = 480;

        // The background is drawn first, so every later texture and label sits on top of it.
        GUI.DrawTexture(m_GuiRect, m_imgBG);

        float fDX = 0;
        float fDY = 0;

        // The title is placed 50 units further right on a loss than on a win. The mark drawn next
        // always sits at x 160.
        if (GMain.GetInstance().IsWin())
        {
            GUI.DrawTexture(new Rect(fDX + 160, fDY + 10, 480, 80), m_texTitle);
        }
        else
        {
            GUI.DrawTexture(new Rect(fDX + 210, fDY + 10, 480, 80), m_texTitle);
        }
        
        GUI.DrawTexture(new Rect(fDX + 160, fDY + 10, 200, 150), m_texMark);

        GUI.DrawTexture(new Rect(fDX + 160, fDY + 160, 100, 100), m_imgRank);

        // Text is enlarged by scaling GUI.matrix, so each position is divided by fScale to land on
        // the intended layout point. For example, with 1.7 the rect at (160/1.7, 170/1.7) is drawn
        // at (160, 170). The 200-unit width is not divided, so the box is 340 units wide on
        // screen.
        float fScale = 1.7f;

        GUI.matrix = m * Matrix4x4.Scale(new Vector3(fScale, fScale, 1));

        GUI.Label(new Rect((fDX + 160) / fScale, (fDY + 170) / fScale, 200, 50), strRankTxt, RankPointStyle);
        GUI.Label(new Rect((fDX + 160) / fScale, (fDY + 220) / fScale, 200, 50), strRankPoint, RankPointStyle);

        fScale = 1.5f;

        GUI.matrix = m * Matrix4x4.Scale(new Vector3(fScale, fScale, 1));
        GUI.Label(new Rect((fDX + 450) / fScale, (fDY + 130) / fScale, 200, 50), strClearTimeTitle, ClearTimeStyle);

        fScale = 2.5f;

        GUI.matrix = m * Matrix4x4.Scale(new Vector3(fScale, fScale, 1));
        GUI.Label(new Rect((fDX + 450) / fScale, (fDY + 155) / fScale, 200, 50), strClearTime, ClearTimeStyle);

        fScale = 1.4f;

        GUI.matrix = m * Matrix4x4.Scale(new Vector3(fScale, fScale, 1));
        GUI.Label(new Rect((fDX + 430) / fScale, (fDY + 225) / fScale, 200, 100), strSkillPoint, ClearTimeStyle);



        // Restores the plain 800x480 matrix before the medals are drawn.
        GUI.matrix = m;

        if (GMain.GetInstance().m_isRandomStage)
        {
            fScale = 2.5f;

            int iPlayCount = GMain.GetInstance().GetGameInfo().m_iPlayCount;
            // Example: 5 plays and 3 wins in English build "5Game / 3Win".
            string str = iPlayCount.ToString() + m_strGameText;
            str += GMain.GetInstance().GetGameInfo().m_iWinCount.ToString() + m_strWinText;

            GUI.matrix = m * Matrix4x4.Scale(new Vector3(fScale, fScale, 1));
            GUI.Label(new Rect((m_GuiRect.width/2-200)/fScale, (m_GuiRect.height/2+100)/fScale, 400/fScale, 75), str, PlayCountStyle);
            // Scaling by 1 leaves GUI.matrix equal to m for the drawing that follows.
            GUI.matrix = m * Matrix4x4.Scale(new Vector3(1.0f, 1.0f, 1));
        }
        else
        {
            // Centres the 166-wide plate at x 317, y 333.
            GUI.DrawTexture(new Rect(m_GuiRect.width/2-83, m_GuiRect.height/2+93, 166, 75), m_imgMedalBG);

            // Medals are drawn at x 315, 379 and 443 for i = 0, 1 and 2, over the plate.
            for(int i=0; i<iStarCount; ++i)
            {
                GUI.DrawTexture(new Rect(m_GuiRect.width/2-85+i*64, m_GuiRect.height/2+93, 45, 75), m_imgMedal);
            }
        }

        int iMoveX;
        fDX = 162;
        // The bottom button row sits at y 425. Update tests hover with rects at this same y and at
        // x 162, 332 and 504.
        fDY += 425;

        if (m_bButtonHover[0] == true)
            iMoveX = -10;
        else
            iMoveX = 0;

        // Restart is hidden only after a won random stage.
        if (GMain.GetInstance().m_isRandomStage == false || GMain.GetInstance().IsWin() == false)
        {
            if (GUI.Button(new Rect(fDX + iMoveX, fDY, 134, 47), string.Empty, RestartButtonStyle))
            {
                GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
                // A random stage sets m_bRandRestart before reloading RandomMap. A normal stage
                // steps back one stage and builds a zero-padded scene name, so stage 7 gives
                // "BattleScene_007".
                if (GMain.GetInstance().m_isRandomStage)
                {
                    GMain.GetInstance().m_bRandRestart = true;
                    Application.LoadLevel("RandomMap");
                }
                else
                {
                    GMain.GetInstance().SetPrevStage();
                    string strSceneName = "BattleScene_" + GMain.GetInstance().GetCurrentStage().ToString("000");
                    Application.LoadLevel(strSceneName);
                }
            }
            GUI.Label(new Rect(fDX + iMoveX - 10, fDY, 150, 50), m_texRestart);
        }
        
        fDX = 504;

        // The pivot is the button's centre (504 + 75 = 579 on x), mapped through m.
        Vector2 v = m.MultiplyPoint3x4(new Vector3(fDX + 75, fDY, 0));

        // A -1 x scale mirrors the Next button. The matching call below applies the same mirror
        // again, which cancels it, so the labels after it are drawn unflipped.
        GUIUtility.ScaleAroundPivot(new Vector2(-1, 1), v);
        // Under the mirror a smaller x draws further right, so pressing moves this button 10 units
        // right, for example from 510..644 to 520..654 in the 800x480 layout.
        if (m_bButtonHover[2] == true)
            iMoveX = 0;
        else
            iMoveX = 10;

        if (GUI.Button(new Rect(fDX + iMoveX, fDY, 134, 47), string.Empty, NextButtonStyle))
        {
            GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

            // A random stage resets its stage info and rebuilds RandomMap. A win goes to
            // EndingScene when GetCurrentStage, already advanced in Start, returns 0, and to
            // StageSelect otherwise. A loss returns to the main menu.
            if (GMain.GetInstance().m_isRandomStage)
            {
                GMain.GetInstance().GetRandStageInfo().Reset();
                Application.LoadLevel("RandomMap");
            }
            else if (GMain.GetInstance().IsWin())
            {
                if (GMain.GetInstance().GetCurrentStage() == 0)
                {
                    Application.LoadLevel("EndingScene");
                }
                else
                {
                    Application.LoadLevel("StageSelect");
                }
            }
            else
            {
                Application.LoadLevel("Mainmenu");
            }
        }

        GUIUtility.ScaleAroundPivot(new Vector2(-1, 1), v);
        // Adding 20 keeps the unflipped label moving with the mirrored button: unpressed it sits
        // at 504 + 10 - 20 = 494, and pressed at 504 + 20 - 20 = 504.
        if (m_bButtonHover[2] == true)
            iMoveX += 20;


        if(GMain.GetInstance().m_isRandomStage)
        {
            GUI.Label(new Rect(fDX + iMoveX - 20, fDY, 150, 50), m_texNext);
        }
        else if (GMain.GetInstance().IsWin())
        {
            GUI.Label(new Rect(fDX + iMoveX - 20, fDY, 150, 50), m_texNext);
        }
        else
        {
            // On a loss the right slot shows the main-menu label instead of the next label; the
            // two languages use different x offsets.
            if (m_iLanguage == 0)
            {
                GUI.Label(new Rect(fDX + iMoveX - 10, fDY, 150, 50), m_texMain);
            }
            else if (m_iLanguage == 1)
            {
                GUI.Label(new Rect(fDX + iMoveX - 20, fDY, 150, 50), m_texMain);
            }
        }

        // Pressing moves the middle button and its label 10 units right.
        if (m_bButtonHover[1] == true)
            iMoveX = 10;
        else
            iMoveX = 0;

        // The middle main-menu button appears only on a win or on a random stage. On a
        // normal-stage loss the right button already leads to Mainmenu.
        if (GMain.GetInstance().IsWin() || GMain.GetInstance().m_isRandomStage)
        {
            fDX = 332;

            if (GUI.Button(new Rect(fDX + iMoveX, fDY, 134, 47), string.Empty, MainMenuButtonStyle))
            {
                GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);
                Application.LoadLevel("Mainmenu");
            }
            if (m_iLanguage == 0)
            {
                GUI.Label(new Rect(fDX + iMoveX, fDY, 150, 50), m_texMain);
            }
            else if (m_iLanguage == 1)
            {
                GUI.Label(new Rect(fDX + iMoveX - 10, fDY, 150, 50), m_texMain);
            }
        }
    }

    void Update()
    {
        // On iPhone, leaving needs more than one touch with the first touch just beginning.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 1)
            {
                if ((Input.GetTouch(0).phase == TouchPhase.Began))
                {
                    Application.LoadLevel("Mainmenu");
                }
            }
        }
        else
        {
            // On other platforms, including Android where the back key reports as escape, this
            // returns to the main menu.
            if (Input.GetKeyDown("escape"))
            {
                Application.LoadLevel("Mainmenu");
            }

            // After an Android pause the music stays stopped until a key is pressed.
            if (m_bPause)
            {
                if (Input.anyKeyDown)
                {
                    GMain.GetInstance().PlayToBGM(GMain.GetInstance().GetNowBGM());
                    m_bPause = false;
                }
            }
        }

        // The flags are cleared every frame and set only while the left button is held, so they
        // mark a press rather than a true hover. At most one flag is set, because the checks below
        // are exclusive.
        m_bButtonHover[0] = false;
        m_bButtonHover[1] = false;
        m_bButtonHover[2] = false;

        if (Input.GetMouseButton(0))
        {
            Rect rRect1 = new Rect(162, 425, 134, 47);
            Rect rRect2 = new Rect(332, 425, 134, 47);
            Rect rRect3 = new Rect(504, 425, 134, 47);

            // Input.mousePosition has its origin at the bottom-left while GUI rects use the
            // top-left, so y is flipped. With a scale of 1, a pointer at y 30 maps to 450, inside
            // the 425..472 band of the rects.
            Vector2 vMousePos = new Vector2(Input.mousePosition.x * m_vScreenScale.x, 480 -(Input.mousePosition.y * m_vScreenScale.y));

            if(rRect1.Contains(vMousePos))
            {
                m_bButtonHover[0] = true;
            }
            else if (rRect2.Contains(vMousePos))
            {
                m_bButtonHover[1] = true;
            }
            else if (rRect3.Contains(vMousePos))
            {
                m_bButtonHover[2] = true;
            }
        }
    }

    void OnApplicationPause(bool pause)
    {
        // Only Android stops the BGM here; a resume is not handled in this method, so Update
        // restarts the music on the next key press.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (pause)
            {
                GMain.GetInstance().StopToBGM();
                m_bPause = true;
            }
        }
    }
}
