/*
 * Offers the player a rewarded ad. onEnter shows the first show argument as "x" plus the amount
 * and takes the ad placement type from the second. The watch button hides the window, and if that
 * placement is available it shows the ad. For high-eCPM ads the result callback logs the placement
 * id and result as "play_ecpm_ad", and it always prints the result.
 */
using DG.Tweening;
using GamePlus.Analysis;
using GamePlus.manager;
using ShineEngine;
using UnityEngine;

public class HPigAdUI:HGameUIBase
{
    public HPlayer hme=HGameC.player;
    UIModel_pigAdUI _model;

    /// <summary>
    /// Only assigned when a second show argument exists; otherwise it keeps the value from an
    /// earlier opening, or 0.
    /// </summary>
    int _pigAdType;

    protected override UIModel createModel()
    {
        return _model=new UIModel_pigAdUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
        
    }

    protected override void init()
    {
        base.init();
        _model.Button_close.click = Close;
        _model.Button_watch.click = onWatchClick;
    }

    void Close()
    {
        hide();

    }
    
    protected override void onEnter()
    {
        base.onEnter();
        // With null or empty arguments, the count text keeps its previous string.
        if ((_showArgs != null) && (_showArgs.Length != 0))
        {
            int money= (int)_showArgs[0];

            _model.Text_num.setString("x"+money);
            if (_showArgs.Length > 1)
                _pigAdType = (int)_showArgs[1];
        }
        _model.Text_watch.setString(GTextEnum.Ad_task_Button);

    }

    void onWatchClick()
    {
        // The window hides before the availability check, so it closes even when no ad is shown.
        hide();

        if (HGameC.playerUtil.AdAvalible(_pigAdType, false))
        {
            SdkMnager.AdsSup.ShowAd(_pigAdType, result =>
            {
                if (HGameC.playerUtil.isHighEcpmAd)
                {
                    //如果用的是高ecmp广告
                    AdPlacementData data = HGameC.playerUtil.GetAdPlacementData(_pigAdType);
                    EventTracker.Instance().Add("Id", data.placementId)
                        .Add("Result", result.ToString()).LogEvent("play_ecpm_ad");
                }

                Ctrl.print("随机广告 播放结果 " + result.ToString());
            });
        }
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onExit()
    {
        base.onExit();
    }
}
