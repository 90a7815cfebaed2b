/*
 * Runs the in-game pause overlay and a helper for random map placement. PauseMenuScript draws an
 * 800x480 layout scaled to the screen and offers buttons to resume, restart, pick a stage, go to
 * the main menu or open options. While paused it shares Time.timeScale, the MainGameScript enable
 * flag and OptionPopupScript state with those components. Start loads textures, builds the button
 * styles and then disables the script, so it stays idle until something enables it again.
 * RandomMapScript splits a device-sized area centred on the origin into square blocks and hands
 * out one unused block per call, with a random offset inside it.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour
{
    /// <summary>
    /// Full-screen background, loaded once in Start and stretched over the whole 800x480 layout.
    /// </summary>
    Texture2D m_BGImage;

    public GUIStyle ContinueButtonStyle;
    Texture2D m_ContinueNormalImg;
    Texture2D m_ContinueHoverImg;
    Texture2D m_ContinueActiveImg;

    public GUIStyle RestartButtonStyle;
    Texture2D m_RestartNormalImg;
    Texture2D m_RestartHoverImg;
    Texture2D m_RestartActiveImg;

    public GUIStyle StageSelectButtonStyle;
    Texture2D m_StageSelectNormalImg;
    Texture2D m_StageSelectHoverImg;
    Texture2D m_StageSelectActiveImg;

    public GUIStyle MainMenuButtonStyle;
    Texture2D m_MainMenuNormalImg;
    Texture2D m_MainMenuHoverImg;
    Texture2D m_MainMenuActiveImg;

    public GUIStyle OptionButtonStyle;
    Texture2D m_OptionNormalImg;
    Texture2D m_OptionHoverImg;
    Texture2D m_OptionActiveImg;

    Texture2D m_TitleImg;
    /// <summary>
    /// True while the options popup is open. OnGUI then draws the menu as static images instead of
    /// buttons, and Update routes back input to the popup first.
    /// </summary>
    public bool onOptionPopup = false;

    void Awake()
    {
        // Adds OptionPopupScript only in play mode, so the GetComponent calls in OnGUI and Update
        // find it on this object.
        if (Application.isPlaying)
        {
            gameObject.AddComponent<OptionPopupScript>();
        }
    }

    void Start()
    {
        m_BGImage = (Texture2D)Resources.Load("PauseMenu/ui_pause01", typeof(Texture2D));

        ContinueButtonStyle = new GUIStyle();
        RestartButtonStyle = new GUIStyle();
        StageSelectButtonStyle = new GUIStyle();
        MainMenuButtonStyle = new GUIStyle();
        OptionButtonStyle = new GUIStyle();

        // Must run after the styles are created above, because ResetLanguage writes their
        // backgrounds.
        ResetLanguage();

        // The menu starts hidden. Continue and the back input also turn the script off, which
        // stops both OnGUI and Update.
        this.enabled = false;
    }

    void OnGUI()
    {
        // Lays out in a fixed 800x480 space. On a 1600x960 screen the scale is 2, so a button rect
        // at (590, 65) is drawn at (1180, 130).
        GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 800f, Screen.height / 480f, 1));

        Rect rBG = new Rect(0f, 0f, 800f, 480f);
        GUI.DrawTexture(rBG, m_BGImage, ScaleMode.StretchToFill);

        // Buttons are stacked 62 units apart starting at y 65. With stage select shown they sit at
        // 65, 127, 189, 251 and 313. On a random stage that button is skipped and options moves up
        // to 251.
        float fAdd = 62f;
        float fPosX = 590;
        float fPosY = 65f;

        GUI.Label(new Rect(20f, 15f, 200f, 50f), m_TitleImg);

        // With the options popup open the buttons are only painted, not clickable. The options
        // entry uses its hover image so it reads as the selected one.
        if (onOptionPopup)
        {
            GUI.DrawTexture(new Rect(fPosX, fPosY, 200f, 50f), m_ContinueNormalImg);
            fPosY += fAdd;

            GUI.DrawTexture(new Rect(fPosX, fPosY, 200f, 50f), m_RestartNormalImg);

            // Stage select is hidden on random stages, and the y offset advances only when it is
            // shown, so the positions match the clickable branch below.
            if (!GMain.GetInstance().m_isRandomStage)
            {
                fPosY += fAdd;
                GUI.DrawTexture(new Rect(fPosX, fPosY, 200f, 50f), m_StageSelectNormalImg);
            }

            fPosY += fAdd;
            GUI.DrawTexture(new Rect(fPosX, fPosY, 200f, 50f), m_MainMenuNormalImg);

            fPosY += fAdd;
            GUI.DrawTexture(new Rect(fPosX, fPosY, 200f, 50f), m_OptionHoverImg);
        }
        else
        {
            if (GUI.Button(new Rect(fPosX, fPosY, 200f, 50f), string.Empty, ContinueButtonStyle))
            {
                // After a click this style's hover image stays as the hover texture until
                // ButtonImgReset puts the normal one back.
                ContinueButtonStyle.hover.background = m_ContinueHoverImg;

                GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

                // Resuming restores normal time, re-enables the game script and disables this
                // menu.
                Time.timeScale = 1;
                GetComponent<MainGameScript>().enabled = true;
                this.enabled = false;
            }
            fPosY += fAdd;

            if (GUI.Button(new Rect(fPosX, fPosY, 200f, 50f), string.Empty, RestartButtonStyle))
            {
                RestartButtonStyle.hover.background = m_RestartHoverImg;

                GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

                // Time.timeScale is global and survives scene loads, so it is reset to 1 before
                // leaving the paused state.
                Time.timeScale = 1;
                // Pads the stage number to three digits, e.g. stage 7 gives "BattleScene_007". The
                // name is only used for non-random stages.
                string BattleMapName = "BattleScene_" + GMain.GetInstance().GetCurrentStage().ToString("000");
                if (GMain.GetInstance().m_isRandomStage)
                {
                    // On random stages a flag is set on GMain and the RandomMap scene is reloaded
                    // instead of a numbered battle scene.
                    GMain.GetInstance().m_bRandRestart = true;
                    Application.LoadLevel("RandomMap");
                }
                else
                {
                    Application.LoadLevel(BattleMapName);
                }
            }
            fPosY += fAdd;

            if (!GMain.GetInstance().m_isRandomStage)
            {
                if (GUI.Button(new Rect(fPosX, fPosY, 200f, 50f), string.Empty, StageSelectButtonStyle))
                {
                    StageSelectButtonStyle.hover.background = m_StageSelectHoverImg;

                    GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

                    Time.timeScale = 1;
                    Application.LoadLevel("StageSelect");
                }
                fPosY += fAdd;
            }

            if (GUI.Button(new Rect(fPosX, fPosY, 200f, 50f), string.Empty, MainMenuButtonStyle))
            {
                MainMenuButtonStyle.hover.background = m_MainMenuHoverImg;

                GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

                Time.timeScale = 1;
                Application.LoadLevel("Mainmenu");
            }
            fPosY += fAdd;

            if (GUI.Button(new Rect(fPosX, fPosY, 200f, 50f), string.Empty, OptionButtonStyle))
            {
                OptionButtonStyle.hover.background = m_OptionHoverImg;

                GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON);

                // Opens the options popup on the same object and switches OnGUI to its static,
                // non-clickable drawing.
                GetComponent<OptionPopupScript>().enabled = true;
                onOptionPopup = true;
            }
        }
    }

    /// <summary>
    /// Puts every hover background back to its normal image, undoing the hover swap made when a
    /// button is clicked. Update calls it before handling back input.
    /// </summary>
    public void ButtonImgReset()
    {
        ContinueButtonStyle.hover.background = m_ContinueNormalImg;
        RestartButtonStyle.hover.background = m_RestartNormalImg;
        StageSelectButtonStyle.hover.background = m_StageSelectNormalImg;
        MainMenuButtonStyle.hover.background = m_MainMenuNormalImg;
        OptionButtonStyle.hover.background = m_OptionNormalImg;
    }

    /// <summary>
    /// Loads localized button and title textures for the language reported by GMain, then assigns
    /// them to the five styles. For a language with no branch that loads textures, the fields keep
    /// whatever they held before, which is null on the first call.
    /// </summary>
    public void ResetLanguage()
    {
        int nLanguage = GMain.GetInstance().GetLanguage();
        if (nLanguage == (int)eLanguage.LANGUAGE_KR)
        {
            // Each button has a normal (00), hover (01) and active (02) image. Letters E, D, C, B
            // and A map to continue, restart, stage select, main menu and options, and Z is the
            // title.
            m_ContinueNormalImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_E_00", typeof(Texture2D));
            m_ContinueHoverImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_E_01", typeof(Texture2D));
            m_ContinueActiveImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_E_02", typeof(Texture2D));

            m_RestartNormalImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_D_00", typeof(Texture2D));
            m_RestartHoverImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_D_01", typeof(Texture2D));
            m_RestartActiveImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_D_02", typeof(Texture2D));

            m_StageSelectNormalImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_C_00", typeof(Texture2D));
            m_StageSelectHoverImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_C_01", typeof(Texture2D));
            m_StageSelectActiveImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_C_02", typeof(Texture2D));

            m_MainMenuNormalImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_B_00", typeof(Texture2D));
            m_MainMenuHoverImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_B_01", typeof(Texture2D));
            m_MainMenuActiveImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_B_02", typeof(Texture2D));

            m_OptionNormalImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_A_00", typeof(Texture2D));
            m_OptionHoverImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_A_01", typeof(Texture2D));
            m_OptionActiveImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_A_02", typeof(Texture2D));

            m_TitleImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_Z_00", typeof(Texture2D));
        }
        else if (nLanguage == (int)eLanguage.LANGUAGE_EN)
        {
            m_ContinueNormalImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_E_EN00", typeof(Texture2D));
            m_ContinueHoverImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_E_EN01", typeof(Texture2D));
            m_ContinueActiveImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_E_EN02", typeof(Texture2D));

            m_RestartNormalImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_D_EN00", typeof(Texture2D));
            m_RestartHoverImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_D_EN01", typeof(Texture2D));
            m_RestartActiveImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_D_EN02", typeof(Texture2D));

            m_StageSelectNormalImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_C_EN00", typeof(Texture2D));
            m_StageSelectHoverImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_C_EN01", typeof(Texture2D));
            m_StageSelectActiveImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_C_EN02", typeof(Texture2D));

            m_MainMenuNormalImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_B_EN00", typeof(Texture2D));
            m_MainMenuHoverImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_B_EN01", typeof(Texture2D));
            m_MainMenuActiveImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_B_EN02", typeof(Texture2D));

            m_OptionNormalImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_A_EN00", typeof(Texture2D));
            m_OptionHoverImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_A_EN01", typeof(Texture2D));
            m_OptionActiveImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_A_EN02", typeof(Texture2D));

            m_TitleImg = (Texture2D)Resources.Load("PauseMenu/ui_pause_Z_EN00", typeof(Texture2D));
        }
        else if (nLanguage == (int)eLanguage.LANGUAGE_ZH)
        {
        }

        ContinueButtonStyle.normal.background = m_ContinueNormalImg;
        // Hover starts out as the normal image, so pointing at a button shows no change. Only the
        // pressed state shows the active image.
        ContinueButtonStyle.hover.background = m_ContinueNormalImg;
        ContinueButtonStyle.active.background = m_ContinueActiveImg;

        RestartButtonStyle.normal.background = m_RestartNormalImg;
        RestartButtonStyle.hover.background = m_RestartNormalImg;
        RestartButtonStyle.active.background = m_RestartActiveImg;

        StageSelectButtonStyle.normal.background = m_StageSelectNormalImg;
        StageSelectButtonStyle.hover.background = m_StageSelectNormalImg;
        StageSelectButtonStyle.active.background = m_StageSelectActiveImg;

        MainMenuButtonStyle.normal.background = m_MainMenuNormalImg;
        MainMenuButtonStyle.hover.background = m_MainMenuNormalImg;
        MainMenuButtonStyle.active.background = m_MainMenuActiveImg;

        OptionButtonStyle.normal.background = m_OptionNormalImg;
        OptionButtonStyle.hover.background = m_OptionNormalImg;
        OptionButtonStyle.active.background = m_OptionActiveImg;
    }

    /// <summary>
    /// Handles the back action in layers: it first closes the reset popup, then the options popup,
    /// and finally resumes the game. Each press peels off only one layer.
    /// </summary>
    void Update()
    {
        // for Touch
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iPhone the back action needs more than one finger down and fires only when the
            // first touch has just begun.
            if (Input.touchCount > 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    ButtonImgReset();
                    if (onOptionPopup)
                    {
                        // While the options popup's inner popup is shown, only the
                        // ResetPopupScript is disabled and the flag cleared. The options popup
                        // itself stays open until the next back press.
                        if (GetComponent<OptionPopupScript>().onPopup)
                        {
                            GetComponent<ResetPopupScript>().enabled = false;
                            GetComponent<OptionPopupScript>().onPopup = false;
                        }
                        else
                        {
                            GetComponent<OptionPopupScript>().enabled = false;
                            onOptionPopup = false;
                        }
                    }
                    else
                    {
                        Time.timeScale = 1;
                        GetComponent<MainGameScript>().enabled = true;
                        this.enabled = false;
                    }
                }
            }
        }
        else
        {
            // Other platforms use the Escape key for the same layered back behaviour as the touch
            // branch.
            if (Input.GetKeyDown("escape"))
            {
                ButtonImgReset();
                if (onOptionPopup)
                {
                    if (GetComponent<OptionPopupScript>().onPopup)
                    {
                        GetComponent<ResetPopupScript>().enabled = false;
                        GetComponent<OptionPopupScript>().onPopup = false;
                    }
                    else
                    {
                        GetComponent<OptionPopupScript>().enabled = false;
                        onOptionPopup = false;
                    }
                }
                else
                {
                    Time.timeScale = 1;
                    GetComponent<MainGameScript>().enabled = true;
                    this.enabled = false;
                }
            }
        }
    }
}


public class RandomMapScript : MonoBehaviour
{
    //--------------------------------------------------------------
    // RandomMapMake
    float m_BlockSize = 10.0f;
    /// <summary>
    /// Default area size in world units. InitRandMap overwrites it before the grid is used.
    /// </summary>
    float m_AndroidWidth = 66.0f;
    float m_AndroidHeight = 40.0f;

    /// <summary>
    /// Number of blocks along X and Z. A partial block is rounded up to a whole one.
    /// </summary>
    int m_BlockCountXX = 0;
    int m_BlockCountZZ = 0;

    /// <summary>
    /// Half the rounded-up extent on each axis, used to centre the grid on the origin.
    /// </summary>
    float m_ShiftStartXX = 0.0f;
    float m_ShiftStartZZ = 0.0f;

    /// <summary>
    /// Lower-left corner of the grid in world X/Z. Only x and z are set; y stays 0.
    /// </summary>
    Vector3 m_LandMinSize = new Vector3(0, 0, 0);

    /// <summary>
    /// One flag per block in row-major order (X varies fastest). A block is set to true once
    /// GetRanPos hands it out.
    /// </summary>
    bool[] m_LandLattice;

    public GameObject m_RefAirPrefab;
    public GameObject m_RefBunkPrefab;
    public GameObject m_RefFactoryPrefab;
    public GameObject m_RefMuFactoryPfab;
    public GameObject m_RefStoragePrefab;
    //--------------------------------------------------------------

    public void InitRandMap(float a_BlockSize, float a_DeviceWidth, float a_DeviceHeight)
    {
        m_BlockSize = a_BlockSize;
        m_AndroidWidth = a_DeviceWidth;
        m_AndroidHeight = a_DeviceHeight;

        // Rounds the width up to whole blocks. Width 66 with block 10 leaves 6, so 7 blocks span
        // 70 units and the shift is 35. Width 60 gives exactly 6 blocks and a shift of 30.
        float remainWidth = m_AndroidWidth % m_BlockSize;
        if (remainWidth == 0)
        {
            m_ShiftStartXX = m_AndroidWidth / 2;

            m_BlockCountXX = (int)(m_AndroidWidth / m_BlockSize);
        }
        else
        {
            int blockCount = (int)(m_AndroidWidth / m_BlockSize);
            blockCount += 1;
            m_BlockCountXX = blockCount;

            float newWidth = blockCount * m_BlockSize;
            m_ShiftStartXX = newWidth / 2;
        }

        // Same rounding on the Z axis. Height 40 with block 10 gives exactly 4 blocks and a shift
        // of 20.
        float remainHeight = m_AndroidHeight % m_BlockSize;
        if (remainHeight == 0)
        {
            m_ShiftStartZZ = m_AndroidHeight / 2;
            m_BlockCountZZ = (int)(m_AndroidHeight / m_BlockSize);
        }
        else
        {
            int blockCount = (int)(m_AndroidHeight / m_BlockSize);
            blockCount += 1;
            m_BlockCountZZ = blockCount;

            float newHeight = blockCount * m_BlockSize;
            m_ShiftStartZZ = newHeight / 2;
        }

        // With the 66x40 example the grid runs from (-35, -20) over 7x4 blocks.
        m_LandMinSize.x = -m_ShiftStartXX;
        m_LandMinSize.z = -m_ShiftStartZZ;

        int totalBlock = m_BlockCountXX * m_BlockCountZZ;
        // A fresh lattice clears every claim, so calling InitRandMap again resets all positions.
        m_LandLattice = new bool[totalBlock];

        for (int i = 0; i < totalBlock; i++)
        {
            m_LandLattice[i] = false;
        }
    }


    /// <summary>
    /// Claims a free block and writes a point inside it to a_RPos, with x as world X and y as world
    /// Z. It makes random picks first and falls back to a linear scan if none of them lands on a
    /// free block.
    /// </summary>
    public void GetRanPos(ref Vector2 a_RPos)
    {
        int HPos = 0;
        int WPos = 0;
        int OneArray = 0;

        bool isActive = false;

        int nTotalBlock = m_BlockCountXX * m_BlockCountZZ;
        // Each pass picks a random cell, and the next pass checks that earlier pick. The first
        // pass only picks, and the pick from the final pass is never checked. This allows at most
        // nTotalBlock minus 1 checks.
        for (int dg = 0; dg < nTotalBlock; dg++)
        {
            if (0 < dg)
            {
                if (m_LandLattice[OneArray] == false)
                {
                    isActive = true;
                    m_LandLattice[OneArray] = true;
                    break;
                }
            }

            HPos = Random.Range(0, m_BlockCountXX);
            WPos = Random.Range(0, m_BlockCountZZ);

            if (m_BlockCountXX <= HPos)
            {
                continue;
            }

            if (m_BlockCountZZ <= WPos)
            {
                continue;
            }

            // Row-major index, e.g. column 2, row 1 in a 7-wide grid gives 1*7+2 = 9.
            OneArray = (WPos * m_BlockCountXX) + HPos;
        }

        if (!isActive)
        {
            // The fallback claims the first free block in index order. Index 9 in a 7-wide grid
            // gives column 2, row 1. If every block is already taken, nothing is claimed and the
            // last random pick is used as it is.
            for (int i = 0; i < nTotalBlock; i++)
            {
                if (m_LandLattice[i] == false)
                {
                    m_LandLattice[i] = true;

                    HPos = (i % m_BlockCountXX);
                    WPos = (i / m_BlockCountXX);
                    OneArray = i;
                    break;
                }
            }
        }

        // The X offset inside the block is drawn from 4 to block size minus 4 plus 0.1. With block
        // 10 that is 4 to 6.1.
        float uiUnitSize = 4.0f;
        float minS = uiUnitSize;
        float maxS = m_BlockSize - uiUnitSize;
        maxS += 0.1f;

        float SR = Random.Range(minS, maxS);
        // The first column is fixed at offset 6 and the last column at 4. In a one-column grid the
        // later check wins, so the offset is 4.
        if (HPos == 0)
        {
            SR = 6.0f;
        }
        if (HPos == m_BlockCountXX - 1)
        {
            SR = 4.0f;
        }

        minS = uiUnitSize;
        maxS = m_BlockSize - uiUnitSize;
        // The Z offset range starts one unit lower. With block 10 it runs from 3 to 6.1.
        minS -= 1;
        maxS += 0.1f;

        float second = Random.Range(minS, maxS);

        // Example in the 7x4 grid: column 0, row 1 gives x = -35 + 0 + 6 = -29, and y = -20 + 10 +
        // offset, which lands between -7 and -3.9.
        a_RPos.x = m_LandMinSize.x + (HPos * m_BlockSize) + SR;
        a_RPos.y = m_LandMinSize.z + (WPos * m_BlockSize) + second;
    }


}
