using System;
using System.IO;
using Xunit;

/// <summary>Issue 19, job 2's seven-day gift: the start in a context of its own, its saves in a folder of its own.</summary>
public class Jobs19PartQTests
{
	/// <summary>JobsShopRun's commands in a fresh context with a fresh save folder: what the start printed, the errors logged.</summary>
	static string[] run(string commands)
	{
		return JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"Jobs19PartQTests-"+Guid.NewGuid().ToString("N")),commands,"JobsShopRun");
	}

	/// <summary>
	/// The seven-day gift: the server's pack lists of its seven days (read from bytes) put day one's event good
	/// in the shop; its activity button opens the gift (function 68601 by UI row 397), which shows the days' goods, and
	/// today's claim, once the server checks its buy, ends unpaid at the store; nothing is granted.
	/// </summary>
	[Fact]
	public void TheShopsEventGoodOpensTheSevenDayGiftAndItsBuyEndsUnpaid()
	{
		string packs="";

		for(int day=68601;day<=68607;++day)
			packs+="!resp 15335 i:"+day+" n:1 i:"+day+" b:0\n";

		string[] re=run(JobsShopRun.toHall+"!online\n"+packs+JobsShopRun.entries
			+"click Node_gold_Button_gold\nwait 60\nclick sScroll/g4/activity_Button\nwait 60\nscreens\nlook sevenDayGift\nclick Button_get\nwait 10\n!resp 15334 i:68601\nwait 30\nlook alert2\n");

		Assert.Equal("",re[1]);
		Assert.Matches("tapped UIRoot/shopUI\\(Clone\\)/sScroll/g4/activity_Button\nscreens: .* sevenDayGift",re[0]);
		Assert.Contains("sevenDayGiftUI(Clone)/bigRewardItem/Text_count text=\"3000\"",re[0]);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",re[0]);
		Assert.Equal(re[2],re[3]);
	}
}
