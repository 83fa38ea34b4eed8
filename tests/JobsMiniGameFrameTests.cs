using System;
using System.IO;
using Xunit;

/// <summary>
/// The mini-game frame the card mini games share, run from the start as a player runs it: a fresh
/// save folder, the start fed the player's commands from the login screen, in a context of its own (JobsMiniGamesOnlineRun).
/// </summary>
public class JobsMiniGameFrameTests
{
	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsMiniGameFrameTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// The sub Klondike (the campaign the server names, as in JobsMiniGamesOnlineTests): its close asks to confirm, whose skip
	/// (level 1 of sub game 943 can be skipped) passes the level: its pass reward, 100 coins, is added (awesomeItem) and
	/// the mini-game victory screen shows it. Tapped, the game is left for the sub-game level screen, whose level stops
	/// (its prefab's view: a page of two) show level 1 passed and level 2 to play; its join deals level 2.
	/// </summary>
	[Fact]
	public void SubKlondikeSkippedShowsTheVictoryScreenWithItsReward()
	{
		string f=folder();
		JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 1200\nonline\nanswer 15428 s:klondike s:x\nwait 30\npause\n","JobsMiniGamesOnlineRun");
		string[] re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 300\nclick subKlondikeInnerUI(Clone)/Button_close\nwait 30\nlook subGameExitConfirm\n"
			+"click Button_skip\nwait 60\nscreens\nlook miniGameVictory\nclick miniGameVictoryUI(Clone)/Button\nwait 300\nscreens\nlook subGameEnterLevel\n"
			+"click subGameEnterLevelUI(Clone)/Button_join\nwait 60\nscreens\n","JobsMiniGamesOnlineRun");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Contains("subGameExitConfirmUI(Clone)/Button_skip [tap]",re[0]);
		Assert.Equal("screens: awesomeItem miniGameVictory subKlondikeInner subKlondikeMask",screens[0]);
		Assert.Contains("miniGameVictoryUI(Clone)/awesomeitemSimple(Clone)/Text text=\"x100\"",re[0]);
		Assert.Equal("screens: awesomeItem subGameEnterLevel",screens[1]);
		Assert.Contains("subGameEnterLevelUI(Clone)/content/pageView_1/point1/Button_level [tap, off]",re[0]);
		Assert.Contains("subGameEnterLevelUI(Clone)/content/pageView_1/point2/Button_level [tap]\n",re[0]);
		Assert.Contains("subGameEnterLevelUI(Clone)/Text_collect text=\"1/2\"",re[0]);
		Assert.Matches("screens: .*subKlondikeInner",screens[2]);
		Assert.Equal("",re[1]);
	}
}
