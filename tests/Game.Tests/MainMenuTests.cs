/*
 * Checks the main menu after a first start: its seven buttons, the default values it writes into
 * the save file, that a hand-edited save is read back on restart, and that exiting needs a
 * confirmation whose Cancel brings the menu back and whose Yes ends the host only after a short
 * delay.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void StartShowsTheMenuAndWritesThenReadsTheSave()
	{
		Play.Start();
		string shown = Play.Show();
		Assert.StartsWith("scene Mainmenu", shown);
		foreach (string button in new[] { "Scenario mode00", "Random mode00", "Preferences00", "Weapons00", "Ranking00_e", "Help00", "Exit00" })
			Assert.Contains(button, shown);
		Assert.Equal(7, Engine.Drawn.FindAll(d => d.Kind == "Button").Count);
		Assert.Equal("2", Play.SavedValue("AkItemCount"));
		Assert.Equal("1", Play.SavedValue("00iOpen00"));

		// The save is edited on disk and not through the game, so Restart must read SkillPoint=450
		// from the file for GetSkillPoint to return 450.
		System.IO.File.WriteAllText(Play.PrefsPath, System.IO.File.ReadAllText(Play.PrefsPath).Replace("SkillPoint=0", "SkillPoint=450"));
		Play.Restart();
		Assert.Equal(450, GMain.GetInstance().GetSkillPoint());
	}

	[Fact]
	public void ExitAsksFirstThenQuits()
	{
		Play.Start();
		Play.ClickOn("MenuImage/main_en_Exit00");
		Assert.Contains("Do you want to quit?", Play.Show());
		Assert.Null(Play.Drawn("MenuImage/main_en_Help00", "Button"));

		Play.ClickOn("Background/ui_cancel_button01_e", "Label");
		Host.Wait(0.5f);
		Assert.DoesNotContain("Do you want to quit?", Play.Show());
		Play.ClickOn("MenuImage/main_en_Help00");
		Assert.StartsWith("scene Company", Play.Show());

		Play.Start();
		Host.Key("escape");
		Play.ClickOn("Background/ui_yes_button01_e", "Label");
		// Yes does not end the host at once; it ends only within the following half second.
		Assert.False(Host.Ended);
		Host.Wait(0.5f);
		Assert.True(Host.Ended);
	}
}
