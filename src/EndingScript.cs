/*
 * Shows the ending picture for the current mode level under a fading overlay, with a level- and
 * language-specific caption, then loads "StageSelect". Start picks the picture, caption and layout
 * offsets. OnGUI redraws everything each frame in a fixed 800x480 layout. A click or Escape in
 * Update switches the fade direction and schedules ShowNext after the same 2-second fade time.
 */
using System;
using UnityEngine;

public class EndingScript : MonoBehaviour {

	Rect m_rcScreen;
	Texture2D m_EndingTex, m_FadeTex;
	int m_iFadeMode;
	float m_fEndFadeTime, m_fNowFadeTime;
	Material m_fadeMaterial;
	bool m_bIsEnd;

	GUIStyle m_UIFontStyle;
	string m_strDesc;
	float fOffsetX, fOffsetY;
	float m_fIntervalY;
	
	Matrix4x4 m_UIMat;
	float m_fUIScaleOffset;

	// Use this for initialization
	void Start () {
		m_rcScreen = new Rect(0, 0, 800, 480);
		
		m_EndingTex = (Texture2D)Resources.Load("Background/ending" + GMain.GetInstance().m_iModeLevel.ToString("00"));
		m_FadeTex = (Texture2D)Resources.Load("Background/fadeScreen");

		m_fadeMaterial = (Material)Resources.Load("Background/Materials/screen_fade");
		Color activeColour = m_fadeMaterial.GetColor("_Color");
		activeColour.a = 1;
		// Alpha starts at 1, so the overlay covers the picture at first; fade mode -1 then lowers
		// it toward 0.
		m_fadeMaterial.SetColor ("_Color", activeColour);

		m_iFadeMode = -1;
		m_fEndFadeTime = 2f;
		m_fNowFadeTime = Time.time;
		m_bIsEnd = false;

		// Maps the 800x480 layout to the real screen, e.g. 1600x960 gives a scale of 2 on both
		// axes.
		m_UIMat = Matrix4x4.Scale(new Vector3(Screen.width / 800.0f, Screen.height / 480.0f, 1.0f));

		m_UIFontStyle = new GUIStyle();

		m_UIFontStyle.normal.textColor = Color.white;
		m_UIFontStyle.font = (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
		m_UIFontStyle.alignment = TextAnchor.UpperLeft;

		m_fUIScaleOffset = 1.0f;
		m_fIntervalY = 1.0f;

		int level = GMain.GetInstance().m_iModeLevel;
		int lang = GMain.GetInstance().GetLanguage();

		// For CHINA, or a level other than 0–2, no branch sets m_strDesc, so it stays null and the
		// offsets stay at 0.
		if(level == 0)
		{
			if(lang == (int) GMain.LANGUAGE_TYPE.KOREA)
			{
				m_strDesc = "제군들 수고 많았다.\n그러나 이제부터가 진짜 힘든 전투가\n될 것이다.";
				m_fUIScaleOffset = 1.3f;
				fOffsetX = 0;
				fOffsetY = 0;
			}
			else if(lang == (int) GMain.LANGUAGE_TYPE.INTERNATIONAL)
			{
				m_strDesc = "Gentleman, Well done.\nBut, the real battle begins now.";
				m_fUIScaleOffset = 1.55f;
				fOffsetX = -52;
				fOffsetY = 0;
			}
			else if(lang == (int)GMain.LANGUAGE_TYPE.CHINA)
			{
			}
		}
		else if(level == 1)
		{
			if(lang == (int) GMain.LANGUAGE_TYPE.KOREA)
			{
				m_strDesc = "제군들의 노력으로 아군이 우세한\n상황이 되었다. 그러나 마지막\n남은 적들과 최후 결전이 남았다.\n\n긴장을 늦추지 않도록...";
				m_fUIScaleOffset = 1.2f;
				fOffsetX = 65;
				fOffsetY = 30;
			}
			else if(lang == (int) GMain.LANGUAGE_TYPE.INTERNATIONAL)
			{
				m_strDesc = "The war situation gets better than\nin the past.\nHowever, we still have one\nlast fight.\n\nGentlemen, Stay alert...";
				m_fUIScaleOffset = 1.25f;
				fOffsetX = 46;
				fOffsetY = 20;
				m_fIntervalY = 0.5f;
			}
			else if(lang == (int) GMain.LANGUAGE_TYPE.CHINA)
			{
			}
		}
		else if(level == 2)
		{
			if(lang == (int) GMain.LANGUAGE_TYPE.KOREA)
			{
				m_strDesc = "정말 수고 많았다.\n제군들의 노력으로 이제 세계의 평화가 왔다.";
				m_fUIScaleOffset = 1.3f;
				fOffsetX = -180;
				fOffsetY = 250;
			}
			else if(lang == (int) GMain.LANGUAGE_TYPE.INTERNATIONAL)
			{
				m_strDesc = "Gentleman, Really well done.\nThe war is over, we finally made peace in the world.\nFrom now, Keep the peace using Random Mode.";
				m_fUIScaleOffset = 1.05f;
				fOffsetX = -140;
				fOffsetY = 315;
			}
			else if(lang == (int)GMain.LANGUAGE_TYPE.CHINA)
			{
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// m_bIsEnd makes the input trigger only once, so ShowNext is scheduled a single time.
		if(!m_bIsEnd)
		{
			if(Input.GetMouseButtonUp(0) ||Input.GetKeyDown("escape"))
			{
				m_bIsEnd = true;
				m_fNowFadeTime = Time.time;
				m_iFadeMode = 1;

				Invoke("ShowNext", m_fEndFadeTime);
			}
		}
	}
	/// <summary>
	/// OnGUI is called for rendering and handling GUI events.
	/// </summary>
	void OnGUI()
	{
		GUI.matrix = m_UIMat;
	
		GUI.DrawTexture(m_rcScreen, m_EndingTex, ScaleMode.StretchToFill);

		Rect TextPoint = new Rect(322 + fOffsetX, 45 + fOffsetY, 500, 200);
		// The extra scale also multiplies TextPoint, e.g. x = (322 - 52) * 1.55 = 418.5 layout
		// units.
		GUI.matrix =  m_UIMat * Matrix4x4.Scale(new Vector3(m_fUIScaleOffset,m_fUIScaleOffset,1));
		GUI.Label(TextPoint, m_strDesc, m_UIFontStyle);
		
		// The two shifted extra copies overlap the first and thicken the glyphs.
		TextPoint.y -= m_fIntervalY;
		GUI.Label(TextPoint, m_strDesc, m_UIFontStyle);
		
		TextPoint.x -= 0.5f;
		GUI.Label(TextPoint, m_strDesc, m_UIFontStyle);

		ShowFadeScreen();
	}
	
	void ShowFadeScreen()
	{
		if(m_iFadeMode != 0)
		{
			float fLerpVal;
			float flTime = Time.time - m_fNowFadeTime;

			Color color = m_fadeMaterial.GetColor("_Color");

			// Mode 1 at 1s of 2s gives alpha 0.5 and BGMFadeOut(0.5); mode -1 at 0.5s gives 1 -
			// 0.25 = 0.75.
			if(flTime < m_fEndFadeTime)
			{
				fLerpVal = m_iFadeMode * (flTime / m_fEndFadeTime);

				if(m_iFadeMode == -1)
				{
					color.a = 1.0f + fLerpVal;
				}
				else if(m_iFadeMode == 1)
				{
					color.a = fLerpVal;
					GMain.GetInstance().BGMFadeOut(1 - color.a);
				}
			}
			else
			{
				// After the fade time, Clamp01 maps mode -1 to alpha 0 and mode 1 to alpha 1.
				fLerpVal = Mathf.Clamp01(m_iFadeMode);
				color.a = fLerpVal;
			}
			
			m_fadeMaterial.SetColor ("_Color", color);
			GUI.color = color;
		}
		
		// Drawn every frame, tinted by GUI.color, so at alpha 0 the overlay is invisible.
		GUI.DrawTexture(m_rcScreen, m_FadeTex, ScaleMode.StretchToFill);
	}

	void ShowNext()
	{
		Application.LoadLevel ("StageSelect");
	}
}
