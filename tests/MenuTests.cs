/*
 * Checks the splash and menu scenes. Play.Start and Play.Menu begin a fresh session, taps and
 * waits go through Session.Run, and results are read from scene objects, PlayerPrefs,
 * AudioManager's sources and the console text kept in Play.Out. Facts cover sign-in and splash
 * timing, the prefs that the menu's choices set for a match, the music and info toggles, Play
 * Games calls, quitting, the language label and the low-end switch.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static bool Active(string name) { return Host.Find(name).activeInHierarchy; }

	[Fact]
	public void StartSignsInPlaysTheSplashAndMusicThenLoadsTheMenu()
	{
		Play.Start();
		// At 1.9 s the splash is still showing with its animations and the looping music at 0.5.
		// By 2.1 s the menu has loaded.
		Session.Run("wait 1.9");
		Assert.IsType<GooglePlayGames.PlayGamesPlatform>(Social.Active);
		Assert.Contains("Play Games: sign-in", Play.Out.ToString());
		Assert.True(Play.Get<Animation>("poweredby").IsPlaying("poweredby") && Play.Get<Animation>("plane1").IsPlaying("porotot"));
		AudioSource music = AudioManager.audioSources[3];
		Assert.True(music.isPlaying && music.loop && music.volume == 0.5f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Session.Run("wait 0.2");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Same(Play.Get<AudioManager>("AudioManager"), AudioManager.Instance);
		// Loading Splash again leaves the same source 3 object, so the audio manager and its music
		// outlive scene loads.
		Application.LoadLevel("Splash");
		Session.Run("wait 0.1");
		Assert.Same(music, AudioManager.audioSources[3]);
	}

	[Fact]
	public void PlayStartsASinglePlayerMatchWithClearedScores()
	{
		Play.Menu();
		PlayerPrefs.SetInt("RedNum", 3);
		PlayerPrefs.SetInt("2OrNo", 1);
		// A tap on play clears 2OrNo, RedNum and Firstone at once. The menu stays past 0.8 s, and
		// the game has loaded by 1.0 s.
		Session.Run("tap play");
		Assert.Equal((0, 0, 0), (PlayerPrefs.GetInt("2OrNo"), PlayerPrefs.GetInt("RedNum"), PlayerPrefs.GetInt("Firstone")));
		Session.Run("wait 0.8");
		Assert.Equal("Menu", Application.loadedLevelName);
		Session.Run("wait 0.2");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void PlayForTwoShowsTheOnScreenButtonAndInfoGoesBack()
	{
		Play.Menu();
		Session.Run("tap playfortwo");
		Assert.False(Active("play") || Active("playfortwo"));
		Assert.True(Active("onscreen"));
		Assert.Equal("back", Play.Get<SpriteRenderer>("info").sprite.name);
		Session.Run("tap info");
		Assert.True(Active("play") && Active("playfortwo") && !Active("onscreen") && !Active("infopanel"));
	}

	[Fact]
	public void TheChosenSideIsHumanAndTheOtherTheComputer()
	{
		RGame g = Play.Game("playblu", 1);
		// Picking blue stores 1 in redorblu and gives the red side, player and player1, to the
		// computer.
		Assert.Equal(1, PlayerPrefs.GetInt("redorblu"));
		Assert.True(g.AIRed && !g.AIBlu && g.player.isAI && g.player1.isAI && !g.player2.isAI);
		Assert.True(Active("bluregion") && !Active("redregion"));
		Play.Menu();
		Session.Run("tap playblu");
		// The later tap wins, so red shows and redorblu goes back to 0.
		Session.Run("tap playred");
		Assert.Equal("red", Play.Get<SpriteRenderer>("side").sprite.name);
		Assert.Equal(0, PlayerPrefs.GetInt("redorblu"));
	}

	[Fact]
	public void TwoOnOneScreenLeavesNoSideToTheComputer()
	{
		// Tapping playfortwo and onscreen instead of play stores 2OrNo as 1. Both players are then
		// human, and both touch regions are active.
		RGame g = Play.Game("playred", 1, "playfortwo", "onscreen");
		Assert.Equal(1, PlayerPrefs.GetInt("2OrNo"));
		Assert.False(g.AIRed || g.AIBlu || g.player.isAI || g.player2.isAI);
		Assert.True(Active("bluregion") && Active("redregion"));
	}

	[Fact]
	public void MusicButtonTogglesVolumePrefAndIcon()
	{
		Play.Menu();
		Session.Run("tap musico");
		// A music pref of 1 means off: volume 0 and the musicoff icon. A second tap restores 0.5
		// and 0.
		Assert.Equal((0f, 1, "musicoff"), (AudioManager.audioSources[3].volume, PlayerPrefs.GetInt("music"), Play.Get<SpriteRenderer>("musico").sprite.name));
		Session.Run("tap musico");
		Assert.Equal((0.5f, 0, "musicon"), (AudioManager.audioSources[3].volume, PlayerPrefs.GetInt("music"), Play.Get<SpriteRenderer>("musico").sprite.name));
	}

	[Fact]
	public void InfoShowsAndHidesThePanel()
	{
		Play.Menu();
		Session.Run("tap info");
		Assert.True(Active("infopanel") && !Active("play") && !Active("playfortwo"));
		Assert.Equal("back", Play.Get<SpriteRenderer>("info").sprite.name);
		Session.Run("tap info");
		Assert.True(!Active("infopanel") && Active("play") && Active("playfortwo"));
		Assert.Equal("info", Play.Get<SpriteRenderer>("info").sprite.name);
	}

	[Fact]
	public void PlayGamesScreensAndFirstLaunchAreAsked()
	{
		Play.Menu();
		Session.Run("tap leaders");
		Session.Run("tap achievement");
		string said = Play.Out.ToString();
		Assert.Contains("Play Games: ReportProgress YOUR_ACHIEVEMENT_ID_FIRST_LAUNCH 100", said);
		Assert.Contains("Play Games: ShowLeaderboardUI YOUR_LEADERBOARD_ID_GOALS", said);
		Assert.Contains("Play Games: ShowAchievementsUI", said);
	}

	[Fact]
	public void ExitQuits()
	{
		Play.Menu();
		Session.Run("tap exit");
		Assert.True(Host.quit);
		Assert.Contains("Application.Quit", Play.Out.ToString());
	}

	[Fact]
	public void LabelFollowsTheSystemLanguage()
	{
		// The culture is saved and restored so later facts see the original. de-DE has no own
		// label and falls back to english.
		CultureInfo was = CultureInfo.CurrentUICulture;
		foreach (var (culture, label) in new[] { ("ru-RU", "russian"), ("es-ES", "spanish"), ("de-DE", "english") })
		{
			CultureInfo.CurrentUICulture = new CultureInfo(culture);
			Play.Menu();
			Assert.Equal(label, Play.Get<SpriteRenderer>("label").sprite.name);
		}
		CultureInfo.CurrentUICulture = was;
	}

	[Fact]
	public void LowEndHidesItsObject()
	{
		Play.Game("playred", 1);
		// lowend is active by default, and the lowend pref of 1 hides it in the next match.
		Assert.True(Active("lowend"));
		Play.Menu();
		PlayerPrefs.SetInt("lowend", 1);
		Session.Run("tap play");
		Session.Run("wait 1.5");
		Assert.False(Active("lowend"));
	}
}
