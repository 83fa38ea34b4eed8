/*
 * Ad-offer dialog for the ticket buff placement. onEnter builds the description from the
 * placement's buff time and discount, logs the entry, bumps a daily counter and reads an optional
 * first show argument into autoPop. Both buttons check autoPop to update the Ad_Buff_Pop save
 * value. Close then hides the dialog, and Watch starts the ad, whose completion callback hides it.
 */
using DG.Tweening;
using GamePlus.Analysis;
using GamePlus.manager;
using ShineEngine;
using src.game.manager;
using UnityEngine;

/// <summary>
/// 观看广告界面
/// </summary>
public class HWatchAdUI:HGameUIBase
{
    public HPlayer hme=HGameC.player;
    
    private UIModel_watchAdUI _model;
    /** 是否自动打开弹窗 */
    private bool autoPop = false;

    protected override UIModel createModel()
    {
        return _model=new UIModel_watchAdUI();
    }
    
    protected override void registLogics()
    {
        base.registLogics();

    }

    protected override void init()
    {
        base.init();
        _model.btn_close.click = this.Close;
        _model.btn_watch.click = this.Watch;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        AdPlacementData data = HGameC.playerUtil.GetAdPlacementData(AdConfigType.AdsTicketBuff);
        //计算价格
        int min = data.buffTime / 60;
        // Example: a buffDiscount of 800 gives (1000 − 800) / 10 = 20.
        int p =(1000-data.buffDiscount)/10;
        string txt = string.Format(GTextEnum.Watch_ad_ui_desc, min);
        _model.desc.setString(BaseC.logic.replaceText(21, txt, p.ToString() ?? ""));
        //日志
        EventTracker.Instance().LogEvent("ticketbuff_ad_enter");
        //每日枚举
        HGameC.playerUtil.AD_TicketBuff_Enter();
        
        _model.btn_watch.setTextString(GTextEnum.Ad_task_Button);
        _model.title.setString(GTextEnum.Watch_ad_ui_title);
        if (_showArgs.Length != 0)
        {
            // With no arguments, autoPop keeps whatever value an earlier showing left in the
            // field.
            autoPop = (bool)_showArgs[0];
        }
    }

    protected override void onExit()
    {
        base.onExit();
    }

    void Close()
    {
        if (autoPop)
        {
            //增加今天弹出的次数
            HGameC.playerSave.addStringValue(SaveConfig.Ad_Buff_Pop,1);
        }
        hide();
    }
    
    void Watch()
    {
        if (autoPop)
        {
            //防止弹窗的记录
            HGameC.playerSave.setString(SaveConfig.Ad_Buff_Pop,"0");
        }
        SdkMnager.AdsSup.ShowAd(AdConfigType.AdsTicketBuff, null, hide);
    }
}
