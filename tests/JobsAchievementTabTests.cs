using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>The player's hall screen (HFunctionGroup): its achievement tab, in a start of its own and a fresh save folder.</summary>
public class JobsAchievementTabTests
{
	/// <summary>TownRun.play in a fresh context and a fresh save folder: what the start printed, the errors logged.</summary>
	static string play(string commands)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",Path.Combine(Path.GetTempPath(),"JobsAchievementTabTests-"+Guid.NewGuid().ToString("N")));

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsAchievementTabTests).Assembly.Location);
			return (string)self.GetType("TownRun").GetMethod("play").Invoke(null,new object[]{commands,null,"",""});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// The achievement tab opens from the hall's player screen: its list (scroll view and slider tied to each other) sets
	/// its scroll position on enter without the two calling each other for ever; no error on the way.
	/// </summary>
	[Fact]
	public void TheAchievementTabOpensFromTheHall()
	{
		string output=play("wait 10\nclick bottom_Button\nwait 150\nclick Button_open\nwait 30\nclick tabRoot/tab1\nwait 10\nlook functionGroup\n");
		Assert.Contains("HAchievementGroupAchievementUILogic/complete text=\"Complete 0/0\"",output);
		Assert.DoesNotContain("[error]",output);
		Assert.DoesNotContain("Exception",output);
	}
}
