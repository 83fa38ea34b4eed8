/*
 * Shows a rate-us prompt with like and dislike buttons, logging an analytics event for each path.
 * Dislike opens the message-to-support screen, while like hands off to the rating SDK. A callback
 * then raises the saved rating count, queues offline work with it, and asks the server for the
 * reward.
 */
using Game;
using GamePlus.Analysis;
using GamePlus.manager;
using ShineEngine;
using Spine;
using TriPeaks.Global;
using UnityEngine;

public class HRateUsUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    private UIModel_rateUsUI _model;
    /// <summary>
    /// Filled from the first show argument in onEnter; the Like callback declares its own local
    /// rateNum from saved data instead of reading this field.
    /// </summary>
    private int rateNum;

    protected override UIModel createModel()
    {
        return _model = new UIModel_rateUsUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.Button_like.click = Like;
        _model.Button_nolike.click = NoLike;
        _model.Text_word.setString(GTextEnum.RateUs_text);
    }

    private void NoLike()
    {
        hide();
        HGameUI.emailGm.Open2(true, true);

        EventTracker.Instance().LogEvent("rate_unlike");
        HGameC.playerUtil.RateUnlike();
    }

    private void Like()
    {
        EventTracker.Instance().LogEvent("rate_like");
        HGameC.playerUtil.RateLike();
        hide();
        // Everything in the callback runs only when the SDK invokes it. The new count is the saved
        // count plus one, for example 2 becomes 3, and it is saved before the reward request is
        // sent.
        SdkMnager.RateSup.Rate(() =>
                               {
                                   int rateNum = HGameC.playerSave.getInt(ConstData.RateNum) + 1;
                                   EventTracker.Instance().Add("rateNum", rateNum)
                                               .LogEvent("rate_reward");
                                   RateRewardCWData ClientOfflineWorkData = new RateRewardCWData { rateNum = rateNum };
                                   GameC.offline.addOfflineWork(ClientOfflineWorkData);
                                   HGameC.playerSave.setInt(ConstData.RateNum, rateNum);
                                   hme.hrole.sendRateReward(rateNum);

                               });
    }


    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        if (_showArgs != null && _showArgs.Length > 0)
        {
            rateNum = (int)_showArgs[0];
        }

        EventTracker.Instance().LogEvent("rate_in");
        HGameC.playerUtil.RateIn();
        // Both animations play once on track 0 without looping each time the prompt opens.
        _model.title.skeleton.AnimationState.SetAnimation(0, "chuxian", false);
        _model.starEff.skeleton.AnimationState.SetAnimation(0, "idle", false);
    }

    protected override void onExit()
    {
        base.onExit();
    }


    protected override void onResize()
    {
        base.onResize();
    }
}
