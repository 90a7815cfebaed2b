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
		Host.Click(d.Rect.x + d.Rect.width / 2f, d.Rect.y + d.Rect.height / 2f);
	}

	public static string SavedValue(string key)
	{
		foreach (string line in File.ReadAllLines(PrefsPath))
			if (line.StartsWith(key + "=")) return line.Substring(key.Length + 1);
		return null;
	}
}
