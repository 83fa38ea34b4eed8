using System;
using System.IO;
using Xunit;

/// <summary>The offers not yet reached: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsBundleGrowthFundTests
{
	/// <summary>The runner's commands (BoardGamesRun's unless named) from the start with a fresh save folder (JobsBoardGamesTests.start).</summary>
	static string[] run(string commands,string runner="BoardGamesRun")
	{
		return JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsBundleGrowthFundTests-"+Guid.NewGuid().ToString("N")),commands,runner);
	}

	/// <summary>
	/// The three-item bundle (bundle3): the monopoly's roll whose answer (read from bytes) counts a finished loop shows
	/// the loop's reward in it (the answer's reward 0: no items); its middle button closes it.
	/// </summary>
	[Fact]
	public void AMonopolyLoopFinishedShowsTheBundleAndItsMiddleButtonClosesIt()
	{
		string[] re=run("wait 10\nclick bottom_Button\nwait 1400\nonline\ncurrency 21 5\nentry activity_monopoly\nwait 60\n"
			+"answer 15468 n:3 O:MillionaireCubeData;x=0;y=0;modelType=1;funcType=1 O:MillionaireCubeData;x=1;y=0;modelType=1;funcType=1 O:MillionaireCubeData;x=2;y=0;modelType=1;funcType=1 i:1\n"
			+"wait 60\nclick Button_dice\nwait 30\nanswer 15467 i:2 L:2 O:MonoplyData;position=2;accPoints=10;currTaskId=1;loopAccNum=1\nwait 300\nscreens\nlook bundle3\n"
			+"click Button_middle_Button\nwait 30\nscreens\n");

		Assert.Equal("",re[1]);
		Assert.Matches("screens: .*monopoly bundle3",re[0]);
		Assert.Contains("bundle3UI(Clone)/Button_middle_Button",re[0]);
		Assert.Matches("tapped .*Button_middle_Button\nscreens: (?!.*bundle3)",re[0]);
	}

	/// <summary>
	/// The growth fund, a tab of the gift pack group: the server's player data has its event slot (JobsCollectEventsOnlineRun's "hunt")
	/// and the server's answer opens event 250 (read from bytes); on the next start the hall's gift pack entry (function
	/// 24) opens the group on the fund's tab (its good's price, its reward of two items), and its buy, online, ends
	/// unpaid at alert2. With the server's paid order of the fund's good (type 20, as StorePart marks it bought), the
	/// fund stays in the group without its event, its buy button gone, and its level-1 reward is claimed: coins 0 to
	/// 1000.
	/// </summary>
	[Fact]
	public void TheGrowthFundTabOfTheGiftPackGroupShowsItsRewardAndItsBuyEndsUnpaid()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsBundleGrowthFundTests-"+Guid.NewGuid().ToString("N"));
		JobsCollectEventsOnlineTests.start(f,"wait 10\nclick bottom_Button\nwait 150\nhunt 250\nonline\nanswer 15345 i:250 i:250 l:"+DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()+" i:1 b:1 n:0\nwait 30\npause\n");
		string[] re=JobsCollectEventsOnlineTests.start(f,"wait 10\nclick bottom_Button\nwait 1200\nonline\nscreens\nlook gameOuter\n"
			+"click activityScroll/g0/Button\nwait 60\nscreens\nlook giftPackGroup\nclick HGiftPackGroupGrowthFundUILogic/Button\nwait 30\nscreens\nlook alert2\n");

		Assert.Equal("",re[1]);
		Assert.Matches("tapped .*activityScroll/g0/Button\nscreens: .*giftPackGroup",re[0]);
		Assert.Contains("HGiftPackGroupGrowthFundUILogic/sScroll/g0/gold_num text=\"1000\"",re[0]);
		Assert.Contains("HGiftPackGroupGrowthFundUILogic/Button [tap] text=\"9.99\"",re[0]);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",re[0]);

		re=run("wait 10\nclick bottom_Button\nwait 60\n!online\n!paid 2501\nwait 1200\nclick activityScroll/g0/Button\nwait 60\nlook giftPackGroup\n"
			+"click HGiftPackGroupGrowthFundUILogic/sScroll/g0/Button\nwait 30\nlook giftPackGroup\n","JobsShopRun");
		Assert.Equal("",re[1]);
		Assert.DoesNotContain("HGiftPackGroupGrowthFundUILogic/Button [tap]",re[0]);
		Assert.Matches("Button_gold_text text=\"0\"\n(.*\n)*tapped .*sScroll/g0/Button\n(.*\n)*.*Button_gold_text text=\"1000\"",re[0]);
	}
}
