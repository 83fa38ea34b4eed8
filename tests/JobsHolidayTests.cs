using System;
using System.IO;
using Xunit;

/// <summary>The holiday event: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsHolidayTests
{
	/// <summary>
	/// The holiday event (fun event 9601 in function 96's group, its skin set BuildingGroupSkin 2: room1's red sofa for
	/// 10 points): the server's player data has the event open and its skin data (no points); level 1 won counts its
	/// points and room1 is built. On the next start the hall's pop (WinPop type 15) opens the holiday screen, which
	/// unlocks the skin with the points; its preview opens the room's preview, the skin opens the skin bar, whose check
	/// (online) puts it in the room. The skin kept, the start after pops nothing.
	/// </summary>
	[Fact]
	public void PointsWonInALevelUnlockTheHolidaySkinThroughTheHallsPop()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsHolidayTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 150\nevent 9601\nanswer 15338 O:BuildingGroupSkinData;id=2\n"
			+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\n"
			+"click endGameUI(Clone)/Button_receive\nwait 300\nclick Node_quickTask\nwait 30\nclick Button_ok\nwait 300\nclick awesomeItemUI(Clone)/Button_receive\nwait 30\nclick Node_quickTask\nwait 30\nclick Button_ok\nwait 300\n"
			+"click itemContent/0\nwait 10\nclick bottom_Button_check\nwait 30\nclick awesomeItemUI(Clone)/Button_receive\nwait 200\nclick awesomeSkinUI(Clone)/Button_receive\nwait 100\npause\n","ThreeDayRun");
		Assert.Equal("",re[1]);

		re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 1800\nclick awesomeItemUI(Clone)/Button_receive\nwait 60\nclick continuousChallengeUI(Clone)/Button_close\nwait 300\n"
			+"click multiCoreQuestionnaireUI(Clone)/bg_Button_close\nwait 10\nscreens\nlook holidayActivity\nclick Button_preview\nwait 60\nscreens\nclick holidayPreviewUI(Clone)/Image\nwait 30\nclick g0/Image_bg\nwait 60\nscreens\n"
			+"online\nclick bottom_Button_check\nwait 60\nscreens\npause\n","ThreeDayRun");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));
		Assert.Equal("screens: gameOuter trophyTips holidayActivity buildSpeak sceneTips commonColumn",screens[0]);
		Assert.Contains("holidayActivityUI(Clone)/Node_key_Text_num text=\"0\"",re[0]);
		Assert.Contains("holidayActivityUI(Clone)/bottom_Scroll_skins/g0/process_Text_process text=\"10\"",re[0]);
		Assert.Contains("holidayPreview",screens[1]);
		Assert.Equal("screens: gameOuter holidayBuySkin trophyTips buildSpeak sceneTips commonColumn",screens[2]);
		Assert.Equal("screens: gameOuter trophyTips buildSpeak sceneTips commonColumn",screens[3]);
		Assert.Equal("",re[1]);

		re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 1800\nclick multiCoreQuestionnaireUI(Clone)/bg_Button_close\nwait 10\nscreens\n");
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips commonColumn",re[0]);
		Assert.Equal("",re[1]);
	}
}
