/*
 * Shows the fish collection as four FishGroup cards, built in init from fishPicGroup1..4 with
 * stage ids 1 to 4. onEnter caches part data 997 and refreshes every card. OnRewardBack shows the
 * items of a reward id, then refreshes all cards once that display closes.
 */
using System.Collections.Generic;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;

public partial class HFishPicUI : HGameUIBase
{
	private UIModel_fishPicUI _model;
	public HPlayer hme = HGameC.player;

	private FishingData partData;
	/// <summary>
	/// Filled only by InitList and emptied on dispose; RushGroup refreshes the cards in list order.
	/// </summary>
	List<FishGroup> groupList = new List<FishGroup>(4);

	//创建model
	protected override UIModel createModel()
	{
		return _model = new UIModel_fishPicUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();
		
		InitList();
		_model.Button_close.click = hide;//关闭页面
	}
	
	protected override void dispose()
	{
		base.dispose();
		groupList.Clear();
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		
		// The cached partData is not passed on; each FishGroup reads part data 997 itself in
		// RushUI.
		partData = hme.fishing.getHPartData().funcMap[997];
		RushGroup();
		CheckPos();
	}
	
	protected override void onExit()
	{
		base.onExit();
	}

	//初始化列表
	private void InitList()
	{
		// Clearing first keeps a repeated init from adding a second set of four cards.
		groupList.Clear();
		
		groupList.Add(new FishGroup(_model.fishPicGroup1, 1));
		groupList.Add(new FishGroup(_model.fishPicGroup2, 2));
		groupList.Add(new FishGroup(_model.fishPicGroup3, 3));
		groupList.Add(new FishGroup(_model.fishPicGroup4, 4));
	}

	private void RushGroup()
	{
		for (int i = 0; i < groupList.Count; i++)
		{
			groupList[i].RushUI();
		}
	}

	private void CheckPos()
	{
		
	}

	public void OnRewardBack(int reward)
	{
		HGameUI.awesomeItem.show(RewardConfig.get(reward).getShowItems());
		// The cards refresh only after the item display closes, so the claimed state appears at
		// that point.
		HGameUI.awesomeItem.setHideOverCall(()=>
		{
			RushGroup();
		});
	}
}
