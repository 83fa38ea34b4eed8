using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The last screens of the competitions and the excavate, run from the start as a player runs them (JobsBoardGamesTests.start with
/// NewCompetitionRun's or CompetitionExcavateRun's lines): the star competitions' windows, the excavate maze's rank and the excavate reward's
/// dollar prize. The server's answers are read from bytes through the game's own reading and run (BoardGamesRun's
/// "answer").
/// </summary>
public class JobsCompetitionExcavateTests
{
	/// <summary>Level 1 played and won from the hall, and back in the hall the pops of the first game closed.</summary>
	const string won="click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\n"
		+"click endGameUI(Clone)/Button_receive\nwait 600\nclick awesomeItemUI(Clone)/Button_receive\nwait 60\nclick continuousChallengeUI(Clone)/Button_close\nwait 100\n"
		+"click rateUsUI(Clone)/Button_nolike\nwait 30\nclick emailGmUI(Clone)/Button_close\nwait 100\nscreens\n";

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsCompetitionExcavateTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// The star competition 63003 (it adds stars; 63004, which costs them, opens by the same pop a window that adds
	/// nothing to the same HNewEmigratedCompetitionUI), joined by the server's answer (15379) and its score made full
	/// (10) by the server's star answer (15569): back in the hall after a won level, the game's pop opens its window,
	/// whose track (the stops start, point_1..5, end: 5 points, 2 of the 10 score each) walks the player's marker to its
	/// end; there the box of the player's rank (1) moves to the middle and opens, and the reward is asked of the server
	/// (offline it ends there).
	/// </summary>
	[Fact]
	public void AFullStarCompetitionOpensItsWindowInTheHall()
	{
		string[] re=JobsBoardGamesTests.start(folder(),"wait 10\nclick bottom_Button\nwait 1400\nonline\nanswer 15379 i:63003 l:"+DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
			+" i:1 i:1 n:1 O:EmigratedCompetitionMemberData;type=1;trackId=1;rank=1 i:0\nanswer 15569 i:63003 i:10\n"+won+"wait 100\nmarker newEmigratedCompetitionStarAdd\nlook newEmigratedCompetitionStarAdd\n","NewCompetitionRun");

		Assert.Equal("screens: gameOuter trophyTips buildSpeak sceneTips newEmigratedCompetitionStarAdd commonColumn",Regex.Match(re[0],"screens: .*").Value);
		Assert.Contains("marker at end",re[0]);
		Assert.Contains("newEmigratedCompetitionStarAddUI(Clone)/maskRoot/Button_gift1 [tap, off]",re[0]);
		Assert.Contains("newEmigratedCompetitionStarAddUI(Clone)/Text_score text=\"My Score 10\"",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// Excavate: the maze's rank panel opens the maze rank (its list empty: the rank pages have no request in this
	/// build). The server's dollar answer (15661, 5 cents) shows in the reward window; once the activity is over (the
	/// clock past its end) the hall's pop after a won level opens the dollar prize.
	/// </summary>
	[Fact]
	public void TheMazeRankAndTheDollarPrizeOpen()
	{
		string[] re=JobsBoardGamesTests.start(folder(),"wait 10\nclick bottom_Button\nwait 1050\nentry activity_excavateMaze\nwait 100\nclick noviceUI(Clone)\nwait 30\n"
			+"click verticalRank3/btn\nwait 30\nscreens\nlook excavateMazeRank\nclick excavateMazeRankUI(Clone)/Button_close\nclick excavateMazeUI(Clone)/btn_close\nwait 30\n"
			+"online\nanswer 15661 i:863 i:5\nentry activity_excavateReward\nwait 30\nlook excavateReward\nclick excavateRewardUI(Clone)/btn_close\nwait 30\n"
			+"clock 2099-01-01T00:00:05Z\nwait 30\n"+won+"look excavateRewardDollar\n","CompetitionExcavateRun");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Equal("screens: gameOuter trophyTips buildSpeak sceneTips excavateMaze excavateMazeRank commonColumn",screens[0]);
		Assert.Contains("excavateMazeRankUI(Clone)/Text_empty text=\"Activity_treasuredig_new_desc8\"",re[0]);
		Assert.Contains("excavateRewardUI(Clone)/dollarShowNum text=\"$0.05\"",re[0]);
		Assert.Equal("screens: gameOuter trophyTips buildSpeak sceneTips excavateRewardDollar commonColumn",screens[1]);
		Assert.Contains("excavateRewardDollarUI(Clone)/dollarDes text=\"Activity_treasuredig_desc13\"",re[0]);
		Assert.Equal("",re[1]);
	}
}

/// <summary>BoardGamesRun.commands with a clock line; loaded by JobsBoardGamesTests.start into a context of its own.</summary>
public static class CompetitionExcavateRun
{
	/// <summary>BoardGamesRun.commands(script) and beside its lines "clock T" (JobsMailCommunityMoreRun's clock).</summary>
	public static string[] commands(string script)
	{
		BoardGamesRun.own=(line,output)=>
		{
			if(!line.StartsWith("clock "))
				return false;

			JobsMailCommunityMoreRun.clock(line.Substring(6));
			return true;
		};

		return BoardGamesRun.commands(script);
	}
}
