using System;
using System.IO;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The puzzle game: run from the start as a player runs it (a fresh save folder, the start fed the
/// player's commands from the login screen, in a context of its own), the player online as when the server is
/// reached, and the server's answers read from bytes through the game's own reading and run (BoardGamesRun).
/// </summary>
public class JobsPuzzleTests
{
	readonly ITestOutputHelper log;

	public JobsPuzzleTests(ITestOutputHelper log)
	{
		this.log=log;
	}

	/// <summary>
	/// The puzzle online: its hall entry opens its window with the shipped picture (0.00%); its play button opens the
	/// inner game with the picture's pieces in the list, each locked at its price; a tap on the first piece asks the
	/// server to unlock it; after the server's answer the inner game opened again shows it unlocked, with no error.
	/// </summary>
	[Fact]
	public void ThePuzzleOnlineOpensItsInnerGameAndUnlocksAPiece()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsPuzzleTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 1200\nonline\nentry activity_thePuzzle\nwait 60\nscreens\nlook thePuzzle\n"
			+"click g1/btn_play\nwait 60\nscreens\nlook thePuzzleInner\ncurrency 32 5\nclick g0/btn\nwait 30\nanswer 15482 i:540 i:1 i:1\nwait 30\nclick thePuzzleInnerUI(Clone)/btn_close\nwait 60\nscreens\nclick g1/btn_play\nwait 60\nlook thePuzzleInner\n");
		log.WriteLine(re[0]);

		Assert.Matches("screens: .*thePuzzle ",re[0]);
		Assert.Contains("thePuzzleUI(Clone)/sscrollview/g1/txt_percent text=\"0.00%\"",re[0]);
		Assert.Matches("screens: .*sceneTips thePuzzleInner",re[0]);
		Assert.Contains("thePuzzleInnerUI(Clone)/sscrollview/g0/img_Icon image=piece_0_0",re[0]);
		Assert.Contains("thePuzzleInnerUI(Clone)/gift_Text text=\"1/1\"",re[0]);
		Assert.Contains("answer ReReceivePuzzleGameUnlockDebrisResponse",re[0]);
		//closed, the window shows again; the inner game opened again shows the first piece unlocked (no price on it)
		string reopened=re[0].Substring(re[0].LastIndexOf("tapped UIRoot/thePuzzleUI(Clone)/sscrollview/g1/btn_play"));
		Assert.Matches("screens: (?!.*thePuzzleInner).*thePuzzle ",re[0].Substring(re[0].LastIndexOf("tapped UIRoot/thePuzzleInnerUI(Clone)/btn_close")));
		Assert.Contains("thePuzzleInnerUI(Clone)/sscrollview/g0/img_Icon image=piece_0_0",reopened);
		Assert.DoesNotContain("g0/img_piece",reopened);
		Assert.Contains("g1/img_piece/Text text=\"1\"",reopened);
		Assert.Equal("",re[1]);
	}
}
