using System;
using System.IO;
using Xunit;

/// <summary>The story calendar: a start in a context of its own, its saves in a folder of its own.</summary>
public class JobsStoryCalendarTests
{
	/// <summary>
	/// The star won in level 1 spent on the room's first task plays the task's action, the calendar page: night
	/// falls, the story calendar shows its days, then closes and the task goes on to its reward.
	/// </summary>
	[Fact]
	public void TheFirstTasksCalendarActionShowsTheStoryCalendarThenTheTaskGoesOn()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsStoryCalendarTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 150\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\n"
			+"click Button_receive\nwait 300\nclick Node_quickTask\nwait 30\nclick Button_ok\nwait 150\nscreens\nlook storyCalendar\nwait 200\nscreens\n");
		string output=re[0];
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips storyCalendar commonColumn",output);
		Assert.Contains("storyCalendarUI(Clone)/Text_day_bg text=\"2\"\n  UIRoot/storyCalendarUI(Clone)/Text_day_fg text=\"1\"",output);
		Assert.Contains("screens: gameOuter awesomeItem trophyTips buildSpeak sceneTips commonColumn",output);
		Assert.Equal("",re[1]);
	}
}
