/*
 * Keeps per-player NPC interaction state: unlocked NPCs keyed by id, each with current and peak
 * favor, completed special levels and per-action counters, plus unlocked photos. NPCs are added
 * only through DoUnlockNpc. UnlockNpc reaches it when a task matches, and checkUnlockNpc catches
 * up any NPCs that were missed. Favor becomes a level by subtracting the GGlobal.favorateExp steps
 * in turn, and a level becomes a stage through the GGlobal.interactiveStepExp thresholds.
 * HaveSpecial and GetFavorPoint build on those levels.
 */
using System.Numerics;
using HGame;
using ShineEngine;
using TriPeaks.Global;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;

public class NpcInteractivePart:PlayerBasePart
{

	//moudle
	public HPlayer hme; //我的玩家
	//==============mUI_start====================//
	//==============mUI_end====================//

	private NpcInteractivePartData _d;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;

	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(NpcInteractivePartData)data;
	}

	public NpcInteractivePartData getHPartData()
	{
		return _d;
	}




	protected override BaseData createPartData()
	{
		return new NpcInteractivePartData();
	}


	//初始化(服务器通讯数据接收后,初始化numData类)
	public override void init()
	{

	}

	//析构
	public override void dispose()
	{



	}

	//读取数据后处理
	public override void afterReadData()
	{



	}
	//构造函数
	public override void construct()
	{



	}


	//写数据前整理
	protected override void beforeMakeData()
	{

	}

	//==============mProto_start====================//
	
	public override void onDaily()
	{
	}

	//==============mProto_end====================//

	//==============proto===================

	//==============force_send_begin====================//



	public void FinishWishTask()
	{
		// Clears every NPC's action counters, then logs the action-point-full event with the main
		// task and the long saved under "inters_last".
		foreach (var npc in _d.npcs)
		{
			npc.actionNum.clear();
		}

		var taskId = hme.building.GetMainTask();
		var timeOld=HGameC.playerSave.getStringLong("inters_last");
		GamePlus.Analysis.EventTracker.Instance()
			.Add("Task_id", taskId)
			.Add("ActionPoint", GGlobal.interactiveMax)
			.Add("ActionPoint_before", timeOld)
			.LogEvent("actionpoint_full");
	}

	public void RefreshActionNum(int npcId, int actionId)
	{
		var npc = _d.npcs.get(npcId);
		if (npc == null)
		{
			return;
		}

		// The first time an action is done with an NPC stores 1, and later times store the old
		// count plus one; unknown NPC ids are ignored.
		int num;
		if (npc.actionNum.contains(actionId))
		{
			var n = npc.actionNum.get(actionId);
			npc.actionNum.remove(actionId);
			num = n + 1;
		}
		else
		{
			num = 1;
		}

		npc.actionNum.put(actionId, num);
	}

	public override void onFunctionOpen(int id)
	{
		// Opening NPC_CHANGE grants a full Interactive currency pool of GGlobal.interactiveMax.
		if (id == FunctionConfig.NPC_CHANGE)
		{
			hme.hrole.addCurrency(CurrencyType.Interactive,GGlobal.interactiveMax,ReCurrencyType.Interactive_Init);
		}
	}

	public override void onFunctionClose(int id)
	{

	}

	public int calcNpcStageByNpcId(int npcId)
	{
	    var level = calcNpcLevel(npcId);
		return calcNpcStage(level);
	}
	
	public int calcNpcMostStageByNpcId(int npcId)
	{
	    var level = calcNpcMostLevel(npcId);
		return calcNpcStage(level);
	}

	private int calcNpcStage(int level)
	{
		var length = GGlobal.interactiveStepExp.Length;
		// Returns the highest index whose threshold the level reaches; e.g. thresholds {0,3,6} and
		// level 4 give 1, and a level below all of them gives 0.
		for (int i = length - 1; i >= 0; i--)
		{
			if (level >= GGlobal.interactiveStepExp[i])
			{
				return i;
			}
		}

		return 0;
	}

	
	public int calcNpcLevel(int npcId)
	{
		var npc = getNpc(npcId);
		if (npc == null)
		{
			me.warnLog("没有npc",npcId);
			return 0;
		}

		return level(npc.favor);
	}
	
	public int calcNpcMostLevel(int npcId)
	{
		var npc = getNpc(npcId);
		if (npc == null)
		{
			me.warnLog("没有npc",npcId);
			return 0;
		}

		// accFavor is the highest favor reached, so this gives the peak level rather than the
		// current one.
		return level(npc.accFavor);
	}

	private int level(int favor)
	{
		// Each step is the favor needed for one more level; steps {10,20} and favor 25 leave 15
		// after the first step and -5 after the second, so the level is 1. Favor covering all
		// steps gives favorateExp.Length.
		for (int i = 0; i < GGlobal.favorateExp.Length; i++)
		{
			favor -= GGlobal.favorateExp[i];
			if (favor < 0)
			{
				return i;
			}
		}

		return GGlobal.favorateExp.Length;
	}

	public int favorLvExp(int favor)
	{
		for (int i = 0; i < GGlobal.favorateExp.Length; i++)
		{
			favor -= GGlobal.favorateExp[i];
			if (favor < 0)
			{
				// Adding the step back gives progress within the current level, 15 in the example
				// above; favor past all steps gives 0.
				return (favor + GGlobal.favorateExp[i]);
			}
		}
		return 0;
	}

	private NpcInteractiveData getNpc(int npcId)
	{
		foreach (var npc in _d.npcs)
		{
			if (npc.id == npcId)
			{
				return npc;
			}
		}

		return null;
	}
	

	public void UnlockNpc(int taskId)
	{
		foreach (var c in GNPCCharaterConfig.getGDic())
		{
			// Every character tied to this task that also has an interactive config is unlocked,
			// and the task id is kept for checkUnlockNpc.
			if (GNPCInteractiveConfig.getG(c.id)!=null&&taskId == c.unlockTaskId)
			{
				_d.unlockTaskId = taskId;
				DoUnlockNpc(c.id,taskId);
			}
		}
	}
	
	public void checkUnlockNpc()
	{
		foreach (var c in GNPCCharaterConfig.getGDic())
		{
			// Unlocks NPCs whose unlock task is not after the last recorded one but which are
			// still missing from the data.
			if (GNPCInteractiveConfig.getG(c.id)!=null&&!_d.npcs.contains(c.id)&&c.unlockTaskId<=_d.unlockTaskId)
			{
				DoUnlockNpc(c.id,c.unlockTaskId);
			}
		}
	}

	/** 解锁一个npc*/
	private void DoUnlockNpc(int npcId, int taskId)
	{
	    if (getNpc(npcId)!=null)
	    {
		    Ctrl.localLog("此npc已经解锁过");
		    return;
	    }
		
	    _d.npcs.put(npcId, new NpcInteractiveData()
	    {
		    id = npcId,
		    favor = 0,
		    specials = new IntSet(),
		    actionNum = new IntIntMap()
	    });
		
	    GamePlus.Analysis.EventTracker.Instance()
		    .Add("NpcId", npcId).Add("taskId",taskId)
		    .LogEvent("npc_unlock");
	    // Saves the latest unlocked id and sets a per-NPC flag to false in local player saves.
	    HGameC.playerSave.setStringLong("npc_unlock",npcId);
	    HGameC.playerSave.setBool(string.Format("npc_unlock_{0}",npcId),false);
	    Debug.Log("解锁一个npc " + npcId );
	    var G = GNPCCharaterConfig.getG(npcId);
	}

	/** 完成一次交互, 返回好感度*/
	public void OnOptionFavor(int npc, int favor)
	{
		Debug.Log("完成交互,获得好感度 "+ npc + "  "+favor);
		var npcData = getNpc(npc);
		// favor is replaced, not added; accFavor only rises, holding the peak.
		npcData.favor = favor;
		if (npcData.favor > npcData.accFavor)
		{
			npcData.accFavor = npcData.favor;
		}
	}

	public bool HaveSpecial(int npcId)
	{
		var npc = getNpc(npcId);
		if (npc == null)
		{
			return false;
		}

		var level = calcNpcLevel(npcId);
		var g = GNPCInteractiveConfig.getG(npcId);
		if (g == null)
		{
			return false;
		}

		// A special is pending when a configured special level has been reached by the current
		// level and is not yet in specials.
		foreach (var specialLevel in g.special)
		{
			if (specialLevel <= level && !npc.specials.contains(specialLevel))
			{
				return true;
			}
		}
		return false;
	}

	/** 完成特殊事件*/
	public void FinishSpecial(int npcId,int lv)
	{
		var npc = getNpc(npcId);
	    // Recording the level stops HaveSpecial reporting it; the FavorDate red point is refreshed
	    // before the finish UI opens.
	    npc.specials.add(lv);
        GameC.redPoint.refreshOne(RedPointConfig.FavorDate);
		System.Action act = afterFlyBack;
		HGameUI.finishSpecialInter.Open(false,act);
	}
	
	private void afterFlyBack()
	{
		
	}

	/** NPC交互事件*/
	public void unlockPhoto(int actionId)
	{
		var action = GInteractivesConfig.getG(actionId);
		if (action.photo>0)
		{
			var photo = GNPCPhotoConfig.getG(action.photo);
			_d.photos.add(photo.id);
			Debug.Log("解锁一个合影 " + photo.id);
		}
	}

	public int GetFavorPoint()
	{
		// Returns 1 as soon as any NPC has a pending special, otherwise 0.
		foreach (var npc in _d.npcs)
		{
			if (HaveSpecial(npc.id))
			{
				return 1;
			}
		}
		return 0;
	}
}
