/*
 * Drives the options panel and the item store through clicks and drags on what the last frame
 * drew, then checks both the screen and the save file at Play.PrefsPath. The options tests drag
 * the three knobs, switch the language, close the panel and reset the save. StartWithSave rewrites
 * chosen keys in a freshly written default save and restarts, so the game reads them back as if
 * they came from an earlier run. The store tests drag items onto their slots and check the points
 * spent and the counts saved. They also check where Back and escape lead, which depends on whether
 * the store was opened from the main menu or the stage select.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class OptionsAndStoreTests
{
	/// <summary>
	/// One texture of this name is drawn for each of the three rows, so rows are told apart only by
	/// their order in the frame.
	/// </summary>
	const string Knob = "OptionMenu/ui_option_slide01";
	const string CheckBox = "OptionMenu/Check_Window";

	static void OpenOptions()
	{
		Play.ClickOn("MenuImage/main_en_Preferences00");
		Assert.NotNull(Play.Drawn("OptionMenu/ui_option01", "Texture"));
	}

	/// <summary>
	/// Keeps the frame's draw order, so index 0, 1 and 2 of the knob array are the music, sound and
	/// vibration rows.
	/// </summary>
	static GUI.Drawn[] All(string text, string kind)
	{
		return Engine.Drawn.Where(d => d.Text == text && d.Kind == kind).ToArray();
	}

	/// <summary>Drags the knob of a row (0 music, 1 sound, 2 vibration) sideways by dx.</summary>
	static void DragKnob(int row, float dx)
	{
		// The drag starts at the knob's centre and moves only along x, with y held at the centre.
		Rect r = All(Knob, "Texture")[row].Rect;
		Host.Drag(r.x + r.width / 2f, r.y + r.height / 2f, r.x + r.width / 2f + dx, r.y + r.height / 2f);
	}

	static string LabelAt(float x, float y)
	{
		// Positions are matched exactly as floats; when no label sits at that point the result is
		// null rather than an exception.
		GUI.Drawn d = Engine.Drawn.FirstOrDefault(e => e.Kind == "Label" && e.Rect.x == x && e.Rect.y == y);
		return d == null ? null : d.Text;
	}

	static AudioSource Audio(string name) { return GameObject.Find(name).audio; }

	/// <summary>Starts on a save that the given key=value lines change, as an older save would hold.</summary>
	static void StartWithSave(params string[] lines)
	{
		// Play.Start writes the default save first, so every key exists with its current value.
		// For each "key=value", the text "key=<current>\n" is replaced by "key=value\n". For
		// example, "SkillPoint=900" replaces "SkillPoint=0\n". Every argument must contain '=',
		// and the stored line must end in "\n" for the replace to match; otherwise the text stays
		// unchanged without an error.
		Play.Start();
		string text = File.ReadAllText(Play.PrefsPath);
		foreach (string line in lines)
			text = text.Replace(line.Substring(0, line.IndexOf('=') + 1) + Play.SavedValue(line.Substring(0, line.IndexOf('='))) + "\n", line + "\n");
		File.WriteAllText(Play.PrefsPath, text);
		Play.Restart();
	}

	[Fact]
	public void KnobDragsSwitchMusicSoundAndVibration()
	{
		Play.Start();
		AudioSource bgm = Audio("Sound BGM");
		// Music is on in a new save, so the background music has played once by the time the menu
		// shows.
		Assert.Equal(1, bgm.m_playCount);
		OpenOptions();
		float on = All(Knob, "Texture")[0].Rect.x;

		// Moving each knob 66 px left switches its row off; only music has a source to stop, hence
		// a stop count of exactly 1.
		for (int row = 0; row < 3; row++)
			DragKnob(row, -66f);
		Assert.Equal(1, bgm.m_stopCount);
		Assert.Equal("0", Play.SavedValue("BGMSound"));
		Assert.Equal("0", Play.SavedValue("EffectSound"));
		Assert.Equal("0", Play.SavedValue("Vibration"));
		Assert.All(All(Knob, "Texture"), k => Assert.Equal(on - 66f, k.Rect.x));

		// Released before its centre passes the track's middle, the knob snaps back and nothing changes.
		DragKnob(0, 20f);
		Assert.Equal(on - 66f, All(Knob, "Texture")[0].Rect.x);
		Assert.Equal("0", Play.SavedValue("BGMSound"));

		// A full 66 px drag back past the middle turns music on again and starts it a second time.
		DragKnob(0, 66f);
		Assert.Equal(on, All(Knob, "Texture")[0].Rect.x);
		Assert.Equal("1", Play.SavedValue("BGMSound"));
		Assert.Equal(2, bgm.m_playCount);
	}

	[Fact]
	public void CheckBoxesSwitchTheLanguageAtOnce()
	{
		Play.Start();
		OpenOptions();
		AudioSource button = Audio("Sound Button");

		// The first check box selects language 0: the title becomes Korean, the images switch to
		// their other set, and the check mark moves to y 153.
		Play.ClickAt(All(CheckBox, "Button")[0]);
		Assert.Equal("0", Play.SavedValue("Language"));
		Assert.NotNull(Play.Drawn("환경설정", "Label"));
		Assert.NotNull(Play.Drawn("OptionMenu/ui_gamedate_reset_01", "Button"));
		Assert.NotNull(Play.Drawn("MenuImage/mission01", "Texture"));
		Assert.Equal(153f, Play.Drawn("OptionMenu/Check", "Texture").Rect.y);

		// The language already set: no sound, nothing changes.
		int sounds = button.m_playCount;
		Play.ClickAt(All(CheckBox, "Button")[0]);
		Assert.Equal(sounds, button.m_playCount);

		// Switching to the other language saves 1, restores the English strings and plays the
		// button sound once.
		Play.ClickAt(All(CheckBox, "Button")[1]);
		Assert.Equal("1", Play.SavedValue("Language"));
		Assert.NotNull(Play.Drawn("OPTION", "Label"));
		Assert.NotNull(Play.Drawn("MenuImage/main_en_Scenario mode00", "Texture"));
		Assert.Equal(sounds + 1, button.m_playCount);
	}

	[Fact]
	public void CloseOrEscapeGivesTheMenuBack()
	{
		Play.Start();
		OpenOptions();
		// While the panel is open the menu's own buttons are not drawn, so the Help click after
		// escape proves the menu is usable again.
		Assert.Null(Play.Drawn("MenuImage/main_en_Help00", "Button"));
		Play.ClickOn("OptionMenu/close_ui_01");
		Assert.Null(Play.Drawn("OptionMenu/ui_option01", "Texture"));

		OpenOptions();
		Host.Key("escape");
		Assert.Null(Play.Drawn("OptionMenu/ui_option01", "Texture"));
		Play.ClickOn("MenuImage/main_en_Help00");
		Assert.StartsWith("scene Company", Play.Show());
	}

	[Fact]
	public void ResetAsksThenRestoresTheDefaultSave()
	{
		// The seeded values differ from the defaults, so the reset can be seen on every one of
		// them.
		StartWithSave("SkillPoint=900", "AkItemCount=7", "01iOpen00=1", "CurrentStage=1");
		const string ask = "Do you want to\ninitialize all the game data?\n(Rank ID included)";
		OpenOptions();

		Play.ClickOn("OptionMenu/ui_gamedate_reset_e_01");
		Assert.NotNull(Play.Drawn(ask, "Label"));
		Assert.Null(Play.Drawn(CheckBox, "Button"));
		// Cancel and escape both close only the question, leaving the options panel open and
		// SkillPoint still 900.
		Play.ClickOn("Background/ui_cancel_button01_e", "Label");
		Assert.Null(Play.Drawn(ask, "Label"));
		Assert.NotNull(Play.Drawn(CheckBox, "Button"));

		Play.ClickOn("OptionMenu/ui_gamedate_reset_e_01");
		Host.Key("escape");
		Assert.Null(Play.Drawn(ask, "Label"));
		Assert.NotNull(Play.Drawn("OptionMenu/ui_option01", "Texture"));
		Assert.Equal("900", Play.SavedValue("SkillPoint"));

		Play.ClickOn("OptionMenu/ui_gamedate_reset_e_01");
		// Yes writes the default save (no points, two of one item, one of another, the seeded
		// stage closed, stage index 0) and closes the panel. The stage select then centres the
		// first stage again.
		Play.ClickOn("Background/ui_yes_button01_e", "Label");
		Assert.Equal("0", Play.SavedValue("SkillPoint"));
		Assert.Equal("2", Play.SavedValue("AkItemCount"));
		Assert.Equal("1", Play.SavedValue("HdItemCount"));
		Assert.Equal("0", Play.SavedValue("01iOpen00"));
		Assert.Equal("0", Play.SavedValue("CurrentStage"));
		Assert.Null(Play.Drawn("OptionMenu/ui_option01", "Texture"));
		Play.ClickOn("MenuImage/main_en_Scenario mode00");
		Assert.Equal("1. Invasion of Poland", LabelAt(75, 20));
	}

	[Fact]
	public void SettingsSurviveARestart()
	{
		Play.Start();
		OpenOptions();
		// Music off and language 0 are saved, so after a restart the music never plays, and the
		// first knob stays 66 px left while the second stays on.
		float on = All(Knob, "Texture")[0].Rect.x;
		DragKnob(0, -66f);
		Play.ClickAt(All(CheckBox, "Button")[0]);

		Play.Restart();
		Assert.Equal(0, Audio("Sound BGM").m_playCount);
		Play.ClickOn("MenuImage/option01");
		Assert.Equal(on - 66f, All(Knob, "Texture")[0].Rect.x);
		Assert.Equal(on, All(Knob, "Texture")[1].Rect.x);
		Assert.NotNull(Play.Drawn("환경설정", "Label"));
	}

	[Fact]
	public void AnOptionSavedAfterARestartKeepsTheCampaignStage()
	{
		Play.Start();
		GMain game = GMain.GetInstance();
		// Clearing stage index 0 with a result saves CurrentStage as 1.
		game.SetStageInfo(0, 0);
		game.SetResult(true);
		game.SetStageResult(100, 3);
		Assert.Equal("1", Play.SavedValue("CurrentStage"));

		Play.Restart();
		OpenOptions();
		// A settings change after a restart writes the save again; the campaign still opening on
		// stage 2 shows that the write keeps CurrentStage instead of resetting it.
		DragKnob(2, -66f);
		Assert.Equal("0", Play.SavedValue("Vibration"));

		Play.Restart();
		Play.ClickOn("MenuImage/main_en_Scenario mode00");
		Assert.Equal("2. Winter War", LabelAt(75, 20));
	}

	[Fact]
	public void DraggingAnItemOntoItsSlotBuysIt()
	{
		StartWithSave("SkillPoint=450");
		Play.ClickOn("MenuImage/main_en_Weapons00");
		Assert.Equal("450", LabelAt(680, 77));

		// The drag from the item to its slot costs 300 points, so 450 becomes 150, and the shown
		// and saved count becomes 3.
		Host.Drag(386, 276, 654, 272);
		Assert.Equal("150", LabelAt(680, 77));
		Assert.Equal("3", LabelAt(620, 250));
		Assert.Equal("150", Play.SavedValue("SkillPoint"));
		Assert.Equal("3", Play.SavedValue("AAItemCount"));
	}

	[Fact]
	public void TooFewPointsBlinkTheWarningAndBuyNothing()
	{
		StartWithSave("SkillPoint=450");
		Play.ClickOn("MenuImage/main_en_Weapons00");
		string save = File.ReadAllText(Play.PrefsPath);

		// The item on this row costs more than 450, so the warning appears and the save file stays
		// byte for byte unchanged. The warning is gone 4 s later.
		Host.Drag(386, 357, 654, 357);
		Assert.NotNull(Play.Drawn("Not enough Point", "Label"));
		Assert.Equal("450", LabelAt(680, 77));
		Assert.Equal("1", LabelAt(622, 334));
		Assert.Equal(save, File.ReadAllText(Play.PrefsPath));
		Host.Wait(4f);
		Assert.Null(Play.Drawn("Not enough Point", "Label"));
	}

	[Fact]
	public void ADragReleasedAwayFromTheSlotBuysNothing()
	{
		StartWithSave("SkillPoint=450");
		Play.ClickOn("MenuImage/main_en_Weapons00");
		string save = File.ReadAllText(Play.PrefsPath);

		// The first drag is released at x 560, short of the slot. The second starts at x 300, away
		// from the item picked up at 386. Neither drag buys anything or shows the warning.
		Host.Drag(386, 198, 560, 202);
		Host.Drag(300, 198, 654, 202);
		Assert.Equal("450", LabelAt(680, 77));
		Assert.Equal("2", LabelAt(620, 173));
		Assert.Null(Play.Drawn("Not enough Point", "Label"));
		Assert.Equal(save, File.ReadAllText(Play.PrefsPath));
	}

	[Fact]
	public void BackReturnsToWhereTheStoreWasOpenedFrom()
	{
		Play.Start();
		Play.ClickOn("MenuImage/main_en_Weapons00");
		Assert.StartsWith("scene SkillStore", Play.Show());
		Play.ClickOn("Background/ui_previous_button01_c");
		Assert.StartsWith("scene Mainmenu", Play.Show());

		// Opened from the stage select, both Back and escape return there; opened from the main
		// menu, escape returns to the main menu.
		Play.ClickOn("MenuImage/main_en_Scenario mode00");
		Play.ClickOn("Background/ui_armory_button01_e", "Label");
		Assert.StartsWith("scene SkillStore", Play.Show());
		Play.ClickOn("Background/ui_previous_button01_c");
		Assert.StartsWith("scene StageSelect", Play.Show());

		Play.ClickOn("Background/ui_armory_button01_e", "Label");
		Host.Key("escape");
		Assert.StartsWith("scene StageSelect", Play.Show());
		Play.ClickOn("Background/ui_main_button01_e", "Label");
		Play.ClickOn("MenuImage/main_en_Weapons00");
		Host.Key("escape");
		Assert.StartsWith("scene Mainmenu", Play.Show());
	}
}
