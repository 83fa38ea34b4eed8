/*
 * Shows a mini-game's recharge progress toward its charge gift threshold. onEnter needs the
 * player's mini-game data, the recharge config and the main config; if any is missing it only logs
 * and returns. When the gift has just been reached but not claimed, it marks it claimed, shows
 * progress, then pops the reward display and switches to the finished state once that closes.
 * Otherwise it compares the total charge with the threshold to show either the finished state or
 * progress.
 */
using ShineEngine;
using UnityEngine.UI;
using hotfix;

public class HMiniGameRechargeUI : HGameUIBase
{
    public HPlayer hme=HGameC.player;
    
    UIModel_miniGameRechargeUI _model;

    protected override UIModel createModel()
    {
        return _model = new UIModel_miniGameRechargeUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.Button_close.click = OnButtonCloseClick;
    }

    protected override void dispose()
    {
        base.dispose();
    }
    
    protected override void onRefreshLanguage()
    {
        base.onRefreshLanguage();
        // The title text is applied on language refresh rather than on enter.
        _model.Text_title.setString(GTextEnum.Watersort_recharge);
    }

    protected override void onEnter()
    {
        base.onEnter();
        MiniGameData data = hme.miniGame.GetMiniGameData(_functionID);
        if (data == null)
        {
            Ctrl.errorLog("小游戏数据为空:" + _functionID);
            return;
        }
        
        GMiniGameRechargeConfig config = GMiniGameRechargeConfig.getG(_functionID);
        if (config == null)
        {
            Ctrl.errorLog("小游戏数据为空:" + _functionID);
            return;
        }
        
        GMiniGameMainConfig miniGameMainConfig = GMiniGameMainConfig.getG(_functionID);
        if (miniGameMainConfig == null)
        {
            Ctrl.errorLog("小游戏数据为空:" + _functionID);
            return;
        }

        _model.mailText.setString(config.desc);
        
        _model.Image_boss.load(config.bgPath);

        int charge = miniGameMainConfig.chargeGift.key;

        // Both flags are changed before the popup, so a later enter takes one of the other
        // branches instead of replaying the reward.
        if (!data.isGotChargeGift && hme.miniGame.ReachChargeGift)
        {
            data.isGotChargeGift = true;
            hme.miniGame.ReachChargeGift = false;
            ShowProgress(charge,data.allCharge);
            // The reward popup is deferred; when it hides, the finished state is shown and an
            // event is dispatched.
            TimeDriver.instance.callLater(() =>
            {
                HGameUI.awesomeItem.addHideOverCall(() =>
                {
                    ShowFinished();
                    hme.dispatch(748, null);
                });
                HGameUI.awesomeItem.show(RewardConfig.get(miniGameMainConfig.chargeGift.value).getShowItems());
            });
            
        }
        else if (data.allCharge >= charge)
        {
            ShowFinished();
        }
        else
        {
            ShowProgress(charge,data.allCharge);
        }

    }

    void ShowFinished()
    {
        _model.progress_groupScore.setActive(false);
        _model.Image_receive.setActive(true);
    }

    void ShowProgress(int charge, float dataCharge)
    {
        _model.progress_groupScore.setActive(true);
        _model.Image_receive.setActive(false);

        // Progress is capped at the threshold and truncated; a threshold of 100 with 37.8 charged
        // shows 37/100 and puts the slider at 0.37.
        var current = (int) (dataCharge > charge ? charge : dataCharge);
        _model.score.setString(string.Format("{0}/{1}", current, charge));
        _model.slider_groupScore.value = (current * 1F / charge);
    }
    
    void OnButtonCloseClick()
    {
        hide();
    }

    protected override void onExit()
    {
        base.onExit();
    }
}
