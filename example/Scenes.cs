// The host's scene table: what each scene file of the game would hold, built in code. Scene files
// and art are not part of the project; every prefab and picture here is a blank placeholder, and
// every battle stage gets the same small placeholder layout (the real layouts are scene data that
// the project lacks).
using UnityEngine;

public static class Scenes
{
	/// <summary>Registers the prefabs that the scripts load through Resources.</summary>
	public static void RegisterAssets()
	{
		Resources.Register("Boom/SkillHaloPrefab", Blank("SkillHaloPrefab"));
		Resources.Register("KindsOfElement/UserRectSelPrefab", Blank("UserRectSelPrefab"));
		GameObject text = Blank("SkillText3DPrefab");
		text.AddComponent<TextMesh>();
		Resources.Register("Boom/SkillText3DPrefab", text);
		GameObject ani = Blank("SkillAniPrefab");
		ani.AddComponent<SkillAniScript>();
		Resources.Register("Boom/SkillAniPrefab", ani);
		GameObject boom = Blank("BoomPrefab");
		boom.AddComponent<BoomScript>();
		Resources.Register("Boom/BoomPrefab", boom);
	}

	public static void Build(string name)
	{
		if (name == "Mainmenu")
		{
			GameObject cam = Camera("Main Camera");
			MainMenuScript menu = cam.AddComponent<MainMenuScript>();
			menu.MissionButtonStyle = new GUIStyle();
			menu.QuickButtonStyle = new GUIStyle();
			menu.OptionButtonStyle = new GUIStyle();
			menu.HelpButtonStyle = new GUIStyle();
			menu.ExitButtonStyle = new GUIStyle();
			menu.StoreButtonStyle = new GUIStyle();
			menu.RankingButtonStyle = new GUIStyle();
			cam.AddComponent<MessageBoxScript>();
			cam.AddComponent<NetworkMsgScript>();
			cam.AddComponent<CreateUserScript>();
			OptionArt();
		}
		else if (name == "StageSelect") Camera("Main Camera").AddComponent<StageSelectScript>();
		else if (name == "StageIntro") Camera("Main Camera").AddComponent<StageIntroScript>();
		else if (name == "Loading") Camera("Main Camera").AddComponent<LoadingScript>();
		else if (name == "ResultScene") Camera("Main Camera").AddComponent<ResultScript>();
		else if (name == "EndingScene") Camera("Main Camera").AddComponent<EndingScript>();
		else if (name == "SkillStore") Camera("Main Camera").AddComponent<SkillStoreScript>();
		else if (name == "RandomSelectMenu") Camera("Main Camera").AddComponent<RandomSelectScript>();
		else if (name == "RankingScene") Camera("Main Camera").AddComponent<RankingSceneScript>();
		else if (name.StartsWith("BattleScene_")) Battle(false);
		else if (name == "RandomMap") Battle(true);
		else if (name == "Company") Company();
	}

	/// <summary>The options popup's art at sizes that fit its layout: the knob's 66-unit travel inside its
	/// track (on when its centre is right of the track's centre), the check boxes and the close button on the
	/// background. Blank 100 x 50 pictures would leave the knob's centre right of the track's centre at both stops.</summary>
	static void OptionArt()
	{
		Art("OptionMenu/ui_option01", 500, 320);
		Art("OptionMenu/ui_option_onoff01", 146, 60);
		Art("OptionMenu/ui_option_slide01", 54, 18);
	}

	static void Art(string path, int width, int height)
	{
		Texture2D t = new Texture2D(width, height);
		t.name = path;
		Resources.Register(path, t);
	}

	static GameObject Camera(string name)
	{
		GameObject cam = new GameObject(name);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 30f, 0f);
		cam.AddComponent<Camera>();
		return cam;
	}

	static GameObject Blank(string name)
	{
		return Engine.NewPrefab(name);
	}

	/// <summary>Gives a base its seven placeholder prefabs.</summary>
	static void Dress(ForceScript f)
	{
		GameObject text = Blank("Text3DPrefab");
		text.AddComponent<TextMesh>();
		f.m_Text3DObj = text;
		f.m_HaloPrefab = Blank("HaloPrefab");
		f.m_SelectGuideObj = Blank("SelectGuidePrefab");
		f.m_TargetGuideObj = Blank("TargetGuidePrefab");
		f.m_UserRectSelObj = Blank("UserRectSelPrefab");
		GameObject tank = Blank("TankPrefab");
		tank.AddComponent<AnimationScript>();
		f.m_TankPrefab = tank;
		f.m_CircleHaloPrefab = Blank("CircleHaloPrefab");
	}

	/// <summary>A base of the stage: nation 0 player, 2 neutral, 3 enemy; kind 0 bunker ... 4 air base.</summary>
	static ForceScript Island(string name, float x, float z, int nation, int kind, int troops, bool tagged)
	{
		GameObject go = new GameObject(name);
		if (tagged) go.tag = "ForceIaland";
		go.transform.position = new Vector3(x, 0f, z);
		ForceScript f = go.AddComponent<ForceScript>();
		f.m_NationIndex = nation;
		f.m_BaseCampKind = kind;
		f.m_EasyValue = troops;
		f.m_NormalValue = troops;
		f.m_HardValue = troops;
		Dress(f);
		return f;
	}

	static void Battle(bool random)
	{
		Camera("Main Camera").AddComponent<MainGameScript>().m_UserNation = 0;
		GameObject land = new GameObject("MainLandPrefab");
		if (random)
		{
			RandomMapScript map = land.AddComponent<RandomMapScript>();
			map.m_RefBunkPrefab = IslandPrefab(0);
			map.m_RefStoragePrefab = IslandPrefab(1);
			map.m_RefFactoryPrefab = IslandPrefab(2);
			map.m_RefMuFactoryPfab = IslandPrefab(3);
			map.m_RefAirPrefab = IslandPrefab(4);
			return;
		}
		// The same placeholder layout for every stage (screen x = 400 + 12 * x, y = 240 - 12 * z):
		// two player bunkers left, two enemy air bases in the middle (the front one weak), two
		// neutral bases right. Sent at once, the player's troops take both enemy bases before the
		// enemy's warm-up ends; left alone, the faster-growing air bases overrun the player.
		Island("Island0", -10f, -6f, 0, 0, 40, true);
		Island("Island1", -10f, 6f, 0, 0, 40, true);
		Island("Island2", 14f, -12f, 2, 1, 12, true);
		Island("Island3", 14f, 12f, 2, 2, 10, true);
		Island("Island4", 2f, -5f, 3, 4, 30, true);
		Island("Island5", 2f, 5f, 3, 4, 5, true);
	}

	static GameObject IslandPrefab(int kind)
	{
		GameObject go = Blank("IslandPrefab" + kind);
		go.tag = "ForceIaland";
		ForceScript f = go.AddComponent<ForceScript>();
		f.m_BaseCampKind = kind;
		Dress(f);
		return go;
	}

	static void Company()
	{
		Camera("Main Camera").AddComponent<CompanyScript>();
		// Under the demonstrations' cues, in 800 x 480 GUI points (12 points a world unit): Com1 and
		// Enemy under page 1's two taps, all five Com bases inside page 2's drag box (20,100)-(370,320),
		// each near enough to Enemy for its units to arrive before the demonstration loops.
		float[,] com = { { 250, 235 }, { 180, 130 }, { 320, 130 }, { 150, 290 }, { 330, 290 } };
		for (int i = 0; i < 5; i++)
			Island("Com" + (i + 1), (com[i, 0] - 400f) / 12f, (240f - com[i, 1]) / 12f, 0, 0, 30, false);
		Island("Enemy", (700f - 400f) / 12f, (240f - 175f) / 12f, 3, 0, 30, true);
	}
}
