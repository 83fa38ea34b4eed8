using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The new level competition (issue 21, job 4): run from the start as a player runs it (JobsBoardGamesTests.start with
/// PartQRun's lines), the player online as when the server is reached, and the server's join answer (15379: the
/// function, the join time, level 1, turn 1, the player the one member, ad layer 0) read from bytes through the game's
/// own reading and run (BoardGamesRun's "answer").
/// </summary>
public class Jobs21PartQTests
{
	static string[] start(string folder,string script)
	{
		return JobsBoardGamesTests.start(folder,script,"PartQRun");
	}

	/// <summary>
	/// The new competition (its activity row opens it, no hall entry): its window, opened as the game's pop opens it,
	/// shows the join view; its way (the stops start, point_N, end) is laid out in the prefab's art, which the blank
	/// placeholder lacks: its only errors. The server's join answer joins the player: level 1 played shows the
	/// competition's panel in the level with the player first, and won adds its stars (10) to the player's score,
	/// still there on the next start.
	/// </summary>
	[Fact]
	public void TheNewCompetitionJoinedAddsStarsForAWonLevel()
	{
		string f=Path.Combine(Path.GetTempPath(),"Jobs21PartQTests-"+Guid.NewGuid().ToString("N"));
		string[] re=start(f,"wait 10\nclick bottom_Button\nwait 1200\nonline\nopen\nwait 60\nscreens\nlook newEmigratedCompetition\n"
			+"answer 15379 i:63002 l:"+DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()+" i:1 i:1 n:1 O:EmigratedCompetitionMemberData;type=1;trackId=1;rank=1 i:0\nwait 30\n"
			+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nscreens\nlook gameInnerEmigratedCompetition\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nscreens\nscore\npause\n");
		string[] again=start(f,"wait 10\nclick bottom_Button\nwait 300\nscore\n");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Matches("newEmigratedCompetition",screens[0]);
		Assert.Contains("newEmigratedCompetitionUI(Clone)/joinView/Button_join [tap]",re[0]);
		Assert.Matches("gameInnerEmigratedCompetition",screens[1]);
		Assert.Contains("emigratedCompetitionHeadList/g0/Text_rank text=\"1\"",re[0]);
		Assert.Matches("endGame .*gameInnerEmigratedCompetition",screens[2]);
		Assert.Contains("score: 10",re[0]);
		Assert.Contains("score: 10",again[0]);
		Assert.All(Regex.Split(re[1],"\n(?! )"),e=>Assert.Matches("^没有(start|end)节点$|NewEmigratedCompetitionWay..ctor",e));
	}
}

/// <summary>BoardGamesRun.commands with the competition's own lines; loaded by JobsBoardGamesTests.start into a context of its own.</summary>
public static class PartQRun
{
	/// <summary>The new competition's function id (its rows).</summary>
	const int functionId=63002;

	/// <summary>
	/// BoardGamesRun.commands(script) and beside its lines "open" (the competition's window opened as
	/// WinPopNewEmigratedCom opens it), "pause" (the player leaves the app, which saves) and "score" (the player's
	/// competition score).
	/// </summary>
	public static string[] commands(string script)
	{
		BoardGamesRun.own=(line,output)=>
		{
			if(line=="open")
				HGameUI.newEmigratedCompetition.Open(true,functionId);
			else if(line=="pause")
				GameC.main.applicationPause(true);
			else if(line=="score")
				output.WriteLine("score: "+HGameC.player.emigratedCompetition.GetEmigratedCompetitionData(functionId).curScore);
			else
				return false;

			return true;
		};

		return BoardGamesRun.commands(script);
	}
}
