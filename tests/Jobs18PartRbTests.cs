using System;
using System.IO;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The adventure's hall entry (issue 18, job 5, activity 411): run from the start as a player runs it (a fresh save
/// folder, the start fed the player's commands from the login screen, in a context of its own), the server's answer
/// read from bytes through the game's own reading and run (BoardGamesRun).
/// </summary>
public class Jobs18PartRbTests
{
	readonly ITestOutputHelper log;

	public Jobs18PartRbTests(ITestOutputHelper log)
	{
		this.log=log;
	}

	/// <summary>BoardGamesRun.commands from the start with its saves in folder (JobsBoardGamesTests.start).</summary>
	static string[] start(string folder,string script)
	{
		return JobsBoardGamesTests.start(folder,script);
	}

	/// <summary>
	/// The adventure's entry needs the player's adventure data, which only the server's answer gives: a new player's
	/// hall has no entry; after the answer (RefreshAdventureLevel) the next start's hall shows it, and offline its tap
	/// ends at the offline check (no adventure entered), with no error.
	/// </summary>
	[Fact]
	public void TheAdventureEntryShowsAfterTheServersDataAndAsksForTheServer()
	{
		string f=Path.Combine(Path.GetTempPath(),"Jobs18PartRbTests-"+Guid.NewGuid().ToString("N"));
		string[] first=start(Path.Combine(Path.GetTempPath(),"Jobs18PartRbTests-"+Guid.NewGuid().ToString("N")),"wait 10\nclick bottom_Button\nwait 1500\nlook gameOuter\n");
		string[] second=start(f,"wait 10\nclick bottom_Button\nwait 50\nanswer 15502 i:794 i:1 i:0\nwait 1500\nlook gameOuter\nentry activity_adventure\nwait 60\nscreens\n");
		log.WriteLine(second[0]);

		Assert.DoesNotContain("image=activity_adventure",first[0]);
		Assert.Contains("answer RefreshAdventureLevelResponse",second[0]);
		Assert.Matches("activityScroll/g[0-9]+/Image_icon image=activity_adventure\n",second[0]);
		//offline the tap ends at the offline check: the net error, no adventure entered
		Assert.Matches("activityScroll/g[0-9]+/Button\nscreens: gameOuter trophyTips error buildSpeak sceneTips commonColumn",second[0]);
		Assert.Equal("",first[1]);
		Assert.Equal("",second[1]);
	}

	/// <summary>
	/// Online, after the server's adventure data, the entry's tap enters the adventure (its room, rows of
	/// AdventureMain 794): the hall shows the adventure's bar, its energy and stage; its energy button opens the energy
	/// store, whose play button opens the level's entry (enterMainLevel), with no error.
	/// </summary>
	[Fact]
	public void OnlineTheEntryEntersTheAdventure()
	{
		string[] re=start(Path.Combine(Path.GetTempPath(),"Jobs18PartRbTests-"+Guid.NewGuid().ToString("N")),
			"wait 10\nclick bottom_Button\nwait 50\nanswer 15502 i:794 i:1 i:0\nonline\nwait 1500\nentry activity_adventure\nwait 260\nlook gameOuter\n"
			+"click adv_btnEnergy\nwait 60\nscreens\nclick enterLevelBtnView/Button_play\nwait 200\nscreens\n");
		log.WriteLine(re[0]);

		Assert.Contains("adv/adventure(Clone)/adv_txtEnergy text=\"0\"",re[0]);
		Assert.Contains("adv/adventure(Clone)/adv_txtPhaseSlider text=\"0/100\"",re[0]);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips adventureEnergyStore commonColumn\n",re[0]);
		Assert.Contains("screens: enterLevel gameOuter trophyTips buildSpeak sceneTips adventureEnergyStore commonColumn\n",re[0]);
		Assert.Equal("",re[1]);
	}

}
