using System;
using System.IO;
using Xunit;

/// <summary>The multi-core game (match three) in the game state machine's card game state (GameState.InGame, 2).</summary>
public class JobsMultiCoreStateTests
{
	/// <summary>
	/// Match three ended from its settings: the end screen's close settles the loss and opens the level screen over
	/// the game (without the switch to the multi-core game); in the card game state its close leaves the game for the
	/// hall.
	/// </summary>
	[Fact]
	public void MatchThreeEndedFromItsSettingsGoesBackToTheHall()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsMultiCoreStateTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 150\nclick Level_root_Button_play\nwait 30\nclick Button_multiCore\nwait 60\n"
			+"click EnterLevelMultiCore/Button_play\nwait 200\nclick Button_Set\nwait 30\nclick Button_end\nwait 60\nclick endGameUI(Clone)/Button_Close\nwait 100\n"
			+"screens\nclick EnterLevelMultiCore/Button_close\nwait 300\nscreens\n");

		Assert.Contains("screens: enterLevel trophyTips buildSpeak sceneTips threeClearMain commonColumn",re[0]);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips commonColumn",re[0]);
		Assert.Equal("",re[1]);
	}
}
