using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The new level competition: run from the start as a player runs it (JobsBoardGamesTests.start with
/// NewCompetitionRun's lines), the player online as when the server is reached, and the server's join answer (15379: the
/// function, the join time, level 1, turn 1, the player the one member, ad layer 0) read from bytes through the game's
/// own reading and run (BoardGamesRun's "answer").
/// </summary>
public class JobsNewCompetitionTests
{
	static string[] start(string folder,string script)
	{
		return JobsBoardGamesTests.start(folder,script,"NewCompetitionRun");
	}

	/// <summary>
	/// The new competition (its activity row opens it, no hall entry): its window, opened as the game's pop opens it,
	/// shows the join view. The server's join answer joins the player: the window shows the track (the stops start,
	/// point_1..5, end: 5 points, 20 of the 100 score each) with the player's marker at its start; level 1 played
	/// shows the competition's panel in the level with the player first, and won adds its stars (10) to the player's
	/// score, still there on the next start, where the window opened again walks the marker to the first point.
	/// </summary>
	[Fact]
	public void TheNewCompetitionJoinedAddsStarsForAWonLevel()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsNewCompetitionTests-"+Guid.NewGuid().ToString("N"));
		string[] re=start(f,"wait 10\nclick bottom_Button\nwait 1200\nonline\nopen\nwait 60\nscreens\nlook newEmigratedCompetition\n"
			+"answer 15379 i:63002 l:"+DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()+" i:1 i:1 n:1 O:EmigratedCompetitionMemberData;type=1;trackId=1;rank=1 i:0\nwait 30\nmarker newEmigratedCompetition\n"
			+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nscreens\nlook gameInnerEmigratedCompetition\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nscreens\nscore\npause\n");
		string[] again=start(f,"wait 10\nclick bottom_Button\nwait 300\nscore\nonline\nopen\nwait 100\nmarker newEmigratedCompetition\nlook newEmigratedCompetition\n");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Matches("newEmigratedCompetition",screens[0]);
		Assert.Contains("newEmigratedCompetitionUI(Clone)/joinView/Button_join [tap]",re[0]);
		Assert.Contains("marker at start",re[0]);
		Assert.Matches("gameInnerEmigratedCompetition",screens[1]);
		Assert.Contains("emigratedCompetitionHeadList/g0/Text_rank text=\"1\"",re[0]);
		Assert.Matches("endGame .*gameInnerEmigratedCompetition",screens[2]);
		Assert.Contains("score: 10",re[0]);
		Assert.Contains("score: 10",again[0]);
		Assert.Contains("marker at point_1",again[0]);
		Assert.Contains("newEmigratedCompetitionUI(Clone)/Text_score text=\"My Score 10\"",again[0]);
		Assert.Equal("",re[1]);
		Assert.Equal("",again[1]);
	}
}

/// <summary>BoardGamesRun.commands with the competition's own lines; loaded by JobsBoardGamesTests.start into a context of its own.</summary>
public static class NewCompetitionRun
{
	/// <summary>The new competition's function id (its rows).</summary>
	const int functionId=63002;

	/// <summary>
	/// BoardGamesRun.commands(script) and beside its lines "open" (the competition's window opened as
	/// WinPopNewEmigratedCom opens it), "pause" (the player leaves the app, which saves), "score" (the player's
	/// competition score) and "marker SCREEN" (the stop of that competition screen's way where the player's marker stands).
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
			else if(line.StartsWith("marker "))
				marker(output,((UILogicBase)typeof(HGameUI).GetField(line.Substring(7)).GetValue(null)).gameObject.transform);
			else
				return false;

			return true;
		};

		return BoardGamesRun.commands(script);
	}

	/// <summary>The stop of the screen's way where the player's marker stands (the code moves the marker to its stop's position).</summary>
	static void marker(StringWriter output,Transform screen)
	{
		Transform way=null;
		Transform marker=null;

		foreach(Transform t in screen.GetComponentsInChildren<Transform>())
		{
			if(t.name=="way")
				way=t;
			else if(t.name=="playerPrefab(Clone)")
				marker=t;
		}

		foreach(Transform stop in way)
		{
			if(stop.localPosition==marker.localPosition)
			{
				output.WriteLine("marker at "+stop.name);
				return;
			}
		}
	}
}
