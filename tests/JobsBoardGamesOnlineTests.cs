using System;
using System.IO;
using Xunit;

/// <summary>
/// The board and puzzle mini games, the parts that need the server: each run from the start as a player
/// runs it (a fresh save folder, the start fed the player's commands from the login screen, in a context of its own),
/// the player online as when the server is reached, and the server's answers read from bytes through the game's own
/// reading and run (BoardGamesRun.commands).
/// </summary>
public class JobsBoardGamesOnlineTests
{
	/// <summary>The start fed the script with its saves in a fresh folder; what it printed, then the errors logged.</summary>
	static string[] start(string script)
	{
		return JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsBoardGamesOnlineTests-"+Guid.NewGuid().ToString("N")),script);
	}

	/// <summary>
	/// Fruit slots (function 262): the limited-time town's fruit slots button opens it, its wheel with a slot for each
	/// reward (the slot of reward 1 shows its 100 coins); offline a spin ends at the net alert. Online with clovers, the
	/// spin is sent, and the server's draw (reward 1 of the wheel) runs the wheel's light over its slots to the drawn
	/// one, where the prize screen shows.
	/// </summary>
	[Fact]
	public void FruitSlotsOpenFromTheTownAndTheServersDrawReachesThePrize()
	{
		string[] re=start("wait 10\nclick bottom_Button\nwait 1850\nclick notifyUI(Clone)/Button_close\nclick Button_lte\nwait 200\nclick Node_fruitSlots/Button\nwait 60\n"
			+"look fruitSlots\nclick middle_Button_start\nwait 30\nscreens\nonline\ncurrency 10 5\nclick middle_Button_start\nwait 30\n"
			+"answer 15332 i:262 n:1 i:8 i:1 i:0 O:FruitSlotOneData\nscreens\nwait 150\nscreens\n");

		Assert.Contains("middle_gold_Text_num text=\"1\"",re[0]);
		Assert.Contains("wheel/fruitSlotsWheelItem0/itemCommon2/upText text=\"x100\"",re[0]);
		Assert.Matches("screens: .*error fruitSlots",re[0]);
		Assert.Matches("answer FruitSlotsLotteryFinishResponse\nscreens: gameOuter trophyTips fruitSlots .*\nscreens: gameOuter awesomeItem .*fruitSlots",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The picnic (activity 10, the kite): its activity info item shows on the level's enter screen (online only,
	/// as ActivityInfoListView.CheckShow asks); tapping it opens the picnic screen. Level 1 won flies the kite one step
	/// (step 1), and the picnic opened again lights the first link.
	/// </summary>
	[Fact]
	public void PicnicOpensFromTheEnterScreensKiteItem()
	{
		string[] re=start("wait 10\nclick bottom_Button\nwait 150\nonline\nclick Level_root_Button_play\nwait 60\nlook enterLevel\nscreens\nclick activityInfoItem(Clone)/btn\nwait 30\nscreens\nlook picnic\nclick Button_collect\nwait 30\nclick enterLevelUI(Clone)/root_Button_play\nwait 300\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 30\nwait 300\nscreens\nclick Button_receive\nwait 300\nscreens\nsleep 1000\nclick Level_root_Button_play\nwait 300\nlook enterLevel\nclick activityInfoItem(Clone)/btn\nwait 30\nscreens\nlook picnic\n");

		Assert.Contains("activityInfoItem(Clone)/activityInfoItemKiteCommon/Slider_progress [tap]",re[0]);
		Assert.Matches("screens: enterLevel .*picnic",re[0]);
		Assert.Contains("picnicUI(Clone)/Text_word text=\"Kite_desc\"",re[0]);
		Assert.Matches("link1_Image1 image=kite_link\n(.|\n)*screens: .*endGame(.|\n)*link1_Image1 image=kite_link_1\n",re[0]);
		Assert.Equal("",re[1]);
	}
}
