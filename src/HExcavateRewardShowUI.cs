/*
 * Shows what a function id's excavation holds, in one of two modes chosen by a flag set through
 * ShowReward before show. Dollar mode shows the USD amount the reward system reports. List mode
 * puts the first type-3 reward into the big-reward label and binds every other entry, sorted, to
 * the list. Leaving the UI asks the excavation reward UI to run its big-reward tutorial.
 */
using ShineEngine;
using System;
using System.Linq;
using DG.Tweening;

public class HExcavateRewardShowUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;

	private int functionId;

	private UIModel_excavateRewardShowUI _model;

	/// <summary>
	/// Kept between shows; onEnter uses whatever value was set last, so calling show directly
	/// reuses the previous mode.
	/// </summary>
	private bool _isShowDollar;

	protected override UIModel createModel()
	{
		return _model=new UIModel_excavateRewardShowUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();

		_model.Button_close.click=hide;
		_model.dollarBtn.click=hide;

		// Each list row is filled by RefresList, which defers to InitItem.
		_model.rewardList.setDataAction(RefresList);
	}

	protected override void onEnter()
	{
		base.onEnter();
		// The first show argument must be the function id.
		functionId=(int)_showArgs[0];
		InitTitle();
		if(_isShowDollar)
		{
			_model.dollarView.setActive(true);
			_model.rewardView.setActive(false);
			_model.dollarBtnText.setString(GTextEnum.EmigratedCompetition_confirm);
			InitDollar();
		}
		else
		{
			_model.dollarView.setActive(false);
			_model.rewardView.setActive(true);
			RefreshRewardList();
		}
		
		
	}

	/// <summary>
	/// Sets the mode before show, so onEnter, InitTitle included, already sees the new flag.
	/// </summary>
	public void ShowReward(int funcId,bool isShowDollar)
	{
		_isShowDollar=isShowDollar;
		show(funcId);
	}

	private void InitDollar()
	{
		_model.dollarDes2.setString(GTextEnum.Activity_treasuredig_desc10);
		_model.dollarDes1.setString(GTextEnum.Activity_treasuredig_desc9);
		int num=hme.excavateReward.GetExcavateUSD(functionId);
		_model.dollarNum.setString(GetDollarStr(num));
	}

	private string GetDollarStr(int num)
	{
		var f=GGameUtils.FormatExcavateUSD(num);
		return f;
	}

	private void InitTitle()
	{
		var config=GFunctionConfig.getG(functionId);
		if(_isShowDollar)
		{
			_model.title1.setString(GTextEnum.Activity_treasuredig_desc12);
		}
		else
		{
			_model.title1.setString(config.showTitle);
		}
		_model.title2.setString(GTextEnum.Activity_treasuredig_desc7);
	}

	private void RefreshRewardList()
	{
		var list=hme.excavateReward.GetRewardListData(functionId);
		var runs=list.Where(data => data.type==3).ToArray();
		// Only the first type-3 entry and its first show item are used; with none, bigRewardNum
		// keeps its old text.
		if(runs.Length!=0)
		{
			var rewardConfig= RewardConfig.get(runs[0].rewardId);
			var showItems=rewardConfig.getShowItems();

			if(showItems.Count>0)
			{
				var itemData=showItems[0];
				var itemConfig=GItemConfig.getG(itemData.id);
				if(itemConfig.isActionType(ItemActionType.ExcavateUSD))
				{
					_model.bigRewardNum.setString($"{GGameUtils.FormatExcavateUSD(itemData.num)}");
				}
				else
				{
					_model.bigRewardNum.setString($"x{itemData.num}");
				}
			}
		}



		var sList=new SList<ExcavateRewardRewardData>();
		var list1=list.Where(data => data.type!=3).ToList();
		sList.addAll(list1);
		// Entries with a position, meaning not -1, come first, then ascending rewardId. For
		// example, {5,-1},{3,2},{7,0} orders as 3, 7, 5.
		sList.sort((a,b)=>
		           {
			           if(a.position==-1&&b.position!=-1)
			           {
				           return 1;
			           }

			           if(a.position!=-1&&b.position==-1)
			           {
				           return -1;
			           }

			           if(a.rewardId<b.rewardId)
			           {
				           return -1;
			           }
			           else
			           {
				           return 1;
			           }
		           });
		_model.rewardList.setDataList(sList);
	}

	private void RefresList(UIElement_excavateRewardItem element,Object data)
	{
		InitItem(element,data);
	}

	private void InitItem(UIElement_excavateRewardItem element,Object data)
	{
		var rewardData=(ExcavateRewardRewardData)data;
		var rewardConfig= RewardConfig.get(rewardData.rewardId);
		// The row object is named after its rewardId.
		element.gameObject.name=rewardData.rewardId.ToString();

		var showItems=rewardConfig.getShowItems();

		if(showItems.Count>0)
		{
			var itemData=showItems[0];
			var itemConfig=GItemConfig.getG(itemData.id);
			element.itemCommon3.Image_item.load(itemConfig.icon);
			if(itemConfig.isActionType(ItemActionType.ExcavateUSD))
			{
				// The amount is divided by 100 and prefixed with $, e.g. 250 shows as $2.5; other
				// items show as x and the count.
				element.itemCommon3.downText.setString($"${itemData.num/100f}");
			}
			else
			{
				element.itemCommon3.downText.setString($"x{itemData.num}");
			}
		}

		// The get image shows only for entries that have a position.
		var isNeedImage=rewardData.position!=-1;
		element.getImg.setActive(isNeedImage);
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onExit()
	{
		base.onExit();

		HGameUI.excavateReward.ShowBigRewardTotorial();
	}
}
