using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>The settings and account screens: the new-app tips the server's info code opens, in a start of its own and a fresh save folder.</summary>
public class JobsNewAppTipsAndNoviceTests
{
	/// <summary>JobsMailCommunityRun.script in a fresh context and a fresh save folder: what the start printed, the errors logged.</summary>
	static string script(string text)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",Path.Combine(Path.GetTempPath(),"JobsNewAppTipsAndNoviceTests-"+Guid.NewGuid().ToString("N")));

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsNewAppTipsAndNoviceTests).Assembly.Location);
			return (string)self.GetType("JobsMailCommunityRun").GetMethod("script").Invoke(null,new object[]{text});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// The server's info code 12 (a new app must be had) opens the new-app tips; its store button has no download address
	/// offline (the server's version data gives it), so the tips stay, with no error.
	/// </summary>
	[Fact]
	public void TheNewAppTipsStoreButtonHasNoAddressOffline()
	{
		string output=script("wait 10\nclick bottom_Button\nwait 150\n!infoCode 12\nwait 10\nlook newAppTips\nclick toStore\nwait 10\nscreens\n");
		Assert.Contains("newAppTipsUI(Clone)/toStore [tap]",output);
		Assert.Matches("tapped UIRoot/newAppTipsUI\\(Clone\\)/toStore.*\n(.*\n)*screens: .*newAppTips",output);
		Assert.DoesNotContain("errors:",output);
	}

	/// <summary>JobsShopRun.commands from the start with a fresh save folder (JobsBoardGamesTests.start).</summary>
	static string[] commands(string input)
	{
		return JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsNewAppTipsAndNoviceTests-"+Guid.NewGuid().ToString("N")),input,"JobsShopRun");
	}

	/// <summary>
	/// The novice dialog: the excavate maze's first open shows its opening dialog (the novice screen), whose tap
	/// closes it and leaves the maze; the next open shows it no more. No error on the way.
	/// </summary>
	[Fact]
	public void TheExcavateMazesFirstOpenShowsTheNoviceDialog()
	{
		string[] re=commands("wait 10\nclick bottom_Button\nwait 1050\nentry activity_excavateMaze\nwait 100\nscreens\nlook novice\n"
			+"click noviceUI(Clone)\nwait 30\nscreens\nclick excavateMazeUI(Clone)/btn_close\nwait 30\nentry activity_excavateMaze\nwait 100\nscreens\n");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Equal("screens: gameOuter novice trophyTips buildSpeak sceneTips excavateMaze commonColumn",screens[0]);
		Assert.Contains("noviceUI(Clone)/bottom_border_Text_blue text=\"Dialog_530_1\"",re[0]);
		Assert.Equal("screens: gameOuter trophyTips buildSpeak sceneTips excavateMaze commonColumn",screens[1]);
		Assert.DoesNotContain("novice",screens[2]);
		Assert.Equal("",re[1]);
	}
}
