/*
 * A panel that shows a community's public details and lets the player ask to join it. onEnter
 * takes the community ID from the first show argument and sends a ViewCommunityRequest. The reply
 * event fills the labels and caches the open flag, the join level and the member count, which
 * OnClick checks locally before sending a JoinCommunityRequest. The join ends when either the
 * community-info event (success) or a request-code event (a failure code) arrives. Both of those,
 * and the missing-ID case, log through closeLog and hide the panel.
 */
using GamePlus.Analysis;
using ShineEngine;
using UnityEngine;

public class HCommunityJoinUI : HGameUIBase
{
	/** 客户端player */
	public HPlayer hme = HGameC.player;
	/** ui model */
	private UIModel_communityJoinUI _model;
    hotfix.CommunityBadgesView _communityBadgesView;
    hotfix.CommunityActiveView _communityActiveView;
    long _communityID;
    bool _isOpen;
    int _joinLevel;
    int _curNum;
    private GCommunityConfig _config;
    protected override UIModel createModel()
    {
	    return _model = new UIModel_communityJoinUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
	    base.init();
		_model.button_close.click = hide;
		_model.Button.click = OnClick;
        _config = GCommunityConfig.getG(1);
        registPlayerEventListener(PlayerEventType.JoinCommunityInfoVCTV_COM,OnReViewCommunity);
		registPlayerEventListener(PlayerEventType.CommunityInfoCJRTV_COM,OnReCommunityInfo);
		registPlayerEventListener(PlayerEventType.CommunityRequestCode,OnCode);
    }

    private void OnReViewCommunity(object obj)
    {
	    CommunityViewData data = (CommunityViewData)obj;
        // These three cached values are only as fresh as the last view reply, and OnClick checks
        // against them.
        _isOpen = data.isOpen;
        _joinLevel = data.joinLevel;
        _curNum = data.curNum;
        _model.Text_id.setString("ID " + GGameUtils.getPlayerGameID(data.communityID));
        _model.Text_tile.setString(data.name);
        // An empty notice falls back to the default description text.
        string des = (data.notice.Length > 0) ? data.notice : GTextEnum.Community_tips_desc;
        _model.Text.setString(des);
        string str = (_isOpen) ? "OPEN" : "CLOSE";
        _model.Text_type_val.setString(str);
        _model.Text_level_val.setString(_joinLevel.ToString());
        SetActivation(data.activation);
        // Capacity shows as current/maximum, e.g. "12/30".
        _model.Text_capacity_val.setString( _curNum.ToString() + "/" + _config.maxNum.ToString());

        if (_communityBadgesView == null)
        {
	        // On the first reply the badge view is created with the badge data, and later replies
	        // only update it.
	        _communityBadgesView = new hotfix.CommunityBadgesView(_model.communityBadgesView,data.communityBadge);
        }
        else
		{
			_communityBadgesView.UpdateBadges(data.communityBadge);
		}

        _model.community_Levle.setString(string.Format(GTextEnum.EmigratedCompetition_group, data.communityLevel));
	}

	private void OnReCommunityInfo(object obj)
	{
		this.closeLog(1,"join_success",_communityID);
		hide();
	}
	
	private void OnCode(object obj)
	{
		this.closeLog(0,(string)obj,_communityID);
		hide();
	}

	private void OnClick()
    {
	    // An ID of 0 means no community was set, and the log then records community_id as 0.
	    if(_communityID == 0)
	    {
		    this.closeLog(0,"_communityID == null or _communityID == 0");
		    hide();
		    return;
	    }

	    if(!hme.hsystem.checkOnline(true))
	    {
		    this.closeLog(0,GTextEnum.Break_net_tips,_communityID);
		    return;
	    }

	    long limitTime = 0;
	    // Rejoining the community the player last left waits beKickJoinCD seconds from
	    // exitCommunityTime. When lastExitCommunityID is 0 or less, exitJoinCD applies instead.
	    // Having last left some other community means no wait.
	    if(hme.community.getHPartData().lastExitCommunityID == _communityID)
	    {
		    // Config seconds are multiplied by 1000 to match the millisecond clock. For example,
		    // with exitJoinCD 3600 and 1,000,000 ms since exit, 2,600,000 ms remain.
		    limitTime = hme.community.getHPartData().exitCommunityTime + _config.beKickJoinCD * 1000 -
		         DateControl.getTimeMillis();
	    }
	    else if(hme.community.getHPartData().lastExitCommunityID <= 0)
	    {
		    limitTime = hme.community.getHPartData().exitCommunityTime + _config.exitJoinCD * 1000 -
		                DateControl.getTimeMillis();
	    }

	    if (limitTime > 0)
	    {
		    this.closeLog(0,GTextEnum.Community_join_cd,_communityID);
		    HGameUI.getTips().showText(string.Format(GTextEnum.Community_join_cd, TimeUtils.getDayOrTimeStringByMillis2(limitTime, false, true)));
		    return;
	    }
        // The checks run in order (cooldown, open, level, capacity), and only the first one that
        // fails shows its tip.
        if (!_isOpen)
        {
	        this.closeLog(0,GTextEnum.Community_tips_join_close,_communityID);
	        HGameUI.getTips().showText(GTextEnum.Community_tips_join_close);
	        return;
        }
        if (hme.hrole.getNormalLeveLevel() < _joinLevel)
        {
	        this.closeLog(0,GTextEnum.Community_tips_join_level,_communityID);
	        HGameUI.getTips().showText(GTextEnum.Community_tips_join_level);
	        return;
        }
        // The community counts as full once curNum reaches maxNum.
        if (_config.maxNum <= _curNum)
        {
	        this.closeLog(0,GTextEnum.Community_tips_join_capacity,_communityID);
	        HGameUI.getTips().showText(GTextEnum.Community_tips_join_capacity);
	        return;
        }
	    JoinCommunityRequest.create(_communityID).send();

        
    }
    
    protected override void onRefreshLanguage()
	{
		_model.Text_type.setString(GTextEnum.Community_type);
        _model.Text_level.setString(GTextEnum.Community_level);
        _model.Text_desc.setString(GTextEnum.Community_desc);
        _model.Text_active.setString(GTextEnum.Community_active);
        _model.Text_capacity.setString(GTextEnum.Community_capacity);
        _model.Button.setTextString(GTextEnum.Community_btn_join);
	}

    private void SetActivation(int activeNum)
    {
        if (_communityActiveView == null)
        {
	        _communityActiveView = new hotfix.CommunityActiveView(_model.communityActiveView,activeNum);
        }
        else
		{
			_communityActiveView.Update(activeNum);
		}
    }
    
    protected override void dispose()
	{
		base.dispose();
		_communityBadgesView = null;
		_communityActiveView = null;
	}

    protected override void onEnter()
    {
        base.onEnter();
        // Element 0 of the show args must be a boxed long, and null closes the panel at once.
        object communityID = ((object[])_showArgs)[0];
        if (communityID == null)
        {
	        hide();
	        return;
        }
        _communityID = (long)communityID;
        ViewCommunityRequest.create(_communityID).send();
    }

    /// <summary>
    /// community_id is sent as a long to LogEvent but as a string to LogEventThinkData.
    /// </summary>
    private void closeLog(int _action,string _join_result = null, long _community_id = 0)
    {
	    EventTracker.Instance().Add("action", _action)
		    .Add("join_result", _join_result)
		    .Add("community_id", _community_id)
		    .LogEvent("communtiy_search_close");
	    EventTracker.Instance().Add("action", _action)
		    .Add("join_result", _join_result)
		    .Add("community_id", _community_id.ToString())
		    .LogEventThinkData("communtiy_search_close");
    }

    protected override void onExit()
	{
		base.onExit();
	}
}
