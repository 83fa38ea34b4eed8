/*
 * Keeps the player's friend moments in two collections: momentMap maps moment ids to their message
 * data, and completeMomentIDList holds moment ids recorded as the player's own. checkComplete
 * scans every configured moment that is in neither collection and calls addMoments for each one
 * whose role conditions pass. addMoments either builds a new FriendMomentMsgData, fills in any NPC
 * messages already due through checkOneMoment, and hands it to onAddFriendMoments, or it records
 * the id in the complete list. Server messages come in through onAddFriendMomentMessage, and red
 * points and events signal every change.
 */
using ShineEngine;

/// <summary>
/// 玩家朋友圈部件
/// </summary>
public class FriendMomentsPart:PlayerBasePart
{
    public HPlayer hme;

    /** 数据层 */
    private FriendMomentsPartData _d;

    public override void setMe(Player player)
    {
        base.setMe(player);

        hme=(HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d=(FriendMomentsPartData)data;
    }

    /** 获取数据 */
    public FriendMomentsPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new FriendMomentsPartData();
    }

    public override void init()
    {
    }

    public override void dispose()
    {
    }

    public override void afterReadData()
    {
    }

    public override void construct()
    {
    }

    protected override void beforeMakeData()
    {
    }

    public override void onFunctionOpen(int id)
    {
        // Opening the function lights the new-moment red point.
        HGameC.redPoint.SetNewMoment(true);
    }
    
    public override void onFunctionClose(int id)
    {
    }

    /** 添加朋友圈 */
    public void onAddFriendMoments(FriendMomentMsgData momentMsgData)
    {
        // put replaces any stored entry. If the id is also in the complete list, its last
        // occurrence is removed so the moment lives only in the map.
        _d.momentMap.put(momentMsgData.id, momentMsgData);

        if (_d.completeMomentIDList.contains(momentMsgData.id))
        {
            int index = _d.completeMomentIDList.lastIndexOf(momentMsgData.id);
            _d.completeMomentIDList.remove(index);
        }

        me.dispatch(GameEventType.FriendMomentsChange, null);

        // The red point lights only for moments whose config npcID is greater than 0.
        if (GFriendMomentsConfig.getG(momentMsgData.id).npcID > 0)
        {
            HGameC.redPoint.SetNewMoment(true);
        }
    }

    public void onAddFriendMomentMessage(int momentID, IntList momentMessageIDList)
    {
        // Messages for a moment that is not stored are dropped.
        if (!_d.momentMap.contains(momentID))
        {
            return;
        }

        FriendMomentMsgData momentData = _d.momentMap.get(momentID);

        for (int i = 0; i < momentMessageIDList.length(); i++)
        {
            int messageID = momentMessageIDList.get(i);
            momentData.messageList.add(messageID);
            
            // An npcID of -1 marks a player message. Its arrival stamps playerReplyTime, which
            // starts the delay for messages that wait on a player reply in checkOneMoment.
            if (GFriendMomentsMessageConfig.getG(messageID).npcID == -1)
            {
                momentData.playerReplyTime = me.getTimeMillis();
                
            }
        }

        me.dispatch(GameEventType.FriendMomentsMessageChange, momentID);
    }

    public void onAddFriendMomentPlayerID(int momentID)
    {
        _d.completeMomentIDList.add(momentID);
        HGameC.redPoint.SetNewMyMoment(true);
    }

    public void checkComplete()
    {
        GFriendMomentsConfig.getGDic().forEachValue(v =>
        {
            // Skips moments that are already stored or already listed as complete, so repeated
            // scans never add the same one twice.
            if (!_d.momentMap.contains(v.id) && _d.completeMomentIDList.indexOf(v.id) == -1)
            {
                if (me.role.checkOneRoleCondition(v.conditions,false))
                {
                    addMoments(v.id, false);
                }
            }
        });
    }

    private void checkOneMoment(int id)
    {
        if (!_d.momentMap.contains(id))
        {
            return;
        }

        FriendMomentMsgData data = _d.momentMap.get(id);
        SList<GFriendMomentsMessageConfig> list = GFriendMomentsMessageConfig.getMomentList(id);

        long nowTime = me.getTimeMillis();
        for (int i = 0; i < list.length(); i++)
        {
            GFriendMomentsMessageConfig config = list.get(i); 
            // Skips messages that are already present and player messages (npcID -1); only NPC
            // messages are added automatically.
            if (data.messageList.indexOf(config.id) == -1 && config.npcID != -1)
            {
                if (config.showBeforePlayer)
                {
                    // The delay is in seconds and the times are in milliseconds. With
                    // showDelaySecondTime 30, the message appears once 30000 ms have passed since
                    // createTime.
                    if (nowTime - data.createTime >= config.showDelaySecondTime * 1000)
                    {
                        data.messageList.add(config.id);
                    }
                }
                else
                {
                    // -1 means the player has not replied yet, so these messages keep waiting.
                    if (data.playerReplyTime != -1)
                    {
                        if (nowTime - data.playerReplyTime >= config.showDelaySecondTime * 1000)
                        {
                            data.messageList.add(config.id);
                        }
                    }
                }
            }
        }
    }

    private void addMoments(int id, bool force)
    {
        // checkComplete passes force false, so a moment whose config npcID is -1 goes to the
        // complete list instead of the map.
        if (GFriendMomentsConfig.getG(id).npcID != -1 || force)
        {
            FriendMomentMsgData data = new FriendMomentMsgData();
            data.id = id;
            data.messageList = new IntList();
            data.createTime = me.getTimeMillis();
            // -1 marks no player reply yet, the value checkOneMoment tests.
            data.playerReplyTime = -1;
            _d.momentMap.put(id, data);
            // Due messages are filled in before onAddFriendMoments dispatches its change event, so
            // listeners see them at once.
            checkOneMoment(id);
            onAddFriendMoments(data);
        }
        else
        {
            onAddFriendMomentPlayerID(id);
        }
    }

    public bool hasMomentsMsg(int momentMsgID)
    {
        GFriendMomentsMessageConfig msgConfig = GFriendMomentsMessageConfig.getG(momentMsgID);
        // The moment is found through the message config's monmentsID. The result is false when
        // that moment is not stored.
        if (!_d.momentMap.contains(msgConfig.monmentsID))
        {
            return false;
        }
        return _d.momentMap.get(msgConfig.monmentsID).messageList.indexOf(momentMsgID) != -1;
    }
}
