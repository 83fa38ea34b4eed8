using System;
using System.IO;
using Xunit;

/// <summary>
/// Events the first commit sends under one name and hears under another, joined on the sender's id: the screen that
/// hears one now shows the answer. Run from the start.
/// </summary>
public class JobsEventIdsTests
{
	/// <summary>
	/// The prosperity level-up: online with level 1's 10 points, the prosperity screen from the column levels up and
	/// shows the level's reward; once received, the screen (PlayerEvent.PROSPERITY_LEVEL, sent as
	/// GameEventType.ProspertyGift) stamps the level: its special gift is offered and the next level can be shown.
	/// </summary>
	[Fact]
	public void TheProsperityLevelUpRefreshesTheProsperityScreen()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsEventIdsTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 150\nonline\ncurrency 23 10\nclick Button_open\nwait 30\nclick button_exchange\nwait 30\nclick label_up_Fronts\nwait 10\n"
			+"click Button_prosperity\nwait 300\nscreens\nclick awesomeItemUI(Clone)/Button_receive\nwait 100\nlook prosperity\n");
		Assert.Matches("screens: gameOuter functionGroup awesomeItem .*prosperity",re[0]);
		string after=re[0].Substring(re[0].IndexOf("tapped UIRoot/awesomeItemUI(Clone)/Button_receive"));
		Assert.Contains("prosperityUI(Clone)/Prosperity_scroll/g0/Text_gift2 text=\"4.99\"",after);
		Assert.Contains("prosperityUI(Clone)/Button_right [tap]",after);
		Assert.DoesNotContain("Exception",re[1]);
	}

	/// <summary>
	/// The grid task (activity 944) opened online with the server's day data: the server adds the score reward's
	/// coins (way 60) and answers the claim of score reward 0 (15683); the open screen hears the answer and shows
	/// the reward.
	/// </summary>
	[Fact]
	public void TheGridTasksScoreRewardAnswerShowsItsReward()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsEventIdsTests-"+Guid.NewGuid().ToString("N")),"wait 10\nclick bottom_Button\nwait 60\n!online\n"
			+"!resp 15685 i:944 i:0 n:0 b:0 b:1 i:6426 { n:1 i:0 n:0 n:0 n:0 i:5 i:1 }\n"
			+"wait 1340\nentry activity_gridTask\nwait 30\n!add 1 50 60\n!resp 15683 i:944 i:0\nwait 30\nscreens\nlook awesomeItem\n","JobsCollectEventsRun");

		Assert.Equal("",re[1]);
		Assert.Matches("screens: .* awesomeItem .* gridTask ",re[0]);
	}

	/// <summary>
	/// The slots (activity 46) opened online from their hall entry: the server adds the score reward's coins and answers
	/// the claim of score reward 0 (15538, sent as GameEventType.TiggerScore_Complete); the slots screen hears it
	/// (616) and shows the coins.
	/// </summary>
	[Fact]
	public void TheSlotsScoreRewardAnswerShowsItsCoins()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsEventIdsTests-"+Guid.NewGuid().ToString("N")),"wait 10\nclick bottom_Button\nwait 60\n!online\nwait 1340\n"
			+"entry activity_slot\nwait 60\nclick clickMask\nwait 300\n!add 1 50 60\n!resp 15538 i:0\nwait 30\nscreens\nlook slot\n","JobsCollectEventsRun");

		Assert.Equal("",re[1]);
		Assert.Matches("screens: gameOuter awesomeItem .* slot ",re[0]);
		Assert.Contains("slotUI(Clone)/Text_gold text=\"50\"",re[0]);
	}
}
