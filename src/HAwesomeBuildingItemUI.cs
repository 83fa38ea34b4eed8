/*
 * Shows a confirmation popup with a prompt, a scrolling list of building items and yes/no buttons.
 * onEnter reads its four show arguments and fills the texts and the list. The scroll list then
 * calls back once per visible grid to fill it from the matching PreviewBuildItemData and its
 * building item config. Each button runs the caller's action, if one was given, and then hides the
 * popup.
 */
using System;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class HAwesomeBuildingItemUI : HGameUIBase
{
	private UIModel_awesomeBuildingItemUI _model;

	public HPlayer hme=HGameC.player;

	private SList<PreviewBuildItemData> _previewItemDatas = new SList<PreviewBuildItemData>();
	private Action _actionNo;
	private Action _actionYes;
	protected override ShineEngine.UIModel createModel()
	{
		return _model=new UIModel_awesomeBuildingItemUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();

		_model.Btn_rewardNo.click = OnClickBtnRewardNo;
		_model.Btn_rewardYes.click = OnClickBtnRewardYes;

		//列表
		_model.sScroll_reward.setDataAction(RefreshRewardListItem);
	}

	protected override void dispose()
	{
		base.dispose();

	}

	protected override void onEnter()
	{
		base.onEnter();
		
		// _showArgs must hold a string, an SList<PreviewBuildItemData>, and two Actions, in that
		// order, or these casts throw.
		var prompt = (string)_showArgs[0];
		_previewItemDatas = (SList<PreviewBuildItemData>)_showArgs[1];
		_actionNo = (Action)_showArgs[2];
		_actionYes = (Action)_showArgs[3];

		_model.Text_rewardPrompt.setString(prompt);
		_model.Text_rewardYes.setString(GTextEnum.BuildItemPreSale_rewardYse);
		_model.Text_rewardNo.setString(GTextEnum.BuildItemPreSale_rewardNo);
		
		// The scroll position is reset to the top before the new list is set.
		_model.sScroll_reward.setScrollProgress(0f, false);
		_model.sScroll_reward.setDataList(_previewItemDatas);
	}

	protected override void onExit()
	{
		base.onExit();
	}

	void OnClickBtnRewardNo()
	{
		_actionNo?.Invoke();
		this.hide();
	}
	
	void OnClickBtnRewardYes()
	{
		_actionYes?.Invoke();
		this.hide();
	}


	/// <summary>
	/// itemIndex picks the grid slot being filled, and dataIndex picks the entry in
	/// _previewItemDatas.
	/// </summary>
	void RefreshRewardListItem(int itemIndex,int dataIndex)
	{
		var element = _model.sScroll_reward.getGrid(itemIndex);
		
		RefreshBuildItemPreSaleItem(element,dataIndex);
	}

	void RefreshBuildItemPreSaleItem(UIElement_buildItemPreSaleItem element,int dataIndex)
	{
		var datadata = _previewItemDatas.get(dataIndex);
		var buildItemConfig = GBuildingItemConfig.getG(datadata.id);
		element.Image_item.load(buildItemConfig.icon);
		element.Text.setString(buildItemConfig.getName());
		// The effect object is shown only for entries whose showEffect is true.
		element.awesomeitem_eff.setActive(datadata.showEffect);
	}
	
}

//构建物预售关卡模式使用的数据
public class PreviewBuildItemData
{
	/// <summary>
	/// Key looked up in GBuildingItemConfig to get the item's icon and name.
	/// </summary>
	public int id;
	public bool showEffect;
}
