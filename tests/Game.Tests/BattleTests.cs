// The campaign battle (BattleScene_000 on easy, reached the player's way) and its three skills, on
// the host's placeholder layout: player bunkers Island0/1 (40), neutral Island2 (storage, 12) and
// Island3 (factory, 10), enemy air bases Island4 (30) and Island5 (5).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Battle;

public class BattleTests
{
	static readonly (int x, int y)[] Bases = { P0, P1, N2, N3, E4, E5 };
	// The skill icons: air attack, reinforcement, nuclear strike; their counts are listed at y 458.
	static readonly (int x, int y) Attack = (40, 460), Reinforce = (112, 460), Nuclear = (192, 460);

	/// <summary>Main menu, campaign, the first stage on easy, its intro, Go, loading: the battle.</summary>
	static void ToBattle()
	{
		Play.Start();
		Battle.To();
	}

	/// <summary>Every TextMesh count that `show` lists, by its screen position.</summary>
	static List<((int x, int y) at, string text)> Texts()
	{
		var list = new List<((int x, int y), string)>();
		foreach (Match m in Regex.Matches(Play.Show(), @"^Text \((-?\d+),(-?\d+)\) (.*)$", RegexOptions.Multiline))
			list.Add(((int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value)), m.Groups[3].Value.TrimEnd('\r')));
		return list;
	}

	static int Troops((int x, int y) at) { return int.Parse(Texts().Single(t => t.at == at).text, CultureInfo.InvariantCulture); }

	/// <summary>The counts of moving units: listed, but neither at a base nor on a skill icon.</summary>
	static List<((int x, int y) at, string text)> Units() { return Texts().Where(t => !Bases.Contains(t.at) && t.at.y != 458).ToList(); }

	static ForceScript Base(int i) { return GameObject.Find("Island" + i).GetComponent<ForceScript>(); }

	/// <summary>Press on a skill icon, hold over the base whose count is at `at`, release there.</summary>
	static void UseSkill((int x, int y) icon, (int x, int y) at) { Host.Drag(icon.x, icon.y, at.x, at.y + 41); }

	[Fact]
	public void ShowListsTheBasesAndAClickSelectsOneThatSendsHalfToTheBaseClickedNext()
	{
		ToBattle();
		Assert.Equal(new[] { "40", "40", "12", "10", "30", "5", "2", "2", "1" }, Texts().Select(t => t.text));
		Host.Wait(1.2f);	// the player's sends are throttled to one a second from the start
		Select(P0);
		Assert.True(Base(0).m_SelectGuideClone.active);
		Assert.False(Base(1).m_SelectGuideClone.active);

		Select(N2);
		Assert.Equal(20, Troops(P0));
		Assert.False(Base(0).m_SelectGuideClone.active);
		var unit = Units().Single();
		Assert.Equal("20", unit.text);
		Host.Wait(1f);
		Assert.True(Units().Single().at.x > unit.at.x + 30, "the unit travels toward the target");

		Select(P0);
		Select(N3);	// 10 against 10: the base is left neutral with 0
		Host.Wait(1.1f);
		Select(P1);
		Select(P0);	// 20 into a friendly base adds
		int last = Troops(P0);
		Until(() => { int now = Troops(P0); if (now < last + 20) last = now; return now >= last + 20; }, 5f);
		Assert.Equal(last + 20, Troops(P0));
		Until(() => Base(2).m_NationIndex == 0, 10f);
		Assert.Equal(8, Troops(N2));	// 12 - 20: taken with the 8 left over
		Until(() => Troops(N3) == 0, 5f);
		Assert.Equal(2, Base(3).m_NationIndex);
	}

	[Fact]
	public void BasesGrowByTheirKindAndNeutralOnesDoNot()
	{
		ToBattle();
		Host.Wait(5f);
		Assert.Equal(41, Troops(P0));	// a bunker gains 1 every 2.8 s
		Assert.Equal(12, Troops(N2));
		Assert.Equal(10, Troops(N3));
		Assert.InRange(Troops(E5), 8, 9);	// an air base gains 1 every 1.2 s
	}

	[Fact]
	public void TheEnemySendsItsTroopsOnlyAfterItsWarmUp()
	{
		ToBattle();
		Host.Wait(6.5f);
		Assert.Empty(Units());
		int e4 = Troops(E4), e5 = Troops(E5);
		float from = Time.time;
		Until(() => Units().Count > 0, 30f);
		Assert.True(Troops(E4) < e4 || Troops(E5) < e5, "an enemy base sent half of its troops");
		Assert.True(Time.time - from > 0.5f);
	}

	[Fact]
	public void TakingEveryEnemyBaseWinsWithFifteenPointsOnAFirstClear()
	{
		ToBattle();
		float start = Time.time;
		Host.Wait(1.2f);
		DragAroundPlayerBases();
		Assert.True(Base(0).m_SelectGuideClone.active && Base(1).m_SelectGuideClone.active);
		Assert.False(Base(4).m_SelectGuideClone.active);
		Select(E4);
		Assert.Equal(20, Troops(P0));
		Assert.Equal(20, Troops(P1));
		Host.Wait(1.1f);
		DragAroundPlayerBases();
		Select(E5);

		Until(() => Application.loadedLevelName == "ResultScene", 20f);
		Assert.True(GMain.GetInstance().IsWin());
		Assert.InRange(GMain.GetInstance().GetPlayTime(), 5f, Time.time - start);
		Assert.Equal(15, GMain.GetInstance().m_iAddSkillPoint);
		Host.Frame(2);
		Assert.Equal("15", Play.SavedValue("SkillPoint"));
	}

	[Fact]
	public void LeftAloneThePlayerLosesEveryBaseAndTheLossLoadsTheResult()
	{
		ToBattle();
		Until(() => Enumerable.Range(0, 6).All(i => Base(i).m_NationIndex != 0), 200f);
		Until(() => Application.loadedLevelName == "ResultScene", 30f);
		Assert.False(GMain.GetInstance().IsWin());
		Host.Frame(2);
		Assert.Equal("0", Play.SavedValue("SkillPoint"));
	}

	[Fact]
	public void EscapePausesAndThePauseMenuContinuesRestartsOrLeaves()
	{
		ToBattle();
		Host.Key("escape");
		Assert.Equal(0f, Time.timeScale);
		foreach (string b in new[] { "E", "D", "C", "B", "A" })
			Assert.NotNull(Play.Drawn("PauseMenu/ui_pause_" + b + "_EN00", "Button"));
		Host.Wait(5f);
		Assert.Equal(40, Troops(P0));

		Play.ClickOn("PauseMenu/ui_pause_A_EN00");	// options, over the battle
		Play.ClickOn("OptionMenu/Check_Window");	// Korean: the pause menu changes its pictures
		Play.ClickOn("OptionMenu/close_ui_01");
		foreach (string b in new[] { "E", "D", "C", "B", "A" })
			Assert.NotNull(Play.Drawn("PauseMenu/ui_pause_" + b + "_00", "Button"));
		Play.ClickOn("PauseMenu/ui_pause_E_00");	// continue
		Assert.Equal(1f, Time.timeScale);
		Host.Wait(5f);
		Assert.True(Troops(P0) > 40);

		Host.Key("escape");
		Play.ClickOn("PauseMenu/ui_pause_D_00");	// restart
		Assert.Equal("BattleScene_000", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(40, Troops(P0));

		Host.Key("escape");
		Play.ClickOn("PauseMenu/ui_pause_C_00");	// stage select
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseMenuLeavesForTheMainMenu()
	{
		ToBattle();
		Host.Key("escape");
		Play.ClickOn("PauseMenu/ui_pause_B_EN00");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>The frames a unit takes from one base to another, counted down as ForceScript does.</summary>
	static int TravelFrames(int from, int to)
	{
		Vector3 a = Base(from).transform.position, b = Base(to).transform.position;
		float t = (Vector3.Distance(new Vector3(a.x, 0f, a.z), new Vector3(b.x, 0f, b.z)) - 2.2f) / 3f;
		int frames = 0;
		do { t -= Engine.FrameStep; frames++; } while (t > 0f);
		return frames;
	}

	[Fact]
	public void TwoUnitsToOneBaseEachArriveAtTheirOwnTime()
	{
		ToBattle();
		Host.Wait(1.2f);
		DragAroundPlayerBases();
		int near = TravelFrames(0, 2), far = TravelFrames(1, 2);
		Assert.True(far > near + 30);
		Select(N2);	// sent in the first of the click's three frames
		int frame = 3, first = 0, second = 0, last = Troops(N2);
		while (second == 0 && frame < far + 30)
		{
			Host.Frame(1);
			frame++;
			int now = Troops(N2);
			if (first == 0 && now != last) first = frame;
			else if (now >= last + 20) second = frame;
			last = now;
		}
		Assert.Equal(near, first);
		Assert.Equal(far, second);
	}

	[Fact]
	public void AirAttackTakesTwentyFromAnEnemyBaseAndSpendsAnItem()
	{
		ToBattle();
		int before = Troops(E4);
		UseSkill(Attack, E4);
		Assert.InRange(Troops(E4), before - 20, before - 19);	// it may grow 1 meanwhile
		Assert.Equal(3, Base(4).m_NationIndex);
		Assert.Equal("1", Texts().Single(t => t.at == (66, 458)).text);
		Assert.Equal("1", Play.SavedValue("AkItemCount"));
		SkillAniScript ani = GameObject.Find("SkillAniPrefab(Clone)").GetComponent<SkillAniScript>();
		int index = ani.m_iIndex;
		Host.Wait(0.3f);
		Assert.NotEqual(index, ani.m_iIndex);

		UseSkill(Attack, E5);	// 5 - 20: the base turns neutral with 0
		Assert.Equal(2, Base(5).m_NationIndex);
		Assert.Equal(0, Troops(E5));
		Assert.Equal("0", Play.SavedValue("AkItemCount"));
	}

	[Fact]
	public void ReinforcementAddsThirtyToYourOwnBase()
	{
		ToBattle();
		UseSkill(Reinforce, P1);
		Assert.Equal(70, Troops(P1));
		Assert.Equal("1", Texts().Single(t => t.at == (143, 458)).text);
		Assert.Equal("1", Play.SavedValue("AAItemCount"));
		Assert.NotNull(GameObject.Find("SkillAniPrefab(Clone)"));
	}

	[Fact]
	public void NuclearStrikeTakesThirtyFromEveryEnemyBaseInRange()
	{
		ToBattle();
		Host.Wait(2f);	// past 30, so that the base is hit but not emptied
		int e4 = Troops(E4);
		UseSkill(Nuclear, E4);
		Assert.InRange(Troops(E4), e4 - 30, e4 - 29);
		Assert.Equal(3, Base(4).m_NationIndex);
		Assert.Equal(0, Troops(E5));	// 5 - 30: neutral with 0
		Assert.Equal(2, Base(5).m_NationIndex);
		Assert.Equal(40, Troops(P0));
		Assert.Equal(12, Troops(N2));
		Assert.Equal("0", Texts().Single(t => t.at == (220, 458)).text);
		Assert.Equal("0", Play.SavedValue("HdItemCount"));
	}

	[Fact]
	public void ASkillOnTheWrongSideOrWithNoneLeftIsNotUsed()
	{
		ToBattle();
		Host.Wait(2f);
		int p0 = Troops(P0), e4 = Troops(E4);
		UseSkill(Attack, P0);
		UseSkill(Reinforce, E4);
		UseSkill(Nuclear, N2);
		Assert.InRange(Troops(P0), p0, p0 + 1);	// growth only
		Assert.InRange(Troops(E4), e4, e4 + 2);
		Assert.Equal(12, Troops(N2));
		Assert.Equal("2", Play.SavedValue("AkItemCount"));
		Assert.Equal("2", Play.SavedValue("AAItemCount"));
		Assert.Equal("1", Play.SavedValue("HdItemCount"));

		UseSkill(Nuclear, E4);
		e4 = Troops(E4);
		UseSkill(Nuclear, E4);	// none left
		Assert.InRange(Troops(E4), e4, e4 + 1);
		Assert.Equal("0", Play.SavedValue("HdItemCount"));
	}
}
