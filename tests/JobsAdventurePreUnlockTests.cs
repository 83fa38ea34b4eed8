using System;
using System.IO;
using ShineEngine;
using Xunit;

/// <summary>The adventure pre-unlock: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsAdventurePreUnlockTests
{
	/// <summary>
	/// The adventure's pre-unlock (adventurePreUnlock): the server's player data has the adventure's event (FunEventItem
	/// 794) not yet open and counts a day played (its preUnlockArgs); on the next start the hall pops the preview
	/// (FunEventGroupPart.openPreUI) with its background and title; its close hides it, the hall's adventure entry opens
	/// it again (AdventureControl.OnClickFuncEventIcon), and its go button opens the level screen.
	/// </summary>
	[Fact]
	public void TheServersAdventureEventNotYetOpenPopsItsPreUnlock()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsAdventurePreUnlockTests-"+Guid.NewGuid().ToString("N"));
		JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 150\npreevent 794\nlogins 1\npause\n","ThreeDayRun");
		string[] re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 1900\nscreens\nlook adventurePreUnlock\nclick adventurePreUnlockUI(Clone)/Button_close\nwait 30\nscreens\n"
			+"entry activity_adventure\nwait 30\nscreens\nclick Button_go\nwait 30\nscreens\n","ThreeDayRun");
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips adventurePreUnlock commonColumn\n",re[0]);
		Assert.Contains("adventurePreUnlockUI(Clone)/Image_bg image=adventure_preUnlock",re[0]);
		Assert.Contains("adventurePreUnlockUI(Clone)/Text_title text=\"Whatsnew_title\"",re[0]);
		Assert.Contains("adventurePreUnlockUI(Clone)/Button_close\nscreens: gameOuter trophyTips buildSpeak sceneTips commonColumn\n",re[0]);
		Assert.Matches("activityScroll/g[0-9]+/Button\nscreens: gameOuter trophyTips buildSpeak sceneTips adventurePreUnlock commonColumn\n",re[0]);
		Assert.EndsWith("adventurePreUnlockUI(Clone)/Button_go\nscreens: enterLevel gameOuter trophyTips buildSpeak sceneTips adventurePreUnlock commonColumn\n",re[0]);
		Assert.Equal("",re[1]);
	}
}
