using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// The continuous challenge: from the start (start/Start.cs) fed the player's commands in a fresh save
/// folder, each start in a context of its own (HallLevelsRun, as a new process).
/// </summary>
public class JobsContinuousChallengeTests
{
	/// <summary>The start fed input in a fresh context with its saves in folder; returns what it printed.</summary>
	static string start(string folder,string input)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsContinuousChallengeTests).Assembly.Location);
			return (string)self.GetType("HallLevelsRun").GetMethod("commands").Invoke(null,new object[]{input});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// Level 1 won; on the next start the last win pop queues the continuous challenge, which opens once the hall's
	/// queued activity entries have played, with no error.
	/// </summary>
	[Fact]
	public void TheContinuousChallengePopsOnTheStartAfterAWonLevel()
	{
		string folder=Path.Combine(Path.GetTempPath(),"JobsContinuousChallengeTests-"+Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);

		start(folder,"wait 10\nclick bottom_Button\nwait 150\n"
			+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nclick Button_receive\nwait 300\nquit\n");
		string output=start(folder,"wait 10\nclick bottom_Button\nwait 1650\nscreens\nlook continuousChallenge\nquit\n");

		Assert.Contains("continuousChallenge commonColumn",output);
		Assert.Contains("continuousChallengeUI(Clone)/Text_word text=\"Last_win_title\"",output);
		Assert.DoesNotContain("Exception",output);
	}
}
