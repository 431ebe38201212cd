/*
 * Drives the hint, answer, free-ticket and ticket-renewal screens through player commands, with
 * tickets granted by TestServer and saved prefs read back from their file. The counter chip tracks
 * the cost: after a grant of 12 it reads 10 once a hint is shown and 0 once the answer is shown,
 * so here a hint costs 2 tickets and an answer 10.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class HintTests : PlayerTest
{
	[Fact]
	public void TheFirstHintAsksForAReviewThenHintAndAnswerCostTicketsAndShowTheirTexts()
	{
		Boot();
		Do("tap bt_newgame", "wait 1", "tap bt_close", "tap bt_hint");
		Assert.Contains("dialog: \"ヒントを見るためにレビューを書いてください！\"  [ok: レビューに飛ぶ]", screen);
		Assert.Null(Line("SelectHint(Clone)"));
		// Accepting the review dialog saves isreview=1, which lets the next hint tap open the hint
		// selector instead.
		Assert.Contains("> open: " + G.reviewURL, Do("ok"));
		Assert.Contains("isreview=1", File.ReadAllText(PlayerPrefs.path));

		TestServer.Grant(12);
		Do("tap bt_hint");
		Assert.NotNull(Line("SelectHint(Clone)"));
		Do("tap bt_showhint");
		Assert.Contains("label: \"箱を何度か叩いてみよう。\n    手に入れた物は、選んでから使う。\"", screen);
		Assert.Contains("chip: \"10\"", screen);
		// Solving the first box and closing shows that the hint text goes away and play continues.
		Do("tap line_2", "tap line_2", "tap line_2", "tap bt_close");
		Assert.DoesNotContain("箱を何度か", screen);
		Assert.Contains("itembox0", Line("item1"));

		Do("tap bt_hint", "tap bt_showanswer");
		Assert.Contains("answer_stage1", Line("answer"));
		Assert.Contains("label: \"1. 箱を3回タップして鍵を手に入れる。\n    2. ", screen);
		Assert.Contains("chip: \"0\"", screen);
		Do("tap bt_close", "tap line_2");
		Assert.Null(Line("answer"));
		Assert.DoesNotContain("label: \"1. ", screen);
		Assert.False(G.isBackPause);
	}

	[Fact]
	public void WithTooFewTicketsHintAndAnswerLeadToTheFreeTicketsPage()
	{
		// Saving isreview before Boot skips the review dialog; with no tickets granted, both hint
		// and answer lead to the free page.
		PlayerPrefs.SetInt("isreview", 1);
		Boot();
		Do("tap bt_newgame", "wait 1", "tap bt_close", "tap bt_hint", "tap bt_showhint");
		Assert.Contains("free_window ", Line("SelectFree(Clone)"));
		Assert.Contains("> ad: CAReward offer wall", Do("tap bt_wall"));
		Assert.Contains("> ad: Tapjoy offers", Do("wait 3", "tap bt_movie"));
		Assert.Contains("> ad: promotion wall", Do("tap bt_promo"));
		Do("tap bt_back");
		Assert.NotNull(Line("SelectHint(Clone)"));
		Do("tap bt_showanswer");
		Assert.NotNull(Line("SelectFree(Clone)"));
		// Closing the free page returns to the hint selector, which stays open.
		Do("tap bt_done");
		Assert.NotNull(Line("SelectHint(Clone)"));
		Assert.Null(Line("SelectFree(Clone)"));
	}

	[Fact]
	public void InTestModeTheFreeTicketsPageShowsItsTestWindowAndTheAppList()
	{
		PlayerPrefs.SetInt("isreview", 1);
		Boot();
		// Test mode is switched on after Boot, so the title is built normally and only the later
		// pages use it.
		G.isTestMode = true;
		Do("tap bt_newgame", "wait 1", "tap bt_close", "tap bt_hint");
		Assert.Null(Line("bt_free"));
		Do("tap bt_showhint");
		Assert.Contains("free_window_test", Line("SelectFree(Clone)"));
		Assert.Null(Line("bt_wall"));
		Assert.Null(Line("bt_movie"));
		Assert.Contains("> open: http://studio-apps.example/app_link/app_list1.php", Do("tap bt_promo"));
	}

	[Fact]
	public void RenewingAsksTheServerAgainAndSaysHowManyTicketsWereAdded()
	{
		Boot();
		Do("tap bt_newgame", "wait 1", "tap bt_close", "tap bt_ticket");
		// The printed labels are swapped against the commands: the "no" command picks the button
		// labelled yes, which asks the server, and "wait 1" lets its reply arrive.
		Assert.Contains("[yes: no]  [no: yes]", screen);
		Do("no", "wait 1");
		Assert.Contains("dialog: \"There is no hintticket which can be added.", screen);
		Do("ok");
		TestServer.Grant(5);
		Do("tap bt_ticket", "no", "wait 1");
		Assert.Contains("dialog: \"5 The hintticket was added", screen);
		Assert.Contains("chip: \"5\"", screen);
		Do("ok");
		TestServer.Grant(3);
		// The "yes" command, labelled no, makes no request: no dialog appears and the 3 new
		// tickets are not added.
		Do("tap bt_ticket", "yes", "wait 1");
		Assert.DoesNotContain("dialog:", screen);
		Assert.Contains("chip: \"5\"", screen);
	}
}
