using System;
using System.IO;
using Xunit;

/// <summary>
/// Screens the first commit's code opens once their rows are there: the word show (a room task's night-colour
/// step), the match three's questionnaire (a login pop) and the wardrobe slots wheel (a hall entry). Each start in a
/// context of its own, its saves in a folder of its own.
/// </summary>
public class JobsScreensOpenedTests
{
	const string toHall="wait 10\nclick bottom_Button\nwait 150\n";

	const string wonLevel1="click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n"
		+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nclick Button_receive\nwait 300\n";

	/// <summary>The pops of a start after level 1 won closed: the challenge's reward, the challenge, the questionnaire.</summary>
	const string pops="click awesomeItemUI(Clone)/Button_receive\nwait 60\nclick continuousChallengeUI(Clone)/Button_close\nwait 30\n"
		+"click multiCoreQuestionnaireUI(Clone)/bg_Button_close\nwait 30\n";

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsScreensOpenedTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// The word show: the room's second task plays its night-colour step (BuildingTaskAction 1002, type 5): night falls,
	/// the word show shows the step's text, and when the night has ended the task goes on to its skin choice.
	/// </summary>
	[Fact]
	public void TheRoomTasksNightColourStepShowsTheWordShowThenTheTaskGoesOn()
	{
		string[] re=JobsBoardGamesTests.start(folder(),toHall+wonLevel1
			+"click Node_quickTask\nwait 30\nclick Button_ok\nwait 300\nclick awesomeItemUI(Clone)/Button_receive\nwait 30\n"
			+"click Node_quickTask\nwait 30\nclick Button_ok\nwait 90\nscreens\nlook wordShow\nwait 90\nscreens\n");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Equal("screens: gameOuter trophyTips buildSpeak wordShow sceneTips commonColumn",screens[^2]);
		Assert.Contains("wordShowUI(Clone)/Text text=\"BuildingTaskAction_1002\"",re[0]);
		Assert.Contains("buySkin",screens[^1]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The questionnaire: level 1 won, the next start's login pops it (WinPop type 57) once the continuous challenge is
	/// closed, while the match three is below MultiCoreMain 977's levelMax; its button opens the questionnaire's address
	/// with the player's game id.
	/// </summary>
	[Fact]
	public void TheLoginPopsTheQuestionnaireWhoseButtonOpensItsAddress()
	{
		string dir=folder();
		JobsBoardGamesTests.start(dir,toHall+wonLevel1+"quit\n");
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 1750\nclick awesomeItemUI(Clone)/Button_receive\nwait 60\n"
			+"click continuousChallengeUI(Clone)/Button_close\nwait 30\nscreens\nlook multiCoreQuestionnaire\nclick Button_reconnect\nurls\n"
			+"click bg_Button_close\nwait 30\nscreens\n","NewAppRun");

		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips multiCoreQuestionnaire commonColumn",re[0]);
		Assert.Contains("multiCoreQuestionnaireUI(Clone)/Text_title text=\"Multicore_desc_2\"",re[0]);
		Assert.Contains("multiCoreQuestionnaireUI(Clone)/Button_reconnect [tap] text=\"Multicore_desc_5\"",re[0]);
		Assert.Contains("tapped UIRoot/multiCoreQuestionnaireUI(Clone)/Button_reconnect\nopened: https://questionnaire.invalid/?id=0\n",re[0]);
		Assert.EndsWith("screens: gameOuter trophyTips buildSpeak sceneTips commonColumn\n",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The wardrobe slots wheel: level 1 won (activity 428 opens at main level 2), on the next start, with the server's
	/// slot data (message 15435, 3 spins made), its hall entry opens the wheel with its points bar's chest and its time
	/// left; the info button opens its help; offline a spin stops at its online check, silently.
	/// </summary>
	[Fact]
	public void TheWardrobeWheelsEntryOpensItAndItsInfoButtonItsHelp()
	{
		string dir=folder();
		JobsBoardGamesTests.start(dir,toHall+wonLevel1+"quit\n");
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 1750\n"+pops+"answer 15435 i:428 O:FruitSlotOneData;slotTimes=3\n"
			+"entry activity_wardrobeSlotsWheel\nwait 30\nlook wardrobeSlotsWheel\nclick middle_Button_info\nwait 30\nscreens\nlook activityImageHelp3\n"
			+"click CloseBtn\nwait 30\nclick middle_Button_start\nwait 30\nscreens\n");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Contains("wardrobeSlotsWheelUI(Clone)/gift/gift_temp(Clone)/Text text=\"10\"",re[0]);
		Assert.Matches("wardrobeSlotsWheelUI\\(Clone\\)/Text_time text=\"[0-9]+d ",re[0]);
		Assert.Equal("screens: gameOuter trophyTips buildSpeak sceneTips wardrobeSlotsWheel activityImageHelp3 commonColumn",screens[^2]);
		Assert.Contains("activityImageHelp3UI(Clone)/items/item1/Text text=\"fashiondraw_help1\"",re[0]);
		Assert.Equal("screens: gameOuter trophyTips buildSpeak sceneTips wardrobeSlotsWheel commonColumn",screens[^1]);
		Assert.Equal("",re[1]);
	}
}
