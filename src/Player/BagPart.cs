/*
 * Keeps the player's items, currencies from items, rewards, costs and exchanges on top of the
 * container a subclass returns from getContainer. Every add goes addItem → addItems → doAddItems.
 * Rewards are built by makeRewardItems as the fixed items plus at most one weighted random item,
 * then fed down the same path. doCost takes nothing unless hasCost first finds every currency and
 * item in full. Subclasses hook in through checkExchangeConditionEx, checkOneItemUseCondition,
 * onItemUse and the empty item callbacks.
 */
using System;
using ShineEngine;

/// <summary>
/// 背包部件(基类)
/// The item operations work on the container that getContainer returns. Items whose first use action is a
/// currency (ItemConfig.TYPE_CURRENCY) do not enter the bag: they are turned into the currency at once.
/// Every change raises GameEvent.ItemChange with the item id; each add raises GameEvent.AddItemNotice with
/// an SMap holding "list" (the added items) and "way".
/// </summary>
public abstract class BagPart:PlayerBasePart
{
	/// <summary>
	/// 物品容器
	/// </summary>
	public abstract BaseItemContainerTool getContainer();

	/// <summary>
	/// 创建物品数据
	/// </summary>
	public ItemData createItem(int id,int num=1)
	{
		return BaseC.logic.createItem(id,num);
	}

	/// <summary>
	/// 物品数目
	/// </summary>
	public int getItemNum(int id)
	{
		return getContainer().getItemNum(id);
	}

	/// <summary>
	/// 是否有足够物品
	/// </summary>
	public bool containsItem(int id,int num)
	{
		return getContainer().containsItem(id,num);
	}

	/// <summary>
	/// 是否货币物品(第一个使用动作为货币)
	/// </summary>
	private bool isCurrencyItem(ItemConfig config)
	{
		// The first use action needs at least three ints, because doAddItems reads [1] as the
		// currency id and [2] as the amount per item. The Length check keeps those reads in range.
		return config!=null && config.useActions!=null && config.useActions.Length>0 && config.useActions[0].Length>=3 && config.useActions[0][0]==ItemConfig.TYPE_CURRENCY;
	}

	/// <summary>
	/// 添加物品
	/// </summary>
	public bool addItem(int id,int num,int way)
	{
		return addItem(createItem(id,num),way);
	}

	/// <summary>
	/// 添加物品
	/// </summary>
	public bool addItem(ItemData data,int way)
	{
		SList<ItemData> list=new SList<ItemData>();
		list.add(data);
		return addItems(list,way);
	}

	/// <summary>
	/// 添加一组物品(背包不限格子,总能放下)
	/// </summary>
	public bool addItems(SList<ItemData> list,int way)
	{
		// A null or empty list counts as success and raises no events.
		if(list==null || list.isEmpty())
			return true;

		// After this call the result is always true, since the bag has no slot limit. So a false
		// from addReward comes only from a missing reward config.
		doAddItems(list,way);

		return true;
	}

	/// <summary>
	/// 执行添加
	/// </summary>
	private void doAddItems(SList<ItemData> list,int way)
	{
		SList<ItemData> added=new SList<ItemData>();

		for(int i=0,len=list.size();i<len;++i)
		{
			ItemData v=list.get(i);

			// Null entries and non-positive counts are skipped and left out of the notice list.
			if(v==null || v.num<=0)
				continue;

			ItemConfig config=ItemConfig.get(v.id);

			if(isCurrencyItem(config))
			{
				int[] action=config.useActions[0];
				// The per-item amount is widened to long before multiplying. For example, an
				// action amount of 100 on 3 items adds 300 without int overflow.
				me.role.addCurrency(action[1],(long)action[2]*v.num,way);
			}
			else
			{
				getContainer().addItem(v,way);
				// ItemChange is raised only for items that reach the container; currency items
				// raise none here.
				me.dispatch(GameEvent.ItemChange,v.id);
			}

			// Currency items and container items both go into the notice list.
			added.add(v);
		}

		// One notice is sent per call, after all items are handled, and only if at least one item
		// was added.
		if(!added.isEmpty())
		{
			SMap<string,object> notice=new SMap<string,object>();
			notice.put("list",added);
			notice.put("way",way);
			me.dispatch(GameEvent.AddItemNotice,notice);
		}
	}

	/// <summary>
	/// 奖励的物品组
	/// </summary>
	private SList<ItemData> makeRewardItems(int rewardID)
	{
		RewardConfig config=RewardConfig.get(rewardID);

		// A null result tells addReward and addRewardAbs that the config is missing, and both then
		// warn.
		if(config==null)
			return null;

		SList<ItemData> list=new SList<ItemData>();

		if(config.items!=null)
		{
			for(int i=0;i<config.items.Length;++i)
			{
				list.add(BaseC.logic.createItem(config.items[i]));
			}
		}

		// The random draw is appended after the fixed items; a randomListID of zero or below adds
		// nothing.
		randomItemList(list,config.randomListID);

		return list;
	}

	/// <summary>
	/// 随机物品组:按权重(weights)从组的物品(showItems)中抽一个加入list;找不到组或权重全为0时不加
	/// </summary>
	public void randomItemList(SList<ItemData> list,int randomListID)
	{
		if(randomListID<=0)
			return;

		RandomItemListConfig config=RandomItemListConfig.get(randomListID);

		if(config==null || config.showItems==null || config.weights==null)
			return;

		// Using the shorter array means a length mismatch drops the extra entries instead of
		// reading past the end of either array.
		int len=Math.Min(config.showItems.Length,config.weights.Length);
		DIntData[] weights=new DIntData[len];

		for(int i=0;i<len;++i)
		{
			// Each weight is keyed by its own index, so the key that randomKey picks indexes
			// straight into showItems.
			weights[i]=DIntData.create(i,config.weights[i]);
		}

		int index=GGameUtils.randomKey(weights);

		// A negative key means nothing was picked, and the list stays as it was.
		if(index<0)
			return;

		list.add(BaseC.logic.createItem(config.showItems[index]));
	}

	/// <summary>
	/// 是否放得下奖励(num倍);背包不限格子,有奖励配置即放得下
	/// </summary>
	public bool hasRewardPlace(int rewardID,int num)
	{
		// num is ignored: with unlimited slots, only the existence of the reward config matters.
		return RewardConfig.get(rewardID)!=null;
	}

	/// <summary>
	/// 添加奖励(找不到配置返回false)
	/// </summary>
	public bool addReward(int rewardID,int way=0)
	{
		SList<ItemData> list=makeRewardItems(rewardID);

		if(list==null)
		{
			me.warnLog("找不到奖励配置",rewardID);
			return false;
		}

		// The result is whatever addItems returns for the built list, which is true whenever the
		// config was found.
		return addItems(list,way);
	}

	/// <summary>
	/// 添加奖励(直接加入)
	/// </summary>
	public void addRewardAbs(int rewardID,int way)
	{
		SList<ItemData> list=makeRewardItems(rewardID);

		if(list==null)
		{
			me.warnLog("找不到奖励配置",rewardID);
			return;
		}

		doAddItems(list,way);
	}

	/// <summary>
	/// 移除物品
	/// </summary>
	public bool removeItem(int id,int num,int way)
	{
		if(!getContainer().removeItem(id,num,way))
			return false;

		me.dispatch(GameEvent.ItemChange,id);

		return true;
	}

	/// <summary>
	/// 按格子移除物品
	/// </summary>
	public bool removeItemByIndex(int index,int num,int way)
	{
		// The id is read before removal because the slot may no longer hold the item afterwards,
		// and the event needs the id.
		ItemData data=getContainer().getItem(index);

		if(data==null)
			return false;

		int id=data.id;

		if(!getContainer().removeItemByIndex(index,num,way))
			return false;

		me.dispatch(GameEvent.ItemChange,id);

		return true;
	}

	/// <summary>
	/// 是否有足够的消耗(消耗配置的货币与物品,num倍)
	/// </summary>
	public bool hasCost(int costID,int num=1)
	{
		CostConfig config=CostConfig.get(costID);

		if(config==null)
			return false;

		if(config.currency!=null)
		{
			for(int i=0;i<config.currency.Length;++i)
			{
				// Each currency amount is widened to long before scaling. For example, a value of
				// 50 with num 4 checks for 200. Item counts are scaled in int.
				if(!me.role.hasCurrency(config.currency[i].key,(long)config.currency[i].value*num))
					return false;
			}
		}

		if(config.items!=null)
		{
			for(int i=0;i<config.items.Length;++i)
			{
				if(!containsItem(config.items[i].key,config.items[i].value*num))
					return false;
			}
		}

		return true;
	}

	/// <summary>
	/// 执行消耗(num倍),不足返回false
	/// </summary>
	private bool doCost(int costID,int num,int way)
	{
		if(!hasCost(costID,num))
			return false;

		// The config is fetched again because hasCost does not return it; hasCost returning true
		// means it is not null here.
		CostConfig config=CostConfig.get(costID);

		if(config.currency!=null)
		{
			for(int i=0;i<config.currency.Length;++i)
			{
				me.role.costCurrency(config.currency[i].key,(long)config.currency[i].value*num,way);
			}
		}

		if(config.items!=null)
		{
			for(int i=0;i<config.items.Length;++i)
			{
				// The result of removeItem is not checked, since hasCost has already confirmed
				// every item count.
				removeItem(config.items[i].key,config.items[i].value*num,way);
			}
		}

		return true;
	}

	/// <summary>
	/// 兑换(按兑换配置消耗并给奖励,num次)
	/// </summary>
	public bool exchange(int id,int num)
	{
		ExchangeConfig config=ExchangeConfig.get(id);

		if(config==null)
		{
			me.warnLog("兑换时,找不到兑换配置",id);
			return false;
		}

		// The order is: extra condition, reward place, then cost. The cost is taken only after the
		// earlier checks pass, and the reward comes last.
		if(!checkExchangeConditionEx(id,num))
			return false;

		if(!hasRewardPlace(config.rewarID,num))
			return false;

		if(!doCost(config.costID,num,0))
			return false;

		for(int i=0;i<num;++i)
		{
			// Each call runs makeRewardItems again, so for num 3 the cost is taken three-fold and
			// three rewards are given, each with its own random draw.
			addRewardAbs(config.rewarID,0);
		}

		return true;
	}

	/// <summary>
	/// 兑换的额外条件
	/// </summary>
	protected virtual bool checkExchangeConditionEx(int id,int num)
	{
		return true;
	}

	/// <summary>
	/// 出售物品(按格子)
	/// </summary>
	public bool sellItem(int index,int num,int id)
	{
		ItemData data=getContainer().getItem(index);

		// The item id must match the one in the slot, so an out-of-date index cannot remove a
		// different item. Nothing is paid out here.
		if(data==null || data.id!=id)
			return false;

		return removeItemByIndex(index,num,0);
	}

	/// <summary>
	/// 使用物品(按格子):检查使用条件,扣除后执行使用动作
	/// </summary>
	public bool useItemByIndex(int index,int num)
	{
		ItemData data=getContainer().getItem(index);

		// num must lie between 1 and the slot's count.
		if(data==null || num<=0 || data.num<num)
			return false;

		ItemConfig config=ItemConfig.get(data.id);

		if(config!=null && !checkItemUseConditions(config.useConditions,true))
			return false;

		int id=data.id;

		// onItemUse gets a copy holding the used count, apart from the slot data that removal then
		// changes.
		ItemData useData=(ItemData)data.clone();
		useData.num=num;

		// Conditions are checked before removal, and removal happens before the actions, so a
		// failed removal runs no actions.
		if(!getContainer().removeItemByIndex(index,num,0))
			return false;

		onItemUse(id,num,useData,null);

		me.dispatch(GameEvent.ItemChange,id);

		return true;
	}

	/// <summary>
	/// 检查物品使用条件组
	/// </summary>
	private bool checkItemUseConditions(int[][] conditions,bool needNotice)
	{
		if(conditions==null)
			return true;

		for(int i=0;i<conditions.Length;++i)
		{
			// Null or empty entries are skipped; checking stops at the first condition that fails.
			if(conditions[i]!=null && conditions[i].Length>0 && !checkOneItemUseCondition(conditions[i],needNotice))
				return false;
		}

		return true;
	}

	/// <summary>
	/// 检查单个物品使用条件(args[0]为类型);默认按角色条件
	/// </summary>
	protected virtual bool checkOneItemUseCondition(int[] args,bool needNotice)
	{
		return me.role.checkOneRoleCondition(args,needNotice);
	}

	/// <summary>
	/// 物品使用后:执行物品的使用动作
	/// </summary>
	protected virtual void onItemUse(int id,int num,ItemData itemData,UseItemArgData arg)
	{
		ItemConfig config=ItemConfig.get(id);

		if(config!=null)
		{
			me.role.doRoleActions(config.useActions,num,0);
		}
	}

	/// <summary>
	/// 服务器使用了物品(按ID扣除)
	/// </summary>
	public virtual void toUseItemFromServer(int id,int num,int way)
	{
		// Removal here is by item id rather than by slot, and uses the given way.
		removeItem(id,num,way);
	}

	/// <summary>
	/// 物品使用结果
	/// </summary>
	public virtual void useItemResult(int id,int num,bool result)
	{

	}

	/// <summary>
	/// 物品加入格子后
	/// </summary>
	public virtual void onItemAdd(int index,ItemData data,int num,int way)
	{

	}

	/// <summary>
	/// 物品从格子移除后
	/// </summary>
	public virtual void onItemRemove(int index,ItemData data,int num,int way)
	{

	}
}
