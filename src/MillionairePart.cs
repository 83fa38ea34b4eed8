/*
 * Client-side part for a dice board game in which dice are the cleanMachineFuel currency. Each
 * action checks locally, sends a request, and the matching Finish method applies the server
 * result. The part data keeps the current cube path, the position on it, the map id, and daily and
 * total throw and daily buy counters; OnZoneDaily resets the daily ones.
 */
using System;
using Game;
using shine.net.attri;
using ShineEngine;
using src.hotfix.util;
using GamePlus.utils;
using GamePlus.Analysis;
using UnityEngine;

public class MillionairePart : PlayerBasePart
{
	public HPlayer hme;
	
	private MillionairePartData _d;
	
	private int cardLevel = 1008611;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(MillionairePartData)data;
	}
	
	public MillionairePartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new MillionairePartData();
	}
	
	public override void init()
	{
	}
	
	public override void dispose()
	{
	}
	
	public override void afterReadData()
	{
	}
	
	public override void construct()
	{
	}
	
	protected override void beforeMakeData()
	{
	}
	
	public override void onFunctionOpen(int id)
	{
	}
	
	public override void onFunctionClose(int id)
	{
	}

	public void OnZoneDaily()
	{
		_d.throwDiceToday = 0;
		_d.buyDiceNum = 0;
	}
	
	public void ThrowDice()
	{
		if (!hme.hrole.hasCurrency((int)ResType.cleanMachineFuel, 1))
		{
			Debug.Log("扔骰子失败,骰子数量不足");
		}
		else
		{
			ThrowDiceRequest.create().send();
		}
	}
	
	public void ThrowDiceFinish(IntList pos)
	{
		_d.throwDiceToday++;
		_d.throwDiceTotal++;
		// The position becomes the last entry of the returned positions, where the dice stopped.
		_d.position = pos[pos.length() - 1];
	}
	
	public void BuyDice()
	{
		if (_d.buyDiceNum > GGlobal.millionaireBuyNum)
		{
			Debug.Log("买骰子失败,已达到今日最大限制");
			return;
		}
		
		// The price rises linearly with today's purchases: buyDiceNum × step + start, e.g. start
		// 100, step 50 and 2 buys so far gives 200.
		long cost = _d.buyDiceNum * BuyStep() + BuyStart();
		if (!hme.hrole.hasCurrency((int)ResType.Coin, cost))
		{
			Debug.Log("买骰子失败,金币不足");
			// Too few coins opens the shop instead of sending.
			HGameUI.shop.Open(false);
			return;
		}

		GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", (int)cost, "BuyDice", "BuyDice");
		EventTracker.Instance().Add("coin_change", cost).LogEvent("dice_buy_coin");
		BuyDiceRequest.create().send();
	}
	
	public void BuyDiceFinish()
	{
		_d.buyDiceNum++;
	}
	
	public void WatchDiceAd(Action back=null)
	{
		
	}
	
	public void GeneratePath()
	{
		// A new path is requested only once the position is on the last cube.
		if (_d.position < _d.cubeList.length() - 1)
		{
			Debug.Log("无法生成新路径,骰子未达到终点");
			return;
		}
		
		GeneratePathRequest.create((int) ItemGetWay.FreeDiceTask).send();
	}
	
	public void GeneratePathFinish(SList<MillionaireCubeData> cubeList, int pathId)
	{
		_d.cubeList = cubeList;
		_d.position = 0;
		_d.mapId = pathId;
		
		dispatch(GameEventType.MillionaireNewMap);
    }

	public long BuyStart()
	{
		return GGlobal.millionaireBuyStart;
	}
	
	public long BuyStep()
	{
		return  GGlobal.millionaireBuyStep;
	}

	/// <summary>
	/// A positive num adds dice and returns true; otherwise |num| dice are removed only if held,
	/// and the result says whether they were.
	/// </summary>
	public bool addDice(int num)
	{
		if (num > 0)
		{
			hme.hrole.addCurrency((int)ResType.cleanMachineFuel, num, (int) CurrencyAddType.AddMillionaireDice);
			return true;
		}
		else
		{
			bool flag = hme.hrole.hasCurrency((int)ResType.cleanMachineFuel, Math.Abs(num));
			if (flag)
			{
				hme.hrole.costCurrency((int)ResType.cleanMachineFuel, Math.Abs(num), (int) CurrencyAddType.AddMillionaireDice);
			}

			return flag;
		}
	}
	
	public int DiceNum()
	{
		return (int) hme.hrole.getCurrency((int)ResType.cleanMachineFuel);
	}
}
