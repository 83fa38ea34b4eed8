using System;
using System.IO;
using Xunit;

/// <summary>The gift pack group's remaining page: the start in a context of its own, its saves in a folder of its own.</summary>
public class JobsOffersMoreTests
{
	/// <summary>
	/// The gift bag (LOLGiftPackageUI's page of function 2, UI row 47 by its activity 2): with the server's pack
	/// list at login the hall's gift pack entry opens the group on the bag's page, whose price shows, and its buy, once
	/// the server checks it, ends unpaid at the store.
	/// </summary>
	[Fact]
	public void TheGiftBagTheServerSendsShowsInTheGroupAndItsBuyEndsUnpaid()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsOffersMoreTests-"+Guid.NewGuid().ToString("N")),
			"wait 10\nclick bottom_Button\nwait 60\n!online\n!resp 15335 i:2 n:1 i:4 b:0\nwait 90\n"
			+"click activityScroll/g0/Button\nwait 60\nscreens\nlook giftPackGroup\nclick HGiftPackGroupGiftBagUILogic/buy\nwait 10\n!resp 15334 i:4\nwait 30\nlook alert2\n","JobsShopRun");

		Assert.Equal("",re[1]);
		Assert.Matches("screens: .*giftPackGroup",re[0]);
		Assert.Contains("giftBag/HGiftPackGroupGiftBagUILogic/buy [tap] text=\"2.99\"",re[0]);
		Assert.Contains("giftBag/HGiftPackGroupGiftBagUILogic/items/itemCommon0/itemCommon2/upText text=\"x3000\"",re[0]);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",re[0]);
		//nothing granted: the coins are as the hall left them
		Assert.Equal(re[2],re[3]);
	}
}
