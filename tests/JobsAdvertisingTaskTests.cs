using System;
using System.IO;
using Xunit;

/// <summary>
/// The advertising task (function 249), run from the start as a player runs it; the server's ad tasks
/// read from bytes through the game's own reading and run (JobsCollectEventsOnlineRun's "online" and "answer" lines).
/// </summary>
public class JobsAdvertisingTaskTests
{
	/// <summary>JobsCollectEventsOnlineRun.commands(script) in a fresh context with a fresh save folder: what it printed, the errors logged.</summary>
	static string[] run(string script)
	{
		return JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsAdvertisingTaskTests-"+Guid.NewGuid().ToString("N")),script,"JobsCollectEventsOnlineRun");
	}

	/// <summary>The server's ad tasks (RefRemoteConfigResponse's task list): two tasks, 100 and 200 of item 1.</summary>
	const string adTasks="answer 15375 b:0 b:0 b:0 b:0 b:1 n:2 b:1 O:AdTaskData;id=1;rewardId=1;rewardNum=100 b:1 O:AdTaskData;id=2;rewardId=1;rewardNum=200\n";

	/// <summary>
	/// The advertising task (function 249, open from level 1): offline the game asks for the ad tasks and the
	/// hall's right bar has no entry for it; with the server's ad tasks at login its entry shows, ready to claim, and
	/// opens the advertising task. Its watch finds no ad (the tip says so) and its buy-all (product 2301) ends unpaid at
	/// the store; nothing is granted.
	/// </summary>
	[Fact]
	public void TheAdvertisingTaskOpensWithTheServersAdTasks()
	{
		string[] offline=run("wait 10\nclick bottom_Button\nwait 1400\nscreens\nlook gameOuter\n");
		string[] re=run("wait 10\nclick bottom_Button\nwait 60\nonline\n"+adTasks+"wait 1340\nlook gameOuter\n"
			+"click activityScrollRight/g0/activityItem/Button\nwait 60\nscreens\nlook advertisingtask\n"
			+"click btn_watch\nwait 10\nlook UIRoot\nclick btn_all\nwait 10\nscreens\nlook alert2\n");

		Assert.Equal("",offline[1]);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips commonColumn\n",offline[0]);
		Assert.DoesNotContain("image=activity_adTask",offline[0]);
		Assert.Equal("",re[1]);
		Assert.Contains("activityScrollRight/g0/activityItem/Image_icon image=activity_adTask",re[0]);
		Assert.Contains("activityScrollRight/g0/activityItem/Text_countDown text=\"Text_claim\"",re[0]);
		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/activityScrollRight/g0/activityItem/Button\nscreens: .*advertisingtask",re[0]);
		Assert.Contains("advertisingtaskUI(Clone)/rewards/g1/num text=\"x200\"",re[0]);
		Assert.Contains("UIRoot/tipsUI(Clone)/Text text=\"Klondike_buy_no_ad\"",re[0]);
		Assert.Contains("tapped UIRoot/advertisingtaskUI(Clone)/btn_all\nscreens: gameOuter trophyTips alert2 buildSpeak sceneTips advertisingtask commonColumn\n",re[0]);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",re[0]);
	}
}
