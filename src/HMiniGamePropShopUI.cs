/*
 * Runs a mini-game prop shop popup. On enter it requires an online check and reads a use type from
 * the second show argument. It shows the activity countdown only when no multi-core function is
 * current, then fills pooled item views from the pack configs for that use type. Closing the shop
 * first offers an ad panel when an ad for the use type is available and off cooldown; otherwise it
 * hides. The shown configs are kept so an operation-activity event naming one of their pack
 * function ids hides the popup.
 */
using System;
using System.Linq;
using ShineEngine;
using UnityEngine.UI;
using hotfix;

public class HMiniGamePropShopUI : HGameUIBase
{
    UIModel_miniGamePropShopUI _model;
    ThreeClearAdPanel _adPanel;
    
    int _functionId;
    int _activityId;

    public HPlayer hme=HGameC.player;
    
    /// <summary>
    /// Item views pooled by display slot, the 0-based order of the configs sorted by id;
    /// InitShopItem reuses them and dispose disposes all of them.
    /// </summary>
    IntObjectMap<ThreeClearShopItemView> _propShopItems = new IntObjectMap<ThreeClearShopItemView>();

    /// <summary>
    /// Configs currently displayed; replaced on each InitShopItem and scanned by
    /// OnRefreshOperationActivity.
    /// </summary>
    SList<GMiniGameShopConfig> _tempShopConfigs = new SList<GMiniGameShopConfig>();

    /// <summary>
    /// Receives item clicks and is cleared on exit; only views created while it is set are given
    /// it.
    /// </summary>
    private Action<int, int> _clickItemHandler;
    
    /// <summary>
    /// Pack category from the second show argument, where zero means no items are built. It is not
    /// reset on enter, so an open without an int argument keeps the earlier value.
    /// </summary>
    int _useType;
    protected override UIModel createModel()
    {
        return _model=new UIModel_miniGamePropShopUI();
    }
    
    protected override void registLogics()
    {
        base.registLogics();
    }
    
    protected override void init()
    {
        base.init();
        registPlayerEventListener(450, OnRefreshOperationActivity);
        _adPanel=new ThreeClearAdPanel(_model.threeClearAdPanel);
        
        _model.Button_close.click = OnButtonCloseClick;
        _model.threeClearAdPanel.Button_close.click = OnButtonExitClick;
    }

    public override bool escHide()
    {
        return false;
    }

    protected override void dispose()
    {
        base.dispose();

        if (_propShopItems != null)
        {
            _propShopItems.forEachValue(item =>
            {
                item.Dispose();
            });
            _propShopItems.clear();
        }
        _adPanel.Dispose();
        _adPanel = null;
    }
    
    protected override void onEnter()
    {
        base.onEnter();
        
        // 联网检测
        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }
        
        if (_showArgs != null && _showArgs.Length > 1 && _showArgs[1] is int)
        {
            _useType = (int)_showArgs[1];
        }
        
        _functionId = this._functionID;
        _activityId=GActivityConfig.getIDByFunctionID(_functionId);
        
        // The countdown node is hidden while a multi-core function id is current, and the timer is
        // started only otherwise.
        if (hme.multiCore.GetCurrFuncId() > 0)
        {
            _model.node_time.setActive(false);
        }
        else
        {
            _model.node_time.setActive(true);
            InitTime();
        }
        
        _adPanel.Close();

        _model.shopPanel.setActive(true);

        // With no use type the shop panel stays empty and the title is left unchanged.
        if (_useType == 0)
            return;
        
        InitShopItem(_useType);
        RefreshTitle(_useType);
    }

    protected override void onExit()
    {
        base.onExit();
        _clickItemHandler = null;
    }

    public void SetClickItemHandler(Action<int, int> cb)
    {
        _clickItemHandler = cb;
    }

    void InitTime()
    {
        GActivityConfig config = GActivityConfig.getG(_activityId);

        if (config == null)
            return;

        long currentTime = DateControl.getTimeMillis();
        // Remaining milliseconds until the activity's next end time; for example, an end at now
        // plus 90000 ms gives 90000.
        long endTime = config.endTimeT.getNextTime() - currentTime;
        if (endTime <= 0)
        {
            // 活动结束,关界面
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide);
            return;
        }
        
        // Renders once now so the label is filled before the first timer tick.
        OnActivityTimeTick(endTime);
        
        initTime(endTime, () => HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide), OnActivityTimeTick);
    }

    void OnActivityTimeTick(long currentTime)
    {
        var timeStr = TimeUtils.getDayOrTimeStringByMillis2(currentTime, false, true);
        _model.node_time.Text_time.setText(timeStr);
    }

    void OnButtonCloseClick()
    {
        // The close button first becomes an ad offer: the shop panel is hidden and the ad panel
        // opened, and that panel's own close button hides the whole UI.
        if (CheckHasAd(_useType))
        {
            _model.shopPanel.setActive(false);
            OpenAdPanel(_useType);
            return;
        }
        
        hide();
    }

    void OnButtonExitClick()
    {
        hide();
    }
    
    void OnRefreshOperationActivity(object obj)
    {
        int functionID = (int)obj;
        OnRefreshOperationActivity(functionID);
    }

    void RefreshTitle(int useType)
    {
        var title =  hme.miniGame.GetPropTitle(_functionId, useType);
        _model.Text_title.setText(title);
    }
    
    public void OnRefreshOperationActivity(int functionId)
    {
        bool checkResult = false;
        // Any displayed config whose pack function id matches the refreshed function closes the
        // shop; events for other functions are ignored.
        _tempShopConfigs.forEach((config) =>
        {
            if (config.packFunctionId == functionId)
            {
                checkResult = true;
            }
        });

        if (checkResult)
        {
            hide();
        }
    }

    private void InitShopItem(int useType)
    {
        _model.threeClearShopItem.setActive(false);
        // An unknown use type is only logged; the fallback below then yields an empty list, so
        // every view stays hidden.
        if (!GMiniGameShopConfig.GetPackItemDic(_functionId).contains(useType))
        {
            Ctrl.localLogError("不存在的使用类型 " + useType);
        }
        
        // Hides every pooled view first, so slots beyond the new config count stay hidden.
        _propShopItems.forEachValue((itemView) =>
        {
            itemView.SetActive(false);
        });

        int index = 0;
        _tempShopConfigs = GMiniGameShopConfig.GetPackItemDic(_functionId).get(useType) ?? new SList<GMiniGameShopConfig>();

        // Stays 4 when no main config exists for the function.
        int jumpShopSource = 4;
        GMiniGameMainConfig mainConfig = GMiniGameMainConfig.getG(_functionId);
        if (mainConfig != null)
        {
            jumpShopSource = mainConfig.joinUIGiftUseType;
        }
        
        // Slots follow ascending config id; for example, ids 7, 3 and 5 fill slots 0, 1 and 2 with
        // 3, 5 and 7.
        foreach (var shopConfig in _tempShopConfigs.OrderBy(c => c.id))
        {
            ThreeClearShopItemView itemView;
            if (_propShopItems.contains(index))
            {
                itemView = _propShopItems.get(index);
            }
            else
            {
                itemView = new ThreeClearShopItemView();
                itemView.Init(_model.threeClearShopItem);
                // The handler is bound only here, when a view is created; reused views keep
                // whatever was bound at their creation.
                itemView.RegisterListen(_clickItemHandler);
                
                _propShopItems.put(index, itemView);
            }

            index++;

            itemView.SetActive(true);
            itemView.SetConfig(_functionId, shopConfig, jumpShopSource);
        }
    }

    private bool CheckHasAd(int useType)
    {
        // Each check below returns false on failure: no ad config for the use type, placement
        // unavailable, play limit reached, or cooldown still running.
        if (!GMiniGameShopConfig.GetAdItemDic(_functionId).contains(useType))
            return false;
        
        var propAdConfig = GMiniGameShopConfig.GetAdItemDic(_functionId).get(useType);
        if (!HGameC.playerUtil.AdAvalibleByConfig(propAdConfig.adPlacement))
        {
            return false;
        }

        // 次数是否达到上限
        if (HGameC.player.advertise.isReachMaxPlay(propAdConfig.adPlacement))
        {
            return false;
        }
        
        // In seconds, like the cooldown timestamp compared below; the ad becomes ready once now
        // reaches that timestamp.
        long currentTimeStamp = DateControl.getTimeSeconds();
        
        // 广告cd时间戳
        long adCdTimeStamp = HGameC.player.advertise.GetAdCool(propAdConfig.adPlacement);
        
        // 广告还没cd
        if (currentTimeStamp < adCdTimeStamp)
        {
            return false;
        }

        return true;
    }

    private void OpenAdPanel(int useType)
    {
        _adPanel.Open(_functionId, useType);
    }
}
