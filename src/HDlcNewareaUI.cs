/*
 * Displays the name and first-skin large icon of the DLC whose id is the first show argument, and
 * hides when its single button is pressed; HDlcCheckPointUI opens it and hooks its hide to
 * continue into the area.
 */
using Tripeaks.Utils;
using UnityEngine;
using ShineEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HDlcNewareaUI : HGameUIBase
{
	public HPlayer hme=HGameC.player;
	
	private UIModel_dlcNewareaUI _model;

	protected override UIModel createModel()
	{
		return _model=new UIModel_dlcNewareaUI();
	}

	protected override void registLogics()
	{
		base.registLogics(); 
	}
	
	protected override void init()
	{
		base.init();
		
		_model.btn.click=OnClose;
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		int dlcId = (int) _showArgs[0];
		 GDlcBuildingConfig config = GDlcBuildingConfig.getG(dlcId);
		_model.dlc_name.setString(config.name);
		_model.dlc_icon.load(config.skin1_BigIcon);
		
	}
	
	protected override void onExit()
	{
		base.onExit();
	}

	private void OnClose()
	{
		hide();
	}
}
