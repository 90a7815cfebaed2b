// The campaign (stage select, stage intro, loading into the battle) and the help pages with their
// self-playing demonstrations, played through the host as a player would.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class CampaignAndHelpTests
{
	/// <summary>The title of the stage in the middle of the stage select screen.</summary>
	static string CenterTitle()
	{
		// Single fails the test unless exactly one label whose left edge lies strictly between 0
		// and 400 starts with a number, a period and a space. Exactly one numbered title must
		// therefore sit in that band when this is called.
		return Engine.Drawn.Single(d => d.Kind == "Label" && d.Rect.x > 0 && d.Rect.x < 400 && Regex.IsMatch(d.Text, @"^\d+\. ")).Text;
	}

	/// <summary>The difficulty buttons of the centre stage (empty text, 680 wide).</summary>
	static int ModeButtons() { return Engine.Drawn.Count(d => d.Kind == "Button" && d.Text == "" && d.Rect.width == 680); }

	/// <summary>The lock keys drawn on the centre stage.</summary>
	static int CenterLocks() { return Engine.Drawn.Count(d => d.Text == "StageSelect/ui_key01" && d.Rect.x > 0 && d.Rect.x < 800); }

	/// <summary>
	/// Callers must be on the main menu with the English images; the assertion stops the test at
	/// once if the click did not switch the scene.
	/// </summary>
	static void OpenCampaign()
	{
		Play.ClickOn("MenuImage/main_en_Scenario mode00");
		Assert.StartsWith("scene StageSelect", Play.Show());
	}

	/// <summary>The troop count a base shows (its label's TextMesh).</summary>
	static string Troops(string name) { return GameObject.Find(name).GetComponent<ForceScript>().m_TextMeshClone.text; }

	/// <summary>
	/// Counts the lines of the host's text dump that read "Text (x,y) &lt;text&gt;" with signed
	/// integer coordinates. Multiline makes ^ and $ match per line, and \r? allows CRLF. The text
	/// is escaped and must fill the rest of the line, so Shown("25") counts "Text (12,-4) 25" but
	/// not "Text (12,-4) 250", and "-30" matches literally.
	/// </summary>
	static int Shown(string text) { return Regex.Matches(Play.Show(), @"^Text \(-?\d+,-?\d+\) " + Regex.Escape(text) + "\r?$", RegexOptions.Multiline).Count; }

	[Fact]
	public void StageSelectShowsTheStagePointsRankTimesBadgesAndLocks()
	{
		Play.Start();
		// The clear time of 3725 s is 1 h, 2 min and 5 s, which the stage select shows as
		// 01:02:05. The star value of 2 is the two medal textures counted below.
		Play.Restart("SkillPoint=450", "00ClearTime00=3725", "00iStar00=2", "00iOpen01=1");
		OpenCampaign();
		Assert.Equal("1. Invasion of Poland", CenterTitle());
		Assert.NotNull(Play.Drawn("My Point : 450", "Label"));
		Assert.NotNull(Play.Drawn("PV1", "Label"));
		Assert.NotNull(Play.Drawn("Level/Level_00", "Label"));
		Assert.NotNull(Play.Drawn("01:02:05", "Label"));
		// The x and y bounds keep the count to medals drawn in the top band of the centre stage's
		// area.
		Assert.Equal(2, Engine.Drawn.Count(d => d.Text == "ResultMenuFolder/ui_medal" && d.Rect.x > 400 && d.Rect.x < 800 && d.Rect.y < 200));
		// Easy and normal are open: two buttons; hard is locked: one key, no button.
		Assert.Equal(2, ModeButtons());
		Assert.Equal(1, CenterLocks());
	}

	[Fact]
	public void DragAndArrowsBrowseTheStagesAndWrapAround()
	{
		Play.Start();
		OpenCampaign();
		// A 300 px drag to the left moves on to the next stage. The 1 s wait lets the stages
		// settle so one title is centred. On a new save the second stage has no open difficulty:
		// no buttons and three keys.
		Host.Drag(600, 250, 300, 250);
		Host.Wait(1);
		Assert.Equal("2. Winter War", CenterTitle());
		Assert.Equal(0, ModeButtons());
		Assert.Equal(3, CenterLocks());

		// A short drag springs back to the same stage.
		Host.Drag(400, 250, 300, 250);
		Host.Wait(1);
		Assert.Equal("2. Winter War", CenterTitle());

		// Left from the first stage wraps to the last, stage 22, and right from there wraps back.
		// The new save opens one difficulty of stage 1, hence one button.
		Play.ClickOn("StageSelect/ui_left_button01");
		Host.Wait(1);
		Assert.Equal("1. Invasion of Poland", CenterTitle());
		Play.ClickOn("StageSelect/ui_left_button01");
		Host.Wait(1);
		Assert.Equal("22. Battle of Okinawa", CenterTitle());
		Play.ClickOn("StageSelect/ui_right_button01");
		Host.Wait(1);
		Assert.Equal("1. Invasion of Poland", CenterTitle());
		Assert.Equal(1, ModeButtons());
	}

	[Fact]
	public void ChoosingAnOpenStageAndDifficultyOpensItsIntro()
	{
		Play.Start();
		Play.Restart("01iOpen01=1");
		OpenCampaign();
		Play.ClickOn("StageSelect/ui_right_button01");
		Host.Wait(1);
		Assert.Equal("2. Winter War", CenterTitle());
		// Single requires exactly one open difficulty; x + 340 is the middle of the 680-wide
		// button.
		GUI.Drawn normal = Engine.Drawn.Single(d => d.Kind == "Button" && d.Text == "" && d.Rect.width == 680);
		Host.Click(normal.Rect.x + 340, normal.Rect.y + 40);
		Assert.StartsWith("scene StageIntro", Play.Show());
		// The stage index is zero-based, so "2. Winter War" is stage 1.
		Assert.Equal(1, GMain.GetInstance().GetCurrentStage());
		Assert.Equal((int)GAME_MODE.GM_NORMAL, GMain.GetInstance().GetCurrentModeLevel());
		Assert.NotNull(Play.Drawn("Winter War", "Label"));
	}

	[Fact]
	public void BackAndEscapeReturnToTheMenuAndTheStoreButtonOpensTheStore()
	{
		Play.Start();
		OpenCampaign();
		Play.ClickOn("Background/ui_previous_button01_c");
		Assert.StartsWith("scene Mainmenu", Play.Show());
		OpenCampaign();
		Host.Key("escape");
		Assert.StartsWith("scene Mainmenu", Play.Show());
		OpenCampaign();
		// The store button is drawn with the same texture as Back, and Last picks the one drawn
		// later in the frame.
		GUI.Drawn store = Engine.Drawn.Last(d => d.Text == "Background/ui_previous_button01_c");
		Host.Click(store.Rect.x + 75, store.Rect.y + 25);
		Assert.StartsWith("scene SkillStore", Play.Show());
	}

	[Fact]
	public void IntroTypesTheBriefingAClickShowsItWholeAndBackReturns()
	{
		Play.Start();
		OpenCampaign();
		// A click on the centre stage at (400, 170) opens its intro.
		Host.Click(400, 170);
		Assert.StartsWith("scene StageIntro", Play.Show());
		// After 2 s the briefing has started; 0.5 s later it has grown while keeping the same
		// beginning, is still under 100 characters, and shows no Go button yet.
		Host.Wait(2);
		string typed = Engine.Drawn.First(d => d.Rect.x == 60 && d.Rect.y == 180).Text;
		Assert.StartsWith("In Aug", typed);
		Host.Wait(0.5f);
		string more = Engine.Drawn.First(d => d.Rect.x == 60 && d.Rect.y == 180).Text;
		Assert.True(more.Length > typed.Length && more.StartsWith(typed), more);
		Assert.True(more.Length < 100, more);
		Assert.Null(Play.Drawn("Background/ui_go_button01_e", "Label"));

		// A click during typing fills in the whole briefing. Go appears 1.2 s later.
		Host.Click(400, 300);
		string whole = Engine.Drawn.First(d => d.Rect.x == 60 && d.Rect.y == 180).Text;
		Assert.EndsWith("the prelude war to World War II began.", whole);
		Host.Wait(1.2f);
		Assert.NotNull(Play.Drawn("Background/ui_go_button01_e", "Label"));
		Play.ClickOn("Background/ui_previous_button01_c");
		// Back switches the scene only after a delay, hence the 1.1 s wait before the check.
		Host.Wait(1.1f);
		Assert.StartsWith("scene StageSelect", Play.Show());
	}

	[Fact]
	public void GoLoadsTheChosenStagesBattleThroughLoading()
	{
		Play.Start();
		// CurrentStage=3 centres the fourth stage, and the seeded key opens the difficulty that
		// the click at (400, 170) chooses.
		Play.Restart("CurrentStage=3", "03iOpen00=1");
		OpenCampaign();
		Assert.Equal("4. Dunkirk Evacuation", CenterTitle());
		// Host.Out collects each scene change as a line; the finally block sets it back to
		// TextWriter.Null so later tests do not write into this writer.
		StringWriter scenes = new StringWriter();
		Host.Out = scenes;
		try
		{
			Host.Click(400, 170);
			Host.Click(400, 300);
			Host.Wait(2.6f);
			// After the briefing the Go button uses the same texture as Back, so Last selects it.
			GUI.Drawn go = Engine.Drawn.Last(d => d.Text == "Background/ui_previous_button01_c");
			Host.Click(go.Rect.x + 75, go.Rect.y + 25);
			Host.Wait(1.1f);
		}
		finally { Host.Out = TextWriter.Null; }
		// Removing \r makes the comparison independent of line endings; stage index 3 loads
		// BattleScene_003.
		Assert.Equal("scene StageIntro\nscene Loading\nscene BattleScene_003\n", scenes.ToString().Replace("\r", ""));
		Assert.Equal("BattleScene_003", Application.loadedLevelName);
	}

	static void OpenHelp()
	{
		Play.ClickOn("MenuImage/main_en_Help00");
		// The help button leads to the scene named Company.
		Assert.StartsWith("scene Company", Play.Show());
	}

	[Fact]
	public void HelpPagesTurnByArrowsAndTapsInEitherLanguage()
	{
		Play.Start();
		OpenHelp();
		Assert.NotNull(Play.Drawn("HELP", "Label"));
		// Input is taken only 2 s after the help opens.
		Play.ClickOn("StageSelect/ui_right_button01");
		Assert.NotNull(Play.Drawn("HELP", "Label"));
		Host.Wait(2);
		string[] pages = {
			"After selecting a friendly base,\nselect a friendly base, neutral base, or hostile base to move to.\n Each order will send half of your units.",
			"Drag and select several bases to\neasily and strategically engage in battles.",
			"How to use bombing or atomic bombing skills",
			"Production rate", "Medal Numbers", "Contact Us :", "HelpMenu/ww2_help07" };
		// Even steps tap the screen and odd steps use the right arrow, so both ways turn pages.
		// Seven steps reach the seventh page, which is a texture and not text.
		for (int i = 0; i < pages.Length; i++)
		{
			if (i % 2 == 0) Host.Click(400, 240);
			else Play.ClickOn("StageSelect/ui_right_button01");
			Assert.Contains(pages[i], Play.Show());
		}
		// Left from the last page goes back to the contact page, and the page texture is no longer
		// drawn.
		Play.ClickOn("StageSelect/ui_left_button01");
		Assert.NotNull(Play.Drawn("Contact Us :", "Label"));
		Assert.Null(Play.Drawn("HelpMenu/ww2_help07", "Texture"));

		// Restart keeps the same save; with Language=0 the menu's help button is drawn as
		// MenuImage/help01, and the first page shows a text longer than 100 characters.
		Play.Restart("Language=0");
		Play.ClickOn("MenuImage/help01");
		Assert.NotNull(Play.Drawn("도움말", "Label"));
		Assert.StartsWith("2차 대전에 일어났던 실제 전투를", Engine.Drawn.First(d => d.Text.Length > 100).Text);
		Host.Wait(2);
		Host.Click(400, 240);
		Assert.Contains("아군거점 선택 후", Play.Show());
	}

	[Fact]
	public void Page1DemoSendsHalfOfACom1ToTheEnemy()
	{
		Play.Start();
		OpenHelp();
		Host.Wait(2);
		Host.Click(400, 240);
		Host.Wait(1.5f);
		Assert.Equal("50", Troops("Com1"));
		Assert.Equal("100", Troops("Enemy"));
		Host.Wait(7);
		Assert.Equal("25", Troops("Com1"));
		Assert.Equal(2, Shown("25"));
		Host.Wait(12);
		Assert.Equal("75", Troops("Enemy"));
		Assert.Equal(1, Shown("25"));
	}

	[Fact]
	public void Page2DemoDragSelectsTheFiveComBasesAndAllSend()
	{
		// Two taps reach the second page. Its demo shows the drag texture after 6 s and has all
		// five Com bases selected 5 s later. 5 s after that, Com1 holds 25 and the others 10 each,
		// with two texts reading 25 and eight reading 10.
		Play.Start();
		OpenHelp();
		Host.Wait(2);
		Host.Click(400, 240);
		Host.Click(400, 240);
		Host.Wait(6);
		Assert.NotNull(Play.Drawn("HelpMenu/ww2_helpDrag_e", "Texture"));
		Host.Wait(5);
		for (int i = 1; i <= 5; i++)
			Assert.True(GameObject.Find("Com" + i).GetComponent<ForceScript>().m_SelectGuideClone.active, "Com" + i);
		Host.Wait(5);
		Assert.Equal(new[] { "25", "10", "10", "10", "10" }, Enumerable.Range(1, 5).Select(i => Troops("Com" + i)));
		Assert.Equal(2, Shown("25"));
		Assert.Equal(8, Shown("10"));
		Host.Wait(14.5f);
		Assert.Equal("35", Troops("Enemy"));
		Assert.Equal(4, Shown("10"));
	}

	[Fact]
	public void Page3NuclearStrikeTakes30FromTheEnemy()
	{
		Play.Start();
		OpenHelp();
		Host.Wait(2);
		// Three taps reach the third page, where Enemy holds 100. After 7 s Enemy holds 70, which
		// is 100 − 30, with one text reading "-30".
		for (int i = 0; i < 3; i++) Host.Click(400, 240);
		Assert.Equal("100", Troops("Enemy"));
		Assert.Equal(1, Shown("1"));
		Host.Wait(7);
		Assert.Equal("70", Troops("Enemy"));
		Assert.Equal(1, Shown("-30"));
		Assert.Equal(1, Shown("0"));
	}

	[Fact]
	public void LeavingTheHelpFadesOutToTheMainMenu()
	{
		Material fade = (Material)Resources.Load("Background/Materials/screen_fade");
		// The three ways out are the left arrow on the first page, escape, and eight taps, one
		// past the seventh page. Each run starts on a new save.
		foreach (int way in new[] { 0, 1, 2 })
		{
			Play.Start();
			OpenHelp();
			Host.Wait(2);
			if (way == 0) Play.ClickOn("StageSelect/ui_left_button01");
			else if (way == 1) Host.Key("escape");
			else for (int i = 0; i < 8; i++) Host.Click(400, 240);
			Host.Wait(1);
			// The material is loaded again after the wait. An alpha strictly between 0.3 and 0.7
			// means the fade is partway through at 1 s, while the scene is still Company; 1.1 s
			// later the main menu shows.
			fade = (Material)Resources.Load("Background/Materials/screen_fade");
			float alpha = fade.GetColor("_Color").a;
			Assert.True(alpha > 0.3f && alpha < 0.7f, "alpha " + alpha);
			Assert.StartsWith("scene Company", Play.Show());
			Host.Wait(1.1f);
			Assert.StartsWith("scene Mainmenu", Play.Show());
		}
	}
}
