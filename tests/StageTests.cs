/*
 * Plays stages through player commands and checks the printed screen: object positions as "at
 * x,y", picture file names, item box states, sounds, dialogs and saved progress. "wait N" lets
 * loading, timers and page delays run. Stage buttons are named from 0, so button n opens stage
 * n+1. Stage data comes from the bundled assets, or from a table put into G.wwwText and loaded
 * straight into GamePlay.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : PlayerTest
{
	[Fact]
	public void NewGameLoadsStageOneAndPlaysIt()
	{
		Boot();
		Do("tap bt_newgame", "wait 1");
		Assert.StartsWith("== GamePlay ==", screen);
		Assert.Equal(1, G.stage);
		Assert.Contains("common501.png", Line("line_2"));
		Assert.Contains("bg1.jpg", Line("background"));
	}

	[Fact]
	public void TheStoryPageShowsTheStoryAndTheHowToPagesAndPausesPlayUntilClosed()
	{
		Boot();
		Do("tap bt_newgame", "wait 1");
		Assert.Contains("story_text: \"目が覚めると、見知らぬ塔の一室にいた。\n    扉には鍵がかかっている。", screen);
		Do("tap bt_howto");
		Assert.Contains("howto_page_0", Line("HowTo(Clone)"));
		Do("tap HowTo(Clone)", "tap line_2", "tap line_2", "tap line_2");
		Assert.Null(Line("HowTo(Clone)"));
		Assert.Contains("itembox0", Line("item1"));
		Do("tap bt_close");
		Assert.Null(Line("bg_story"));
		Do("tap line_2", "tap line_2", "tap line_2");
		Assert.Contains("itembox1", Line("item1"));
	}

	[Fact]
	public void SlidesFollowTheFingerAndTiltStageObjectsAndPicturesAnimate()
	{
		PlayerPrefs.SetInt("stage", 1);
		Boot();
		Do("tap bt_newgame", "wait 1", "tap bt_close");
		string prints = Do("show", "show", "show");
		// Three prints in a row must show at least two different frames of the animated picture.
		Assert.True(new[] { "mapping_1_0 ", "mapping_1_1 ", "mapping_1_2 " }.Count(prints.Contains) >= 2);

		// The saved stage 1 opens stage 2 through button "1"; the slides and tilts below act on
		// its objects.
		Do("back", "tap bt_loadgame", "tap 1", "wait 1");
		Do("slide line_3 0 100");
		Assert.Contains("at 96,336", Line("line_3"));
		Do("slide line_3 0 -100");
		Assert.Contains("at 96,240", Line("line_3"));
		Do("slide line_4 100 0");
		Assert.DoesNotContain("at 48,480", Line("line_4"));
		// Tilting one way hides line_6 and the opposite way shows it, and only then can it be
		// tapped to clear.
		Do("tilt 0 0.8 0");
		Assert.Null(Line("line_6"));
		Do("tilt 0 -0.8 0");
		Assert.NotNull(Line("line_6"));
		Do("tap line_6");
		Assert.NotNull(Line("ResultPage(Clone)"));
	}

	[Fact]
	public void AnItemFoundIsSelectedAndUsedUpOnTheObjectThatTakesIt()
	{
		Boot();
		// The box needs three taps: after two, item1 is still empty.
		Do("tap bt_newgame", "wait 1", "tap bt_close", "tap line_2", "tap line_2");
		Assert.Contains("itembox0", Line("item1"));
		Do("tap line_2");
		Assert.Contains("itembox1", Line("item1"));
		Assert.Contains("> sound: GetItem.mp3", screen);
		Assert.Contains("dimmed", Line("item1"));
		// Tapping the lock before selecting the item changes nothing; after selecting it the lock
		// goes and the item box empties.
		Do("tap line_3");
		Assert.NotNull(Line("line_3"));
		Do("tap item1");
		Assert.DoesNotContain("dimmed", Line("item1"));
		Do("tap line_3");
		Assert.Null(Line("line_3"));
		Assert.Contains("itembox0", Line("item1"));
		Assert.Contains("> sound: UnLock.mp3", screen);
	}

	[Fact]
	public void SharedFlagsGateObjectsAndSolvingOneChangesItsChildAndLinkedObjects()
	{
		Boot();
		// Tapping line_5 and line_7 first shows the gate holds: line_6 keeps its picture until the
		// key is used and line_4 is slid.
		Do("tap bt_newgame", "wait 1", "tap bt_close", "tap line_5", "tap line_7");
		Assert.Contains("common509.png", Line("line_6"));
		Do("tap line_2", "tap line_2", "tap line_2", "tap item1", "tap line_3", "tap line_5");
		Assert.Contains("common509.png", Line("line_6"));
		Do("slide line_4 120 0");
		Assert.Contains("at 240,384", Line("line_4"));
		Do("tap line_5");
		Assert.Contains("common510.png", Line("line_6"));
		Assert.Null(Line("ResultPage(Clone)"));
		Do("tap line_7");
		Assert.NotNull(Line("ResultPage(Clone)"));
	}

	[Fact]
	public void RowsThatStopEarlyOrLeaveTheKindEmptyAndAHeaderWithoutAStoryColumnStillPlay()
	{
		Boot();
		// The header has no story column, so no story page is shown; rows stop at different
		// lengths, and the row for picture 514 leaves two columns empty.
		G.wwwText = new[] { "Short rows", "0,0,0,0,0,1",
			"501,2,3,2,2,1,1,0,0,1",
			"505,4,3,2,2,1,1,0,0,0,1",
			"507,6,3,2,2,1,1,0,0,0,2,,,,,0",
			"509,8,3,2,2,1,1,0,0,0,3,,,,,,6,510",
			"511,8,6,2,1,0,0,0,0,0,0,,,,,,",
			"514,2,6,2,2,,,0,0,0,0,,,,,,",
			"520,4,6,2,2,1,1,0,1,0,100,,,,,," };
		Application.LoadLevel("GamePlay");
		Do("wait 1");
		Assert.Null(Line("bg_story"));
		Assert.Contains("at 48,336", Line("line_7"));
		// The printed output is searched for "Exception" to show that the short rows raise none
		// when their objects are tapped.
		Assert.DoesNotContain("Exception", Do("tap line_2", "tap line_3", "tap line_4", "tap line_5"));
		Assert.Contains("itembox1", Line("item1"));
		Assert.Contains("itembox2", Line("item2"));
		Assert.Contains("itembox3", Line("item3"));
		Assert.Contains("itembox0", Line("item4"));
		Assert.Null(Line("line_4"));
		Assert.Contains("common510.png", Line("line_6"));
		Do("tap line_8");
		Assert.NotNull(Line("ResultPage(Clone)"));
	}

	[Fact]
	public void ClearingAStageShowsTheResultPageAndSavesProgress()
	{
		Boot();
		SolveStageOneUpToTheDoor();
		Do("tap line_7");
		Assert.Contains("> sound: ClearStep.mp3", screen);
		Assert.Contains("> open: " + G.reviewURL, Do("tap bt_review"));
		Assert.Contains("> open: http://studio-apps.example/app_link/app_list1.php", Do("tap bt_apps"));
		Assert.Contains("> share: [ Horror Tower ] Stage 1 Completed!! " + G.reviewURL, Do("tap bt_share"));
		Do("wait 2", "tap bt_next", "wait 1");
		Assert.Equal(2, G.stage);
		Assert.Contains("common520.png", Line("line_2"));

		// Keeping the prefs path across Fresh.Reset boots as after a restart that reads the saved
		// progress: with stage 1 cleared, button "1" (stage 2) is open and button "2" is dimmed.
		string prefs = PlayerPrefs.path;
		Fresh.Reset();
		PlayerPrefs.path = prefs;
		Boot();
		Do("tap bt_loadgame");
		Assert.DoesNotContain("dimmed", Line("1"));
		Assert.Contains("dimmed", Line("2"));
		// Twenty seconds outlast stage two's timer, which the next test puts between 18 and 20
		// seconds, so the title button is reached from that page.
		Do("tap 1", "wait 1", "tap line_2", "wait 20", "tap bt_title");
		Assert.StartsWith("== Title ==", screen);
	}

	[Fact]
	public void WhenStageTwosTimerRunsOutTheContinuePageScreamsAndRetryLoadsTheStageAgain()
	{
		PlayerPrefs.SetInt("stage", 1);
		Boot();
		// After 1 + 17 = 18 seconds the continue page is not shown yet; two more seconds bring it.
		Do("tap bt_loadgame", "tap 1", "wait 1", "wait 17");
		Assert.Null(Line("ContinuePage(Clone)"));
		Do("wait 2");
		Assert.Matches("ContinuePage\\(Clone\\) continue_[0-3]", screen);
		Assert.Contains("> sound: End1Girl.mp3", screen);
		Do("tap bt_share");
		Assert.Contains("> share: [ Horror Tower ] GameOver… Stage 2", screen);
		// The retry button is tapped only after "wait 2", as the next button is after a clear.
		Do("wait 2", "tap bt_retry", "wait 1");
		Assert.Equal(2, G.stage);
		Assert.NotNull(Line("line_2"));
		Assert.Null(Line("ContinuePage(Clone)"));
	}

	[Fact]
	public void ClearingStageFortyEightShowsTheEndingWhoseTapGoesToTheTitle()
	{
		PlayerPrefs.SetInt("stage", 47);
		Boot();
		// Saved stage 47 opens stage 48 on the third page; button "47" is stage 48, and its next
		// button leads to the ending on the Loading screen.
		Do("tap bt_loadgame", "tap bt_next", "tap bt_next", "tap 47", "wait 1", "tap line_2", "tap bt_next");
		Assert.StartsWith("== Loading ==", screen);
		Assert.NotNull(Line("endhing(Clone)"));
		Assert.NotNull(Line("StageComplete(Clone)"));
		Do("tap endhing(Clone)");
		Assert.StartsWith("== Title ==", screen);
	}

	[Fact]
	public void ThePlayScreenShowsTheStageButtonsAndTheTicketCount()
	{
		Boot();
		Do("tap bt_newgame", "wait 1", "tap bt_close");
		Assert.NotNull(Line("bt_hint"));
		Assert.NotNull(Line("bt_select"));
		Assert.Contains("chip: \"0\"", screen);
	}

	[Fact]
	public void TheStageSelectAndOtherAppsButtonsWorkFromThePlayScreen()
	{
		Boot();
		Do("tap bt_newgame", "wait 1", "tap bt_close", "tap bt_apps");
		Assert.Contains("> open: http://studio-apps.example/app_link/app_list1.php", screen);
		Do("tap bt_select");
		Assert.StartsWith("== Select ==", screen);
	}

	[Fact]
	public void DownloadsAreCachedAndSizedAndAMissingOneGoesBackToTheTitle()
	{
		Boot();
		// The first load logs the download of common501.png; the second shows none, so the file
		// was kept from the first.
		Assert.Contains("Imgcommon501.png", Do("tap bt_newgame", "wait 1"));
		Assert.Equal(100f, GameObject.Find("line_2").transform.localScale.x);
		Assert.DoesNotContain("Imgcommon501.png", Do("back", "tap bt_newgame", "wait 1"));

		// The assets are copied without common514.png so that stage one's download fails.
		string assets = Path.Combine(Path.GetTempPath(), "horrortower-assets-" + System.Guid.NewGuid());
		foreach (string file in Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "assets"), "*", SearchOption.AllDirectories))
		{
			string copy = assets + file.Substring(Path.Combine(System.AppContext.BaseDirectory, "assets").Length);
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			if (!copy.EndsWith("common514.png")) File.Copy(file, copy);
		}
		Fresh.Reset();
		Boot(assets);
		Do("tap bt_newgame");
		// Without "wait 1" the failure already shows: the screen stays on the title with a server
		// error dialog, which "ok" closes.
		Assert.StartsWith("== Title ==", screen);
		Assert.Contains("dialog: \"Because the server error has occurred", screen);
		Do("ok");
		Assert.DoesNotContain("dialog:", screen);
	}

	[Fact]
	public void MusicFollowsTheScreenAndMuteSilencesIt()
	{
		Boot();
		AudioSource music = GameObject.Find("SoundManager").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Do("tap bt_newgame", "wait 1");
		// Title music stops on the play screen and plays again on the select screen.
		Assert.False(music.isPlaying);
		Do("tap bt_close", "tap bt_select");
		Assert.True(music.isPlaying);
		Assert.Contains("> sound: 2_人形遊び.mp3 (loop)", screen);
		// Mute takes effect only on the next frame, which "show" runs.
		SoundManager.Instance.volume.Mute = true;
		Do("show");
		Assert.True(music.mute);
	}
}
