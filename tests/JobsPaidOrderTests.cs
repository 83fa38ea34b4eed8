using System;
using System.IO;
using Xunit;

/// <summary>The paid order: the start in a context of its own, its saves in a folder of its own.</summary>
public class JobsPaidOrderTests
{
	/// <summary>JobsShopRun's commands in a fresh context with a fresh save folder: what the start printed, the errors logged, the coins in the hall and at the end.</summary>
	static string[] run(string commands)
	{
		return JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsPaidOrderTests-"+Guid.NewGuid().ToString("N")),commands,"JobsShopRun");
	}

	/// <summary>
	/// A paid order of the gift pack's good 1101: the server's confirmation (read from bytes, only a test says it was paid)
	/// is taken without an error and grants nothing by itself; the server's adds of the good's reward (1101: 3000 coins
	/// and two each of items 110017 and 110023) show the purchase-success screen and the coins in the column.
	/// </summary>
	[Fact]
	public void APaidOrderOfTheGiftPacksGoodIsTakenAndTheServersGrantShowsPurchaseSuccess()
	{
		string[] re=run(JobsShopRun.toHall+"!online\n!paid 1101\nwait 30\nscreens\n!add 1 3000 0\n!add 110017 2 0\n!add 110023 2 0\nwait 30\nscreens\nlook commonColumn\n");

		Assert.Equal("",re[1]);
		Assert.Matches("\nscreens: gameOuter trophyTips .*\nscreens: .*purchaseSuccess",re[0]);
		Assert.Contains("commonColumnUI(Clone)/Node_gold_Button_gold_Text_num text=\"3000\"",re[0]);
		Assert.Equal("0",re[2]);
		Assert.Equal("3000",re[3]);
	}
}
