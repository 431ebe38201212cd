/*
 * Checks the title, language buttons, stage select pages, the secret test-mode sequence, the back
 * key, the loading indicator and the memory overlay, each driven through player commands. Progress
 * saved before Boot sets which stage buttons open, and raw Player calls are used where the test
 * must look at the engine before a screen finishes.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : PlayerTest
{
	[Fact]
	public void StartShowsTheTitleStartsTheServicesReadsProgressAndPlaysTitleMusic()
	{
		PlayerPrefs.SetInt("stage", 3);
		Boot();
		Assert.StartsWith("== Title ==", screen);
		Assert.NotNull(Line("bt_newgame"));
		Assert.Contains("> sound: 2_人形遊び.mp3 (loop)", screen);
		Assert.Contains("> ad: interstitial", screen);
		// A saved stage of 3 comes back as G.clearStage.
		Assert.Equal(3, G.clearStage);
		Assert.True(TestServer.ins);
		Assert.True(GameObject.Find("TapjoyPlugin"));
	}

	[Fact]
	public void EnglishMakesTheStoryAndHintTextsEnglish()
	{
		Boot();
		Do("tap bt_english");
		Assert.Contains("dimmed", Line("bt_japanese"));
		Assert.DoesNotContain("dimmed", Line("bt_english"));
		Do("tap bt_newgame", "wait 1");
		Assert.Contains("I woke up in a room", screen);
		TestServer.Grant(2);
		// The "ok" accepts the review dialog so that the second hint tap reaches the hint text.
		Do("tap bt_close", "tap bt_hint", "ok", "tap bt_hint", "tap bt_showhint");
		Assert.Contains("label: \"Knock on the box a few times.", screen);
	}

	[Fact]
	public void ContinueShowsThreePagesWithClearedAndNextStagesOpenAndRefusesTheOthers()
	{
		PlayerPrefs.SetInt("stage", 1);
		Boot();
		Do("tap bt_loadgame");
		Assert.EndsWith("[tap]", Line("0").Trim());
		Assert.DoesNotContain("dimmed", Line("1"));
		Assert.Contains("dimmed", Line("2"));
		// The first page ends before button "20"; tapping locked button "5" leaves the select
		// screen as it is.
		Assert.Null(Line("20"));
		Do("tap 5");
		Assert.StartsWith("== Select ==", screen);
		Do("tap bt_next");
		Assert.NotNull(Line("20"));
		Assert.Null(Line("0"));
		Do("tap bt_next", "tap bt_next");
		// The two extra next taps leave the last page showing 8 icons, buttons 40 to 47, so 48
		// stages span 20 + 20 + 8.
		Assert.Equal(8, screen.Split('\n').Count(l => l.Contains("stage_icon")));
		Do("tap bt_prev", "tap bt_prev", "tap 1", "wait 1");
		Assert.StartsWith("== GamePlay ==", screen);
		Assert.Equal(2, G.stage);
	}

	[Fact]
	public void TheSecretSequenceOnTheSelectScreenSwitchesTestModeOnAndOffAndSavesIt()
	{
		Boot();
		Do("tap bt_loadgame");
		// Each 0 in selectSecret becomes a prev tap and any other value a next tap.
		string[] secret = G.selectSecret.Select(n => n == 0 ? "tap bt_prev" : "tap bt_next").ToArray();
		Do(secret.Take(5).ToArray());
		// The sixth step is flipped so that a broken sequence leaves test mode off.
		Do(secret[5] == "tap bt_prev" ? "tap bt_next" : "tap bt_prev");
		Do(secret.Skip(6).ToArray());
		Assert.False(G.isTestMode);
		Do("back", "tap bt_loadgame");
		Do(secret);
		Assert.True(G.isTestMode);
		Assert.Contains("test=1", File.ReadAllText(PlayerPrefs.path));
		// Entering the full sequence again switches it back off and saves that too.
		Do(secret);
		Assert.False(G.isTestMode);
		Assert.Contains("test=0", File.ReadAllText(PlayerPrefs.path));
	}

	[Fact]
	public void BackGoesToTheTitleFromSelectLoadingAndPlayAndLeavesTheGameOnTheTitle()
	{
		Boot();
		Do("tap bt_loadgame", "back");
		Assert.StartsWith("== Title ==", screen);
		// Raw Player calls leave the screen field unchanged and let Engine.Level be checked while
		// still on Loading.
		Player.Do("tap bt_loadgame");
		Player.Do("tap 0");
		Assert.Equal("Loading", Engine.Level);
		Do("back");
		Assert.StartsWith("== Title ==", screen);
		Do("tap bt_newgame", "wait 1", "back");
		Assert.StartsWith("== Title ==", screen);
		// Back on the title shows the exit interstitial and ends the game.
		Do("back");
		Assert.Contains("> ad: exit interstitial", screen);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void TheLoadingIndicatorTakesTouchesWhileTheDownloadsRunThenGoes()
	{
		// Player.Boot is called directly, without the opening "show"; the first tap is taken by
		// the loading indicator and leaves the title as it is, then the indicator is gone and the
		// second tap loads GamePlay.
		Player.Boot(Path.Combine(System.AppContext.BaseDirectory, "assets"));
		Do("tap bt_newgame");
		Assert.StartsWith("== Title ==", screen);
		Assert.Null(Line("Indicator(Clone)"));
		Do("tap bt_newgame");
		Assert.Equal("GamePlay", Engine.Level);
	}

	[Fact]
	public void TheMemoryOverlayIsOnEveryScreen()
	{
		Boot();
		// The overlay prints used and available memory as "N / M MB".
		Assert.Matches("label: \"\\d+ / \\d+ MB\"", screen);
		Do("tap bt_loadgame");
		Assert.Matches("label: \"\\d+ / \\d+ MB\"", screen);
		Do("back", "tap bt_newgame", "wait 1");
		Assert.Matches("label: \"\\d+ / \\d+ MB\"", screen);
	}
}
