using System;
using System.IO;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The adventure's hall entry (activity 411): run from the start as a player runs it (a fresh save
/// folder, the start fed the player's commands from the login screen, in a context of its own), the server's answer
/// read from bytes through the game's own reading and run (BoardGamesRun).
/// </summary>
public class JobsAdventureEntryTests
{
	readonly ITestOutputHelper log;

	public JobsAdventureEntryTests(ITestOutputHelper log)
	{
		this.log=log;
	}

	/// <summary>
	/// The adventure's entry needs the player's adventure data, which only the server's answer gives: a new player's
	/// hall has no entry; after the answer (RefreshAdventureLevel) the hall shows it, and offline its tap
	/// ends at the offline check (no adventure entered), with no error.
	/// </summary>
	[Fact]
	public void TheAdventureEntryShowsAfterTheServersDataAndAsksForTheServer()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsAdventureEntryTests-"+Guid.NewGuid().ToString("N"));
		string[] first=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsAdventureEntryTests-"+Guid.NewGuid().ToString("N")),"wait 10\nclick bottom_Button\nwait 1500\nlook gameOuter\n");
		string[] second=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 50\nanswer 15502 i:794 i:1 i:0\nwait 1820\nclick notifyUI(Clone)/Button_close\nlook gameOuter\nentry activity_adventure\nwait 60\nscreens\n");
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
	/// store, whose play button opens the level's entry (enterMainLevel); its grand button opens the grand prize
	/// (HGrandPrizeUI: the grand reward's coins, the stage's box showing the stage's reward), with no error.
	/// </summary>
	[Fact]
	public void OnlineTheEntryEntersTheAdventure()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsAdventureEntryTests-"+Guid.NewGuid().ToString("N")),
			"wait 10\nclick bottom_Button\nwait 50\nanswer 15502 i:794 i:1 i:0\nwait 1820\nclick notifyUI(Clone)/Button_close\nonline\nentry activity_adventure\nwait 260\nlook gameOuter\n"
			+"click adv_grandPrize\nwait 60\nlook grandPrize\nclick g0/Button_box\nwait 30\nlook itemTips\nclick grandPrizeUI(Clone)/Button_close\nwait 60\n"
			+"click adv_btnEnergy\nwait 60\nscreens\nclick enterLevelBtnView/Button_play\nwait 200\nscreens\n");
		log.WriteLine(re[0]);

		Assert.Contains("adv/adventure(Clone)/adv_txtEnergy text=\"0\"",re[0]);
		Assert.Contains("adv/adventure(Clone)/adv_txtPhaseSlider text=\"0/100\"",re[0]);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips adventureEnergyStore commonColumn\n",re[0]);
		Assert.Contains("screens: enterLevel gameOuter trophyTips buildSpeak sceneTips adventureEnergyStore commonColumn\n",re[0]);
		Assert.Contains("grandPrizeUI(Clone)/Text_gold text=\"100\"",re[0]);
		Assert.Contains("grandPrizeUI(Clone)/scroll_reward/g0/Text_name text=\"AdventureGrandPrizeBox\"",re[0]);
		Assert.Contains("itemTips/sScrollView/g0/upText text=\"x100\"",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The adventure room's task (AdventureTask/AdventureItem rows 79401): online, in the adventure, the server's task
	/// list (RefreshAdventureTask) shows the task in the adventure's list and a pop with its energy cost on its item;
	/// the pop's tap, with the energy, sends the collect request; the server's answers take the item's pop away and,
	/// the last task done, end the adventure in the hall with its reward shown, with no error.
	/// </summary>
	[Fact]
	public void TheRoomsTaskShowsAndItsTapCollectsItsItem()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsAdventureEntryTests-"+Guid.NewGuid().ToString("N")),
			"wait 10\nclick bottom_Button\nwait 50\nanswer 15502 i:794 i:1 i:0\nwait 1820\nclick notifyUI(Clone)/Button_close\nonline\ncurrency 21 1\nentry activity_adventure\nwait 260\n"
			+"answer 15503 i:794 L:79401 L:\nwait 200\nlook gameOuter\nlook sceneTips\nclick adventurePopItem(Clone)\nwait 30\n"
			+"answer 15501 i:794 n:0 L:79401\nwait 300\nlook sceneTips\nanswer 15503 i:794 L: L:79401\nwait 300\nlook gameOuter\nscreens\n");
		log.WriteLine(re[0]);
		string tasks=re[0].Substring(re[0].IndexOf("answer RefreshAdventureTaskResponse"));
		string collected=re[0].Substring(re[0].IndexOf("answer RefreshAdventureItemResponse"));
		string done=re[0].Substring(re[0].LastIndexOf("answer RefreshAdventureTaskResponse"));

		Assert.Contains("adv_scrollTask/g0/Image_icon image=adventure_task_1\n",tasks);
		Assert.Contains("adventurePopItem(Clone)/bg/align/Text_buildingItem_energy text=\"1\"",tasks);
		Assert.Contains("tapped UIRoot/sceneTipsUI(Clone)/adventurePopItem(Clone)\n",tasks);
		//the item collected: its pop gone; the task done, the last one: the adventure ends in the hall with its reward
		Assert.DoesNotContain("adventurePopItem",collected);
		Assert.DoesNotContain("adv_scrollTask",done);
		Assert.Contains("screens: gameOuter awesomeItem trophyTips buildSpeak sceneTips commonColumn\n",done);
		Assert.Equal("",re[1]);
	}

}
