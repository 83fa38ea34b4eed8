using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// The continuous challenge's own actions: from the start (start/Start.cs) fed the player's commands
/// in a fresh save folder, each start in a context of its own (as a new process); the server's answer read from bytes
/// and run by JobsShopRun.
/// </summary>
public class JobsContinuousChallengeActionsTests
{
	/// <summary>The runner's commands in a fresh context with its saves in folder: what the start printed (and, for JobsShopRun, the errors logged).</summary>
	static object start(string folder,string runner,string input)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsContinuousChallengeActionsTests).Assembly.Location);
			return self.GetType(runner).GetMethod("commands").Invoke(null,new object[]{input});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// Level 1 won; on the next start the continuous challenge pops and claims its level's reward (10 points). Its
	/// info opens the help (three pictures), its reached gift claims the score reward: the score refresh shows the
	/// final reward and 700 coins; the server's answer to the claim changes nothing; close leads to the hall, and
	/// the coins are still there after a third start.
	/// </summary>
	[Fact]
	public void TheContinuousChallengesHelpGiftAndCloseWork()
	{
		string folder=Path.Combine(Path.GetTempPath(),"JobsContinuousChallengeActionsTests-"+Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);

		start(folder,"HallLevelsRun","wait 10\nclick bottom_Button\nwait 150\n"
			+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nclick Button_receive\nwait 300\nquit\n");
		string[] re=(string[])start(folder,"JobsShopRun","wait 10\nclick bottom_Button\nwait 1750\nclick Button_info\nwait 30\nscreens\n"
			+"look activityImageHelp\nclick activityImageHelpUI(Clone)/Image\nwait 30\n!online\nclick gift/gift_temp(Clone)\nwait 60\n"
			+"!resp 15498 i:427 i:0\nwait 30\nlook continuousChallenge\nclick continuousChallengeUI(Clone)/Button_close\nwait 60\n"
			+"click multiCoreQuestionnaireUI(Clone)/bg_Button_close\nwait 10\nscreens\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Contains("screens: gameOuter awesomeItem trophyTips buildSpeak sceneTips activityImageHelp continuousChallenge commonColumn",output);
		Assert.Contains("activityImageHelpUI(Clone)/items/item3/Text text=\"Last_win_help_3\"",output);
		Assert.Contains("continuousChallengeUI(Clone)/level_last_finalReward/g0/Text_num text=\"x100\"",output);
		Assert.Contains("continuousChallengeUI(Clone)/commonResourceColumnItem/Text_num text=\"700\"",output);
		Assert.Contains("screens: gameOuter awesomeItem trophyTips buildSpeak sceneTips commonColumn",output);

		string third=(string)start(folder,"HallLevelsRun","wait 10\nclick bottom_Button\nwait 150\nlook commonColumn\nquit\n");
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"700\"",third);
	}
}
