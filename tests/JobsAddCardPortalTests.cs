using System;
using System.IO;
using Xunit;

/// <summary>The add-card-number portal: a start in a context of its own, its saves in a folder of its own.</summary>
public class JobsAddCardPortalTests
{
	/// <summary>
	/// Online, the server's ad layer (1, the portal's unlock layer) makes the first login's hall pop the portal
	/// (after the notices and the monthly sign-in); its confirm opens it and goes to the level screen, whose activity
	/// list shows the portal's ten cards and its time; on a second start, online, the level screen still shows them.
	/// </summary>
	[Fact]
	public void TheServersAdLayerPopsThePortalWhoseCardsShowOnTheLevelScreen()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsAddCardPortalTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 60\nonline\nanswer 15479 i:1\nwait 1750\nclick notifyUI(Clone)/Button_close\nwait 200\nclick signInUI(Clone)/Button_close\nwait 30\nscreens\nlook activityAddCardNumPortal\n"
			+"click Button_confirm\nwait 30\nscreens\nlook enterLevel\n");
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips activityAddCardNumPortal commonColumn",re[0]);
		Assert.Contains("activityAddCardNumPortalUI(Clone)/Button_confirm [tap] text=\"AddCardNumPortal_confirm\"",re[0]);
		Assert.Contains("screens: enterLevel gameOuter",re[0]);
		Assert.Contains("activityInfoItem(Clone)/time text=\"59:59\"",re[0]);
		Assert.Contains("activityInfoAddCardPortalCommon/Text_addCardNum text=\"+10\"",re[0]);
		Assert.Equal("",re[1]);

		string[] second=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 150\nonline\nclick Level_root_Button_play\nwait 60\nlook enterLevel\n");
		Assert.Contains("activityInfoAddCardPortalCommon/Text_addCardNum text=\"+10\"",second[0]);
		Assert.Equal("",second[1]);
	}
}
