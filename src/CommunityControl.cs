/*
 * Singleton controller for the community feature. It keeps the cached CommunityData, turns
 * incoming server updates into cached changes plus game events, and manages the red-point flag for
 * new chat messages. It also handles visiting another player's home: EnterScene throttles and
 * validates the visit, then sends the request. The server's reply comes back through
 * S2C_VisitCommunityHome, which loads the visit room behind a loading screen, and QuitScene/Quit
 * reverses that. A separate map holds per-function activity data used for the team treasure reward
 * check.
 */
using System.Linq;
using UnityEngine;
using ShineEngine;
using UnityEngine.Events;
using TriPeaks.Global;

public class CommunityControl : Singleton<CommunityControl>
{
    /// <summary>
    /// Set when a message arrives while the chat tab is not visible, and cleared by
    /// SetMessageClose. HaveNewMessage reports it as a red-point state.
    /// </summary>
    private bool haveNewMessage;

    private HPlayer hme { get { return HGameC.player; } }

    /// <summary>
    /// True from the moment the visit loading callback runs until Quit's loading callback resets
    /// it. S2C_VisitCommunityHome ignores replies while it is set.
    /// </summary>
    public bool IsInVisitRoom { get; private set; }

    private string GetCommunityActive(int communityId)
    {
        return string.Empty;
    }

    public string GetCardIcon(int cardType, int cardId)
    {
        // Card types other than player skin and pet skin leave gCard null, so they log an error
        // and return an empty string.
        GRoleSkinConfig gCard = null;
        switch (cardType)
        {
            case PartnerType.PLAYER_SKIN:
                gCard = GRoleSkinConfig.getG(PartnerType.PLAYER_SKIN, cardId);
                break;
            case PartnerType.PET_SKIN:
                gCard = GRoleSkinConfig.getG(PartnerType.PET_SKIN, cardId);
                break;
        }
        if(gCard == null)
        {
            Ctrl.localLogError("配置未找到 GRoleSkinConfig type：" + cardType + "  id:" + cardId);
            return string.Empty;
        }
        return gCard.iconPath;
    }

    public string GetRoomDesc(long createDate, int lastTaskId)
    {
        var currentDate = DateControl.getTimeMillis();
        // The day count is at least 1, so a room created today reads as day 1.
        var day = Mathf.Max(1, TimeUtils.getDisBetweenDay(createDate, currentDate));
        var roomName = string.Empty;

        int buildId = 0;
        if (lastTaskId == 0)
        {
            // With no last task, the description uses the last key in the completed-room config's
            // sorted key list.
            buildId = GRoomCompletedConfig.getGDic().getSortedKeyList().LastOrDefault();
        }
        else
        {
            var buildingTaskConfig = GBuildingTaskConfig.getG(lastTaskId);
            if (buildingTaskConfig == null || buildingTaskConfig.buildingID2s == null || buildingTaskConfig.buildingID2s.Length == 0)
            {
                return string.Empty;
            }
            // Only the first building ID of the task is used.
            buildId = buildingTaskConfig.buildingID2s[0];
        }
        
        var gRoom = GRoomCompletedConfig.getG(buildId);
        if (gRoom == null)
        {
            return string.Empty;
        }
        roomName = gRoom.roomName;
        return string.Format(GTextEnum.Func_room_desc, day, roomName);
    }

    public void EnterScene(HRoleShowData data)
    {
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }
        // Throttles visits: a new visit is refused until the previous pass window has run out.
        if (!_passData.isOver())
        {
            return;
        }
        // The window restarts before the self-visit and DIY checks, so a rejected attempt still
        // starts the cooldown.
        _passData.reStart();

        if (hme.hrole.playerID == data.playerID)
        {
            return;
        }
        // The visited player's level must meet the DIY unlock level, otherwise a tip is shown and
        // no request is sent.
        if(!CheckDiyOpen(data.levelLevel))
        {
            HGameUI.getTips().showText(GTextEnum.Community_tips_diy);
            return;
        }
        C2S_VisitCommunityHome(data.playerID);
    }

    public void QuitScene(System.Action callback = null)
    {
        // In the community scene, outer UI that needs moving is animated out first, and Quit waits
        // moveItemDuration before running.
        if (HGameC.scene.isSceneID(SceneType.Community, false) && HGameUI.gameOuter.NeedMoveOuter())
        {
            GGameC.player.dispatch(GameEvent.MoveOuter);
            //等待移动动画结束
            TimeDriver.instance.setTimeOut(() =>
            {
                Quit(callback);
            }, GGlobal.moveItemDuration);
        }
        else
        {
            Quit(callback);
        }
    }

    private void Quit(System.Action callback = null)
    {
        // Inside the loading callback the caller's callback runs first, then decorations are
        // cleared and the visit flag is reset before leaving the room.
        HGameUI.loadScene.showLoad(SceneType.Community, () =>
        {
            if(callback != null)
            {
                callback();
            }
            Singleton<DecorateControl>.Instance.Clear();
            IsInVisitRoom = false;
            SwitchRoomControl.QuitRoom(GGlobal.communityRoomId, () =>
            {
                Singleton<CharaterControl>.Instance.LoadHero();
                Singleton<DecorateControl>.Instance.LoadAll();

                // The loading screen is hidden 100 after the hero and decorations reload, and only
                // if it is still showing.
                TimeDriver.instance.setTimeOut(() =>
                {
                    if (HGameUI.loadScene.isShow)
                    {
                        HGameUI.loadScene.hideLoad();
                    }

                }, 100);
            });
        }, -1, 800);

        // Registered after showLoad, so the outer icons fly once this loading screen finishes
        // hiding.
        HGameUI.loadScene.setHideOverCall(() =>
        {
            HGameUI.gameOuter.CheckIconsFly();
        });
    }

    private void C2S_VisitCommunityHome(long playerId)
    {
        VisitCommunityHomeRequest.create(playerId).send();
    }

    /// <summary>
    /// Reply to C2S_VisitCommunityHome. A reply that arrives while already visiting is dropped.
    /// </summary>
    public void S2C_VisitCommunityHome(RoleSocialData roleSocial, IntObjectMap<DecorateData> decorateDoMap, int beLikeTimes)
    {
        if(IsInVisitRoom)
        {
            return;
        }
        HGameUI.loadScene.showLoad(SceneType.Community, () =>
        {
            Singleton<CharaterControl>.Instance.RemoveAllCharacter();
            HGameUI.sceneTips.HideDecorateTips();
            Singleton<DecorateControl>.Instance.Clear();
            IsInVisitRoom = true;
            
            var path = string.Format(ConstData.cameraPath, GGlobal.communityRoomId);
            // The steps nest as callbacks: move the camera, switch to visit mode, load the first
            // decoration entry, enter the room, then open the visit panel.
            SwitchRoomControl.MoveToCameraPath(GGlobal.communityRoomId, path, Vector3.zero, () =>
            {
            }, size =>
            {
                SwitchRoomControl.SwitchToVisitRoom();
                Singleton<DecorateControl>.Instance.LoadAll(decorateDoMap.FirstOrDefault(), () =>
                {
                    SwitchRoomControl.EnterRoom(GGlobal.communityRoomId, (room) =>
                    {
                        HGameUI.communityVisit.SetPlayerData(roleSocial, decorateDoMap, beLikeTimes).Open();

                        Singleton<DecorateControl>.Instance.SetCameraToFirstArea();
                        // The UI mask is lifted and the visiting NPC shown 2000 after entering the
                        // room.
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            HGameC.ui.setUIMaskActive(false);
                            Singleton<DecorateControl>.Instance.ShowVisitNpc();
                        }, 2000);
                    });
                });
            });
        }, -1, 800);
    }

    private CommunityData _communityData;

    /// <summary>
    /// Created already over, so the first EnterScene is not throttled.
    /// </summary>
    private TimePassData _passData = TimePassData.createForOver(5000);

    public CommunityData GetCommunityData()
    {
        return _communityData;
    }

    public void UpdateBadges(CommunityBadgeData data, string communityName = "")
    {
        if(_communityData == null)
        {
            _communityData = new CommunityData();
        }

        if(_communityData.communityBadge == null)
        {
            _communityData.communityBadge = data;
        }

        // The name changes only when a non-empty name is given. The badge is always replaced with
        // data.
        if (!string.IsNullOrEmpty(communityName))
        {
            _communityData.name = communityName;
        }

        _communityData.communityBadge = data;
    }

    public SList<CommunityMemberData> GetMemberDataList()
    {
        return _communityData?.memberDataList;
    }

    public void SetCommunityData(CommunityData data)
    {
        _communityData = data;
    }

    /// <summary>
    /// Needs _communityData to be set, because there is no null check before iterating. Returns the
    /// first member with the matching player ID, or null.
    /// </summary>
    public CommunityMemberData GetCommunityPlayerData(long playerId)
    {
        foreach (var memberData in _communityData.memberDataList)
        {
            if(playerId == memberData.playerID)
            {
                return memberData;
            }
        }
        return null;
    }

    public bool CheckDiyOpen(int level)
    {
        var gFunction = GFunctionConfig.getG(GFunctionType.Diy);
        // The first PlayerLevel condition decides: condition[1] is the level compared against.
        // Returns false when there is no such condition.
        foreach (var condition in gFunction.openConditions)
        {
            if (condition[0] == GFunctionOpenConditionType.PlayerLevel)
            {
                return level >= condition[1];
            }
        }
        return false;
    }

    public bool IsLeader(long playerId)
    {
        foreach (var memberData in _communityData.memberDataList)
        {
            if (playerId == memberData.playerID && memberData.title == CommunityTitle.Chief)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Empties the message and member lists but keeps the CommunityData object, and clears the
    /// new-message red point.
    /// </summary>
    public void ExitCommunity()
    {
        if(_communityData != null && _communityData.messageList != null)
        {
            _communityData.messageList.clear();
        }

        if (_communityData != null && _communityData.memberDataList != null)
        {
            _communityData.memberDataList.clear();
        }
        SetMessageClose();
    }

    public void AddMessage(CommunityMessageBaseData message)
    {
        if (_communityData != null && _communityData.messageList != null)
        {
            _communityData.messageList.add(message);
            hme.dispatch(GameEvent.CommunityAddMessage, message);
        }

        // The red point is raised when the community panel is hidden or not on the chat tab, even
        // if there was no list to add to.
        if(!HGameUI.community.isShow || HGameUI.community.isShow && !HGameUI.community.IsChatTab())
        {
            haveNewMessage = true;
            GameC.redPoint.refreshOne(ModuleRedPoint.CommunityHaveNewMessage);
        }
    }

    public void UpdateMessage(CommunityMessageBaseData msgData)
    {
        if (!HGameUI.community.isShow || HGameUI.community.isShow && !HGameUI.community.IsChatTab())
        {
            haveNewMessage = true;
            GameC.redPoint.refreshOne(ModuleRedPoint.CommunityHaveNewMessage);
        }

        if (_communityData == null || _communityData.messageList == null)
        {
            return;
        }

        var list = _communityData.messageList;
        for (int i = 0; i < list.Count; i++)
        {
            // Only player item messages copy their help count. Any other type stops the search
            // without dispatching an event.
            if(list[i] != null && list[i].instanceID == msgData.instanceID)
            {
                CommunityMessagePlayerItemData playerMsg = msgData as CommunityMessagePlayerItemData;
                if(playerMsg == null)
                {
                    break;
                }
                ((CommunityMessagePlayerItemData)list[i]).helpTimes = playerMsg.helpTimes;
                hme.dispatch(GameEvent.CommunityGetHelpTick, msgData.instanceID);
                return;
            }
        }
    }

    public void UpdateHelpTimes(int helpTimes)
    {
        if (_communityData == null)
        {
            return;
        }
        var communityMemberData = Singleton<CommunityControl>.Instance.GetCommunityPlayerData(GameC.player.role.playerID);
        if(communityMemberData != null)
        {
            communityMemberData.helpTimes = helpTimes;
        }
    }

    public void RemoveMessage(long instanceID)
    {
        if (_communityData == null || _communityData.messageList == null)
        {
            return;
        }

        var list = _communityData.messageList;
        // Removes only the first message with the given instance ID.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].instanceID == instanceID)
            {
                list.remove(i);
                hme.dispatch(GameEvent.CommunityRemoveMessage, instanceID);
                return;
            }
        }
    }

    public void RemovePlayer(long playerId)
    {
        // With no data or message list, neither the messages nor the member are removed and no
        // event is sent.
        if (_communityData == null || _communityData.messageList == null)
        {
            return;
        }

        var list = _communityData.messageList;
        var arr = list.getValues();
        for (int i = 0; i < arr.Length; i++)
        {
            if(arr[i] != null)
            {
                // Only the two help tick message types are matched against the leaving player. The
                // index is stepped back after each removal so the next element is not skipped.
                if(arr[i].type == (int)CommunityMessageType.AddHelpTick || arr[i].type == (int)CommunityMessageType.AddPlayerHelpTick)
                {
                    var item = (CommunityMessagePLayerData)arr[i];
                    if (item.roleSocial.showData.playerID == playerId)
                    {
                        list.remove(i);
                        i--;
                    }
                }
            }
        }
        // RemoveMemberData dispatches CommunityMemberChange, and then CommunityRemovePlayer is
        // dispatched.
        RemoveMemberData(playerId);
        hme.dispatch(GameEvent.CommunityRemovePlayer, playerId);
    }

    public void AddPlayer(CommunityMemberData communityMemberData)
    {
        if (_communityData == null)
        {
            return;
        }

        var list = _communityData.memberDataList;
        if (list == null)
        {
            return;
        }

        // Appends without checking for an existing entry with the same player.
        list.add(communityMemberData);

        hme.dispatch(GameEvent.CommunityMemberChange);
    }

    private void RemoveMemberData(long playerId)
    {
        if (_communityData == null || _communityData.memberDataList == null || _communityData.memberDataList.length() == 0)
        {
            return;
        }

        foreach (var item in _communityData.memberDataList)
        {
            if (item.playerID == playerId)
            {
                // Iteration stops right after the removal. The member-change event is sent whether
                // or not a match was found.
                _communityData.memberDataList.removeObj(item);
                break;
            }
        }

        hme.dispatch(GameEvent.CommunityMemberChange);
    }

    public void SetMessageClose()
    {
        haveNewMessage = false;
        GameC.redPoint.refreshOne(ModuleRedPoint.CommunityHaveNewMessage);
    }

    public int HaveNewMessage()
    {
        if (!haveNewMessage)
        {
            return RedPointState.None;
        }
        return RedPointState.Can;
    }

    public void DailyClear()
    {
        SetMessageClose();
        var data = GetCommunityData();
        if (data == null || data.messageList == null)
        {
            return;
        }
        var list = data.messageList;
        var arr = list.getValues();
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i] != null)
            {
                var type = arr[i].type;
                // Daily reset removes every help message and the personal-reward and slot
                // messages. CommunityReward messages are kept, since they have their own expiry in
                // IsRewardTimeEnd.
                if (IsHelpType(type) || (IsRewardType(type) && !IsCommunityRewardType(type)))
                {
                    list.remove(i);
                    i--;
                }
            }
        }
    }
    public void CheckShowGetTickUI()
    {
        // Hands the pending helped list to the help popup: it is added to an open popup, or the
        // popup is opened with it, and the part data's helpPlayerList is cleared.
        if(hme.community.GetShowHelpedList().Count > 0)
        {
            var chatGetTickList = hme.community.GetShowHelpedList().clone();
            hme.community.getHPartData().helpPlayerList.clear();
            if(HGameUI.communityChatHelp.isShow)
            {
                HGameUI.communityChatHelp.AddShowList(chatGetTickList);
            }
            else
            {
                HGameUI.communityChatHelp.Open2(true, new object[] { chatGetTickList, false });
            }
        }
    }
    public bool IsHelpType(int type)
    {
        return type == (int)CommunityMessageType.AddHelpTick || type == (int)CommunityMessageType.AddPlayerHelpTick
            || type == (int)CommunityMessageType.GetHelpTick;
    }

    public bool IsRewardType(int type)
    {
        return type == (int)CommunityMessageType.CommunityReward || type == (int)CommunityMessageType.PersonalReward
            || type == (int)CommunityMessageType.PlayerGetSlot;
    }

    public bool IsCommunityRewardType(int type)
    {
        return type == (int)CommunityMessageType.CommunityReward;
    }

    /// <summary>
    /// Only CommunityReward messages can expire. sendTIme is divided by 1000 to get seconds, then
    /// rewardKeepCD is added. For example, sent at 1,000,000 with a CD of 3600 gives an end of 4600
    /// seconds.
    /// </summary>
    public bool IsRewardTimeEnd(CommunityMessageBaseData data)
    {
        if(!IsCommunityRewardType(data.type))
        {
            return false;
        }
        var gCommunity = GCommunityConfig.getGDic().FirstOrDefault();
        var currentTime = DateControl.getTimeSeconds();
        var endTime = (data.sendTIme / 1000) + gCommunity.rewardKeepCD;
        return currentTime > endTime;
    }


    /// <summary>
    /// 获取瓜分成员奖励事件
    /// </summary>
    /// <returns>返回-1就是没有，返回大于等于0就是时间</returns>
    public int GetCommunityRewardTime(out long instanceID)
    {
        var time = -1;
        if (_communityData == null || _communityData.messageList == null)
        {
            instanceID = -1;
            // With no cached messages, the only hint is the unclaimed-gift flag, and the full CD
            // is reported as the remaining time.
            if(HGameC.player.community.getHPartData().haveUnclaimedGift)
            {
                var gCommunity = GCommunityConfig.getGDic().FirstOrDefault();
                time = gCommunity.rewardKeepCD;
            }
            return time;
        }

        var list = _communityData.messageList;
        for (int i = 0; i < list.Count; i++)
        {
            //info (type - 9) 社群成员可领取的奖励
            if (list[i].type == (int)CommunityMessageType.CommunityReward)
            {
                if(IsRewardTimeEnd(list[i]))
                {
                    continue;
                }

                var playerMsg = (CommunityMessagePLayerData)list[i];
                var isSelf = playerMsg.roleSocial.showData.playerID == HGameC.player.hrole.playerID;
                // Picks the first unexpired community reward sent by someone else that the player
                // has not yet claimed. For example, an end of 4600 with now at 2000 returns 2600.
                if (!isSelf && !HGameC.player.community.IsGetRewardMessage(list[i].instanceID))
                {
                    instanceID = list[i].instanceID;
                    var gCommunity = GCommunityConfig.getGDic().FirstOrDefault();
                    var currentTime = DateControl.getTimeSeconds();
                    var endTime = (int)(playerMsg.sendTIme / 1000) + gCommunity.rewardKeepCD;
                    return endTime - (int)currentTime;
                }
            }
        }
        instanceID = -1;
        return time;
    }

    public void CommunityLevelChange(int level, int exp)
    {
        if (_communityData == null)
        {
            return;
        }
        // The event carries whether the level changed. Exp is stored either way.
        var b = _communityData.level != level;
        if(b)
        {
            _communityData.level = level;
        }
        _communityData.exp = exp;
        hme.dispatch(GameEvent.CommunityLevelChange, b);
    }

    public bool IsCommunityMaxLevel()
    {
        if (_communityData == null)
        {
            return true;
        }
        // Max level means the level is above the number of exp steps. With 5 entries, level 5
        // still levels up and level 6 is max. No data also counts as max.
        return GCommunityConfig.getGDic().FirstOrDefault().levelUpExpReward.Length < _communityData.level;
    }

    public float GetExpSliderRat()
    {
        if (IsCommunityMaxLevel())
        {
            return 1;
        }

        var index = _communityData.level - 1;
        if (index < 0)
        {
            return 0;
        }
        // Entry level-1 gives the exp needed for this level in its key. For example, exp 30 with
        // key 120 gives a fill of 0.25.
        var dIntData = GCommunityConfig.getGDic().FirstOrDefault().levelUpExpReward[index];
        if (dIntData != null)
        {
            return _communityData.exp * 1f / dIntData.key;
        }
        return 0;
    }
    #region 社区活动
    private IntObjectMap<CommunityActivityBaseData> _activityMap = new IntObjectMap<CommunityActivityBaseData>();
    public CommunityActivityBaseData GetActivityData(int funcId)
    {
        if (_activityMap.contains(funcId))
        {
            return _activityMap[funcId];
        }
        return null;
    }
    /// <summary>
    /// Replaces the entry for funcId or adds a new one.
    /// </summary>
    public void UpDateActivityData(int funcId, CommunityActivityBaseData data)
    {
        if (_activityMap.contains(funcId))
        {
            _activityMap[funcId] = data;
        }
        else
        {
            _activityMap.put(funcId, data);
        }
    }
    public bool CheckInActivity()
    {
        if (HGameC.player.hactivity.isActivityOpen(484))
        {
            return true;
        }
        return false;
    }
    public int CheckTeamTreasureHasReward()
    {
        var funcId = GFunctionType.TeamTreasure;
        CommunityPartData cData = HGameC.player.community.getHPartData();
        if (cData?.activityDataMap == null)
            return 0;
        // Needs both the community-wide treasure data and the player's own treasure data,
        // otherwise it returns 0.
        CommunityActivityTeamTreasureData tData = GetActivityData(funcId) as CommunityActivityTeamTreasureData;
        if (tData == null)
            return 0;
        if (!cData.activityDataMap.contains(funcId))
            return 0;
        var pData = (CommunityActivityPlayerTeamTreasureData)cData.activityDataMap[funcId];
        var gCommunity = GCommunityConfig.getGDic().First();
        for (int i = 0; i < gCommunity.socreRewardIds.Length; i++)
        {
            // Returns 1 as soon as any tier, counted by position, has a reached score threshold
            // (key) and is not in the player's received set.
            if (!pData.receiveSet.contains(i) && tData.totalScore >= gCommunity.socreRewardIds[i].key)
            {
                return 1;
            }
        }
        return 0;
    }
    #endregion
}
