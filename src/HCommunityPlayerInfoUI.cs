/*
 * Shows another player's community profile in a popup. On entering, it reads a player id from the
 * show arguments and sends a view-player request. The ViewPlayerReFresh listener registered in
 * init then fills the texts and images from the returned data. Robot players get NPC config
 * content instead. Buttons open the community info in visit mode, enter the player's scene, or
 * send a kick request after a confirmation. _hShowData is assigned only by the refresh handler,
 * and the visit and kick handlers read it.
 */
using GamePlus.Analysis;
using ShineEngine;
using UnityEngine;

public class HCommunityPlayerInfoUI : HGameUIBase
{
    private UIModel_communityPlayerInfoUI _model;

    /// <summary>
    /// A field initializer, so the player is read once, when this UI object is constructed.
    /// </summary>
    public HPlayer hme = HGameC.player;
    private long _playerId;
    private ViewPlayerData _data;
    /** showData数据 */
    private HRoleShowData _hShowData;

    private hotfix.CommunityBadgesView _communityBadges;
    protected override UIModel createModel()
    {
        return _model = new UIModel_communityPlayerInfoUI();
    }

    protected override void init()
    {
        base.init();
        _model.Button_close.click = OnClose;
        _model.Button_communtiy.click = OnClickCommunity;
        _model.Button_visit.click = OnClickVisit;
        _model.Button_delete.click = OnClickKick;
        // The event payload is the ViewPlayerData answering the request sent in onEnter.
        registPlayerEventListener(HEventType.ViewPlayerReFresh, OnReFreshInfo);
    }

    protected override void dispose()
    {
        base.dispose();
        _communityBadges = null;
    }

    protected override void onEnter()
    {
        base.onEnter();
        // With no player id there is nothing to request, so the popup closes at once.
        if (_showArgs[0]==null)
        {
            hide();
            return;
        }
        // Unboxing cast: the argument must be a boxed long, and a boxed int would throw
        // InvalidCastException.
        _playerId = (long)_showArgs[0];
        // The result comes back asynchronously through the ViewPlayerReFresh event, not from this
        // call.
        ViewPlayerRequest.create(_playerId).send();
    }

    private void OnReFreshInfo(object obj)
    {
        ViewPlayerData data = (ViewPlayerData)obj;
        _data = data;
        // Cast throws if showData is not an HRoleShowData.
        HRoleShowData hShowData = (HRoleShowData)data.roleSocial.showData;
        _hShowData = hShowData;

        _model.Text_room_desc.setString(Singleton<CommunityControl>.Instance.GetRoomDesc(data.createData.getTimeMillis(),data.buildTaskID));
        _model.help.setString(data.helpTimes.ToString());
        _model.level.setString(hShowData.levelLevel.ToString());
        _model.Image_border.load(GRoleSkinConfig.getG(RoleSkinType.HeadFrame, hShowData.frameID).iconPath);

        //如果这个玩家是机器人
        if (BaseGameUtils.isRobot(_hShowData.playerID))
        {
            // In the robot branch, name, head, description and cards come from the robot NPC
            // config. The community name and level come from the viewer's own community data, and
            // the leader badge and kick button are hidden.
            var npcConfig = GCommunityConfig.getG((int)CommunityNPC.idRobot);
            var communityData = Singleton<CommunityControl>.Instance.GetCommunityData();

            _model.Text_communtiy_name.setString(communityData.name);
            _model.Image_head.load(npcConfig.headPath);
            _model.Text_name.setString(npcConfig.npcName);
            _model.Text_desc.setString(npcConfig.npcDes);
            _model.Image_card_back.load(npcConfig.cardBackPath);
            _model.Image_card_front.load(npcConfig.cardFrontPath);
            _model.Image_leader.setActive(false);
            _model.Button_delete.setActive(false);

            // For robots, prosperity shows the number of prosperity config entries for the
            // viewer's test type, and achievement shows the count of valid achievement groups.
            int prosperityNum = GProsperityConfig.getGDic(HGameC.player.hrole.getNewAbnTestType()).getValueList().Count;
            _model.prosperity.setString(prosperityNum.ToString());

            int achievementNum = GAchievementGroupConfig.getValidList().Count;
            _model.achievement.setString(achievementNum.ToString());

            // The same event is logged twice, the second time with the community id as a string
            // for the think-data channel.
            EventTracker.Instance().Add("community_id", hme.community.getHPartData().communityID).Add("community_level", communityData.level).LogEvent("communtiy_npc_click");
            // think
            EventTracker.Instance().Add("community_id", hme.community.getHPartData().communityID.ToString()).Add("community_level", communityData.level).LogEventThinkData("communtiy_npc_click");
            // The early return keeps the real-player assignments below from overwriting the NPC
            // content.
            return;
        }

        _model.Text_communtiy_name.setString(data.communityName);
        _model.prosperity.setString(data.prosperityLevel.ToString());
        _model.achievement.setString(data.completeAchieveNum.ToString());
        bool isLeader = Singleton<CommunityControl>.Instance.IsLeader(_hShowData.playerID);//是否是部落长

        // A Facebook-bound player first gets the default skin icon and a fixed 180x180 size;
        // otherwise the head keeps its current sizeDelta.
        Vector2 vector2 = Vector2.zero ;
        if (_hShowData.isBindFb)
        {
            vector2 = new Vector2(180f, 180f);
            _model.Image_head.load(GRoleSkinConfig.getG(1, 0).iconPath);
        }
        else
        {
            vector2 = _model.Image_head.transform.sizeDelta;
        }

        HGameC.playerUtil.SetHeadImg(_model.Image_head.imageLoader, _hShowData, vector2);
        _model.Image_leader.setActive(isLeader);

        // Kick visibility depends on whether the viewing player is leader, not the viewed one.
        bool isKick = Singleton<CommunityControl>.Instance.IsLeader(hme.hrole.playerID);
        _model.Button_delete.setActive(isKick);

        _model.Text_name.setString(hShowData.name);
        // An empty or null signature falls back to the default description text.
        if (string.IsNullOrEmpty(data.signature))
        {
            _model.Text_desc.setString(GTextEnum.Community_player_desc);
        }
        else
        {
            _model.Text_desc.setString(data.signature);
        }

        _model.Image_card_back.load(Singleton<CommunityControl>.Instance.GetCardIcon(CommunityCardType.back, data.cardBack));
        _model.Image_card_front.load(Singleton<CommunityControl>.Instance.GetCardIcon(CommunityCardType.front, data.cardFront));
    }

    private void OnClickCommunity()
    {
        // Does nothing when checkOnline(true) returns false.
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }
        HGameUI.communityInfo.IsVisit(true).show();
    }
    private void OnClickVisit()
    {
        // Uses the show data from the last refresh.
        Singleton<CommunityControl>.Instance.EnterScene(_hShowData);
    }

    private void OnClickKick()
    {
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }
        // 行动力活动期间不可以踢人
        KickOpenLog();
        if (Singleton<CommunityControl>.Instance.CheckInActivity())
        {
            HGameUI.getTips().showText(GTextEnum.Teamtreasure_tips_remove);
            return;
        }
        // Confirming sends the kick, logs it and hides the popup without waiting for a server
        // reply. Cancel does nothing.
        HGameUI.alert2.showAlert2(string.Empty, string.Format(GTextEnum.Community_tips_delete, _hShowData.name), GTextEnum.Ok,
            () =>
            {
                KickCommunityPlayerRequest.create(_hShowData.playerID).send();
                KickConfirmLog();

                Ctrl.localLog("删除社区成员成功");
                hide();
            },
            () =>
            {
            }
            , GTextEnum.Cancel);
    }

    private void KickOpenLog()
    {
        CommunityData communityData = Singleton<CommunityControl>.Instance.GetCommunityData();
        // Without local community data only the logging is skipped. The kick flow continues.
        if(communityData==null)
        {
            return;
        }
        string kickedPlayerId = GGameUtils.getPlayerGameID(_hShowData.playerID);
        // event log
        EventTracker.Instance().Add("community_id", communityData.communityID).Add("community_level", communityData.level).Add("community_active_value", communityData.todayActivation).Add("kicked_player_id", kickedPlayerId).LogEvent("communtiy_kick_open");

        // think
        EventTracker.Instance().Add("community_id", communityData.communityID.ToString()).Add("community_level", communityData.level).Add("community_active_value", communityData.todayActivation).Add("kicked_player_id", kickedPlayerId).LogEventThinkData("communtiy_kick_open");
    }
    private void KickConfirmLog()
    {
        CommunityData communityData = Singleton<CommunityControl>.Instance.GetCommunityData();
        if (communityData == null)
        {
            return;
        }
        // Converts the player id to its game id for the log field.
        string kickedPlayerId = GGameUtils.getPlayerGameID(_hShowData.playerID);
        // event log
        EventTracker.Instance().Add("community_id", communityData.communityID).Add("community_level", communityData.level).Add("community_active_value", communityData.todayActivation).Add("kicked_player_id", kickedPlayerId).LogEvent("communtiy_kick_confirm");

        // think
        EventTracker.Instance().Add("community_id", communityData.communityID.ToString()).Add("community_level", communityData.level).Add("community_active_value", communityData.todayActivation).Add("kicked_player_id", kickedPlayerId).LogEventThinkData("communtiy_kick_confirm");
    }

    private void OnClose()
    {
        // Switches the community UI to the member tab before this popup hides.
        HGameUI.community.SetTabIndex(CommunityTab.index_member);
        hide();
    }

    protected override void onExit()
    {
        // Only the base exit runs, so _data and _hShowData keep their values until the next
        // refresh.
        base.onExit();
    }
}
