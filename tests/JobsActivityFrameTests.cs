using System;
using System.IO;
using Xunit;

/// <summary>The activity frame's image help pages: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsActivityFrameTests
{
	/// <summary>
	/// The level rank's help (activityImageHelp4): online, the slots (activity 46; their rank 258 graded) open
	/// from their hall entry; past their first-open dialog a new player's grade (1) shows its badge and button, which
	/// opens the three steps of the activity's help rows; its picture closes it.
	/// </summary>
	[Fact]
	public void TheSlotsGradeButtonOpensTheLevelRankHelp()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsActivityFrameTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 1800\nclick notifyUI(Clone)/Button_close\nonline\nentry activity_slot\nwait 60\nclick clickMask\nwait 300\n"
			+"look slot\nclick Button_level\nwait 200\nscreens\nlook activityImageHelp4\nclick activityImageHelp4UI(Clone)/Image\nwait 30\nscreens\n");

		Assert.Contains("slotUI(Clone)/Image_level image=levelRank1",re[0]);
		Assert.Contains("slotUI(Clone)/Button_level [tap]",re[0]);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips slot activityImageHelp4 commonColumn",re[0]);
		Assert.Contains("activityImageHelp4UI(Clone)/Text_title text=\"LevelRank_helpTitle\"",re[0]);
		Assert.Contains("activityImageHelp4UI(Clone)/items/item3/Text text=\"Slot_help_3\"",re[0]);
		Assert.Contains("activityImageHelp4UI(Clone)/Text_continue text=\"Click_to_continue\"",re[0]);
		Assert.Matches("tapped UIRoot/activityImageHelp4UI\\(Clone\\)/Image\nscreens: gameOuter trophyTips buildSpeak sceneTips slot commonColumn",re[0]);
		Assert.Equal("",re[1]);
	}
}
