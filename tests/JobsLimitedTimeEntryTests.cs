using System;
using System.IO;
using Xunit;

/// <summary>The limited-time entry: a start in a context of its own, its saves in a folder of its own.</summary>
public class JobsLimitedTimeEntryTests
{
	/// <summary>
	/// Online, the server's data of the limited-time levels (function 524, day 0: one level passed of the two
	/// tiers' 1 and 2) makes the first login's hall pop the entry (activity 437, after the notices and the monthly
	/// sign-in); it shows the tiers' levels, the first tier's reward and the building to win; its join button shows the
	/// join display and then the start button.
	/// </summary>
	[Fact]
	public void TheServersLevelDataPopsTheLimitedTimeEntryWithItsTiers()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsLimitedTimeEntryTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 60\n!online\n"
			+"!resp 15340 n:2 i:1 i:2 i:6285 { n:1 i:0 i:6284 { n:2 i:1 i:2 i:1 n:0 } i:0 i:0 } i:524\nwait 1750\nclick notifyUI(Clone)/Button_close\nwait 200\nclick signInUI(Clone)/Button_close\nwait 30\nscreens\nlook activityLimitedTimeEntry\n"
			+"click Button_joinActivity\nwait 2\nscreens\nwait 60\nlook activityLimitedTimeEntry\n","JobsCollectEventsRun");
		Assert.Equal("",re[1]);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips activityLimitedTimeEntry commonColumn",re[0]);
		Assert.Contains("activityLimitedTimeEntryUI(Clone)/sScroll/g0/MedalsNum text=\"1\"",re[0]);
		Assert.Contains("activityLimitedTimeEntryUI(Clone)/sScroll/g0/item/downText text=\"x100\"",re[0]);
		Assert.Contains("activityLimitedTimeEntryUI(Clone)/sScroll/g1/bar_text text=\"0/1\"",re[0]);
		Assert.Contains("activityLimitedTimeEntryUI(Clone)/Next_image image=lte_functionBuilding3",re[0]);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips activityLimitedTimeEntry joinActivityDisplayItem commonColumn",re[0]);
		Assert.Contains("activityLimitedTimeEntryUI(Clone)/StartBtn [tap]",re[0]);
	}
}
