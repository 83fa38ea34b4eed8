using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The adventure's energy store (activity 411): run from the start as a player runs it (a fresh save
/// folder, the start fed the player's commands from the login screen, in a context of its own), the server's answers
/// read from bytes through the game's own reading and run (BoardGamesRun).
/// </summary>
public class JobsAdventureEnergyStoreTests
{
	readonly ITestOutputHelper log;

	public JobsAdventureEnergyStoreTests(ITestOutputHelper log)
	{
		this.log=log;
	}

	/// <summary>
	/// The energy store's task tab (AdventureDailyTask row 79401): online, in the adventure, the server's daily tasks
	/// (RefreshAdventureDailyTask) show the task in the tab, still to go; the server's completion (AdventureDailyTaskComplete)
	/// turns it to receive; its tap sends the claim, and the server's answer (AdventureDailyTaskGotRewardResult) shows the
	/// reward and marks the task claimed, with no error.
	/// </summary>
	[Fact]
	public void TheEnergyStoresDailyTaskIsClaimed()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsAdventureEnergyStoreTests-"+Guid.NewGuid().ToString("N")),
			"wait 10\nclick bottom_Button\nwait 50\nanswer 15502 i:794 i:1 i:0\nwait 1820\nclick notifyUI(Clone)/Button_close\nonline\nentry activity_adventure\nwait 260\n"
			+"answer 15635 i:794 n:1 i:79401 O:AchievementData;id=79401\nclick Button_energyTask\nwait 60\nscreens\nlook adventureEnergyStore\n"
			+"click Button_close\nwait 30\nanswer 15641 i:794 i:79401\nclick Button_energyTask\nwait 60\nlook adventureEnergyStore\n"
			+"click Button_receive\nwait 30\nanswer 15637 i:794 i:79401\nwait 60\nscreens\nlook adventureEnergyStore\n");
		log.WriteLine(re[0]);
		string completed=re[0].Substring(re[0].IndexOf("answer AdventureDailyTaskCompleteResponse"));
		string claimed=re[0].Substring(re[0].IndexOf("answer AdventureDailyTaskGotRewardResultResponse"));

		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips adventureEnergyStore commonColumn\n",re[0]);
		Assert.Contains("task_scroll/g0/Image_icon image=adventure_dailyTask_1\n",re[0]);
		Assert.Contains("task_scroll/g0/progress_txt text=\"0/1\"",re[0]);
		Assert.Contains("task_scroll/g0/Text_receive text=\"Go\"",re[0]);
		//the task done: receive; claimed: the reward shown, the receive button gone
		Assert.Contains("task_scroll/g0/progress_txt text=\"1/1\"",completed);
		Assert.Contains("tapped UIRoot/adventureEnergyStoreUI(Clone)/task/HAdventureEnergyTaskUILogic/task_scroll/g0/Button_receive\n",completed);
		Assert.Contains("screens: gameOuter awesomeItem trophyTips buildSpeak sceneTips adventureEnergyStore commonColumn\n",claimed);
		Assert.DoesNotContain("Button_receive",claimed);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The box search (AdventureMain 794's autoFindUnlock, task 79402; its box, AdventureItem 79402 of type 3): online,
	/// in the adventure, the server's answer that the unlocking task is done opens the box search's notice; closed, the
	/// hall shows the search button, whose alert shows the search's cost; its yes, with the currency, sends the search,
	/// and the server's answer (AdventureFindOnItemResult) shows the found box's pop beside the task's, with no error.
	/// </summary>
	[Fact]
	public void TheBoxSearchOpensAndFindsABox()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsAdventureEnergyStoreTests-"+Guid.NewGuid().ToString("N")),
			"wait 10\nclick bottom_Button\nwait 50\nanswer 15502 i:794 i:1 i:0\nwait 1820\nclick notifyUI(Clone)/Button_close\nonline\ncurrency 21 1\nentry activity_adventure\nwait 260\n"
			+"answer 15503 i:794 L:79401,79402 L:\nwait 200\nanswer 15503 i:794 L: L:79402\nwait 300\nscreens\nlook adventureBoxSearch\n"
			+"click adventureBoxSearchUI(Clone)/Button_close\nwait 60\nclick Button_searchBox\nwait 60\nscreens\nlook adventureBoxSearchAlert\n"
			+"click Button_yes\nwait 60\nlook sceneTips\nanswer 15636 i:794 i:79402\nwait 200\nlook sceneTips\n");
		log.WriteLine(re[0]);
		string asked=re[0].Substring(re[0].IndexOf("tapped UIRoot/adventureBoxSearchAlertUI(Clone)/Button_yes"));
		string found=re[0].Substring(re[0].IndexOf("answer AdventureFindOnItemResultResponse"));

		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips adventureBoxSearch commonColumn\n",re[0]);
		Assert.Contains("adventureBoxSearchUI(Clone)/Text_title text=\"Adventure_search_open\"",re[0]);
		Assert.Contains("tapped UIRoot/gameOuterUI(Clone)/adv/adventure(Clone)/Button_searchBox\n",re[0]);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips adventureBoxSearchAlert commonColumn\n",re[0]);
		Assert.Contains("adventureBoxSearchAlertUI(Clone)/Text_cost text=\"1\"",re[0]);
		//before the answer only the task's item has its pop; the box found, its pop too
		Assert.Single(Regex.Matches(asked.Substring(0,asked.IndexOf("answer ")),"Text_buildingItem_energy"));
		Assert.Equal(2,Regex.Matches(found,"Text_buildingItem_energy").Count);
		Assert.Equal("",re[1]);
	}
}
