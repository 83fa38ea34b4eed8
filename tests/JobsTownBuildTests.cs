using System;
using System.IO;
using Xunit;

/// <summary>The town's build path: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsTownBuildTests
{
	/// <summary>
	/// The prosperity screen lists each level's rewards (the level's and its special gift's, laid out in the
	/// columns of their lists); its up button opens prosperity's way screen (the bar toward the next level, the way
	/// ProsperityWay 1 shipped); the way's button (function 323, open) hides it and opens the room's task list.
	/// </summary>
	[Fact]
	public void TheProsperityWayLeadsToTheRoomsTasks()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsTownBuildTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 150\nclick Button_open\nwait 30\nclick button_exchange\nwait 30\nclick label_up_Fronts\nwait 10\n"
			+"click Button_prosperity\nwait 30\nlook prosperity\nclick Button_up\nwait 30\nlook prosperityWay\nclick upgrade_scroll/g0/Button\nwait 60\nscreens\nlook functionGroupTaskInMap\n");
		Assert.Contains("prosperityUI(Clone)/Prosperity_scroll/g0/List_gift1/left/item/itemCommon2/upText text=\"x100\"",re[0]);
		Assert.Contains("prosperityUI(Clone)/Prosperity_scroll/g0/List_gift2/left/item/itemCommon2/upText text=\"x100\"",re[0]);
		Assert.Contains("prosperityWayUI(Clone)/upgrade_txtBar text=\"0/10\"",re[0]);
		Assert.Contains("prosperityWayUI(Clone)/upgrade_level2 text=\"1\"",re[0]);
		Assert.Contains("prosperityWayUI(Clone)/upgrade_scroll/g0/Text text=\"ProsperityWay_1\"",re[0]);
		Assert.Matches("screens: gameOuter functionGroup functionGroupTaskInMap .*prosperity functionGroupSetSkin",re[0]);
		Assert.DoesNotContain(" prosperityWay ",re[0].Substring(re[0].LastIndexOf("screens:")));
		Assert.Contains("functionGroupTaskInMapUI(Clone)/task1/Text_desc text=\"BuildingTask_1001\"",re[0]);
		Assert.Equal("",re[1]);
	}
}
