using UnityEngine;

public class LoadingScript : MonoBehaviour
{
	private Texture2D m_LoadingTex;
	private Rect m_rcScreen;

	private void Start()
	{
		// rect
		m_rcScreen = new Rect(0, 0, 800, 480);
		
		// texture get
		m_LoadingTex = (Texture2D)Resources.Load("Background/loading");
		
		// if ranking
		if(GMain.GetInstance().m_isRankingCall == true)
		{
			// load scene call : ranking scene
			Application.LoadLevelAsync("RankingScene");
		}
		// random mode
		else if(GMain.GetInstance().m_isRandomStage == true)
		{
		    Application.LoadLevelAsync("RandomMap");
		}
		// progress mode
		else
		{
			// create file name
			string pFileName = "BattleScene_" + GMain.GetInstance().GetCurrentStage().ToString("000");
		
			// load scene call
			Application.LoadLevelAsync(pFileName);
		}
	}

	private void Update()
	{
	}

	private void OnGUI()
	{
		// resolution set
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 800.0f, Screen.height / 480.0f, 1.0f));
		
		// texture draw
		GUI.DrawTexture(m_rcScreen, m_LoadingTex);
	}
}
