/*
 * Shows the player's profile: role name, charm (Like currency) count and a scrollable grid of head
 * portrait skins to equip or unlock. Each entry reloads the owned-skin map and the sorted config
 * list, then hands the list to Scroll_portrait. The scroll was given SetPortraitDataAction to bind
 * cells, OnPortraitSelected for touch-up and OnEquipClick for a cell's button. The highlight is
 * tracked by grid index, and portraitCacheIndex restores the last pick on the next entry unless
 * the caller asks to clear it. Skin use and unlock events rebuild the list, and the name button
 * opens the rename window.
 */
using ShineEngine;
using System;
using TriPeaks.UI;
using UnityEngine;
using UnityEngine.UI;
using GamePlus.utils;
using TriPeaks.Global;
using GamePlus.Analysis;

public class HUserPortraitUI : HGameUIBase
{
    private UIModel_userPortraitUI _model;
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Grid index, not skin id, of the highlighted cell; -1 means none. ResetIndex sets it back to
    /// -1 on every entry and on close.
    /// </summary>
    private int portraitSelectedIndex = -1;
    /// <summary>
    /// Last grid index picked. It survives closing so onEnter can highlight it again, and is
    /// cleared only when isClearCache is set.
    /// </summary>
    private int portraitCacheIndex = -1;
    private int frameSelectedIndex = -1;
    private int frameCacheIndex = -1;
    /// <summary>
    /// Taken from the first show argument; when false the portrait scroll is hidden and no cell is
    /// reselected.
    /// </summary>
    private bool isPotrait = true;

    private int lastPortraitSelected = 0;

    /// <summary>
    /// Owned head skins keyed by skin id, reloaded from the part data on each entry and read by the
    /// sort, the cell binding and the equip click.
    /// </summary>
    private IntObjectMap<RoleSkinData> portraitListMap;
    private SList<GRoleSkinConfig> protraitList;
    private SList<GRoleSkinConfig> frameList;
    /// <summary>
    /// Second show argument. ResetIndex uses it once to clear both cached indexes, then turns it
    /// off.
    /// </summary>
    private bool isClearCache;

    private String PATH_LEVEL = "uiTexture/TempUI/skin_ui_icon_lv.png";
    private String PATH_LIKE = "uiTexture/common/friends_ui_icon_charm.png";

    /// <summary>
    /// True after init and after OnClose. While it is true, onEnter rereads the tab and cache flags
    /// from _showArgs and scrolls back to the top.
    /// </summary>
    private bool needResetTab;

    /// <summary>
    /// True when the role's platform is "facebook". It is passed to the head image loader and, when
    /// false, the sorted list is passed through PlayerUtil.GetFbPortrait.
    /// </summary>
    private bool fbLogin = false;

    private GRoleSkinConfig fbskin;
    public HUserPortraitUI()
	{

	}
    protected override UIModel createModel()
    {
        return this._model = new UIModel_userPortraitUI();
    }

    protected override void registLogics()
    {

    }

    protected override void init()
    {
        base.init();
        needResetTab = true;
        _model.close_btn.click = OnClose;
        _model.Node_charm_Button_gold.click = OnCharmClick;
        // Both skin events end in InitPortraitData, so the grid shows the new equipped and owned
        // state.
        registPlayerEventListener(PlayerEvent.USE_ROLE_SKIN, this.selectRoleSkinCallback);
        registPlayerEventListener(PlayerEvent.UNLOCK_ROLE_SKIN, this.UnLockRoleSkinCallback);
        registPlayerEventListener(PlayerEvent.LANGUAGE_CHANGE, this.onRefreshLanguage);
        registPlayerEventListener(PlayerEvent.CURRENCY_CHANGE, this.RefreshCurrency);


        registPlayerEventListener(PlayerEvent.APP_POINTER_DOWN, this.OnTouched);
        registPlayerEventListener(PlayerEvent.ON_SHOW_CURRENCY, this.OnShowCurrency);

        // Registered once here: the binding callback, the touch-up callback that moves the
        // highlight, and the per-grid button click that equips or unlocks.
        _model.Scroll_portrait.setDataAction(SetPortraitDataAction);
        _model.Scroll_portrait.setGridTouchUpAction(OnPortraitSelected);

        _model.Scroll_portrait.gridForEach((grid) =>
        {
            grid.Button.gridClick = OnEquipClick;
        });

        _model.mid_name_btn.click = OnResetName;
    }
    private void OnResetName()
    {
        HGameUI.toResetName.Open(false);
    }
    protected override void onEnter()
    {
        base.onEnter();
        // fbLogin is set before InitPortraitData because the list filter and the head image loader
        // both read it.
        fbLogin = "facebook".Equals(me.role.getPartData().platform);
        onRefreshLanguage();
        // InitOwnedData must run first, because the sort comparator in InitPortraitData reads
        // portraitListMap.
        InitOwnedData();
        InitPortraitData();

        // Both _showArgs[0] and _showArgs[1] are read here as boxed bools: the first picks the
        // portrait tab, the second asks for the cached selection to be cleared.
        if (needResetTab && _showArgs != null && _showArgs.Length > 0)
        {
            isPotrait = (bool)_showArgs[0];
            isClearCache = (bool)_showArgs[1];
            _model.Scroll_portrait.scrollView.setScrollPosion(0f);
          
        }
        // ResetIndex sets portraitSelectedIndex to -1, so the call below treats portraitCacheIndex
        // as a new pick instead of returning early as a repeat.
        ResetIndex();

        if (isPotrait)
        {
            OnPortraitSelected(portraitCacheIndex);
        }
        _model.Scroll_portrait.setActive(isPotrait);
        _model.unlock_tips.setActive(false);
        RefreshCharm();
        _model.Node_charm.setActive(false);
        needResetTab = false;
        _model.mid_name_txt.setString(GGameUtils.SubName(me.role.name));

        EventTracker.Instance().LogEvent("user_portrait_in");
    }
    private void onRefreshLanguage()
    {
        _model.Node_charm_tips_Image_bg.transform.GetComponentInChildren<Text>().text = GTextEnum.CharmDetail;
        _model.top_title_txt.setString(GTextEnum.Text_profile);
        _model.mid_name_desc_txt.setString(GTextEnum.Text_name);
    }
    private void RefreshCurrency(object args) {
        // CURRENCY_CHANGE passes the currency type as a boxed int, and only Like changes refresh
        // the charm label.
        if ((int)args==(int)CurrencyType.Like) {
            RefreshCharm();
        }
    }
    private void RefreshCharm()
    {
        _model.Node_charm_Text_num.setString(hme.role.getCurrency(CurrencyType.Like).ToString());
    }
    protected override void dispose()
    {
        base.dispose();
    }

    private void InitOwnedData()
    {
        portraitListMap = hme.hrole.getHPartData().roleSkinListMap[RoleSkinType.Head];
    }

    protected override void onExit()
    {
        base.onExit();
    }

    protected override void onResize()
    {
        base.onResize();
    }
    protected override void preHide()
    {
        base.preHide();
    }
    private void OnClose()
    {
        // needResetTab makes the next opening read its show arguments again.
        needResetTab = true;
        ResetIndex();
        hide();
    }

    private void ResetIndex()
    {
        portraitSelectedIndex = -1;
        frameSelectedIndex = -1;
        if (isClearCache)
        {
            isClearCache = false;
            frameCacheIndex = -1;
            portraitCacheIndex = -1;
        }
    }

    private void InitPortraitData()
    {
        // Sort order: id 0 first, then the equipped skin, then owned skins, then skinTagType 2,
        // then ascending sortOrder. E.g. id 0, id 7 (equipped), id 3 (owned) and id 9 (tag 2, not
        // owned) end up as 0, 7, 3, 9 whatever their sortOrder.
        var curPortraitId = hme.hrole.getHPartData().selectRoleSkinMap.get(RoleSkinType.Head);
        protraitList = GRoleSkinConfig.getListByType(RoleSkinType.Head);
        protraitList.sort((dataA, dataB) =>
        {
            int result = 0;
            if (dataA.id == 0 && dataB.id !=0)
            {
                return -1;
            }
             if ( dataB.id == 0 && dataA.id != 0)
            {
                return 1;
            }
           
               
            if(dataA.id == curPortraitId && dataB.id != curPortraitId)
            {
                return -1;
            }
             if ( dataB.id == curPortraitId && dataA.id != curPortraitId)
            {
                return 1;
            }

            if (portraitListMap.contains(dataA.id) && !portraitListMap.contains(dataB.id))
            {
                return -1;
            }
            if(!portraitListMap.contains(dataA.id) && portraitListMap.contains(dataB.id))
            {
                return 1;
            }
            if (dataA.skinTagType == 2 && dataB.skinTagType != 2)
            {
                return -1;
            }
            if (dataB.skinTagType == 2 && dataA.skinTagType != 2)
            {
                return 1;
            }


            // Last tie-break by subtraction; e.g. sortOrder 4 against 10 gives -6, so 4 comes
            // first.
            result = dataA.sortOrder - dataB.sortOrder;
            return result;
        });
        // The filter runs after sorting, and the scroll receives the filtered list, which
        // SetPortraitDataAction also indexes by dataIndex.
        if (!fbLogin) {
            protraitList = TriPeaks.UI.PlayerUtil.GetFbPortrait(protraitList);
        }
        _model.Scroll_portrait.setDataList(protraitList);


    }

    private void SetPortraitDataAction(int index, int dataIndex)
    {
        // dataIndex indexes protraitList, while index names the reused grid; the highlight is
        // matched on index.
        var data = protraitList[dataIndex];
        var cell = _model.Scroll_portrait.getGrid(index);

        cell.root_btn.setActive(false);
        var isSelected = data.id == hme.hrole.getHPartData().selectRoleSkinMap[RoleSkinType.Head];
        cell.use.setActive(isSelected);
       
        // Every bind shows the highlight only on the currently selected grid index.
        cell.Image_yellow.setActive(index == portraitSelectedIndex);
        cell.root_img.setActive(false);
        var uid = hme.hrole.getHPartData().uid ;
        var roleSkinID = data.id ;
        var fbimgSize = new Vector2(ConstData.FbHeadImgWith, ConstData.FbHeadImgHeight);
        // Each cell's head image loads with the player's uid and fbLogin as well as the skin id.
        HGameC.playerUtil.SetHeadImg(cell.Image_head.imageLoader,uid, fbLogin, roleSkinID, fbimgSize);


        // && binds tighter than ||, so this branch runs when the skin is owned or its
        // unlockCondition is null. An empty array falls through to the locked styling and then
        // returns at the Length check below.
        if (portraitListMap != null && portraitListMap.contains(data.id) || data.unlockCondition == null)
        {
            cell.Image_black.setActive(false);
            // A skin still in the new-skin cache gets the new badge once. Removing it from the
            // cache and refreshing the NEW_SKIN red point means later binds show no badge.
            if (hme.hrole.CacheSkinContains(data.type, data.id))
            {
                cell.Image_new.setActive(true);
                cell.Image_new.load(GGlobal.iconNewPath);

                hme.hrole.RemoveCacheSkin(data.type, data.id);
                GameC.redPoint.refreshOne(RedPointCheck.NEW_SKIN);
            }
            else
            {
                cell.Image_new.setActive(false);
            }
            return;
        }
        
        cell.Image_black.setActive(true);
        // Locked skin: the badge follows skinTagType, and any value other than 1, 2 or 3 leaves
        // Image_new untouched.
        switch (data.skinTagType)
        {
            case 1:
                //常规
                cell.Image_new.setActive(false);
                break;
            case 3:
                //热门
                cell.Image_new.setActive(true);
                cell.Image_new.load(GGlobal.iconHotPath);
                break;
            case 2:
                //新的
                cell.Image_new.setActive(true);
                cell.Image_new.load(GGlobal.iconNewPath);
                break;

            default:
                break;
        }

        if (data.unlockCondition.Length==0)  {
            return;
        }
        cell.root_img.setActive(true);
        // unlockCondition[0] picks the price display. Route 1 reads [1] as the currency type and
        // [2] as the amount, using the gold icon for gold and the charm icon for any other
        // currency. Routes 2 and 5 show the level icon with no number, and routes 3 and 4 show a
        // text label. E.g. {1, Gold, 300} shows the gold icon with 300.
        switch (data.unlockCondition[0])
        {
            case 1:              //货币解锁
                var currencyType = data.unlockCondition[1];              //消耗的货币类型
                var cost = data.unlockCondition[2];                      //对应的货币数量             
                string path;
                if (currencyType == CurrencyType.Gold)
                {
                    path = ConstData.PATH_GOLD;
                }
                else
                {
                    path = PATH_LIKE;
                }
                cell.root_img_Text_trophy.setActive(false);
                cell.root_img_item.setActive(true);
                cell.root_img_item_Image_star.load(path);
                cell.root_img_item_Text_num.setString(cost.ToString());
                break;
            case 2:
            case 5:
                cell.root_img_Text_trophy.setActive(false);
                cell.root_img_item.setActive(true);
                cell.root_img_item_Image_star.load(PATH_LEVEL);
                break;
            case 3:
                //成就解锁
                cell.root_img_Text_trophy.setActive(true);
                cell.root_img_Text_trophy.setString(GTextEnum.Trophy);
                cell.root_img_item.setActive(false);
                break;
            case 4:
                //展示等级解锁
                cell.root_img_Text_trophy.setActive(true);
                cell.root_img_Text_trophy.setString(ConstData.SKIN_SIGN);
                cell.root_img_item.setActive(false);
                break;
        } 
        

    }

    private void OnPortraitSelected(int index)
    {
        var tempData = (GRoleSkinConfig)_model.Scroll_portrait.getGridData(index);
        // Touching the cell that is already highlighted returns early, before portraitCacheIndex
        // is updated.
        if (portraitSelectedIndex == index)
        {
            return;
        }
        portraitCacheIndex = index;
        var curCell = _model.Scroll_portrait.getGrid(index);
        curCell.Image_yellow.setActive(true);
        // With no earlier selection there is no old cell to clear, so only the new cell is
        // highlighted.
        if (portraitSelectedIndex == -1)
        {
            portraitSelectedIndex = index;
            return;
        }
        var lastCell = _model.Scroll_portrait.getGrid(portraitSelectedIndex);
        lastCell.Image_yellow.setActive(false);
        portraitSelectedIndex = index;
    }

    private void OnCharmClick()
    {
        _model.Node_charm_tips.setActive(!_model.Node_charm_tips.gameObject.activeSelf);
    }

    private void OnEquipClick(int gridIndex)
    {
        // The config comes from the grid's current data, so the click acts on whichever skin that
        // grid shows at that moment.
        var roleSkinConfig = (GRoleSkinConfig)_model.Scroll_portrait.getGridData(gridIndex);
        var cur = hme.hrole.getHPartData().selectRoleSkinMap[RoleSkinType.Head];
        var ownedMap = portraitListMap;
        // Owned, or with a null or empty unlockCondition: equips only if not already equipped.
        // The change is queued as offline work and also applied locally at once.
        if (ownedMap != null && ownedMap.contains(roleSkinConfig.id) || roleSkinConfig.unlockCondition == null || roleSkinConfig.unlockCondition.Length == 0)
        {
            if (roleSkinConfig.id != cur)
            {
                var work = new SelectRoleSkinCWData();
                work.type = roleSkinConfig.type;
                work.id = roleSkinConfig.id;
                GameC.offline.addOfflineWork(work);
                hme.hrole.onChangeSkin(roleSkinConfig.type, roleSkinConfig.id, false);

            }
        }
        else
        {
            // A locked skin needs a connection before any unlock UI appears.
            if (!hme.hsystem.checkOnline(true))
            {
                return;
            }
            if (roleSkinConfig.unlockCondition.Length == 0)
            {
                return;
            }
            // unlockCondition[0] picks the unlock route. Route 1 is a currency purchase through a
            // confirm alert; routes 2 to 5 open the UI described by jumpUIArgs; routes 9, 10 and
            // 11 show an information alert; any other value does nothing.
            int type2 = roleSkinConfig.unlockCondition[0];
            switch (type2)
            {
                case 1:
                    var currencyType = roleSkinConfig.unlockCondition[1];
                    var cost = roleSkinConfig.unlockCondition[2];
                    string path;
                    string eventName;
                    if (currencyType == CurrencyType.Gold)
                    {
                        eventName = "gold_buy_skin";
                        path = ConstData.PATH_GOLD;
                    }
                    else
                    {
                        eventName = "like_buy_skin";
                        path = PATH_LIKE;
                    }
                    HGameUI.alertCover.ShowAlert(string.Empty, GTextEnum.Text_unlock, roleSkinConfig.iconPath, cost, path, () =>
                    {
                        // The balance is checked again inside the confirm callback, when the
                        // player confirms, not when the alert opens.
                        if (hme.role.getCurrency(currencyType) >= cost)
                        {
                            HGameUI.alertCover.hide();
                            EventTracker.Instance().Add("ItemId", roleSkinConfig.name).LogEvent(eventName);

                            hme.hrole.UnlockSkinAndChange(roleSkinConfig.type, roleSkinConfig.id);
                            // Only gold purchases write the gold-spend log; charm purchases log
                            // just the analytics event.
                            if (currencyType == CurrencyType.Gold)
                            {
                                GamePlusLog.Instance.GpLogGoldSpend(GpLogEventName.Cash_user.GOLD_BUY_PROP,cost, roleSkinConfig.id.ToString(),"userPortrait");
                            }
                        }
                        else
                        {
                            // Without enough gold the shop opens when online; without enough of
                            // another currency, a tip is shown with 1200 passed to showText.
                            if (currencyType == CurrencyType.Gold)
                            {
                                if (hme.hsystem.checkOnline(true))
                                {
                                    HGameUI.shop.Open(false);
                                }
                            }
                            else
                            {
                                HGameUI.getTips().showText(GTextEnum.Like_not_enough_content, default(Vector3), 1200);
                            }
                        }
                    }, null);
                    break;
                case 2:
                    //NOTVIP解锁
                    HGameC.ui.showUIByTypeArgs(roleSkinConfig.jumpUIArgs);
                    break;
                case 3:
                    //成就解锁
                    HGameC.ui.showUIByTypeArgs(roleSkinConfig.jumpUIArgs);
                    break;
                case 4:
                    //展示等级解锁
                    HGameC.ui.showUIByTypeArgs(roleSkinConfig.jumpUIArgs);
                    break;
                case 5:
                    //散件解锁
                    HGameC.ui.showUIByTypeArgs(roleSkinConfig.jumpUIArgs);
                    break;
                case 10:
                    //INS
                    HGameUI.alertCover.ShowAlert2(GTextEnum.Unlock_roleskin_tips4, GTextEnum.Text_unlock, roleSkinConfig.iconPath, true);
                    break;
                case 9:
                    // For route 9, unlockCondition[1] is an activity config id. Its display name
                    // is looked up in the language table and only the en_US text is used, which is
                    // null if the language row is missing.
                    var levelName = GLanguageConfig.getG(GActivityConfig.getG(roleSkinConfig.unlockCondition[1]).displayName)?.en_US;
                    HGameUI.alertCover.ShowAlert2(string.Format(GTextEnum.Unlock_roleskin_tips2, levelName), GTextEnum.Text_unlock, roleSkinConfig.iconPath, true);
                    break;
                case 11:
                    //广告解锁
                    HGameUI.alertCover.ShowAlert2(roleSkinConfig.explain, GTextEnum.Text_unlock, roleSkinConfig.iconPath, true);
                    break;
            }
        }
    }

    private void UnLockRoleSkinCallback(object args)
    {
        if (args == null)
        {
            return;
        }
        // UNLOCK_ROLE_SKIN passes an int array, and only element 0 is forwarded;
        // selectRoleSkinCallback doesn't read its argument.
        var skinArgs = (int[])args;
        selectRoleSkinCallback((object)skinArgs[0]);
    }

    private void selectRoleSkinCallback(object typeObj)
    {
        // The rebuild re-sorts the list, so the selected grid index no longer names the same
        // portrait.
        portraitSelectedIndex = -1;
        InitPortraitData();
    }

    private void OnTouched(object obj)
    {
        // APP_POINTER_DOWN carries a boxed bool; when it is true, the unlock tips are hidden if
        // they are showing.
        if ((bool)obj && _model.unlock_tips.gameObject.activeSelf)
        {
            _model.unlock_tips.setActive(false);
        }
    }

    private void OnShowCurrency()
    {
        HGameUI.gameOuter.changeMoveState(8);
    }

}
