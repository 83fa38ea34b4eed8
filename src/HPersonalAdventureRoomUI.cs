/*
 * Runs the room screen of the personal adventure. On entry it takes the room id from the show
 * arguments and caches the room's level and config. It then draws three level-based parts: a
 * progress bar, one gift marker for the next level, and a resident slider. A task board shows what
 * upgrading the selected furniture costs. Its OK button flies the currency to the board and then
 * asks the player's personalAdventure data for the level-up. Player events close the board; when
 * the room level rises, the slider animates and the window hides, opening a completion screen at
 * max level. onExit clears all per-room state and may return the game to level select.
 */
using System;
using System.Linq;
using ShineEngine;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using GameFunction;
using GamePlus.Analysis;
using Tripeaks.ModuleSystem.Match;
using UnityEngine.UI;

public partial class HPersonalAdventureRoomUI: HGameUIBase
{
    public HPlayer hme=HGameC.player;
    
    private UIModel_personalAdventureRoomUI _model;

    /// <summary>
    /// Read from the second show argument on enter and reset to 0 on exit; RefreshFurnitureUI and
    /// the level-up event handler use it to ignore other rooms or a closed window.
    /// </summary>
    private int _roomId;
    private int adventureId => efq;
    /// <summary>
    /// Furniture whose upgrade the task board refers to; OnClickBtnRoom and onExit set it to 0.
    /// </summary>
    private int _furnitureId;
    private int _furnitureIndex;
    private GPersonalAdventureRoomConfig _personalAdventureRoomConfig;
    private SList<FurnitureItemData> _furnitureItemDatas = new SList<FurnitureItemData>();

    // 进度有关的
    private float _maxDistance = 0;
    private float _itemProgress = 0;
    /// <summary>
    /// Cached in onEnter; the level-up handler compares the fresh room level against it to decide
    /// whether the room itself advanced.
    /// </summary>
    private int _curRoomLevel;
    /// <summary>
    /// Markers built by RefreshProgressGifts; DestoryGifts destroys their GameObjects, and
    /// RefreshProgressTips positions the tips over the first one.
    /// </summary>
    private SList<GiftItemData> _giftItemDatas = new SList<GiftItemData>();
    private SList<ItemData> _rewardItemDatas = new SList<ItemData>();
    private SList<ItemData> _progressItemDatas = new SList<ItemData>();
    // 播放Building等级改变动画
    private bool _playBuildingItemChangeAnim;

    private int _adventureLTEHasCode;
    
    private hotfix.CurrencyFlyTool _currencyFlyTool;
    
    /// <summary>
    /// Written by RefreshFurnitureLevelUp and passed to the fly animation in OnClickBtnLevelUp, so
    /// the board must have been filled before its OK button is pressed.
    /// </summary>
    private int _needCurrencyNum;
    private int _needCurrencyType;
    
    protected override UIModel createModel()
    {
        return _model=new UIModel_personalAdventureRoomUI();
    }

    protected override void init()
    {
        base.init();

        _model.Button_roomClose.click = OnClickBtnRoomClose;
        _model.Button_room.click = OnClickBtnRoom;
        _model.Button_help.click = OnClickBtnHelp;
        _model.Button_gift.click = OnClickBtnGift;
        _model.Button_start.click = OnClickBtnStart;
        _model.Button_finish.click = OnClickBtnFinish;
        _model.Button_tipsClose.click = OnClickBtnTipsClose;

        _model.btnTaskOk.click = OnClickBtnLevelUp;
        _model.btnTaskClose.click = OnClickBtnLevelUpClose;

        registPlayerEventListener(PlayerEvent.PERSONAL_ADVENTURE_FURNITURE_LEVELUP, OnPersonalAdventureFurnitureLevelUp);
        registPlayerEventListener(PlayerEvent.PERSONAL_ADVENTURE_UNLOCK_FURNITURE, OnPersonalAdventureUnlockFurniture);
        registPlayerEventListener(PlayerEvent.PERSONAL_ADVENTURE_RESET_ROOM_CD, OnPersonalAdventureResetRoomCD);

        registPlayerEventListener(PlayerEvent.PERSONAL_ADVENTURE_LOADITEM_COMPLETE, OnPersonalAdventureLoadItemComplete);
        
        // Built once per init and disposed in dispose; onExit only calls Close, so the same tool
        // serves every opening.
        _currencyFlyTool = new hotfix.CurrencyFlyTool(_model, _config);
        _currencyFlyTool.SetEffectPath(TriPeaks.Global.ConstData.PATH_EFF_LTE_FLY);
    }
    
    protected override void dispose()
    {
        base.dispose();
        
        _currencyFlyTool.Dispose();
        _currencyFlyTool = null;
    }
    
    protected override void preHide()
    {
        base.preHide();
        // Brings back the level button that RefreshBuildFinish hides.
        HGameUI.gameOuter.showLevelBtn(true, false);
    }

    protected override void onEnter()
    {
        base.onEnter();
        
        Singleton<CameraMoveControl>.Instance.cameraMove.ActiveTouch(false);
        
        // If no arguments are given, _roomId keeps its current value, which onExit has reset to 0.
        if(SList.isNotEmpty(_showArgs)) _roomId = (int)_showArgs[1];

        // Cached before RefreshRoomUI, because all three refresh steps take this level.
        _curRoomLevel = hme.personalAdventure.getRoomCurLevel(adventureId, _roomId);
        _personalAdventureRoomConfig = GPersonalAdventureRoomConfig.getG(_roomId);

        GGameC.touch.SetBuildingAndUITouchEnable(true);
        // Each entry starts with the tips, finish panel, room button and task board hidden.
        SetProgressTipsActive(false);
        _model.buildingFinish.setActive(false); 
        _model.Button_room.setActive(false);
        _model.taskBoard.setActive(false);
        
        _model.effect_complete.setActive(false);

        RefreshRoomUI();

        if (HGameUI.gameOuter.isShow)
        {
            // 因为进入LTE房间的缩放相机 在动画播放完后执行， 所以这里要在动效播放完执行
            HGameUI.gameOuter.EnterLteRoom();
        }
            
        AutoMoveUpLevelTarget();
        
        FbEventLog.Instance.Log_fb_event(EventKey.lte);
    }

    protected override void onExit()
    {
        base.onExit();
        
        _playBuildingItemChangeAnim = false;

        DestoryGifts();
        
        _furnitureItemDatas.clear();
        _rewardItemDatas.clear();
        _progressItemDatas.clear();
        _roomId = 0;
        _furnitureId = 0;
        _furnitureIndex = 0;
        _maxDistance = 0;
        _itemProgress = 0;
        _personalAdventureRoomConfig = null;

        // Sent after the per-room fields have been cleared.
        HGameC.player.dispatch(PlayerEvent.PERSONAL_ADVENTURE_ROOM_CLOSE);

        // Only when this window is no longer in the WinManager stack and the level-entry screen is
        // not showing are all windows closed and the game returned to the limited-time town (LevelSelect, state 5).
        if (!Tripeaks.Utils.WinManager.Instance.IsInstack(this.id) && !HGameUI.gameOuter.IsShowEnterLevelScreen)
        {
            Tripeaks.Utils.WinManager.Instance.CloseAll();
            
            Singleton<GameStateMachine>.Instance.ChangeState(GameState.LevelSelect);
        }
        
        // Stops the fly tool without disposing it, so it can be reused next time.
        _currencyFlyTool.Close();
    }

    /// <summary>
    /// RefreshProgress and RefreshProgressGifts both toggle _model.progress. At max level both hide
    /// it; below max, RefreshGiftState may hide it again when the next building config is missing.
    /// </summary>
    private void RefreshRoomUI()
    {
        RefreshProgress(_curRoomLevel);
        RefreshProgressGifts(_curRoomLevel);
        RefreshResident(_curRoomLevel);
    }

    private void AutoMoveUpLevelTarget()
    {
    }

    /// <summary>
    /// TYPE_COIN maps to lte_cloverImage2, and any other type maps to lte_coinImage2.
    /// </summary>
    private string GetCurrencyIcon(int currencyType)
    {
        if (currencyType == PersonalAdventureControl.TYPE_COIN)
        {
        	return GGlobal.lte_cloverImage2;
        }
        return GGlobal.lte_coinImage2;
    }
    
    /// <summary>
    /// At max level this shows the complete effect and hides the bar. Otherwise the mask width is
    /// the fill width times the clamped ratio: a 400-wide fill with progress 30 of 60 gives a width
    /// of 200, with a fixed height of 34.
    /// </summary>
    private void RefreshProgress(int roomLevel)
    {
        if (roomLevel == hme.personalAdventure.getMaxLevel(adventureId, _roomId))
        {
            _model.effect_complete.setActive(true);
            _model.progress.setActive(false);
            
            return;
        }
        
        _model.progress.setActive(true);
        float mx = _model.progress_fill.image.rectTransform.sizeDelta.x;
        int min;
        // GetLevelProgress returns the current amount and writes the required amount to min; the
        // ratio is clamped to 0..1 so the mask never overflows the fill.
        float progress = MathUtils.clamp(Singleton<LteFbControl>.Instance.GetLevelProgress(_roomId,roomLevel,out min)/(float)min, 0, 1);
        float targetX = mx * progress;
        _model.progress_mask.transform.sizeDelta = new Vector2(targetX, 34);
    }

    /// <summary>
    /// Builds exactly one gift marker, for roomLevel + 1, at the right edge of the gifts container:
    /// x equals the container width. For example, room level 3 yields a marker for level 4.
    /// </summary>
    private void RefreshProgressGifts(int roomLevel)
    {
        if (roomLevel == hme.personalAdventure.getMaxLevel(adventureId, _roomId))
        {
            _model.progress.setActive(false);
            return;
        }
        
        _model.progress.setActive(true);
        float mx = _model.gifts.gameObject.GetComponent<RectTransform>().sizeDelta.x;
        
        // Old markers are destroyed first so that repeated refreshes do not stack them.
        DestoryGifts();

        var fbLevel = roomLevel + 1;
        var giftItemData = new GiftItemData();
        giftItemData.level = fbLevel;
        HPersonalAdventureRoomUI.GiftItemData data = giftItemData;
        UIElement_personalAdventureGift giftItem = CreateGiftElement(mx, fbLevel);
        data.element = giftItem;
        data.position = mx;
        _giftItemDatas.add(data);
    }
    
    /// <summary>
    /// Clones the hidden template under the gifts container. The click closure captures level, so
    /// each marker opens tips for its own level.
    /// </summary>
    UIElement_personalAdventureGift CreateGiftElement(float x, int level)
    {
        var go = GameObject.Instantiate(_model.personalAdventureGift.gameObject, _model.gifts.transform, false);
        go.SetActive(true);
        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0);
        UIElement_personalAdventureGift rewardElement = new UIElement_personalAdventureGift();
        rewardElement.init(go);

        RefreshGiftState(rewardElement, level);

        rewardElement.Button_gift.click = delegate { OnClickGiftItem(level); };

        return rewardElement;
    }

    /// <summary>
    /// Looks up the building item for the room at level + 1. If none exists, the whole progress
    /// area is hidden and the icon is left unset; otherwise the icon loads and the finish mark
    /// stays off.
    /// </summary>
    private void RefreshGiftState(UIElement_personalAdventureGift element, int level)
    {
        // 读Excel配置
        var gBuildingItemConfig = GBuildingItemConfig.getG(Singleton<LteFbControl>.Instance.GetRoomBuildId(_roomId, level + 1));
        if (gBuildingItemConfig is null)
        {
            _model.progress.setActive(false);
            return;
        } 
        
        element.Button_gift.GetComponent<ImageLoader>().load(gBuildingItemConfig.icon);
        element.Image_giftFinish.setActive(false);
    }

    /// <summary>
    /// Used before a rebuild and on exit; it leaves the list empty either way.
    /// </summary>
    private void DestoryGifts()
    {
        var len = _giftItemDatas.Count;
        for(int i=0;i < len; i++)
        {
            GameObject.Destroy(_giftItemDatas[i].element.gameObject);
        }
        _giftItemDatas.clear();
    }

    /// <summary>
    /// Does nothing while the room panel is inactive or when the event is for another room.
    /// Otherwise it opens the board and fills it for the furniture's current level.
    /// </summary>
    public void RefreshFurnitureUI(int roomId, int furnitureId)
    {
        if (!_model.room.gameObject.activeSelf)
        {
            return;
        }

        if (_roomId != roomId)
        {
            return;
        }

        _furnitureId = furnitureId;
        
        SetLevelUpActive(true);
        
        var furnitureLevel = hme.personalAdventure.GetFurnitureLevel(adventureId, roomId, furnitureId);
        RefreshFurnitureLevelUp(furnitureId, furnitureLevel);
    }

    /// <summary>
    /// 零食升级途径
    /// </summary>
    private void RefreshFurnitureLevelUp(int furnitureId, int level)
    {
        _furnitureId = furnitureId;
        GPersonalAdventureFurnitureConfig furnitureConfig = GPersonalAdventureFurnitureConfig.getG(furnitureId);
        if (level >= furnitureConfig.levelUpId.Length)
        {
            SetLevelUpActive(false);
            return;
        }

        _model.txtTaskTitle.setString(GTextEnum.LteLevelupTitle);
        GPersonalAdventureFunctionConfig ty = GPersonalAdventureFunctionConfig.getG(adventureId);
        var currencyType = ty.currencyType;
        var Config = GCurrencyConfig.getG(currencyType);
        _model.btnTaskCurrency.setActive(false);
        _model.imgTaskCurrency.load(Config.icon);
        int levelUpConfigId = furnitureConfig.levelUpId[level];
        GPersonalAdventureLevelUPConfig gPersonalAdventureLevelUpConfig = GPersonalAdventureLevelUPConfig.getG(levelUpConfigId);
        int needNum = gPersonalAdventureLevelUpConfig.currencyCost;
        // 记录推进需要的数量
        _needCurrencyNum = needNum;
        _needCurrencyType = currencyType;
        
        int upConfigId = gPersonalAdventureLevelUpConfig.id;
        int nowNum = (int)HGameC.player.hrole.getCurrency(currencyType);

        // 当有多个装饰物时 不在第一个装饰物时，只显示一个购买按钮
        if (level == 1)
        {
            // 说明是第一个
            // 再判断当前这个里程石是不是已经解锁了全部装饰物， 如果还没有解锁全部装饰物那么就要显示解锁来隐藏这个推进按钮
            if (HGameC.player.personalAdventure.IsUnlockAll(adventureId, _roomId))
            {
                RefreshBtnLevelUp(nowNum >= needNum, nowNum >= needNum);
            }
            else
            {
                // Until every decoration in the room is unlocked, the button looks gray whatever
                // the player owns; OnClickBtnLevelUp then shows a hint instead of upgrading.
                RefreshBtnLevelUp(false, true);
            }
        }
        else
        {
            RefreshBtnLevelUp(nowNum >= needNum, nowNum >= needNum);
        }
        
        // The displayed amount is capped at the cost: owning 120 against 100 shows "100/100", and
        // owning 40 shows "40/100".
        long nowNum2 = HGameC.player.role.getCurrency(currencyType) > needNum ? needNum : HGameC.player.role.getCurrency(currencyType);
        _model.txtTaskCurrency.setString(string.Format("{0}/{1}", nowNum2, needNum));

        TaskRewardConfig(upConfigId);
    }

    /// <summary>
    /// Hides the children icon_1 to icon_4 of taskReward and shows only icon_1. Its icon and name
    /// come from the building item config with the same id as the level-up config, and tapping it
    /// shows that config's describe text. Transform.Find returns null for a missing child, so all
    /// four children and icon_1's "Text" child must exist.
    /// </summary>
    void TaskRewardConfig(int levelUpId)
    {
        SList<Transform> t = new SList<Transform>();
        
        for (int i = 0; i < 4; i++)
        {
            Transform tran = _model.taskReward.transform.Find("icon_" + (i + 1));
            tran.gameObject.SetActive(false);
            t.add(tran);       
        }

        Transform tran1 = t[0];
        tran1.gameObject.SetActive(true);
        ImageLoader taskRewardIcon = tran1.GetComponentInChildren<ImageLoader>();
        GBuildingItemConfig config = GBuildingItemConfig.getG(levelUpId);
        taskRewardIcon.load(config.icon);
        UIText text = new UIText();
        text.init(tran1.Find("Text").gameObject);
        text.setString(config.getName());
        var nextLevelUpConfig = GPersonalAdventureLevelUPConfig.getG(levelUpId);
        
        UIButton btn = new UIButton();
        btn.init(tran1.gameObject);
        btn.click = () =>
        {
            HGameC.tutorial.ShowItemInfo(nextLevelUpConfig.describe);
        };
    }

    /// <summary>
    /// Only the gray look depends on green; the raycast stays on, so taps always reach
    /// OnClickBtnLevelUp, which makes its own checks.
    /// </summary>
    void RefreshBtnLevelUp(bool green, bool clickable)
    {
        _model.btnTaskOk.button.image.raycastTarget = true;
        _model.btnTaskOk.gameObject.SetGray(!green);
    }

    /// <summary>
    /// Acts only on a real change, so PABoardShow fires once per open or close and not on repeated
    /// calls.
    /// </summary>
    private void SetLevelUpActive(bool active)
    {
        if (_model.taskBoard.gameObject.activeSelf != active)
        {
            GameC.guide.triggerEvent(GuideEvent.PABoardShow,active);
            _model.taskBoard.setActive(active);
        }
    }

    /// <summary>
    /// Shows the finish panel, hides the level button until preHide and lists the rewards of
    /// rewardId. _rewardItemDatas is assigned before setDataList because RefreshFinishListItem
    /// reads from it.
    /// </summary>
    private void RefreshBuildFinish(int rewardId)
    {
        _playBuildingItemChangeAnim = true;
        
        _model.buildingFinish.setActive(true);
        
        HGameUI.gameOuter.showLevelBtn(false, false);

        _model.Text_finishTitle.setString(GTextEnum.Lte_finishTitle);
        _model.Text_prompt1.setString(GTextEnum.Lte_finishPrompt1);
        _model.Text_prompt2.setString(GTextEnum.Lte_finishPrompt2);

        _model.Text_finish.setString(GTextEnum.Lte_finishOk);

        _rewardItemDatas = GetReward(rewardId);
        //刷新滚动控件
        _model.sScroll_finish.setDataAction(RefreshFinishListItem);
        _model.sScroll_finish.setDataList(_rewardItemDatas);
    }
    
    /// <summary>
    /// Makes one ItemData per reward entry, using the key as the item id and the value as the
    /// count.
    /// </summary>
    private SList<ItemData> GetReward(int rewardId)
    {
        SList<ItemData> comShopDataList = new SList<ItemData>();
        RewardConfig rewardConfig = RewardConfig.get(rewardId);
        for (int i = 0; i < rewardConfig.items.Length; i++)
        {
            DIntData dintData = rewardConfig.items[i];
            ItemData itemData = new ItemData();
            itemData.id = dintData.key;
            itemData.num = dintData.value;
            itemData.config = ItemConfig.get(itemData.id);
            comShopDataList.add(itemData);
        }

        return comShopDataList;
    }

    private void RefreshFinishListItem(int itemIndex, int dataIndex)
    {
        UIElement_activityReturnFactoryItem scrollElement = _model.sScroll_finish.getGrid(itemIndex);
        ItemData itemData = _rewardItemDatas.get(dataIndex);
        RefreshRewardItem(scrollElement, itemData);
    }

    /// <summary>
    /// Moves the tips over the first gift marker and shows levelCoin[level - 1]. The length check
    /// stops an out-of-range read: with three entries, level 4 returns and leaves the tips hidden.
    /// </summary>
    private void RefreshProgressTips(int level)
    {
        if (_giftItemDatas == null || _giftItemDatas.Count < 0)
        {
            return;
        }
        
        GiftItemData giftData = _giftItemDatas.get(0);
        
        Vector2 pos = _model.progressTips.image.rectTransform.anchoredPosition;
        // 把进度tips定位在点击到的进度上
        _model.progressTips.image.rectTransform.anchoredPosition = new Vector2(giftData.position, pos.y);
        
        // 读表奖励金币
        GPersonalAdventureRoomConfig config = GPersonalAdventureRoomConfig.getG(_roomId);
        if (config.levelCoin.Length <= level - 1) return;
        
        SetProgressTipsActive(true);
        _model.Text_progress.setString(string.Format("+{0}", config.levelCoin[level - 1]));
    }

    private void RefreshProgressListItem(int itemIndex, int dataIndex)
    {
        UIElement_activityReturnFactoryItem scrollElement = _model.sScroll_progress.getGrid(itemIndex);
        ItemData itemData = _progressItemDatas.get(dataIndex);
        RefreshRewardItem(scrollElement, itemData);
    }

    /// <summary>
    /// Shared by the finish and progress lists; entries are for display only, so their button is
    /// non-interactable.
    /// </summary>
    private void RefreshRewardItem(UIElement_activityReturnFactoryItem element, ItemData itemData)
    {
        element.Button.button.interactable = false;
        element.Image_item.load(itemData.config.icon);
        element.Image_select.setActive(false);
        element.Text.text.fontSize = 50;
        element.Text.setString("x" + itemData.num);
    }

    
    
    private void SetProgressTipsActive(bool active)
    {
        _model.progressTips.setActive(active);
        _model.Button_tipsClose.setActive(active);
    }
    
    /// <summary>
    /// Toggles the tips: a tap while they are open closes them, and a tap while they are closed
    /// fills and opens them.
    /// </summary>
    void OnClickGiftItem(int level)
    {
        if (_model.progressTips.gameObject.activeSelf)
        {
            SetProgressTipsActive(false);
        }
        else
        {
            RefreshProgressTips(level);
        }
    }

    /// <summary>
    /// Clears the selection to id 0 and opens the board without refreshing its content.
    /// </summary>
    void OnClickBtnRoom()
    {
        PlaySoundByID(SoundEventType.CLICK_LTE_ITEM);
        
        _furnitureIndex = 0;
        _furnitureId = 0;
        SetLevelUpActive(true);
    }

    /// <summary>
    /// At furniture level 1 with more than one level-up entry, the upgrade needs every decoration
    /// unlocked; otherwise it shows the LTE_help_5 tip. On every other level only CheckCanLevelUp
    /// gates it. When that check fails, nothing happens.
    /// </summary>
    private void OnClickBtnLevelUp()
    {
        // 在这里需要判断一下当前显示的逻辑
        GPersonalAdventureFurnitureConfig furnitureConfig = GPersonalAdventureFurnitureConfig.getG(_furnitureId);
        if (HGameC.player.personalAdventure.GetFurnitureLevel(adventureId, _roomId, _furnitureId) == 1 && furnitureConfig.levelUpId.Length >1)
        {
            if (HGameC.player.personalAdventure.IsUnlockAll(adventureId, _roomId))
            {
                // 判断里程碑是否集齐全部物品
                if (hme.personalAdventure.CheckCanLevelUp(adventureId, _roomId, _furnitureId))
                {
                    // Touch stays off until the fly animation finishes, so a second tap cannot
                    // start another level-up; the completion callback closes the board and
                    // requests the level-up.
                    UIControl.setTouchEnabled(false);
                    _currencyFlyTool.PlayItemFlyAni(HGameUI.commonColumn.GetStarButtonWorldPos() ,_model.imgTaskCurrency.transform, _needCurrencyType, _needCurrencyNum, () =>
                    {
                        UIControl.setTouchEnabled(true);
                        SetLevelUpActive(false);
                        hme.personalAdventure.furnitureLevelUp(adventureId, _roomId, _furnitureId);
                    });
                }
            }
            else
            {
                HGameUI.getTips().showText(GTextEnum.LTE_help_5, default(Vector3), 1200);
            }
        }
        else
        {
            if (hme.personalAdventure.CheckCanLevelUp(adventureId, _roomId, _furnitureId))
            {
                UIControl.setTouchEnabled(false);
                _currencyFlyTool.PlayItemFlyAni(HGameUI.commonColumn.GetStarButtonWorldPos(), _model.imgTaskCurrency.transform, _needCurrencyType, _needCurrencyNum, () =>
                {
                    UIControl.setTouchEnabled(true);
                    SetLevelUpActive(false);
                    hme.personalAdventure.furnitureLevelUp(adventureId, _roomId, _furnitureId);
                });
            }
        }
    }

    private void OnClickBtnLevelUpClose()
    {
        SetLevelUpActive(false);
    }


    private void OnClickBtnHelp()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.GuessColor_Imghelp_title, "", 526);
    }
    private void OnClickBtnGift()
    {
        if (!HGameUI.giftPackGroup.isShow)
        {
            HGameUI.giftPackGroup.Open(false, 526);
        }
    }

    private void OnClickBtnLteCurrency()
    {
        HGameUI.starDetail.show(1);
    }

    private void OnClickBtnStart()
    {
        hme.hrole.enterMainLevel();
    }

    private void OnClickBtnRoomClose()
    {
        hide();
    }

    private void OnClickBtnFinish()
    {
        hide();
    }

    private void OnClickBtnTipsClose()
    {
        SetProgressTipsActive(false);
    }

    /// <summary>
    /// Ignored when no room is open, since onExit resets _roomId to 0. The board closes and the bar
    /// redraws. If the room level rose, the resident slider animates and the window hides; at max
    /// level the completion screen opens first and hides this window when it closes. Without a
    /// level rise the window stays open.
    /// </summary>
    private void OnPersonalAdventureFurnitureLevelUp()
    {
        if(_roomId <= 0) return;
        
        SetLevelUpActive(false);
        
        var roomMaxLevel = hme.personalAdventure.getMaxLevel(adventureId, _roomId);
        var curLevel = hme.personalAdventure.getCurLevel(adventureId, _roomId);// 当前升级的等级从1开始
        var preUnlockCount = hme.personalAdventure.getPreUnlockCount(_roomId);
        roomMaxLevel -= preUnlockCount;

        RefreshProgress(_curRoomLevel);
        
        var nowLevel = hme.personalAdventure.getRoomCurLevel(adventureId, _roomId);
        if (nowLevel > _curRoomLevel)
        {
            // 目前没有过渡动画 直接出完成
            if (nowLevel == hme.personalAdventure.getMaxLevel(adventureId, _roomId))
            {
                UpdateResident(_curRoomLevel, nowLevel, () =>
                {
                    HGameUI.roomCompletedLte.setHideOverCall(hide);
                    HGameUI.roomCompletedLte.Open();
                });
            }
            else
            {
                UpdateResident(_curRoomLevel, nowLevel, hide);
            }
        }
    }

    private void OnPersonalAdventureUnlockFurniture()
    {
        SetLevelUpActive(false);
    }

    private void OnPersonalAdventureResetRoomCD()
    {
        SetLevelUpActive(false);
    }

    private void OnPersonalAdventureLoadItemComplete()
    {
        AutoMoveUpLevelTarget();
    }

    
    
    #region Resident
    
    /// <summary>
    /// Hidden when neither the resident system nor the LTERESIDENTSYSREAL function is open, when
    /// the room has no resident config, or at max level. Otherwise the slider shows roomLevel over
    /// maxLevel: 3 of 8 gives 0.375 and "3/8".
    /// </summary>
    private void RefreshResident(int roomLevel)
    {
        if (!Singleton<Hotfix.LteResidentSysControl>.Instance.IsOpenLteResidentSystem() && !hme.hfunc.isFunctionOpen(FunctionIDLib.LTERESIDENTSYSREAL))
        {
            _model.resident.setActive(false);
            return;
        }
        
        // Only the first config whose roomId matches is used.
        var residentCfg = GLteResidentInfoConfig.getGDic().FirstOrDefault(r => r.roomId == (int)_roomId);
        if (residentCfg == null)
        {
            _model.resident.setActive(false);
            return;
        }

        var maxLevel = hme.personalAdventure.getMaxLevel(adventureId, (int)_roomId);
        if (roomLevel == maxLevel)
        {
            _model.resident.setActive(false);
            return;
        }

        _model.resident.setActive(true);
        _model.Text_residentAvailable.setText(GTextEnum.Resident_desc_17);
        _model.Image_residentHead.load(residentCfg.icon);
        _model.resident_slider.value = (float)roomLevel / maxLevel;
        _model.resident_sliderText.setText($"{roomLevel}/{maxLevel}");
    }

    /// <summary>
    /// If the resident panel is hidden, the callback runs at once. Otherwise the level tweens from
    /// prevLevel to nowLevel over 0.5 seconds with building and UI touch off. The label rounds by
    /// adding 0.5 and truncating, so 3.6 shows "4/8". On completion the exact final values are set
    /// and the callback runs.
    /// </summary>
    void UpdateResident(int prevLevel, int nowLevel, Action callback)
    {
        if (!_model.resident.gameObject.activeSelf)
        {
            callback?.Invoke();
            return;
        }

        GGameC.touch.SetBuildingAndUITouchEnable(false);

        var maxLevel = hme.personalAdventure.getMaxLevel(adventureId, (int)_roomId);
        DOTween.To(() => prevLevel, level =>
        {
            _model.resident_slider.value = (float)level / maxLevel;
            _model.resident_sliderText.setText($"{(int)(level + .5f)}/{maxLevel}");
        }, (float)nowLevel, 0.5f).OnComplete(() =>
        {
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            _model.resident_slider.value = (float)nowLevel / maxLevel;
            _model.resident_sliderText.setText($"{nowLevel}/{maxLevel}");
            callback?.Invoke();
        });
    }

    #endregion


    public override bool escHide()
    {
	    return false;
    }
    
    private class FurnitureItemData
    {
        public int id;
        public int level;
    }
    
    //进度奖励data
    private class GiftItemData
    {
        public int index;
        public int level;
        public int rewardId;
        public bool isReward;
        public UIElement_personalAdventureGift element;
        public float position;
    }
}
