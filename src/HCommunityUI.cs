/*
 * The main community panel has three tab logics (chat, info and daily tasks) driven by a
 * GUITabLogicTool, and a header showing the badge, name and level read from CommunityControl.
 * Callers choose the starting tab with SetTabIndex before opening. onEnter applies that tab once
 * together with the show args, then resets it to 0. Event listeners toggle the chat red point by
 * its count, refresh the level text when the level changes, and close the panel when the player's
 * community ID becomes 0.
 */
using ShineEngine;
using UnityEngine;

public class HCommunityUI: HGameUIBase
{
	/** 客户端player */
	public HPlayer hme = HGameC.player;
	/** ui model */
	private UIModel_communityUI _model;
	private GUITabLogicTool _uiTabLogicTool = new GUITabLogicTool();
	/// <summary>
	/// Holds only the chat red point's GameObject, keyed by RedPointType.
	/// </summary>
	IntObjectMap<GameObject> _redPointMap = new IntObjectMap<GameObject>(8);
    HCommunityChatUILogic chatUILogic = HCommunityChatUILogic.create();
	HCommuntiyInfoUILogic infoUILogic = HCommuntiyInfoUILogic.create();
	HCommunityDailyTasksUILogic ailyTasksUILogic = HCommunityDailyTasksUILogic.create();
    CommunityData _communityData;
    hotfix.CommunityBadgesView _communityBadgesView;
    int _tabIndex;
    protected override UIModel createModel()
    {
	    return _model = new UIModel_communityUI();
    }

    protected override void registLogics()
    {
        addLogic(this.chatUILogic);
        addLogic(this.infoUILogic);
        addLogic(this.ailyTasksUILogic);
    }

	private void AddTabLogic()
	{
		this._uiTabLogicTool.addLogic(this.chatUILogic);
		this._uiTabLogicTool.addLogic(this.infoUILogic);
		this._uiTabLogicTool.addLogic(this.ailyTasksUILogic);
	}

    public UIModel_communityUI getModel()
    {
        return _model;
    }

    protected override void init()
    {
	    base.init();
	    AddTabLogic();
	    _uiTabLogicTool.init(_model.tabRoot,OnTabClick,null,true,3);
	    
	    _model.button_close.click = hide;
	    
	    registPlayerEventListener(PlayerEventType.REFRESH_REDPOINT, RedPointCallback);
	    
        registPlayerEventListener(PlayerEventType.CommunityInfoCJRTV_COM,OnReCommunityInfo);
		registPlayerEventListener(PlayerEventType.REFRESH_COMMUNITYEXP, OnExpChange);
	}
	
	private void OnTabClick(int index)
	{
		if(!isShow)
		{
			return;
		}

		_uiTabLogicTool.setTabAndOn(index);
	}
	
	/// <summary>
	/// Calls with two arguments bind to this overload, which passes the show args on to the chosen
	/// tab logic.
	/// </summary>
	private void OnTabClick(int index,object[] args = null)
	{
		if(!isShow)
		{
			return;
		}

		_uiTabLogicTool.setTabAndOn(index,args);
	}

    protected override void dispose()
	{
		base.dispose();
		_uiTabLogicTool.dispose();
		_communityBadgesView = null;
	}

	protected override void onEnter()
	{
		base.onEnter();
		// When the player is offline, the panel closes before any tab or request is set up.
		if(!hme.hsystem.checkOnline(true))
		{
			hide();
			return;
		}
		RefreshRedPoint();
		OnTabClick(_tabIndex,(object[])_showArgs);
		// This reset means the next open shows tab 0 unless SetTabIndex is called again.
		_tabIndex = 0;
		GetDataList();
		
		
		Singleton<CommunityControl>.Instance.CheckShowGetTickUI();
	}

	private void GetDataList()
	{
		GetCommunityRequest.create().send();
	}

	private void OnRefreshBadges()
	{
  		_communityData = Singleton<CommunityControl>.Instance.GetCommunityData();
		// With no data or no badge, the whole header is left untouched, including the name and
		// level.
		if(_communityData == null || _communityData.communityBadge == null)
		{
			return;
		}
		if (_communityBadgesView == null)
		{
			_communityBadgesView = new hotfix.CommunityBadgesView(_model.communityBadgesView,_communityData.communityBadge);
		}
		else
		{
			_communityBadgesView.UpdateBadges(_communityData.communityBadge);
		}
		_model.Text_name.setString(_communityData.name);
		RushLevel();
	}
	
	private void OnExpChange(object isChangeLevel)
	{
		// The payload is a bool, and only true (a level change) refreshes the level text.
		if ((bool)isChangeLevel)
		{
			RushLevel();
		}
	}

	private void RushLevel()
	{
		// Exp events can arrive while the panel is closed, and in that case nothing is updated.
		if(!isShowAndInited)
		{
			return;
		}

		_communityData = Singleton<CommunityControl>.Instance.GetCommunityData();
		
		if(_communityData == null)
		{
			return;
		}

		if (_model == null || _model.Text_Levle == null)
		{
			return;
		}
		
		// The level is formatted with the EmigratedCompetition_group format string.
		_model.Text_Levle.setString(string.Format(GTextEnum.EmigratedCompetition_group, _communityData.level));
	}

	protected override void onRefreshLanguage()
	{
		_model.Text_chat.setString(GTextEnum.Community_tab_chat);
		_model.Text_chat1.setString(GTextEnum.Community_tab_chat);
		_model.Text_info.setString(GTextEnum.Community_tab_info);
		_model.Text_info1.setString(GTextEnum.Community_tab_info);
		_model.Text_daily.setString(GTextEnum.Community_tab_daily);
		_model.Text_daily1.setString(GTextEnum.Community_tab_daily);
		_model.Text_donation.setString(GTextEnum.Community_tab_donation);
		_model.Text_donation1.setString(GTextEnum.Community_tab_donation);
		_model.Text_activity.setString(GTextEnum.Community_tab_activity);
		_model.Text_activity1.setString(GTextEnum.Community_tab_activity);
	}

	private void RefreshRedPoint()
	{
		InitRedPoint();
		RefreshChatRedPoint();
	}
	
	private void InitRedPoint()
	{
		// RefreshChatRedPoint indexes this map, so it has to be filled first, as RefreshRedPoint
		// does.
		_redPointMap.clear();
		_redPointMap.put(RedPointType.COMMUNITY_CHAT,_model.redPoint.gameObject);
	}
	
	private void RedPointCallback(object obj)
	{
		// Red-point events of other types are ignored.
		if((int)obj == RedPointType.COMMUNITY_CHAT)
		{
			RefreshChatRedPoint();
		}
	}

	private void RefreshChatRedPoint()
	{
		int count = HGameC.redPoint.get(RedPointType.COMMUNITY_CHAT);
		_redPointMap[RedPointType.COMMUNITY_CHAT].SetActive(count > 0);
	}

	public HCommunityUI SetTabIndex(int tabIndex)
	{
		_tabIndex = tabIndex;
		return this;
	}
	
	public bool IsChatTab()
	{
		// This compares the current tab with _tabIndex, which is 0 after onEnter unless
		// SetTabIndex has run since.
		return _tabIndex == _uiTabLogicTool.getTab();
	}

    private void OnReCommunityInfo()
    {
        OnRefreshBadges();
        // An ID of 0 means the player no longer has a community, so the panel closes.
        if (hme.community.getHPartData().communityID == 0)
        {
	        hide();
		}
    }

    public Vector3 GetChatTogglePos()
    {
	    // Returns the world position of the chat tab's label.
	    return this._model.Text_chat.transform.position;
    }
    
    protected override void onExit()
	{
		base.onExit();
		_uiTabLogicTool.hide();
	}
}
