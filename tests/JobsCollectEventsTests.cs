using System;
using System.Collections.Generic;
using System.IO;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs of the collection events and activity screens, run from the start as a player runs them: a fresh
/// save folder, the start fed the player's commands; each event opens from its hall entry, which its shipped activity
/// rows turn on. Each run has a context of its own (fresh static state, as a new process).
/// </summary>
public class JobsCollectEventsTests
{
	/// <summary>JobsCollectEventsRun.commands(input) in a fresh context whose saves go to folder: what it printed, the errors logged.</summary>
	static string[] run(string folder,string input)
	{
		return JobsBoardGamesTests.start(folder,input,"JobsCollectEventsRun");
	}

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsCollectEventsTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>The player's commands from the login screen to the hall, its activity entries shown.</summary>
	const string toHall="wait 10\nclick bottom_Button\nwait 1500\n";

	/// <summary>Level 1 entered from the hall, won by taps on its cards, and its end screen closed back to the hall.</summary>
	const string level1="click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\n"
		+"click endGameUI(Clone)/Button_receive\nwait 300\n";

	/// <summary>On the start after a won level the continuous challenge pops first, with its level reward: both closed.</summary>
	const string challengeClosed="click awesomeItemUI(Clone)/Button_receive\nwait 60\nclick continuousChallengeUI(Clone)/Button_close\n";

	/// <summary>The server's box list for the box collect (function 972): n boxes of kind 1, none counting down.</summary>
	static string boxList(int n)
	{
		string re="!resp 15708 i:972 n:"+n;

		for(int i=0;i<n;++i)
		{
			re+=" i:6444 { i:1 l:-1 }";
		}

		return re+"\n";
	}

	/// <summary>
	/// The box collect (activity 544): its hall entry ends offline at the offline alert. In level 1 the streak bar
	/// shows and the win drops the streak box. Connected, the entry opens the event with the boxes the server lists; a box's
	/// countdown is asked for; "see more" shows the collection and the world progress, the incentive's buy is asked for and
	/// with the server's answer counts down.
	/// </summary>
	[Fact]
	public void TheBoxCollectOpensFromItsHallEntryAndItsStreakBoxDropsInLevelOne()
	{
		string[] re=run(folder(),toHall+"entry activity_boxCollect\nwait 30\nscreens\nclick Button_reconnect\nwait 5\n"
			+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nlook gameInnerActivityBox\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nclick endGameUI(Clone)/Button_receive\nwait 300\n"
			+"!online\nentry activity_boxCollect\nwait 30\n"+boxList(1)+"!resp 15705 i:972 i:150\nwait 10\nlook boxCollect\n"
			+"click boxCollectItem1/Button1\nwait 10\nclick Button_seeMore\nwait 30\nlook boxCollectDisplay\nclick boxCollectDisplayUI(Clone)/Button_close\nwait 10\n"
			+"click Button_buy\nwait 30\nclick boxCollectIncentiveUI(Clone)/Button_open\nwait 10\n!resp 15717 i:972 l:4102444800000\nwait 5\nlook boxCollectIncentive\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/activityScroll/g[0-9]+/Button\nscreens: .*error",output);
		Assert.Contains("gameInnerActivityBoxUI(Clone)/Text_BoxWinst text=\"0/1\"",output);
		Assert.Contains("boxCollectUI(Clone)/boxCollectItem1/Image_box image=box1",output);
		Assert.Contains("boxCollectUI(Clone)/Text_worldProgress text=\"150\"",output);
		Assert.Contains("boxCollectDisplayUI(Clone)/Text_world_num text=\"150\"",output);
		Assert.Contains("boxCollectIncentiveUI(Clone)/Text_1 text=\"Box_collect_button\"",output);
	}

	/// <summary>
	/// A new box: with the four slots full, the streak box of level 1 does not fit; the next start's hall pops the new
	/// box, whose open (paid in coins) is asked for, and the server's answer and the items it adds show the rewards.
	/// </summary>
	[Fact]
	public void ABoxThatDoesNotFitPopsOnTheNextStartAndOpensWithTheServersAnswer()
	{
		string dir=folder();
		string[] first=run(dir,toHall+"!online\n"+boxList(4)+level1);
		string[] second=run(dir,"wait 10\nclick bottom_Button\nwait 1200\n"+challengeClosed+"wait 300\nscreens\nlook boxCollectNewBox\n!online\nclick boxCollectNewBoxUI(Clone)/Button_open\nwait 10\n"
			+"!resp 15704 i:972 i:-1 i:1\n!add 1 50 1\nwait 100\nscreens\nclick awesomeItemUI(Clone)/Button_receive\nwait 60\nscreens\n");
		string output=second[0];

		Assert.Equal("",first[1]);
		Assert.Equal("",second[1]);
		Assert.Matches("screens: .*boxCollectNewBox",output);
		Assert.Contains("boxCollectNewBoxUI(Clone)/Text_cost text=\"x100\"",output);
		Assert.Matches("screens: .*awesomeItem.*boxCollectNewBox",output);
		//the rewards closed, the new box's popup closes with them
		string last=output.Substring(output.LastIndexOf("screens:"));
		Assert.DoesNotContain("boxCollectNewBox",last);
		Assert.DoesNotContain("awesomeItem",last);
	}

	/// <summary>
	/// The life chip album (activity 488): offline its hall entry's window closes at once. Connected, the album
	/// opens with the grand prize shown on the first open (the reward in coins, the cards collected of all), its
	/// topic laid out by its chip position table (one topic: one chip on the top row), its progress, its help pages and
	/// its level button. The topic's chip opens its cards, one on each page. Level 1 won from the album's level button,
	/// with the server's opened pack (card 1 of topic 1), the hall's pops closed after the level show the pack's cards
	/// (lifeChipReward, which closes itself), and the album then counts the card, shown owned on its page.
	/// </summary>
	[Fact]
	public void TheLifeChipAlbumOpensFromItsHallEntryAndCountsTheCardOfAPackWonInALevel()
	{
		string[] re=run(folder(),toHall+"entry activity_lifeChip\nwait 30\nscreens\n!online\n"
			+"entry activity_lifeChip\nwait 60\nscreens\nlook activityGrandRewardShow\nclick activityGrandRewardShowUI(Clone)/btnClose\nwait 30\n"
			+"look lifeChip\nclick Button_detail\nwait 90\nlook activityImageHelp\nclick activityImageHelpUI(Clone)/Image\nwait 30\n"
			+"click line0/item(Clone)/btn\nwait 60\nscreens\nlook lifeChipCard\nclick lifeChipCardUI(Clone)/button_close\nwait 30\n"
			+"click enterLevelBtnView/Button_play\nwait 60\nscreens\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\n"
			+"!resp 15600 i:715 n:1 i:6382 { i:1 i:1 } i:1\nclick endGameUI(Clone)/Button_receive\nwait 300\n"
			+challengeClosed+"wait 30\nclick rateUsUI(Clone)/Button_like\nwait 10\nscreens\nwait 90\nscreens\n"
			+"entry activity_lifeChip\nwait 60\nlook lifeChip\nclick line0/item(Clone)/btn\nwait 60\nlook lifeChipCard\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/activityScroll/g[0-9]+/Button\nscreens: gameOuter trophyTips buildSpeak sceneTips commonColumn\n",output);
		Assert.Matches("screens: .*activityGrandRewardShow lifeChip",output);
		Assert.Contains("activityGrandRewardShowUI(Clone)/txtCoin text=\"1000\"",output);
		Assert.Contains("activityGrandRewardShowUI(Clone)/Text_cardCollectSlider text=\"0/2\"",output);
		Assert.Contains("lifeChipUI(Clone)/line0/item(Clone)/itemname text=\"topic1\"",output);
		Assert.Contains("lifeChipUI(Clone)/Text_slider text=\"0/2\"",output);
		Assert.Contains("activityImageHelpUI(Clone)/items/item3/Text text=\"LifeChip_help_3\"",output);
		Assert.Contains("activityImageHelpUI(Clone)/Text_continue text=\"Click_to_continue\"",output);
		Assert.Contains("lifeChipCardUI(Clone)/scroll_card_left/lifeChipCard0/Text_name text=\"card1\"",output);
		Assert.Contains("lifeChipCardUI(Clone)/scroll_card_left/lifeChipCard0/Button_card [tap]\n",output);
		Assert.Contains("lifeChipCardUI(Clone)/scroll_card_right/lifeChipCard1/Text_name text=\"card2\"",output);
		Assert.Matches("screens: enterLevel gameOuter .*lifeChip",output);
		Assert.Matches("tapped UIRoot/rateUsUI\\(Clone\\)/Button_like\nscreens: .*lifeChipReward.*\nscreens: (?!.*lifeChipReward)",output);
		Assert.Contains("lifeChipUI(Clone)/line0/item(Clone)/currCount text=\"1/2\"",output);
		Assert.Contains("lifeChipCardUI(Clone)/Text_progress text=\"1/2\"",output);
		Assert.Contains("lifeChipCardUI(Clone)/scroll_card_left/lifeChipCard0/Button_card [tap, off]",output);
	}

	/// <summary>
	/// The item collection event (activity 26, function 68): its hall entry opens it, with its help on the first
	/// open; an exchange without points only tells so. Its play button leads to level 1, where a card carries the
	/// event's point, collected as the card is cleared (the bag's tips count it); back in the hall the event shows the
	/// point, still there after a second start. Offline the exchange does nothing; connected it takes the point, gives
	/// the coins, and the server's count of exchanges shows.
	/// </summary>
	[Fact]
	public void ThePointsCollectedInLevelOneAreExchangedInTheCollectionEvent()
	{
		string dir=folder();
		string[] first=run(dir,toHall+"entry activity_collectItem\nwait 60\nscreens\nlook activityImageHelp\nclick activityImageHelpUI(Clone)/Image\nwait 10\n"
			+"click sScrollView/g0/Button\nwait 10\nclick collectItemActivityUI(Clone)/Button\nwait 60\nclick root_Button_play\nwait 300\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 30\nclick Button_CollectTips\nwait 30\nlook gameInner\nwait 240\nclick endGameUI(Clone)/Button_receive\nwait 300\n"
			+"entry activity_collectItem\nwait 60\nlook collectItemActivity\n");
		string[] re=run(dir,toHall+"entry activity_collectItem\nwait 60\nlook collectItemActivity\nlook commonColumn\nclick sScrollView/g0/Button\nwait 10\nscreens\n"
			+"!online\nclick sScrollView/g0/Button\nwait 10\n!resp 15377 i:6801 i:1\nwait 10\nlook collectItemActivity\nlook commonColumn\n");
		string output=re[0];

		Assert.Equal("",first[1]);
		Assert.Equal("",re[1]);
		Assert.Matches("screens: .*activityImageHelp collectItemActivity",first[0]);
		Assert.Contains("activityImageHelpUI(Clone)/items/item1/Text text=\"CollectItem_help_1\"",first[0]);
		Assert.Contains("gameInnerUI(Clone)/collectBag2/Image_collectTipsBg/itemCollectList(Clone)/Image_icon image=collectPoint",first[0]);
		Assert.Contains("gameInnerUI(Clone)/collectBag2/Image_collectTipsBg/itemCollectList(Clone)/Text_number text=\"x1\"",first[0]);
		Assert.Contains("collectItemActivityUI(Clone)/lastTime text=\"1\"",first[0]);
		// The points are kept after a second start; no exchange made yet.
		Assert.Contains("collectItemActivityUI(Clone)/lastTime text=\"1\"",output);
		Assert.Contains("collectItemActivityUI(Clone)/sScrollView/g0/Text_mast text=\"0/5\"",output);
		// Offline the exchange does nothing.
		Assert.Matches("tapped UIRoot/collectItemActivityUI\\(Clone\\)/sScrollView/g0/Button\nscreens: gameOuter .*collectItemActivity.*\n",output);
		Assert.Contains("collectItemActivityUI(Clone)/lastTime text=\"0\"",output);
		Assert.Contains("collectItemActivityUI(Clone)/sScrollView/g0/Text_mast text=\"1/5\"",output);
		//the coins the exchange gives
		System.Text.RegularExpressions.MatchCollection coins=System.Text.RegularExpressions.Regex.Matches(output,"Node_gold_Button_gold_Text_num text=\"([0-9,]+)\"");
		Assert.Equal(int.Parse(coins[0].Groups[1].Value.Replace(",",""))+100,int.Parse(coins[1].Groups[1].Value.Replace(",","")));
	}

	/// <summary>
	/// The activity box (activity 531, function 921): offline the hall has no entry for it, as the code joins it
	/// only with the server's box data. Connected, with the box data the server sends at login, its entry shows and
	/// opens it: its keys, its three boxes and their prices; with a key for the first box
	/// it asks to open it.
	/// </summary>
	[Fact]
	public void TheActivityBoxOpensWithTheServersBoxData()
	{
		string[] offline=run(folder(),toHall+"look gameOuter\n");
		string[] re=run(folder(),"wait 10\nclick bottom_Button\nwait 60\n!online\n"+activityBox+gridTask+"wait 1440\nentry activity_activityBox\nwait 30\nscreens\nlook activityBox\n"
			+"click activityBoxUI(Clone)/Button_help\nwait 120\nlook activityImageHelp5\n");
		string output=re[0];

		Assert.Equal("",offline[1]);
		Assert.DoesNotContain("image=activity_activityBox",offline[0]);
		Assert.Equal("",re[1]);
		Assert.Matches("screens: .*activityBox",output);
		Assert.Contains("activityBoxUI(Clone)/commonResourceColumnItem2_1/Text_num text=\"2\"",output);
		Assert.Contains("activityBoxUI(Clone)/activityBox1/Text_keyNum text=\"2/1\"",output);
		Assert.Contains("activityBoxUI(Clone)/activityBox3/Button_box [tap] image=box3Close",output);
		Assert.Contains("activityBoxUI(Clone)/Text_exchange1 text=\"x9\"",output);
		//its help: two pages, then a page of two branches
		Assert.Contains("activityImageHelp5UI(Clone)/scroll/g1/Text text=\"ActivityBox_help_2\"",output);
		Assert.Contains("activityImageHelp5UI(Clone)/scroll/g2/Text2 text=\"ActivityBox_help_4\"",output);
	}

	/// <summary>
	/// The activity's gift show: connected, with the server's pack of the gift pack group (activity 14) on sale,
	/// the activity box shows its gift button; the button opens the gift show with the pack's price and reward; its buy
	/// is asked for and, answered, ends unpaid.
	/// </summary>
	[Fact]
	public void TheActivityBoxsGiftShowOpensAndItsBuyEndsUnpaid()
	{
		string[] re=run(folder(),"wait 10\nclick bottom_Button\nwait 60\n!online\n"+activityBox+"!resp 15335 i:60013 n:1 i:2 b:0\nwait 1440\nentry activity_activityBox\nwait 30\nlook activityBox\n"
			+"click btnGiftShow\nwait 30\nscreens\nlook activityGiftShow\nclick activityGiftShowUI(Clone)/btnBuy\nwait 10\n!resp 15334 i:2\nwait 30\nscreens\nlook alert2\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Matches("tapped UIRoot/activityBoxUI\\(Clone\\)/btnGiftShow/btnGiftShow\nscreens: .*activityGiftShow activityBox",output);
		Assert.Contains("activityGiftShowUI(Clone)/txtCostNum text=\"2.99\"",output);
		Assert.Contains("activityGiftShowUI(Clone)/txtCoin text=\"x3000\"",output);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",output);
	}

	/// <summary>The server's data of the grid task: day 0 begun with no task yet, a score of 5.</summary>
	const string gridTask="!resp 15685 i:944 i:0 n:0 b:0 b:1 i:6426 { n:1 i:0 n:0 n:0 n:0 i:5 i:1 }\n";

	/// <summary>The server's box data of the activity box (activity 531, function 921): open, two keys of the first kind, its three boxes closed.</summary>
	internal const string activityBox="!resp 15668 i:921 i:6411 { i:0 b:1 n:1 i:92111 i:2 n:3 i:1 i:6412 { i:1 b:0 l:4102444800000 } "
		+"i:2 i:6412 { i:2 b:0 l:4102444800000 } i:3 i:6412 { i:3 b:0 l:4102444800000 } l:1600000000000 }\n";

	/// <summary>
	/// The grid task (activity 944, function 944): offline its hall entry's window closes at once. Connected,
	/// with the day's data the server sends at login, its hall entry opens it: its title, the score
	/// the server counts and the score reward's mark.
	/// </summary>
	[Fact]
	public void TheGridTaskOpensWithTheServersDayData()
	{
		string[] offline=run(folder(),toHall+"entry activity_gridTask\nwait 30\nscreens\n");
		string[] re=run(folder(),"wait 10\nclick bottom_Button\nwait 60\n!online\n"+activityBox+gridTask+"wait 1440\nentry activity_gridTask\nwait 30\nscreens\nlook gridTask\n"
			+"click gridTaskUI(Clone)/Button_help\nwait 120\nlook activityImageHelp2\n");
		string output=re[0];

		Assert.Equal("",offline[1]);
		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/activityScroll/g[0-9]+/Button\nscreens: gameOuter trophyTips buildSpeak sceneTips commonColumn\n",offline[0]);
		Assert.Equal("",re[1]);
		Assert.Matches("screens: .*gridTask",output);
		Assert.Contains("gridTaskUI(Clone)/Text_title text=\"GridTask_title\"",output);
		Assert.Contains("gridTaskUI(Clone)/Text_progressNum text=\"5\"",output);
		Assert.Contains("gridTaskUI(Clone)/progressBoxRoot/gridTaskProgressItem(Clone)/Text_num text=\"10\"",output);
		//its help: four pages
		Assert.Contains("activityImageHelp2UI(Clone)/items/item4/Text text=\"GridTask_help_4\"",output);
		Assert.Contains("activityImageHelp2UI(Clone)/Text_continue text=\"Click_to_continue\"",output);
	}

	/// <summary>
	/// The grand reward show of stages (jewel merge, activity 496, function 726): offline the hall entry's window
	/// closes at once. Connected, its first open shows the grand prize: the reward in coins for the player's level; closed,
	/// the jewel merge's grand button shows it again.
	/// </summary>
	[Fact]
	public void TheJewelMergesGrandRewardShowsOnItsFirstOpenAndFromItsButton()
	{
		string[] re=run(folder(),toHall+"!online\nentry activity_jewelMerge\nwait 60\nscreens\nlook activityGrandRewardShow2\n"
			+"click activityGrandRewardShow2UI(Clone)/btnClose\nwait 60\nscreens\nclick jewelMergeUI(Clone)/Button_grand\nwait 60\nscreens\nlook activityGrandRewardShow2\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/activityScroll/g[0-9]+/Button\nscreens: .*jewelMerge activityGrandRewardShow2",output);
		Assert.Contains("activityGrandRewardShow2UI(Clone)/txtCoin text=\"1000\"",output);
		Assert.Matches("tapped UIRoot/activityGrandRewardShow2UI\\(Clone\\)/btnClose\nscreens: (?!.*activityGrandRewardShow2)",output);
		Assert.Matches("tapped UIRoot/jewelMergeUI\\(Clone\\)/Button_grand\nscreens: .*activityGrandRewardShow2",output);
	}

	/// <summary>
	/// An activity's notice (activity 9001, announced now, starting later): the hall shows its entry as coming
	/// soon; the entry opens the notice with its title, text and picture and the time to its start; the notice closes.
	/// </summary>
	[Fact]
	public void AnAnnouncedActivitysEntryOpensItsNotice()
	{
		string[] re=run(folder(),toHall+"look gameOuter\nentry activity_notice\nwait 30\nscreens\nlook activityNotice\nclick activityNoticeUI(Clone)/btn_close\nwait 30\nscreens\n");
		string output=re[0];

		Assert.Equal("",re[1]);
		Assert.Matches("activityScroll/g[0-9]+/Text_countDown text=\"Text_unlockSoon\"\n[^\n]*\n[^\n]*Image_icon image=activity_notice",output);
		Assert.Matches("screens: .*activityNotice",output);
		Assert.Contains("activityNoticeUI(Clone)/txt_title text=\"ActivityNotice_title\"",output);
		Assert.Contains("activityNoticeUI(Clone)/img_icon image=notice9001",output);
		Assert.Contains("activityNoticeUI(Clone)/node_time/Text_time",output);
		Assert.DoesNotContain("activityNotice",output.Substring(output.LastIndexOf("screens:")));
	}
}

/// <summary>
/// The start fed the player's commands; loaded by JobsCollectEventsTests into a context of its own. Besides the player's
/// commands, "entry ICON" taps the hall's activity entry that shows the icon, and a line may stand for the server, as a
/// connected game gets it: "!online" (the connection is up), "!resp ID i:1 l:2 b:1 n:3 s:text { ... }" (a message of
/// that id, its fields written as the game reads them: int, long, bool, length, string; braces frame an object),
/// "!add ITEM NUM WAY" (items the server adds to the bag).
/// </summary>
public static class JobsCollectEventsRun
{
	/// <summary>The start with the commands given. Returns what it printed and the errors logged.</summary>
	public static string[] commands(string input)
	{
		List<string> errors=new List<string>();
		Application.logMessageReceived+=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				errors.Add(text);
		};

		StringWriter output=new StringWriter();
		Start.run(new StringReader(""),output,Time.frameCount+1,true);

		foreach(string raw in input.Split('\n'))
		{
			string line=raw.Trim();

			if(line=="!online")
				GameC.player.system.setOnline(true);
			else if(line.StartsWith("!resp "))
				response(line.Substring(6).Split(' '));
			else if(line.StartsWith("entry "))
				BoardGamesRun.entry(output,line.Substring(6));
			else if(line=="!mask")
				output.WriteLine("mask alpha: "+((UIModel_gameStartAnimationUI)HGameUI.gameStartAnimation.getSModel()).Image_mask.image.color.a.ToString("0.00"));
			else if(line.StartsWith("!add "))
			{
				string[] args=line.Substring(5).Split(' ');
				GameC.player.bag.addItem(int.Parse(args[0]),int.Parse(args[1]),int.Parse(args[2]));
			}
			else
				Start.command(line);
		}

		return new[]{output.ToString(),string.Join("\n",errors)};
	}

	/// <summary>A server message from its bytes, read and run as the game server's connection does.</summary>
	static void response(string[] args)
	{
		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(int.Parse(args[0]));
		Stack<int> objects=new Stack<int>();
		objects.Push(w.startWriteObj());

		for(int i=1;i<args.Length;++i)
		{
			if(args[i]=="{")
			{
				objects.Push(w.startWriteObj());
				continue;
			}

			if(args[i]=="}")
			{
				w.endWriteObj(objects.Pop());
				continue;
			}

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

		w.endWriteObj(objects.Pop());
		BytesReadStream r=new BytesReadStream(w.getByteArray());
		BaseResponse message=(BaseResponse)BytesControl.createResponse(r.readInt());
		message.readFromStream(r);
		message.run();
	}
}
