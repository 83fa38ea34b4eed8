using System;
using System.IO;
using Xunit;

/// <summary>The team treasure (activity and function 704), run from the start in a context of its own.</summary>
public class JobsTeamTreasureTests
{
	/// <summary>
	/// The hall's team treasure entry: offline, in no community, it gives the join tip; a member online gets the team
	/// treasure, the server's team score (10) shows its chest ready, the chest's claim is sent and the server's answer
	/// opens it.
	/// </summary>
	[Fact]
	public void AMemberOpensTheTeamTreasureFromTheHallAndClaimsItsChest()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsTeamTreasureTests-"+Guid.NewGuid().ToString("N")),
			"wait 10\nclick bottom_Button\nwait 1400\nentry activity_teamTreasure\nwait 30\nscreens\nclick Button_close\nwait 10\n"
			+"!inCommunity\nonline\nentry activity_teamTreasure\nwait 30\nscreens\nanswer 15595 i:704 O:CommunityActivityTeamTreasureData;totalScore=10\nwait 30\n"
			+"look communityTeamTreasure\nclick Button_box\nwait 10\nanswer 15594 i:0\nwait 10\nlook communityTeamTreasure\n","JobsTeamTreasureRun");

		Assert.Matches("tapped .*activityScroll/g[0-9]+/Button\nscreens: .*communityJoinTip",re[0]);
		Assert.Matches("screens: .*communityTeamTreasure",re[0]);
		string data=re[0].Substring(re[0].IndexOf("answer ReGetCommunityActivityDataResponse"));
		Assert.Contains("Text_total text=\"10/10\"",data);
		Assert.Contains("communityTeamTreasureRewardItem(Clone)/Image_box image=teamTreasure_box_1",data);
		Assert.Contains("communityTeamTreasureRewardItem(Clone)/Image_box_open image=teamTreasure_box_open_1",data.Substring(data.IndexOf("answer RefreshCommunityTeamTreasureScoreRewardResponse")));
		Assert.Equal("",re[1]);
	}
}

/// <summary>BoardGamesRun.commands with "!inCommunity" (JobsMailCommunityRun's: the player's data of a member of community 1001).</summary>
public static class JobsTeamTreasureRun
{
	/// <summary>BoardGamesRun.commands(script), its "!inCommunity" line run as JobsMailCommunityRun.inCommunity.</summary>
	public static string[] commands(string script)
	{
		BoardGamesRun.own=(line,output)=>
		{
			if(line!="!inCommunity")
				return false;

			JobsMailCommunityRun.inCommunity("");
			return true;
		};

		return BoardGamesRun.commands(script);
	}
}
