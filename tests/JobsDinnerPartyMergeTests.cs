using System;
using System.IO;
using Xunit;

/// <summary>
/// The dinner party's merge (activity 514, function 790, its screen UI 451): run from the start as a
/// player runs it (JobsBoardGamesTests.start with DinnerPartyMergeRun's lines), the server's answers read from bytes
/// through the game's own reading and run (BoardGamesRun's "answer").
/// </summary>
public class JobsDinnerPartyMergeTests
{
	/// <summary>From the login screen to the hall, its activities' entries slid in one by one.</summary>
	const string toHall="wait 10\nclick bottom_Button\nwait 1500\n";

	/// <summary>
	/// The hall's entry: offline it ends at the net alert; online it enters the party's room, whose first open lays out
	/// the merge board (two pieces alike in its two cells) under the first task's hole. The auto merge tap merges them,
	/// and with the server's answer the merged piece fills the hole: the task is done, its 10 points are counted and the
	/// second task is shown; the next start (after the player left the app) shows the same.
	/// </summary>
	[Fact]
	public void TheBoardIsMergedFromTheStartAndKept()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsDinnerPartyMergeTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,toHall+"entry activity_dinnerPartyMerge\nwait 30\nscreens\nclick Button_reconnect\nonline\n"
			+"entry activity_dinnerPartyMerge\nwait 200\nlook dinnerPartyMerge\nclick Button_auto\nwait 10\nanswer 15630 i:790 n:1 n:2 i:79101 i:79101\nwait 300\n"
			+"look dinnerPartyMerge\npause\n","DinnerPartyMergeRun");
		string[] looks=re[0].Split("UIRoot/dinnerPartyMergeUI(Clone):\n");

		Assert.Matches("activityScroll/g[0-9]+/Button\nscreens: .*error",re[0]);
		Assert.Equal(2,looks[1].Split("dinnerPartyMerge/table/dinnerPartyMergeItem(Clone)/Image_diamond image=dinnerPartyMerge_item_1_1\n").Length-1);
		Assert.Contains("dinnerPartyMergeUI(Clone)/groupScoreText text=\"0/20\"",looks[1]);
		Assert.Contains("dinnerPartyMerge/taskIndexNum text=\"1/2\"",looks[1]);
		Assert.DoesNotContain("dinnerPartyMerge/table/",looks[2]);
		Assert.Contains("dinnerPartyMergeUI(Clone)/groupScoreText text=\"10/20\"",looks[2]);
		Assert.Contains("dinnerPartyMerge/taskIndexNum text=\"2/2\"",looks[2]);
		// The makeup model is a blank placeholder without its two materials: the only errors, art that is missing.
		Assert.Equal("庆功宴女主化妆材质mat_base不存在\n庆功宴女主化妆材质mat_top不存在",re[1]);

		string[] second=JobsBoardGamesTests.start(dir,toHall+"online\nentry activity_dinnerPartyMerge\nwait 200\nclick dinnerPartyMergeTaskItem/Button\nwait 60\nlook dinnerPartyMerge\n","DinnerPartyMergeRun");

		Assert.Contains("dinnerPartyMergeUI(Clone)/groupScoreText text=\"10/20\"",second[0]);
		Assert.Contains("dinnerPartyMerge/taskIndexNum text=\"2/2\"",second[0]);
		Assert.Equal(re[1],second[1]);
	}
}

/// <summary>BoardGamesRun.commands with the player's leaving the app; loaded by JobsBoardGamesTests.start into a context of its own.</summary>
public static class DinnerPartyMergeRun
{
	/// <summary>BoardGamesRun.commands(script) and beside its lines "pause" (the player leaves the app, which saves).</summary>
	public static string[] commands(string script)
	{
		BoardGamesRun.own=(line,output)=>
		{
			if(line!="pause")
				return false;

			GameC.main.applicationPause(true);
			return true;
		};

		return BoardGamesRun.commands(script);
	}
}
