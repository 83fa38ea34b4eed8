using System;
using System.IO;
using Xunit;

/// <summary>
/// Issue 22 job 8, the dream florist's pass (activity and function 4760, its screen UI 476): run from the start as a
/// player runs it, in a context of its own, with the server's answers read from bytes through the game's own reading
/// and run (BoardGamesRun.commands).
/// </summary>
public class Jobs22PartSTests
{
	/// <summary>BoardGamesRun.commands from the start with its saves in a fresh folder (JobsBoardGamesTests.start).</summary>
	static string[] run(string commands)
	{
		return JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"Jobs22PartSTests-"+Guid.NewGuid().ToString("N")),commands);
	}

	/// <summary>
	/// The florist's pass from its hall entry: offline it ends at the net alert; online its screen opens on the pass's
	/// stage and its flower book lists the florist's flower with its pass points.
	/// </summary>
	[Fact]
	public void ThePassOpensFromItsHallEntry()
	{
		string[] re=run("wait 10\nclick bottom_Button\nwait 1400\nentry activity_dreamFloristBP\nwait 30\nscreens\nclick Button_reconnect\n"
			+"online\nentry activity_dreamFloristBP\nwait 60\nscreens\nlook dreamFloristBP\nclick Button_handbook\nwait 30\nlook dreamFloristBP\n");

		Assert.Matches("activityScroll/g[0-9]+/Button\nscreens: .*error",re[0]);
		Assert.Matches("screens: .*dreamFloristBP",re[0]);
		Assert.Contains("dreamFloristBPUI(Clone)/activityBattlePassTopView/stageText text=\"1\"",re[0]);
		Assert.Contains("dreamFloristBPUI(Clone)/sScroll/g0/Text_name text=\"Flower_1\"",re[0]);
		Assert.Contains("dreamFloristBPUI(Clone)/sScroll/g0/Text_score text=\"5\"",re[0]);
		Assert.Equal("",re[1]);
	}
}
