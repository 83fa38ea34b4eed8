/*
 * Top-level UI that loads its model from UIConfig and always parents it to the UI root on the UI
 * layer, whether or not it has a parent logic. It insets the model by the safe-area offsets, then
 * adds itself to the UI control's shown set on enter and removes itself on exit.
 */
using System;
using ShineEngine;
using UnityEngine;

/// <summary>
/// UI基类:按UI配置加载模型,挂在UI根下,显示/隐藏时通知UI控制
/// </summary>
public class UIBase:UILogicBase
{
	/// <summary>
	/// UI配置
	/// </summary>
	protected UIConfig _config;

	/// <summary>
	/// 构造(设置ID并取配置)
	/// </summary>
	public override void construct(int id)
	{
		base.construct(id);

		_config=UIConfig.get(id);
	}

	/// <summary>
	/// UI配置
	/// </summary>
	public UIConfig getUIConfig()
	{
		return _config;
	}

	/// <summary>
	/// 默认模型资源(配置里的模型名)
	/// </summary>
	protected override void makeModelResources(IntList list)
	{
		if(_config==null)
			return;

		BaseGameUtils.getUIModelResources(list,_config.name,_config.packageName,_config.makeType,false,true);
	}

	/// <summary>
	/// 挂到UI根下,UI层,再做适配
	/// </summary>
	protected override void initModelObject()
	{
		_modelObject.transform.SetParent(UIControl.getUIRoot().transform,false);
		_modelObject.layer=UIControl.getUILayer();

		// initModelObject runs once per model build, so the inset is applied once to a fresh model
		// and does not add up across shows that keep the model.
		uiAdaptive();
	}

	/// <summary>
	/// UI适配(左右安全区偏移)
	/// </summary>
	protected virtual void uiAdaptive()
	{
		RectTransform trans=_modelObject.transform as RectTransform;

		if(trans==null)
			return;

		if(ShineSetting.areaLeftOffest==0f && ShineSetting.areaRightOffest==0f)
			return;

		// Example: a left offset of 40 and a right offset of 30 move offsetMin.x from 0 to 40 and
		// offsetMax.x from 0 to -30, making the UI 70 narrower.
		trans.offsetMin=new Vector2(trans.offsetMin.x+ShineSetting.areaLeftOffest,trans.offsetMin.y);
		trans.offsetMax=new Vector2(trans.offsetMax.x-ShineSetting.areaRightOffest,trans.offsetMax.y);
	}

	protected override void afterEnter()
	{
		base.afterEnter();

		if(GameC.ui!=null)
			GameC.ui.addRealShow(this);
	}

	protected override void afterExit()
	{
		base.afterExit();

		if(GameC.ui!=null)
			GameC.ui.removeRealShow(this);
	}
}
