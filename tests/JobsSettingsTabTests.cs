using System;
using System.IO;
using Xunit;

/// <summary>The hall's settings tab and what opens from it, from the start with a fresh save folder.</summary>
public class JobsSettingsTabTests
{
	/// <summary>
	/// The personal overview's settings tab (tab 3) shows its buttons (its onEnter hides only the card playback's row);
	/// about us opens from maker_btn; CCPA's switch asks again and its turn off is shown when CCPA opens again.
	/// </summary>
	[Fact]
	public void TheSettingsTabOpensAboutUsAndCcpaWhoseTurnOffIsShownAgain()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsSettingsTabTests-"+Guid.NewGuid().ToString("N")),
			"wait 10\nclick bottom_Button\nwait 150\nclick Button_open\nwait 30\nclick tabRoot/tab3\nwait 10\nlook functionGroup\n"
			+"click maker_btn\nwait 10\nscreens\nlook aboutUs\nclick aboutUsUI(Clone)/Button_close\nwait 10\n"
			+"click ccpa\nwait 30\nlook ccpa\nclick swich\nclick turnOff\nwait 10\nscreens\nclick ccpa\nwait 30\nlook ccpa\n");

		Assert.Equal("",re[1]);
		Assert.Contains("HFunctionGroupSetCommonUILogic/maker_txt text=\"AboutUs\"",re[0]);
		Assert.Matches("tapped .*maker_btn\nscreens: .*aboutUs",re[0]);
		Assert.Contains("aboutUsUI(Clone)/about_content text=\"Aboutus_content\"",re[0]);
		string[] ccpa=re[0].Split("UIRoot/ccpaUI(Clone):\n");
		Assert.Contains("swich_cube_text text=\"ON\"",ccpa[1]);
		Assert.Matches("tapped .*turnOff\nscreens: (?!.*ccpa)",re[0]);
		Assert.Contains("swich_cube_text text=\"OFF\"",ccpa[2]);
		Assert.Contains("first_content text=\"Ccpa_off\"",ccpa[2]);
	}
}
