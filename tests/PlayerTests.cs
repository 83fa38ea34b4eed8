using System;
using System.Collections.Generic;
using System.Reflection;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>Job: the player's parts: registered, handed their data, ticked once a second and reset at a day change; the bag's items.</summary>
public class PlayerTests
{
	/// <summary>Runs a second of frames and returns the errors logged meanwhile.</summary>
	static List<string> runSecond()
	{
		List<string> errors=new List<string>();
		Application.LogCallback log=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				errors.Add(text);
		};
		Application.logMessageReceived+=log;
		Host.runFrames(31,1f/30f);
		Application.logMessageReceived-=log;
		return errors;
	}

	static void assertNoErrors(List<string> errors)
	{
		Assert.True(errors.Count==0,string.Join("\n",errors));
	}

	[Fact]
	public void EveryPartHoldsItsDataAndADayChangeResetsTheDailyCountersOnce()
	{
		HPlayer me=PlayerEnv.start();

		//the row BoxCollectPart.onDaily reads (its daily win streak)
		if(GBoxCollectMainConfig.getG(972)==null)
		{
			GBoxCollectMainConfig row=new GBoxCollectMainConfig();
			row.id=972;
			IntObjectMap<GBoxCollectMainConfig> dic=new IntObjectMap<GBoxCollectMainConfig>();
			dic.put(row.id,row);
			GBoxCollectMainConfig.addGDic(dic);
		}

		//every part the player made was handed its data, and the list data for saving carries the same objects
		HashSet<PlayerBasePart> parts=new HashSet<PlayerBasePart>();
		foreach(FieldInfo field in typeof(HPlayer).GetFields())
		{
			PlayerBasePart part=field.GetValue(me) as PlayerBasePart;

			if(part==null || !parts.Add(part))
				continue;

			Assert.Same(me,part.me);
			Assert.True(part.makePartData()!=null,field.Name);
		}
		Assert.True(parts.Count>=130,"parts: "+parts.Count);
		HPlayerListData list=(HPlayerListData)me.makeListData();
		Assert.Same(me.luckSpin.getHPartData(),list.luckSpin);
		Assert.Same(me.hbag.getHPartData(),list.hbag);

		LuckSpinPartData spin=me.luckSpin.getHPartData();
		spin.freeTodaySpinNum=3;
		spin.rmbTodaySpinNum=2;
		spin.freeTotalSpinNum=9;
		me.monthSign.getHPartData().today=true;
		int dailies=0;
		int listener=me.addListener(GameEventType.Daily,()=>++dailies);
		SystemPartData system=me.system.getPartData();

		try
		{
			//the daily boundary has passed, but a player not yet logged in gets no tick
			me.system.setInited(false);
			system.nextDailyTime=me.getTimeMillis()-1;
			runSecond();
			Assert.Equal(0,dailies);
			Assert.Equal(3,spin.freeTodaySpinNum);

			//logged in: the next second crosses the boundary, every part gets onDaily, the next boundary is ahead
			me.system.setInited(true);
			assertNoErrors(runSecond());
			Assert.Equal(1,dailies);
			Assert.Equal(0,spin.freeTodaySpinNum);
			Assert.Equal(0,spin.rmbTodaySpinNum);
			Assert.Equal(9,spin.freeTotalSpinNum);
			Assert.False(me.monthSign.getHPartData().today);
			Assert.True(system.nextDailyTime>me.getTimeMillis());

			//once per boundary
			spin.freeTodaySpinNum=1;
			assertNoErrors(runSecond());
			Assert.Equal(1,dailies);
			Assert.Equal(1,spin.freeTodaySpinNum);
		}
		finally
		{
			me.system.setInited(true);
			me.removeListener(GameEventType.Daily,listener);
			spin.freeTodaySpinNum=0;
		}
	}

	[Fact]
	public void BagAddsUsesAndRemovesItemsAndTurnsCurrencyItemsIntoCurrency()
	{
		HPlayer me=PlayerEnv.start();
		GItemConfig prop=PlayerEnv.itemRow(990101,new int[0][]);
		PlayerEnv.uiRow(HGameUI.awesomeItem,HUIConstDefine.UIAwesomeItem,"awesomeItemUI");
		int changes=0;
		int listener=me.addListener(GameEvent.ItemChange,v=>changes+=(int)v==prop.id ? 1 : 0);

		try
		{
			//added: counted in the bag, and shown in the reward popup
			me.hbag.addItem(prop.id,3,0);
			Assert.Equal(3,me.hbag.getItemNum(prop.id));
			Assert.Equal(1,changes);
			Assert.True(HGameUI.awesomeItem.isShow);
			HGameUI.awesomeItem.hide();

			//more than held: refused, nothing taken
			Assert.False(me.hbag.removeItem(prop.id,4,0));
			Assert.Equal(3,me.hbag.getItemNum(prop.id));

			//used offline: taken at once, counted, and kept as offline work for the server
			int works=GameC.offline.getWaitNum();
			Assert.True(me.hbag.UserItemOffline(prop.id,true,2));
			Assert.Equal(1,me.hbag.getItemNum(prop.id));
			Assert.Equal(2,me.hbag.getHPartData().toolUseTimesMap.get(prop.id));
			Assert.Equal(works+1,GameC.offline.getWaitNum());

			Assert.True(me.hbag.removeItem(prop.id,1,0));
			Assert.Equal(0,me.hbag.getItemNum(prop.id));
			Assert.False(me.hbag.UserItemOffline(prop.id,true,1));
			Assert.Equal(works+1,GameC.offline.getWaitNum());
		}
		finally
		{
			me.removeListener(GameEvent.ItemChange,listener);
		}

		//an item whose first use is a currency does not enter the bag: it is that currency at once
		int type=CurrencyType.Candy;
		GItemConfig coin=PlayerEnv.itemRow(990102,new[]{new[]{ItemConfig.TYPE_CURRENCY,type,5}});

		if(CurrencyConfig.get(type)==null)
		{
			CurrencyConfig row=new CurrencyConfig();
			row.id=type;
			row.bindItemID=coin.id;
			IntObjectMap<CurrencyConfig> dic=new IntObjectMap<CurrencyConfig>();
			dic.put(type,row);
			CurrencyConfig.addDic(dic);
		}

		long before=me.role.getCurrency(type);
		me.hbag.addItem(coin.id,2,0);
		Assert.Equal(before+10,me.role.getCurrency(type));
		Assert.Equal(0,me.hbag.getItemNum(coin.id));
		me.role.getPartData().currencies[type]=before;
	}

	[Fact]
	public void RewardsAreGivenFromTheirRowAndAnUnknownRewardGivesNothing()
	{
		HPlayer me=PlayerEnv.start();
		GItemConfig prop=PlayerEnv.itemRow(990103,new int[0][]);
		PlayerEnv.uiRow(HGameUI.awesomeItem,HUIConstDefine.UIAwesomeItem,"awesomeItemUI");
		int id=990104;

		if(RewardConfig.get(id)==null)
		{
			RewardConfig row=new RewardConfig();
			row.id=id;
			row.items=new[]{DIntData.create(prop.id,2)};
			IntObjectMap<RewardConfig> dic=new IntObjectMap<RewardConfig>();
			dic.put(id,row);
			RewardConfig.addDic(dic);
		}

		Assert.True(me.hbag.addReward(id,0));
		Assert.True(me.hbag.addReward(id,0));
		Assert.Equal(4,me.hbag.getItemNum(prop.id));

		Assert.False(me.hbag.addReward(id+1,0));
		Assert.Equal(4,me.hbag.getItemNum(prop.id));

		me.hbag.removeItem(prop.id,4,0);
	}
}
