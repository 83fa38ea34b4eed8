using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// The parts of the hall and main levels' jobs run later: each from the start (start/Start.cs) fed the
/// player's commands in a fresh save folder, each start in a context of its own (HallLevelsRun, as a new process).
/// </summary>
public class JobsHallLevelsMoreTests
{
	/// <summary>From the login screen to the hall, level 1 won there, and level 2 entered.</summary>
	const string toLevel2="wait 10\nclick bottom_Button\nwait 150\n"
		+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n"
		+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nclick Button_receive\nwait 300\n"
		+"sleep 1000\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n";

	/// <summary>The start fed input in a fresh context with its saves in folder; returns what it printed.</summary>
	static string start(string folder,string input)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsHallLevelsMoreTests).Assembly.Location);
			return (string)self.GetType("HallLevelsRun").GetMethod("commands").Invoke(null,new object[]{input});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsHallLevelsMoreTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// Level 2's stock drawn with no move left, the offer of five more cards costs 100 coins; paid with coins
	/// the five cards come into the stock and the level goes on (one of them drawn; the end button shows again once all
	/// are drawn); the coins paid are gone from the column, also after a second start.
	/// </summary>
	[Fact]
	public void TheOfferOfMoreCardsPaidWithCoinsAddsFiveCardsToTheStock()
	{
		string dir=folder();
		string output=start(dir,toLevel2+"click Spare/4\nwait 30\nclick Spare/5\nwait 60\nlook gameInner\n"
			+"click BottomAll_MoreCards_root_btn\nwait 120\nlook cardScene\nclick Spare/10\nwait 60\nlook cardScene\n"
			+"click Spare/10\nwait 30\nclick Spare/10\nwait 30\nclick Spare/10\nwait 30\nclick Spare/10\nwait 60\n"
			+"click BottomAll_EndGame_Button\nwait 300\nlook endGame\nclick endGameUI(Clone)/Button_Close\nwait 300\n"
			+"click enterLevelUI(Clone)/Button_close\nwait 300\nlook commonColumn\n");

		Assert.Contains("BottomAll_MoreCards_root_Coast_Coast text=\"100\"",output);
		Assert.Contains("Hand/6/rotate/clickImg/anim/Root/Card_1(Clone)/CardBg image=Card_1",output);
		Assert.Contains("endGameUI(Clone)/Button_Close [tap]",output);
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"400\"",output);
		Assert.DoesNotContain("[Error]",output);
		Assert.DoesNotContain("[Exception]",output);

		string second=start(dir,"wait 10\nclick bottom_Button\nwait 150\nlook commonColumn\n");
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"400\"",second);
	}
	/// <summary>JobsShopRun.commands(input) (the start with the server's messages read from bytes) in a fresh context.</summary>
	static string[] startOnline(string folder,string input)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsHallLevelsMoreTests).Assembly.Location);
			return (string[])self.GetType("JobsShopRun").GetMethod("commands").Invoke(null,new object[]{input});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// More cards with money: with the level gift pack the server offers (its pack list), the stock drawn with
	/// no move left shows the pack's offer beside the coins' one; it opens the pack's details, whose buy, once the
	/// server checks it, ends unpaid at the store; nothing is granted and the level goes on.
	/// </summary>
	[Fact]
	public void TheOfferOfMoreCardsWithMoneyEndsUnpaid()
	{
		string[] re=startOnline(folder(),"wait 10\nclick bottom_Button\nwait 150\n!online\n!resp 15335 i:544 n:1 i:54401 b:0\n"
			+toLevel2.Substring(toLevel2.IndexOf("click Level"))+"click Spare/4\nwait 30\nclick Spare/5\nwait 60\n"
			+"click BottomAll_GPMoreCards_btn\nwait 30\nscreens\nlook gameInnerGiftPackDetails\nclick btnBuy\nwait 10\n!resp 15334 i:54401\nwait 30\nscreens\nlook alert2\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Matches("screens: .*gameInnerGiftPackDetails",output);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",output);
		Assert.Contains("gameInnerGiftPackDetailsUI(Clone)/txtCostNum text=\"2.99\"",output);
		//level 1's coins only: nothing granted
		Assert.Equal("500",re[3]);
	}

	/// <summary>
	/// A prop used in the level: in level 2 (500 coins) a tap on the wild card buys one for 100 coins and
	/// plays it: the hand gets a sixth card (the wild one), the purchase shows, and the column shows 400 coins.
	/// </summary>
	[Fact]
	public void TheWildCardBoughtWithCoinsIsPlayedToTheHand()
	{
		string output=start(folder(),toLevel2+"look cardScene\nclick propCard_wild/PropCard\nwait 120\nscreens\nlook cardScene\nlook commonColumn\n");
		int from=output.LastIndexOf("tapped UIRoot/gameInnerUI(Clone)/propCard_wild/PropCard");

		Assert.True(from>0);
		Assert.DoesNotContain("CardRoot(Clone)/Hand/6 [tap]",output.Substring(0,from));
		Assert.Contains("CardRoot(Clone)/Hand/6 [tap]",output.Substring(from));
		Assert.Matches("screens: .*purchaseSuccess",output);
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"400\"",output.Substring(from));
		Assert.DoesNotContain("[Error]",output);
		Assert.DoesNotContain("[Exception]",output);
	}
	/// <summary>
	/// The nightmare level: function 663 is open from level 1; its script row picks nightmare 1 when a main
	/// level is won on a day with a main level lost. Level 2 lost and then won opens it: the hall's Play then opens
	/// its entry screen instead of the level screen, its play enters the nightmare's card level (1001, use type 15),
	/// won by taps on the cards; the end screen's receive leads back to the hall and the nightmare is gone (Play no longer
	/// opens its entry screen), also after a second start.
	/// </summary>
	[Fact]
	public void TheNightmareOpenedByALevelWonAfterALossIsPlayedAndWon()
	{
		string dir=folder();
		string play="sleep 1000\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n";
		string output=start(dir,toLevel2+"click Spare/4\nwait 30\nclick Spare/5\nwait 60\nclick BottomAll_EndGame_Button\nwait 300\n"
			+"click endGameUI(Clone)/Button_Close\nwait 300\nclick enterLevelUI(Clone)/Button_close\nwait 300\n"+play
			+"click Spare/4\nwait 30\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 300\nclick Button_receive\nwait 300\n"
			+"sleep 1000\nclick Level_root_Button_play\nwait 30\nscreens\nlook nightmareEnterLevel\nclick Button_play\nwait 300\nlook cardScene\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nscreens\nclick Button_receive\nwait 300\nscreens\n");

		Assert.Contains("没有匹配的噩梦",output);
		Assert.Contains("找到噩梦id:1",output);
		Assert.Matches("screens: gameOuter .*nightmareEnterLevel",output);
		Assert.Contains("nightmareEnterLevelUI(Clone)/Text_level text=\"NightmareEnterTitle\"",output);
		Assert.Contains("levelID:1001",output);
		Assert.Matches("screens: gameInner .*endGame",output.Substring(output.IndexOf("levelID:1001")));
		Assert.DoesNotContain("[Exception]",output);

		string second=start(dir,"wait 10\nclick bottom_Button\nwait 150\nclick Level_root_Button_play\nwait 30\nscreens\nlook gameOuter\n");
		Assert.Contains("Level_root_Button_play [tap]",second);
		Assert.DoesNotContain("nightmareEnterLevel",second);
	}

	/// <summary>
	/// A lost level retried from inside the level: after the fail side, the level screen's play enters level 2
	/// again (a new scene GAME while in GAME): the level scene comes back (not stuck at the loading screen), and the
	/// level is won by taps on its cards, its star added.
	/// </summary>
	[Fact]
	public void ALostLevelRetriedFromItsLevelScreenIsPlayedAgain()
	{
		string output=start(folder(),toLevel2+"click Spare/4\nwait 30\nclick Spare/5\nwait 60\nclick BottomAll_EndGame_Button\nwait 300\n"
			+"click endGameUI(Clone)/Button_Close\nwait 300\nsleep 750\nclick enterLevelUI(Clone)/root_Button_play\nwait 300\nscreens\n"
			+"click Spare/4\nwait 30\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 300\nclick Button_receive\nwait 300\nlook commonColumn\n");
		string retry=output.Substring(output.LastIndexOf("tapped UIRoot/enterLevelUI(Clone)/root_Button_play"));

		Assert.Contains("levelID:2",retry);
		Assert.Matches("screens: gameInner ",retry);
		Assert.DoesNotContain("loadScene",retry);
		Assert.Contains("Node_star_Text_num text=\"2\"",retry);
		Assert.DoesNotContain("[Error]",output);
		Assert.DoesNotContain("[Exception]",output);
	}

	/// <summary>
	/// The sheep nightmare: level 2 lost twice and then won picks nightmare 2 (level 1002, use type 18); its play
	/// shows the sheep screen over the card level, whose close opens the nightmare end screen; its close gives up
	/// back to the hall.
	/// </summary>
	[Fact]
	public void TheSheepNightmareOpensItsScreenAndItsEndScreen()
	{
		string play="sleep 1000\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n";
		string lose="click Spare/4\nwait 30\nclick Spare/5\nwait 60\nclick BottomAll_EndGame_Button\nwait 300\n"
			+"click endGameUI(Clone)/Button_Close\nwait 300\nclick enterLevelUI(Clone)/Button_close\nwait 300\n";
		string output=start(folder(),toLevel2+lose+play+lose+play
			+"click Spare/4\nwait 30\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 300\nclick Button_receive\nwait 300\n"
			+"sleep 1000\nclick Level_root_Button_play\nwait 30\nclick Button_play\nwait 300\nscreens\nclick nightmareSheepUI(Clone)/Button_close\nwait 100\n"
			+"screens\nclick nightmareEndGameUI(Clone)/Button_Close\nwait 300\nscreens\n");

		Assert.Contains("levelID:1002",output);
		Assert.Matches("screens: .*nightmareSheep",output);
		Assert.Matches("screens: .*nightmareEndGame nightmareSheep",output);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips commonColumn",output.Substring(output.LastIndexOf("nightmareEndGameUI(Clone)/Button_Close")));
		Assert.DoesNotContain("[Error]",output);
		Assert.DoesNotContain("[Exception]",output);
	}
}
