using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs of the shop, offers and purchases, run from the start as a player runs them: a fresh save folder, the start fed
/// the player's commands. Each run has a context of its own (fresh static state, as a new process).
/// </summary>
public class JobsShopTests
{
	/// <summary>JobsShopRun.method(args) in a fresh context whose saves go to folder.</summary>
	static object run(string folder,string method,params object[] args)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsShopTests).Assembly.Location);
			return self.GetType("JobsShopRun").GetMethod(method).Invoke(null,args);
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsShopTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// The currency column's gold button opens the shop, which lists its goods; a buy with money goes on only
	/// online (offline the shop stays as it is, no alert), and connected it ends unpaid at the store; nothing is granted.
	/// In level 2, the stock drawn and the coins of level 1 all paid for more cards, the offer of more cards the coins
	/// don't cover opens the same shop, whose buy ends unpaid too.
	/// </summary>
	[Fact]
	public void TheColumnsGoldButtonOpensTheShopAndABuyEndsUnpaid()
	{
		string[] re=(string[])run(folder(),"commands",JobsShopRun.toHall+"click Node_gold_Button_gold\nwait 60\nscreens\nlook shop\n"
			+"click sScroll/g0/gold_gold1/Button\nwait 10\nscreens\n!online\nclick sScroll/g0/gold_gold1/Button\nwait 30\nlook alert2\n"
			+"click alert2UI(Clone)/Button_yes\nwait 10\nclick shopUI(Clone)/Button_close\nwait 30\n"+level1+"sleep 1000\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n"
			+"click Spare/4\nwait 30\nclick Spare/5\nwait 60\n"+moreCards(10)+moreCards(15)+moreCards(20)+moreCards(25)+moreCards(30)
			+"click BottomAll_MoreCards_root_btn\nwait 120\nscreens\nlook shop\nclick sScroll/g0/gold_gold1/Button\nwait 30\nlook alert2\n");
		string output=re[0];
		string inLevel=output.Substring(output.LastIndexOf("tapped UIRoot/gameInnerUI(Clone)/BottomAll_MoreCards/BottomAll_MoreCards_root_btn"));

		Assert.Equal("",re[1]);
		Assert.Contains("tapped UIRoot/commonColumnUI(Clone)/Node_gold_Button_gold",output);
		Assert.Contains("screens: gameOuter shop",output);
		Assert.Contains("sScroll/g0/gold_gold1/gold_gold_Text_name text=\"1,200\"",output);
		Assert.Contains("sScroll/g3/gold_gold2/gold_gold_Text_name text=\"5,500\"",output);
		Assert.Contains("gold_gold1/Button\nscreens: gameOuter shop trophyTips buildSpeak sceneTips commonColumn\n",output);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",output);
		Assert.Matches("screens: gameInner shop ",inLevel);
		Assert.Contains("sScroll/g3/gold_gold2/gold_gold_Text_name text=\"5,500\"",inLevel);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",inLevel);
		//nothing granted: the coins of level 1 are all paid for more cards
		Assert.Equal("0",re[3]);
	}

	/// <summary>Level 1 from the hall, won by taps on its cards, and back to the hall from the end screen.</summary>
	const string level1="click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n"
		+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nclick Button_receive\nwait 300\n";

	/// <summary>The offer of more cards paid with 100 coins, and the five cards it brings drawn (the top one, named top).</summary>
	static string moreCards(int top)
	{
		return "click BottomAll_MoreCards_root_btn\nwait 120\n"+string.Concat(Enumerable.Repeat("click Spare/"+top+"\nwait 30\n",5));
	}

	/// <summary>
	/// The pro pass's hall entry ends offline at the offline alert. Connected, the entry opens the pass; with
	/// the stars the server counts, the free track's first stage is claimed (the claim's request, then the server's
	/// answer and the items it adds, shown), the recommendation follows, and from it the pass shop, whose VIP buy, once
	/// the server checks it, ends unpaid at the store; the pass's details open from the shop.
	/// </summary>
	[Fact]
	public void TheProPassFreeTrackIsClaimedAndItsVipBuyEndsUnpaid()
	{
		string[] re=(string[])run(folder(),"commands",JobsShopRun.toHall+"click battlePassPro/Button\nwait 10\nscreens\nclick Button_reconnect\nwait 5\n"
			+"!online\n!resp 15693 i:539 l:15\n!resp 15335 i:5391 n:1 i:5391 b:0\n!resp 15335 i:5392 n:1 i:5392 b:0\n!resp 15335 i:5393 n:1 i:5393 b:0\n"
			+"click battlePassPro/Button\nwait 30\nlook battlePassPro\nclick ScrollStage/g0/freePass/Button\nwait 10\n"
			+"!add 110017 1 44\n!resp 15690 i:539 i:1 i:0\nwait 30\nlook awesomeItem\nclick Button_receive\nwait 60\nscreens\n"
			+"click Button_unlock\nwait 30\nlook battlePassProShop\nclick goldPassItem/Button_help\nwait 30\nscreens\nclick battlePassProDetailsUI(Clone)/Button_close\nwait 30\n"
			+"click goldPassItem/Button_buy\nwait 10\n!resp 15334 i:5391\nwait 30\nscreens\nlook alert2\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		//offline the entry shows the offline alert
		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/battlePassPro/Button\nscreens: .*error",output);
		Assert.Contains("battlePassProUI(Clone)/ScrollStage/g0/freePass/Text_num text=\"x100\"",output);
		Assert.Contains("UIRoot/awesomeItemUI(Clone)/Button_receive [tap]",output);
		Assert.Matches("screens: .*battlePassProRecommend",output);
		Assert.Contains("battlePassProShopUI(Clone)/goldPassItem/Button_buy [tap] text=\"4.99\"",output);
		Assert.Matches("screens: .*battlePassProDetails",output);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",output);
	}

	/// <summary>The player's commands that play level 1 from the hall and win it.</summary>
	const string winLevel1="click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\n";

	/// <summary>
	/// The saving pot the server gives fills from a won level, and the piggy bank a paid purchase (the test's
	/// own call, as the server confirms it) opens saves its share of the level's coins; both are kept for the next
	/// start. There the pot's hall entry ends offline at the offline alert; connected, it shows what the level saved
	/// and its buy ends unpaid at the store. The piggy bank's hall entry shows its coins and bet, its info the help.
	/// </summary>
	[Fact]
	public void ThePotAndThePiggyBankFillFromALevelAndThePotsBuyEndsUnpaid()
	{
		string dir=folder();
		run(dir,"commands",JobsShopRun.toHall+"!online\n!resp 15686 i:945 i:1 l:0 l:0\n!paid 1001\n"+winLevel1);
		string[] re=(string[])run(dir,"commands",JobsShopRun.toHall+"click activityScrollRight/g0/activityItem/Button\nwait 30\nscreens\nclick Button_reconnect\nwait 5\n"
			+"!online\nclick activityScrollRight/g0/activityItem/Button\nwait 90\nlook pigSavingPot\nclick Button_buy\nwait 30\nlook alert2\n"
			+"click alert2UI(Clone)/Button_yes\nwait 10\nclick pigSavingPotUI(Clone)/Button_close\nwait 30\n"
			+JobsShopRun.entries+"entry activity_piggyBank\nwait 60\nlook piggyBank\nclick Button_info\nwait 30\nlook pigInfo\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/activityScrollRight/g0/activityItem/Button\nscreens: .*error",output);
		Assert.Contains("pigSavingPotUI(Clone)/Text_save text=\"100\"",output);
		Assert.Contains("pigSavingPotUI(Clone)/Text_goldMax text=\"1000\"",output);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",output);
		//the piggy bank: 500 from its purchase, 20% of the level's 500 coins
		Assert.Contains("piggyBankUI(Clone)/gold_num text=\"600\"",output);
		Assert.Contains("piggyBankUI(Clone)/text_bet text=\"+20%\"",output);
		Assert.Contains("pigInfoUI(Clone)/desc_word text=\"Piggy_help_tips\"",output);
	}

	/// <summary>
	/// A buy with coins: the server's pack list at login gives the gift pack group a coin pack. Without the coins
	/// its buy opens the shop; with them (the server's coins) the buy is sent, and the server's answer, its buy count,
	/// shows the pack sold out.
	/// </summary>
	[Fact]
	public void TheGiftPackGroupsCoinPackIsBoughtAndTheServersCountShowsItSoldOut()
	{
		string[] re=(string[])run(folder(),"commands","wait 10\nclick bottom_Button\nwait 60\n!online\n!resp 15335 i:60013 n:1 i:3 b:0\nwait 90\n"
			+"click activityScroll/g0/Button\nwait 60\nlook giftPackGroup\nclick HGiftPackGroupGiftPackage1UILogic/Button_Button\nwait 30\nscreens\n"
			+"click shopUI(Clone)/Button_close\nwait 30\n!add 1 500 0\nwait 30\nclick HGiftPackGroupGiftPackage1UILogic/Button_Button\nwait 10\n"
			+"!resp 15336 i:3 i:1 l:0\nwait 30\nlook giftPackGroup\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Contains("HGiftPackGroupGiftPackage1UILogic/Button_Text text=\"300\"",output);
		Assert.Matches("Button_Button\nscreens: .*shop",output);
		Assert.Contains("HGiftPackGroupGiftPackage1UILogic/Node_gold_Text_num text=\"500\"",output);
		Assert.Contains("HGiftPackGroupGiftPackage1UILogic/Button_Text_revertTime text=\"Activity_package2\"",output);
	}

	/// <summary>
	/// The cycle gift and the special shop: with the cycle gift the server sends, the hall's gift button opens it
	/// and its buy ends unpaid; with the special shop's pack list at login, its activity's hall entry opens its window
	/// and the pack's buy, once the server checks it, ends unpaid.
	/// </summary>
	[Fact]
	public void TheCycleGiftAndTheSpecialShopOpenFromTheHallAndTheirBuysEndUnpaid()
	{
		string[] re=(string[])run(folder(),"commands","wait 10\nclick bottom_Button\nwait 60\n!online\n!resp 15335 i:8101 n:1 i:8101 b:0\n"+JobsShopRun.entries
			+"entry activity_speciallyShop\nwait 60\nlook speciallyShop\nclick sScrollView/g0/Button\nwait 10\n!resp 15334 i:8101\nwait 30\nlook alert2\nclick alert2UI(Clone)/Button_yes\n"
			+"click speciallyShopUI(Clone)/Button_close\nwait 30\n!periodic 7001 1\nwait 30\nclick cycleGiftItem/Button\nwait 60\nlook cycleGift\nclick btnBuy\nwait 30\nlook alert2\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Contains("speciallyShopUI(Clone)/sScrollView/g0/moneyText text=\"3.99\"",output);
		Assert.Contains("speciallyShopUI(Clone)/sScrollView/g0/after_gold text=\"4,000\"",output);
		Assert.Contains("cycleGiftUI(Clone)/cycleItem0/downText text=\"x2000\"",output);
		Assert.Contains("cycleGiftUI(Clone)/discount text=\"50%\"",output);
		Assert.Equal(2,System.Text.RegularExpressions.Regex.Matches(output,"alert2UI\\(Clone\\)/Text_word1 text=\"PurchasingUnavailable\"").Count);
	}

	/// <summary>
	/// The limited gift: the special shop's activity names its limited gift, whose pack the server sends. The
	/// special shop's window closed in the hall a second time offers the limited gift (after the first login's notices
	/// and monthly sign-in), whose buy, once the server checks it, ends unpaid at the store.
	/// </summary>
	[Fact]
	public void TheLimitedGiftFollowsTheSpecialShopsSecondVisitAndItsBuyEndsUnpaid()
	{
		string[] re=(string[])run(folder(),"commands","wait 10\nclick bottom_Button\nwait 60\n!online\n!resp 15335 i:8101 n:1 i:8101 b:0\n"
			+"!resp 15335 i:8102 n:1 i:8102 b:0\n"+JobsShopRun.entries+"entry activity_speciallyShop\nwait 60\nclick speciallyShopUI(Clone)/Button_close\nwait 60\nscreens\n"
			+"entry activity_speciallyShop\nwait 60\nclick speciallyShopUI(Clone)/Button_close\nwait 90\nclick notifyUI(Clone)/Button_close\nwait 200\nclick signInUI(Clone)/Button_close\nwait 30\nscreens\nlook limitGift\n"
			+"click limitGiftUI(Clone)/Button_buy\nwait 10\n!resp 15334 i:8102\nwait 30\nlook alert2\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Matches("Button_close\nscreens: (?!.*limitGift)",output);
		Assert.Matches("screens: .*limitGift",output);
		Assert.Contains("limitGiftUI(Clone)/Text_buy text=\"2.99\"",output);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",output);
	}

	/// <summary>
	/// No ad is ever available, so the game's no-ad path holds: the shop leaves out its ad good (the first
	/// commit's filter on an ad being available), the level screen keeps its watch-ad button hidden, and nothing is
	/// granted.
	/// </summary>
	[Fact]
	public void WithNoAdTheShopLeavesOutItsAdGoodAndTheLevelScreenItsWatchAdButton()
	{
		string[] re=(string[])run(folder(),"commands",JobsShopRun.toHall+"click Node_gold_Button_gold\nwait 60\nlook shop\nclick shopUI(Clone)/Button_close\nwait 30\n"
			+"click Level_root_Button_play\nwait 30\nlook enterLevel\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Contains("sScroll/g3/gold_gold2/Button [tap]",output);
		Assert.DoesNotContain("sScroll/g4/",output);
		Assert.Contains("UIRoot/enterLevelUI(Clone):",output);
		Assert.DoesNotContain("watchAd",output);
		Assert.Equal(re[2],re[3]);
	}

	/// <summary>
	/// The other end of a purchase: an order the server confirms as paid (only a test says so) shows the
	/// purchase-success screen with what was bought.
	/// </summary>
	[Fact]
	public void AnOrderTheServerConfirmsPaidShowsThePurchaseSuccessScreen()
	{
		string[] re=(string[])run(folder(),"commands",JobsShopRun.toHall+"!online\n!paid 1007\nwait 30\nscreens\nlook purchaseSuccess\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Matches("screens: .*purchaseSuccess",output);
		Assert.Contains("purchaseSuccessUI(Clone)/item_card_Text text=\"x3\"",output);
	}
}

/// <summary>
/// The start fed the player's commands; loaded by JobsShopTests into a context of its own. Besides the player's
/// commands, a line may stand for the server, as a connected game gets it: "!online" (the connection is up),
/// "!resp ID i:1 l:2 b:1 n:3 s:text" (a message of that id, its fields written as the game reads them: int, long,
/// bool, length, string), "!add ITEM NUM WAY" (items the server adds to the bag), "!paid GOOD" (the server confirms a paid order), "entry ICON" (the player taps the hall's activity entry with that icon), "!periodic FUNC CONFIG" (the server's new cycle gift), "sleep N" (N milliseconds of real time pass, as a player waits between taps).
/// </summary>
public static class JobsShopRun
{
	/// <summary>The player's commands from the login screen to the hall.</summary>
	public const string toHall="wait 10\nclick bottom_Button\nwait 150\n";

	/// <summary>The wait until the hall's activity entries are all shown.</summary>
	public const string entries="wait 1600\n";

	/// <summary>
	/// The start with the commands given. Returns what it printed, the errors logged, the coins in the hall and the
	/// coins at the end.
	/// </summary>
	public static string[] commands(string input)
	{
		List<string> errors=new List<string>();
		Application.logMessageReceived+=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				errors.Add(text);
		};

		StringWriter output=new StringWriter();
		string hallCoins=null;
		Start.run(new StringReader(""),output,Time.frameCount+1,true);

		foreach(string raw in input.Split('\n'))
		{
			string line=raw.Trim();

			if(line=="!online")
				GameC.player.system.setOnline(true);
			else if(line.StartsWith("!resp "))
				response(line.Substring(6).Split(' '));
			else if(line.StartsWith("!periodic "))
			{
				string[] args=line.Substring(10).Split(' ');
				periodicGift(int.Parse(args[0]),int.Parse(args[1]));
			}
			else if(line.StartsWith("sleep "))
				System.Threading.Thread.Sleep(int.Parse(line.Substring(6)));
			else if(line.StartsWith("!paid "))
				paid(int.Parse(line.Substring(6)));
			else if(line.StartsWith("entry "))
				BoardGamesRun.entry(output,line.Substring(6));
			else if(line.StartsWith("!add "))
			{
				string[] args=line.Substring(5).Split(' ');
				GameC.player.bag.addItem(int.Parse(args[0]),int.Parse(args[1]),int.Parse(args[2]));
			}
			else
				Start.command(line);

			if(hallCoins==null && Start.isInHall())
				hallCoins=coins();
		}

		return new[]{output.ToString(),string.Join("\n",errors),hallCoins,coins()};
	}

	/// <summary>A server message from its bytes, read and run as the game server's connection does.</summary>
	internal static void response(string[] args)
	{
		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(int.Parse(args[0]));
		int pos=w.startWriteObj();

		for(int i=1;i<args.Length;++i)
		{
			string v=args[i].Substring(2);

			switch(args[i][0])
			{
				case 'i': w.writeInt(int.Parse(v)); break;
				case 'l': w.writeLong(long.Parse(v)); break;
				case 'b': w.writeBoolean(v=="1"); break;
				case 'n': w.writeLen(int.Parse(v)); break;
				case 's': w.writeUTF(v); break;
			}
		}

		w.endWriteObj(pos);
		BytesReadStream r=new BytesReadStream(w.getByteArray());
		BaseResponse message=(BaseResponse)BytesControl.createResponse(r.readInt());
		message.readFromStream(r);
		message.run();
	}

	/// <summary>The server's new cycle gift of a function (its shop row configId), starting now.</summary>
	static void periodicGift(int funcId,int configId)
	{
		PeriodicGiftData data=new PeriodicGiftData();
		data.initDefault();
		data.funcId=funcId;
		data.configId=configId;
		data.startTime=DateControl.getTimeMillis();

		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(PeriodicGiftRefreshGiftResponse.dataID);
		int pos=w.startWriteObj();
		w.writeInt(funcId);
		w.writeDataFullNotNull(data);
		w.endWriteObj(pos);
		BytesReadStream r=new BytesReadStream(w.getByteArray());
		BaseResponse message=(BaseResponse)BytesControl.createResponse(r.readInt());
		message.readFromStream(r);
		message.run();
	}

	/// <summary>The server's confirmation of a paid order of the good (only a test may say an order was paid).</summary>
	public static void paid(int goodId)
	{
		ChargeResultData data=new ChargeResultData();
		data.initDefault();
		data.isValid=true;
		data.goodId=goodId;
		data.orderId="GPA.jobsShopTests";
		data.orderTime=DateControl.getTimeMillis();

		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(RePurchaseResponse.dataID);
		int pos=w.startWriteObj();
		w.writeDataFullNotNull(data);
		w.endWriteObj(pos);
		BytesReadStream r=new BytesReadStream(w.getByteArray());
		BaseResponse message=(BaseResponse)BytesControl.createResponse(r.readInt());
		message.readFromStream(r);
		message.run();
	}

	static string coins()
	{
		return GameC.player.role.getCurrency(1).ToString();
	}
}
