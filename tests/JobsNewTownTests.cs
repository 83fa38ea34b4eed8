using System;
using System.IO;
using Xunit;

/// <summary>The new town: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsNewTownTests
{
	/// <summary>
	/// The new town (function 946, open at level 1): the hall's Button_newTown enters it (state 12) offline after the
	/// offline alert; the town's help shows its four pages, the room's tip shows its fountain reward; with the server's
	/// answer (15687) the reward counts down, also after a second start; the town's close goes back to the hall.
	/// </summary>
	[Fact]
	public void TheHallsNewTownButtonOpensTheTownAndItsRoomsRewardIsKept()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsNewTownTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 1850\nclick notifyUI(Clone)/Button_close\nclick Button_newTown\nwait 300\nscreens\nclick Button_reconnect\nwait 5\n"
			+"click gameOuterNewTown(Clone)/Button_help\nwait 30\nlook activityImageHelp6\nclick activityImageHelp6UI(Clone)/Image\nwait 30\n"
			+"look sceneTips\nonline\nclick newTownItem(Clone)/Button_reward\nanswer 15687 i:946 i:1 i:0\nwait 60\nlook sceneTips\n"
			+"click gameOuterNewTown(Clone)/Button_close\nwait 300\nscreens\nlook sceneTips\n");
		Assert.Contains("Button_newTown\nscreens: gameOuter trophyTips error buildSpeak sceneTips commonColumn\n",re[0]);
		Assert.Contains("tapped UIRoot/gameOuterUI(Clone)/lte/gameOuterNewTown(Clone)/Button_help\n",re[0]);
		Assert.Contains("activityImageHelp6UI(Clone)/Text_title text=\"GuessColor_Imghelp_title\"",re[0]);
		Assert.Contains("newTownItem(Clone)/Text_rewardGold text=\"100\"\n",re[0]);
		Assert.Matches("newTownItem\\(Clone\\)/Text_rewardTime text=\"[0-9:]+\"",re[0]);
		string hall=re[0].Substring(re[0].IndexOf("gameOuterNewTown(Clone)/Button_close\n"));
		Assert.StartsWith("gameOuterNewTown(Clone)/Button_close\nscreens: gameOuter trophyTips buildSpeak sceneTips commonColumn\n",hall);
		Assert.DoesNotContain("newTownItem",hall);
		Assert.Equal("",re[1]);
		re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 1850\nclick Button_newTown\nwait 300\nlook sceneTips\n");
		Assert.Matches("newTownItem\\(Clone\\)/Text_rewardTime text=\"[0-9:]+\"",re[0]);
	}
}
