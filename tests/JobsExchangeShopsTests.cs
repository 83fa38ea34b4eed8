using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The exchange shops, run from the start as a player runs them: a fresh save folder, the start fed the
/// player's commands, in a context of its own; the server's answers read from bytes through the game's own reading.
/// </summary>
public class JobsExchangeShopsTests
{
	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsExchangeShopsTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// The excavate maze's prop shop (function 920): with none of the prop, its slot opens the shop, offline at the net
	/// alert; online the shop lists the prop's pack (the operations pack 92010 the server lists) at its coin price; with
	/// the coins its buy is sent, and the server's answer counts it: the shop closes and, opened again, shows it sold out.
	/// </summary>
	[Fact]
	public void ExcavateMazePropShopBuysThePropPackWithCoins()
	{
		const string prop="click excavateMazeProp_1/Button\nwait 30\nscreens\n";
		string[] re=JobsBoardGamesTests.start(folder(),"wait 10\nclick bottom_Button\nwait 1050\nentry activity_excavateMaze\nwait 100\nclick noviceUI(Clone)\nwait 30\n"+prop
			+"click Button_reconnect\nwait 10\nonline\ncurrency 1 100\nanswer 15335 i:92010 n:1 i:92010 b:0\n"+prop+"look miniGamePropShop\n"
			+"click Button_buy\nwait 10\nanswer 15336 i:92010 i:1 l:1\nwait 30\nscreens\n"+prop+"look miniGamePropShop\n");

		Assert.Contains("excavateMazeProp_1/Button\nscreens: gameOuter trophyTips error buildSpeak",re[0]);
		Assert.Contains("threeClearShopItem(Clone)/Button_buy [tap] text=\"100\"",re[0]);
		Assert.Contains("threeClearShopItem(Clone)/itemCommon1_1/downText text=\"x1\"",re[0]);
		Assert.Matches("answer FuncRefreshOperationsActivity1Response\nscreens: (?!.*miniGamePropShop)",re[0]);
		Assert.Contains("threeClearShopItem(Clone)/Text_sellOut text=\"ThreeClear_soldout\"",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The banquet's debris exchange shop (activity 476, function 677): online, with the banquet's two tasks done for two
	/// of its tokens, the banquet opens the shop with its goods at their token price; the exchange counts the tokens and
	/// is sent, and the server's answer shows the goods taken. On the next start the banquet, its tasks done, opens again.
	/// </summary>
	[Fact]
	public void BanquetDebrisShopBuysWithTheBanquetTokens()
	{
		const string task="click tasks/btnTask(Clone)/Button\nwait 30\nclick banquetUI(Clone)/btnTaskOk_Free\nwait 300\n";
		string dir=folder();
		string[] re=JobsBoardGamesTests.start(dir,JobsShopRun.toHall+JobsShopRun.entries+"wait 100\nonline\nanswer 15603 i:677 l:10\nentry activity_dinnerParty\nwait 300\n"
			+task+task+"screens\nlook debrisExchangeShop\nclick Button_buy\nwait 10\nclick Button_yes\nwait 10\nanswer 15578 i:1 i:1\nwait 30\nlook debrisExchangeShop\n");
		string bought=re[0].Substring(re[0].IndexOf("answer DebrisExchangeShopBuyResultResponse"));

		Assert.Matches("btnTaskOk_Free\nscreens: .*banquet debrisExchangeShop",re[0]);
		Assert.Contains("sScroll/g0/Button_buy [tap] text=\"FragShop_exchange\"\n  UIRoot/debrisExchangeShopUI(Clone)/sScroll/g0/Text_debris text=\"x1\"",re[0]);
		Assert.Contains("debrisExchangeShopUI(Clone)/Text_exchangeNum text=\"1/1\"",bought);
		Assert.Contains("sScroll/g0/Text_limit text=\"1/1\"",bought);
		Assert.DoesNotContain("Button_buy",bought);
		// The banquet's makeup model is a blank placeholder without its two materials: art that is missing.
		Assert.Equal("",Regex.Replace(re[1],"庆功宴女主化妆材质mat_(base|top)不存在\n?",""));

		// A second start: the banquet, its tasks all done, is entered again with the tokens kept and its shop.
		re=JobsBoardGamesTests.start(dir,JobsShopRun.toHall+JobsShopRun.entries+"wait 100\nonline\nentry activity_dinnerParty\nwait 300\nscreens\nlook banquet\n");
		Assert.Matches("screens: .*banquet debrisExchangeShop",re[0]);
		Assert.Contains("commonResourceColumnItem2(Clone)/Text_num text=\"8\"",re[0]);
		Assert.Equal("",Regex.Replace(re[1],"庆功宴女主化妆材质mat_(base|top)不存在\n?",""));
	}
}
