/*
 * Lists the tier rewards the player has already passed without owning the tier. For each stage in
 * the current layer whose id is below the stage reached by the current star total, it merges the
 * rewards of every tier the player does not own into one count per item id. The list is sorted by
 * id and shown in the scroll view. The unlock button closes this window and opens the battle pass
 * shop for the same efq.
 */
using ShineEngine;

public class HBattlePassProRecommendUI : HGameUIBase
{
	private UIModel_battlePassProRecommendUI _model;
	public HPlayer hme = HGameC.player;

	protected override UIModel createModel()
	{
		return _model = new UIModel_battlePassProRecommendUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_model.Button_close.click = hide;
		_model.Button_unlock.click = OnClickBtnUnlock;
		_model.ScrollView.setDataAction(OnRenderItem);
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		RefreshUI();
	}

	protected override void onExit()
	{
		base.onExit();
		// _items is dropped on exit and rebuilt by RefreshUI on every enter.
		_items = null;
	}

	private void RefreshUI()
	{
		_model.Text.setString(GTextEnum.Newbattlepass_unlocktips);
		_model.Button_unlock.setTextString(GTextEnum.Newbattlepass_unlock);
		IntIntMap itemMap = new IntIntMap();
		int layer = hme.battlePassPro.getLayer(efq);
		SList<GBattlePassProStageRewardConfig> configList = GBattlePassProStageRewardConfig.getListByLayer(hme.hrole.getNewAbnTestType(), efq, layer);
		long hasStar = hme.battlePassPro.GetCurrentTotalStarNum(efq);
		// The stage is derived from the total stars. With a current stage id of 4, only configs
		// with stage ids below 4 contribute, and the current stage itself is excluded.
		int currStageId = hme.battlePassPro.GetStageIdByStar(efq, hasStar);
		configList.forEach(config =>
		{
			if (config.stageId < currStageId)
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
		UIElement_battlePassProRecommendItem item = _model.ScrollView.getGrid(index);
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

	private void OnClickBtnUnlock()
	{
		hide();
		// efq still holds the value the base class took from the first show argument, so the shop
		// opens for the same function.
		HGameUI.battlePassProShop.show(efq);
	}
}
