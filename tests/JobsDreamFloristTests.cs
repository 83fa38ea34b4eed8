using System;
using System.IO;
using Xunit;

/// <summary>
/// The dream florist (activity and function 4480, its screen UI 448): run from the start as a player
/// runs it, in a context of its own, with the server's answers read from bytes through the game's own reading and run
/// (BoardGamesRun.commands).
/// </summary>
public class JobsDreamFloristTests
{
	/// <summary>BoardGamesRun.commands from the start with its saves in a fresh folder (JobsBoardGamesTests.start).</summary>
	static string[] run(string commands)
	{
		return JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsDreamFloristTests-"+Guid.NewGuid().ToString("N")),commands);
	}

	/// <summary>
	/// The dream florist's hall entry: offline it ends at the net alert; online its screen opens on its orders and its water; the tally clerk (Button_phone) opens the
	/// three orders, the water button the water shop (5 drops for 100 gold).
	/// </summary>
	[Fact]
	public void TheDreamFloristOpensFromItsHallEntry()
	{
		string[] re=run("wait 10\nclick bottom_Button\nwait 1400\nentry activity_dreamFlorist\nwait 30\nscreens\nclick Button_reconnect\n"
			+"online\nentry activity_dreamFlorist\nwait 60\nscreens\nlook dreamFlorist\nclick Button_phone\nwait 30\nscreens\nlook dreamFloristOrder\nclick dreamFloristOrderUI(Clone)/Button_close\nwait 30\nclick waterResourceColumnItem/Button\nwait 30\nscreens\nlook dreamFloristWaterShop\nclick dreamFloristWaterShop(Clone)/Button_buy\nwait 30\nscreens\n");

		Assert.Matches("activityScroll/g[0-9]+/Button\nscreens: .*error",re[0]);
		Assert.Contains("dreamFloristUI(Clone)/1/Text_number text=\"10\"",re[0]);
		Assert.Contains("dreamFloristUI(Clone)/waterResourceColumnItem/Button [tap]",re[0]);
		Assert.Matches("screens: .*dreamFlorist dreamFloristOrder",re[0]);
		Assert.Contains("dreamFloristOrderUI(Clone)/sScroll/g2/Button_item [tap]",re[0]);
		Assert.Contains("dreamFloristWaterShop(Clone)/dreamFloristItem/text text=\"x5\"",re[0]);
		Assert.Contains("dreamFloristWaterShop(Clone)/Text_buy text=\"100\"",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The server's order refresh (read from bytes) gives the first slot order 1 (one flower); chosen in the orders
	/// screen it shows its flower wanted (0/1) and the gold that makes up for it (x10).
	/// </summary>
	[Fact]
	public void TheServersOrderShowsAndIsChecked()
	{
		string[] re=run("wait 10\nclick bottom_Button\nwait 1400\nonline\nentry activity_dreamFlorist\nwait 60\nanswer 15622 i:4480 n:1 i:0 O:DreamFloristOrderData;orderId=1\nwait 30\nlook dreamFlorist\n"
			+"click Button_phone\nwait 30\nlook dreamFloristOrder\nclick sScroll/g0/Button_item\nwait 30\nlook dreamFloristOrder\nclick dreamFloristOrderUI(Clone)/Button_complete\nwait 30\nscreens\n");

		Assert.Contains("answer DreamFloristOrderRefreshResponse",re[0]);
		Assert.Contains("dreamFloristOrderUI(Clone)/needScroll/g0/text text=\"0/1\"",re[0]);
		Assert.Contains("dreamFloristOrderUI(Clone)/repairItem/text text=\"x10\"",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// A pot planted and grown: the seed the server granted is planted from the pot's flower disc (the pot and the disc laid
	/// out from the screen's view; the screen takes a tap 100 ms of real time after the last), the server's planting
	/// answer starts the flower's countdown, three drops of water make it bloom, so the harvest button turns on; after a
	/// second start the grown pot is still ready to harvest.
	/// </summary>
	[Fact]
	public void APotIsPlantedAndGrownAndKept()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsDreamFloristTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 1400\n!online\n!add 44805 1 0\n!add 44802 3 0\nentry activity_dreamFlorist\nwait 60\n"
			+"click potRoot/pot1/Button_item\nwait 150\nlook dreamFlorist\nclick flowerDisc/flower1/Button_item\nwait 30\n!resp 15623 i:4480 i:1 i:44805\nwait 60\nlook dreamFlorist\n"
			+"click pot1/Button_water\nwait 30\n!resp 15626 i:4480 i:1 i:3 l:0\nwait 90\nlook dreamFlorist\n","JobsCollectEventsRun");
		string[] looks=re[0].Split("UIRoot/dreamFloristUI(Clone):\n");

		Assert.Contains("flowerDisc/flower1/Text_seedNum text=\"1\"",looks[1]);
		Assert.Matches("potRoot/dreamFloristPotItem_w/Text_countDown text=\"0[23]:[0-9][0-9]\"",looks[2]);
		Assert.Contains("potRoot/dreamFloristPotItem_w/Text_water text=\"3\"",looks[2]);
		Assert.Contains("dreamFloristUI(Clone)/Button_reap [tap, off]",looks[2]);
		Assert.Contains("dreamFloristUI(Clone)/Button_reap [tap]\n",looks[3]);
		Assert.Equal("",re[1]);

		string[] second=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 1400\n!online\nentry activity_dreamFlorist\nwait 60\nlook dreamFlorist\n","JobsCollectEventsRun");

		Assert.Contains("dreamFloristUI(Clone)/Button_reap [tap]\n",second[0]);
		Assert.Equal("",second[1]);
	}
}
