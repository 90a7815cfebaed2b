// The random battle (difficulty choice, generated map, rewards, replay) and the
// result screen, progress saving and the ending. Battles are played through the host: campaign
// ones as BattleTests does (Battle in Play.cs); in random ones a small player reads the bases from
// `show` (their pictures by nation and their troop labels) and clicks a base of its own, then a target.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultAndRandomTests
{
	class Base { public float X, Y; public string Nation; public int Troops; }

	static float[] At(string line)
	{
		string[] xy = line.Substring(line.IndexOf('(') + 1, line.IndexOf(')') - line.IndexOf('(') - 1).Split(',');
		return new[] { float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture) };
	}

	/// <summary>The bases that `show` lists: picture "Island/NATION_KIND" at the base, the troop label just above it.</summary>
	static List<Base> Bases()
	{
		string[] lines = Play.Show().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
		List<Base> bases = new List<Base>();
		foreach (string l in lines.Where(l => l.StartsWith("Sprite") && l.Contains(" Island/")))
		{
			float[] p = At(l);
			string tex = l.Substring(l.IndexOf(" Island/") + 8).ToLowerInvariant();
			string label = lines.Where(t => t.StartsWith("Text")).OrderBy(t => Math.Abs(At(t)[0] - p[0]) + Math.Abs(At(t)[1] + 41f - p[1])).First();
			bases.Add(new Base { X = p[0], Y = p[1], Nation = tex.Substring(0, tex.IndexOf('_')), Troops = int.Parse(label.Substring(label.LastIndexOf(' ') + 1)) });
		}
		return bases;
	}

	static bool Mine(Base b) { return b.Nation == "combined" || b.Nation == "soviet"; }
	static bool Enemy(Base b) { return b.Nation == "germany" || b.Nation == "japan"; }

	/// <summary>The lines of `show` that draw the map: its picture, the bases and their troops.</summary>
	static string[] Map() { return Play.Show().Split('\n').Where(l => l.StartsWith("Sprite") || l.StartsWith("Text")).ToArray(); }

	static void ClickLast(string texture)
	{
		Play.ClickAt(Engine.Drawn.Last(x => x.Text == texture && x.Kind == "Button"));
	}

	static void ClickRow(string row)
	{
		GUI.Drawn d = Play.Drawn(row, "Label");
		Host.Click(d.Rect.x + 300f, d.Rect.y + d.Rect.height / 2f);
	}

	/// <summary>Main menu, random mode, the row of that difficulty, Go.</summary>
	static void StartRandom(string row)
	{
		Play.ClickOn("MenuImage/main_en_Random mode00");
		ClickRow(row);
		ClickLast("Background/ui_previous_button01_c");
		Host.Frame(2);
	}

	/// <summary>Plays until the battle ends: the player's strongest bases together send half their troops to the weakest enemy base
	/// when that is enough to take it; else one base takes the nearest neutral base it can.</summary>
	static void PlayToWin()
	{
		for (int round = 0; round < 400 && Application.loadedLevelName == "RandomMap"; round++)
		{
			List<Base> all = Bases();
			List<Base> mine = all.Where(Mine).OrderByDescending(b => b.Troops).ToList();
			List<Base> senders = new List<Base>();
			Base target = all.Where(Enemy).OrderBy(b => b.Troops).FirstOrDefault();
			foreach (Base m in mine)
				if (target != null && senders.Sum(b => b.Troops / 2) <= target.Troops * 1.2f + 5) senders.Add(m);
			if (target == null || senders.Sum(b => b.Troops / 2) <= target.Troops * 1.2f + 5)
			{
				senders.Clear();
				foreach (Base m in mine)
				{
					target = all.Where(b => b.Nation == "un" && m.Troops / 2 > b.Troops + 2).OrderBy(b => (b.X - m.X) * (b.X - m.X) + (b.Y - m.Y) * (b.Y - m.Y)).FirstOrDefault();
					if (target != null) { senders.Add(m); break; }
				}
			}
			foreach (Base m in senders)
			{
				Host.Click(m.X, m.Y);
				Host.Click(target.X, target.Y);
				Host.Wait(1f);
				if (Application.loadedLevelName != "RandomMap") return;
			}
			if (senders.Count == 0) Host.Wait(1f);
		}
	}

	/// <summary>Loses on purpose: each own base keeps sending half its troops against an enemy base far too strong to take.</summary>
	static void PlayToLose()
	{
		for (int round = 0; round < 400 && Application.loadedLevelName == "RandomMap"; round++)
		{
			List<Base> all = Bases();
			Base target = all.Where(Enemy).OrderByDescending(b => b.Troops).FirstOrDefault();
			Base m = all.Where(Mine).Where(b => b.Troops >= 2 && target != null && target.Troops > 3 * (b.Troops / 2)).OrderByDescending(b => b.Troops).FirstOrDefault();
			if (m == null) { Host.Wait(1f); continue; }
			Host.Click(m.X, m.Y);
			Host.Click(target.X, target.Y);
			Host.Wait(1f);
		}
	}

	/// <summary>Plays random battles of that row until one ends as wanted; any other end gives way to a new map
	/// (Next on the result screen, or the pause menu's main menu and Go). Returns the map of the last battle.</summary>
	static string[] PlayRandomUntil(string row, bool win)
	{
		StartRandom(row);
		for (int game = 1; ; game++)
		{
			string[] map = Map();
			if (win) PlayToWin(); else PlayToLose();
			Host.Frame(1);
			bool ended = Application.loadedLevelName == "ResultScene";
			if (ended && (Play.Drawn("ResultMenuFolder/ui_result_victory") != null) == win) return map;
			Assert.True(game < 4, "no " + (win ? "win" : "loss") + " in four battles");
			if (ended)
				ClickLast("Background/ui_previous_button01_c");
			else
			{
				Host.Key("escape");
				Play.ClickOn("PauseMenu/ui_pause_B_EN00");
				StartRandom(row);
			}
		}
	}

	/// <summary>Plays the campaign battle to its end with clicks (both enemy bases taken, or the player idle), then shows the result.</summary>
	static void PlayCampaign(bool win)
	{
		if (win) Battle.TakeEnemyBases();
		Battle.Until(() => Application.loadedLevelName == "ResultScene", win ? 20f : 200f);
		Host.Frame(1);
	}

	// The four rows save the random difficulty; Back returns to the main menu.
	[Fact]
	public void RandomModeRowsSaveTheDifficultyAndBackReturnsToTheMenu()
	{
		Play.Start();
		Play.ClickOn("MenuImage/main_en_Random mode00");
		Assert.StartsWith("scene RandomSelectMenu", Play.Show());
		string[] rows = { "Easy", "Normal", "Hard", "Crazy" };
		for (int i = 0; i < rows.Length; i++)
		{
			ClickRow(rows[i]);
			Assert.Equal(91f + 70f * i, Play.Drawn("StageSelect/ui_Wire entanglement").Rect.y);
			Assert.Equal(i.ToString(), Play.SavedValue("RanDifficulty"));
		}
		Play.ClickOn("Background/ui_previous_button01_c");
		Assert.StartsWith("scene Mainmenu", Play.Show());

		Play.Restart();
		Play.ClickOn("MenuImage/main_en_Random mode00");
		Assert.Equal(301f, Play.Drawn("StageSelect/ui_Wire entanglement").Rect.y);
	}

	// Go shows Loading, then a map drawn by the code: the player's nation, enemy and neutral bases.
	[Fact]
	public void GoLoadsARandomMapWithThePlayersEnemyAndNeutralBases()
	{
		Play.Start();
		System.IO.StringWriter scenes = new System.IO.StringWriter();
		Host.Out = scenes;
		try { StartRandom("Crazy"); }
		finally { Host.Out = System.IO.TextWriter.Null; }
		Assert.Contains("scene Loading\nscene RandomMap", scenes.ToString().Replace("\r", ""));
		Assert.Contains(Map(), l => l.StartsWith("Sprite (400,240) Background/cwk/"));
		List<Base> bases = Bases();
		List<Base> mine = bases.Where(Mine).ToList();
		Assert.InRange(mine.Count, 1, 2);
		Assert.Single(mine.Select(b => b.Nation).Distinct());
		Assert.Equal(new[] { "germany", "japan" }, bases.Where(Enemy).Select(b => b.Nation).OrderBy(n => n));
		Assert.InRange(bases.Count(b => b.Nation == "un"), 4, 11);
		Assert.NotNull(Play.Drawn("Reward: 100 Point", "Label"));
	}

	// A random win saves the play and win counts and the reward; Next draws a new map.
	[Fact]
	public void RandomWinSavesCountsAndRewardAndNextDrawsANewMap()
	{
		Play.Start();
		string[] first = PlayRandomUntil("Easy", true);
		Assert.NotNull(Play.Drawn("ResultMenuFolder/ui_result_victory"));
		string games = Play.SavedValue("PlayCount"), reward = Play.SavedValue("SkillPoint");
		Assert.NotNull(Play.Drawn(games + "Game / 1Win", "Label"));
		Assert.Equal("1", Play.SavedValue("WinCount"));
		Assert.InRange(int.Parse(reward), 10, 25);
		Assert.NotNull(Play.Drawn("Reward Point : +" + reward + "\nOwn Point : " + reward, "Label"));
		Assert.Null(Play.Drawn("Background/ui_again_button01_e", "Label"));

		ClickLast("Background/ui_previous_button01_c");
		Assert.StartsWith("scene RandomMap", Play.Show());
		Assert.NotEqual(first, Map());
	}

	// A random loss saves the play count only; Restart (result screen, then pause menu) replays the same map.
	[Fact]
	public void RandomLossRestartReplaysTheSameMap()
	{
		Play.Start();
		string[] first = PlayRandomUntil("Crazy", false);
		Assert.NotNull(Play.Drawn("ResultMenuFolder/ui_result_fail_e"));
		string games = Play.SavedValue("PlayCount"), wins = Play.SavedValue("WinCount"), points = Play.SavedValue("SkillPoint");
		Assert.NotNull(Play.Drawn(games + "Game / " + wins + "Win", "Label"));
		Assert.NotNull(Play.Drawn("Reward Point : 0\nOwn Point : " + points, "Label"));

		Play.ClickOn("Background/ui_previous_button01_c");
		Host.Frame(1);
		Assert.StartsWith("scene RandomMap", Play.Show());
		Assert.Equal(first, Map());

		Host.Wait(20f);
		Assert.NotEqual(first, Map());
		Host.Key("escape");
		Play.ClickOn("PauseMenu/ui_pause_D_EN00");
		Host.Frame(1);
		Assert.Equal(first, Map());
	}

	// A campaign win shows time and badge, saves the best result, opens the next stage; Next goes there.
	[Fact]
	public void CampaignWinSavesTheResultAndOpensTheNextStage()
	{
		Play.Start();
		Battle.To();
		PlayCampaign(true);
		Assert.NotNull(Play.Drawn("00:00:06", "Label"));
		Assert.Equal(3, Engine.Drawn.Count(d => d.Text == "ResultMenuFolder/ui_medal"));
		Assert.NotNull(Play.Drawn("Reward Point : +15\nOwn Point : 15", "Label"));
		Assert.Equal("6", Play.SavedValue("00ClearTime00"));
		Assert.Equal("3", Play.SavedValue("00iStar00"));
		Assert.Equal("1", Play.SavedValue("01iOpen00"));
		Assert.Equal("0", Play.SavedValue("01iOpen01"));
		Assert.Equal("6", Play.SavedValue("LevelPoint"));
		Assert.Equal("15", Play.SavedValue("SkillPoint"));

		// Restart replays stage 0; a slower second win keeps the best time and earns no more points.
		Play.ClickOn("Background/ui_previous_button01_c");
		Assert.StartsWith("scene BattleScene_000", Play.Show());
		Host.Wait(3f);
		PlayCampaign(true);
		Assert.NotNull(Play.Drawn("00:00:10", "Label"));
		Assert.Equal(3, Engine.Drawn.Count(d => d.Text == "ResultMenuFolder/ui_medal"));
		Assert.NotNull(Play.Drawn("Reward Point : +0\nOwn Point : 15", "Label"));
		Assert.Equal("6", Play.SavedValue("00ClearTime00"));
		Assert.Equal("3", Play.SavedValue("00iStar00"));
		Assert.Equal("6", Play.SavedValue("LevelPoint"));

		ClickLast("Background/ui_previous_button01_c");
		Assert.StartsWith("scene StageSelect", Play.Show());
		Assert.NotNull(Play.Drawn("2. Winter War", "Label"));
		Assert.Equal(130f, Engine.Drawn.Single(d => d.Kind == "Button" && d.Text == "" && d.Rect.x == 60f).Rect.y);
	}

	// The saved stage position survives a new run of the game followed by a loss.
	[Fact]
	public void SavedStagePositionSurvivesARestartAndALoss()
	{
		Play.Start();
		Play.Restart("CurrentStage=3", "03iOpen01=1");
		Battle.To("Normal");
		PlayCampaign(true);
		Assert.Equal("4", Play.SavedValue("CurrentStage"));

		Play.Restart();
		Battle.To("Normal");
		Assert.StartsWith("scene BattleScene_004", Play.Show());
		PlayCampaign(false);
		Assert.NotNull(Play.Drawn("ResultMenuFolder/ui_result_fail_e"));
		Assert.Equal("4", Play.SavedValue("CurrentStage"));
		Play.Restart();
		Play.ClickOn("MenuImage/main_en_Scenario mode00");
		Assert.NotNull(Play.Drawn("5. Battle of Britain", "Label"));
	}

	// After the last stage, Next goes to the ending; a click there fades out to StageSelect.
	[Fact]
	public void LastStageWinLeadsToTheEndingThenStageSelect()
	{
		Play.Start();
		Play.Restart("CurrentStage=21", "21iOpen00=1");
		Battle.To();
		Assert.StartsWith("scene BattleScene_021", Play.Show());
		PlayCampaign(true);
		Assert.Equal("1", Play.SavedValue("00iOpen01"));
		ClickLast("Background/ui_previous_button01_c");
		Assert.StartsWith("scene EndingScene", Play.Show());
		Assert.NotNull(Play.Drawn("Background/ending00"));
		Assert.NotNull(Play.Drawn("Gentleman, Well done.\nBut, the real battle begins now.", "Label"));
		Host.Click(400, 240);
		Host.Wait(1.5f);
		Assert.StartsWith("scene EndingScene", Play.Show());
		Host.Wait(1f);
		Assert.StartsWith("scene StageSelect", Play.Show());
	}

	// A loss opens nothing; Restart reloads the same stage; the other button returns to the main menu.
	[Fact]
	public void CampaignLossUnlocksNothingAndRestartReloadsTheStage()
	{
		Play.Start();
		Play.Restart("CurrentStage=5", "05iOpen00=1");
		Battle.To();
		PlayCampaign(false);
		Assert.NotNull(Play.Drawn("ResultMenuFolder/ui_result_fail_e"));
		Assert.Null(Play.Drawn("ResultMenuFolder/ui_medal"));
		Assert.Equal("0", Play.SavedValue("05ClearTime00"));
		Assert.Equal("0", Play.SavedValue("06iOpen00"));
		Assert.Equal("0", Play.SavedValue("SkillPoint"));

		Play.ClickOn("Background/ui_previous_button01_c");
		Assert.StartsWith("scene BattleScene_005", Play.Show());
		PlayCampaign(false);
		Assert.Null(Play.Drawn("Background/ui_main_button01_b", "Button"));
		ClickLast("Background/ui_previous_button01_c");
		Assert.StartsWith("scene Mainmenu", Play.Show());
	}

	// Escape on the result screen returns to the main menu.
	[Fact]
	public void EscapeOnTheResultScreenReturnsToTheMainMenu()
	{
		Play.Start();
		Battle.To();
		PlayCampaign(true);
		Host.Key("escape");
		Assert.StartsWith("scene Mainmenu", Play.Show());
	}
}
