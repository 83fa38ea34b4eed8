using System;
using System.IO;
using Xunit;

/// <summary>
/// The activity frame screens reached from the slots (the join display), run from the start as a
/// player runs them (BoardGamesRun's "online" line: the player online, as when the server is reached; its "entry"
/// line taps the hall's entry that shows the icon).
/// </summary>
public class JobsActivityFrameScreensTests
{
	/// <summary>BoardGamesRun.commands(script) in a fresh context with a fresh save folder: what it printed, the errors logged.</summary>
	static string[] run(string script)
	{
		return JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsActivityFrameScreensTests-"+Guid.NewGuid().ToString("N")),script);
	}

	/// <summary>
	/// The join display: online, the hall's slots entry; on their first open the slots' tutorial dialog (700) shows,
	/// and its tap joins (the slots need no join of their own), which shows the join display with the slots' two
	/// point gifts; it closes by itself once its items have flown.
	/// </summary>
	[Fact]
	public void TheSlotsFirstOpenShowsTheJoinDisplayAfterTheirDialog()
	{
		string[] re=run("wait 10\nclick bottom_Button\nwait 1800\nclick notifyUI(Clone)/Button_close\nonline\nentry activity_slot\nwait 60\nlook Main\n"
			+"click clickMask\nwait 60\nscreens\nlook joinActivityDisplayItem\nwait 300\nscreens\n");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Contains("TutorialCanvas/bottomTip(Clone)/Image/subtitle text=\"Tutorial_700\"",re[0]);
		Assert.Equal("screens: gameOuter trophyTips buildSpeak sceneTips slot joinActivityDisplayItem commonColumn",screens[0]);
		Assert.Contains("joinActivityDisplayItemUI(Clone)/itemHorizontal(Clone)/itemCommon2(Clone)/downText text=\"x200\"",re[0]);
		Assert.Equal("screens: gameOuter trophyTips buildSpeak sceneTips slot commonColumn",screens[1]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The clasps ring (sub game 942): the server names the player's ad campaign (its answer), whose keyword row picks
	/// sub game 942; on the next start the first hall after login enters the campaign play hall, which opens the ring's
	/// level 1. Its close asks to confirm the game's end.
	/// </summary>
	[Fact]
	public void TheClaspsRingOpensFromTheCampaignTheServerNames()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsActivityFrameScreensTests-"+Guid.NewGuid().ToString("N"));
		JobsCollectEventsOnlineTests.start(f,"wait 10\nclick bottom_Button\nwait 150\nonline\nanswer 15428 s:claspsRing s:x\nwait 30\npause\n");
		string[] re=JobsCollectEventsOnlineTests.start(f,"wait 10\nclick bottom_Button\nwait 300\nscreens\nlook claspsRing\nclick claspsRingUI(Clone)/Button_close\nwait 30\nscreens\n");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Equal("screens: claspsRing",screens[0]);
		Assert.Contains("claspsRingUI(Clone)/Text_title text=\"Gamenightmare_solveRings_tips01\"",re[0]);
		Assert.Equal("screens: claspsRing subGameExitConfirm",screens[1]);
		Assert.Equal("",re[1]);
	}
}
