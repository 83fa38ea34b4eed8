/*
 * Shows a scrolling list of the rewards that one battle pass tier would add for the player's
 * current layer. onEnter gets efq from the base class, which reads the first show argument, and
 * gets a tier flag from the second argument. RefreshUI then merges the reward items of every stage
 * config in that layer into one count per item id. It sorts the result by id and hands it to the
 * scroll view, which calls OnRenderItem for each visible cell.
 */
using GameFunction.Scripts.Login;
using ShineEngine;
using UnityEngine;

public class HBattlePassProDetailsUI : HGameUIBase
{
	private UIModel_battlePassProDetailsUI _model;
	public HPlayer hme = HGameC.player;
	private int _vipFlag;

	protected override UIModel createModel()
	{
		return _model = new UIModel_battlePassProDetailsUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		
		_model.Button_close.click = OnClickBtnClose;
		_model.ScrollView.setDataAction(OnRenderItem);
	}

	protected override void dispose()
	{
		base.dispose();
		_items = null;
	}

	protected override void onEnter()
	{
		base.onEnter();
		// The window must be shown with at least two arguments, and the second must be an int.
		// base.onEnter must run first so that efq is already set from the first argument when
		// RefreshUI reads it.
		_vipFlag = (int) _showArgs[1];
		RefreshUI();
	}

	protected override void onExit()
	{
		base.onExit();
	}

	private void RefreshUI()
	{
		_model.Text.setString(GTextEnum.Newbattlepass_buytips);
		_model.Image_gold.setActive(_vipFlag == 1);
		_model.Image_diamond.setActive(_vipFlag == 2);
		_model.Image_royal.setActive(_vipFlag == 15);
		IntIntMap itemMap = new IntIntMap();
		int layer = hme.battlePassPro.getLayer(efq);
		GBattlePassProStageRewardConfig.getListByLayer(hme.hrole.getNewAbnTestType(), efq, layer)
			.forEach(config =>
			{
				// Flag 15 adds both tiers' rewards, each only while the player does not own that
				// tier. Flags 1 and 2 add their own tier whether or not it is owned. Any other
				// flag leaves the list empty.
				if (_vipFlag == 15)
				{
					if (hme.battlePassPro.hasVip(efq, 1) == false)
					{
						AddRewardData(config.vip1Reward, itemMap);
					}

					if (hme.battlePassPro.hasVip(efq, 2) == false)
					{
						AddRewardData(config.vip2Reward, itemMap);
					}
				}
				else
				{
					if (_vipFlag == 2)
					{
						AddRewardData(config.vip2Reward, itemMap);
					}
					else if (_vipFlag == 1)
					{
						AddRewardData(config.vip1Reward, itemMap);
					}
				}
			});

		_items = new SList<ItemData>();
		itemMap.forEach((key, value) =>
		{
			ItemData data = new ItemData();
			data.id = key;
			data.num = value;
			_items.add(data);
		});

		_items.sort((a, b) => { return a.id < b.id ? -1 : 1; });
		_model.ScrollView.setDataList(_items);
		_model.ScrollView.scrollView.setScrollProgress(0);
	}

	/// <summary>
	/// Counts are keyed by item id, so if two rewards both hold item 5, they feed one entry and one
	/// cell.
	/// </summary>
	private void AddRewardData(int rewardId, IntIntMap itemMap)
	{
		RewardConfig config = RewardConfig.get(rewardId);
		for (int i = 0; i < config.items.Length; i++)
		{
			itemMap.addValue(config.items[i].key, config.items[i].value);
		}
	}

	private SList<ItemData> _items;

	private void OnRenderItem(int index, int dataIndex)
	{
		UIElement_battlePassProDetailsItem item = _model.ScrollView.getGrid(index);
		ItemData data = _items.get(dataIndex);
		GItemConfig itemConfig = GItemConfig.getG(data.id);
		item.Image_item.load(itemConfig.icon);
		if (itemConfig.isTargetCurrency(1))
		{
			item.Text_num.setString("x" + GGameUtils.FormatCoinShow(data.num));
		}
		else
		{
			item.Text_num.setString("x" + data.num.ToString());
		}
	}

	private void OnClickBtnClose()
	{
		hide();
	}
}
