using System;
using System.IO;
using Xunit;

/// <summary>
/// The Christmas gift pack (activity 9, CURSED_TREE_GIFT_PACK, its pack function 909): run from the
/// start as a player runs it, in a context of its own, with the server's answers read from bytes through the game's
/// own reading and run (JobsShopRun.commands).
/// </summary>
public class JobsChristmasPackTests
{
	/// <summary>JobsShopRun.commands in a fresh context with its saves in a fresh folder.</summary>
	static string[] run(string commands)
	{
		return JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsChristmasPackTests-"+Guid.NewGuid().ToString("N")),commands,"JobsShopRun");
	}

	/// <summary>
	/// The server's pack list of function 909 (read from bytes) puts the pack's event good last in the shop; its
	/// activity button opens the Christmas pack (function 909 by UI row 336) with its three days' rewards and its price
	/// (a buy's unpaid end is PurchaseTests'). The pack's reward: the server's charge answer for function 909 (its pack
	/// bought) shows on the open pack through its buy event (the buy hidden, day 1's receive button, days 2 and 3
	/// counting down); the tap sends the claim, and the server's claim answer for day 1 (index 0) reaches the pack
	/// through its receive event: day 1 is received.
	/// </summary>
	[Fact]
	public void TheShopsEventGoodOpensTheChristmasPackWhoseChargeOpensItsDayRewardAndTheClaimMarksIt()
	{
		string[] re=run(JobsShopRun.toHall+"!online\n!resp 15335 i:909 n:4 i:90901 i:90902 i:90903 i:90904 b:0\n"+JobsShopRun.entries+"click Node_gold_Button_gold\nwait 60\n"
			+"click sScroll/g4/activity_Button\nwait 60\nscreens\nlook christmas\n!resp 15525 i:909 b:1\nwait 30\nlook christmas\nclick day1/Button_receive\nwait 10\n!resp 15524 i:909 i:0\nwait 30\nlook christmas\n");
		string[] looks=re[0].Split("UIRoot/christmasUI(Clone):\n");

		Assert.Equal("",re[1]);
		Assert.Matches("tapped UIRoot/shopUI\\(Clone\\)/sScroll/g4/activity_Button\nscreens: .* christmas",re[0]);
		Assert.Contains("christmasUI(Clone)/day1/items/g0/upText text=\"x3000\"",looks[1]);
		Assert.Contains("christmasUI(Clone)/Text_price text=\"2.99\"",looks[1]);
		Assert.Matches("day1/Button_receive \\[tap\\]\n(.|\n)*day2/Text_time text=\"\\d",re[0]);
		Assert.DoesNotContain("Button_buy",looks[2]);
		Assert.Matches("tapped UIRoot/christmasUI\\(Clone\\)/day1/Button_receive\n(?!(.|\n)*day1/Button_receive)",re[0]);
	}
}
