using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// The old level competition (activity 63001, its window emigratedCompetition): run from the start
/// as a player runs it (JobsShopRun in a context of its own), online as when the server is reached, the server's join
/// answer read from bytes through the game's own reading and run.
/// </summary>
public class JobsOldCompetitionTests
{
	/// <summary>
	/// The hall's entry opens the competition's window (online); the server's join answer (level 1, the player the one
	/// member) joins the player (its group row read) and the window shows the player's track, first; its play button opens level 1, and won it adds
	/// the row's stars (10) to the score, with no error logged.
	/// </summary>
	[Fact]
	public void TheOldCompetitionJoinedAddsStarsForAWonLevel()
	{
		string folder=Path.Combine(Path.GetTempPath(),"JobsOldCompetitionTests-"+Guid.NewGuid().ToString("N"));
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);
		string[] re;

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsOldCompetitionTests).Assembly.Location);
			re=(string[])self.GetType("OldCompetitionRun").GetMethod("commands").Invoke(null,new object[]{JobsShopRun.toHall+JobsShopRun.entries
				+"!online\nentry activity_emigratedCompetition\nwait 60\nscreens\nlook emigratedCompetition\n"
				+"!resp "+ReReceiveEmigratedCompetitionJoinActivityResponse.dataID+" i:63001 l:"+DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()+" i:1 i:1 n:1 i:"+EmigratedCompetitionMemberData.dataID+" i:36 i:1 i:1 i:1 i:0 i:0 l:0 i:0 i:0 i:0\n"
				+"wait 30\nlook emigratedCompetition\nclick enterLevelBtnView/Button_play\nwait 30\nscreens\nclick root_Button_play\nwait 300\n"
				+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nscreens\n"});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}

		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Matches("emigratedCompetition",screens[0]);
		Assert.Contains("emigratedCompetitionUI(Clone)/trackView(Clone)/Text_rank text=\"1st\"",re[0]);
		Assert.Matches("^screens: enterLevel ",screens[1]);
		Assert.Matches("endGame",screens[2]);
		Assert.Equal("10",re[2]);
		Assert.Equal("",re[1]);
	}

	/// <summary>The server's clover exchange past the group's maximum score (100) leaves the score at the maximum.</summary>
	[Fact]
	public void TheCloverExchangeStopsAtTheMaximumScore()
	{
		string folder=Path.Combine(Path.GetTempPath(),"JobsOldCompetitionTests-"+Guid.NewGuid().ToString("N"));
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);
		string[] re;

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsOldCompetitionTests).Assembly.Location);
			re=(string[])self.GetType("OldCompetitionRun").GetMethod("commands").Invoke(null,new object[]{JobsShopRun.toHall+JobsShopRun.entries
				+"!online\nentry activity_emigratedCompetition\nwait 60\n"
				+"!resp "+ReReceiveEmigratedCompetitionJoinActivityResponse.dataID+" i:63001 l:"+DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()+" i:1 i:1 n:1 i:"+EmigratedCompetitionMemberData.dataID+" i:36 i:1 i:1 i:1 i:0 i:0 l:0 i:0 i:0 i:0\n"
				+"wait 30\n!resp "+RefreshEmigratedCompetitionStarScoreResponse.dataID+" i:63001 i:150\nwait 10\n"});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}

		Assert.Equal("100",re[2]);
		Assert.Equal("",re[1]);
	}
}

/// <summary>JobsShopRun's start, then the player's score in the old competition; loaded by JobsOldCompetitionTests.</summary>
public static class OldCompetitionRun
{
	/// <summary>What JobsShopRun.commands printed, the errors logged, and the player's score in 63001.</summary>
	public static string[] commands(string script)
	{
		string[] re=JobsShopRun.commands(script);
		return new[]{re[0],re[1],HGameC.player.emigratedCompetition.GetEmigratedCompetitionData(63001).curScore.ToString()};
	}
}
