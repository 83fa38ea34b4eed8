/*
 * Lists stage rewards in a looping scroll view. onEnter gathers all stage configs, sorts them by
 * stage ascending and gives the count to the scroll. Each cell gets its config through
 * HGameUI.fishStage.GetData. It plays the "_open1" animation if that stage's reward was taken and
 * "_idle" otherwise. It then shows the reward's items, cloning its template item cell as needed
 * and hiding the surplus.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;

public class HFishStageUI : HGameUIBase
{
	private UIModel_fishStageUI _model;
	public HPlayer hme = HGameC.player;

	private ULoopScrollView scroll;
	List<GFishingStageConfig> configList = new List<GFishingStageConfig>();
	
	//创建model
	protected override UIModel createModel()
	{
		return _model = new UIModel_fishStageUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();
		
		scroll = _model.scrollview.transform.GetComponent<ULoopScrollView>();
		// The scroll starts with 0 items; the factory creates one ScrollItem per cell the view
		// needs.
		scroll.InitWithData(0, () =>
		{
			ScrollItem si = new ScrollItem();
			return si;
		}, null);
		
		_model.backbtn.click = hide;
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onEnter()
	{
		base.onEnter();

		_model.title.setString(GTextEnum.Fish_collect_title);
		//进入页面读取阶段表数据并按阶段排序
		configList.Clear();
		foreach (var dic in GFishingStageConfig.getGDic())
		{
			configList.Add(dic);
		}
		configList.Sort((a, b) => a.stage.CompareTo(b.stage));
		scroll.RefreshData(configList.Count, false);
	}

	//按索引获取阶段配置
	public GFishingStageConfig GetData(int index)
	{
		// An index past the end returns null.
		if (index >= configList.Count)
		{
			return null;
		}
		return configList[index];
	}
	
	protected override void onExit()
	{
		base.onExit();
	}

	public class ScrollItem : ULoopCellBase
	{
		private UIElement_fishStageItem item;
		List<ItemCommonShowTool> itemList;

		public override void Init()
		{
			item = new UIElement_fishStageItem();
			item.init(base.RectTrans.gameObject);
			
			// The tool wrapping itemCommon0 is slot 0 and the template for clones; the list only
			// grows.
			itemList = new List<ItemCommonShowTool>(4);
			itemList.Add(new ItemCommonShowTool(item.itemCommon0, CommonTextPosition.UP, true, true));
		}

		public override void ChangeCell(int dataIndex)
		{
			var config = HGameUI.fishStage.GetData(dataIndex);
			
			if (HGameC.player.fishing.IsGetStageReward(config.stage))
			{
				item.Image_icon.PlayAnim(config.rewardIcon+"_open1", false);
			}
			else
			{
				item.Image_icon.PlayAnim(config.rewardIcon+"_idle", false);
			}

			// This local itemList (reward items) shadows the field; the display tools are reached
			// through this.itemList.
			var itemList = RewardConfig.get(HGameC.player.fishing.GetStageRewardId(config.stage)).getShowItems();

			// Example: 3 reward items and 1 tool gives 2 clones; if the cell is later reused for a
			// stage with 1 item, tools 1 and 2 are hidden.
			int count = itemList.Count - this.itemList.Count;
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					GameObject go = GameObject.Instantiate(item.itemCommon0.gameObject, item.itemCommon0.transform.parent);
					UIElement_itemCommon2 cell = new UIElement_itemCommon2();
					cell.init(go);
					this.itemList.Add(new ItemCommonShowTool(cell, CommonTextPosition.UP, true, true));
				}
			}

			for (int i = 0; i < this.itemList.Count; i++)
			{
				if (i < itemList.Count)
				{
					this.itemList[i].setActive(true);
					this.itemList[i].itemDataCoefficient(itemList[i], 1);
				}
				else
				{
					this.itemList[i].setActive(false);
				}
			}
		}
	}
}
