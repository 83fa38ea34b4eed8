using System;
using System.IO;
using Xunit;

/// <summary>
/// Events the first commit's code sends under one name and hears under another, joined on the sender's id: the
/// screen that hears them now shows the server's answer. Run from the start as a player runs them.
/// </summary>
public class JobsEventIdswev1Tests
{
	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsEventIdswev1Tests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// The grid task (activity 944) opened online with the server's day data: the server adds the score reward's
	/// coins (way 60) and answers the claim of score reward 0 (15683); the open screen hears the answer and shows
	/// the reward.
	/// </summary>
	[Fact]
	public void TheGridTasksScoreRewardAnswerShowsItsReward()
	{
		string[] re=JobsBoardGamesTests.start(folder(),"wait 10\nclick bottom_Button\nwait 60\n!online\n"
			+"!resp 15685 i:944 i:0 n:0 b:0 b:1 i:6426 { n:1 i:0 n:0 n:0 n:0 i:5 i:1 }\n"
			+"wait 1340\nentry activity_gridTask\nwait 30\n!add 1 50 60\n!resp 15683 i:944 i:0\nwait 30\nscreens\nlook awesomeItem\n","JobsCollectEventsRun");

		Assert.Equal("",re[1]);
		Assert.Matches("screens: .* awesomeItem .* gridTask ",re[0]);
	}
}
