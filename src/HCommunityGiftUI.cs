/*
 * Shows the community gift pack: it reads the first community config, gets the operations activity
 * tool for its function id, and takes the first shown activity config as the pack. RushMainUI runs
 * these steps in order: InitOpData sets opConfig, RefreshRMBData turns it into a reward id, price
 * text and item list, and only with items present does it fill the remaining buy count, item slots
 * and member list. The buy button goes through online, throttle and buy-limit checks before
 * buyOnce and an analytics event. The panel hides itself when an activity event names its function
 * id, or when the reward has no items to show.
 */
using System.Collections.Generic;
using System.Linq;
using GamePlus.Analysis;
using ShineEngine;
using src.game.view.tool;
using UI_communityGiftInfoItem;
using UI_communityGiftUI;
using UnityEngine;

public class HCommunityGiftUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    UIModel_communityGiftUI _model;
    OperationsActivity1Tool activity1Tool;
    SList<ItemData> itemData;
    private List<ItemCommonShowTool> itemTool;
    /// <summary>
    /// Tap throttle: isOver gates the buy button and reStart is called after each accepted
    /// purchase.
    /// </summary>
    private TimePassData btnPassData = TimePassData.createForOver(500);

    private GCommunityConfig communityConfig;
    private GOperationsActivity1Config opConfig;

    /// <summary>
    /// Members shown in the scroll list, rebuilt by RushPlayerList.
    /// </summary>
    SList<CommunityMemberData> showList = new SList<CommunityMemberData>();
    private bool isShowCoin = false;
    /// <summary>
    /// Reward id of the pack, also sent with the view and buy events; -1 when the currency type is
    /// neither diamond pack nor RMB.
    /// </summary>
    private int rewardID = 0;

    protected override UIModel createModel()
    {
        return _model = new UIModel_communityGiftUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.Button_close.click = OnClickClose;
        _model.Button_buy.click = OnClickBuy;

        registPlayerEventListener((int) GameEvent.Event_OpenTheActivity, OnRefreshOperationActivity);
        
        isShowCoin = false;

        _model.scroll.setDataActionWithIndex(OnDataAction);
        // Community-info events rebuild the member list while the panel is registered.
        registPlayerEventListener((int)GameEvent.Event_Community_CommunityInfo,RushPlayerList);

    }

    protected override void dispose()
    {
        base.dispose();
        activity1Tool = null;
        itemTool.Clear();
    }

    protected override void onEnter()
    {
        base.onEnter();
        RushLanguage();
        RushMainUI();
        
        // The view event is logged after RushMainUI, so it carries the rewardID resolved for this
        // opening.
        CommunityPartData communityPartData = hme.community.getHPartData();
        if (communityPartData != null)
        {
            EventTracker.Instance()
                .Add("community_id", communityPartData.communityID)
                .Add("package_id", rewardID)
                .LogEvent("community_pack_view_open");
        }
    }
    
    private void RushLanguage()
    {
        _model.Text_title.setString(GTextEnum.Community_getRewardTitle);
        _model.endText.setString(GTextEnum.Community_getRewardTips);
    }

    private void RushMainUI()
    {
        communityConfig = GCommunityConfig.getGDic().FirstOrDefault();
        _model.Image_left.imageLoader.load(communityConfig.communityRewardIcon);

        InitOpData();
        RefreshRMBData();
        if (itemData == null)
        {
            return;
        }
        BuyTimes();
        RushItemList();
        RushPlayerList();
    }

    //取数据
    private void InitOpData()
    {
        activity1Tool = hme.hfunc.getOperationsActivity1Tool(communityConfig.functionId);
        OperationsActivity1ToolData operation = activity1Tool.GetActivityData();
        // Leaves opConfig as it is when the activity has no shown ids.
        if (operation?.showIDList == null || operation.showIDList?.Count == 0)
        {
            return;
        }

        opConfig = GOperationsActivity1Config.getG(operation.showIDList[0]);
        if (opConfig == null)
        {
            return;
        }
        //数据埋点
        FbEventLog.Instance.log_view_content(opConfig.productId);
    }

    /// <summary>
    /// Resolves the reward and price text by currency type: diamond packs read the coin shop config
    /// and show costCurrency[1], and RMB packs read the RMB shop config and show the platform
    /// price. A reward that is missing or has no show items logs an error and hides the panel,
    /// leaving itemData null so RushMainUI stops.
    /// </summary>
    private void RefreshRMBData()
    {
        UIModel_communityGiftUI temp = _model;
        //有可能是奖品 也有可能是RMB
        rewardID = -1;
        itemData = null;
        if (opConfig != null && opConfig.shopCurrencyType == (int) OperationsActivityShopTypeEnum.DiamondPacks)
        {
            GCoinShopConfig tempConfig = GCoinShopConfig.getG(opConfig.productId);
            rewardID = tempConfig.rewardID;
            temp.Text_buy.setString(tempConfig.costCurrency[1].ToString());
        }
        else if (opConfig != null && opConfig.shopCurrencyType == (int) OperationsActivityShopTypeEnum.RMB)
        {
            GRmbShopConfig tempConfig = GRmbShopConfig.getG(opConfig.productId);
            rewardID = tempConfig.rewardID;
            temp.Text_buy.setString(Tripeaks.Utils.OsUtil.Price(tempConfig.id).ToString());
        }

        if (RewardConfig.get(rewardID) == null)
        {
            Ctrl.errorLog(string.Format("RewardConfig 表 id：{0} 异常", rewardID));
            hide();
            return;
        }

        if (RewardConfig.get(rewardID).getShowItems().Count == 0)
        {
            Ctrl.errorLog(string.Format("RewardConfig 表 id：{0} 异常", rewardID));
            hide();
            return;
        }

        //共享奖励
        itemData = RewardConfig.get(rewardID).getShowItems();
    }

    /// <summary>
    /// 购买次数
    /// </summary>
    private void BuyTimes()
    {
        // A negative limitTimes, or a missing tool or config, shows an empty count.
        if (activity1Tool==null || opConfig==null  || opConfig.limitTimes < 0)
        {
            _model.leftCount.setString("");
            return;
        }

        // Remaining buys clamped at 0: a limit of 3 with 5 recorded buys shows 0.
        int times = opConfig.limitTimes - (int)activity1Tool.GetActivityInfoById(opConfig.id).buyTimes;
        times = Mathf.Max(times, 0);
        _model.leftCount.setString(times.ToString());
    }

    /// <summary>
    /// 刷新item数据列表
    /// </summary>
    private void RushItemList()
    {
        // The four slot tools are built once, bound to item0 to item3, and reused on later
        // openings.
        if (itemTool == null)
        {
            itemTool = new List<ItemCommonShowTool>(4);
        }

        if (itemTool.Count == 0)
        {
            itemTool.Add(new ItemCommonShowTool(_model.item0));
            itemTool.Add(new ItemCommonShowTool(_model.item1));
            itemTool.Add(new ItemCommonShowTool(_model.item2));
            itemTool.Add(new ItemCommonShowTool(_model.item3));
        }
        

        // The first gold item is taken out of the list and shown in its own text, so the slots
        // show only the other items.
        ItemData goldData = null;
        for (int i=0;i<itemData.Count;i++)
        {
            ItemData temp = itemData.get(i);
            if (temp != null)
            {
                ItemConfig itemConfig = ItemConfig.get(temp.id);
                if (itemConfig.secondType == (int) BaseCommonItemEnum.Gold)
                {
                    goldData = temp;
                    itemData.remove(i);
                    break;
                }
            }
        }

        int coefficientOfEplosion = hme.bundle.getNumCoefficient();
        
        // Gold amount is multiplied by the bundle coefficient only when the pack config asks for
        // dynamic coins.
        _model.Text_gold.setString(goldData == null ? "" :string.Format("x{0}",
            goldData.num* (opConfig.needDynamicCoin ? coefficientOfEplosion : 1 )));

        int start = 0;
        // With at most CONST_INT_2 items, item3's parent is hidden. With exactly CONST_INT_3
        // items, start is 1, so slot 0 is hidden and the items fill slots 1 to 3.
        if (itemData.Count <= Global.CONST_INT_2)
        {
            _model.item3.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            _model.item3.transform.parent.gameObject.SetActive(true);
            if (itemData.Count == Global.CONST_INT_3)
            {
                start = 1;
            }
        }

        // Slots past the item count are hidden, and items beyond the fourth slot are not shown.
        for(int i=0;i<itemTool.Count;i++)
        {
            if (i < start)
            {
                itemTool[i].setActive(false);
                continue;
            }

            int index = i - start;
            if (index < itemData.Count)
            {
                RushItem(itemData.get(index), itemTool[i]);
            }
            else
            {
                itemTool[i].setActive(false);
            }
        }
    }
        
    /// <summary>
    /// Each item's count uses a coefficient looked up for this pack and item.
    /// </summary>
    private void RushItem(ItemData data, ItemCommonShowTool tool)
    {
        int coefficientOfEplosion = hme.operationsActivity1.getNumCoefficient(opConfig, data);
        
        tool.itemDataCoefficient(data, coefficientOfEplosion);
        tool.setActive(true);
    }
    
    /// <summary>
    /// 刷新活动数据
    /// </summary>
    /// <param name="obj"></param>
    private void OnRefreshOperationActivity(object obj)
    {
        int functionId = (int) obj;
        if (communityConfig.functionId == functionId)
        {
            hide();
        }
    }
    
    /// <summary>
    /// 点击购买
    /// </summary>
    private void OnClickBuy()
    {
        if (opConfig == null || activity1Tool == null)
        {
            Ctrl.errorLog("社交礼包数据异常，请检查配置文 ");
            return;
        }
        
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }

        if (!btnPassData.isOver())
        {
            return;
        }
        
        //点击过快出现购买次数问题
        if (!activity1Tool.CheckCanBuy(opConfig.id))
        {
            return;
        }
        
        VibrationControl.play(VibrationType.Light);
        btnPassData.reStart();

        activity1Tool.buyOnce(opConfig.id);
        
        // With a community id above 0, member count and today's activation are logged when
        // community data exists, and -1 is logged when it does not. Otherwise all three values are
        // logged as -1, the id included when no part data exists.
        CommunityPartData communityPartData = hme.community.getHPartData();
        if (communityPartData != null && communityPartData.communityID > 0)
        {
            CommunityData communityData = Singleton<CommunityControl>.Instance.GetCommunityData();
            EventTracker.Instance()
                .Add("community_id", communityPartData.communityID)
                .Add("package_id", rewardID)
                .Add("community_member_count",communityData != null ? communityData.memberDataList.Count : -1)
                .Add("community_active_value",communityData != null ? communityData.todayActivation : -1)
                .LogEvent("community_pack_buy");
        }
        else
        {
            EventTracker.Instance()
                .Add("community_id", communityPartData != null ? communityPartData.communityID : -1L)
                .Add("package_id", rewardID)
                .Add("community_member_count",-1)
                .Add("community_active_value",-1)
                .LogEvent("community_pack_buy");
        }
    }

    /// <summary>
    /// Copies the current members and drops the first one whose playerID is below 10; at most one
    /// entry is removed.
    /// </summary>
    private void RushPlayerList()
    {
        showList.clear();

        CommunityData communityData = Singleton<CommunityControl>.Instance.GetCommunityData();
        if (communityData!=null)
        {
            showList.addAll(communityData.memberDataList);

            for (int i = 0; i < showList.Count; i++)
            {
                if (showList[i].playerID < 10)
                {
                    showList.remove(i);
                    break;
                }
            }
        }

        _model.scroll.setDataList(showList);
    }
    
    /// <summary>
    /// Binds a member row with name, head image and frame. The head size is 108, or 75 when the
    /// role is bound to Facebook and has portraitID 0.
    /// </summary>
    private void OnDataAction(UIElement_communityGiftInfoItem element, int index)
    {
        CommunityMemberData memberData = showList[index];
        HRoleShowData rowShowData = (HRoleShowData)memberData.socialData.showData;
        if (memberData != null)
        {
            element.Text_name.setString(rowShowData.name);
            
            Vector2 size = new Vector2(108,108);
            if (rowShowData.isBindFb && rowShowData.portraitID == 0)
            {
                size = new Vector2(75,75);
            }

            if (rowShowData.playerID == hme.hrole.playerID)
            {
                HGameC.playerUtil.SetHeadImg(element.Image_head.imageLoader,rowShowData,size);
                element.Image_border.load(GRoleSkinConfig.getG(2, rowShowData.frameID).iconPath);
            }
            else
            {
                HGameC.playerUtil.SetHeadImg(element.Image_head.imageLoader,rowShowData,size);
                element.Image_border.load(GRoleSkinConfig.getG(2, rowShowData.frameID).iconPath);
            }
            
        }

    }

    private void OnClickClose()
    {
        VibrationControl.play(VibrationType.Light);
        hide();
    }


    protected override void onExit()
    {
        base.onExit();
    }
}
