using System;
using System.IO;
using Xunit;

/// <summary>
/// Issue 19 job 6, the new monopoly's item exchange, run from the start as a player runs it: a fresh save folder, the
/// start fed the player's commands, in a context of its own; the server's answer read from bytes through the game's own
/// reading.
/// </summary>
public class JobsMonopolyExchangeTests
{
	/// <summary>
	/// With the server, the new monopoly board's exchange opens its shop listing its goods at their score price; with
	/// the score its buy is sent, the server's answer shows what it gives, and the shop then shows it bought (its buy
	/// button gone). The only error logged is the blank start square's missing spine animation (no art here).
	/// </summary>
	[Fact]
	public void NewMonopolyExchangeBuysWithTheScore()
	{
		string folder=Path.Combine(Path.GetTempPath(),"JobsMonopolyExchangeTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(folder,"wait 10\nclick bottom_Button\nwait 1400\nonline\ncurrency 3 10\nentry activity_monopolyNew\nwait 60\n"
			+"click exchange\nwait 30\nlook exchangeShop\nclick item1/btn\nwait 10\nanswer 15725 i:1003 i:1 n:1 i:1 i:1\nwait 60\nscreens\n"
			+"click awesomeItemUI(Clone)/Button_receive\nwait 60\nlook exchangeShop\n");

		Assert.Contains("g0/item1/Text_debris text=\"x10\"\n  UIRoot/exchangeShopUI(Clone)/sScroll/g0/item1/btn [tap]\ntapped",re[0]);
		Assert.Matches("answer MonopolyNewExchangeResultResponse\nscreens: .*awesomeItem .*exchangeShop",re[0]);
		Assert.EndsWith("g0/item1/Text_debris text=\"x10\"\n",re[0]);
		Assert.DoesNotContain("Exception",re[1]);
	}
}
