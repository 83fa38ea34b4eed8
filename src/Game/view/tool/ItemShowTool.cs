/*
 * Base class for item display widgets. itemData stops any running timer, looks up the item's
 * config and calls the virtual hooks in a fixed order: refreshNum, refreshExplain, refreshIcon,
 * refreshName, refreshTagIcon, refreshOverDate, refreshBuffDate. When an expiry or buff time
 * remains, a one-second TimeDriver interval counts it down through the time hooks. Any exception
 * thrown while refreshing is logged and not rethrown.
 */
using System;
using ShineEngine;

namespace src.game.view.tool;

public class ItemShowTool
{

	private ItemData _itemData;
	private bool _needOverDate;
	private bool _needBUffDate;
	protected GItemConfig _itemConfig;
	private int _overDataLastTime;
	private int _buffLastTime;
	/// <summary>
	/// -1 means no interval is registered.
	/// </summary>
	private int _timeIndex = -1;

	protected HPlayer hme=HGameC.player;

	public ItemShowTool(bool needOverDate,bool needBUffDate=false)
	{
		_needOverDate = needOverDate;
		_needBUffDate = needBUffDate;
	}


	public virtual void dispose()
	{
		// Also runs at the start of every itemData call. Resetting the remaining times to -1 keeps
		// them from counting as more than 0 for the next item.
		if (_timeIndex != -1)
		{
			TimeDriver.instance.clearInterval(_timeIndex);
			_timeIndex = -1;
		}
		_overDataLastTime = -1;
		_buffLastTime = -1;
	}


	protected GItemConfig itemConfig
	{
		get
		{
			return _itemConfig;
		}
	}

	public virtual void itemData(ItemData item)
	{
		dispose();
		this._itemData = item;
		if (_itemData == null)
		{
			empty();
		}
		else
		{
			try
			{
				// Only replaced for a non-null item, so after a null item the previous config
				// stays readable.
				_itemConfig = GItemConfig.getG(_itemData.id);
				refreshNum(_itemData.num);
				refreshExplain(_itemConfig.explain);
				refreshIcon(_itemConfig.icon, _itemConfig.icon);
                refreshName(_itemConfig.name);
                refreshTagIcon();
				if (_needOverDate)
				{
					// A disableTime of -1 means no expiry. Otherwise it gives remaining seconds:
					// 1,000,000 ms minus a current 940,000 ms is 60, and negative results are
					// clamped to 0.
					if (_itemData.disableTime != -1)
					{
						_overDataLastTime = (int)((_itemData.disableTime - GameC.player.getTimeMillis()) / 1000);
						if (_overDataLastTime < 0)
						{
							_overDataLastTime = 0;
						}
					}
				}
				refreshOverDate(_overDataLastTime > 0);
				if (_needBUffDate)
				{
					if (hme.hrole.hasItemBuff(_itemData.id))
					{
						_buffLastTime = hme.hrole.getItemBUffLastTime(_itemData.id) / 1000;
						if (_buffLastTime < 0)
						{
							_buffLastTime = 0;
						}
					}
				}
				refreshBuffDate(_buffLastTime > 0);
				if (_overDataLastTime > 0 || _buffLastTime>0)
				{
					if (_timeIndex == -1)
					{
						_timeIndex = TimeDriver.instance.setInterval(timeInterVal, 1000);
					}
					// The immediate tick already decrements, so a 60-second expiry first shows 59.
					timeInterVal(0);
				}
			}
			catch (Exception e)
			{
				// The error log includes the item id, the current panel id and which of config,
				// player and role were non-null.
				Ctrl.errorLog("ItemShowTool遇到空指针 itemID=", _itemData.id + " 界面id= " + Tripeaks.Utils.WinManager.Instance.GetCurrPanelID() + "  ", _itemConfig != null, GameC.player != null, hme?.hrole != null);
			}
		}
	}

	private void timeInterVal(int passTime)
	{
		// Each tick lowers both counters by one, and a counter reaching 0 sends its hook false.
		// When neither remains, the interval stops.
		if (_overDataLastTime > 0)
		{
			_overDataLastTime--;
			refreshOverDateTime(_overDataLastTime);
			if (_overDataLastTime == 0)
			{
				refreshOverDate(false);
			}
		}

		if (_buffLastTime > 0)
		{
			_buffLastTime--;
			refreshBuffDateTime(_buffLastTime);
			if (_buffLastTime == 0)
			{
				refreshBuffDate(false);
			}
		}

		if (_overDataLastTime <= 0 && _buffLastTime <= 0)
		{
			TimeDriver.instance.clearInterval(_timeIndex);
			this._timeIndex = -1;
		}
	}

	protected SList<ItemData> itemList()
	{
		SList<ItemData> list = new SList<ItemData>();
		if (_itemData != null)
		{
			// Reward packages expand every execute-reward action into that reward's show items.
			// Other items yield themselves, and a null item yields an empty list.
			if (_itemConfig.type == ItemConfig.ITEM_TYPE3 && _itemConfig.secondType == ItemConfig.TYPE_3_REWARD)
			{
				//如果是奖励包
				int[][] values = _itemConfig.useActions;
				for (int i = 0; i < values.Length; ++i)
				{
					int[] values2 = values[i];
					if (values2[0] == ItemConfig.TYPE_EXECUTE_REWARD)
					{
						RewardConfig rewardConfig = RewardConfig.get(values2[1]);
						list.addAll(rewardConfig.getShowItems());
					}
				}
			}
			else
			{
				list.add(_itemData);
			}
		}
		return list;
	}

	/**初始化*/
	protected virtual void init()
	{
	}

	protected virtual void empty()
	{

	}

	protected virtual void refreshNum(int num)
	{
	}

	protected virtual void refreshName(string name)
	{
	}

	protected virtual void refreshExplain(string name)
	{
	}

	protected virtual void refreshOverDate(bool isOverDate)
	{

	}

	protected virtual void refreshOverDateTime(long lastTime)
	{

	}

	protected virtual void refreshBuffDate(bool isBuffDate)
	{
	}

	protected virtual void refreshBuffDateTime(long lastTime)
	{
	}

	protected virtual void refreshIcon(string smallIcon,string bigIcon)
	{

	}

	protected virtual void refreshTagIcon()
	{
	}

	public bool isTargetCurrency(int type)
	{
		return _itemConfig != null && _itemConfig.isTargetCurrency(type);
	}

	public bool isActionType(int type)
	{
		return itemConfig != null && itemConfig.isActionType(type);
	}

	public ItemData getItem()
	{
		return _itemData;
	}

	public int getItemNum()
	{
		if (_itemData == null)
		{
			return 0;
		}
		return _itemData.num;
	}

	public bool isTargetProp()
	{
		// True only for key items, type-3 items with secondType 302, and type-3 items whose
		// showType marks diy or building.
		if (_itemConfig == null)
		{
			return false;
		}

		//宝匣钥匙
		if (itemConfig.type == 1 && itemConfig.secondType == ItemConfig.TYPE_101_KEY)
		{
			return true;
		}
		//箱子或奖励包
		if (itemConfig.type == 3 && itemConfig.secondType == ItemConfig.ITEM_TYPE302)
		{
			return true;
		}

		if (_itemConfig.type == ItemConfig.ITEM_TYPE3 && _itemConfig.showType == ItemConfig.type3_diy_todo)
		{
			return true;
		}
		if (_itemConfig.type == ItemConfig.ITEM_TYPE3 && _itemConfig.showType == ItemConfig.type3_Building_todo)
		{
			return true;
		}
		return false;
	}
}
