/*
 * Shows the guide for a function building: the first show argument picks a
 * GFunctionBuildingGuideConfig group and the second is the player's current level. The group's
 * level entries are ordered by index and laid out in five slots, or in the middle three when there
 * are exactly three. Any other count, or a missing group, closes the panel. ShowLevel marks each
 * slot as reached or not and schedules a staggered pop-in.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using ShineEngine;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;

/// <summary>
/// (form)建筑功能引导面板
/// </summary>
public class HFunctionBuildingGuideUI : HGameUIBase
{
	public HPlayer hme=HGameC.player;
	
	private UIModel_functionBuildingGuideUI _model;

	private int _currentLevel = -1;

	protected override UIModel createModel()
	{
		return _model=new UIModel_functionBuildingGuideUI();
	}

	protected override void init()
	{
		base.init();
		_model.Button_close.click=this.hide;
		_model.Btn_info.click = () =>
		{
			HGameUI.activityImageHelp.ShowTips(GTextEnum.FunctionBuildingGuide_help_title, "", 364);
		};
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		int groupId = (int)_showArgs[0];
		_currentLevel = (int)_showArgs[1];
		var config = GFunctionBuildingGuideConfig.getG(groupId);
		if (config == null)
		{
			hide();
			return;
		}


		
		_model.Text_title.setString(config.buildingName);
		_model.Text_detail_title.setString(config.detailTitle);
		_model.Image_big_icon.load(config.path);
		_model.Text_detail.setString(config.detail);
		_model.Text_level_title.setString(config.levelTitle);
		// Level entries are matched by buildingItemIndex equal to the group id and sorted by
		// index, so slot order follows that index.
		var list =GFunctionBuildingLevelGuideConfig.getGDic().Where(c => c.buildingItemIndex == groupId)
			.OrderBy(c => c.index).ToList();
		
		
		if (list.Count == 5)
		{
			_model.wenhao.setActive(true);
			_model.wenhao1.setActive(true);
			_model.wenhao2.setActive(true);
			_model.wenhao3.setActive(true);
			_model.wenhao4.setActive(true);
			_model.jiantou0.setActive(true);
			_model.jiantou1.setActive(true);
			_model.jiantou2.setActive(true);
			_model.jiantou3.setActive(true);
			ShowLevel(_model.wenhao,list[0],1);
			ShowLevel(_model.wenhao1,list[1],2);
			ShowLevel(_model.wenhao2,list[2],3);
			ShowLevel(_model.wenhao3,list[3],4);
			ShowLevel(_model.wenhao4,list[4],5);
		}
		else if (list.Count == 3)
		{
			// With three entries the outer slots and the outer two arrows are hidden, and the
			// middle slots are numbered 1 to 3.
			_model.wenhao.setActive(false);
			_model.wenhao1.setActive(true);
			_model.wenhao2.setActive(true);
			_model.wenhao3.setActive(true);
			_model.wenhao4.setActive(false);
			_model.jiantou0.setActive(false);
			_model.jiantou1.setActive(true);
			_model.jiantou2.setActive(true);
			_model.jiantou3.setActive(false);
			ShowLevel(_model.wenhao1,list[0],1);
			ShowLevel(_model.wenhao2,list[1],2);
			ShowLevel(_model.wenhao3,list[2],3);
		}
		else
		{
			hide();
		}
		
	}

	
	private void ShowLevel(UIElement_functionBuildingGuideItem model, GFunctionBuildingLevelGuideConfig config,int level)
	{
		

		// Levels above _currentLevel show the question marker over a grayed image; reached levels
		// show the check over a normal one.
		if (level > _currentLevel)
		{
			model.wenhao.setActive(true);
			model.check.setActive(false);
			model.jiaju.setActive(true);
			model.jiaju.load(config.path);
			GGameUtils.setGrayImage(model.jiaju.image,true);
			model.txt.setString(config.levelTitle);
		}
		else
		{
			model.wenhao.setActive(false);
			model.check.setActive(true);
			model.jiaju.setActive(true);
			model.jiaju.load(config.path);
			GGameUtils.setGrayImage(model.jiaju.image,false);
			model.txt.setString(config.levelTitle);
		}
		
		model.transform.localScale=Vector3.zero;
		// Each slot starts at zero scale and grows after the open animation time plus 100 per
		// level plus 1, so level 3 waits uiOpenCloseAnimationTime + 301.
		setTimeOut(() => { model.transform.DOScale(1f,0.1f);},GGlobal.uiOpenCloseAnimationTime+level*100+1);

	}
}
