using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// The mail: a mail's reward claimed online, its coins shown in the hall. The start runs fed the commands
/// and the server's answers read from bytes (JobsMailCommunityMoreRun's and JobsMailCommunityRun's).
/// </summary>
public class JobsMailRewardTests
{
	/// <summary>JobsMailCommunityMoreRun.script(text) in a fresh context and a fresh save folder; what the start printed and the errors logged.</summary>
	static string script(string text)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",Path.Combine(Path.GetTempPath(),"JobsMailRewardTests-"+Guid.NewGuid().ToString("N")));

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsMailRewardTests).Assembly.Location);
			return (string)self.GetType("JobsMailCommunityMoreRun").GetMethod("script").Invoke(null,new object[]{text});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// The server's mail of 100 coins, claimed online from the mail screen, grants the coins (the hall's coin count
	/// shows them) and shows the reward; the mail then offers delete instead of
	/// receive, and deleted leaves the list.
	/// </summary>
	[Fact]
	public void AMailsRewardClaimedOnlineGrantsItsCoins()
	{
		string output=script("wait 10\nclick bottom_Button\nwait 150\nlook commonColumn\n!mails\n!connected\nclick Button_email\nwait 30\nclick right_Button_receive\nwait 60\nscreens\nlook mail\nclick awesomeItemUI(Clone)/Button_receive\nwait 300\nlook commonColumn\nclick right_Button_delete\nwait 20\nlook mail\n");
		string[] looks=output.Split("UIRoot/commonColumnUI(Clone):\n");
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"0\"",looks[1]);
		Assert.Matches("right_Button_receive\nscreens: .*awesomeItem.* mail ",output);
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"100\"",looks[2]);
		Assert.Contains("mailUI(Clone)/right_Button_delete [tap] text=\"Delete\"",output);
		Assert.DoesNotContain("sScrollView_mail/g0",output.Substring(output.IndexOf("tapped UIRoot/mailUI(Clone)/right_Button_delete")));
		Assert.DoesNotContain("errors:",output);
	}
}
