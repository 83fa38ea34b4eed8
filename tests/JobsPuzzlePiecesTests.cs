using System;
using System.IO;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The puzzle game: run from the start as a player runs it (a fresh save folder, the start fed the
/// player's commands from the login screen, in a context of its own), the player online as when the server is
/// reached, and the server's answers read from bytes through the game's own reading and run (BoardGamesRun).
/// </summary>
public class JobsPuzzlePiecesTests
{
	readonly ITestOutputHelper log;

	public JobsPuzzlePiecesTests(ITestOutputHelper log)
	{
		this.log=log;
	}

	/// <summary>What the start printed after the first line containing mark.</summary>
	static string after(string printed,string mark)
	{
		return printed.Substring(printed.IndexOf(mark));
	}

	/// <summary>
	/// The puzzle online, a piece unlocked by the server's answer, then dragged from the list onto the board's first
	/// piece position: it is placed there and leaves the list, with no error.
	/// </summary>
	[Fact]
	public void ThePuzzlePiecePlacedByADrag()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsPuzzlePiecesTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 1200\nonline\nentry activity_thePuzzle\nwait 60\n"
			+"click g1/btn_play\nwait 60\ncurrency 32 5\nclick g0/btn\nwait 30\nanswer 15482 i:540 i:1 i:1\nwait 30\nlook thePuzzleInner\ndrag g0/img_Icon firstpiecePos\nwait 30\nscreens\nlook thePuzzleInner\n");
		log.WriteLine(re[0]);
		//placed: the piece sits on the board, and the list moves on to the next
		string placed=re[0].Substring(re[0].LastIndexOf("dragged "));
		Assert.Contains("dragged UIRoot/thePuzzleInnerUI(Clone)/sscrollview/g0/img_Icon to UIRoot/thePuzzleInnerUI(Clone)/firstpiecePos",placed);
		Assert.Contains("thePuzzleInnerUI(Clone)/firstpiecePos/Piece0_0 image=piece_0_0",placed);
		Assert.Contains("thePuzzleInnerUI(Clone)/sscrollview/g0/img_Icon image=piece_0_1",placed);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// All four pieces unlocked (the server's answers) and dragged onto the board: all placed, the score 20 (5 a piece)
	/// and the progress past its last mark (no index past the marks' end), the list gone as the picture is finished;
	/// then its reward box opens, awesomeItem shows the reward and its close leaves the puzzle. The score, past the score
	/// reward's 10: its box claimed in the inner screen (the puzzle window hidden beneath it, as the window stack hides a
	/// parent) and the server's claim answer run shows the reward (awesomeItem); closed, the inner screen gives way to
	/// the puzzle window shown again with the score, with no error.
	/// </summary>
	[Fact]
	public void ThePuzzleAllPiecesPlacedFinishThePicture()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsPuzzlePiecesTests-"+Guid.NewGuid().ToString("N"));
		string pieces="";
		for(int i=1;i<=4;++i)
			pieces+="click g0/btn\nwait 5\nanswer 15482 i:540 i:1 i:"+i+"\nwait 30\ndrag g0/img_Icon firstpiecePos\nwait 30\n";
		string[] re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 1200\nonline\nentry activity_thePuzzle\nwait 60\n"
			+"click g1/btn_play\nwait 60\ncurrency 32 5\n"+pieces+"wait 300\nlook thePuzzleInner\nwait 300\nscreens\nlook awesomeItem\n"
			+"click awesomeItemUI(Clone)/Button_receive\nwait 60\nscreens\nlook thePuzzleInner\n"
			+"click thePuzzleInnerUI(Clone)/1/Button\nwait 5\nanswer 15481 i:540 b:1 i:20\nwait 300\nscreens\n"
			+"click awesomeItemUI(Clone)/Button_receive\nwait 60\nclick thePuzzleInnerUI(Clone)/btn_close\nwait 60\nscreens\nlook thePuzzle\n");
		string end=re[0].Substring(re[0].LastIndexOf("UIRoot/thePuzzleInnerUI(Clone):"));
		log.WriteLine(re[0]);
		Assert.Contains("thePuzzleInnerUI(Clone)/score text=\"20\"",end);
		Assert.DoesNotContain("sscrollview/g0/img_Icon",end);
		//the finished picture's reward: its box opens and awesomeItem shows the reward; its close leaves the puzzle
		Assert.Matches("screens: .*awesomeItem .*thePuzzleInner",re[0]);
		Assert.Matches("screens: gameOuter trophyTips buildSpeak sceneTips thePuzzleInner commonColumn",after(re[0],"awesomeItemUI(Clone)/Button_receive"));
		Assert.Matches("screens: gameOuter awesomeItem trophyTips buildSpeak sceneTips thePuzzleInner commonColumn",after(re[0],"answer ReReceivePuzzleGameGainRewardResponse"));
		string closed=after(re[0],"tapped UIRoot/thePuzzleInnerUI(Clone)/btn_close");
		Assert.Matches("screens: gameOuter trophyTips buildSpeak sceneTips thePuzzle commonColumn",closed);
		Assert.Contains("thePuzzleUI(Clone)/txt_Score text=\"20\"",closed);
		Assert.Equal("",re[1]);
	}
}
