using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>The daily things: the server's announcements and the pops on coming back from a level, each in a start of its own and a fresh save folder.</summary>
public class JobsAnnouncementsAndPopsTests
{
	/// <summary>JobsMailCommunityRun.script in a fresh context and a fresh save folder: what the start printed, the errors logged.</summary>
	static string script(string text)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",Path.Combine(Path.GetTempPath(),"JobsAnnouncementsAndPopsTests-"+Guid.NewGuid().ToString("N")));

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsAnnouncementsAndPopsTests).Assembly.Location);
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

	/// <summary>
	/// The login's pop sequence ends when the scene part's switch actions are drained (event 676 resets winPopType),
	/// so level 1 won and back in the hall runs the game-to-hall pops (type 4): last win (row 1404), then rate us
	/// (row 2004) once it is closed.
	/// </summary>
	[Fact]
	public void AfterLevelOneTheGameToHallPopsRun()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsAnnouncementsAndPopsTests-"+Guid.NewGuid().ToString("N")),
			"wait 10\nclick bottom_Button\nwait 150\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nclick Button_receive\nwait 2400\nscreens\n"
			+"look continuousChallenge\nclick continuousChallengeUI(Clone)/Button_close\nwait 300\nscreens\nlook rateUs\n");

		Assert.Equal("",re[1]);
		Assert.Matches("tapped .*Button_receive.*\n(.*\n)*screens: .*continuousChallenge",re[0]);
		Assert.Contains("continuousChallengeUI(Clone)/Text_word text=\"Last_win_title\"",re[0]);
		Assert.Matches("tapped .*continuousChallengeUI\\(Clone\\)/Button_close\n(.*\n)*screens: .*rateUs",re[0]);
		Assert.Contains("rateUsUI(Clone)/Text_word text=\"RateUs_text\"",re[0]);
	}
}
