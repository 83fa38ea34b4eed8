using System;
using System.IO;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>The parts run after the shop's first jobs: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsShopMoreTests
{
	/// <summary>The runner's commands (JobsShopMoreRun's, or JobsShopRun's) in a fresh context with its saves in folder (none: a fresh one): what the start printed, the errors logged.</summary>
	static string[] run(string commands,string folder=null,string runner="JobsShopMoreRun")
	{
		return JobsBoardGamesTests.start(folder ?? Path.Combine(Path.GetTempPath(),"JobsShopMoreTests-"+Guid.NewGuid().ToString("N")),commands,runner);
	}

	/// <summary>
	/// The piggy bank's activity: its help (pigInfo, from the piggy bank's info button) stays open when another
	/// activity closes (the saving pot's 538) and closes when the piggy bank's own activity, ActivityType.piggy_bank, closes.
	/// </summary>
	[Fact]
	public void ThePiggyBanksHelpClosesWhenThePiggyActivityCloses()
	{
		string[] re=run(JobsShopRun.toHall+"!online\n!paid 1001\n"+JobsShopRun.entries+"entry activity_piggyBank\nwait 60\nclick Button_info\nwait 30\nscreens\n"
			+"!close 538\nwait 10\nscreens\n!close "+ActivityType.piggy_bank+"\nwait 10\nscreens\n");

		Assert.Equal("",re[1]);
		string[] screens=re[0].Split("screens:");
		Assert.Equal(4,screens.Length);
		Assert.Contains(" pigInfo",screens[1]);
		Assert.Contains(" pigInfo",screens[2]);
		Assert.DoesNotContain(" pigInfo",screens[3]);
	}

	/// <summary>
	/// The degraded gift pack: the server's login data gives it a pack (its data read from bytes), and the next
	/// login's hall opens it; a discount chosen shows the pack's gold, and its buy ends unpaid at the store.
	/// </summary>
	[Fact]
	public void TheDegradedGiftPackTheLoginDataGivesOpensInTheHallAndItsBuyEndsUnpaid()
	{
		string folder=Path.Combine(Path.GetTempPath(),"JobsShopMoreTests-"+Guid.NewGuid().ToString("N"));
		string[] first=run(JobsShopRun.toHall+"screens\n!degraded 9201 1\nquit\n",folder);
		string[] re=run(JobsShopRun.toHall+"screens\nlook degradedGiftPack\nclick Button_choose\nwait 200\nlook degradedGiftPack\n!online\nclick Button_recive\nwait 30\nscreens\nlook alert2\n",folder);

		Assert.Equal("",first[1]);
		Assert.DoesNotContain(" degradedGiftPack",first[0]);
		Assert.Equal("",re[1]);
		Assert.Contains(" degradedGiftPack",re[0]);
		Assert.Contains("degradedGiftPackUI(Clone)/Text_gold text=\"1,200\"",re[0]);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",re[0]);
	}

	/// <summary>
	/// The shop's event goods: the server's pack lists of function 577 and of the seven-day gift's seven days
	/// (68601-68607, read from bytes) put their event goods last in the shop; the first one's activity button opens the
	/// small amount offer (function 577 by UI row 371) with its pack's price, the second one's the seven-day gift
	/// (function 68601 by UI row 397), which shows the days' goods (a buy's unpaid end is PurchaseTests').
	/// </summary>
	[Fact]
	public void TheShopsEventGoodsOpenTheSmallAmountOfferAndTheSevenDayGift()
	{
		string packs="";

		for(int day=68601;day<=68607;++day)
			packs+="!resp 15335 i:"+day+" n:1 i:"+day+" b:0\n";

		string[] re=run(JobsShopRun.toHall+"!online\n!resp 15335 i:577 n:1 i:57701 b:0\n"+packs+JobsShopRun.entries+"click Node_gold_Button_gold\nwait 60\n"
			+"click sScroll/g4/activity_Button\nwait 60\nscreens\nlook smallAmountMain\nclick smallAmountMainUI(Clone)/Button_close\nwait 30\n"
			+"click sScroll/g5/activity_Button\nwait 60\nscreens\nlook sevenDayGift\n",null,"JobsShopRun");

		Assert.Equal("",re[1]);
		Assert.Matches("tapped UIRoot/shopUI\\(Clone\\)/sScroll/g4/activity_Button\nscreens: .* smallAmountMain",re[0]);
		Assert.Contains("smallAmountMainUI(Clone)/rewards/g0/button_txt text=\"2.99\"",re[0]);
		Assert.Matches("tapped UIRoot/shopUI\\(Clone\\)/sScroll/g5/activity_Button\nscreens: .* sevenDayGift",re[0]);
		Assert.Contains("sevenDayGiftUI(Clone)/bigRewardItem/Text_count text=\"3000\"",re[0]);
	}
}

/// <summary>
/// The start fed the player's commands; loaded by JobsShopMoreTests into a context of its own. Besides the player's
/// commands and JobsShopRun's "!online", "!paid GOOD" and "entry ICON", "!close ID" stands for the close of that
/// activity as the player's event (41) tells the shown screens of it, "!degraded FUNC ID" for the degraded gift pack in the login data.
/// </summary>
public static class JobsShopMoreRun
{
	/// <summary>The start with the commands given. Returns what it printed and the errors logged.</summary>
	public static string[] commands(string input)
	{
		string errors="";
		Application.logMessageReceived+=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				errors+=text+"\n";
		};

		StringWriter output=new StringWriter();
		Start.run(new StringReader(""),output,Time.frameCount+1,true);

		foreach(string raw in input.Split('\n'))
		{
			string line=raw.Trim();

			if(line=="!online")
				GameC.player.system.setOnline(true);
			else if(line.StartsWith("!paid "))
				JobsShopRun.paid(int.Parse(line.Substring(6)));
			else if(line.StartsWith("entry "))
				BoardGamesRun.entry(output,line.Substring(6));
			else if(line.StartsWith("!close "))
				GameC.player.dispatch(41,int.Parse(line.Substring(7)));
			else if(line.StartsWith("!degraded "))
			{
				string[] args=line.Substring(10).Split(' ');
				degraded(int.Parse(args[0]),int.Parse(args[1]));
			}
			else
				Start.command(line);
		}

		return new[]{output.ToString(),errors};
	}

	/// <summary>The server's login data of the degraded gift pack: a function's pack (its row id) not shown yet, read from bytes and kept in the save.</summary>
	static void degraded(int funcId,int id)
	{
		DegradedGiftPackData gift=new DegradedGiftPackData();
		gift.initDefault();
		gift.id=id;
		gift.showIndex=-1;
		DegradedGiftPackPartData data=new DegradedGiftPackPartData();
		data.initDefault();
		data.funcDataMap.put(funcId,gift);

		BytesWriteStream w=new BytesWriteStream();
		w.writeDataFullNotNull(data);
		HGameC.player.degradedGiftPack.setData(new BytesReadStream(w.getByteArray()).readDataFullNotNull());
		GameC.offline.saveNow();
	}
}
