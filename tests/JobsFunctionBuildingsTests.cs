using System;
using System.IO;
using Xunit;

/// <summary>The function buildings: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsFunctionBuildingsTests
{
	/// <summary>
	/// The limited-time town's building level-up button opens the function buildings (room 400's group 3, its
	/// level 1); their details button opens the building's guide (FunctionBuildingGuide 3, its three levels), which
	/// closes back to them.
	/// </summary>
	[Fact]
	public void TheFunctionBuildingsShowTheBuildingsGuide()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsFunctionBuildingsTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 1850\nclick notifyUI(Clone)/Button_close\nclick Button_lte\nwait 200\n"
			+"click Node_funcBuildingLevelUp/Button\nwait 60\nlook buildClass\nclick Button_details\nwait 60\nscreens\nlook functionBuildingGuide\n"
			+"click functionBuildingGuideUI(Clone)/Button_close\nwait 30\nscreens\n");
		Assert.Contains("buildClassUI(Clone)/sScrollView_building/g0/Text_name text=\"lte_functionBuilding3\"",re[0]);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips functionBuildingGuide buildClass commonColumn",re[0]);
		Assert.Contains("functionBuildingGuideUI(Clone)/Text_title text=\"FunctionBuildingGuide_name_3\"",re[0]);
		Assert.Contains("functionBuildingGuideUI(Clone)/wenhao3/txt text=\"FunctionBuildingLevelGuide_3\"",re[0]);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips buildClass commonColumn",re[0].Substring(re[0].LastIndexOf("screens:")));
		Assert.Equal("",re[1]);
	}
}
