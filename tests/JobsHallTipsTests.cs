using System;
using System.IO;
using Xunit;

/// <summary>The hall's common parts: their tips and popups, each run from the start in a save folder of its own.</summary>
public class JobsHallTipsTests
{
	/// <summary>
	/// The star guarantee: level 1 played at the second rate (the level screen's bet) and won with no streak clover
	/// shows the guarantee panel over the level (Global starGuaranteeGroup, rate 2: two clovers); its first tap ends
	/// the pig's flight, its second goes on to the end screen; back in the hall the clovers are the level's stars, and
	/// the coins are the bet's (Global levelLevelEnterRate2), also after a second start.
	/// </summary>
	[Fact]
	public void ALevelWonAtTheSecondRateShowsTheStarGuarantee()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsHallTipsTests-"+Guid.NewGuid().ToString("N"));
		const string hall="wait 10\nclick bottom_Button\nwait 150\n";
		string[] re=JobsBoardGamesTests.start(dir,hall+"click Level_root_Button_play\nwait 30\nsleep 700\nclick Button_bet\nwait 5\n"
			+"click root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 200\n"
			+"click starGuarantee/btnMask\nwait 10\nlook gameInner\nclick starGuarantee/btnMask\nwait 100\nscreens\n"
			+"click endGameUI(Clone)/Button_receive\nwait 300\nlook commonColumn\n");
		Assert.Contains("starGuarantee/txtStar text=\"x2\"",re[0]);
		Assert.Contains("starGuarantee/txtContinue text=\"Click_to_continue(5s)\"",re[0]);
		Assert.Matches("tapped .*starGuarantee/btnMask\nscreens: gameInner .*endGame",re[0]);
		Assert.Contains("Node_star_Text_num text=\"2\"",re[0]);
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"1000\"",re[0]);
		Assert.Equal("",re[1]);

		re=JobsBoardGamesTests.start(dir,hall+"look commonColumn\n");
		Assert.Contains("Node_star_Text_num text=\"2\"",re[0]);
	}

	/// <summary>
	/// The item tips: online, the picnic (activity 10) is in the level's activity list; level 1 won, the end screen lists
	/// it too (ActivityInfoList row 10 isEndShow), and a tap on it, which jumps only from the level screen, shows its tip
	/// (the row's endGameTip) in the common item tips, whose close button takes it away.
	/// </summary>
	[Fact]
	public void TheEndScreensPicnicItemShowsItsTip()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsHallTipsTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 150\nonline\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nclick endGameUI(Clone)/activityInfoListView/Content/activityInfoItem(Clone)/btn\nwait 30\n"
			+"screens\nlook commonItemTips\nsleep 400\nclick commonItemTipsUI(Clone)/closeBtn\nwait 30\nscreens\n");
		Assert.Contains("screens: gameInner awesomeItem trophyTips buildSpeak sceneTips endGame commonItemTips commonColumn",re[0]);
		Assert.Contains("commonItemTipsUI(Clone)/Text_title text=\"Picnic_endGameTip\"",re[0]);
		Assert.Matches("tapped .*closeBtn\nscreens: gameInner awesomeItem trophyTips buildSpeak sceneTips endGame commonColumn",re[0]);
		Assert.Equal("",re[1]);
	}
}
