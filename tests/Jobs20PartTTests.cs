using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>Issue 20 job 4, the daily things: the server's announcements, in a start of its own and a fresh save folder.</summary>
public class Jobs20PartTTests
{
	/// <summary>JobsMailCommunityRun.script in a fresh context and a fresh save folder: what the start printed, the errors logged.</summary>
	static string script(string text)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",Path.Combine(Path.GetTempPath(),"Jobs20PartTTests-"+Guid.NewGuid().ToString("N")));

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(Jobs20PartTTests).Assembly.Location);
			return (string)self.GetType("JobsMailCommunityRun").GetMethod("script").Invoke(null,new object[]{text});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// The server's announcement (RefreshAnnounceResponse, valid now, its English text) opens the announcement screen over
	/// the hall with its title, text and page count; its end button closes it, with no error.
	/// </summary>
	[Fact]
	public void TheServersAnnouncementOpensOverTheHallAndItsButtonClosesIt()
	{
		string output=script("wait 10\nclick bottom_Button\nwait 150\nscreens\n!announce Play every day\nwait 30\nscreens\nlook announcement\n"
			+"click announcementUI(Clone)/sScrollView/g0/Button_end\nwait 30\nscreens\n");
		Assert.Matches("answered announce Play every day\nscreens: .*announcement",output);
		Assert.Contains("announcementUI(Clone)/sScrollView/g0/Text_title text=\"News\"",output);
		Assert.Contains("announcementUI(Clone)/sScrollView/g0/scroll/Viewport/Content/Text_word text=\"Play every day\"",output);
		Assert.Contains("announcementUI(Clone)/count text=\"1/1\"",output);
		Assert.Matches("tapped UIRoot/announcementUI\\(Clone\\)/sScrollView/g0/Button_end\nscreens: gameOuter trophyTips buildSpeak sceneTips commonColumn",output);
		Assert.DoesNotContain("errors:",output);
	}
}
