/*
 * Runs a paged help and credits screen laid out on a fixed 800×480 virtual canvas. Start builds
 * fonts, button styles, textures and 3D scene props: skill icons with counters, a finger marker,
 * halos and a target marker. OnGUI draws the current page through ShowHelpScreen and then a fade
 * overlay, and Update handles taps, Escape and per-frame animation. The page number m_iIndex runs
 * from 0 to 7, and every change goes through SetHelpScreen, which refills m_strDescList in the
 * exact order ShowHelpScreen reads it by position. Pages 1 to 3 play looping timed demos on the
 * scene bases Com1 to Com5 and Enemy, and ResetTutorial puts those bases back between pages.
 * Stepping before page 0 or past page 7, or pressing Escape, fades out over two seconds and then
 * loads the Mainmenu scene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// All state lives in private fields shared between Unity's Start, Update, OnGUI and
/// OnApplicationPause callbacks and the two methods started through Invoke, ButtonEnable and
/// ShowMainMenu, so the order of those callbacks decides when a change becomes visible.
/// </summary>
public class CompanyScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Start prepares page 0 itself instead of calling SetHelpScreen, so the intro text added
        // below is entry 0, which ShowHelpScreen reads while m_iIndex still holds its default of
        // 0.
        m_strDescList = new ArrayList();

        // The language code from GMain picks every string and some texture paths. Only codes 0 and
        // 1 receive strings and textures, both here and in SetHelpScreen.
        m_iLanguage = GMain.GetInstance().GetLanguage();

        string txtTemp;

        if( m_iLanguage == 0 ) {
            m_strHelp = "도움말";

            // The intro is one string with blank-line paragraph breaks. SetHelpScreen case 0
            // builds the same text again when the user returns to page 0, so any edit here has to
            // be repeated there.
            txtTemp = "2차 대전에 일어났던 실제 전투를 재미있게 구현했습니다.\n\n"
                    + "상대거점 및 중립거점에 유닛을 보내어 거점을 획득하는 방식으로\n상대거점을 모두 획득 시 승리하는 게임입니다.\n\n"
                    + "아군거점 선택 후,\n아군거점, 중립거점 또는 상대거점을 선택하면 이동하고\n보낼 때 마다 절반의 유닛이 출격합니다.\n\n"
                    + "거점건물에 따라 보유 유닛과 생산속도가 다르니\n유리한 거점을 필히 확보하세요.\n\n"
                    + "드래그하여 여러 거점을 선택하면 손쉽게 전략적으로\n전투를 진행할 수 있습니다.";
            
            m_strDescList.Add( txtTemp );

            // These hand-gesture overlays are drawn on pages 1 and 2. The language-1 branch loads
            // the same images from files with an _e suffix.
            m_TouchTex      = (Texture2D) Resources.Load ("HelpMenu/ww2_helpTouch");	
            m_DragTex       = (Texture2D) Resources.Load ("HelpMenu/ww2_helpDrag");	
        }
        else if( m_iLanguage == 1 ) {
            m_strHelp = "HELP";

            txtTemp = "This game restores the actual battles of World War II.\n\n"
                    + "Players must send units to hostile bases and neutral bases in order to\ncapture bases of their own. A player wins when he or she\ncaptures all of the enemy's bases.\n\n"
                    + "After selecting a friendly base,\nselect a friendly base, neutral base, or hostile\nbase to move to. Each order will send half of your units.\n\n"
                    + "The type of building on each base produces different units\nat different speeds, so try to capture the bases to\nyour best advantage.\n\n"
                    + "Drag and select several bases to easily and strategically engage in battles.";
            
            m_strDescList.Add( txtTemp );
	
			m_TouchTex      = (Texture2D) Resources.Load ("HelpMenu/ww2_helpTouch_e");	
			m_DragTex       = (Texture2D) Resources.Load ("HelpMenu/ww2_helpDrag_e");	
        }
        else if( m_iLanguage == 2 ) { //ja

        }


        // Number badges drawn in the lower-left corner of pages 1 and 2 respectively.
        m_Num1Tex   = (Texture2D) Resources.Load ("HelpMenu/1");	
        m_Num2Tex   = (Texture2D) Resources.Load ("HelpMenu/2");


        // 섬 모델의 스케일값 조정
        GameObject pMainland        =  GameObject.Find("MainLandPrefab");
        // The map is rescaled only in the iOS player and only when an object named MainLandPrefab
        // exists. On other platforms the scene keeps its own camera size and land scale.
        if( pMainland != null ) {
            if(Application.platform == RuntimePlatform.IPhonePlayer ) {

                // 화면비율에 따른 맵 사이즈를 강제 조정
                // 아이폰4S 에서만 2배 확장을 했기에 4S 에 맞춰서 조정한다.
                int w_width     = Screen.width;	
                int w_height    = Screen.height;		
                // w_undo is half the height under integer division, so the test is width < 3 ×
                // (height / 2), roughly an aspect ratio below 1.5. At 1024×768 the threshold is
                // 384 × 3 = 1152, which exceeds 1024, so the camera size becomes 24 and the land
                // is scaled to 68×48. At 960×640 the threshold is 320 × 3 = 960, which is not
                // greater than 960, so the else branch scales the land to 60×42 and leaves the
                // camera alone.
                int w_undo      = w_height/2;
                if( w_width < (w_undo*3) ) {								
                    // 1.5 보다 작은비=4S
                    // 원래 20사이즈인데 4S는 강제로 24사이즈 확장을 한다(기본)
                    Camera.main.orthographicSize = 24;
                    pMainland.transform.localScale = new Vector3( 68f, 1f, 48f);
                    
                }
                else {
                    // 1.5예상 = ipad
                    // 원래 20사이즈인데 1.5 기준으로 3D 스케일로 키워준다.
                    pMainland.transform.localScale = new Vector3( 60f, 1f, 42f);
                }
            }
        }


        // One GUIStyle serves every label on every page. ShowHelpScreen changes its textColor and
        // alignment just before each label it draws, so any new label must set the colour it
        // needs.
        m_UIFontStyle = new GUIStyle();		
		m_UIFontStyle.normal.textColor = Color.white   ;		
		m_UIFontStyle.font      = (Font) Resources.Load ("Fonts/MALGUN", typeof(Font));	
		m_UIFontStyle.alignment = TextAnchor.UpperLeft;

		
		// 이전, 다음 버튼 설정
		m_PrevButtonGUIStyle		= new GUIStyle();
		m_NextButtonGUIStyle		= new GUIStyle();
		
		m_PrevButtonGUIStyle.normal.background		= (Texture2D) Resources.Load("StageSelect/ui_left_button01");
		m_PrevButtonGUIStyle.hover.background		= (Texture2D) Resources.Load("StageSelect/ui_left_button01");
		m_PrevButtonGUIStyle.active.background  	= (Texture2D) Resources.Load("VehicleImg/uuuunnn");

		m_NextButtonGUIStyle.normal.background		= (Texture2D) Resources.Load("StageSelect/ui_right_button01");
		m_NextButtonGUIStyle.hover.background		= (Texture2D) Resources.Load("StageSelect/ui_right_button01");
		m_NextButtonGUIStyle.active.background  	= (Texture2D) Resources.Load("VehicleImg/uuuunnn");

        // This virtual rectangle is filled by both the page picture and the fade overlay.
        // SetHelpScreen narrows it to a strip on the tip pages, and the GUI.matrix set in OnGUI
        // scales it to real pixels.
        m_rcScreen          = new Rect(0,0,800,480);

        m_BackgroundTex     = (Texture2D) Resources.Load ("HelpMenu/ww2_help");	
        m_companyTex        = (Texture2D) Resources.Load ("HelpMenu/Fall");	

        m_FadeTex           = (Texture2D) Resources.Load ("Background/fadeScreen");	
        m_fadeMaterial      = (Material) Resources.Load("Background/Materials/screen_fade");

        // The fade material starts fully opaque. Fade mode -1, timed from now, makes
        // ShowFadeScreen reveal the screen over m_fEndFadeTime seconds.
        Color fadeColor = m_fadeMaterial.GetColor("_Color");
        fadeColor.a     = 1.0f;
        m_fadeMaterial.SetColor("_Color", fadeColor );

        m_iFadeMode     = -1;// 0:대기 1:시작 -1:끝
        m_fEndFadeTime  = 2.0f;
        m_fNowFadeTime  = Time.time;

        
		// m_bIsEnd stops Escape from scheduling ShowMainMenu a second time. m_bClick stays false
		// until ButtonEnable runs two seconds later, so taps and arrow buttons do nothing during
		// the fade-in.
		m_bIsEnd        = false;




        m_HandTex   = (Texture2D) Resources.Load ("HelpMenu/ww2_touch01");	




        // Five objects named Com1 to Com5 and one named Enemy must exist, each with a ForceScript.
        // The page 1 and 2 demos read and overwrite their count texts directly, and the enemy's
        // script carries the moving units.
        m_iComCount     = 5;
        m_ComList       = new GameObject[m_iComCount];
        m_ComForceSC    = new ForceScript[m_iComCount];
        for( int i=0; i<m_iComCount; i++ )
        {
            m_ComList[i] = GameObject.Find("Com"+(i+1));
            m_ComForceSC[i] = ((ForceScript)m_ComList[i].GetComponent("ForceScript"));
        }

        m_Enemy         = GameObject.Find("Enemy");
        m_EnemyForceSC  = ((ForceScript)m_Enemy.GetComponent("ForceScript"));


        // This 1×1 white texture is stretched to any size and tinted through GUI.color to draw the
        // translucent drag box on page 2.
        m_DragBoxbgTex  = new Texture2D(1,1);
        m_DragBoxbgTex.SetPixel( 0, 0, Color.white );
        m_DragBoxbgTex.Apply();


        // The tag string must match the scene's tag exactly as written. The resulting array is
        // used once, below, to find the bomb-demo target.
        m_ForceIslandList   =  GameObject.FindGameObjectsWithTag("ForceIaland");

        // These are the starting numbers on the three skill-icon counters. Only m_HiddenCount
        // changes later, when the bomb demo decrements and restores it.
        m_AkItemCount   = 2;
        m_AddArmyCount  = 2;
        m_HiddenCount   = 1;
        
        
        // Positions are given on the 800×480 layout and scaled to real pixels. They are then
        // turned into world space at depth 3 in front of the main camera, and y is forced to a
        // fixed height, so icon (3), halo (3.2) and count text (3.4) stack in that order. Screen y
        // counts from the bottom, so a value of 22 keeps the row near the bottom edge.
        Vector3 vPos        = new Vector3(0f, 3f, 0f);
        vPos.x              = 33f * (Screen.width/800f);
        vPos.y              = 22f * (Screen.height/480f);
        vPos.z              = 3f;
        Vector3 worldPos    = Camera.main.ScreenToWorldPoint( vPos );
        worldPos.y  = 3f;
        // The first icon sits at virtual x 33 with its halo and count at 66. The second pair sits
        // at 110 and 143, and the third at 187 and 220; all are 4 world units wide.
        GameObject clone = (GameObject) Instantiate(Resources.Load("KindsOfElement/UserRectSelPrefab"), worldPos, Quaternion.Euler (0, 180, 0)); //shell
        Texture2D rectImg = (Texture2D) Resources.Load ("KindsOfElement/ww2_skill01_01", typeof(Texture2D));
        clone.renderer.material.SetTexture("_MainTex", rectImg);
        clone.transform.localScale = new Vector3( 4f, 0.2f, 4f );


        vPos.x              = 66f * (Screen.width/800f);
        vPos.y              = 22f * (Screen.height/480f);
        vPos.z              = 3f;
        worldPos            = Camera.main.ScreenToWorldPoint( vPos );
        worldPos.y  = 3.2f;
        GameObject AtCloneHalo = (GameObject) Instantiate(Resources.Load("Boom/SkillHaloPrefab"), worldPos, Quaternion.Euler (0, 180, 0)); //shell
        AtCloneHalo.renderer.material.color = new Color(0.26f,0.6f,1f,0.4f);
        AtCloneHalo.transform.localScale = new Vector3( 4f, 0.2f, 4f );

		worldPos.y  = 3.4f;
		// The counter text is rotated 90° about x so it lies flat facing the top-down camera. It
		// sits just above its halo and shows m_AkItemCount.
		m_ATText3DNumObj =  (GameObject) Instantiate(	Resources.Load("Boom/SkillText3DPrefab"), worldPos, Quaternion.Euler (90, 0, 0)); //shell
		if( m_ATText3DNumObj != null )
		{
			m_ATVText3DMesh =  m_ATText3DNumObj.GetComponent<TextMesh>();			
			if( m_ATVText3DMesh != null ) {
                m_ATVText3DMesh.renderer.material.color = new Color(1f,1f,1f,1f);
                m_ATVText3DMesh.text    = m_AkItemCount.ToString();
                m_ATVText3DMesh.transform.localScale = new Vector3( 1.4f, 1.4f, 1f );
			}
		}



        vPos.x              = 110f * (Screen.width/800f);
        vPos.y              = 22f * (Screen.height/480f);
        vPos.z              = 3f;
        worldPos            = Camera.main.ScreenToWorldPoint( vPos );
        worldPos.y  = 3f;
        GameObject clone2   = (GameObject) Instantiate(Resources.Load("KindsOfElement/UserRectSelPrefab"), worldPos, Quaternion.Euler (0, 180, 0)); //shell
        Texture2D rectImg2  = (Texture2D) Resources.Load ("KindsOfElement/ww2_skill01_03", typeof(Texture2D));
        clone2.renderer.material.SetTexture("_MainTex", rectImg2);
        clone2.transform.localScale = new Vector3( 4f, 0.2f, 4f );


        vPos.x              = 143f * (Screen.width/800f);
        vPos.y              = 22f * (Screen.height/480f);
        vPos.z              = 3f;
        worldPos            = Camera.main.ScreenToWorldPoint( vPos );
        worldPos.y  = 3.2f;
        GameObject AAHalo   = (GameObject) Instantiate(Resources.Load("Boom/SkillHaloPrefab"), worldPos, Quaternion.Euler (0, 180, 0)); //shell
        AAHalo.renderer.material.color = new Color(0.26f,0.6f,1f,0.4f);
        AAHalo.transform.localScale = new Vector3( 4f, 0.2f, 4f );

		worldPos.y  = 3.4f;
		m_AAText3DNumObj =  (GameObject) Instantiate(	Resources.Load("Boom/SkillText3DPrefab"), worldPos, Quaternion.Euler (90, 0, 0)); //shell
		if( m_AAText3DNumObj != null )
		{
			m_AAVText3DMesh =  m_AAText3DNumObj.GetComponent<TextMesh>();			
			if( m_AAVText3DMesh != null ) {
                m_AAVText3DMesh.renderer.material.color = new Color(1f,1f,1f,1f);
                m_AAVText3DMesh.text    = m_AddArmyCount.ToString();
                m_AAVText3DMesh.transform.localScale = new Vector3( 1.4f, 1.4f, 1f );
			}
		}



        // This third icon is the one the bomb demo drags. Its path starts from this screen point
        // (187, 22), and the counter next to it at 220 is the one the demo decrements.
        vPos.x              = 187f * (Screen.width/800f);
        vPos.y              = 22f * (Screen.height/480f);
        vPos.z              = 3f;
        worldPos            = Camera.main.ScreenToWorldPoint( vPos );
        worldPos.y  = 3f;
        GameObject clone3   = (GameObject) Instantiate(Resources.Load("KindsOfElement/UserRectSelPrefab"), worldPos, Quaternion.Euler (0, 180, 0)); //shell
        Texture2D rectImg3  = (Texture2D) Resources.Load ("KindsOfElement/ww2_skill01_02", typeof(Texture2D));
        clone3.renderer.material.SetTexture("_MainTex", rectImg3);
        clone3.transform.localScale = new Vector3( 4f, 0.2f, 4f );

        vPos.x              = 220f * (Screen.width/800f);
        vPos.y              = 22f * (Screen.height/480f);
        vPos.z              = 3f;
        worldPos            = Camera.main.ScreenToWorldPoint( vPos );
        worldPos.y  = 3.2f;
        GameObject HDHalo   = (GameObject) Instantiate(Resources.Load("Boom/SkillHaloPrefab"), worldPos, Quaternion.Euler (0, 180, 0)); //shell
        HDHalo.renderer.material.color = new Color(0.26f,0.6f,1f,0.4f);
        HDHalo.transform.localScale = new Vector3( 4f, 0.2f, 4f );

		worldPos.y  = 3.4f;
		m_HDText3DNumObj =  (GameObject) Instantiate(	Resources.Load("Boom/SkillText3DPrefab"), worldPos, Quaternion.Euler (90, 0, 0)); //shell
		if( m_HDText3DNumObj != null )
		{
			m_HDVText3DMesh =  m_HDText3DNumObj.GetComponent<TextMesh>();			
			if( m_HDVText3DMesh != null ) {
                m_HDVText3DMesh.renderer.material.color = new Color(1f,1f,1f,1f);
                m_HDVText3DMesh.text    = m_HiddenCount.ToString();
                m_HDVText3DMesh.transform.localScale = new Vector3( 1.4f, 1.4f, 1f );
			}
		}
        
        // The finger marker starts just right of the third icon, at depth 5 with y 5, so it draws
        // above the icons at 3 to 3.4. Update's reset branch and SetHelpScreen case 3 recompute
        // this same start point and must stay in step with it.
        vPos.x              = 208f * (Screen.width/800f);
        vPos.y              = 5f * (Screen.height/480f);
        vPos.z              = 5f;
        worldPos            = Camera.main.ScreenToWorldPoint( vPos );
        worldPos.y  = 5f;
        m_FingerMark        = (GameObject) Instantiate(Resources.Load("KindsOfElement/UserRectSelPrefab"), worldPos, Quaternion.Euler (0, 180, 0)); //shell
        Texture2D texFinger = (Texture2D) Resources.Load ("KindsOfElement/ww2_touch01", typeof(Texture2D));
        m_FingerMark.renderer.material.SetTexture("_MainTex", texFinger );
        m_FingerMark.transform.localScale = new Vector3( 5f, 0.2f, 5f );

        
        // m_ArriveTime is a countdown in seconds. Positive values mean the finger is travelling;
        // the bands down to -2 and -4 mark the drop, impact and restart phases in Update.
        m_ArriveTime    = 0;
        m_vDirPos       = Vector3.zero;
        m_MoveSpeed     = 10f;
        Vector3 vPos2    = Vector3.zero;
        // This loop picks the first tagged island whose ForceScript has m_NationIndex 3 as the
        // bomb target, skipping null entries. If none matches, the target stays at the world
        // origin and m_BoomTargetCs stays null, so the demo never touches a count.
        foreach( GameObject obj in m_ForceIslandList) {
            if( obj == null ) continue; 
            ForceScript cs = (ForceScript)obj.GetComponent("ForceScript");
            if( cs.m_NationIndex == 3 ) {
                m_BoomTargetCs  = cs;
                vPos2           = cs.transform.position;
                break;
            }
        }
        m_vTargetPos    = vPos2;
        
        vPos.x              = 187f * (Screen.width/800f);
        vPos.y              = 22f * (Screen.height/480f);
        vPos.z              = 3f;
        worldPos            = Camera.main.ScreenToWorldPoint( vPos );
        worldPos.y  = 3f;

        // The demo props start hidden and Update shows them phase by phase. They are a green halo
        // that trails the finger, a blue selection square, and a large marker that receives the
        // nuclear image at the target.
        vPos                = new Vector3(0f, 3f, 0f);
        m_SkillHaloObj      = (GameObject) Instantiate(Resources.Load("Boom/SkillHaloPrefab"), vPos, Quaternion.Euler (0, 180, 0));
        m_SkillHaloObj.active = false;

        vPos.y  = 1f;
        m_SSelectRect       = (GameObject) Instantiate(Resources.Load("KindsOfElement/UserRectSelPrefab"), vPos, Quaternion.identity);
        m_SSelectRect.active = false;

        m_MarkSkillHaloObj  = (GameObject) Instantiate(Resources.Load("KindsOfElement/UserRectSelPrefab"), vPos, Quaternion.Euler (0, 180, 0));
        Texture2D haloTemp  = (Texture2D) Resources.Load ("KindsOfElement/ww2_skill01_01", typeof(Texture2D));
        m_MarkSkillHaloObj.renderer.material.SetTexture("_MainTex", haloTemp);
        m_MarkSkillHaloObj.renderer.material.color = new Color(1f,1f,1f,0.5f);
        m_MarkSkillHaloObj.active = false;        



        m_NuclearSelImg     = (Texture2D) Resources.Load ("KindsOfElement/Nuclear", typeof(Texture2D));
        m_OnceFX           = true;

        
		// The skill animation object sits 8 units past the target along z, is 30 units wide and
		// shows at 60% alpha. On impact Update sets its script's m_iIndex to 3 and activates it.
		vPos        = m_vTargetPos;
		vPos.y      = 2;
		vPos.z      += 8f;
        m_SkillAniObj   = (GameObject) Instantiate(Resources.Load("Boom/SkillAniPrefab"), vPos, Quaternion.Euler (0, 180, 0));
		if( m_SkillAniObj != null ) {
			m_SkillAniSC    = (SkillAniScript) m_SkillAniObj.GetComponent("SkillAniScript");
			if( m_SkillAniSC != null ) m_SkillAniSC.SetTexture((int)SKILL_TYPE.SKILL_NUCLEAR);//0:해군 1:공군 2:폭격
            m_SkillAniObj.transform.localScale = new Vector3( 30f, 0.2f, 30f );
            m_SkillAniObj.renderer.material.color = new Color(1f,1f,1f,0.6f);
			m_SkillAniObj.active = false;
		}


		
		// The dark halo and the "-30" label sit 3 units along x and 3.4 along z from the target.
		// The label matches the 30 that Update subtracts from the target's count on impact.
		vPos        = m_vTargetPos;
		vPos.x      = m_vTargetPos.x + 3f;
		vPos.y      = 2f; 
		vPos.z      = m_vTargetPos.z + 3.4f; 
        m_AAHaloObj = (GameObject) Instantiate(Resources.Load("Boom/SkillHaloPrefab"), vPos, Quaternion.Euler (0, 180, 0)); //shell
        m_AAHaloObj.transform.localScale    = new Vector3( 4f, 0.2f, 4f );
        m_AAHaloObj.renderer.material.color = new Color(0.2f,0.2f,0.2f,0.8f);
        m_AAHaloObj.active = false;


		vPos        = m_vTargetPos;
		vPos.x      = m_vTargetPos.x + 3f;
		vPos.y      = 2.2f;
		vPos.z      = m_vTargetPos.z + 3.4f;
		m_AAText3DObj    = (GameObject) Instantiate(	Resources.Load("Boom/SkillText3DPrefab"), vPos, Quaternion.Euler (90, 0, 0)); //shell
		if( m_AAText3DObj != null )
		{
			TextMesh VText3DMesh =  m_AAText3DObj.GetComponent<TextMesh>();			
			if( VText3DMesh != null ) {
				VText3DMesh.renderer.material.color = new Color(1f,1f,1f,1f);
				VText3DMesh.text        = "-30";
                VText3DMesh.transform.localScale = new Vector3( 1.2f, 1.2f, 1f );
            }
            m_AAText3DObj.active = false;
        }

        
        // With the timer cleared and every prop hidden, the bomb demo stays idle until
        // SetHelpScreen case 3 sets m_BoomHelpOn.
        m_BoomTimer         = 0f;

        m_ArriveTime        = 0;
        m_vDirPos           = Vector3.zero;
        m_FingerMark.active = false;
        m_SkillHaloObj.active = false;
        m_SSelectRect.active = false;
        m_MarkSkillHaloObj.active = false;
        m_BoomHelpOn        = false;


        // Unlocks taps and the arrow buttons after the two-second fade-in.
        Invoke("ButtonEnable", 2f);



    }
	/// <summary>
	/// Each frame this method resumes music after an Android pause and handles Escape and page
	/// taps. It also blinks the enemy target marker, moves the page-2 drag hand and runs the
	/// looping page-3 bomb demo. It changes state and scene objects only; all 2D drawing happens in
	/// OnGUI.
	/// </summary>
	void Update()
	{
        // After OnApplicationPause has stopped the music on Android, the first key press reported
        // by anyKeyDown restarts whatever BGM GMain reports as current.
        if( Application.platform == RuntimePlatform.Android ) {
			if( m_bPause && Input.anyKeyDown ) {
				GMain.GetInstance().PlayToBGM( GMain.GetInstance().GetNowBGM());			
				m_bPause    = false;
			}			
		}
		
		// 메인메뉴로 넘어간다.
		if( !m_bIsEnd ) {
			// Escape, which Unity also reports for the Android back button, starts the fade-out.
			// ShowMainMenu then runs once the two-second fade has ended.
			if (Input.GetKeyDown("escape")) {
				m_bIsEnd        = true;
				m_bClick        = false;
		
				m_fNowFadeTime  = Time.time;
				m_iFadeMode     = 1;			
				Invoke("ShowMainMenu", m_fEndFadeTime);		
			}
		}
            
        // A tap released anywhere between the edge bands turns to the next page. The bands, 80
        // virtual units scaled to real pixels, are left to the arrow buttons, which are 40 virtual
        // units wide at each edge.
        if( m_bClick && Input.GetMouseButtonUp(0) ) {                
            Vector3 w = Input.mousePosition;		
		
		    if( w.x > 80 * (Screen.width/800f) ) {
			    if( Input.mousePosition.x < Screen.width-80 * (Screen.width/800f) ) {
				    m_iIndex++;
				    GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON );// 버튼음
                    // Moving past page 7 ends the screen the same way Escape does. Otherwise
                    // SetHelpScreen loads the new page's strings and textures before the next
                    // OnGUI draws it.
                    if( m_iIndex > 7 ) {
				        m_bIsEnd        = true;
                        m_bClick        = false;
				        m_fNowFadeTime  = Time.time;
				        m_iFadeMode     = 1;			
				        Invoke("ShowMainMenu", m_fEndFadeTime);		
			        }
			        else {
				        SetHelpScreen();
			        }
			    }
		    }
        }

        // m_bEnemySelect is raised by the page 1 and 2 timelines. The marker's colour and 7.2-unit
        // size are forced every frame so they override whatever ForceScript sets.
        if( m_bEnemySelect ) {
            m_EnemyForceSC.m_TargetCombClone.renderer.material.color = new Color(0.5f,0.8f,1f,1f);
            m_EnemyForceSC.m_TargetCombClone.transform.localScale = new Vector3( 7.2f, 0.2f, 7.2f );
            // The marker turns off once more than 1 s has passed since m_fAttackTime, which also
            // resets that clock, and turns on again after 0.5 s, so it blinks once a second. For
            // example, with m_fAttackTime at 10 it shows from 10.5 and hides at about 11.0.
            float wTime = Time.time - m_fAttackTime;
            if( wTime > 1f ) {
                m_EnemyForceSC.m_TargetCombClone.active = false;
                m_fAttackTime = Time.time;
            }
            else if( wTime > 0.5f ) {
                m_EnemyForceSC.m_TargetCombClone.active = true;
            }




        }

        // On page 2 the hand moves right at 130 and down at 80 units per second in GUI space,
        // which grows downward, and stops at (350, 300). From its start at (10, 90) both axes
        // reach their limits after about 2.6 s, well inside the 5 s drag phase.
        if( m_bDragStart ) {
            m_vHandPos.x += Time.deltaTime*130f;
            if( m_vHandPos.x > 350f ) {
                m_vHandPos.x = 350f;
            }
            m_vHandPos.y += Time.deltaTime*80f;
            if( m_vHandPos.y > 300f ) {
                m_vHandPos.y = 300f;
            }

        }



        // The page-3 bomb demo runs on m_ArriveTime, which counts down from the travel time set by
        // SetHelpScreen case 3 or by the restart branch below.
        if( m_BoomHelpOn ) {
            m_ArriveTime        -= Time.deltaTime;
            // In the travel phase the finger moves along m_vDirPos at m_MoveSpeed, 10 units per
            // second, and keeps its own height. The green halo is placed 2 units back on x and 2
            // ahead on z from the finger's position before this frame's move.
            if( 0 < m_ArriveTime ) {
                Vector3 vAddPos     = m_FingerMark.transform.position;
                Vector3 vPos        = vAddPos + m_vDirPos*(Time.deltaTime*m_MoveSpeed);
                m_FingerMark.transform.position   = new Vector3( vPos.x, vAddPos.y, vPos.z );
                Vector3 vHaloPos    = vAddPos;
                vHaloPos.x          = vAddPos.x -2f;
                vHaloPos.y          = 3.8f;
                vHaloPos.z          = vAddPos.z + 2f;
                m_SkillHaloObj.transform.position   = vHaloPos;
				m_SkillHaloObj.transform.localScale = new Vector3( 12f, 0.2f, 12f );
				m_SkillHaloObj.renderer.material.color = new Color(0f,1f,0f,0.5f);
                m_SkillHaloObj.active       = true;


            }
            else if( -2 <= m_ArriveTime ) {
                float vTargetAdd    = 3f;
                float vArea         = 7.4f + vTargetAdd;
                m_SSelectRect.transform.localScale   = new Vector3(vArea+0.2f, 0.3f, vArea+0.2f);
				m_SSelectRect.renderer.material.color = new Color(0.6f,0.8f,1f,1f);
                m_SSelectRect.transform.position = new Vector3(m_vTargetPos.x,1.5f,m_vTargetPos.z);
                m_SSelectRect.active            = true;
                
                m_MarkSkillHaloObj.transform.position = new Vector3(m_vTargetPos.x,4f,m_vTargetPos.z);
                m_MarkSkillHaloObj.transform.localScale = new Vector3( 48f, 0.2f, 48f );
                m_MarkSkillHaloObj.renderer.material.SetTexture("_MainTex", m_NuclearSelImg);
                m_MarkSkillHaloObj.active       = true;

                // 손가락 마크 꺼줌.
                if( m_ArriveTime < -1.9 ) {
                    m_FingerMark.active = false;
                }


            }
            else if( -4 <= m_ArriveTime && m_ArriveTime < -2 ) {
                // In the impact phase, from -2 to -4 s, every aiming prop is hidden on each frame,
                // and the block below applies the hit.
                m_FingerMark.active = false;
                m_SkillHaloObj.active = false;
                m_SSelectRect.active = false;
                m_MarkSkillHaloObj.active = false;

                // m_OnceFX makes the damage, sounds and counter change happen once per loop, even
                // though this branch runs every frame for 2 s.
                if( m_BoomTargetCs != null && m_OnceFX ) {
				    // The target's count is parsed from its floating text, so that text must hold
				    // a plain integer. Starting from the 100 set at the start of each loop, one
				    // hit leaves 70. A count of 30 or less would be clamped to 0 and
				    // SetChangeNation(2) would be called on the target.
				    int		iCount = int.Parse(m_BoomTargetCs.m_TextMeshClone.text);
				    int     iTemp  = iCount-30;

                    if( iTemp <= 0 ) {
                        iTemp = 0;
                        m_BoomTargetCs.SetChangeNation(2);					
                    }

				    m_BoomTargetCs.m_TextMeshClone.text  = iTemp.ToString();
                    Vector3 vPos    = m_vTargetPos;
                    m_SkillAniSC.m_iIndex   = 3;
                    m_SkillAniObj.active    = true;
                    // Setting m_BoomTimer to 1 keeps the animation, the dark halo and the "-30"
                    // label up for about a second. The timer check at the end of this method hides
                    // them again.
                    m_BoomTimer             = 1f;
                    m_AAHaloObj.active      = true;
                    m_AAText3DObj.active    = true;
                    vPos.y = 2f;
                    // The explosion prefab is spawned at the target and destroyed automatically
                    // after one second.
                    Object.Destroy ((GameObject) GameObject.Instantiate(Resources.Load("Boom/BoomPrefab"), vPos, Quaternion.Euler (0, 180, 0)), 1f); //boom

                    // 폭발음 
				    for( int i=0; i<3; i++ ) {
					    // Each hit plays three sounds. Each one is EXPLO1 when Random.Range(0, 10)
					    // returns 6 to 9, which is 4 chances in 10, and EXPLO2 otherwise.
					    if(Random.Range(0, 10) > 5)	GMain.GetInstance().PlayToSound(GAME_SND.SND_EXPLO1);
					    else						GMain.GetInstance().PlayToSound(GAME_SND.SND_EXPLO2);
				    }

				    // The third icon's counter drops from 1 to 0 and is floored at 0.
				    m_HiddenCount--;
				    if( m_HiddenCount < 0 ) m_HiddenCount = 0;
				    m_HDVText3DMesh.text     = m_HiddenCount.ToString();

                    m_OnceFX   = false;

                }

                // The icon count is restored to its starting 1 near the end of the phase, so it
                // reads 1 again before the next loop.
                if( m_ArriveTime < -3.5 ) {
                    m_HiddenCount = 1;
				    m_HDVText3DMesh.text     = m_HiddenCount.ToString();
                }

            }
            else if( m_ArriveTime < -4 ) {
                // After -4 s the loop restarts. m_OnceFX is re-armed, the finger goes back to its
                // start, and the travel time and direction are recomputed exactly as in
                // SetHelpScreen case 3.
                m_OnceFX   = true;
                Vector3 vPos    = Vector3.zero;
                Vector3 worldPos       = Vector3.zero;
                vPos.x          = 208f * (Screen.width/800f);
                vPos.y          = 5f * (Screen.height/480f);
                vPos.z          = 5f;
                worldPos        = Camera.main.ScreenToWorldPoint( vPos );
                worldPos.y      = 5f;
                m_FingerMark.transform.position   = worldPos;


                m_FingerMark.active = true;

                
		        vPos.x              = 187f * (Screen.width/800f);
		        vPos.y              = 22f * (Screen.height/480f);
		        vPos.z              = 3f;
		        worldPos            = Camera.main.ScreenToWorldPoint( vPos );
		        worldPos.y          = 3f;

		        Vector3 vCurPos     = worldPos;
		        Vector3 Left	    = new Vector3( vCurPos.x, 0, vCurPos.z );
		        Vector3 Right	    = new Vector3( m_vTargetPos.x, 0, m_vTargetPos.z );	
		        
		        // Distance is measured in the XZ plane from the third icon's world point to the
		        // target, minus one unit so the finger stops just short. For example, 31 units
		        // gives (31 - 1) / 10 = 3 s of travel. Any distance under 1 gives 0, which skips
		        // the travel phase.
		        float f				= Vector3.Distance(Right, Left);
                float vTest         = f-1f;
                if( vTest < 0 ) vTest   = 0;

                
                m_ArriveTime        = vTest/m_MoveSpeed;

                // This is the unit direction from the icon to the target. If the two points
                // coincide, Normalize yields zero and the finger stays where it is.
                Vector3 vDirPos     = Right-Left;
                vDirPos.Normalize();
                m_vDirPos           = vDirPos;


                // The target's count returns to 100, so every loop shows the same drop from 100 to
                // 70.
                if( m_BoomTargetCs != null ) {
				    int     iTemp  = 100;
				    m_BoomTargetCs.m_TextMeshClone.text  = iTemp.ToString();
                }



            }

            // This countdown runs every frame while the demo is on, even between hits. The clamp
            // holds it at 0 until the next impact sets it back to 1.
            m_BoomTimer -= Time.deltaTime;
            if( m_BoomTimer < 0f ) {
                m_SkillAniObj.active    = false;
                m_AAHaloObj.active      = false;
                m_AAText3DObj.active    = false;
                m_BoomTimer             = 0f;
            }

        }

	}

    /// <summary>
    /// GUI.matrix maps the fixed 800×480 layout onto the real screen, so every rect below is in
    /// virtual units. Page content is drawn first, then the two arrows, and the fade overlay goes
    /// on top of everything.
    /// </summary>
    void OnGUI()  
    {
		GUI.matrix 			= Matrix4x4.Scale (new Vector3 (Screen.width/800f, Screen.height/480f, 1f));
		
		ShowHelpScreen();

        // 이전 도움말 버튼.
        if( GUI.Button(new Rect(0,190,40,100), string.Empty, m_PrevButtonGUIStyle) ) {
            // The arrows ignore clicks until m_bClick is set. Stepping below page 0 ends the
            // screen; otherwise the previous page is loaded.
            if( m_bClick ) {
                m_iIndex--;
                GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON );// 버튼음
                if( m_iIndex < 0 ) {
				    m_bIsEnd        = true;
                    m_bClick        = false;
				    m_fNowFadeTime  = Time.time;
				    m_iFadeMode     = 1;			
				    Invoke("ShowMainMenu", m_fEndFadeTime);		
			    }
			    else {
				    SetHelpScreen();
			    }
            }            
        }




        // 이후 도움말 버튼.
        if( GUI.Button(new Rect(760,190,40,100), string.Empty, m_NextButtonGUIStyle) ) {
            // This button lies inside the right-hand 80-unit band that the tap handler in Update
            // ignores, so one press advances exactly one page.
            if( m_bClick ) {
                m_iIndex++;
                GMain.GetInstance().PlayToButtonSound(GAME_SND.SND_BUTTON );// 버튼음
                if( m_iIndex > 7 ) {
                    m_bIsEnd        = true;
                    m_bClick        = false;
                    m_fNowFadeTime  = Time.time;
                    m_iFadeMode     = 1;			
                    Invoke("ShowMainMenu", m_fEndFadeTime);		
                }
                else {
                    SetHelpScreen();
                }
            }            
        }
   		ShowFadeScreen();
    }

	/// <summary>
	/// Alpha follows the sign of m_iFadeMode. With -1 it falls from 1 to 0 over m_fEndFadeTime (a
	/// fade-in); with 1 it rises from 0 to 1 (a fade-out) while the BGM is lowered by 1 - alpha.
	/// With 0 the colour is left as it is.
	/// </summary>
	void ShowFadeScreen()
	{
		float 	progress    = 0;
		Color 	Color       = m_fadeMaterial.GetColor("_Color");
		if( m_iFadeMode != 0 ) {			
	        float fProgress =Time.time - m_fNowFadeTime;
		    if( fProgress < m_fEndFadeTime ) {
			    // For example, in mode 1 at 0.5 s into a 2 s fade, progress is 1 × 0.25, so alpha
			    // is 0.25 and BGMFadeOut receives 0.75. In mode -1 at the same moment progress is
			    // -0.25 and alpha is 0.75.
			    progress            = m_iFadeMode * (fProgress / m_fEndFadeTime);
			
			    if( m_iFadeMode == -1 )			Color.a = 1.0f + progress;
			    else if( m_iFadeMode == 1 )		{
                    Color.a = progress;

                    // BGM 끊기
                    GMain.GetInstance().BGMFadeOut( 1.0f-Color.a );
                }
		    }
		    else {
			    // Once the fade time has passed, Clamp01 turns -1 into 0 (clear) and 1 into 1
			    // (opaque), so the end state holds on later frames.
			    progress            = Mathf.Clamp01(m_iFadeMode);
			    Color.a             = progress;
		    }
		
		    m_fadeMaterial.SetColor(   "_Color", Color );
		    GUI.color               = Color;
        }

		// The overlay fills m_rcScreen, the same rect as the current page picture, tinted by the
		// GUI.color set above.
		GUI.DrawTexture( m_rcScreen, m_FadeTex, ScaleMode.StretchToFill );
	}

    /// <summary>
    /// Invoke calls this when a fade-out ends. It stops the music and then loads the Mainmenu
    /// scene.
    /// </summary>
    void ShowMainMenu()
    {
		GMain.GetInstance().StopToBGM();
        Application.LoadLevel("Mainmenu");
    }

    /// <summary>
    /// Draws the page picked by m_iIndex from the textures and m_strDescList entries that
    /// SetHelpScreen prepared. The page 1 and 2 demo timelines also advance here, because they read
    /// Time.time while drawing. Most text is drawn twice, once in black and once one unit up and
    /// left in colour, to give a shadow.
    /// </summary>
    void ShowHelpScreen()
    {
        Rect rect               = new Rect();
        float fMoveTextY        = 0;
        float fMoveTextX        = 0;
        float fTextSize         = 1f;

        // The incoming matrix, which holds the screen scale from OnGUI, is saved here. Each text
        // block multiplies its own scale onto it and restores it afterwards, and rect coordinates
        // are divided by that scale so the text lands at the intended virtual position.
        Matrix4x4 matrix        = GUI.matrix;

        if( m_iIndex < 1 ) {            
            GUI.DrawTexture( m_rcScreen, m_BackgroundTex, ScaleMode.StretchToFill );
            GUI.DrawTexture( new Rect(580,175,125,227), m_companyTex, ScaleMode.StretchToFill );

            if( m_iLanguage == 0 )      fMoveTextX  = 265f;
            else if( m_iLanguage == 1 ) fMoveTextX  = 275f;

            fTextSize    = 2f;
            // At scale 2 and language 0, x is 60/2 + 265 = 295 scaled units, which is 590 virtual
            // units, and y is 90 - 80 = 10, which is 20 virtual units.
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize-80f, 700/fTextSize, 500/fTextSize);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.black;
            GUI.Label( rect, m_strHelp, m_UIFontStyle  );
            rect.x--;
            rect.y--;
            m_UIFontStyle.normal.textColor = new Color( 1f, 0.95f, 0.41f );
            GUI.Label( rect, m_strHelp, m_UIFontStyle  );
            GUI.matrix = matrix;

            if( m_iLanguage == 0 )      fTextSize    = 1.25f;
            else if( m_iLanguage == 1 ) fTextSize   = 1.2f;
            m_UIFontStyle.normal.textColor = Color.white;
            // The intro body uses scale 1.25 for language 0 or 1.2 for language 1. It is
            // multiplied onto the matrix just restored on the line above, so the two scales do not
            // stack.
            rect = new Rect(60f/fTextSize+20, 180/fTextSize-85f, 700/fTextSize, 500/fTextSize);
            GUI.matrix *= Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.black;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            m_UIFontStyle.normal.textColor = Color.white;
            rect.x--;
            rect.y--;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            GUI.matrix = matrix;            

        }
        else if( m_iIndex == 1 ) {
            GUI.DrawTexture( m_rcScreen, m_companyTex, ScaleMode.StretchToFill );

            // fTextSize is still 1 at this point, so the scale step leaves the screen matrix
            // unchanged and the badge is drawn at 15, 405.
            rect = new Rect(15,405, 64, 64);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            GUI.DrawTexture(  rect, m_Num1Tex, ScaleMode.StretchToFill );


            if( m_iLanguage == 0 ) {
                fTextSize    = 1.25f;
                fMoveTextY   = 175f;
            }
            else if( m_iLanguage == 1 ) {
                fTextSize   = 1.3f;
                fMoveTextY   = 167f;
            }

            m_UIFontStyle.alignment = TextAnchor.UpperCenter;
            // The tip text is centred in the bottom strip. For language 0 at scale 1.25, y =
            // 180/1.25 + 175 = 319 scaled units, about 399 virtual units, just inside the strip
            // that starts at 396.
            rect = new Rect(60f/fTextSize-10, 180/fTextSize+fMoveTextY, 700/fTextSize, 500/fTextSize);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.black;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            m_UIFontStyle.normal.textColor = Color.white;
            rect.x--;
            rect.y--;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            m_UIFontStyle.alignment = TextAnchor.UpperLeft;
            GUI.matrix = matrix;



            // The page-1 timeline counts seconds since m_fStarTime, which SetHelpScreen case 1
            // sets. The branches test the largest threshold first, so each frame falls in exactly
            // one interval: 1–2 s sets the counts, 2–5 s points at and taps Com1, 5–8 s points at
            // and taps the enemy, after 8 s one attack runs, and after 21 s the cycle restarts.
            float fTime				= Time.time - m_fStarTime;
            // On restart the clock is reset and the marker and flags are cleared. The counts are
            // put back by the 1–2 s branch of the next cycle.
            if( fTime > 21f ) {                
                m_fStarTime = Time.time;
                m_EnemyForceSC.m_TargetCombClone.active = false;
                m_bEnemySelect  = false;
                m_bComGo        = false;
            }
            else if( fTime > 8f ) {
                if( !m_bComGo ) {
                    m_bComGo = true;
                    m_fAttackTime = Time.time;

                    // Half of Com1's count, by integer division (50 / 2 = 25), is sent from Com1
                    // toward the enemy through the enemy's ForceScript. Com1 then shows the 25
                    // that remain, and m_bComGo limits this step to once per cycle.
                    m_EnemyForceSC.AddVehicleList( int.Parse(m_ComForceSC[0].m_TextMeshClone.text)/2, m_ComForceSC[0].transform.position, m_Enemy.transform.position, 0);
                    m_ComForceSC[0].m_TextMeshClone.text = "25";

                }
            }
            else if( fTime > 6f ) {
                GUI.DrawTexture( new Rect(650,180,127,128), m_HandTex, ScaleMode.StretchToFill );                
                GUI.DrawTexture( new Rect(670,70,138,138), m_TouchTex, ScaleMode.StretchToFill );

                m_ComForceSC[0].m_SelectGuideClone.active   = false;
                m_bEnemySelect  = true;
            }
            else if( fTime > 5f ) {
                GUI.DrawTexture( new Rect(650,180,127,128), m_HandTex, ScaleMode.StretchToFill );                
            }
            else if( fTime > 3f ) {
                GUI.DrawTexture( new Rect(170,240,127,128), m_HandTex, ScaleMode.StretchToFill );                
                GUI.DrawTexture( new Rect(190,130,138,138), m_TouchTex, ScaleMode.StretchToFill );                

                // Com1's selection guide lights while the tap icon is over it and goes off again
                // in the 6–8 s branch.
                m_ComForceSC[0].m_SelectGuideClone.active   = true;
            }
            else if( fTime > 2f ) {
                GUI.DrawTexture( new Rect(170,240,127,128), m_HandTex, ScaleMode.StretchToFill );                
            }
            else if( fTime > 1f ) {
                m_ComForceSC[0].m_TextMeshClone.text = "50";
                m_EnemyForceSC.m_TextMeshClone.text = "100";
            }
        }
        else if( m_iIndex == 2 ) {
            GUI.DrawTexture( m_rcScreen, m_companyTex, ScaleMode.StretchToFill );

            rect = new Rect(15,405, 64, 64);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            GUI.DrawTexture(  rect, m_Num2Tex, ScaleMode.StretchToFill );


            if( m_iLanguage == 0 ) {
                fTextSize    = 1.15f;
                fMoveTextY   = 190f;
            }
            else if( m_iLanguage == 1 ) {
                fTextSize   = 1.25f;
                fMoveTextY   = 175f;
            }

            m_UIFontStyle.alignment = TextAnchor.UpperCenter;
            rect = new Rect(60f/fTextSize-10, 180/fTextSize+fMoveTextY, 700/fTextSize, 500/fTextSize);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.black;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            m_UIFontStyle.normal.textColor = Color.white;
            rect.x--;
            rect.y--;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            m_UIFontStyle.alignment = TextAnchor.UpperLeft;
            GUI.matrix = matrix;

            // 드래그선택 그룹설명
            if( m_iLanguage == 0 ) {
                fMoveTextX   = -10f;
            }
            else if( m_iLanguage == 1 ) {
                fMoveTextX   = 10f;
            }
            fTextSize   = 1.15f;
            m_UIFontStyle.alignment = TextAnchor.UpperCenter;
            // The caution line, entry 1, sits below the tip text in red with a black shadow.
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+232, 700/fTextSize, 500/fTextSize);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.black;
            GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
            m_UIFontStyle.normal.textColor = Color.red;
            rect.x--;
            rect.y--;
            GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
            m_UIFontStyle.alignment = TextAnchor.UpperLeft;
            GUI.matrix = matrix;

            
            // The page-2 timeline runs as follows. 1–2 s sets the counts. 2–4 s shows the hand at
            // the top left, and from 3 s the tap icon with the hand start at (10, 90). 4–9 s grows
            // the drag box as Update moves the hand. 9–11 s lights all five guides. 11–15 s taps
            // the enemy and starts the blinking marker. After 15 s every base attacks once, and
            // after 31 s the cycle restarts.
            float fTime				= Time.time - m_fStarTime;
            if( fTime > 31f ) {                
                m_fStarTime = Time.time;
                m_EnemyForceSC.m_TargetCombClone.active = false;
                m_bEnemySelect      = false;
                m_bComGo            = false;
            }
            else if( fTime > 15f ) {
                if( !m_bComGo ) {
                    m_bComGo    = true;
                    m_fAttackTime = Time.time;

                    for( int i=0; i<m_iComCount; i++ ) {
                        // Each base sends half its count: 50 / 2 = 25 from Com1 and 20 / 2 = 10
                        // from each of the other four. The texts are then set to those remainders
                        // and all guides are hidden.
                        m_EnemyForceSC.AddVehicleList( 
                            int.Parse(m_ComForceSC[i].m_TextMeshClone.text)/2, 
                            m_ComForceSC[i].transform.position, m_Enemy.transform.position, 0);
                    }
                    
                    m_ComForceSC[0].m_TextMeshClone.text = "25";
                    m_ComForceSC[0].m_SelectGuideClone.active   = false;
                    for( int i=1; i<m_iComCount; i++ ) {

                        m_ComForceSC[i].m_SelectGuideClone.active   = false;
                        m_ComForceSC[i].m_TextMeshClone.text = "10";
                    }

                }
            }
            else if( fTime > 12f ) {
                GUI.DrawTexture( new Rect(650,180,127,128), m_HandTex, ScaleMode.StretchToFill );                
                GUI.DrawTexture( new Rect(670,70,138,138), m_TouchTex, ScaleMode.StretchToFill );

                m_bEnemySelect = true;
            }
            else if( fTime > 11f ) {
                GUI.DrawTexture( new Rect(650,180,127,128), m_HandTex, ScaleMode.StretchToFill );                
            }
            else if( fTime > 9f ) {
                // Stopping the drag leaves the hand wherever Update clamped it. The 3–4 s branch
                // moves it back to (10, 90) on the next cycle.
                m_bDragStart = false;
                // 해제
                for( int i=0; i<m_iComCount; i++ ) {
                    m_ComForceSC[i].m_SelectGuideClone.active = true;
                }
            }
            else if( fTime > 4f ) {
                GUI.color   = new Color(1f,1f,1f,0.2f);
                // The drag box starts at (20, 100), as wide as the hand's x and as tall as its y
                // minus 80, and is drawn at 20% alpha. At the clamp point (350, 300) it measures
                // 350 × 220.
                GUI.DrawTexture( new Rect(20,100,m_vHandPos.x,m_vHandPos.y-80), m_DragBoxbgTex, ScaleMode.StretchToFill );
                GUI.color   = new Color(1f,1f,1f,1f);
                GUI.DrawTexture( new Rect(m_vHandPos.x,m_vHandPos.y,127,128), m_HandTex, ScaleMode.StretchToFill );                
                GUI.DrawTexture( new Rect(m_vHandPos.x+20,m_vHandPos.y-110,138,138), m_DragTex, ScaleMode.StretchToFill );                
                
                m_bDragStart = true;
            }
            else if( fTime > 3f ) {
                GUI.DrawTexture( new Rect(10,90,127,128), m_HandTex, ScaleMode.StretchToFill );                
                GUI.DrawTexture( new Rect(30,-20,138,138), m_TouchTex, ScaleMode.StretchToFill );                
                m_vHandPos.x = 10;
                m_vHandPos.y = 90;
            }
            else if( fTime > 2f ) {
                GUI.DrawTexture( new Rect(10,90,127,128), m_HandTex, ScaleMode.StretchToFill );                
            }
            else if( fTime > 1f ) {
                m_EnemyForceSC.m_TextMeshClone.text = "100";
                m_ComForceSC[0].m_TextMeshClone.text = "50";
                for( int i=1; i<m_iComCount; i++ ) {
                    m_ComForceSC[i].m_TextMeshClone.text = "20";
                }
            }

        }
        else if( m_iIndex == 3 ) {
            GUI.DrawTexture( m_rcScreen, m_companyTex, ScaleMode.StretchToFill );

            if( m_iLanguage == 0 ) {
                fTextSize    = 1.08f;
                fMoveTextX  = -45;
                fMoveTextY  = -150;
            }
            else if( m_iLanguage == 1 ) {
                fTextSize    = 1.3f;
                fMoveTextX  = -38;
                fMoveTextY  = -135;
            }
       


            // Page 3 draws only its instruction text in the top 120-unit strip. The finger and
            // target effects are 3D objects that Update drives.
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 800, 200);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.black;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            m_UIFontStyle.normal.textColor = Color.white;
            rect.x--;
            rect.y--;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            GUI.matrix = matrix;
        }
        else if( m_iIndex == 4 ) {
            // Pages 4 to 6 draw the shared background and then lay a page-specific picture over
            // the full screen.
            GUI.DrawTexture( m_rcScreen, m_BackgroundTex, ScaleMode.StretchToFill );
            GUI.DrawTexture( m_rcScreen, m_companyTex, ScaleMode.StretchToFill );
            


            
            fTextSize    = 2f;
            m_UIFontStyle.alignment = TextAnchor.UpperCenter;
            // The title is drawn three times: black, black again one unit up and left, then yellow
            // a further 1.5 units up and left. This gives a thicker outline than the usual
            // one-step shadow.
            rect = new Rect(60f/fTextSize+240, 180/fTextSize-80f, 100, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.black;
            GUI.Label( rect, m_strHelp, m_UIFontStyle  );
            rect.x--;
            rect.y--;
            GUI.Label( rect, m_strHelp, m_UIFontStyle  );
            rect.x -= 1.5f;
            rect.y -= 1.5f;
            m_UIFontStyle.normal.textColor = new Color( 1f, 0.95f, 0.41f );
            GUI.Label( rect, m_strHelp, m_UIFontStyle  );
            GUI.matrix = matrix;


            



            rect = new Rect(60f/fTextSize+20, 180/fTextSize-50f, 100, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.white;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            rect.x -= 0.5f;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            rect.y -= 0.5f;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            GUI.matrix = matrix;

            // 섬 종류
            if( m_iLanguage == 0 ) {
                fTextSize    = 1.6f;
                rect = new Rect(60f/fTextSize+17, 180/fTextSize+50, 65, 100);
                GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
                
                m_UIFontStyle.normal.textColor = Color.black;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 82;
                GUI.Label( rect, (string)m_strDescList[2], m_UIFontStyle  );
                rect.x += 80;
                GUI.Label( rect, (string)m_strDescList[3], m_UIFontStyle  );
                rect.x += 82;
                GUI.Label( rect, (string)m_strDescList[4], m_UIFontStyle  );
                rect.x += 82;
                GUI.Label( rect, (string)m_strDescList[5], m_UIFontStyle  );
                rect = new Rect(60f/fTextSize+17, 180/fTextSize+50, 65, 100);
                m_UIFontStyle.normal.textColor = new Color( 0.76f, 0.9f, 0.99f );
                rect.x--;
                rect.y--;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 82;
                GUI.Label( rect, (string)m_strDescList[2], m_UIFontStyle  );
                rect.x += 80;
                GUI.Label( rect, (string)m_strDescList[3], m_UIFontStyle  );
                rect.x += 82;
                GUI.Label( rect, (string)m_strDescList[4], m_UIFontStyle  );
                rect.x += 82;
                GUI.Label( rect, (string)m_strDescList[5], m_UIFontStyle  );
            }
            else if( m_iLanguage == 1 ) {
                fTextSize    = 1.2f;
                rect = new Rect(60f/fTextSize+0, 180/fTextSize+70, 130, 100);
                GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
                
                m_UIFontStyle.normal.textColor = Color.black;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 110;
                GUI.Label( rect, (string)m_strDescList[2], m_UIFontStyle  );
                rect.x += 110;
                GUI.Label( rect, (string)m_strDescList[3], m_UIFontStyle  );
                rect.x += 105;
                GUI.Label( rect, (string)m_strDescList[4], m_UIFontStyle  );
                rect.x += 110;
                GUI.Label( rect, (string)m_strDescList[5], m_UIFontStyle  );
                rect = new Rect(60f/fTextSize+0, 180/fTextSize+70, 130, 100);
                m_UIFontStyle.normal.textColor = new Color( 0.76f, 0.9f, 0.99f );
                rect.x--;
                rect.y--;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 110;
                GUI.Label( rect, (string)m_strDescList[2], m_UIFontStyle  );
                rect.x += 110;
                GUI.Label( rect, (string)m_strDescList[3], m_UIFontStyle  );
                rect.x += 105;
                GUI.Label( rect, (string)m_strDescList[4], m_UIFontStyle  );
                rect.x += 110;
                GUI.Label( rect, (string)m_strDescList[5], m_UIFontStyle  );
            }

            m_UIFontStyle.alignment = TextAnchor.UpperLeft;
            GUI.matrix = matrix;



            // The row labels, entries 6 and 7, are repeated under every column, 50 units apart.
            // All ten labels are drawn three times at identical rects so the text looks heavier.
            fTextSize    = 1.1f;
            rect = new Rect(60f/fTextSize+25, 180/fTextSize+130, 200, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = new Color( 1f, 0.95f, 0.41f );
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x = 60f/fTextSize+25;
            rect.y += 50;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+25, 180/fTextSize+130, 200, 100);
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x = 60f/fTextSize+25;
            rect.y += 50;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+25, 180/fTextSize+130, 200, 100);
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x = 60f/fTextSize+25;
            rect.y += 50;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            GUI.matrix = matrix;
            


            // The right-aligned values take entries 8 to 12 for the first row and 13 to 17 for the
            // second, one per column, in the same order SetHelpScreen case 4 adds them.
            fTextSize    = 1.1f;
            m_UIFontStyle.alignment = TextAnchor.UpperRight;
            rect = new Rect(60f/fTextSize+25, 180/fTextSize+150, 90, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.white;
            GUI.Label( rect, (string)m_strDescList[8], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[9], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[10], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[11], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[12], m_UIFontStyle  );
            rect.x = 60f/fTextSize+25;
            rect.y += 50;
            GUI.Label( rect, (string)m_strDescList[13], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[14], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[15], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[16], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[17], m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+25, 180/fTextSize+150, 90, 100);
            GUI.Label( rect, (string)m_strDescList[8], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[9], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[10], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[11], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[12], m_UIFontStyle  );
            rect.x = 60f/fTextSize+25;
            rect.y += 50;
            GUI.Label( rect, (string)m_strDescList[13], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[14], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[15], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[16], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[17], m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+25, 180/fTextSize+150, 90, 100);
            GUI.Label( rect, (string)m_strDescList[8], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[9], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[10], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[11], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[12], m_UIFontStyle  );
            rect.x = 60f/fTextSize+25;
            rect.y += 50;
            GUI.Label( rect, (string)m_strDescList[13], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[14], m_UIFontStyle  );
            rect.x += 118;
            GUI.Label( rect, (string)m_strDescList[15], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[16], m_UIFontStyle  );
            rect.x += 120;
            GUI.Label( rect, (string)m_strDescList[17], m_UIFontStyle  );
            m_UIFontStyle.alignment = TextAnchor.UpperLeft;
            GUI.matrix = matrix;
        }      
        else if( m_iIndex == 5 ) {
            GUI.DrawTexture( m_rcScreen, m_BackgroundTex, ScaleMode.StretchToFill );
            GUI.DrawTexture( m_rcScreen, m_companyTex, ScaleMode.StretchToFill );


            
            // This title block uses the same triple draw as on page 4, at scale 2, offset 240 on x
            // and -80 on y.
            fTextSize   = 2f;
            fMoveTextX  = 240;
            fMoveTextY  = -80f;
            m_UIFontStyle.alignment = TextAnchor.UpperCenter;
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 100, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.black;
            GUI.Label( rect, m_strHelp, m_UIFontStyle  );
            rect.x--;
            rect.y--;
            GUI.Label( rect, m_strHelp, m_UIFontStyle  );
            rect.x -= 1.5f;
            rect.y -= 1.5f;
            m_UIFontStyle.normal.textColor = new Color( 1f, 0.95f, 0.41f );
            GUI.Label( rect, m_strHelp, m_UIFontStyle  );
            GUI.matrix = matrix;

            // The column headings are entries 0 and 1, repeated over each of the three column
            // pairs. Pitch and scale differ by language: 97/122/120 steps at scale 1 for language
            // 0, and 117/156 steps at scale 0.8 for language 1.
            if( m_iLanguage == 0 ) {
                fTextSize    = 1f;
                fMoveTextX   = 25;
                fMoveTextY   = -82;            
                rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
                GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
                m_UIFontStyle.normal.textColor = new Color( 1f, 0.95f, 0.41f );
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 97;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 122;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 97;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 120;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 97;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
                rect.y--;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 97;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 122;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 97;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 120;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 97;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
                rect.x -= 0.5f;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 97;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 122;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 97;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 120;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 97;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
            }
            else if( m_iLanguage == 1 ) {
                fTextSize    = 0.8f;
                fMoveTextX   = 35;
                fMoveTextY   = -100;
                rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 115, 100);
                GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
                m_UIFontStyle.normal.textColor = new Color( 1f, 0.95f, 0.41f );
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 117;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 156;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 117;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 156;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 117;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 115, 100);
                rect.x -= 0.5f;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 117;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 156;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 117;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 156;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 117;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 115, 100);
                rect.y -= 0.5f;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 117;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 156;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 117;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
                rect.x += 156;
                GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
                rect.x += 117;
                GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
            }
            GUI.matrix = matrix;
                
            // Each rank row shows entries i, i+1 and i+2 across three columns, each beside a
            // number range written as a literal string. The rows use entries 2 to 22, so
            // SetHelpScreen case 5 must add names row by row. The ranges instead descend down the
            // first column (396 to 280), then the second (279 to 140), then the third (139 to 0).
            fTextSize    = 1f;
            fMoveTextX   = 45;
            fMoveTextY   = -38f;            
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.white;
            GUI.Label( rect, (string)m_strDescList[2], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "396", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[3], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "279~260", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[4], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "139~120", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.Label( rect, (string)m_strDescList[2], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "396", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[3], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "279~260", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[4], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "139~120", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            rect.x -= 0.5f;
            GUI.Label( rect, (string)m_strDescList[2], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "396", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[3], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "279~260", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[4], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "139~120", m_UIFontStyle  );

            // Rows step down by 42 to 45 units. Each row is drawn three times, the third copy half
            // a unit to the left, to thicken the white text.
            fMoveTextY += 43;
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.white;
            GUI.Label( rect, (string)m_strDescList[5], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "395~380", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "259~240", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "119~100", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.Label( rect, (string)m_strDescList[5], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "395~380", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "259~240", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "119~100", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            rect.x -= 0.5f;
            GUI.Label( rect, (string)m_strDescList[5], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "395~380", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[6], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "259~240", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[7], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "119~100", m_UIFontStyle  );



            fMoveTextY += 43;
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.white;
            GUI.Label( rect, (string)m_strDescList[8], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "379~360", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[9], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "239~220", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[10], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "99~80", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.Label( rect, (string)m_strDescList[8], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "379~360", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[9], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "239~220", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[10], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "99~80", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            rect.x -= 0.5f;
            GUI.Label( rect, (string)m_strDescList[8], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "379~360", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[9], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "239~220", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[10], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "99~80", m_UIFontStyle  );


            
            fMoveTextY += 42;
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.white;
            GUI.Label( rect, (string)m_strDescList[11], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "359~340", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[12], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "219~200", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[13], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "79~60", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.Label( rect, (string)m_strDescList[11], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "359~340", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[12], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "219~200", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[13], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "79~60", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            rect.x -= 0.5f;
            GUI.Label( rect, (string)m_strDescList[11], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "359~340", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[12], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "219~200", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[13], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "79~60", m_UIFontStyle  );



            fMoveTextY += 43;
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.white;
            GUI.Label( rect, (string)m_strDescList[14], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "339~320", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[15], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "199~180", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[16], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "59~40", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.Label( rect, (string)m_strDescList[14], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "339~320", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[15], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "199~180", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[16], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "59~40", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            rect.x -= 0.5f;
            GUI.Label( rect, (string)m_strDescList[14], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "339~320", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[15], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "199~180", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[16], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "59~40", m_UIFontStyle  );



            fMoveTextY += 45;
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.white;
            GUI.Label( rect, (string)m_strDescList[17], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "319~300", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[18], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "179~160", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[19], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "39~20", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.Label( rect, (string)m_strDescList[17], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "319~300", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[18], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "179~160", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[19], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "39~20", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            rect.x -= 0.5f;
            GUI.Label( rect, (string)m_strDescList[17], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "319~300", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[18], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "179~160", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[19], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "39~20", m_UIFontStyle  );



            fMoveTextY += 44;
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.white;
            GUI.Label( rect, (string)m_strDescList[20], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "299~280", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[21], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "159~140", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[22], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "19~0", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            GUI.Label( rect, (string)m_strDescList[20], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "299~280", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[21], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "159~140", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[22], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "19~0", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 95, 100);
            rect.x -= 0.5f;
            GUI.Label( rect, (string)m_strDescList[20], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "299~280", m_UIFontStyle  );
            rect.x += 142;
            GUI.Label( rect, (string)m_strDescList[21], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "159~140", m_UIFontStyle  );
            rect.x += 140;
            GUI.Label( rect, (string)m_strDescList[22], m_UIFontStyle  );
            rect.x += 77;
            GUI.Label( rect, "19~0", m_UIFontStyle  );
            GUI.matrix = matrix;
        }        
        else if( m_iIndex == 6 ) {
            GUI.DrawTexture( m_rcScreen, m_BackgroundTex, ScaleMode.StretchToFill );
            GUI.DrawTexture( m_rcScreen, m_companyTex, ScaleMode.StretchToFill );
            
            // The extra info picture is drawn only for language 0.
            if( m_iLanguage == 0 )
            {
                GUI.DrawTexture( new Rect(390,280,310,155), m_gameInfoTex, ScaleMode.StretchToFill );
            }





            fTextSize    = 2f;
            fMoveTextX  = 240;
            fMoveTextY  = -80f;
            m_UIFontStyle.alignment = TextAnchor.UpperCenter;
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 100, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.black;
            GUI.Label( rect, m_strHelp, m_UIFontStyle  );
            rect.x--;
            rect.y--;
            GUI.Label( rect, m_strHelp, m_UIFontStyle  );
            rect.x -= 1.5f;
            rect.y -= 1.5f;
            m_UIFontStyle.normal.textColor = new Color( 1f, 0.95f, 0.41f );
            GUI.Label( rect, m_strHelp, m_UIFontStyle  );
            GUI.matrix = matrix;


            m_UIFontStyle.alignment = TextAnchor.UpperRight;

            fTextSize    = 1.3f;
            fMoveTextX   = 155;
            fMoveTextY   = -60f;            
            // The contact block uses 324-unit-wide right-aligned lines under the title, each drawn
            // three times, with the second copy half a unit to the left.
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 324, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = new Color( 0.63f, 0.75f, 0.19f );
            GUI.Label( rect, "SAMPLE STUDIO", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 324, 100);
            rect.x -= 0.5f;
            GUI.Label( rect, "SAMPLE STUDIO", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 324, 100);
            GUI.Label( rect, "SAMPLE STUDIO", m_UIFontStyle  );
            GUI.matrix = matrix;

            // 게임명
            fTextSize    = 1.8f;
            // The title line, entry 0, gets a black shadow one unit off and is then drawn twice in
            // green at the shadow's offset position.
            fMoveTextX  = 114;
            fMoveTextY   = -30f;            
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 235, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.black;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            rect.x--;
            rect.y--;
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            m_UIFontStyle.normal.textColor = new Color( 0.63f, 0.75f, 0.19f );
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            GUI.Label( rect, (string)m_strDescList[0], m_UIFontStyle  );
            GUI.matrix = matrix;





            // Entry 1 is the contact heading. The two literal lines after it are placed 18 units
            // lower each, at y offsets of -10, 8 and 26.
            fTextSize    = 1.3f;
            fMoveTextX   = 155;
            fMoveTextY   = -10f;            
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 324, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.white;
            GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 324, 100);
            GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 324, 100);
            GUI.Label( rect, (string)m_strDescList[1], m_UIFontStyle  );
            GUI.matrix = matrix;


            fMoveTextY   = 8f;            
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 324, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.white;
            GUI.Label( rect, "help@studio.example", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 324, 100);
            GUI.Label( rect, "help@studio.example", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 324, 100);
            GUI.Label( rect, "help@studio.example", m_UIFontStyle  );
            GUI.matrix = matrix;


            fMoveTextY   = 26f;            
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 324, 100);
            GUI.matrix = matrix * Matrix4x4.Scale (new Vector3 (fTextSize, fTextSize, 1f));
            m_UIFontStyle.normal.textColor = Color.white;
            GUI.Label( rect, "http://twitter.com/example_studio", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 324, 100);
            GUI.Label( rect, "http://twitter.com/example_studio", m_UIFontStyle  );
            rect = new Rect(60f/fTextSize+fMoveTextX, 180/fTextSize+fMoveTextY, 324, 100);
            GUI.Label( rect, "http://twitter.com/example_studio", m_UIFontStyle  );
            GUI.matrix = matrix;
        }
        else if( m_iIndex > 6 ) {
            // Page 7 shows only its picture; one more step forward ends the screen.
            GUI.DrawTexture( m_rcScreen, m_companyTex, ScaleMode.StretchToFill );
        }

      
    }

    /// <summary>
    /// Prepares the page now in m_iIndex. It clears m_strDescList and refills it in the order
    /// ShowHelpScreen indexes, loads the page textures and reshapes m_rcScreen, and on pages 0 to 3
    /// it resets the demo bases through ResetTutorial. The tap handler and both arrow buttons call
    /// it right after changing the index.
    /// </summary>
    void SetHelpScreen()
    {
        m_strDescList.Clear();

        switch( m_iIndex ) {
            case 0:
                ResetTutorial();
                // Page 0 uses the full screen again: yMin goes to 0 and yMax keeps its earlier
                // value of 480.
                m_rcScreen.yMin     = 0;
                m_BackgroundTex     = (Texture2D) Resources.Load ("HelpMenu/ww2_help");	
                m_companyTex        = (Texture2D) Resources.Load ("HelpMenu/Fall");
                {
                    string txtTemp;

                    if( m_iLanguage == 0 ) {
                        txtTemp = "2차 대전에 일어났던 실제 전투를 재미있게 구현했습니다.\n\n"
                                + "상대거점 및 중립거점에 유닛을 보내어 거점을 획득하는 방식으로\n상대거점을 모두 획득 시 승리하는 게임입니다.\n\n"
                                + "아군거점 선택 후,\n아군거점, 중립거점 또는 상대거점을 선택하면 이동하고\n보낼 때 마다 절반의 유닛이 출격합니다.\n\n"
                                + "거점건물에 따라 보유 유닛과 생산속도가 다르니\n유리한 거점을 필히 확보하세요.\n\n"
                                + "드래그하여 여러 거점을 선택하면 손쉽게 전략적으로\n전투를 진행할 수 있습니다.";
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 1 ) {
                        txtTemp = "This game restores the actual battles of World War II.\n\n"
                                + "Players must send units to hostile bases and neutral bases in order to\ncapture bases of their own. A player wins when he or she\ncaptures all of the enemy’s bases.\n\n"
                                + "After selecting a friendly base,\nselect a friendly base, neutral base, or hostile\nbase to move to. Each order will send half of your units.\n\n"
                                + "The type of building on each base produces different units\nat different speeds, so try to capture the bases to\nyour best advantage.\n\n"
                                + "Drag and select several bases to easily and strategically engage in battles.";
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 2 ) {

                    }
                }
                break;
            case 1:
                ResetTutorial();
                m_fStarTime         = Time.time;
                // Setting yMin keeps yMax fixed, so with yMax at 480 the rect becomes y 396 with
                // height 84. That is a strip along the bottom for the tip picture and the fade
                // overlay.
                m_rcScreen.yMin     = m_rcScreen.yMax-84;
                m_companyTex        = (Texture2D) Resources.Load ("HelpMenu/ww2_helpTip");	
                {
                    string txtTemp;

                    if( m_iLanguage == 0 ) {             
                        txtTemp = "아군거점 선택 후,\n아군거점, 중립거점, 상대거점으로 선택하면 이동 가능하고\n보낼 때 마다 절반의 유닛이 출격합니다.";              
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 1 ) {
                        txtTemp = "After selecting a friendly base,\nselect a friendly base, neutral base, or hostile base to move to.\n Each order will send half of your units.";              
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 2 ) {

                    }
                }
                break;
            case 2:
                ResetTutorial();
                // yMax is restored to 480 first because page 3 shrinks it to 120, and this page
                // can be reached backwards from page 3.
                m_rcScreen.yMax     = 480;
                m_rcScreen.yMin     = m_rcScreen.yMax-84;
                m_companyTex        = (Texture2D) Resources.Load ("HelpMenu/ww2_helpTip");	

                m_fStarTime         = Time.time;                
                // Coming back from page 3, these lines hide the bomb-demo props and stop its loop.
                m_SkillAniObj.active    = false;
                m_AAHaloObj.active      = false;
                m_AAText3DObj.active    = false;
                m_BoomTimer             = 0f;
                m_ArriveTime        = 0;
                m_vDirPos           = Vector3.zero;
                m_FingerMark.active = false;
                m_SkillHaloObj.active = false;
                m_SSelectRect.active = false;
                m_MarkSkillHaloObj.active = false;
                m_BoomHelpOn        = false;
                {
                    string txtTemp;

                    if( m_iLanguage == 0 ) {
                        txtTemp = "드래그하여 여러 거점을 선택하면\n손쉽게 전략적으로 전투를 진행 할 수 있습니다.";              
                        m_strDescList.Add( txtTemp );
                        txtTemp = "주의: 그룹선택은 항상 지형의 빈 공간을 먼저 클릭하여 드래그 해야 합니다.";              
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 1 ) {
                        txtTemp = "Drag and select several bases to\neasily and strategically engage in battles.";              
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Caution: When selecting groups, always click an empty terrain space before dragging.";              
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 2 ) {
                    }
                }
                break;
            case 3: {
                    ResetTutorial();
                    // Starts the bomb-demo loop. The start position, travel time and target count
                    // here match the restart branch in Update, so both places must change
                    // together.
                    m_OnceFX           = true;
                    Vector3 vPos        = Vector3.zero;
                    Vector3 worldPos    = Vector3.zero;
                    vPos.x              = 208f * (Screen.width/800f);
                    vPos.y              = 5f * (Screen.height/480f);
                    vPos.z              = 5f;
                    worldPos            = Camera.main.ScreenToWorldPoint( vPos );
                    worldPos.y          = 5f;
                    m_FingerMark.transform.position   = worldPos;


                    m_FingerMark.active = true;
                
		            vPos.x              = 187f * (Screen.width/800f);
		            vPos.y              = 22f * (Screen.height/480f);
		            vPos.z              = 3f;
		            worldPos            = Camera.main.ScreenToWorldPoint( vPos );
		            worldPos.y          = 3f;

		            Vector3 vCurPos     = worldPos;
		            Vector3 Left	    = new Vector3( vCurPos.x, 0, vCurPos.z );
		            Vector3 Right	    = new Vector3( m_vTargetPos.x, 0, m_vTargetPos.z );	
		        
		            float f				= Vector3.Distance(Right, Left);
                    float vTest         = f-1f;
                    if( vTest < 0 ) vTest   = 0;

                
                    m_ArriveTime        = vTest/m_MoveSpeed;

                    Vector3 vDirPos     = Right-Left;
                    vDirPos.Normalize();
                    m_vDirPos           = vDirPos;


                    if( m_BoomTargetCs != null ) {
				        int     iTemp  = 100;
				        m_BoomTargetCs.m_TextMeshClone.text  = iTemp.ToString();
                    }



                    // The strip becomes the top 120 units of the screen, for the instruction text.
                    m_rcScreen.yMin         = 0;
                    m_rcScreen.yMax         = 120;
                    m_companyTex            = (Texture2D) Resources.Load ("HelpMenu/ww2_helpTip");	
                    m_BoomHelpOn            = true;

                    if( m_iLanguage == 0 ) {
                        string txtTemp = "폭격, 원자폭탄 스킬 사용법: 스킬 아이콘을 선택 후 드래그하여 적 거점 위에서 놓으면 사용됩니다.\n지원군 스킬 사용법: 스킬 아이콘을 선택 후 드래그하여 아군 거점 위에서 놓으면 사용됩니다.\n스킬은 포인트를 모아서 무기고에서 구입할 수 있습니다.\n포인트는 랜덤 모드에서 승리할 경우 10 ~ 100 포인트, 시나리오 모드에서 15 포인트를 얻게 됩니다.";              
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 1 ) {
                        string txtTemp = "How to use bombing or atomic bombing skills: Select and drag the skill icon and\ndrop on the hostile base to use the skill.\nYou can collect points to purchase skills at the armory. 10~100 points are given forn\nwinning in random mode, and 15 points are given for winning in scenario mode.";              
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 2 ) {
                    }
                }
                break;
            case 4:
                // This page is reached forward from page 3, so the bomb demo is stopped here too.
                // ResetTutorial is not called, because the table pages do not show the bases.
                m_SkillAniObj.active    = false;
                m_AAHaloObj.active      = false;
                m_AAText3DObj.active    = false;
                m_BoomTimer             = 0f;
                m_ArriveTime        = 0;
                m_vDirPos           = Vector3.zero;
                m_FingerMark.active = false;
                m_SkillHaloObj.active = false;
                m_SSelectRect.active = false;
                m_MarkSkillHaloObj.active = false;
                m_BoomHelpOn        = false;

                // Returns to the full screen after the strips used on pages 1 to 3.
                m_rcScreen.yMin     = 0;
                m_rcScreen.yMax     = 480;
                m_BackgroundTex     = (Texture2D) Resources.Load ("HelpMenu/ww2_help");	
                m_companyTex        = (Texture2D) Resources.Load ("HelpMenu/ww2_help_01");	
                {
                    string txtTemp;

                    // The order matters: entry 0 is the page title, 1–5 the column headings, 6–7
                    // the row labels, 8–12 the first-row values and 13–17 the second-row values,
                    // all as read by page 4 of ShowHelpScreen.
                    if( m_iLanguage == 0 ) {
                        txtTemp = "거점";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "공군기지";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "군수공장";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "공장";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "창고";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "벙커";             
                        m_strDescList.Add( txtTemp );

                        txtTemp = "거점최대치";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "생산속도";             
                        m_strDescList.Add( txtTemp );

                        txtTemp = "150보유";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "120보유";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "100보유";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "80보유";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "50보유";             
                        m_strDescList.Add( txtTemp );

                        txtTemp = "매우빠름";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "빠름";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "보통";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "느림";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "매우느림";             
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 1 ) {
                        txtTemp = "Base";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "AirBase";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Munition factory";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Factory";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Warehouse";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Bunker";             
                        m_strDescList.Add( txtTemp );

                        txtTemp = "Base peak";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Production rate";             
                        m_strDescList.Add( txtTemp );

                        txtTemp = "150Hold";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "120Hold";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "100Hold";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "80Hold";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "50Hold";             
                        m_strDescList.Add( txtTemp );

                        txtTemp = "Very fast";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Fast";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Normal";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Slow";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Very Slow";             
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 2 ) {

                    }
                }
                break;
            case 5:
                m_BackgroundTex     = (Texture2D) Resources.Load ("HelpMenu/ww2_help");	
                m_companyTex        = (Texture2D) Resources.Load ("HelpMenu/ww2_help_02");	
                {
                    string txtTemp;

                    // Entries 0 and 1 are the column headings. Entries 2 to 22 are names added row
                    // by row, three per row, which page 5 of ShowHelpScreen pairs with its literal
                    // ranges.
                    if( m_iLanguage == 0 ) {
                        txtTemp = "계급";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "훈장 보유 수";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "원수";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "소령";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "중사";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "대장";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "대위";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "하사";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "중장";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "중위";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "병장";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "소장";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "소위";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "상병";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "준장";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "준위";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "일병";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "대령";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "원사";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "이등병";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "중령";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "상사";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "훈련병";             
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 1 ) {
                        txtTemp = "Rank";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Medal Numbers";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "GA";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "MAJ";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "SFC";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "GEN";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "CPT";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "SSG";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "LG";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Lt.";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "SGT";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "MG";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "2Lt.";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "CPL";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "BG";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "WO1";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "PFC";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "COL";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "SGM";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "PVT";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "LCL";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "MSG";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "PV1";             
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 2 ) {

                    }
                }
                break;
            case 6:
                m_BackgroundTex     = (Texture2D) Resources.Load ("HelpMenu/ww2_help");	
                m_companyTex        = (Texture2D) Resources.Load ("HelpMenu/ww2_help_00");
                m_gameInfoTex       = (Texture2D) Resources.Load ("HelpMenu/ww2_help_04");
                {
                    string txtTemp;

                    // Entry 0 is the title line and entry 1 the contact heading shown on page 6.
                    if( m_iLanguage == 0 ) {
                        txtTemp = "2차 세계대전";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "연락처 :";             
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 1 ) {
                        txtTemp = "Second World War";             
                        m_strDescList.Add( txtTemp );
                        txtTemp = "Contact Us :";             
                        m_strDescList.Add( txtTemp );
                    }
                    else if( m_iLanguage == 2 ) {
                    }
                }
                break;
            case 7:
                // The picture name is built from the index padded to two digits, so page 7 loads
                // HelpMenu/ww2_help07. No strings are added, because page 7 draws none.
                m_companyTex        = (Texture2D) Resources.Load ("HelpMenu/ww2_help"+m_iIndex.ToString("00"));	
                break;
        }



    }

    /// <summary>
    /// Clears the enemy's units in flight and their visuals, hides the selection guides and the
    /// enemy's target marker, and seeds the counts at 100 for the enemy, 50 for Com1 and 20 for
    /// the rest.
    /// </summary>
    void ResetTutorial()
    {
        {
            // Removes the enemy's in-flight units left by the demos. Each entry's scene clones are
            // destroyed at once, since clearing the list alone would leave those objects in the
            // scene.
            int iCount = m_EnemyForceSC.m_MoveVehicleList.Count;
            for( int i=0; i<iCount; i++ ) {
                MoveVehicle_Info cTemp = m_EnemyForceSC.m_MoveVehicleList[i];
                DestroyImmediate( cTemp.m_HaloClone );
                DestroyImmediate( cTemp.m_Text3DClone );
                DestroyImmediate( cTemp.m_TankClone );
                DestroyImmediate( cTemp.m_3DLineClone );                
            }
        }
        
        m_EnemyForceSC.m_MoveVehicleList.Clear();
        for( int i=0; i<m_iComCount; i++ ) {
            m_ComForceSC[i].m_SelectGuideClone.active   = false;
        }
        // Hides the blinking marker and clears both demo flags, so a new page's timeline starts
        // without an attack already marked as done.
        m_EnemyForceSC.m_TargetCombClone.active = false;
        m_bEnemySelect      = false;
        m_bComGo            = false;

        m_EnemyForceSC.m_TextMeshClone.text = "100";
        m_ComForceSC[0].m_TextMeshClone.text = "50";
        for( int i=1; i<m_iComCount; i++ ) {
            m_ComForceSC[i].m_TextMeshClone.text = "20";
        }

    }

    /// <summary>
    /// Invoke schedules this two seconds after Start, when the fade-in ends.
    /// </summary>
    void ButtonEnable()
    {
        m_bClick = true;
    }

	/// <summary>
	/// On Android, moving to the background stops the music and sets m_bPause, and Update restarts
	/// the music on the next key press.
	/// </summary>
	void OnApplicationPause(bool pause) 
	{
		if( Application.platform == RuntimePlatform.Android )
		{
			if (pause) {
				GMain.GetInstance().StopToBGM();				
				m_bPause	= true;
			}
		}
	}

    /***********************************************************************
     * Private variable.
     ***********************************************************************/
    private Rect                m_rcScreen;

    /// <summary>
    /// The background and page picture, which SetHelpScreen swaps on each page change.
    /// </summary>
    private Texture2D			m_BackgroundTex;
	private Texture2D			m_companyTex;
    /// <summary>
    /// Loaded only on page 6 and drawn there only for language 0.
    /// </summary>
    private Texture2D           m_gameInfoTex;

	private Texture2D			m_FadeTex;
	/// <summary>
	/// A value of -1 fades in, 1 fades out, and 0 leaves the overlay colour alone. It pairs with
	/// m_fNowFadeTime as the start time and m_fEndFadeTime as the duration, two seconds.
	/// </summary>
	private int					m_iFadeMode;
	private float				m_fEndFadeTime;
	private float				m_fNowFadeTime;
	private Material			m_fadeMaterial;
	
	/// <summary>
	/// Set once the screen starts ending, so further Escape presses are ignored.
	/// </summary>
	private bool				m_bIsEnd;

    /// <summary>
    /// The current page, 0 to 7. Its default of 0 is the intro page that Start builds.
    /// </summary>
    private int                 m_iIndex;

    private int                 m_iLanguage;

    private string              m_strHelp;
    /// <summary>
    /// Holds the strings for the current page only, read by position. SetHelpScreen rebuilds it on
    /// every page change.
    /// </summary>
    private ArrayList           m_strDescList;


    private Texture2D			m_HandTex;
    private Texture2D			m_TouchTex;
    private Texture2D			m_DragTex;
    private Texture2D			m_Num1Tex;
    private Texture2D			m_Num2Tex;
    /// <summary>
    /// The hand position in 800×480 GUI space for the page-2 drag animation.
    /// </summary>
    private Vector2             m_vHandPos;    

    /// <summary>
    /// The start time of the page 1 or page 2 timeline, reset by SetHelpScreen and at the end of
    /// each cycle.
    /// </summary>
    private float               m_fStarTime;
    /// <summary>
    /// The last time the blinking enemy marker was switched off.
    /// </summary>
    private float               m_fAttackTime;
    private int                 m_iComCount;
    private GameObject[]        m_ComList;
    private ForceScript[]       m_ComForceSC;
    private GameObject          m_Enemy;
    private ForceScript         m_EnemyForceSC;


    private Texture2D			m_DragBoxbgTex;
    private GUIStyle			m_PrevButtonGUIStyle;
    private GUIStyle			m_NextButtonGUIStyle;
    private GUIStyle			m_UIFontStyle;
    /// <summary>
    /// Enables the marker blink in Update.
    /// </summary>
    private bool                m_bEnemySelect;
    /// <summary>
    /// Limits the attack step to once per timeline cycle.
    /// </summary>
    private bool                m_bComGo;
    /// <summary>
    /// While set, Update moves m_vHandPos toward its limit.
    /// </summary>
    private bool                m_bDragStart;
    /// <summary>
    /// False until ButtonEnable runs, and again once the screen is ending; it gates taps and the
    /// arrow buttons.
    /// </summary>
    private bool                m_bClick;
	/// <summary>
	/// Set by OnApplicationPause so that Update restarts the music.
	/// </summary>
	private bool				m_bPause;



    private GameObject[]        m_ForceIslandList;
    
    /// <summary>
    /// The counts shown on the three icon counters.
    /// </summary>
    private int                 m_AkItemCount;
    private int                 m_AddArmyCount;
    private int                 m_HiddenCount;
    
	private GameObject			m_ATText3DNumObj;
	private GameObject			m_AAText3DNumObj;
	private GameObject			m_HDText3DNumObj;

	private TextMesh			m_ATVText3DMesh;
	private TextMesh			m_AAVText3DMesh;
	private TextMesh			m_HDVText3DMesh;
    
    
    
    
    private Texture2D			m_texFinger;
    private GameObject          m_FingerMark;

    /// <summary>
    /// The bomb-demo clock in seconds, counting down past zero into the negative phase values.
    /// </summary>
    private double              m_ArriveTime;
    private Vector3             m_vDirPos;
    /// <summary>
    /// The finger speed in world units per second; Start sets the same value.
    /// </summary>
    private float               m_MoveSpeed = 10f;

    /// <summary>
    /// The ForceScript of the first island with m_NationIndex 3, or null if none was found.
    /// </summary>
    private ForceScript         m_BoomTargetCs;
    private Vector3             m_vTargetPos;
    
    private GameObject          m_SkillHaloObj;
    private GameObject          m_SSelectRect;
    private GameObject          m_MarkSkillHaloObj;
    private Texture2D			m_NuclearSelImg;



    /// <summary>
    /// Turns on the bomb demo in Update; only SetHelpScreen case 3 sets it.
    /// </summary>
    private bool                m_BoomHelpOn;
	private GameObject			m_SkillAniObj;
	private SkillAniScript		m_SkillAniSC;
    /// <summary>
    /// The seconds left before the impact visuals are hidden.
    /// </summary>
    private double              m_BoomTimer;	
	private GameObject			m_AAHaloObj;
	private GameObject			m_AAText3DObj;
    
    /// <summary>
    /// Armed at the start of each loop and cleared once the impact effects have run.
    /// </summary>
    private bool                m_OnceFX = true;      
}
