/*
 * Runs the menu scene through Host.Menu on typed lines, captures what it prints, then checks which
 * scene objects are active and what PlayerPrefs hold. Only the constructor resets preferences, so
 * later runs in a test see what earlier ones stored. The objects checked are the last run's, since
 * Host.Menu clears the scene each time.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	public MenuTests()
	{
		// Once this dictionary is set, playerprefs.txt is never read again, because it only loads
		// while the field is null. The audio settings are static fields read from preferences
		// once, so they are reset by hand.
		PlayerPrefs.DeleteAll();
		MyAudioSettings.background = 1;
		MyAudioSettings.soundEffects = 1;
	}

	// Runs the menu scene as host/ builds it on the typed lines, and returns what it printed.
	static string Run(string input, string after = "")
	{
		StringWriter output = new StringWriter();
		// Everything the stubs write lands here, so clicks, loads and text changes can be counted.
		Console.SetOut(output);
		Host.Menu(after, new StringReader(input));
		return output.ToString();
	}

	static bool Shown(string name)
	{
		// Single throws unless exactly one object has the name, so a misspelt name fails instead
		// of reading as hidden.
		return GameObject.scene.Single(o => o.name == name).activeSelf;
	}

	static int Count(string output, string line)
	{
		// Anchored with Multiline, only whole lines count, so "Quit" does not also match "QuitAD".
		return Regex.Matches(output, "^" + Regex.Escape(line) + "$", RegexOptions.Multiline).Count;
	}

	[Fact]
	public void OpenMenu_FirstRunThenLaterStart()
	{
		// Empty preferences stand for a first run, where the menu is expected to store level 1 and
		// set the cutscene flag.
		string output = Run("");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("cutscene"));
		Assert.True(Shown("Screen1") && Shown("musiconpng") && Shown("soundonpng"));
		Assert.False(Shown("Screen2") || Shown("QuitScreen") || Shown("musicoffpng"));
		Assert.Contains("Play music", output);

		// These are set without saving, so only the static values turn sound off. The second run
		// finds the first run's preferences and expects the cutscene flag cleared.
		MyAudioSettings.background = 0;
		MyAudioSettings.soundEffects = 0;
		output = Run("");
		Assert.Equal(0, PlayerPrefs.GetInt("cutscene"));
		Assert.True(Shown("musicoffpng") && Shown("soundoffpng"));
		Assert.False(Shown("musiconpng") || Shown("soundonpng"));
		Assert.DoesNotContain("Play music", output);
	}

	[Fact]
	public void ReturnFromLevel_OpensMissionLists()
	{
		// The flags taken from the after argument are expected to be cleared once the menu has
		// acted on them.
		string output = Run("", "levelcomplete");
		Assert.True(Shown("Screen2"));
		Assert.False(Shown("Screen1"));
		Assert.Equal(1, Count(output, "HideLargeNative"));
		Assert.False(mainmenu.levelcompmenu);

		Run("", "afterdone");
		Assert.True(Shown("Screen2N"));
		Assert.False(Shown("Screen2") || Shown("Screen1"));
		Assert.False(mainmenu.afterdone);
	}

	[Theory]
	[InlineData(1, false, false, false)]
	[InlineData(2, true, false, false)]
	[InlineData(3, true, true, false)]
	[InlineData(4, true, true, true)]
	[InlineData(5, true, true, true)]
	public void MissionList_OpensObjectivesByProgress(int level, bool second, bool third, bool next)
	{
		// Row 3, for example, opens objectives two and three but not the next mission, which needs
		// level 4.
		PlayerPrefs.SetInt("UnlockedLevel", level);
		string output = Run("playscreen1");
		Assert.True(Shown("Screen2") && Shown("Objective1Selected"));
		Assert.Equal(second, Shown("Obj2"));
		Assert.Equal(!second, Shown("Objective2Locked"));
		Assert.Equal(third, Shown("Obj3"));
		Assert.Equal(!third, Shown("Objective3Locked"));
		Assert.Equal(next, Shown("nextmission"));
		Assert.Equal(1, Count(output, "PlayOneShot buttonpress"));
	}

	[Theory]
	[InlineData("button1selected", 1, 3)]
	[InlineData("button2selected", 2, 4)]
	[InlineData("button3selected", 3, 3)]
	[InlineData("select1", 1, 5)]
	[InlineData("select2", 2, 3)]
	[InlineData("select3", 3, 4)]
	public void PickObjective_SelectsOneFromLevel3(string press, int picked, int level)
	{
		PlayerPrefs.SetInt("UnlockedLevel", level);
		// Opening objective three first means each press then moves the selection: three lines,
		// three clicks.
		string output = Run("playscreen1\nbutton3selected\n" + press);
		for (int i = 1; i <= 3; i++)
		{
			Assert.Equal(i == picked, Shown("Objective" + i + "Selected"));
			Assert.Equal(i != picked, Shown("Obj" + i));
		}
		Assert.False(Shown("Objective2Locked") || Shown("Objective3Locked"));
		Assert.Equal(3, Count(output, "PlayOneShot buttonpress"));
	}

	[Theory]
	[InlineData(1, "button2selected")]
	[InlineData(1, "select2")]
	[InlineData(2, "select3")]
	public void PickObjective_LockedOneStaysUnpicked(int level, string press)
	{
		PlayerPrefs.SetInt("UnlockedLevel", level);
		// A press on a locked objective should change nothing and play no click, leaving only the
		// click from opening the list.
		string output = Run("playscreen1\n" + press);
		Assert.True(Shown("Objective1Selected") && Shown("Objective2Locked") && Shown("Objective3Locked"));
		Assert.False(Shown("Objective2Selected") || Shown("Objective3Selected"));
		Assert.Equal(1, Count(output, "PlayOneShot buttonpress"));
	}

	[Fact]
	public void StartMission_LoadsTheObjectivesScene()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 3);
		// Traced by the loads, objective one gives 3, objectives two and three give 5 and 6, the
		// second mission gives 7, and the plain play screen gives 2.
		string output = Run("playscreen1\nMissionStart\nselect2\nMissionStart\nselect3\nMissionStart\nMission2Start\nplayscreen");
		Assert.Equal(new[] { "3", "5", "6", "7", "2" },
			Regex.Matches(output, "^LoadLevel (\\d+)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value));
	}

	[Fact]
	public void BackButton_ResetsBriefing()
	{
		Run("playscreen1\nbackbutton");
		Assert.True(Shown("Screen1"));
		Assert.False(Shown("Screen2"));
		Assert.Equal("Go to the Server Room & Hack it...", GameObject.scene.Single(o => o.name == "Animation4").transform.GetComponent<Text>().text);
	}

	[Fact]
	public void NextMission_ShowsNewObjectiveBoxOnlyAtLevel5()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 4);
		Run("playscreen1\nnextMission");
		Assert.True(Shown("Screen2N"));
		Assert.False(Shown("Screen2") || Shown("Mission2NewObjectiveBox"));

		PlayerPrefs.SetInt("UnlockedLevel", 5);
		Run("playscreen1\nnextMission");
		Assert.True(Shown("Mission2NewObjectiveBox"));
		Run("playscreen1\nnextMission\nbackmission");
		Assert.True(Shown("Screen2"));
		Assert.False(Shown("Screen2N") || Shown("Mission2NewObjectiveBox"));
	}

	[Fact]
	public void Escape_BacksOutOfMissionLists()
	{
		// Escape goes through Input.keyDown and Update rather than a named button, and here it
		// only backs out, never reaching the quit ad.
		string output = Run("playscreen1\nEscape\nnextMission\nEscape\nEscape");
		Assert.True(Shown("Screen1"));
		Assert.False(Shown("Screen2") || Shown("Screen2N") || Shown("QuitScreen"));
		Assert.Equal(3, Count(output, "PlayOneShot buttonpress"));
		Assert.Equal(0, Count(output, "QuitAD"));
	}

	[Fact]
	public void Escape_OpensQuitScreenWithAdsFirstTimeOnly()
	{
		string output = Run("Escape");
		Assert.True(Shown("QuitScreen"));
		Assert.False(Shown("Screen1"));
		// The product equals 1 only if each of the three lines printed exactly once.
		Assert.Equal(1, Count(output, "QuitAD") * Count(output, "ShowLargeNative") * Count(output, "showBanner"));

		// The quit screen ends up shown again, yet QuitAD prints only once in the whole run.
		output = Run("Escape\nEscape\nEscape");
		Assert.True(Shown("QuitScreen"));
		Assert.Equal(1, Count(output, "QuitAD"));
		Assert.Equal(1, Count(output, "HideLargeNative"));
	}

	[Fact]
	public void QuitScreen_Answers()
	{
		string output = Run("Escape\nnoquit");
		Assert.True(Shown("Screen1"));
		Assert.False(Shown("QuitScreen"));
		Assert.Equal(1, Count(output, "hideBanner"));

		Run("Escape\nclosequit");
		Assert.False(Shown("QuitScreen"));
		Assert.True(Shown("Screen1"));
		Run("Escape\nclosequit\nEscape");
		Assert.True(Shown("QuitScreen"));

		// Application.Quit raises quitting, which ends the host's loop, so the playscreen line is
		// never sent and nothing loads.
		output = Run("yesquit\nplayscreen");
		Assert.Equal(1, Count(output, "Quit"));
		Assert.DoesNotContain("LoadLevel", output);
	}

	[Fact]
	public void Settings_OpenAndClose()
	{
		Run("settingpressed");
		Assert.True(Shown("settingpnl") && Shown("settinghover"));
		Assert.False(Shown("settingbtn") || Shown("playbtn") || Shown("morebtn") || Shown("sharebtn"));

		Run("settingpressed\nclosesetting");
		Assert.False(Shown("settingpnl") || Shown("settinghover"));
		Assert.True(Shown("settingbtn") && Shown("playbtn") && Shown("morebtn") && Shown("sharebtn"));
	}

	[Fact]
	public void MusicAndSoundToggles_KeepThePlayersChoice()
	{
		// The word after a button name is parsed as a bool and passed as the argument. Stop prints
		// only while the music plays, so one line means it was on.
		string output = Run("music_Toggle false\nsound_Toggle false\nbackbutton");
		Assert.Equal(1, Count(output, "Stop music"));
		Assert.True(Shown("musicoffpng") && Shown("soundoffpng"));
		Assert.Equal(0, PlayerPrefs.GetInt("background"));
		Assert.Equal(0, PlayerPrefs.GetInt("soundEffects"));
		Assert.Equal(1, Count(output, "PlayOneShot buttonpress"));

		// This run starts from the zeros the first run saved and left in the static settings, so
		// the music starts off and plays once when toggled on.
		output = Run("music_Toggle true\nsound_Toggle true\nbackbutton");
		Assert.Equal(1, Count(output, "Play music"));
		Assert.True(Shown("musiconpng") && Shown("soundonpng"));
		Assert.Equal(1, PlayerPrefs.GetInt("background"));
		Assert.Equal(1, PlayerPrefs.GetInt("soundEffects"));
		Assert.Equal(2, Count(output, "PlayOneShot buttonpress"));
	}

	[Fact]
	public void ShareAndStoreLinks()
	{
		string output = Run("sharebutton\nmorebutton\nroboshooting\nCitySniper");
		Assert.Equal(1, Count(output, "ShareURL Commando Silent Killer https://play.google.com/store/apps/details?id=com.commando.silent.killer"));
		Assert.Equal(1, Count(output, "OpenURL https://play.google.com/store/search?q=examplestudio"));
		Assert.Equal(1, Count(output, "OpenURL https://play.google.com/store/apps/details?id=com.commando.robo.shooting"));
		Assert.Equal(1, Count(output, "OpenURL https://play.google.com/store/apps/details?id=com.city.sniper.legend"));
	}

	[Theory]
	[InlineData("0 0 -2 Player", true)]
	[InlineData("0 0 -2 Player\n0 0 -3 Player", false)]
	[InlineData("0 0 -2 Enemy", false)]
	[InlineData("0 0 -2 Player\n0 0 -2 Enemy", true)]
	public void ServerButton_ShownOnlyForPlayerBehind(string input, bool shown)
	{
		Console.SetOut(new StringWriter());
		// Each line moves and retags the other object before one FixedUpdate. The last row expects
		// an Enemy line after a Player to leave the button shown.
		Host.Server(new StringReader(input));
		Assert.Equal(shown, Shown("buttoncanv"));
	}
}
