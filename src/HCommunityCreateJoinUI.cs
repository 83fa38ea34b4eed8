/*
 * A panel that holds two tab logics, a preview logic and the create logic, and switches between
 * them with a GUITabLogicTool rooted at the model's tabRoot. On entry it picks the starting tab
 * from the first show argument, or 0 if there is none. Tab switches are ignored while the panel is
 * hidden or the player is offline. When the community-info event arrives, it stores the new
 * community ID. If tab 1 is current, it lets the create logic log a success. It then hides itself
 * and opens the main community panel on tab 0.
 */
using ShineEngine;
using UnityEngine;

public class HCommunityCreateJoinUI: HGameUIBase
{
	/** 客户端player */
	public HPlayer hme = HGameC.player;
	UIModel_communityCreateJoinUI _model;
	GUITabLogicTool _uiTabLogicTool = new GUITabLogicTool();
	HCommunityPreviewUILogic previewUILogic = HCommunityPreviewUILogic.create();
	HCommunityCreateUILogic createUILogic = HCommunityCreateUILogic.create();
	int _tabIndex;
    protected override UIModel createModel()
    {
	    return _model = new UIModel_communityCreateJoinUI();
	}

    protected override void registLogics()
    {
        addLogic(this.previewUILogic);
        addLogic(this.createUILogic);
	}
    
	private void AddTabLogic()
	{
		this._uiTabLogicTool.addLogic(this.previewUILogic);
		this._uiTabLogicTool.addLogic(this.createUILogic);
	}

    protected override void init()
    {
	    base.init();
	    _uiTabLogicTool.init(_model.tabRoot,OnTabClick,null,true,-1);
	    AddTabLogic();

	    _model.button_close.click = hide;
        registPlayerEventListener(PlayerEventType.CommunityInfoCJRTV_COM,OnReCommunityInfo);
        
	}

    public UIModel_communityCreateJoinUI getModel()
    {
        return _model;
    }
    
    private void OnTabClick(int index)
	{
		// Tab clicks can arrive while the panel is not shown; such clicks change nothing.
		if(!isShow)
		{
			return;
		}
		// checkOnline(true) gates every tab switch, including the one onEnter makes, so an offline
		// entry leaves no tab turned on.
		if(!hme.hsystem.checkOnline(true))
		{
			return;
		}

		_uiTabLogicTool.setTabAndOn(index);
		_tabIndex = index;
	}

	private void OnReCommunityInfo(object obj)
	{
		CommunityData data = (CommunityData)obj;
		hme.community.updateMeCommunityID(data.communityID);
        // The create logic is told only when tab 1 is current, so its success log is written only
        // for a community created from this panel's second tab.
        if(_uiTabLogicTool.getTab() == 1)
        {
	        this.createUILogic.OnReCommunityInfo(obj);
        }
        hide();
        // SetTabIndex returns the panel, so the tab index is set before Open runs that panel's
        // onEnter.
        HGameUI.community.SetTabIndex(0).Open();
    }

	protected override void onRefreshLanguage()
	{
		_model.Text_previe.setString(GTextEnum.Community_tab_info);
		_model.Text_unprevie.setString(GTextEnum.Community_tab_info);
		_model.Text_create.setString(GTextEnum.Community_tab_create);
		_model.Text_uncreate.setString(GTextEnum.Community_tab_create);
	}

	protected override void dispose()
	{
		base.dispose();
		// The visible-community count is zeroed both here and on every entry.
		hme.community.SetVisibleQuantity(0);
		_uiTabLogicTool.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		_tabIndex = 0;
		hme.community.SetVisibleQuantity(0);
		// _showArgs must be an object[]: an empty array keeps tab 0, otherwise element 0 must be a
		// boxed int.
		if (((object[])_showArgs).Length > 0)
		{
			_tabIndex = (int)((object[])_showArgs)[0];
		}
		OnTabClick(_tabIndex);
		Singleton<CommunityControl>.Instance.CheckShowGetTickUI();
		
	}

	protected override void onExit()
	{
		base.onExit();
		_uiTabLogicTool.hide();
	}
}
