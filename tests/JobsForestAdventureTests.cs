using System;
using System.IO;
using ShineEngine;
using Xunit;

/// <summary>The forest adventure (activity 540, function 953): each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsForestAdventureTests
{
	/// <summary>
	/// The forest adventure: no entry in the hall until the server's map of levels (answer 15695) comes; then its entry
	/// opens the forest, the join deals the cards, a card of level 1 pays its reward and moves on to level 2, whose
	/// monster opens the resurrection offer. Without clover its continue opens the clover gift, whose buy ends unpaid;
	/// with clover it sends the revive, whose answer (15696) closes the offer; the last card clears the map, its claim's
	/// answer (15698) shows the rewards on the awesome screen.
	/// </summary>
	[Fact]
	public void TheServersForestMapIsPlayedToTheMonsterRevivedAndItsRewardsShown()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsForestAdventureTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 1800\nclick notifyUI(Clone)/Button_close\nscreens\nonline\nforest 953 1:1:0:1 2:2:1:1\nwait 30\n"
			+"entry activity_forestAdventure\nwait 30\nscreens\nclick Button_join\nwait 150\nclick card1/Button\nwait 300\nlook forestAdventure\n"
			+"sleep 500\nclick card2/Button\nwait 300\nscreens\nclick Button_resurrection\nwait 30\nlook forestAdventureCloverGift\nclick cloverGiftItem1/Button_buy\nwait 60\nlook alert2\n"
			+"click alert2UI(Clone)/Button_yes\nclick forestAdventureCloverGiftUI(Clone)/Button_close\nwait 30\ncurrency 10 1\nsleep 500\nclick Button_resurrection\nwait 30\nanswer 15696 i:953 b:1\nwait 60\nscreens\n"
			+"click card3/Button\nwait 300\nanswer 15698 i:953 b:1\nwait 120\nlook forestAdventureAwesome\nclick Button_Mask\nwait 300\nscreens\n","ForestRun");
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips commonColumn\nanswer ForestAdventureRefreshDataResponse",re[0]);
		Assert.Matches("activityScroll/g[0-9]+/Button\nscreens: gameOuter trophyTips buildSpeak sceneTips forestAdventure commonColumn\n",re[0]);
		Assert.Contains("forestAdventureUI(Clone)/scrollReward/g0/Text_num text=\"x100\"",re[0]);
		Assert.Contains("card2/Button\nscreens: gameOuter trophyTips buildSpeak sceneTips forestAdventure forestAdventureResurrection commonColumn\n",re[0]);
		Assert.Contains("cloverGiftItem1/Button_buy [tap] text=\"0.99\"",re[0]);
		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"PurchasingUnavailable\"",re[0]);
		Assert.Contains("answer ForestAdventureResurrectionResultResponse\nscreens: gameOuter trophyTips buildSpeak sceneTips forestAdventure commonColumn\n",re[0]);
		Assert.Contains("forestAdventureAwesomeUI(Clone)/Text_grandPrizeNum text=\"x300\"",re[0]);
		Assert.Contains("forestAdventureAwesomeUI(Clone)/scrollReward/g0/Text_num text=\"x200\"",re[0]);
		Assert.EndsWith("Button_Mask\nscreens: gameOuter trophyTips buildSpeak sceneTips commonColumn\n",re[0]);
		Assert.Equal("",re[1]);
	}
}

/// <summary>BoardGamesRun.commands(script) with the server's map of the forest adventure beside its lines.</summary>
public static class ForestRun
{
	/// <summary>
	/// BoardGamesRun.commands(script) and beside its lines "forest FUNC LEVEL:CONFIG:MONSTER:REWARD .." (the server's
	/// forest data for function FUNC, not joined today, with these levels; a monster level has one clover gift, good
	/// 9531 of 5 clover), read as ForestAdventureRefreshDataResponse from bytes and run.
	/// </summary>
	public static string[] commands(string script)
	{
		BoardGamesRun.own=(line,output)=>
		{
			if(!line.StartsWith("forest "))
				return false;

			string[] a=line.Split(' ');
			ForestAdventureData data=new ForestAdventureData();
			data.initDefault();

			for(int i=2;i<a.Length;++i)
			{
				string[] v=a[i].Split(':');
				ForestAdventureLevelData level=new ForestAdventureLevelData();
				level.initDefault();
				level.levelId=int.Parse(v[0]);
				level.configId=int.Parse(v[1]);
				level.isMonster=v[2]=="1";
				level.rewardId=int.Parse(v[3]);

				if(level.isMonster)
				{
					ForestAdventureFailGiftData gift=new ForestAdventureFailGiftData();
					gift.initDefault();
					gift.id=1;
					gift.rmbShopId=9531;
					gift.cloverNum=5;
					level.failGiftList.add(gift);
				}

				data.levelDataMap.put(level.levelId,level);
			}

			BytesWriteStream w=new BytesWriteStream();
			w.writeInt(ForestAdventureRefreshDataResponse.dataID);
			int pos=w.startWriteObj();
			w.writeInt(int.Parse(a[1]));
			w.writeDataFullNotNull(data);
			w.endWriteObj(pos);
			BoardGamesRun.run(output,w);
			return true;
		};

		return BoardGamesRun.commands(script);
	}
}
