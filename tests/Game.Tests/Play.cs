// The tests' one shared helper: starts the game through the host on a temporary PlayerPrefs file,
// resets the process-wide singletons, and clicks what the last frame drew.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static string PrefsPath;

	/// <summary>A first start on a new, empty save.</summary>
	public static void Start(params string[] settings)
	{
		PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		Restart(settings);
	}

	/// <summary>Starts the game again on the same save, as a new run of the program would.</summary>
	public static void Restart(params string[] settings)
	{
		typeof(GMain).GetField("_GMain", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// The ranking library's singletons: a new run has no connection left from the last one.
		BrateBex.Ranking.Prilevik.CommGame2Prilevik.SecondWorldWar.Instance.Uninitialize();
		foreach (Type t in new[] { typeof(BrateBex.Ranking.Prilevik.CommGame2Prilevik.SecondWorldWar), typeof(BrateBex.Ranking.Prilevik.CommGame2Prilevik.PrilevikProxyServer) })
			t.GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Host.Start(PrefsPath, 1234, settings);
	}

	public static string Show() { return Host.Show(); }

	/// <summary>The first thing drawn in the last frame whose text or texture name is the given one.</summary>
	public static GUI.Drawn Drawn(string text, string kind = null)
	{
		return Engine.Drawn.FirstOrDefault(d => d.Text == text && (kind == null || d.Kind == kind));
	}

	/// <summary>Clicks the middle of what the last frame drew with that text or texture name.</summary>
	public static void ClickOn(string text, string kind = "Button")
	{
		GUI.Drawn d = Drawn(text, kind);
		Assert.True(d != null, "not drawn: " + text + "\n" + Show());
		ClickAt(d);
	}

	/// <summary>Clicks the middle of one thing the last frame drew.</summary>
	public static void ClickAt(GUI.Drawn d) { Host.Click(d.Rect.x + d.Rect.width / 2f, d.Rect.y + d.Rect.height / 2f); }

	public static string SavedValue(string key)
	{
		foreach (string line in File.ReadAllLines(PrefsPath))
			if (line.StartsWith(key + "=")) return line.Substring(key.Length + 1);
		return null;
	}
}

/// <summary>The campaign battle on the host's placeholder layout (the same for every stage), played with clicks.</summary>
public static class Battle
{
	// Where `show` lists each base's troop count; the base itself sits 41 px below its count.
	public static readonly (int x, int y) P0 = (280, 271), P1 = (280, 127), N2 = (568, 343),
		N3 = (568, 55), E4 = (424, 259), E5 = (424, 139);

	/// <summary>From the main menu: campaign, the stage in the middle at that difficulty, its intro, Go, loading: the battle.</summary>
	public static void To(string mode = "Easy")
	{
		Play.ClickOn("MenuImage/main_en_Scenario mode00");
		Host.Wait(1f);
		Play.ClickOn("StageSelect/" + mode, "Label");
		Host.Click(400, 240);
		Host.Wait(3f);
		Play.ClickOn("Background/ui_go_button01_e", "Label");
		Until(() => Application.loadedLevelName.StartsWith("BattleScene_"), 10f);
		Host.Frame(1);
	}

	/// <summary>Runs frames until the condition holds; returns the frames run.</summary>
	public static int Until(Func<bool> done, float seconds)
	{
		int frames = 0;
		while (!done())
		{
			Assert.True(frames++ < seconds / Engine.FrameStep, "still not done after " + seconds + " s\n" + Play.Show());
			Host.Frame(1);
		}
		return frames;
	}

	public static void Select((int x, int y) at) { Host.Click(at.x, at.y); }

	/// <summary>A box around both player bases.</summary>
	public static void DragAroundPlayerBases() { Host.Drag(220, 90, 340, 370); }

	/// <summary>Wins: once the player's sends are allowed, both player bases send half to each enemy base in turn.</summary>
	public static void TakeEnemyBases()
	{
		Host.Wait(1.2f);	// the player's sends are throttled to one a second from the start
		DragAroundPlayerBases();
		Select(E4);
		Host.Wait(1.1f);
		DragAroundPlayerBases();
		Select(E5);
	}
}
