using System;
using System.IO;
using Xunit;

/// <summary>The hall and the main levels: screens reached only with the server's activity data, each start in a context of its own.</summary>
public class JobsHallActivityDataTests
{
	/// <summary>
	/// The level's start animation: with the activity box joined (the server's box data at login), level 1 from the hall
	/// opens with the box's start animation (GameStartAnimation 1, function 921) over the level; a tap on it as it ends
	/// leaves its mask fading out, and the level is played and won by taps on its cards.
	/// </summary>
	[Fact]
	public void TheActivityBoxsStartAnimationPlaysOverLevelOne()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsHallActivityDataTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 60\n!online\n"+JobsCollectEventsTests.activityBox+"wait 1340\n"
			+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 180\nscreens\nlook gameStartAnimation\nclick Button_mask\nwait 1\n!mask\nwait 59\nscreens\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nscreens\n","JobsCollectEventsRun");

		Assert.Equal("",re[1]);
		Assert.Contains("tapped UIRoot/enterLevelUI(Clone)/root_Button_play\nscreens: gameInner trophyTips buildSpeak sceneTips gameStartAnimation gameInnerActivityBox commonColumn",re[0]);
		Assert.Contains("tapped UIRoot/gameStartAnimationUI(Clone)/Button_mask\nmask alpha: 0.00\nscreens: gameInner trophyTips buildSpeak sceneTips gameInnerActivityBox commonColumn",re[0]);
		Assert.Matches("tapped cardScene/Card/CardRoot\\(Clone\\)/Desktop/3\nscreens: .*endGame",re[0]);
	}

	/// <summary>
	/// The prop detail: with an item in the bag (two sacks, as the server grants them), the bag tab's sell opens the prop
	/// detail with the count to sell and the price; its sell takes one sack out of the bag, as the bag shows when opened
	/// again.
	/// </summary>
	[Fact]
	public void TheBagsSellOpensThePropDetailAndSellsOne()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsHallActivityDataTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 150\n!add 44801 2 0\nclick Button_open\nwait 30\nclick tabRoot/tab2\nwait 10\n"
			+"click details_Button_sell\nwait 30\nscreens\nlook propDetail\nclick propDetailUI(Clone)/Button_sell\nwait 30\nscreens\n"
			+"click functionGroupUI(Clone)/Button_close\nwait 30\nclick Button_open\nwait 30\nclick tabRoot/tab2\nwait 10\nlook functionGroup\n","JobsCollectEventsRun");
		string reopened=re[0].Substring(re[0].LastIndexOf("tapped UIRoot/functionGroupUI(Clone)/tabRoot/tab2"));

		Assert.Equal("",re[1]);
		Assert.Matches("details_Button_sell\nscreens: .*propDetail",re[0]);
		Assert.Contains("propDetailUI(Clone)/Text_total text=\"1/2\"",re[0]);
		Assert.Contains("propDetailUI(Clone)/gold_Text_num text=\"10\"",re[0]);
		Assert.Matches("propDetailUI\\(Clone\\)/Button_sell\nscreens: (?!.*propDetail)",re[0]);
		Assert.Contains("HBagGroupItemUILogic/sScrollView/g0/Text_num text=\"1\"",reopened);
	}

	/// <summary>
	/// The main-level collection (activity 536, function 941): its hall entry ends offline at the reconnect screen.
	/// Connected, it opens with its three groups at 0 of 10 and the cook's price; its help shows its three pages; with
	/// the food the cook is asked for, and the server's answer adds 5 to each group and takes the food.
	/// </summary>
	[Fact]
	public void TheMainLevelCollectOpensFromItsHallEntryAndItsCookAddsTheScores()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsHallActivityDataTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 1700\nentry activity_mainLevelCollect\nwait 30\nscreens\nclick Button_reconnect\nwait 10\n"
			+"online\ncurrency 4 10\nentry activity_mainLevelCollect\nwait 60\nlook mainLevelCollect\nclick Button_info\nwait 60\nlook activityImageHelp\nclick activityImageHelpUI(Clone)/Image\nwait 30\n"
			+"click Button_cook\nwait 10\nanswer 15678 i:941 n:3 i:1 i:5 i:2 i:5 i:3 i:5 n:0\nwait 400\nlook mainLevelCollect\n");
		string cooked=re[0].Substring(re[0].LastIndexOf("answer MainLevelCollectMakeResultResponse"));

		Assert.Equal("",re[1]);
		Assert.Matches("activityScroll/g[0-9]+/Button\nscreens: .*error",re[0]);
		Assert.Contains("mainLevelCollectUI(Clone)/mainLevelCollectScoreItem3/Text_score text=\"0/10\"",re[0]);
		Assert.Contains("mainLevelCollectUI(Clone)/Text_cost text=\"10/10\"",re[0]);
		Assert.Contains("activityImageHelpUI(Clone)/items/item3/Text text=\"MainLevelCollect_help_3\"",re[0]);
		Assert.Contains("mainLevelCollectUI(Clone)/mainLevelCollectScoreItem1/Text_score text=\"5/10\"",cooked);
		Assert.Contains("mainLevelCollectUI(Clone)/Text_cost text=\"0/10\"",cooked);
	}
}
