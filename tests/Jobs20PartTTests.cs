using System;
using System.IO;
using Xunit;

/// <summary>Issue 20, part t: the game-to-hall pops, from the start with a fresh save folder.</summary>
public class Jobs20PartTTests
{
	/// <summary>
	/// The login's pop sequence ends when the scene part's switch actions are drained (event 676 resets winPopType),
	/// so level 1 won and back in the hall runs the game-to-hall pops (type 4): last win (row 1404), then rate us
	/// (row 2004) once it is closed.
	/// </summary>
	[Fact]
	public void AfterLevelOneTheGameToHallPopsRun()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"Jobs20PartTTests-"+Guid.NewGuid().ToString("N")),
			"wait 10\nclick bottom_Button\nwait 150\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nclick Button_receive\nwait 2400\nscreens\n"
			+"look continuousChallenge\nclick continuousChallengeUI(Clone)/Button_close\nwait 300\nscreens\nlook rateUs\n");

		Assert.Equal("",re[1]);
		Assert.Matches("tapped .*Button_receive.*\n(.*\n)*screens: .*continuousChallenge",re[0]);
		Assert.Contains("continuousChallengeUI(Clone)/Text_word text=\"Last_win_title\"",re[0]);
		Assert.Matches("tapped .*continuousChallengeUI\\(Clone\\)/Button_close\n(.*\n)*screens: .*rateUs",re[0]);
		Assert.Contains("rateUsUI(Clone)/Text_word text=\"RateUs_text\"",re[0]);
	}
}
