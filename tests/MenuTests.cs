/*
 * Scene 0, which Play's constructor leaves loaded, is the main menu. These tests tap buttons by
 * style and check what was drawn, the PlayerPrefs values and the logged events. They cover the
 * exit dialog, the sound and music switches, the share and more-games links, unlocking missions,
 * and the typed briefing scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main menu, its settings and links, level selection and the briefings.</summary>
public class MenuTests : Play
{
	/// <summary>
	/// Shows matches this text against what was drawn, so it must equal the dialog's text exactly.
	/// </summary>
	const string ExitDialog = "Do You Want To Exit ?";

	[Fact]
	public void MainMenuOpensLevelSelectionAndAsksBeforeQuitting ()
	{
		Tap ("Exit");
		Assert.True (Shows (ExitDialog));
		Tap ("No");
		Assert.False (Shows (ExitDialog));
		// Escape opens the dialog and a second Escape closes it, just as the Exit button and No
		// do.
		Do ("key Escape");
		Assert.True (Shows (ExitDialog));
		Do ("key Escape");
		Assert.False (Shows (ExitDialog));
		Tap ("Play");
		Assert.True (Shows ("LevelMap") && Shows ("Mission1"));
		Assert.False (Shows ("Play"));
		// Escape on the level map brings up the exit question, and Yes sets Engine.Quit and logs
		// quit.
		Do ("key Escape");
		Tap ("Yes");
		Assert.True (Engine.Quit && Happened ("quit"));
	}

	[Fact]
	public void SoundAndMusicButtonsSwitchTheirSettingsAndSavedOnesComeBack ()
	{
		// Fresh PlayerPrefs start with sound on.
		Assert.Equal ("True", PlayerPrefs.GetString ("Sound Status"));
		Tap ("SoundOn");
		Assert.Equal ("False", PlayerPrefs.GetString ("Sound Status"));
		// Sound is already off when the tap registers, so no click is heard.
		Assert.False (Happened ("sound btn_click"));
		Tap ("MusicOff");
		Assert.Equal ("True", PlayerPrefs.GetString ("Music On"));
		Assert.True (Happened ("musicOff deactivated"));
		Assert.False (Happened ("sound btn_click"));
		Tap ("MusicOn");
		Assert.Equal ("False", PlayerPrefs.GetString ("Music On"));
		Assert.True (Happened ("musicOff activated"));
		// Restarting with the same prefs file shows that the saved settings survive a fresh start.
		Do ("load 0");
		Engine.Start (prefs);
		Engine.Frame ();
		Assert.Equal ("False", PlayerPrefs.GetString ("Sound Status"));
		Tap ("SoundOff");
		Assert.Equal ("True", PlayerPrefs.GetString ("Sound Status"));
		Assert.True (Happened ("sound btn_click"));
	}

	[Fact]
	public void ShareAndMoreGamesReportTheirOwnUrls ()
	{
		Tap ("Facebook");
		// Each button logs an open URL event, which is checked by its prefix.
		Assert.Contains (Engine.Events, e => e.StartsWith ("open URL http://www.facebook.com/sharer/"));
		Tap ("More");
		Assert.Contains (Engine.Events, e => e.StartsWith ("open URL https://play.google.com/store/apps/developer"));
	}

	[Fact]
	public void LevelSelectionLoadsUnlockedMissionsOnly ()
	{
		Tap ("Play");
		Tap ("Locked");
		Assert.True (Happened ("sound btn_click"));
		// A locked button plays the click but loads nothing.
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (5, Engine.Drawn.Count (d => d.style == "Locked"));
		Tap ("Back");
		Assert.True (Shows ("Play") && !Shows ("LevelMap"));
		PlayerPrefs.SetInt ("Level3", 1);
		Tap ("Play");
		// Mission N's briefing is scene 2N-1, so Mission3 loads scene 5.
		Tap ("Mission3");
		Assert.Equal (5, Application.loadedLevel);
		// With Next set, the menu scene opens straight onto the level map and resets Next to 0.
		PlayerPrefs.SetInt ("Next", 1);
		Do ("load 0");
		Assert.True (Shows ("LevelMap"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Next"));
		Tap ("Mission1");
		Assert.Equal (1, Application.loadedLevel);
	}

	static string Briefing ()
	{
		// First throws if no briefing is drawn.
		return Engine.Drawn.First (d => d.style == "Briefing").text;
	}

	[Fact]
	public void BriefingsTypeTheirTextThenATapAfterTenSecondsStartsTheMission ()
	{
		Do ("load 1", "wait 2");
		// A character every 0.08 s, give or take the frame it falls in.
		Assert.InRange (Briefing ().Length, 22, 25);
		Assert.StartsWith ("Mission 1:\n\nObjectives:", Briefing ());
		// A tap before ten seconds is ignored.
		Do ("click 400 400");
		Assert.Equal (1, Application.loadedLevel);
		// At 10.2 seconds in, the full text is shown and a tap starts the mission's scene.
		Do ("wait 8.2");
		Assert.Equal ("Mission 1:\n\nObjectives:\n\nStop the Convey .\n\nDo not let him to cross the bridge.", Briefing ());
		Assert.False (GameObject.Find ("Loading"));
		Assert.True (Shows ("Press Tap to Start"));
		Do ("click 400 400");
		Assert.Equal (2, Application.loadedLevel);

		Do ("load 5", "wait 2");
		Assert.InRange (Briefing ().Length, 17, 20);
		Do ("wait 8.2");
		Assert.Equal ("Mission 3:\n\nObjectives:\n\nCross the Village.\n\nand Escape", Briefing ());
		Do ("click 400 400");
		Assert.Equal (6, Application.loadedLevel);
	}
}
