using System;
using System.IO;
using Xunit;

/// <summary>
/// The dream florist's pass (activity and function 4760, its screen UI 476) and the florist's score
/// reward: run from the start as a player runs it, in a context of its own, with the server's answers read from bytes
/// through the game's own reading and run (BoardGamesRun.commands).
/// </summary>
public class JobsDreamFloristPassTests
{
	/// <summary>BoardGamesRun.commands from the start with its saves in a fresh folder (JobsBoardGamesTests.start).</summary>
	static string[] run(string commands)
	{
		return JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsDreamFloristPassTests-"+Guid.NewGuid().ToString("N")),commands);
	}

	/// <summary>
	/// The florist's pass from its hall entry: offline it ends at the net alert; online its screen opens on the pass's
	/// stage and its flower book lists the pass's flower with its points. The florist's score box, reached by the
	/// server's finished order (10 points), is claimed, and the server's answer shows it opened.
	/// </summary>
	[Fact]
	public void ThePassOpensAndTheScoreRewardIsClaimed()
	{
		string[] re=run("wait 10\nclick bottom_Button\nwait 1400\nentry activity_dreamFloristBP\nwait 30\nscreens\nclick Button_reconnect\n"
			+"online\nentry activity_dreamFloristBP\nwait 60\nscreens\nlook dreamFloristBP\nclick dreamFloristBPUI(Clone)/Button_close\nwait 30\n"
			+"entry activity_dreamFlorist\nwait 60\nanswer 15622 i:4480 n:1 i:0 O:DreamFloristOrderData;orderId=1\nwait 30\nanswer 15620 i:4480 i:0 l:0 n:0\nwait 60\n"
			+"look dreamFlorist\nclick dreamFloristUI(Clone)/1/Button\nwait 30\nanswer 15624 i:4480 i:10\nwait 60\nlook dreamFlorist\n");

		Assert.Matches("activityScroll/g[0-9]+/Button\nscreens: .*error",re[0]);
		Assert.Matches("screens: .*dreamFloristBP",re[0]);
		Assert.Contains("dreamFloristBPUI(Clone)/activityBattlePassTopView/stageText text=\"1\"",re[0]);
		Assert.Contains("dreamFloristBPUI(Clone)/sScroll/g0/Text_name text=\"Flower_1\"",re[0]);
		Assert.Contains("dreamFloristBPUI(Clone)/sScroll/g0/Text_score text=\"5\"",re[0]);
		Assert.Contains("dreamFloristUI(Clone)/progress_score text=\"10\"",re[0]);
		Assert.DoesNotContain("/1/Image image=dreamFloristBoxOpen",re[0].Substring(0,re[0].IndexOf("answer DreamFloristReceivedRewardResultResponse")));
		Assert.Contains("dreamFloristUI(Clone)/1/Image image=dreamFloristBoxOpen",re[0].Substring(re[0].IndexOf("answer DreamFloristReceivedRewardResultResponse")));
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The pass's pot, as the florist's: the granted seed planted from its flower disc, watered to bloom by the server's
	/// answers, and harvested by the harvest button, which the server's harvest answer turns off again.
	/// </summary>
	[Fact]
	public void ThePassPotIsPlantedGrownAndHarvested()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsDreamFloristPassTests-"+Guid.NewGuid().ToString("N")),
			"wait 10\nclick bottom_Button\nwait 1400\n!online\n!add 44805 1 0\n!add 44802 3 0\nentry activity_dreamFloristBP\nwait 60\nclick potRoot/pot1/Button_item\nwait 150\n"
			+"click flowerDisc/flower1/Button_item\nwait 30\n!resp 15623 i:4760 i:2 i:44805\nwait 60\nlook dreamFloristBP\nclick Button_water\nwait 30\n!resp 15626 i:4760 i:2 i:3 l:0\nwait 90\n"
			+"look dreamFloristBP\nclick Button_reap\nwait 30\n!resp 15621 i:4760 n:1 i:2\nwait 90\nlook dreamFloristBP\n","JobsCollectEventsRun");
		string[] looks=re[0].Split("UIRoot/dreamFloristBPUI(Clone):\n");

		Assert.Matches("potRoot/dreamFloristPotItem_w/Text_countDown text=\"0[23]:[0-9][0-9]\"",looks[1]);
		Assert.Contains("dreamFloristBPUI(Clone)/Button_reap [tap, off]",looks[1]);
		Assert.Contains("dreamFloristBPUI(Clone)/Button_reap [tap]\n",looks[2]);
		Assert.Contains("dreamFloristBPUI(Clone)/Button_reap [tap, off]",looks[3]);
		Assert.Equal("",re[1]);
	}
}
